using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;

namespace Welririx.Core.Messaging.Handlers
{
  /// <summary>
  /// Used to handle an inbound message
  /// </summary>
  public class DefaultInboundMessageHandler : MessageHandler, IInboundMessageHandler
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultInboundMessageHandler"/> class.
    /// </summary>
    public DefaultInboundMessageHandler()
    {

    }

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultInboundMessageHandler"/> class.
    /// </summary>
    /// <param name="manager">The manager.</param>
    /// <param name="configuration">The configuration.</param>
    public DefaultInboundMessageHandler(IMessagingManager manager, IConfiguration configuration) : base(manager, configuration)
    {

    }
    
    /// <summary>
    /// Handles inbound or outbound processing a <see cref="IRoutableMessage"/>, as identified by the context
    /// </summary>
    /// <param name="context">The context.</param>
    /// <param name="entryLog">The inbox entry log record.</param>
    public void Handle(IMessagingContext context, IInboxEntryLog entryLog)
    {
      // The message is built from the inbox entry before anything else, so it is on the context
      // before processing starts.
      var message = MessageFactory.CreateInboundMessage(entryLog);

      // The message is put on the context first so the caller can see it even if processing fails
      // later.
      context.Message = message;
      Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Importing", message.Noun, message.Verb.Verb);

      // process the relating processing managers
      Process(message);
    }
  }
}
