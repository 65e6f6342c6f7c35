using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging
{
   /// <summary>
   /// Holder for the pieces of a message to be sent through the various <see cref="Welririx.Core.Messaging.Handlers.MessageHandler">MessageHandlers</see>
   /// </summary>
   public class MessagingContext : IMessagingContext
   {
      /// <summary>
      /// Gets the <see cref="IMessagingManager"/>
      /// </summary>
      /// <value>The messaging manager.</value>
      public IMessagingManager Manager
      { get; internal set; }

      /// <summary>
      /// Gets or sets the <see cref="IRoutableMessage"/> being passed through the context
      /// </summary>
      public IRoutableMessage Message
      { get; set; }
   }
}
