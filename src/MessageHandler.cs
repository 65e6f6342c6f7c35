using System;
using System.Linq;
using Welririx.Core.Messaging.Configuration;

namespace Welririx.Core.Messaging
{
  /// <summary>
  /// Extendable class for handling an inbound or outbound message
  /// </summary>
  public abstract class MessageHandler
  {
    /// <summary>
    /// Gets the current <see cref="IMessagingManager"/>
    /// </summary>
    /// <value>The manager.</value>
    public IMessagingManager Manager { get; protected set; }

    /// <summary>
    /// Gets the current <see cref="IConfiguration"/>
    /// </summary>
    /// <value>The configuration.</value>
    public IConfiguration Configuration { get; protected set; }


    /// <summary>
    /// Gets the current Processing Configuration (a member on the <see cref="IConfiguration"/>)
    /// </summary>
    /// <value>The configuration.</value>
    public IProcessingConfiguration ProcessingConfig
    {
      get { return this.Configuration.Processing; }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageHandler"/> class.
    /// </summary>
    protected MessageHandler()
    {
      // Without arguments, the handler takes its manager and configuration from the shared factory
      // instances.
      Manager = MessagingManagerFactory.Instance;
      Configuration = MessagingConfigurationFactory.Instance;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="MessageHandler"/> class.
    /// </summary>
    /// <param name="manager">The manager.</param>
    /// <param name="configuration">The configuration.</param>
    /// <exception cref="System.ArgumentNullException">manager</exception>
    /// <exception cref="ArgumentNullException"></exception>
    /// <exception cref="System.ArgumentNullException">configuration</exception>
    protected MessageHandler(
  IMessagingManager manager, IConfiguration configuration)
    {
      if (manager == null)
        throw new ArgumentNullException("manager");
      if (configuration == null)
        throw new ArgumentNullException("configuration");

      this.Manager = manager;
      this.Configuration = configuration;
    }

    /// <summary>
    /// Handles inbound or outbound processing a <see cref="IRoutableMessage"/>
    /// </summary>
    /// <param name="message">The message</param>
    /// <exception cref="System.ArgumentNullException">message</exception>
    /// <exception cref="System.ApplicationException">
    /// The Manager must be set in the MessageHandler in order to process
    /// or
    /// The Configuration must be set in the MessageHandler in order to process
    /// </exception>
    public virtual void Process(IRoutableMessage message)
    {
      if (Manager == null)
        throw new ApplicationException("The Manager must be set in the MessageHandler in order to process");

      if (Configuration == null)
        throw new ApplicationException("The Configuration must be set in the MessageHandler in order to process");

      if (message == null)
        throw new ArgumentNullException("message");

      // The processing managers are chosen by noun, verb, message type and direction, so one
      // handler class serves both inbound and outbound.
      var mgrs = this.ProcessingConfig.GetProcessingManagers(message.Noun, message.Verb, message.Type, message.Direction);
      // The no-managers warning only appears when info logging is enabled, although it is written
      // at warn level.
      if (Logging.Logger.Log.IsInfoEnabled)
      {
        if (mgrs.Count() == 0)
          Logging.Logger.Log.WarnFormat("Noun='{0}', Verb='{1}', Moniker='{2}': No ProcessingManager implementations were found.  Message will not be processed.", message.Noun, message.Verb.Verb, message.Type);
      }

      // Managers run in the order returned. An exception stops the rest and propagates, and the
      // success line is written only after Process returns.
      foreach (var mgr in mgrs)
      {
        Logging.Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Processing", message.Noun, message.Verb.Verb, message.Type);
        mgr.Process(message);
        Logging.Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}': Successfully processed", message.Noun, message.Verb.Verb, message.Type);
      }

    }


  } // MessageHandler
}
