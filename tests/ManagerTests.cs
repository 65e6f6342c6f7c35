/*
 * Drives the messaging pipeline end to end through Host command strings, then reads MemoryStore
 * tables to check the log, queue, entry and stored-data rows each step leaves. Most tests chain
 * commands such as add, export, receive, process-imports, process-export-queue, reprocess and
 * resubmit, since later commands act on rows the earlier ones wrote. Failures are provoked by
 * swapping the Address Sync mapping's mapper type, clearing its outbound side or feeding malformed
 * XML. A recording listener and an agency event handler capture which hooks fire and in what
 * order. The last test calls the outbound manager's preparation step directly to check how data
 * formatters and the mapper interact.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Interfaces.CoreInterfaces.Messaging;
using Welririx.Core.Messaging.Listeners;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    /// <summary>A listener the tests configure, recording each call.</summary>
    public class RecordingListener : AbstractMessagingListener
    {
        /// <summary>
        /// Static, so it outlives each test instance; the listener is configured by its type name,
        /// so the test never holds the instance and reads this list instead, clearing it first.
        /// </summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>
        /// Export hooks record the message's noun and import hooks the inbox entry's noun, so one
        /// flat list of strings shows both directions in call order.
        /// </summary>
        public override void BeforeMessageExported(IMessagingContext context) => Calls.Add("BeforeExported " + context.Message.Noun);
        public override void AfterMessageExported(IMessagingContext context) => Calls.Add("AfterExported " + context.Message.Noun);
        public override void MessageExportFailure(IMessagingContext context, Exception exception) => Calls.Add("ExportFailure " + context.Message.Noun);
        public override void BeforeMessageImported(IMessagingContext context, IInboxEntryLog entry) => Calls.Add("BeforeImported " + entry.Noun);
        public override void AfterMessageImported(IMessagingContext context, IInboxEntryLog entry) => Calls.Add("AfterImported " + entry.Noun);
        public override void MessageImportFailure(IMessagingContext context, IInboxEntryLog entry, Exception exception) => Calls.Add("ImportFailure " + entry.Noun);
    }

    public class ManagerTests
    {
        /// <summary>
        /// xUnit builds a new ManagerTests for every test, so each test loads its own settings
        /// before changing its Config.
        /// </summary>
        private readonly MessagingConfig _settings = Settings.Load();
        private readonly Host _host = new Host();

        private static string Message(string name, string xml)
        {
            // The GUID prefix gives every call its own file, so two receives that both pass a name
            // such as bad.xml never share or overwrite a file.
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "-" + name);
            File.WriteAllText(path, xml);
            return path;
        }

        private static IComponentData Row(string table, string keyColumn, object key)
        {
            // object.Equals compares the boxed column value with the key, so the key's type must
            // match the stored one: a boxed long 2 never equals a boxed int 2. Single throws when
            // no row, or more than one, matches.
            return MemoryStore.Rows(table).Single(r => Equals(r.GetValue(keyColumn), key));
        }

        private static OutboundMessageStatus OutboxStatus(long key)
        {
            return (OutboundMessageStatus)(int)Row("OUTBOXENTRYLOG", "OUTBOXENTRYLOGKEY", key).GetValue("STATUS");
        }

        private static InboundMessageStatus InboxStatus(long key)
        {
            return (InboundMessageStatus)(int)Row("INBOXENTRYLOG", "INBOXENTRYLOGKEY", key).GetValue("STATUS");
        }

        private static string Stored(object key)
        {
            // Log columns such as C_XML and PROCESSINGRESULT hold a key into MessageDataStorage
            // rather than the text itself; this looks the text up by that key.
            return (string)Row("MessageDataStorage", "MESSAGEDATAKEY", key).GetValue("MESSAGEDATA");
        }

        [Fact]
        public void ExportingStoresTheLoggedOutboxEntry()
        {
            // The export command names the noun Address, the verb Sync, the component type and the
            // key 1 of the Address just added.
            _host.Run("add Welririx.Property.Address GPSXCoordinate=12.5 GPSYCoordinate=-0.5", "export Address Sync Welririx.Property.Address 1");

            var log = Assert.Single(MemoryStore.Rows("OUTBOXENTRYLOG"));
            Assert.Equal((int)OutboundMessageStatus.Exported, log.GetValue("STATUS"));
            var entry = Row("COR_OUTBOX_ENTRY", "C_ID", log.GetValue("C_ID"));
            Assert.Contains("<GPSXCoordinate>12.5</GPSXCoordinate>", (string)entry.GetValue("C_XML"));
            // The log's C_XML is a key whose stored text must equal the outbox entry's XML, so
            // both copies of the message are identical.
            Assert.Equal(entry.GetValue("C_XML"), Stored(log.GetValue("C_XML")));
            var headers = MemoryStore.Rows("COR_OUTBOX_HEADERS").Where(h => Equals(h.GetValue("C_OUTBOX_ID"), entry.GetValue("C_ID")));
            // Exactly these five header keys are expected for the entry; sorting makes the check
            // independent of the order they were written in.
            Assert.Equal(new[] { "BODType", "FromLogicalId", "MessageId", "TenantId", "ToLogicalId" }, headers.Select(h => (string)h.GetValue("C_HEADER_KEY")).OrderBy(k => k));
        }

        [Fact]
        public void AFailingExportLeavesTheLogExportFailedWithTheError()
        {
            // An XmlMapper bound to InboxEntryLog can't map an Address, so the export fails while
            // mapping, as the stored error text shows.
            _settings.Config.Mappings.GetMappingByNounVerb("Address", "Sync").MapperType =
                "Welririx.Core.Messaging.Mapping.XmlMapper`1[[Welririx.Core.Messaging.InboxEntryLog, Welririx.Core.Messaging]], Welririx.Core.Messaging";

            var output = _host.Run("add Welririx.Property.Address GPSXCoordinate=1", "export Address Sync Welririx.Property.Address 1");

            Assert.Contains("Failed", output);
            var log = Assert.Single(MemoryStore.Rows("OUTBOXENTRYLOG"));
            Assert.Equal((int)OutboundMessageStatus.ExportFailed, log.GetValue("STATUS"));
            Assert.Contains("Only valid objects of type Welririx.Core.Messaging.InboxEntryLog", Stored(log.GetValue("PROCESSINGRESULT")));
            // The failed export keeps its log row but writes no outbox entry.
            Assert.Empty(MemoryStore.Rows("COR_OUTBOX_ENTRY"));
        }

        [Fact]
        public void AQueuedExportIsExportedByTheQueue()
        {
            // The trailing Manual argument queues the export instead of sending it, so only a
            // queue row exists until the queue is processed.
            _host.Run("add Welririx.Property.Address GPSXCoordinate=3", "export Address Sync Welririx.Property.Address 1 Manual");
            var queued = Assert.Single(MemoryStore.Rows("OUTBOXENTRYQUEUE"));
            var logKey = (long)queued.GetValue("OUTBOXENTRYLOGKEY");
            Assert.Empty(MemoryStore.Rows("COR_OUTBOX_ENTRY"));

            _host.Run("process-export-queue");

            Assert.Empty(MemoryStore.Rows("OUTBOXENTRYQUEUE"));
            // A queue-driven export ends as Complete, where the direct export in the first test
            // ends as Exported.
            Assert.Equal(OutboundMessageStatus.Complete, OutboxStatus(logKey));
            Assert.Contains("<GPSXCoordinate>3</GPSXCoordinate>", (string)Assert.Single(MemoryStore.Rows("COR_OUTBOX_ENTRY")).GetValue("C_XML"));
        }

        [Fact]
        public void AReceivedMessageIsImportedAndItsEntryRemoved()
        {
            // The receive writes an inbox entry and its log, and process-imports then maps the
            // entry; the first inbox log is expected to have key 2.
            var output = _host.Run("receive Address Process " + Message("address.xml", "<Address><GPSXCoordinate>1.5</GPSXCoordinate></Address>"), "process-imports");

            Assert.DoesNotContain("Failed", output);
            Assert.Equal(InboundMessageStatus.Success, InboxStatus(2));
            // After a successful import the COR_INBOX_ENTRY row is gone while the log keeps the
            // outcome.
            Assert.Empty(MemoryStore.Rows("COR_INBOX_ENTRY"));
        }

        [Fact]
        public void AnImportThatFailsIsLoggedAndCanBeReprocessed()
        {
            // The unclosed Street element makes XML deserialization fail, and that error text is
            // stored behind the log's PROCESSINGRESULT key.
            _host.Run("receive Address Process " + Message("bad.xml", "<Address><Street>"), "process-imports");
            // 2L rather than 2, because Row matches with Equals and the log key is a long.
            var log = Row("INBOXENTRYLOG", "INBOXENTRYLOGKEY", 2L);
            Assert.Equal((int)InboundMessageStatus.Error, log.GetValue("STATUS"));
            Assert.Contains("There is an error in XML document", Stored(log.GetValue("PROCESSINGRESULT")));

            // Reprocessing an errored log puts it back to ReadyToProcess; the second reprocess is
            // refused because the log is no longer in Error.
            Assert.DoesNotContain("Failed", _host.Run("reprocess 2"));
            Assert.Equal(InboundMessageStatus.ReadyToProcess, InboxStatus(2));
            Assert.Contains("only an errored log can be reprocessed", _host.Run("reprocess 2"));
        }

        [Fact]
        public void AFailedQueueExportCanBeResubmittedButNotACompleteOne()
        {
            _host.Run("add Welririx.Property.Address GPSXCoordinate=3", "export Address Sync Welririx.Property.Address 1 Manual");
            var logKey = (long)Assert.Single(MemoryStore.Rows("OUTBOXENTRYQUEUE")).GetValue("OUTBOXENTRYLOGKEY");
            // The mapper is broken only after the export is queued, so the failure happens inside
            // process-export-queue and ends as Failure, not the ExportFailed of the direct path.
            _settings.Config.Mappings.GetMappingByNounVerb("Address", "Sync").MapperType =
                "Welririx.Core.Messaging.Mapping.XmlMapper`1[[Welririx.Core.Messaging.InboxEntryLog, Welririx.Core.Messaging]], Welririx.Core.Messaging";

            Assert.Contains("Failed", _host.Run("process-export-queue"));
            Assert.Equal(OutboundMessageStatus.Failure, OutboxStatus(logKey));

            // Resubmitting the failed log returns it to AwaitingTransmission.
            Assert.DoesNotContain("Failed", _host.Run("resubmit " + logKey));
            Assert.Equal(OutboundMessageStatus.AwaitingTransmission, OutboxStatus(logKey));

            // With the mapping's Outbound cleared, resubmit is refused with a message naming the
            // noun.
            _settings.Config.Mappings.GetMappingByNounVerb("Address", "Sync").Outbound = null;
            Assert.Contains("Outbound messaging is not enabled for noun 'Address'", _host.Run("resubmit " + logKey));
        }

        [Fact]
        public void ListenersHearEachStepAndTheFormulaListenerRaisesAgencyEvents()
        {
            _settings.Config.Listeners.Add(new ListenerConfigElement { ListenerType = typeof(RecordingListener).FullName });
            RecordingListener.Calls.Clear();
            var events = new List<string>();
            // The handler records the event name and the primary key of the component passed as
            // args[0].
            ServerApplication.RegisterAgencyEvent("Welririx.Property.Address", "AfterMessageExported", (string moniker, string name, AccessControl.IAccessUser user, ref object result, object[] args) =>
            {
                events.Add(name + " " + ((IComponent)args[0]).PrimaryKey);
                return Result.Success;
            });

            // Address 1 is added and exported, then a malformed Address message is received and
            // processed.
            _host.Run("add Welririx.Property.Address GPSXCoordinate=3", "export Address Sync Welririx.Property.Address 1",
                "receive Address Process " + Message("bad.xml", "<Address>"), "process-imports");

            // The failed import's acknowledgement is exported, and heard, before the failure reaches
            // the listener configured after the default one.
            Assert.Equal(new[] { "BeforeExported Address", "AfterExported Address", "BeforeImported Address",
                "BeforeExported Address", "AfterExported Address", "ImportFailure Address" }, RecordingListener.Calls);
            // The listener heard two exports, but only one agency event is expected, for Address
            // 1.
            Assert.Equal(new[] { "AfterMessageExported 1" }, events);
        }

        [Fact]
        public void ADisabledNounOrSwitchedOffMessagingDoesNothing()
        {
            // Address with the verb Process is expected to produce no outbox log at all.
            _host.Run("add Welririx.Property.Address GPSXCoordinate=3", "export Address Process Welririx.Property.Address 1");
            Assert.Empty(MemoryStore.Rows("OUTBOXENTRYLOG"));

            // With messaging switched off the export logs nothing, and the received message is
            // still logged but left ReadyToProcess by process-imports.
            _settings.Config.MessagingEnabled = false;
            _host.Run("export Address Sync Welririx.Property.Address 1", "receive Address Process " + Message("address.xml", "<Address/>"), "process-imports");

            Assert.Empty(MemoryStore.Rows("OUTBOXENTRYLOG"));
            Assert.Equal(InboundMessageStatus.ReadyToProcess, InboxStatus(2));
        }

        [Fact]
        public void ABatchGoesOnPastFailuresAndReportsThemTogether()
        {
            // Two bad messages surround a good one: an unclosed element and an unexpected root
            // element both fail deserialization.
            var output = _host.Run("receive Address Process " + Message("bad.xml", "<Address>"),
                "receive Address Process " + Message("address.xml", "<Address/>"),
                "receive Address Process " + Message("bad.xml", "<Nothing/>"),
                "process-imports");

            // The batch reports a single Failed: line plus one Critical line per failed message;
            // splitting on the Critical text and subtracting one counts them, two here.
            Assert.Single(output.Split('\n'), l => l.StartsWith("Failed:"));
            Assert.Equal(2, output.Split(new[] { "Critical: There is an error in XML document" }, StringSplitOptions.None).Length - 1);
            // Log keys 2, 3 and 4 follow receive order, so the middle message succeeds even though
            // it lies between the two errors.
            Assert.Equal(new[] { InboundMessageStatus.Error, InboundMessageStatus.Success, InboundMessageStatus.Error }, new[] { 2L, 3L, 4L }.Select(InboxStatus));
        }

        /// <summary>
        /// Fills the message data itself and sets cancelMapping so that the mapper doesn't map the
        /// object.
        /// </summary>
        private class HandlingFormatter : Mapping.DataFormatterBase
        {
            public override void BeforeMapObjectTo(Processing.IProcessingContext context, object source, ref System.Xml.XmlNode target, object[] extendedProperties, out bool cancelMapping)
            {
                context.Message.Data = "<handled/>";
                cancelMapping = true;
            }
        }

        /// <summary>
        /// Overrides nothing, so it keeps the base formatter's behaviour.
        /// </summary>
        private class PassingFormatter : Mapping.DataFormatterBase
        {
        }

        /// <summary>
        /// Exposes the protected PrepareMessage with an Address XmlMapper, so the test can run
        /// preparation without a full export.
        /// </summary>
        private class OutboundManager : Processing.XmlOutboundProcessingManager
        {
            public void Prepare(Processing.IProcessingContext context, params Mapping.IDataFormatter[] formatters) => PrepareMessage(context, formatters, new Mapping.XmlMapper<Welririx.Property.Address>());
        }

        [Fact]
        public void AFormatterThatHandlesTheObjectKeepsTheMapperOffForTheRestOfTheLoop()
        {
            var context = new Processing.Components.ComponentProcessingContext { Message = new Message { Object = new Welririx.Property.Address() } };

            // The passing formatter follows the handling one in the same call; Data staying
            // <handled/> shows that its turn did not switch mapping back on.
            new OutboundManager().Prepare(context, new HandlingFormatter(), new PassingFormatter());
            Assert.Equal("<handled/>", context.Message.Data);

            // The same context is reused; with only the passing formatter the mapper runs and
            // replaces Data with Address XML.
            new OutboundManager().Prepare(context, new PassingFormatter());
            Assert.Contains("<Address", context.Message.Data);
        }
    }
}
