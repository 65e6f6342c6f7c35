using System;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Resources;

namespace Welririx.Core.Messaging.Handlers
{
	/// <summary>
	/// Handles logic for exporting messages that are in an OutboundQueue table(s).
	/// </summary>
	public class OutboundQueueMessageHandler : MessageHandler, IOutboundQueueMessageHandler
	{
		#region Constructor(s)

		public OutboundQueueMessageHandler()
		{
		}

		public OutboundQueueMessageHandler(IMessagingManager manager, IConfiguration configuration)
			: base(manager, configuration)
		{
		}

		#endregion

		#region IOutboundQueueMessageHandler Members

		/// <summary>
		/// Loads the queued component, builds its outbound message, and exports it only when
		/// outbound is enabled for that noun, verb and type.
		/// </summary>
		public void Handle(IMessagingContext context, IOutboxEntryQueue entry)
		{
			if (Logger.Log.IsInfoEnabled)
			{
				var keylist = string.Join(",", entry.OutboxEntryQueueKeys.Cast<IOutboxEntryQueueKey>()
					.Select(x => x.Column + "=" + x.PrimaryKey).ToArray());

				Logger.Log.InfoFormat("Moniker='{0}', Keys='{1}': Creating and loading component from queue", entry.Moniker, keylist);
			}
			IComponent component;
			Result result = entry.CreateComponent(out component);

			// Both a failure and a no-data result are logged here. The Assert below is what
			// decides whether processing stops.
			if (result.HasFailed || result.IsNoDataFound)
			{
				if (Logger.Log.IsErrorEnabled)
					Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Unable to load the component of type '{2}'.  Result: {3}",
						entry.OutboxEntryLog.Noun, entry.OutboxEntryLog.Verb, entry.Moniker, Converter.ResultToString(result));
			}
			// Validate to ensure component was loaded successfully
			result.Assert();
			Logger.Log.InfoFormat("Moniker='{0}': Successfully loaded component", entry.Moniker);
			Check.Require(component != null);

			// NOTE:
			// Need to save down the OutboxEntryLog for later use because we need to be able to 
			// update the messages via APIs
			var outboxLogEntry = entry.OutboxEntryLog;

			// Create the message with the appropriate verb
			// *** The passed in Object and Moniker verifies that outbound message is valid
			IRoutableMessage message = MessageFactory.CreateOutboundMessage(component, entry);
			context.Message = message;
			Logger.Log.InfoFormat("Moniker='{0}', Noun='{1}', Verb='{2}': Created outbound message", entry.Moniker, message.Noun, message.Verb.Verb);
			// Validate to see if this noun is enabled for polling.  If it's not, then return now.
			if (!Configuration.IsOutboundEnabledFor(message.Noun, message.Verb, message.Type))
				return;
			Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Exporting", message.Noun, message.Verb.Verb);
			ExportFromQueue(message, entry, outboxLogEntry);
		}

		#endregion

		#region Private Method(s)

		/// <summary>
		/// Runs in one transaction: status Processing, then processing, saving the outbox entry,
		/// and marking the log Complete. Any failure marks the log Failure and is rethrown after
		/// the transaction finishes.
		/// </summary>
		private void ExportFromQueue(IRoutableMessage message, IOutboxEntryQueue entry, IOutboxEntryLog outboxLogEntry)
		{
			Exception exception = null;
			MessageDataAccess.WrapInTransaction(() =>
			{
				try
				{
					// Success will be set to 5 (COMPLETE) later
					outboxLogEntry.Status = OutboundMessageStatus.Processing;
					// This throws a ValidationException if it doesn't pass
					Process(message);
					// Create a real outbox entry to track
					IOutboxEntry outboxEntry = MessageFactory.CreateOutboundEntryFromMessage(message);
					MessageDataAccess.SaveToExportFromQueue(outboxEntry, entry, outboxLogEntry);

					// Update the status and remove any possible error messages
					// Ensure we reload the entry and don't get a concurrency error.
					outboxLogEntry.Load().Assert();
					outboxLogEntry.ProcessingResult = null;
					outboxLogEntry.Status = OutboundMessageStatus.Complete;
					outboxLogEntry.Update().Assert();

					Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully exported from queue", message.Noun, message.Verb.Verb);
				}
				catch (Exception e)
				{
					var value = e.ToString();
					Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Failed to export from queue.  Error: {2}", message.Noun, message.Verb.Verb, value);
					// Load the component:  This is done because at this point, we don't know what the user did.
					// Ensure we reload the entry and don't get a concurrency error.
					Result loadingResult = outboxLogEntry.Load();
					// Check to see if the log entry was found in the database.
					if (loadingResult.IsSuccess && !loadingResult.IsNoDataFound)
					{
						outboxLogEntry.Load().Assert();
						// ProcessingResult is cleared to null on the success path, so this line
						// relies on the reload restoring it.
						outboxLogEntry.ProcessingResult.MessageData = value;
						outboxLogEntry.Status = OutboundMessageStatus.Failure;
						outboxLogEntry.Update().Assert();
					}

					exception = e;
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
