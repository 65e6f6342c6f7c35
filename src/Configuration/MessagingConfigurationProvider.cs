using System;

namespace Welririx.Core.Messaging.Configuration
{
  /// <summary>
  /// Default Configuration Provider for Messaging, used to create a configuration object using the application's registered dependency.
  /// </summary>
  public class MessagingConfigurationProvider : IConfigurationProvider
  {

    /// <summary>
    /// The method is used to create an instance of a <see cref="IConfiguration"/>.
    /// </summary>
    /// <returns></returns>
    public IConfiguration GetConfiguration()
    {
      // The concrete configuration type is whatever the application has registered for
      // IConfiguration; a null result is turned into a clear error.
      IConfiguration config = Welririx.Core.ServerApplication.Resolve<IConfiguration>();

      if (config == null)
        throw new ApplicationException(
          "Unable to create an instance for interface type IConfiguration");

      // Logging the concrete type name shows which registration was picked up.
      Logging.Logger.Log.InfoFormat("Initialized configuration provider of type '{0}'", config.GetType().FullName);

      return config;
    }

  }
}
