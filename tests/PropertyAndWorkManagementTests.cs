/*
 * Exports property and work-management records through Host commands and checks the XML left in
 * Settings.LastExport. Each theory row varies one input, such as IsCurrent or a work order's
 * state, and names the status code, list ID, durations or amount the document must carry.
 */
using System.Xml;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class PropertyAndWorkManagementTests
    {
        private readonly Host _host = new Host();

        /// <summary>
        /// xUnit runs the constructor before every test; the loaded value isn't kept because the
        /// checks read Settings.LastExport.
        /// </summary>
        public PropertyAndWorkManagementTests()
        {
            Settings.Load();
        }

        [Theory]
        [InlineData("true", "yes")]
        [InlineData("false", "no")]
        public void AParcelCarriesWhetherItIsCurrent(string current, string listId)
        {
            // The Parcel's IsCurrent flag becomes the Status listID, yes for true and no for
            // false, and its ParcelID becomes the document ID.
            _host.Run("add Welririx.Property.Parcel ParcelID=P-9 IsCurrent=" + current, "export PublicSectorParcelMaster Sync Welririx.Property.Parcel 1 Post");

            var status = (XmlElement)Settings.LastExport.SelectSingleNode("//PublicSectorParcelMaster/Status");
            Assert.Equal(listId, status.GetAttribute("listID"));
            Assert.Equal("P-9", Settings.LastExport.SelectSingleNode("//ParcelHeader/DocumentID/ID").InnerText);
        }

        [Theory]
        [InlineData("true", "Open")]
        [InlineData("false", "Closed")]
        public void ALocationCarriesItsStatusAndItsCoordinatesInDegrees(string current, string code)
        {
            _host.Run("add Welririx.Property.Address GPSXCoordinate=12.5125 GPSYCoordinate=-0.5 IsCurrent=" + current,
                "export PublicSectorLocationMaster Sync Welririx.Property.Address 1 Post");

            var location = Settings.LastExport.SelectSingleNode("//PublicSectorLocationMaster");
            Assert.Equal(code, location.SelectSingleNode("Status/Code").InnerText);
            // 12.5125 is 12 degrees, 30 minutes and 45 seconds, hence 123045; -0.5 is 0 degrees
            // and -30 minutes, hence 0-300 with the sign in the middle.
            Assert.Equal("123045", location["Coordinate"]["Longitude"].InnerText);
            Assert.Equal("0-300", location["Coordinate"]["Latitude"].InnerText);
        }

        [Theory]
        [InlineData("IsCompleted=true", "Closed", "2", "1.5")]
        [InlineData("IsAssigned=true", "Released", "2", "")]
        [InlineData("IsAssigned=false", "Open", "", "")]
        public void AMaintenanceOrderCarriesItsStatusAndDurations(string state, string status, string estimated, string actual)
        {
            // Times are given only where a duration is expected: a scheduled window from 08:00 to
            // 10:00 gives EstimatedDuration 2, and an actual one from 08:00 to 09:30 gives
            // ActualDuration 1.5, both in hours.
            var dates = estimated == "" ? "" : " ScheduledDateTime=2026-02-01T08:00:00 ScheduledFinish=2026-02-01T10:00:00";
            dates += actual == "" ? "" : " StartDateTime=2026-02-01T08:00:00 CompletedDateTime=2026-02-01T09:30:00";
            // Only WO-1's costs count toward ActualAmount, 2.5 + 1 + 4 = 7.50; the ToolCost of 50
            // on WO-2 must be left out.
            _host.Run("add Welririx.WorkManagement.WorkOrder WorkOrderNumber=WO-1 " + state + dates,
                "add Welririx.WorkManagement.MaterialCost WorkOrder=WO-1 TotalCost=2.5",
                "add Welririx.WorkManagement.ToolCost WorkOrder=WO-1 TotalCost=1",
                "add Welririx.WorkManagement.ToolCost WorkOrder=WO-2 TotalCost=50",
                "add Welririx.WorkManagement.VehicleCost WorkOrder=WO-1 TotalCost=4",
                "export MaintenanceOrder Sync Welririx.WorkManagement.WorkOrder 1 Post");

            var header = Settings.LastExport.SelectSingleNode("//MaintenanceOrderHeader");
            // Completed maps to Closed, assigned to Released, and neither to Open.
            Assert.Equal(status, header.SelectSingleNode("Status/Code").InnerText);
            Assert.Equal(estimated, header.SelectSingleNode("EstimatedDuration").InnerText);
            Assert.Equal(actual, header.SelectSingleNode("ActualDuration").InnerText);
            Assert.Equal("7.50", header.SelectSingleNode("ActualAmount").InnerText);
        }
    }
}
