using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging
{
   /// <summary>
   /// Static methods for obtaining an IMessagingContext
   /// </summary>
   public class MessagingContextFactory
   {
      /// <summary>
      /// Constructs an <see cref="MessagingContext"/> using the passed in <paramref name="manager"/> and <paramref name="message"/>
      /// </summary>
      /// <param name="manager">The <see cref="IMessagingManager"/></param>
      /// <param name="message">The source <see cref="IRoutableMessage"/></param>
      /// <returns>An <see cref="MessagingContext"/> for use in MessageHandlers</returns>
      /// <exception cref="System.ArgumentNullException"> if <paramref name="manager"/> is null</exception>
      public static MessagingContext CreateContext(IMessagingManager manager, IRoutableMessage message)
      {

         // Only the manager is checked; a null message is accepted and stored as is, so handlers
         // that read Message must check it themselves.
         if (manager == null)
         {
            throw new System.ArgumentNullException("manager");
         }

         // Manager has an internal setter, so code outside this assembly gets a context with a
         // manager only through this method.
         return new MessagingContext
         {
            Manager = manager,
            Message = message
         };
      }
   }
}
