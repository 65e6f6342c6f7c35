/*
 * Sends an outbound message down one of two paths: queueing or immediate export. The queue path is
 * taken only when configuration enables queueing for the message's noun, verb and type, the
 * trigger is not TypicalEvent, and the message object is an IComponent; every other message is
 * exported. Each path runs inside MessageDataAccess.WrapInTransaction and records its progress on
 * an outbox log through a chain of statuses. On error, each path logs the exception and, if the
 * log can be reloaded, stores the error text and a failed status. It then rethrows the exception
 * once the transaction delegate has returned.
 */
using System;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Resources;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging.Handlers
{
   /// <summary>
   /// A <see cref="MessageHandler" /> responsible for the exporting of outbound messages
   /// </summary>
   public class OutboundMessageHandler : MessageHandler, IOutboundMessageHandler
   {
      /// <summary>
      /// Initializes a new instance of the <see cref="OutboundMessageHandler"/> class.
      /// </summary>
      public OutboundMessageHandler()
      {
      }

      /// <summary>
      /// Initializes a new instance of the <see cref="OutboundMessageHandler"/> class.
      /// </summary>
      /// <param name="manager">The <see cref="IMessagingManager"/>.</param>
      /// <param name="configuration">The <see cref="IConfiguration"/>.</param>
      public OutboundMessageHandler(IMessagingManager manager, IConfiguration configuration)
         : base(manager, configuration)
      {
      }

      /// <summary>
      /// Handles the specified <paramref name="context" />
      /// </summary>
      /// <param name="context">The context to be handled.</param>
      /// <exception cref="ArgumentNullException">
      /// context or context.Message is null.
      /// </exception>
      public void Handle(IMessagingContext context)
      {
         if (context == null)
         { 
            throw new ArgumentNullException("context");
         }

         if (context.Message == null)
         {
            throw new ArgumentNullException("context", "context.Message cannot be null");
         }

         IRoutableMessage message = context.Message;  
         // Both conditions must hold, so a TypicalEvent message is exported even when queueing is
         // enabled for its noun, verb and type.
         bool isComponentAndQueueingIsEnabled = Configuration.IsQueueingEnabledFor(context.Message.Noun, context.Message.Verb, context.Message.Type) && message.Trigger != MessageTrigger.TypicalEvent;

         if (isComponentAndQueueingIsEnabled)
         {
            var component = message.Object as IComponent;
            if (component != null)
            {
               HandleComponent(message, component);
            }
            else
            {
               // Clearing the flag sends a non-component message to the export path below instead
               // of dropping it.
               isComponentAndQueueingIsEnabled = false;
            }
         }

         if (!isComponentAndQueueingIsEnabled)
         {
            HandleNonComponent(message);
         }
      }

      private static void HandleComponent(IRoutableMessage message, IComponent comp)
      {
         // The exception is captured here and thrown after WrapInTransaction returns, not from
         // inside the delegate, so the catch block can first write the Failed status.
         Exception failure = null;
         Logger.Log.InfoFormat("Noun='{0}', Verb='{1}', Moniker='{2}', Key='{3}': Queuing component",
            message.Noun, message.Verb.Verb, comp.MonikerName, comp.PrimaryKey);

         MessageDataAccess.WrapInTransaction(() =>
         {
            IOutboxEntryQueue queue = MessageFactory.CreateOutboundEntryQueueFromMessage(message);
            IOutboxEntryLog log = MessageFactory.CreateOutboundEntryLogFromMessage(message);
            try
            {
               // The log is saved as Queued together with the queue entry, and only afterwards
               // moved to Complete.
               log.Status = OutboundMessageStatus.Queued;
               MessageDataAccess.WrapInTransaction(() => MessageDataAccess.SaveToQueue(queue, log));
               // The log is reloaded after the save so the Complete update is applied to the
               // stored record, and its processing result is cleared first.
               log.Load().Assert();
               log.ProcessingResult = null;
               log.Status = OutboundMessageStatus.Complete;
               log.Update().Assert();
               Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully queued component", message.Noun, message.Verb.Verb);
            }
            catch (Exception e)
            {
               string error = e.ToString();
               Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Failed to queue component.  Error: {2}", message.Noun, message.Verb.Verb, error);

               // If the failure came before the log was saved, Load finds no data and no failed
               // status is written; the exception is still rethrown.
               Result result = log.Load();
               if (result.IsSuccess && !result.IsNoDataFound)
               {
                  log.ProcessingResult.MessageData = error;
                  log.Status = OutboundMessageStatus.Failed;

                  log.Update().Assert();
               }

               failure = e;
            }
         });

         if (failure != null)
         { 
            throw failure;
         }
      }

      private void HandleNonComponent(IRoutableMessage message)
      {
         Exception failure = null;
         IOutboxEntryLog outboxEntryLog = MessageFactory.CreateOutboundEntryLogFromMessage(message);

         MessageDataAccess.WrapInTransaction(() =>
         {
            try
            {
               // The log is added as Queued before Process runs, so a record exists for the catch
               // block to mark ExportFailed if processing or export throws.
               outboxEntryLog.Status = OutboundMessageStatus.Queued;
               outboxEntryLog.Add().Assert();

               Process(message);

               IOutboxEntry outboxEntry = MessageFactory.CreateOutboundEntryFromMessage(message);
               // When the message is a reply, its log is linked to the log of the message it
               // answers before both are saved.
               var reply = message as ResponseMessageDecorator;
               if (reply != null)
               {
                  outboxEntryLog.OriginatingEntry = reply.OriginatingLog;
               }
               MessageDataAccess.SaveToExport(outboxEntry, outboxEntryLog);
               outboxEntryLog.Load().Assert();
               outboxEntryLog.ProcessingResult = null;
               // The status goes from Queued to Exported only after SaveToExport and a successful
               // reload.
               outboxEntryLog.Status = OutboundMessageStatus.Exported;
               outboxEntryLog.Update().Assert();
               Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully exported", message.Noun, message.Verb.Verb);
            }
            catch (Exception e)
            {
               string error = e.ToString();
               Logger.Log.ErrorFormat("Noun='{0}', Verb='{1}': Failed to export.  Error: {2}", message.Noun, message.Verb.Verb, error);

               // A log that was never added, because Add failed, yields no data here, so only the
               // error log entry and the rethrow remain.
               Result result = outboxEntryLog.Load();
               if (result.IsSuccess && !result.IsNoDataFound)
               {
                  outboxEntryLog.Load().Assert();
                  outboxEntryLog.ProcessingResult.MessageData = error;
                  outboxEntryLog.Status = OutboundMessageStatus.ExportFailed;

                  outboxEntryLog.Update().Assert();
               }

               failure = e;
            }
         });

         if (failure != null)
         { 
            throw failure;
         }
      }
   }
}
