using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Creates messages from inbox logs and business objects, and the outbox entries, logs and
    /// queue entries that store them.
    /// </summary>
    public static class MessageFactory
    {
        /// <summary>
        /// Creates the message of a received inbox log: its noun (which is also its type), verb,
        /// XML and headers.
        /// </summary>
        public static IRoutableMessage CreateInboundMessage(IInboxEntryLog entryLog)
        {
            if (entryLog == null)
                throw new ArgumentNullException("entryLog");

            return new Message
            {
                Noun = entryLog.Noun,
                Type = entryLog.Noun,
                Verb = MessageVerb.GetVerb(entryLog.Verb),
                Direction = MessageDirection.Inbound,
                Trigger = MessageTrigger.Manual,
                Priority = entryLog.Priority,
                Data = entryLog.Xml.MessageData,
                Headers = entryLog.HeaderProperties
            };
        }

        /// <summary>
        /// Creates an outbound message of an object, whose noun is the one configured for the type
        /// (moniker) and verb. An object array holding an exception makes a failure message: the
        /// other object is the message's object, and the exception its "Exception" variable.
        /// </summary>
        public static IRoutableMessage CreateOutboundMessage(object obj, MessageTrigger trigger, string type, MessageVerb verb)
        {
            var configuration = MessagingConfigurationFactory.Instance;
            var noun = configuration.GetNoun(type, verb);
            var message = new Message
            {
                Noun = noun,
                Type = type,
                Verb = verb,
                Direction = MessageDirection.Outbound,
                Trigger = trigger,
                Object = obj,
                Headers = new HeaderProperties
                {
                    BodType = verb.Verb + "." + noun,
                    TenantId = configuration.GetTenantId(),
                    FromLogicalId = configuration.GetFromLogicalId(),
                    ToLogicalId = configuration.GetToLogicalId(noun, verb, type),
                    MessageId = configuration.GenerateUniqueMessageName(noun, verb),
                    AdditionalProperties = new Dictionary<string, string>()
                }
            };

            var objects = obj as object[];
            var exception = objects == null ? null : objects.OfType<Exception>().FirstOrDefault();
            if (exception != null)
            {
                message.Object = objects.Single(x => !(x is Exception));
                message.Variables["Exception"] = exception;
            }

            return message;
        }

        /// <summary>
        /// Creates the outbound message of a component taken from the export queue; noun, verb
        /// and headers are those its outbox log kept when it was queued.
        /// </summary>
        public static IRoutableMessage CreateOutboundMessage(IComponent component, IOutboxEntryQueue entry)
        {
            var log = entry.OutboxEntryLog;
            return new Message
            {
                Noun = log.Noun,
                Type = entry.Moniker,
                Verb = MessageVerb.GetVerb(log.Verb),
                Direction = MessageDirection.Outbound,
                Trigger = entry.MessageTrigger,
                Priority = log.Priority,
                Object = component,
                Headers = log.HeaderProperties
            };
        }

        /// <summary>
        /// Creates the outbox entry of a processed message: its XML and headers.
        /// </summary>
        public static IOutboxEntry CreateOutboundEntryFromMessage(IRoutableMessage message)
        {
            var entry = ServerApplication.NewComponent<IOutboxEntry>();
            if (message.Priority.HasValue)
                entry.Priority = message.Priority.Value;
            entry.TenantId = message.Headers.TenantId;
            entry.Xml = message.Data;
            foreach (var header in Headers(message.Headers))
            {
                var outboxHeader = ServerApplication.NewComponent<IOutboxHeader>();
                outboxHeader.HeaderKey = header.Key;
                outboxHeader.HeaderValue = header.Value;
                entry.OutboxHeaders.Add(outboxHeader);
            }
            return entry;
        }

        /// <summary>
        /// Creates the outbox log of a message: noun, verb, XML and headers.
        /// </summary>
        public static IOutboxEntryLog CreateOutboundEntryLogFromMessage(IRoutableMessage message)
        {
            var log = ServerApplication.NewComponent<IOutboxEntryLog>();
            log.Noun = message.Noun;
            log.Verb = message.Verb.Verb;
            if (message.Priority.HasValue)
                log.Priority = message.Priority.Value;
            log.TenantId = message.Headers.TenantId;
            log.Xml.MessageData = message.Data;
            foreach (var header in Headers(message.Headers))
            {
                var headerLog = ServerApplication.NewComponent<IOutboxHeaderLog>();
                headerLog.HeaderKey = header.Key;
                headerLog.HeaderValue = header.Value;
                log.OutboxHeaderLogs.Add(headerLog);
            }
            return log;
        }

        /// <summary>
        /// Creates the queue entry of a component message: its moniker, trigger and key values.
        /// </summary>
        public static IOutboxEntryQueue CreateOutboundEntryQueueFromMessage(IRoutableMessage message)
        {
            var component = (IComponent)message.Object;
            var queue = ServerApplication.NewComponent<IOutboxEntryQueue>();
            queue.Moniker = component.MonikerName;
            queue.MessageTrigger = message.Trigger;
            foreach (var column in component.GetTheSchemaTable().PrimaryKeyColl)
            {
                var key = ServerApplication.NewComponent<IOutboxEntryQueueKey>();
                key.Column = column;
                key.PrimaryKey = Converter.CastToString(component.GetDataValue(column));
                queue.OutboxEntryQueueKeys.Add(key);
            }
            return queue;
        }

        private static IEnumerable<KeyValuePair<string, string>> Headers(HeaderProperties headers)
        {
            var known = new Dictionary<string, string>
            {
                { "BODType", headers.BodType },
                { "TenantId", headers.TenantId },
                { "FromLogicalId", headers.FromLogicalId },
                { "ToLogicalId", headers.ToLogicalId },
                { "MessageId", headers.MessageId }
            };
            return known.Where(x => x.Value != null).Concat(headers.AdditionalProperties ?? new Dictionary<string, string>());
        }
    }
}
