using System;
using Welririx.Core;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Resources;

namespace Welririx.Core.Messaging.Handlers
{
	/// <summary>
	/// Handles logic for importing messages that are received from an inbound web service-based interface.
	/// </summary>
	public class InboundMessageHandler : MessageHandler, IInboundMessageHandler
	{
		#region Constructor(s)

		public InboundMessageHandler()
		{
		}

		public InboundMessageHandler(IMessagingManager manager, IConfiguration configuration)
			: base(manager, configuration)
		{
		}

		#endregion
		#region IInboundMessageHandler Members

		public void Handle(IMessagingContext context, IInboxEntryLog entryLog)
		{
			IRoutableMessage message = MessageFactory.CreateInboundMessage(entryLog);
			context.Message = message;
			Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Importing", message.Noun, message.Verb.Verb);
			// This will call the before and after import/export listeners before and after importing the message into the database.
			Import(message, entryLog);
		}

		#endregion
		#region Private Method(s)

		/// <summary>
		/// The outer transaction covers the status change, the delete of the inbox entry, and the
		/// log update. Processing runs in a nested transaction so its work is separate from the
		/// bookkeeping.
		/// </summary>
		private void Import(IRoutableMessage message, IInboxEntryLog entryLog)
		{
			Exception exception = null;
			MessageDataAccess.WrapInTransaction(() =>
			{
				// Block to avoid other applications from handling the same message.
				entryLog.Status = InboundMessageStatus.Started;
				// keep track of when exactly we began processing the message.
				entryLog.BeginProcessingDate = DateTime.Now;

				try
				{
					MessageDataAccess.WrapInTransaction(() => Process(message));
					entryLog.Status = InboundMessageStatus.Success;
					// Processed is 1 on success and 9 on failure, alongside the status value.
					entryLog.Processed = 1;
					// Success, so clean up any possible exception being saved down.
					entryLog.ProcessingResult = null;
					Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully imported", message.Noun, message.Verb.Verb);
				}
				catch (Exception e)
				{
					var value = e.ToString();
					Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Failed to import.  Error: {2}", message.Noun, message.Verb.Verb, value);
					// This assumes ProcessingResult is not null here. A successful earlier run of
					// the same log entry would have cleared it.
					entryLog.ProcessingResult.MessageData = value;
					entryLog.Processed = 9;
					entryLog.Status = InboundMessageStatus.Failure;

					exception = e;
				}
				finally
				{
					// No matter what the outcome is, always delete the associated inbox entry since this has been processed, so we don't process it again (endless loop).
					// In the current design where the exception is simply bubbled up from the server to the client, the associated inbox entry is determined by the originally
					// exported message, therefore the client will be able to resend the message from the client.
					var result = entryLog.DeleteAssociatedEntry();
					result.Assert();
					// If no associated entry is found, that is only logged, and the log update
					// still runs.
					if (result.IsNoDataFound && Logger.Log.IsErrorEnabled)
						Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Unable to delete the associated InboxEntry for MessageId '{2}'",
							entryLog.Noun, entryLog.Verb, entryLog.MessageId);
					entryLog.CompletedProcessingDate = DateTime.Now;
					entryLog.Update().Assert();
				}
			});

			// Check to see if an error occurred, since the only way we can tell the client or server if
			// something goes wrong is to throw an exception.
			if (exception != null)
				throw exception;
		}

		#endregion
	}
}
