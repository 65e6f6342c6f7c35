namespace Welririx.Core.Messaging.Configuration
{
    /// <summary>
    /// Creates the <see cref="IConfiguration"/> the module works with.
    /// </summary>
    public interface IConfigurationProvider
    {
        IConfiguration GetConfiguration();
    }
}
