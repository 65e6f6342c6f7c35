/*
 * Tests the asset management messages end to end: each test seeds the in-memory store with host
 * commands, imports an AssetMaster or InspectionOrder document built by the string helpers below,
 * then checks the import status and error text through Settings and the stored rows through
 * Settings.Column and MemoryStore. Sync imports create assets with their group row and status.
 * Process imports create or update an asset from name-value pairs in its user area, and
 * InspectionOrder imports add or relink an inspection by its type-number ID. Exports are read back
 * from Settings.LastExport, and one export is fed back into an import to check the round trip.
 * Expected keys such as 1, 2 and 3 follow the order in which each test adds rows.
 */
using System.Linq;
using Welririx.Core.Data;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class AssetManagementTests
    {
        private readonly Host _host = new Host();

        /// <summary>
        /// xUnit builds a new instance for every test case, so each one gets its own Host and
        /// Settings.Load runs before it.
        /// </summary>
        public AssetManagementTests()
        {
            Settings.Load();
        }

        /// <summary>
        /// Builds one AssetMaster whose Classification code carries the asset type code and whose
        /// Status code carries the status; an empty status still writes an empty Code element,
        /// which the import rejects in AnAssetSyncNeedsAKnownTypeAndAStatus.
        /// </summary>
        private static string AssetMaster(int typeCode, string id, string status)
        {
            return "<AssetMaster><AssetMasterHeader><DocumentID><ID>" + id + "</ID></DocumentID>"
                + "<Classification><Codes><Code>" + typeCode + "</Code></Codes></Classification><Status><Code>" + status + "</Code></Status>"
                + "</AssetMasterHeader></AssetMaster>";
        }

        /// <summary>
        /// Wraps one asset, plus any raw XML passed in otherAsset, in a Sync document; passing a
        /// second AssetMaster makes one message carry two assets.
        /// </summary>
        private static string SyncAsset(int typeCode, string id, string status, string otherAsset = "")
        {
            return "<SyncAssetMaster><DataArea>" + AssetMaster(typeCode, id, status) + otherAsset + "</DataArea></SyncAssetMaster>";
        }

        [Fact]
        public void AnAssetSyncCreatesTheGroupAssetWithItsStatusAndIsExportedBack()
        {
            // Only types 1 and 8 exist, so the two assets below map to the building and roadway
            // groups.
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=1 Description=Building",
                "add Welririx.AssetManagement.AssetTypeRecord AssetType=8 Description=Roadway");
            // The second asset, R-1 of type 8, carries the status Open.
            _host.Import("AssetMaster", "Sync", SyncAsset(1, "B-100", "Active", AssetMaster(8, "R-1", "Open")));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 1, 8 }, Settings.Column("ASSET", "AssetTypeCode"));
            Assert.Equal(new object[] { "B-100" }, Settings.Column("BUILDINGASSET", "ID"));
            Assert.Equal(new object[] { "R-1" }, Settings.Column("ROADWAYASSET", "ID"));
            // After this one import the building status table holds two rows, both Active, while
            // the roadway's Open lands in no status table.
            Assert.Equal(new object[] { "Active", "Active" }, Settings.Column("BUILDINGSERVICESTATUS", "Code"));

            // Exports asset key 1, the building B-100 added first, with the Put verb; the header's
            // element texts carry its ID, type code and status.
            _host.Run("export AssetMaster Sync Welririx.AssetManagement.Asset 1 Put");
            var header = Settings.LastExport.SelectSingleNode("//AssetMasterHeader");
            Assert.Equal("B-100", header["DocumentID"].InnerText);
            Assert.Equal("1", header["Classification"].InnerText);
            Assert.Equal("Active", header["Status"].InnerText);

            // Feeding the export back in must match the existing asset: BUILDINGASSET still has
            // the single B-100 row rather than a second one.
            _host.Import("AssetMaster", "Sync", Settings.LastExport.OuterXml);
            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { "B-100" }, Settings.Column("BUILDINGASSET", "ID"));
        }

        /// <summary>
        /// Every type code from 1 to 15 except 8 (roadway, which has no status, as the next test
        /// shows) keeps its status in a table of its own; the single imported asset takes key 1, so
        /// its status row must point at asset 1.
        /// </summary>
        [Theory]
        [InlineData(1, "BUILDINGSERVICESTATUS")]
        [InlineData(2, "FLEETSERVICESTATUS")]
        [InlineData(3, "INDWASTESERVICESTATUS")]
        [InlineData(4, "PARKSERVICESTATUS")]
        [InlineData(5, "PLANTSERVICESTATUS")]
        [InlineData(6, "RAILSERVICESTATUS")]
        [InlineData(7, "RESERVOIRSERVICESTATUS")]
        [InlineData(9, "SEWERSERVICESTATUS")]
        [InlineData(10, "WASTECONTAINERSERVICESTATUS")]
        [InlineData(11, "STORMSERVICESTATUS")]
        [InlineData(12, "STREETSERVICESTATUS")]
        [InlineData(13, "USAGEAREASERVICESTATUS")]
        [InlineData(14, "WATERSERVICESTATUS")]
        [InlineData(15, "AGENCYSERVICESTATUS")]
        public void EachAssetGroupKeepsItsStatusInItsOwnTable(int typeCode, string statusTable)
        {
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=" + typeCode + " Description=Type" + typeCode);

            _host.Import("AssetMaster", "Sync", SyncAsset(typeCode, "A-1", "Active"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Contains(1, Settings.Column(statusTable, "AssetKey").Cast<int>());
        }

        [Fact]
        public void ARoadwayAssetHasNoStatus()
        {
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=8 Description=Roadway");

            _host.Import("AssetMaster", "Sync", SyncAsset(8, "R-1", "Active"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { "R-1" }, Settings.Column("ROADWAYASSET", "ID"));
            // No status table is created at all for a roadway, not even an empty one.
            Assert.DoesNotContain(MemoryStore.TableNames, t => t.EndsWith("SERVICESTATUS"));
        }

        [Fact]
        public void AnAssetSyncNeedsAKnownTypeAndAStatus()
        {
            // Type 99 was never added, so the import fails on the type lookup.
            _host.Import("AssetMaster", "Sync", SyncAsset(99, "X-1", "Active"));
            Assert.Equal(InboundMessageStatus.Error, Settings.LastImport);
            Assert.Contains("Can't retrieve asset type from asset type code", Settings.LastImportError);

            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=1 Description=Building");
            // With the type known, an empty status still fails, and the failure leaves no building
            // row behind.
            _host.Import("AssetMaster", "Sync", SyncAsset(1, "B-1", ""));
            Assert.Equal(InboundMessageStatus.Error, Settings.LastImport);
            Assert.Contains("Asset status is required.", Settings.LastImportError);
            Assert.Empty(MemoryStore.Rows("BUILDINGASSET"));
        }

        /// <summary>
        /// Builds a Process document; a null key leaves out DocumentID so the asset is created, and
        /// each "name=value" pair becomes a NameValue element. A pair is cut at each '=' and only
        /// the first two pieces are used, so "Site=" sends an empty value.
        /// </summary>
        private static string ProcessAsset(string key, params string[] values)
        {
            return "<ProcessAssetMaster><DataArea><AssetMaster><AssetMasterHeader>" + (key == null ? "" : "<DocumentID><ID>" + key + "</ID></DocumentID>")
                + "</AssetMasterHeader><UserArea><Property>"
                + string.Concat(values.Select(v => v.Split('=')).Select(v => "<NameValue name=\"" + v[0] + "\">" + v[1] + "</NameValue>"))
                + "</Property></UserArea></AssetMaster></DataArea></ProcessAssetMaster>";
        }

        [Fact]
        public void AProcessedAssetIsCreatedFromItsUserAreaThenUpdatedByItsKey()
        {
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=1 Description=Building",
                "add Welririx.AssetManagement.AssetTypeRecord AssetType=2 Description=Fleet",
                "add Welririx.Property.Parcel ParcelID=P-9",
                "add Welririx.AssetManagement.Building.BuildingFloor BuildingKey=7 FloorID=F1");

            // AssetType and the unit types are given by description and stored as codes (Building
            // 1, Fleet 2); Parcel and BuildingFloor are given by their IDs and stored as keys,
            // while Site is given as the key 7 itself.
            _host.Import("AssetMaster", "Process", ProcessAsset(null, "AssetType=Building", "ID=B-200", "ID2=South", "Parcel=P-9", "Site=7", "BuildingFloor=F1", "UnitIDType=Building", "UnitID2Type=Fleet"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            var asset = Assert.Single(MemoryStore.Rows("ASSET"));
            // Expected values line up with the column names in order: the parcel P-9 resolves to
            // key 1 and the floor F1 to key 2.
            Assert.Equal(new object[] { 1, "B-200", 1, 7, 2, 1, 2 }, new[] { "AssetTypeCode", "ID", "ParcelKey", "SiteKey", "BuildingFloorKey", "UnitIDTypeCode", "UnitID2TypeCode" }.Select(asset.GetValue));
            Assert.Equal(new object[] { "South" }, Settings.Column("BUILDINGASSET", "ID2"));

            // Key 1 updates the asset just created: an unknown parcel ID and an empty Site both
            // set their keys to 0 without failing the import, and no parcel P-404 is added.
            _host.Import("AssetMaster", "Process", ProcessAsset("1", "ID=B-201", "Parcel=P-404", "Site="));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { "B-201" }, Settings.Column("ASSET", "ID"));
            Assert.Equal(new object[] { "B-201" }, Settings.Column("BUILDINGASSET", "ID"));
            Assert.Equal(new object[] { 0, 0 }, new[] { "ParcelKey", "SiteKey" }.Select(MemoryStore.Rows("ASSET").Single().GetValue));
            Assert.Equal(new object[] { "P-9" }, Settings.Column("PARCEL", "ParcelID"));
        }

        /// <summary>
        /// Builds a Process InspectionOrder whose ID is a type code, a dash and an inspection
        /// number, and whose reference carries an asset key.
        /// </summary>
        private static string ProcessInspection(string id, string asset)
        {
            return "<ProcessInspectionOrder><DataArea><InspectionOrder><InspectionOrderHeader><DocumentID><ID>" + id + "</ID></DocumentID>"
                + "<DocumentReference><DocumentID><ID>" + asset + "</ID></DocumentID></DocumentReference></InspectionOrderHeader></InspectionOrder></DataArea></ProcessInspectionOrder>";
        }

        [Fact]
        public void AnInspectionOrderIsAddedAndLinkedToItsAssetOfTheSameType()
        {
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=1 Description=Building",
                "add Welririx.AssetManagement.AssetTypeRecord AssetType=2 Description=Fleet",
                "add Welririx.AssetManagement.Asset AssetTypeCode=1", "add Welririx.AssetManagement.Asset AssetTypeCode=1",
                "add Welririx.AssetManagement.Asset AssetTypeCode=2");

            // By the order they were added, assets 1 and 2 are buildings and asset 3 is fleet; the
            // ID 1-1045 stores inspection number 1045.
            _host.Import("InspectionOrder", "Process", ProcessInspection("1-1045", "1"));
            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 1045 }, Settings.Column("SOURCEINSPECTIONORDER", "InspectionNumber"));

            // Importing the same ID again relinks the one existing row to asset 2 rather than
            // adding a row.
            _host.Import("InspectionOrder", "Process", ProcessInspection("1-1045", "2"));
            Assert.Equal(new object[] { 2 }, Settings.Column("SOURCEINSPECTIONORDER", "AssetKey"));

            // Each of the next three imports fails, on a type mismatch, an unknown asset key and
            // an ID with no dash, and none of them changes the stored link, which stays 2.
            _host.Import("InspectionOrder", "Process", ProcessInspection("1-1045", "3"));
            Assert.Contains("Cannot change asset when the asset type is different. Existing Type='1' New Type='2'", Settings.LastImportError);
            _host.Import("InspectionOrder", "Process", ProcessInspection("1-1045", "9"));
            Assert.Contains("Could not find an existing asset with asset key '9.", Settings.LastImportError);
            _host.Import("InspectionOrder", "Process", ProcessInspection("1045", "1"));
            Assert.Contains("expected AssetType-InspectionNumber format", Settings.LastImportError);
            Assert.Equal(new object[] { 2 }, Settings.Column("SOURCEINSPECTIONORDER", "AssetKey"));
        }

        [Fact]
        public void AnInspectionIsExportedAsItsServiceOrder()
        {
            _host.Run("add Welririx.AssetManagement.AssetTypeRecord AssetType=4 Description=Park",
                "add Welririx.AssetManagement.Asset AssetTypeCode=4 ID=PK-1",
                "add Welririx.AssetManagement.AssetInspection InspectionNumber=77 AssetTypeCode=4",
                "add Welririx.AssetManagement.ServiceInspectionOrder InspectionNumber=77 AssetKey=1",
                "export InspectionOrder Sync Welririx.AssetManagement.AssetInspection 77 Post");

            // The DocumentID joins the asset type code and the inspection number as 4-77, the
            // format the import parses, while the reference carries the asset's ID PK-1 rather
            // than its key.
            var header = Settings.LastExport.SelectSingleNode("//InspectionOrderHeader");
            Assert.Equal("4-77", header["DocumentID"].InnerText);
            Assert.Equal("PK-1", header["DocumentReference"].InnerText);
        }
    }
}
