using System;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

namespace Welririx.Core.Messaging.Listeners
{
	/// <summary>
	/// All <see cref="IMessagingListener"/>'s shipped with the system implementation need to be put here.
	/// </summary>
	public class DefaultMessagingListener : AbstractMessagingListener
	{
		/// <summary>
		/// After an inbound message has been imported in the InboxEntry table and successfully processed,
		/// an acknowledgement is sent.
		/// </summary>
		public override void AfterMessageImported(IMessagingContext context, IInboxEntryLog entry)
		{
			// Success path: passing a null exception makes CreateAndSendAck build a normal
			// acknowledgement rather than a failure one.
			CreateAndSendAck(context, entry, null);
		}

		/// <summary>
		/// When an inbound message has been imported in the InboxEntry table, but an error occurred during the
		/// processing step, a failure acknowledgement is sent.
		/// </summary>
		public override void MessageImportFailure(IMessagingContext context, IInboxEntryLog entry, Exception exception)
		{
			// The exception is forwarded so the acknowledgement is built as a failure message
			// carrying both the entry and the error.
			CreateAndSendAck(context, entry, exception);
		}

		/// <summary>
		/// Sends nothing unless the imported verb is Process and an outbound Acknowledge is enabled
		/// for the same message type, so an imported acknowledgement never produces another
		/// acknowledgement.
		/// </summary>
		private void CreateAndSendAck(IMessagingContext context, IInboxEntryLog entry, Exception exception)
		{
			// Only send NOUN^ACK if NOUN^PROCESS
			// Example: When NOUN^ACK is imported, there is no need to send NOUN^ACK
			// Only send NOUN^ACK if NOUN^ACK is configured to be outbound
			if (context.Message.Verb == MessageVerb.Process
					&& MessagingConfigurationFactory.Instance.IsOutboundEnabledFor(context.Message.Type, MessageVerb.Acknowledge, context.Message.Type))
			{
				IRoutableMessage message;
				// If an exception occurred, create a Fail Message, which works nicely with the framework.
				// See MessageFactory.CreateOutboundMessage for more details.
				if (exception != null)
					message = MessageFactory.CreateOutboundMessage(new object[] { entry, exception },
																								 MessageTrigger.Manual,
																								 context.Message.Type, MessageVerb.Acknowledge);
				else
					message = MessageFactory.CreateOutboundMessage(entry, MessageTrigger.Manual,
						context.Message.Type, MessageVerb.Acknowledge);


				// Links the acknowledgement to the inbound message it answers; this is set before
				// the response decorator wraps it.
				message.OriginatingMessage = context.Message;

				// Use the message to create a ResponseMessage.  This will automatically decorate the necessary headers
				// that make it a true "response" to the original message.
				var responseMessage = new ResponseMessageDecorator(message);
				responseMessage.OriginatingLog = entry;
				// The acknowledgement goes through the manager's normal export path, so the export
				// listeners run for it as well.
				context.Manager.Export(responseMessage);
			}

		}
	}
}
