using System;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Configuration;

namespace Welririx.Core.Messaging.Handlers
{
  /// <summary>
  /// Used to handle an outbound message
  /// </summary>
  public class DefaultOutboundMessageHandler : MessageHandler, IOutboundMessageHandler
  {

    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultOutboundMessageHandler"/> class.
    /// </summary>
    public DefaultOutboundMessageHandler()
    {
      
    }
    /// <summary>
    /// Initializes a new instance of the <see cref="DefaultOutboundMessageHandler"/> class.
    /// </summary>
    /// <param name="manager">The manager.</param>
    /// <param name="configuration">The configuration.</param>
    public DefaultOutboundMessageHandler(IMessagingManager manager, IConfiguration configuration)
        : base(manager, configuration)
    {

    }

    /// <summary>
    /// Handles inbound or outbound processing a <see cref="IRoutableMessage"/>, as identified by the context
    /// </summary>
    /// <param name="context">The context.</param>
    public void Handle(IMessagingContext context)
    {
      // Both checks run before Process, which would otherwise throw on a null message with a less
      // specific error.
      if (context == null)
        throw new ArgumentNullException("context");
      if (context.Message == null)
        throw new ArgumentNullException("context", "context.Message cannot be null");

      // process the relating processing managers
      Process(context.Message);
    }
  }
}
