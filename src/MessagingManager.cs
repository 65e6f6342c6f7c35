/*
 * Routes messages in both directions through listeners and handlers chosen by the configuration.
 * Each single-item operation checks that its noun and verb are enabled, creates a messaging
 * context, notifies listeners before the work, then runs each handler in order; a failure is
 * logged and rethrown, and the after-notification fires only on success. The batch overloads call
 * the single-item ones through ExecuteInCatch, so one failing item does not stop the rest, and
 * they combine every item's Result before asserting it once. ProcessImports and ProcessExportQueue
 * read pending entries from the data access layer and feed them to these batch methods.
 * Configuration is set once in the constructor and is shared by every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;

using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Utilities;
using System.Xml.XPath;
using Welririx.Core.Messaging.Handlers;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Resources;
using Welririx.Core.Messaging.Listeners;

namespace Welririx.Core.Messaging
{
    public class MessagingManager : IMessagingManager
    {
        public IConfiguration Configuration { get; private set; }

        /// <summary>
        /// When the configuration yields an empty array, one DefaultInboundMessageHandler is used
        /// instead, so Import always runs at least one handler.
        /// </summary>
        IInboundMessageHandler[] GetInboundMessageHandlers(string noun, MessageVerb verb)
        {
            var inboundMessageHandlers = Configuration.GetInboundMessageHandlersFor(noun, verb);

            if (inboundMessageHandlers.Length == 0)
            {
                Logger.Log.Warn("No inbound handlers have been defined in the configuration or could not be created.  Default(s) will be used.");
                inboundMessageHandlers = new[] { new DefaultInboundMessageHandler(this, Configuration) };
            }

            return inboundMessageHandlers;
        }

        /// <summary>
        /// Stays null until first read unless the constructor was given handlers; injected handlers
        /// replace the default queue handler entirely.
        /// </summary>
        private IOutboundQueueMessageHandler[] _outboundComponentMessageHandlers;
        IOutboundQueueMessageHandler[] OutboundComponentMessageHandlers
        {
            get
            {
                if (_outboundComponentMessageHandlers == null)
                {
                    // The second null check inside the lock keeps two threads that both saw null
                    // from each building their own array.
                    lock (this)
                    {
                        if (_outboundComponentMessageHandlers == null)
                        {
                            _outboundComponentMessageHandlers = new[] { new OutboundQueueMessageHandler(this, Configuration) };
                        }
                    }
                }

                return _outboundComponentMessageHandlers;
            }
        }

        /// <summary>
        /// Handlers are looked up by moniker; Export passes the message's Type here, not its Noun.
        /// </summary>
        IOutboundMessageHandler[] GetOutboundMessageHandlers(string moniker, MessageVerb verb)
        {
            var outboundMessageHandlers = Configuration.GetOutboundMessageHandlersFor(moniker, verb);

            if (outboundMessageHandlers.Length == 0)
            {
                Logger.Log.Warn("No outbound handlers have been defined in the configuration or could not be created.  Default(s) will be used.");
                outboundMessageHandlers = new[] { new DefaultOutboundMessageHandler(this, Configuration) };
            }

            return outboundMessageHandlers;
        }


        /// <summary>
        /// Unlike handlers, listeners have no default, so an empty configuration gives an empty
        /// collection and only a warning.
        /// </summary>
        ListenerCollection GetInboundListeners(string noun, MessageVerb verb)
        {
            var listeners = Configuration.GetInboundListenersFor(noun, verb);

            if (listeners.Length == 0)
            {
                Logger.Log.Warn("No inbound listeners have been defined in the configuration or could not be created.");
            }

            return new ListenerCollection(listeners);
        }

        
        ListenerCollection GetOutboundListeners(string moniker, MessageVerb verb)
        {
            var listeners = Configuration.GetOutboundListenersFor(moniker, verb);

            if (listeners.Length == 0)
            {
                Logger.Log.Warn("No outbound listeners have been defined in the configuration or could not be created.");
            }

            return new ListenerCollection(listeners);
        }


        public MessagingManager()
            : this(null)
        {
        }

        /// <summary>
        /// Passing null keeps the lazy default queue handler, but an empty sequence becomes an
        /// empty, non-null array, so ExportFromQueue then runs no handlers at all.
        /// </summary>
        public MessagingManager(IEnumerable<IOutboundQueueMessageHandler> outboundQueueHandlers)
        {
            Configuration = MessagingConfigurationFactory.Instance;

            if (outboundQueueHandlers != null)
            {
                _outboundComponentMessageHandlers = outboundQueueHandlers.ToArray();
            }

            Logger.Log.Info("MessagingManager initialized and ready for processing");
        }


        /// <summary>
        /// A disabled combination of Noun, Verb and Type returns silently, without creating a
        /// context or notifying any listener.
        /// </summary>
        public virtual void Export(IRoutableMessage message)
        {
            if (!Configuration.IsOutboundEnabledFor(message.Noun, message.Verb, message.Type))
            {
                return;
            }

            var context = MessagingContextFactory.CreateContext(this, message);

            var listeners = this.GetOutboundListeners(message.Type, message.Verb);

            // This call sits outside the try, so an exception thrown by a before-listener
            // propagates without a failure notification.
            listeners.BeforeMessageExported(context);

            try
            {
                var outboundMessageHandlers = GetOutboundMessageHandlers(message.Type, message.Verb);

                foreach (IOutboundMessageHandler handler in outboundMessageHandlers)
                {
                    handler.Handle(context);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error($"Noun='{message.Noun}', Verb='{message.Verb}': Unhandled Exception: {ex}");
                listeners.MessageExportFailure(context, ex);
                // Rethrowing with a bare throw keeps the original stack trace;
                // AfterMessageExported below is reached only when every handler succeeded.
                throw;
            }

            //not put in finally block purposefully
            listeners.AfterMessageExported(context);

        }


        /// <summary>
        /// Inbound entries carry the verb as a string, which MessageVerb.GetVerb converts before
        /// each configuration lookup.
        /// </summary>
        public virtual void Import(IInboxEntryLog entry)
        {
            if (entry == null) { throw new ArgumentNullException("entry"); }

            if (!Configuration.IsInboundEnabledFor(entry.Noun, MessageVerb.GetVerb(entry.Verb)))
            {
                return;
            }

            // The context is built with no message, because the inbox entry itself is what gets
            // passed to the listeners and handlers.
            var context = MessagingContextFactory.CreateContext(this, null);

            var listeners = this.GetInboundListeners(entry.Noun, MessageVerb.GetVerb(entry.Verb));

            listeners.BeforeMessageImported(context, entry);

            try
            {
                var inboundMessageHandlers = GetInboundMessageHandlers(entry.Noun, MessageVerb.GetVerb(entry.Verb));

                foreach (IInboundMessageHandler handler in inboundMessageHandlers)
                {
                    handler.Handle(context, entry);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error($"Noun='{entry.Noun}', Verb='{entry.Verb}': Unhandled Exception: {ex}");
                listeners.MessageImportFailure(context, entry, ex);
                throw;
            }

            //not put in finally block purposefully
            listeners.AfterMessageImported(context, entry);
        }

        /// <summary>
        /// This path performs no enablement check and, on failure, only logs and rethrows;
        /// listeners get no failure notification here.
        /// </summary>
        public virtual void ExportFromQueue(IOutboxEntryQueue entry)
        {
            if (entry == null) { throw new ArgumentNullException("entry"); }

            var context = MessagingContextFactory.CreateContext(this, null);
            var listeners = this.GetOutboundListeners(entry.Moniker, MessageVerb.GetVerb(entry.OutboxEntryLog.Verb));
            listeners.BeforeMessageQueueExported(context, entry);

            try
            {
                foreach (var handler in OutboundComponentMessageHandlers)
                {
                    handler.Handle(context, entry);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Error($"Moniker='{entry.Moniker}': Unhandled Exception: {ex}");
                throw;
            }

            //not put in finally block purposefully
            listeners.AfterMessageQueueExported(context, entry);
        }

        /// <summary>
        /// Only Failed, AwaitingTransmission and Error entries may be resubmitted; any other status
        /// throws a ResultException instead of doing nothing.
        /// </summary>
        public virtual void ReSubmit(IOutboxEntryLog entry)
        {
            if (entry == null) { throw new ArgumentNullException("entry"); }

            if (entry.Status == OutboundMessageStatus.Failed
                || entry.Status == OutboundMessageStatus.AwaitingTransmission
                || entry.Status == OutboundMessageStatus.Error)
            {
                // The type argument is null here, whereas Export passes message.Type for this same
                // check; a disabled combination raises an error rather than returning silently.
                if (!Configuration.IsOutboundEnabledFor(entry.Noun, MessageVerb.GetVerb(entry.Verb), null)) 
                { 
                    throw new ResultException(new Result(8491054619998, 
                        ResultSeverity.Error, string.Format(Strings.LoadLocalString("ReSubmitDisabled", this.GetType()), entry.Noun, entry.Verb, entry.OutboxEntryLogKey))); 
                }

                Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Resubmitting entry key {2}", entry.Noun, entry.Verb, entry.OutboxEntryLogKey);

                // The returned count is used only for the log line that follows.
                int count = MessageDataAccess.ReSubmit(entry);

                Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully resubmitted {2} entry(ies)", entry.Noun, entry.Verb, count);
            }
            else
            {
                throw new ResultException(new Result(849105461049999, ResultSeverity.Error, string.Format(Strings.LoadLocalString("ReSubmitInvalidStatus", this.GetType()), entry.Noun, entry.Verb, entry.Status.ToString(), entry.OutboxEntryLogKey)));
            }
        }

        /// <summary>
        /// Only entries in Error status may be reprocessed; any other status throws a
        /// ResultException.
        /// </summary>
        public virtual void ReProcess(IInboxEntryLog entry)
        {
            if (entry == null) { throw new ArgumentNullException("entry"); }

            if (entry.Status == InboundMessageStatus.Error)
            {
                if (!Configuration.IsInboundEnabledFor(entry.Noun, MessageVerb.GetVerb(entry.Verb)))
                {
                    throw new ResultException(new Result(849102518089998,
                        ResultSeverity.Error, string.Format(Strings.LoadLocalString("ReProcessDisabled", this.GetType()), entry.Noun, entry.Verb, entry.InboxEntryLogKey)));
                }

                Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Reprocessing entry key {2}", entry.Noun, entry.Verb, entry.InboxEntryLogKey);

                int count = MessageDataAccess.ReProcess(entry);

                Logger.Log.InfoFormat("Noun='{0}', Verb='{1}': Successfully reprocessed {2} entry(ies)", entry.Noun, entry.Verb, count);
            }
            else
            {
                throw new ResultException(new Result(849102518089999, ResultSeverity.Error, string.Format(Strings.LoadLocalString("ReProcessInvalidStatus", this.GetType()), entry.Noun, entry.Verb, entry.Status.ToString(), entry.InboxEntryLogKey)));
            }
        }

        public virtual void ProcessImports()
        {
            // The cast selects the array overload, and null is handed unchanged to
            // GetImportEntries.
            ProcessImports((KeyValuePair<string, string>[])null);
        }

        public virtual void ProcessImports(string noun, MessageVerb verb)
        {
            // Builds a single filter pair of the noun and the verb's string form.
            ProcessImports(new[] { new KeyValuePair<string, string>(noun, verb.Verb) });
        }

        public virtual void ProcessImports(KeyValuePair<string, string>[] enabledTypes)
        {
            // When messaging is disabled as a whole, nothing is read from the data store.
            if (!Configuration.IsEnabled())
            {
                return;
            }

            IInboxEntryLogCollection inboxEntries = MessageDataAccess.GetImportEntries(enabledTypes);

            // The data layer must return a collection, even an empty one, before the batch import
            // runs.
            Check.Require(inboxEntries != null);

            this.Import(inboxEntries);
        }


        public virtual void ProcessExportQueue()
        {
            // An empty moniker array is passed through to GetExportQueueEntries unchanged.
            ProcessExportQueue(new string[0]);
        }

        public virtual void ProcessExportQueue(string moniker)
        {
            ProcessExportQueue(new[] { moniker });
        }

        public virtual void ProcessExportQueue(string[] monikers)
        {
            if (!Configuration.IsEnabled())
            {
                return;
            }

            IOutboxEntryQueueCollection outboxQueueEntries = MessageDataAccess.GetExportQueueEntries(monikers);

            Check.Require(outboxQueueEntries != null);

            this.ExportFromQueue(outboxQueueEntries);
        }

        /// <summary>
        /// Every entry is attempted even when earlier ones fail; for example, with three entries
        /// where the second throws, the first and third still run and the second's Result is
        /// combined into result before the single Assert call.
        /// </summary>
        public void ExportFromQueue(IOutboxEntryQueueCollection entries)
        {
            if (entries == null) { throw new ArgumentNullException("entries"); }

            Logger.Log.InfoFormat("Exporting {0} queued entries", entries.GetTotalCount());

            Result result = Result.Success;

            foreach (IOutboxEntryQueue entry in entries)
            {
                // The lambda is invoked immediately inside ExecuteInCatch, so it always sees the
                // current entry.
                result += ExecuteInCatch(() => this.ExportFromQueue(entry));
            }

            // Assert runs once on the combined Result, after the loop has finished.
            result.Assert();
        }

        /// <summary>
        /// Per-message failures are collected the same way, so one message that cannot be exported
        /// does not block the others.
        /// </summary>
        public void Export(IRoutableMessage[] messages)
        {
            if (messages == null) { throw new ArgumentNullException("messages"); }

            Logger.Log.InfoFormat("Exporting {0} message(s)", messages.Length);

            Result result = Result.Success;
            
            foreach (IRoutableMessage message in messages)
            {
                result += ExecuteInCatch(() => this.Export(message));
            }

            result.Assert();
        }


        /// <summary>
        /// Imports each inbox entry on its own through ExecuteInCatch and checks the combined
        /// Result once at the end.
        /// </summary>
        public void Import(IInboxEntryLogCollection entries)
        {
            if (entries == null) { throw new ArgumentNullException("entries"); }

            Logger.Log.InfoFormat("Importing {0} entries", entries.GetTotalCount());

            Result result = Result.Success;

            foreach (IInboxEntryLog entry in entries)
            {
                result += ExecuteInCatch(() => this.Import(entry));
            }

            result.Assert();
        }

        /// <summary>
        /// An entry in an invalid status fails with its own ResultException, which is collected
        /// while the remaining entries are still resubmitted.
        /// </summary>
        public void ReSubmit(IOutboxEntryLogCollection entries)
        { 
        
            if (entries == null) { throw new ArgumentNullException("entries"); }

            Logger.Log.InfoFormat("ReSubmitting {0} entries", entries.GetTotalCount());

            Result result = Result.Success;

            foreach (IOutboxEntryLog entry in entries)
            {
                result += ExecuteInCatch(() => this.ReSubmit(entry));
            }

            result.Assert();
        }

        /// <summary>
        /// Uses the same collect-then-assert pattern as ReSubmit, applied to inbound entries.
        /// </summary>
        public void ReProcess(IInboxEntryLogCollection entries)
        { 
            if (entries == null) { throw new ArgumentNullException("entries"); }

            Logger.Log.InfoFormat("ReProcessing {0} entries", entries.GetTotalCount());

            Result result = Result.Success;

            foreach (IInboxEntryLog entry in entries)
            {
                result += ExecuteInCatch(() => this.ReProcess(entry));
            }

            result.Assert();
        }
        
        
        /// <summary>
        /// Turns any exception from the action into a Result, so the batch loops never see an
        /// exception from a single item. A ResultException contributes its own Result; any other
        /// exception is wrapped as a Critical result under the category "Messaging" with code -1.
        /// </summary>
        private static Result ExecuteInCatch(Action action)
        {
            Result result = Result.Success;

            try
            {
                action.Invoke();
            }
            catch (ResultException ex)
            {
                result = ex.Result;
            }
            catch (Exception ex)
            {
                result = new Result("Messaging", -1, ResultSeverity.Critical, ex);
            }

            return result;
        }
        


    }
}
