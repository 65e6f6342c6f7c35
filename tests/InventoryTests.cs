/*
 * Runs inventory and requisition exchanges end to end through a Host. Shipments and deliveries are
 * exported with their part lots. Received deliveries, item masters and purchase orders are
 * imported into store tables. Requisitions are exported and then acknowledged. Each test seeds
 * rows with add commands, runs an export or calls Import with hand-built BOD text, and reads the
 * result from Settings.LastExport, LastImport, LastImportError or Column. The requisition tests
 * depend on ExportARequisition adding LINEITEMSINGLE rows in a fixed order, because the column
 * assertions list values in that order.
 */
using System;
using System.Linq;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class InventoryTests
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this Host is created before
        /// Settings.Load runs.
        /// </summary>
        private readonly Host _host = new Host();

        public InventoryTests()
        {
            Settings.Load();
        }

        [Fact]
        public void AShipmentCarriesTheLotsOfItsIssueTransaction()
        {
            // Among the lots on transaction 1, SN-A appears twice and one lot has no serial
            // number. The expected list keeps SN-A and SN-B once each, in order, and leaves out
            // SN-X on transaction 2.
            _host.Run("add Welririx.Inventory.IssueTransaction PartNumber=P-100 Quantity=3", "add Welririx.Inventory.ReturnFromIssueTransaction PartNumber=P-100",
                "add Welririx.Inventory.PartLot SerialNumber=SN-A TransactionNumber=1", "add Welririx.Inventory.PartLot SerialNumber=SN-B TransactionNumber=1",
                "add Welririx.Inventory.PartLot SerialNumber=SN-A TransactionNumber=1", "add Welririx.Inventory.PartLot TransactionNumber=1",
                "add Welririx.Inventory.PartLot SerialNumber=SN-X TransactionNumber=2", "export Shipment Process Welririx.Inventory.IssueTransaction 1 Post");

            var item = Settings.LastExport.SelectSingleNode("//Shipment/ShipmentItem");
            Assert.Equal("P-100", item.SelectSingleNode("ItemInstance/ItemID/ID").InnerText);
            Assert.Equal("<LotIDs><ID>SN-A</ID><ID>SN-B</ID></LotIDs>", item.SelectSingleNode("SerializedLot/Lot/LotIDs").OuterXml);
        }

        [Fact]
        public void AReturnFromIssueCarriesItsLotsOnTheDeliveryItem()
        {
            _host.Run("add Welririx.Inventory.ReturnFromIssueTransaction PartNumber=P-200 Quantity=1", "add Welririx.Inventory.PartLot SerialNumber=SN-R1 TransactionNumber=1",
                "add Welririx.Inventory.PartLot SerialNumber=SN-R2 TransactionNumber=1", "export ReceiveDelivery Process Welririx.Inventory.ReturnFromIssueTransaction 1 Post");

            // The lots are expected on the ReceiveDeliveryItem whose ItemID is P-200, in the order
            // they were added.
            Assert.Equal("<LotIDs><ID>SN-R1</ID><ID>SN-R2</ID></LotIDs>", Settings.LastExport.SelectSingleNode("//ReceiveDelivery/ReceiveDeliveryItem[ItemID/ID='P-200']/Lot/LotIDs").OuterXml);
        }

        /// <summary>
        /// Builds a SyncReceiveDelivery for part P-300 with quantity 2, inserting the date and the
        /// lot markup as raw text.
        /// </summary>
        private static string SyncReceiveDelivery(string date, string lots)
        {
            return "<SyncReceiveDelivery><DataArea><ReceiveDelivery><ReceiveDeliveryHeader><ActualDeliveryDateTime>" + date + "</ActualDeliveryDateTime></ReceiveDeliveryHeader>"
                + "<ReceiveDeliveryItem><ItemID><ID>P-300</ID></ItemID><ReceivedQuantity>2</ReceivedQuantity>" + lots + "</ReceiveDeliveryItem></ReceiveDelivery></DataArea></SyncReceiveDelivery>";
        }

        [Fact]
        public void AReceivedDeliveryBecomesAReceiptWithItsSerializedLots()
        {
            // The empty <ID/> between SN-1 and SN-2 should produce no lot, and both stored lots
            // carry TransactionNumber 1.
            _host.Import("ReceiveDelivery", "Sync", SyncReceiveDelivery("2026-11-02T09:30:00", "<SerializedLot><Lot><LotIDs><ID>SN-1</ID><ID/><ID>SN-2</ID></LotIDs></Lot></SerializedLot>"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { new DateTime(2026, 11, 2, 9, 30, 0) }, Settings.Column("RECEIPTTRANSACTION", "TransactionDateTime"));
            Assert.Equal(new object[] { "SN-1", "SN-2" }, Settings.Column("PRTLOT", "SerialNumber"));
            Assert.Equal(new object[] { 1, 1 }, Settings.Column("PRTLOT", "TransactionNumber"));
        }

        [Fact]
        public void AReceivedDeliveryWithoutADateIsDatedNowAndWithoutLotsKeepsNone()
        {
            // A blank date falls back to the current UTC time, checked within a minute either
            // side, and empty lot markup stores no PRTLOT rows.
            _host.Import("ReceiveDelivery", "Sync", SyncReceiveDelivery(" ", ""));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            var date = (DateTime)Settings.Column("RECEIPTTRANSACTION", "TransactionDateTime").Single();
            Assert.InRange(date, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Assert.Empty(Settings.Column("PRTLOT", "SerialNumber"));
        }

        /// <summary>
        /// Builds a SyncItemMaster for P-500 with the given costing method code and item status.
        /// </summary>
        private static string SyncItemMaster(string costingMethod, string status)
        {
            return "<SyncItemMaster><DataArea><ItemMaster><ItemMasterHeader><ItemID><ID>P-500</ID></ItemID><ItemStatus>" + status + "</ItemStatus>"
                + "<ItemValue><CostingMethodCode>" + costingMethod + "</CostingMethodCode></ItemValue></ItemMasterHeader></ItemMaster></DataArea></SyncItemMaster>";
        }

        /// <summary>
        /// MovingAverage and average both map to AVG regardless of case. Fifo and LIFO are stored
        /// with their own casing, and a blank code stores an empty string.
        /// </summary>
        [Theory]
        [InlineData("MovingAverage", "AVG")]
        [InlineData("average", "AVG")]
        [InlineData("Fifo", "Fifo")]
        [InlineData("LIFO", "LIFO")]
        [InlineData(" ", "")]
        public void AnItemsCostingMethodIsStoredInTheCatalogsForm(string code, string stored)
        {
            _host.Import("ItemMaster", "Sync", SyncItemMaster(code, "Active"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { stored }, Settings.Column("PRTCAT", "CostingMethod"));
        }

        [Fact]
        public void AnItemWithAnUnknownCostingMethodIsRefused()
        {
            // STANDARD is not among the accepted codes, so the import ends in Failure rather than
            // the Error status seen for mapping problems, and no PRTCAT row is written.
            _host.Import("ItemMaster", "Sync", SyncItemMaster("STANDARD", "Active"));

            Assert.Equal(InboundMessageStatus.Failure, Settings.LastImport);
            Assert.Contains("STANDARD cannot be converted", Settings.LastImportError);
            Assert.Empty(Settings.Column("PRTCAT", "PartNumber"));
        }

        [Fact]
        public void EachDeletionOfAnItemGetsTheNextDeletedMarker()
        {
            // Status matching ignores case. The first deletion stores 1, and deleting the same
            // item again raises the marker to 2 on the one row.
            _host.Import("ItemMaster", "Sync", SyncItemMaster("FIFO", "deleted"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { (short)1 }, Settings.Column("PRTCAT", "IsDeleted"));

            _host.Import("ItemMaster", "Sync", SyncItemMaster("FIFO", "Deleted"));
            Assert.Equal(new object[] { (short)2 }, Settings.Column("PRTCAT", "IsDeleted"));
        }

        /// <summary>
        /// A customer party whose name matches all three contacts added by
        /// AddContactsAndARequisitionLine, but whose address line matches only two of them.
        /// </summary>
        private const string Acme = "<Name>ACME</Name><Location><Address><AddressLine>12-Main</AddressLine><CityName>Springfield</CityName></Address></Location>";

        private static string SyncPurchaseOrder(string requisitionLine, string customerParty = Acme)
        {
            return "<SyncPurchaseOrder><DataArea><PurchaseOrder><PurchaseOrderHeader><DocumentID><ID>PO-77</ID></DocumentID>"
                + "<CustomerParty>" + customerParty + "</CustomerParty>"
                + "<BillToParty><Name>Nobody</Name><Location><Address><CityName>Springfield</CityName></Address></Location></BillToParty></PurchaseOrderHeader>"
                + "<PurchaseOrderLine><LineNumber>1</LineNumber>" + requisitionLine + "</PurchaseOrderLine></PurchaseOrder></DataArea></SyncPurchaseOrder>";
        }

        /// <summary>
        /// Adds three contacts with the same name, two of them sharing an address line, plus one
        /// requisition line in status Objected_65_A with request type Issue_80_P.
        /// </summary>
        private void AddContactsAndARequisitionLine()
        {
            _host.Run("add Welririx.Resources.Contact Identity.FullName=ACME AddressLine1=99-Other City=Springfield",
                "add Welririx.Resources.Contact Identity.FullName=ACME AddressLine1=12-Main City=Springfield",
                "add Welririx.Resources.Contact Identity.FullName=ACME AddressLine1=12-Main City=Springfield",
                "add Welririx.Inventory.MaterialsManagement.LineItemSingle LineItem=1 Status=Objected_65_A RequestType=Issue_80_P");
        }

        [Fact]
        public void APurchaseOrderFromARequisitionGetsItsContactsAndOrdersTheLine()
        {
            AddContactsAndARequisitionLine();

            // With a RequisitionReference, the contacts are looked up and the requisition line
            // moves to Ordered_79_O.
            _host.Import("PurchaseOrder", "Sync", SyncPurchaseOrder("<RequisitionReference><LineNumber>2</LineNumber></RequisitionReference>"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 3 }, Settings.Column("PURCHASEORDER", "POContactKey"));
            Assert.Equal(new object[] { 1 }, Settings.Column("PURCHASEORDER", "InvoiceContactKey"));
            Assert.Equal("Ordered_79_O", Settings.Column("LINEITEMSINGLE", "Status").Single().ToString());
        }

        [Fact]
        public void APurchaseOrderFromElsewhereKeepsNoContacts()
        {
            AddContactsAndARequisitionLine();

            // Without a reference no contact is resolved, POContactKey stays 0, and the line keeps
            // its status.
            _host.Import("PurchaseOrder", "Sync", SyncPurchaseOrder(""));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 0 }, Settings.Column("PURCHASEORDER", "POContactKey"));
            Assert.Equal("Objected_65_A", Settings.Column("LINEITEMSINGLE", "Status").Single().ToString());
        }

        [Fact]
        public void APartyWithoutALocationIsMatchedByItsPlainNameAndTheNextPartyIsStillRead()
        {
            _host.Run("add Welririx.Resources.Contact Identity.FullName=ACME&Co",
                "add Welririx.Inventory.MaterialsManagement.LineItemSingle LineItem=1 Status=Objected_65_A RequestType=Issue_80_P");

            // The ampersand is escaped in the XML and must match the stored plain name. With no
            // Location the party is matched by name alone, and the bill-to party after it is still
            // resolved into InvoiceContactKey.
            _host.Import("PurchaseOrder", "Sync", SyncPurchaseOrder("<RequisitionReference><LineNumber>2</LineNumber></RequisitionReference>", "<Name>ACME&amp;Co</Name>"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 2 }, Settings.Column("PURCHASEORDER", "POContactKey"));
            Assert.Equal(new object[] { 1 }, Settings.Column("PURCHASEORDER", "InvoiceContactKey"));
        }

        /// <summary>A requisition whose two open issue lines are sent, one ordered, one of another type and one sent before.</summary>
        private void ExportARequisition()
        {
            const string line = "add Welririx.Inventory.MaterialsManagement.LineItemSingle RequisitionKey=1 BudgetNumberKey=2 DeliveryContactKey=2 ";
            _host.Run("add Welririx.Resources.Contact AddressLine1=1-Depot AddressLine2=-Bay4",
                "add Welririx.Resources.BudgetNumber Code=100@200@",
                "add Welririx.Inventory.MaterialsManagement.Requisition DeliveryContactKey=2",
                line + "LineItem=2 PartNumber=P-2 Status=Objected_65_A RequestType=Issue_80_P",
                line + "LineItem=1 PartNumber=P-1 Status=Objected_65_A RequestType=Issue_80_P",
                line + "LineItem=3 PartNumber=P-3 Status=Ordered_79_O RequestType=Issue_80_P",
                line + "LineItem=4 PartNumber=P-4 Status=Objected_65_A",
                line + "LineItem=5 PartNumber=P-5 Status=Objected_65_A RequestType=Issue_80_P ExternalLineNumber=7",
                "export Requisition Process Welririx.Inventory.MaterialsManagement.Requisition 1 Post");
        }

        [Fact]
        public void ARequisitionSendsItsOpenIssueLinesInOrderAndMarksThemPending()
        {
            ExportARequisition();

            var requisition = Settings.LastExport.SelectSingleNode("//DataArea/Requisition");
            Assert.Equal("1000", requisition.Attributes["accountingEntity"].Value);
            // The contact's two address lines are expected to be joined as they stand, with no
            // separator added.
            Assert.Equal("1-Depot-Bay4", requisition.SelectSingleNode("RequisitionHeader/AddressLine").InnerText);
            // Lines go out ordered by LineItem, P-1 before P-2, although P-2 was added first.
            Assert.Equal(new[] { "P-1", "P-2" }, requisition.SelectNodes("RequisitionLine/Item/ItemID/ID").Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
            // The budget code 100@200@ is sent as 100-200 on every line.
            Assert.Equal(new[] { "100-200", "100-200" }, requisition.SelectNodes("RequisitionLine/DistributionCode").Cast<System.Xml.XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new object[] { "PENDING", "PENDING", "", "", "7" }, Settings.Column("LINEITEMSINGLE", "ExternalLineNumber"));
        }

        [Fact]
        public void ABudgetCodeWithoutAnAtSignIsSentAsItIs()
        {
            _host.Run("add Welririx.Resources.BudgetNumber Code=300",
                "add Welririx.Inventory.MaterialsManagement.Requisition",
                "add Welririx.Inventory.MaterialsManagement.LineItemSingle RequisitionKey=1 LineItem=1 Status=Objected_65_A RequestType=Issue_80_P BudgetNumberKey=2",
                "export Requisition Process Welririx.Inventory.MaterialsManagement.Requisition 1 Post");

            Assert.Equal("300", Settings.LastExport.SelectSingleNode("//RequisitionLine/DistributionCode").InnerText);
        }

        /// <summary>
        /// Builds an AcknowledgeRequisition for document EXT-9 with one RequisitionLine per number.
        /// The BODID is escaped because exported BODIDs carry '&amp;' between their parts, and a
        /// null bodId leaves out the BODID element.
        /// </summary>
        private static string AcknowledgeRequisition(string bodId, string expression, params int[] lines)
        {
            return "<AcknowledgeRequisition><DataArea><Acknowledge><OriginalApplicationArea>" + (bodId == null ? "" : "<BODID>" + System.Security.SecurityElement.Escape(bodId) + "</BODID>") + "</OriginalApplicationArea>"
                + "<ResponseCriteria><ResponseExpression>" + expression + "</ResponseExpression></ResponseCriteria></Acknowledge>"
                + "<Requisition><RequisitionHeader><DocumentID><ID>EXT-9</ID></DocumentID></RequisitionHeader>"
                + string.Concat(lines.Select(l => "<RequisitionLine><LineNumber>" + l + "</LineNumber></RequisitionLine>")) + "</Requisition></DataArea></AcknowledgeRequisition>";
        }

        [Theory]
        [InlineData("Accepted", "20,10,,,7", "EXT-9,EXT-9,,,")]
        [InlineData("Rejected", ",,,,7", ",,,,")]
        public void AnAcknowledgementNumbersOrClearsTheSentLines(string expression, string numbers, string ids)
        {
            ExportARequisition();

            // The acknowledgement points back at the exported message through its BODID and
            // acknowledges two lines, 10 and 20.
            _host.Import("Requisition", "Acknowledge", AcknowledgeRequisition(Settings.LastExport.SelectSingleNode("//BODID").InnerText, expression, 10, 20));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(numbers.Split(','), Settings.Column("LINEITEMSINGLE", "ExternalLineNumber"));
            Assert.Equal(ids.Split(','), Settings.Column("LINEITEMSINGLE", "ExternalRequisitionId"));
        }

        [Theory]
        [InlineData("dorveren-nid:WELRIRIX:1000:1000:1:?Requisition", "does not match the number of Line Items")]
        [InlineData(null, "Could not find original Requisition Key")]
        public void AnAcknowledgementThatCannotBeMatchedIsRefused(string bodId, string reason)
        {
            ExportARequisition();

            _host.Import("Requisition", "Acknowledge", AcknowledgeRequisition(bodId, "Accepted", 10));

            Assert.Equal(InboundMessageStatus.Failure, Settings.LastImport);
            Assert.Contains(reason, Settings.LastImportError);
            // A refused acknowledgement leaves every ExternalLineNumber as the export set it.
            Assert.Equal(new object[] { "PENDING", "PENDING", "", "", "7" }, Settings.Column("LINEITEMSINGLE", "ExternalLineNumber"));
        }
    }
}
