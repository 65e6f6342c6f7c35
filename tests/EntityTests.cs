/*
 * Tests the messaging entities and MessageDataAccess against the in-memory store. It covers inbox
 * logs with their XML and headers, the queries that choose inbox entries to process, the outbound
 * queue loaded by moniker, saving a queue entry and an export, and rollback on failure. The
 * helpers build components through ServerApplication; Received adds its log at once, and Reload
 * loads any component back by key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Resources;
using Welririx.Property;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class EntityTests
    {
        public EntityTests()
        {
            Settings.Load();
        }

        /// <summary>
        /// Adds an inbox log for the noun and verb with XML "&lt;noun/&gt;" and a MessageId header
        /// holding a new GUID, so each call is a distinct message; the status defaults to
        /// ReadyToProcess.
        /// </summary>
        private static IInboxEntryLog Received(string noun, string verb, InboundMessageStatus status = InboundMessageStatus.ReadyToProcess)
        {
            var log = ServerApplication.NewComponent<IInboxEntryLog>();
            log.Noun = noun;
            log.Verb = verb;
            log.Status = status;
            log.Xml.MessageData = "<" + noun + "/>";
            var header = ServerApplication.NewComponent<IInboxHeaderLog>();
            header.HeaderKey = "MessageId";
            header.HeaderValue = Guid.NewGuid().ToString();
            log.InboxHeaderLogs.Add(header);
            log.Add().Assert();
            return log;
        }

        private static IOutboxEntryLog OutboxLog(OutboundMessageStatus status)
        {
            // The outbound message is built from a new Address with the Manual trigger and the
            // Sync verb, and its data is set before the log is derived from it.
            var message = MessageFactory.CreateOutboundMessage(new Address(), MessageTrigger.Manual, "Welririx.Property.Address", MessageVerb.Sync);
            message.Data = "<Address/>";
            var log = MessageFactory.CreateOutboundEntryLogFromMessage(message);
            log.Status = status;
            return log;
        }

        /// <summary>
        /// Builds a queue row for the moniker with one key, AddressKey = "5", which
        /// TheExportQueueLoadsByMoniker reads back.
        /// </summary>
        private static IOutboxEntryQueue Queue(string moniker)
        {
            var queue = ServerApplication.NewComponent<IOutboxEntryQueue>();
            queue.Moniker = moniker;
            queue.MessageTrigger = MessageTrigger.Manual;
            var key = ServerApplication.NewComponent<IOutboxEntryQueueKey>();
            key.Column = "AddressKey";
            key.PrimaryKey = "5";
            queue.OutboxEntryQueueKeys.Add(key);
            return queue;
        }

        /// <summary>
        /// Loads a fresh component of type T by primary key and checks the load result with Assert.
        /// </summary>
        private static T Reload<T>(object key) where T : class, IComponent
        {
            var component = ServerApplication.NewComponent<T>();
            component.PrimaryKey = key;
            component.LoadByKey().Assert();
            return component;
        }

        [Fact]
        public void AnInboxLogLoadsBackWithItsXmlAndHeaders()
        {
            var added = Received("Address", "Process");

            var log = Reload<IInboxEntryLog>(added.InboxEntryLogKey);

            Assert.Equal("<Address/>", log.Xml.MessageData);
            // The header GUID comes back as HeaderMessageId, so headers are stored and reloaded
            // together with the log.
            Assert.Equal(added.HeaderMessageId, log.HeaderMessageId);
            Assert.Equal(InboundMessageStatus.ReadyToProcess, log.Status);
        }

        [Fact]
        public void EntriesToProcessAreReadyEnabledOldestFirstAndBatched()
        {
            // Of the five entries, only the three ReadyToProcess Address/Process ones qualify: the
            // Success entry is already done and Unmapped has no enabled mapping. They are expected
            // in the order they were added.
            var first = Received("Address", "Process");
            Received("Address", "Process", InboundMessageStatus.Success);
            Received("Unmapped", "Process");
            var second = Received("Address", "Process");
            var third = Received("Address", "Process");

            var all = ServerApplication.NewComponent<IInboxEntryLogCollection>();
            all.LoadEntriesToProcess().Assert();
            Assert.Equal(new[] { first, second, third }.Select(x => x.InboxEntryLogKey), all.Cast<IInboxEntryLog>().Select(x => x.InboxEntryLogKey));

            var batch = ServerApplication.NewComponent<IInboxEntryLogCollection>();
            // Restricting to Address/Process with a limit of 2 returns the two oldest entries and
            // leaves the third for a later batch.
            batch.LoadEntriesToProcessForType(new[] { new KeyValuePair<string, string>("Address", "Process") }, null, 2).Assert();
            Assert.Equal(new[] { first, second }.Select(x => x.InboxEntryLogKey), batch.Cast<IInboxEntryLog>().Select(x => x.InboxEntryLogKey));
        }

        [Fact]
        public void TheExportQueueLoadsByMoniker()
        {
            // Two queue rows with different monikers; asking for Parcel must return only the
            // second.
            MessageDataAccess.SaveToQueue(Queue("Welririx.Property.Address"), OutboxLog(OutboundMessageStatus.Complete));
            MessageDataAccess.SaveToQueue(Queue("Welririx.Property.Parcel"), OutboxLog(OutboundMessageStatus.Complete));

            var queued = ServerApplication.NewComponent<IOutboxEntryQueueCollection>();
            queued.LoadQueuedEntriesToProcessForMoniker(new[] { "Welririx.Property.Parcel" }).Assert();

            var entry = Assert.Single(queued.Cast<IOutboxEntryQueue>());
            Assert.Equal("Welririx.Property.Parcel", entry.Moniker);
            Assert.Equal("5", entry.OutboxEntryQueueKeys.Cast<IOutboxEntryQueueKey>().Single().PrimaryKey);
        }

        [Fact]
        public void SavingStoresTheQueueAndTheExport()
        {
            var log = OutboxLog(OutboundMessageStatus.Complete);
            MessageDataAccess.SaveToQueue(Queue("Welririx.Property.Address"), log);
            var queue = ServerApplication.NewComponent<IOutboxEntryQueueCollection>();
            queue.LoadQueuedEntriesToProcess().Assert();
            // The queue row links back to the log that was saved with it.
            Assert.Equal(log.OutboxEntryLogKey, queue.Cast<IOutboxEntryQueue>().Single().OutboxEntryLog.OutboxEntryLogKey);

            var entry = ServerApplication.NewComponent<IOutboxEntry>();
            entry.Xml = "<Address>1</Address>";
            var header = ServerApplication.NewComponent<IOutboxHeader>();
            header.HeaderKey = "MessageId";
            header.HeaderValue = log.HeaderMessageId;
            entry.OutboxHeaders.Add(header);
            // SaveToExport writes the outbox entry and updates the log, so the log's MessageId,
            // XML and header ids are expected to match the entry.
            MessageDataAccess.SaveToExport(entry, log);

            var saved = Reload<IOutboxEntryLog>(log.OutboxEntryLogKey);
            Assert.Equal(entry.MessageId, saved.MessageId);
            Assert.Equal("<Address>1</Address>", saved.Xml.MessageData);
            var headerLog = saved.OutboxHeaderLogs.Cast<IOutboxHeaderLog>().Single(x => x.HeaderKey == "MessageId");
            Assert.Equal(header.HeaderId, headerLog.HeaderId);
            Assert.Equal("<Address>1</Address>", Reload<IOutboxEntry>(entry.MessageId).Xml);
        }

        [Fact]
        public void AFailureInsideATransactionLeavesTheStoreAsItWas()
        {
            Received("Address", "Process");
            // Records the row count of every table after one committed entry; the failing block
            // must bring the counts back to exactly these.
            var before = MemoryStore.TableNames.ToDictionary(t => t, t => MemoryStore.Rows(t).Length);

            // The exception passes out of WrapInTransaction, and the inbox log and queue row
            // written inside the block are expected to be gone.
            Assert.Throws<InvalidOperationException>(() => MessageDataAccess.WrapInTransaction(() =>
            {
                Received("Address", "Process");
                MessageDataAccess.SaveToQueue(Queue("Welririx.Property.Address"), OutboxLog(OutboundMessageStatus.Queued));
                throw new InvalidOperationException("stop");
            }));

            Assert.Equal(before, MemoryStore.TableNames.ToDictionary(t => t, t => MemoryStore.Rows(t).Length));
        }
    }
}
