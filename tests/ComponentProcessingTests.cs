/*
 * Drives the maintenance-order messaging through a Host that runs text commands, then reads the
 * in-memory tables to check what an export or import left behind. Export tests add work orders and
 * labor costs and then call export with a trigger. Import tests write a BOD to a temp file,
 * receive it and run process-imports. The helpers Order, Labor and LastImport build the inbound
 * XML and turn stored rows back into values that can be compared. The last test checks
 * ImportActions.Convert on its own.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing.Components.Import;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class ComponentProcessingTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test calls
        /// Settings.Load and gets its own Host.
        /// </summary>
        private readonly MessagingConfig _settings = Settings.Load();
        private readonly Host _host = new Host();

        /// <summary>
        /// Writes a ProcessMaintenanceOrder BOD to a uniquely named temp file and returns its path.
        /// Each line is given as "Employee=Amount" and split on '=' into EmployeeID and
        /// TotalAmount, so "E1=100.50" becomes a line carrying E1 and 100.50. A null number leaves
        /// out DocumentID entirely, which the missing-node test relies on.
        /// </summary>
        private static string Order(string number, params string[] lines)
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(path, "<ProcessMaintenanceOrder><DataArea><MaintenanceOrder><MaintenanceOrderHeader>"
                + (number == null ? "" : "<DocumentID><ID>" + number + "</ID></DocumentID>")
                + "<ScheduledStartDateTime>2026-02-01T08:00:00</ScheduledStartDateTime><ScheduledEndDateTime>2026-02-01T10:30:00</ScheduledEndDateTime></MaintenanceOrderHeader>"
                + string.Concat(lines.Select(l => l.Split('=')).Select(l => "<MaintenanceOrderLine><EmployeeID>" + l[0] + "</EmployeeID><TotalAmount>" + l[1] + "</TotalAmount></MaintenanceOrderLine>"))
                + "</MaintenanceOrder></DataArea></ProcessMaintenanceOrder>");
            return path;
        }

        private static string[] Labor()
        {
            // Turns each LABORCOST row into "Employee=TotalCost" and sorts the results, so the
            // comparisons do not depend on row order; the tests expect a cost imported as 100.50
            // to read back as "E1=100.50".
            return MemoryStore.Rows("LABORCOST").Select(r => r.GetValue("Employee") + "=" + Converter.CastToString(r.GetValue("TotalCost"))).OrderBy(x => x).ToArray();
        }

        private static InboundMessageStatus LastImport()
        {
            // Returns the status of the newest inbox entry; the stored value is unboxed as an int
            // before the enum cast.
            return (InboundMessageStatus)(int)MemoryStore.Rows("INBOXENTRYLOG").Last().GetValue("STATUS");
        }

        [Fact]
        public void AWorkOrderIsExportedAsAMaintenanceOrderBod()
        {
            // WO-9's labor cost belongs to another work order, so only E1's 10.25 should reach the
            // exported header and its single line.
            _host.Run("add Welririx.WorkManagement.WorkOrder WorkOrderNumber=WO-7 IsAssigned=true ScheduledDateTime=2026-02-01T08:00:00 ScheduledFinish=2026-02-01T11:00:00",
                "add Welririx.WorkManagement.LaborCost WorkOrder=WO-7 Employee=E1 TotalCost=10.25",
                "add Welririx.WorkManagement.LaborCost WorkOrder=WO-9 Employee=E2 TotalCost=99",
                "export MaintenanceOrder Sync Welririx.WorkManagement.WorkOrder 1 Post");

            var document = new XmlDocument();
            document.LoadXml((string)Assert.Single(MemoryStore.Rows("COR_OUTBOX_ENTRY")).GetValue("C_XML"));
            string Text(string path) => document.SelectSingleNode("/SyncMaintenanceOrder/" + path)?.InnerText;
            // Only the fixed prefix of the BODID is compared; nothing after messageId= is checked.
            Assert.StartsWith("dorveren-nid:WELRIRIX:1000:1000:1:?MaintenanceOrder&verb=Sync&messageId=", Text("ApplicationArea/BODID"));
            Assert.Equal("Add", document.SelectSingleNode("//Sync/ActionCriteria/ActionExpression/@actionCode").Value);
            Assert.Equal("WO-7", Text("DataArea/MaintenanceOrder/MaintenanceOrderHeader/DocumentID/ID"));
            Assert.Equal("Released", Text("DataArea/MaintenanceOrder/MaintenanceOrderHeader/Status/Code"));
            // The three hours between ScheduledDateTime and ScheduledFinish are expected to appear
            // as EstimatedDuration 3.
            Assert.Equal("3", Text("DataArea/MaintenanceOrder/MaintenanceOrderHeader/EstimatedDuration"));
            Assert.Equal("10.25", Text("DataArea/MaintenanceOrder/MaintenanceOrderHeader/ActualAmount"));
            Assert.Equal("Welririx", document.SelectSingleNode("//MaintenanceOrderHeader/@sourceSystem").Value);
            var line = Assert.Single(document.SelectNodes("//MaintenanceOrderLine").Cast<XmlElement>());
            Assert.Equal("Labor", line.GetAttribute("type"));
            Assert.Equal("E1", line["EmployeeID"].InnerText);
        }

        [Fact]
        public void AnExportWithoutAnActionForItsTriggerFails()
        {
            // No action is configured for the Manual trigger on this export, so the run reports
            // the unknown trigger and logs the outbox entry as ExportFailed.
            var output = _host.Run("add Welririx.WorkManagement.WorkOrder WorkOrderNumber=WO-7", "export MaintenanceOrder Sync Welririx.WorkManagement.WorkOrder 1 Manual");

            Assert.Contains("Unknown trigger found: 'Manual'", output);
            Assert.Equal((int)OutboundMessageStatus.ExportFailed, Assert.Single(MemoryStore.Rows("OUTBOXENTRYLOG")).GetValue("STATUS"));
        }

        [Fact]
        public void AnImportCreatesThenUpdatesAndSynchronisesTheLines()
        {
            // The first import creates WO-1 with two labor lines.
            _host.Run("receive MaintenanceOrder Process " + Order("WO-1", "E1=100.50", "E2=20"), "process-imports");

            var order = Assert.Single(MemoryStore.Rows("WORKORDER"));
            Assert.Equal(new DateTime(2026, 1, 5, 8, 0, 0), order.GetValue("StartDateTime"));
            Assert.Equal(true, order.GetValue("IsAssigned"));
            Assert.Equal(new[] { "E1=100.50", "E2=20" }, Labor());

            // Re-importing WO-1 updates the same work order and replaces its lines: E1 is dropped,
            // E2 changes from 20 to 25 and E3 is added.
            _host.Run("receive MaintenanceOrder Process " + Order("WO-1", "E2=25", "E3=7"), "process-imports");

            Assert.Equal(InboundMessageStatus.Success, LastImport());
            Assert.Single(MemoryStore.Rows("WORKORDER"));
            Assert.Equal(new[] { "E2=25", "E3=7" }, Labor());
        }

        [Fact]
        public void AMissingRequiredNodeStopsTheImportAndLeavesTheStoreAsItWas()
        {
            // Without DocumentID the source-key XPath finds nothing. The entry ends in Error with
            // the reason stored in MessageDataStorage, and neither the work order nor its lines
            // are written.
            _host.Run("receive MaintenanceOrder Process " + Order(null, "E1=1"), "process-imports");

            Assert.Equal(InboundMessageStatus.Error, LastImport());
            Assert.Contains("Unable to get source using sourceKey as xpath 'MaintenanceOrderHeader/DocumentID/ID'",
                (string)MemoryStore.Rows("MessageDataStorage").Last().GetValue("MESSAGEDATA"));
            Assert.Empty(MemoryStore.Rows("WORKORDER"));
            Assert.Empty(MemoryStore.Rows("LABORCOST"));
        }

        [Fact]
        public void AMappingFileThatBreaksItsSchemaIsRefusedBeforeAnyRecord()
        {
            // Renaming Action to Actions in a copy of the real mapping file breaks it against the
            // xsd in two ways: it adds an undeclared attribute and drops a required one.
            var broken = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(broken, File.ReadAllText(Settings.File("config/mappings/MaintenanceOrder.Process.Import.xml"))
                .Replace("Action=\"Create, Update\"", "Actions=\"Create, Update\""));
            // Pointing the loaded inbound mapping at the copy makes the next import read the
            // broken file.
            _settings.Config.Mappings.GetMappingByNounVerb("MaintenanceOrder", "Process").Inbound.MappingFile = broken;

            _host.Run("receive MaintenanceOrder Process " + Order("WO-1", "E1=1"), "process-imports");

            Assert.Equal(InboundMessageStatus.Error, LastImport());
            var reason = (string)MemoryStore.Rows("MessageDataStorage").Last().GetValue("MESSAGEDATA");
            Assert.Contains("does not conform to the xsd", reason);
            Assert.Contains("'Actions' attribute is not declared", reason);
            Assert.Contains("'Action' is missing", reason);
            // Validation fails before any record is created, so WORKORDER stays empty.
            Assert.Empty(MemoryStore.Rows("WORKORDER"));
        }

        [Fact]
        public void ImportActionsParseFromTheirList()
        {
            // Names match without regard to case, "None" anywhere in the list makes the whole
            // result None, and an unknown name throws InvalidCastException.
            Assert.Equal(ImportAction.Create | ImportAction.Update, ImportActions.Convert("Create, update"));
            Assert.Equal(ImportAction.None, ImportActions.Convert("Create, None"));
            Assert.Throws<InvalidCastException>(() => ImportActions.Convert("Create, Upsert"));
        }
    }
}
