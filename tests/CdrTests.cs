/*
 * Tests the CDR messaging by seeding records through Host.Run commands or the component API, then
 * running an export or an import. Each test then checks the XML captured in Settings.LastExport,
 * the status in the outbox log, or the stored rows. Record keys are assumed to start at 1 and
 * follow insertion order, which is why exports and references name keys like 1 and 2 directly.
 * Exports that cannot map a value are expected to end as ExportFailed, and refused imports must
 * leave stored rows unchanged.
 */
using System.Globalization;
using System.Linq;
using System.Xml;
using Welririx.Core.Business;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class CdrTests
    {
        /// <summary>
        /// Each test gets its own Host because xUnit creates a new class instance for every test.
        /// </summary>
        private readonly Host _host = new Host();

        public CdrTests()
        {
            // Runs in the constructor, so xUnit calls it before every test.
            Settings.Load();
        }

        /// <summary>
        /// Returns null when the XPath matches nothing. An assertion against "" therefore means the
        /// element exists with no text, while null means it is absent.
        /// </summary>
        private static string Text(string xpath)
        {
            var node = Settings.LastExport.SelectSingleNode(xpath);
            return node == null ? null : node.InnerText;
        }

        private static string LastExportStatus
        {
            // Reads the last STATUS written to the OUTBOXENTRYLOG table, i.e. the latest export,
            // and names it through OutboundMessageStatus; the cast to int expects the column value
            // to be a boxed int.
            get { return ((OutboundMessageStatus)(int)Settings.Column("OUTBOXENTRYLOG", "STATUS").Last()).ToString(); }
        }

        [Fact]
        public void ABuildingPermitCarriesItsStatusRangeCoordinatesAndApplicants()
        {
            // ParentKey=1 attaches both applicants to building application 1, which is linked to
            // the generic application through CDRApplicationKey=1 and is the record the export
            // names.
            _host.Run("add Welririx.CDR.Application CDRProductFamily=Permit",
                "add Welririx.CDR.Building.BuildingApplication CDRApplicationKey=1 ApplicationNumber=BA-7 ApplicationStatusCode=ISSUED NumberOfPlans=3 LinearFromFeet=10.5 XCoordinate=12.5125 YCoordinate=-0.5",
                "add Welririx.CDR.Building.Applicant ParentKey=1 ApplicantType=PropertyOwner IsPrimaryApplicant=true",
                "add Welririx.CDR.Building.Applicant ParentKey=1 ApplicantType=Subcontractor IsRespAccountHolder=true",
                "export PublicSectorPermit Sync Welririx.CDR.Building.BuildingApplication 1 Post");

            Assert.Equal("ISSUED", Text("//PublicSectorPermit/Status/Code"));
            Assert.Equal("3", Text("//PublicSectorPermit/NumberOfPlans"));
            // DocumentID carries the ApplicationNumber BA-7, not the record key, under a scheme
            // named after the application type.
            Assert.Equal("<DocumentID schemeName=\"BuildingApplicationKey\"><ID>BA-7</ID></DocumentID>", Settings.LastExport.SelectSingleNode("//PublicSectorPermit/DocumentID").OuterXml);
            // Only LinearFromFeet was set, so To falls back to 0 and the unit is Feet.
            Assert.Equal("<LinearRange><From>10.5</From><To>0</To><UnitCode>Feet</UnitCode></LinearRange>", Settings.LastExport.SelectSingleNode("//PublicSectorPermit/LinearRange").OuterXml);
            // The expected coordinate strings are degrees, minutes and seconds written end to end.
            // XCoordinate 12.5125 gives 12, 30 and 45 as "123045", and becomes the longitude.
            // YCoordinate -0.5 gives 0, -30 and 0 as "0-300", and becomes the latitude.
            Assert.Equal("123045", Text("//PublicSectorPermit/Longitude"));
            Assert.Equal("0-300", Text("//PublicSectorPermit/Latitude"));
            var applicants = Settings.LastExport.SelectNodes("//PublicSectorPermit/Applicant").Cast<XmlElement>().ToArray();
            // ApplicantType names are exported with a space between words, in the order the
            // applicants were added.
            Assert.Equal(new[] { "Property Owner", "Subcontractor" }, applicants.Select(a => a.GetAttribute("type")));
            // The role follows the flags: the primary applicant gets "10" and the responsible
            // account holder gets "01".
            Assert.Equal(new[] { "10", "01" }, applicants.Select(a => a.SelectSingleNode("Role").InnerText));
        }

        [Theory]
        [InlineData("Project.ProjectApplication", "NumberOfProjects", "ProjectApplicationKey")]
        [InlineData("Planning.PlanningApplication", "NumberOfPlans", "PlanningApplicationKey")]
        [InlineData("Use.UseApplication", "NumberOfPlans", "UseApplicationKey")]
        public void EachPermitFamilyGivesItsStatusAndPlans(string application, string plans, string key)
        {
            // NumberOfProjects on project applications and NumberOfPlans on the other families
            // both land in the exported NumberOfPlans element.
            _host.Run("add Welririx.CDR." + application + " ApplicationStatusCode=OPEN " + plans + "=2",
                "export PublicSectorPermit Sync Welririx.CDR." + application + " 1 Post");

            Assert.Equal("OPEN", Text("//PublicSectorPermit/Status/Code"));
            Assert.Equal("2", Text("//PublicSectorPermit/NumberOfPlans"));
            // The [@schemeName] predicate selects the DocumentID that carries a scheme, whose name
            // depends on the application type.
            Assert.Equal(key, ((XmlElement)Settings.LastExport.SelectSingleNode("//PublicSectorPermit/DocumentID[@schemeName]")).GetAttribute("schemeName"));
        }

        [Fact]
        public void UnderAMetricCultureAPermitCarriesMetersAndTheRegionsCurrency()
        {
            // The record holds both a meter and a foot value, so the value exported shows which
            // culture was in effect.
            _host.Run("add Welririx.CDR.Use.UseApplication LinearFromMeters=4 LinearFromFeet=13");
            // Only the export runs under de-DE; the add before it is unaffected.
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            try
            {
                _host.Run("export PublicSectorPermit Sync Welririx.CDR.Use.UseApplication 1 Post");
            }
            finally
            {
                // Resets to en-US rather than to the culture in place before, so later code on
                // this thread sees en-US.
                CultureInfo.CurrentUICulture = new CultureInfo("en-US");
            }

            // Under de-DE the meter value 4 is used instead of the foot value 13, and the fee
            // currency follows the culture's region.
            Assert.Equal("4", Text("//PublicSectorPermit/LinearRange/From"));
            Assert.Equal("Meters", Text("//PublicSectorPermit/LinearRange/UnitCode"));
            Assert.Equal("EUR", ((XmlElement)Settings.LastExport.SelectSingleNode("//Fee")).GetAttribute("currencyID"));
        }

        [Theory]
        [InlineData("OtherContact", "Other Contact")]
        [InlineData("LicensedContact", "Licensed Contact")]
        [InlineData("Janitor", null)]
        public void AnApplicantsTypeIsNamedOrTheExportFails(string type, string named)
        {
            // An unknown ApplicantType such as Janitor makes the export fail, which is checked
            // through the outbox log instead of the XML.
            _host.Run("add Welririx.CDR.Planning.PlanningApplication",
                "add Welririx.CDR.Planning.Applicant ParentKey=1 ApplicantType=" + type,
                "export PublicSectorPermit Sync Welririx.CDR.Planning.PlanningApplication 1 Post");

            if (named == null)
                Assert.Equal("ExportFailed", LastExportStatus);
            else
                Assert.Equal(named, ((XmlElement)Settings.LastExport.SelectSingleNode("//Applicant")).GetAttribute("type"));
        }

        [Theory]
        [InlineData("Building", "Building.BuildingApplication ApplicationNumber=N-1", "Permit", "PermitNumber")]
        [InlineData("Project", "Project.ProjectApplication ApplicationNumber=N-1", "ProjectManagementPermit", "PermitNumber")]
        [InlineData("Planning", "Planning.PlanningApplication ApplicationNumber=N-1", "PublicHealthPermit", "PermitNumber")]
        [InlineData("Use", "Use.UseApplication ApplicationNumber=N-1", "AMU3PEPermit", "PermitNumber")]
        [InlineData("BusinessLicense", "BusinessLicense.LicenseApplication LicenseNumber=N-1", "Licensing", "LicenseNumber")]
        [InlineData("TradeLicense", "TradeLicense.License", "PublicHealthLicensing", "LicenseNumber")]
        [InlineData("CodeEnforcement", "CodeEnforcement.Case CaseNumber=N-1", "CaseTracking", "CaseNumber")]
        public void AnInspectionOfEachFamilyCarriesItsNumbersAndItsApplication(string family, string application, string productFamily, string number)
        {
            // Added in order, the generic application is key 1, the family application key 1, and
            // the two inspections keys 1 and 2; the second inspection points at the first through
            // SameTripKey.
            _host.Run("add Welririx.CDR.Application ApplicationNumber=N-1 CDRProductFamily=" + productFamily,
                "add Welririx.CDR." + application + " CDRApplicationKey=1",
                "add Welririx.CDR." + family + ".Inspection ParentKey=1 InspectionHours=1.5 IsPartial=true",
                "add Welririx.CDR." + family + ".Inspection ParentKey=1 SameTripKey=1",
                "export PublicSectorInspection Sync Welririx.CDR." + family + ".Inspection 1 Post");

            // The ID joins application key and inspection key with a hyphen, so inspection 1 of
            // application 1 gives "1-1"; the refused import of "9-2" shows the first part is the
            // application key.
            Assert.Equal("1-1", Text("//PublicSectorInspection/DocumentID/ID"));
            // The element name differs by family, and it carries the generic application's N-1
            // even for TradeLicense, where the family record sets no number.
            Assert.Equal("N-1", Text("//PublicSectorInspection/" + number));
            // 1.5 hours is written as the ISO 8601 duration PT1H30M, and IsPartial=true becomes
            // "1".
            Assert.Equal("PT1H30M", Text("//PublicSectorInspection/InspectionDuration"));
            Assert.Equal("1", Text("//PublicSectorInspection/PartialIndicator"));
            // The reference element's name varies by family, so the XPath matches any child whose
            // local name contains Reference; its ID is application key 1.
            Assert.Equal("1", Text("//PublicSectorInspection/*[contains(local-name(), 'Reference')]/DocumentID/ID"));

            // Inspection 2 has SameTripKey=1, so its export lists inspection 1 under
            // InspectionTrip.
            _host.Run("export PublicSectorInspection Sync Welririx.CDR." + family + ".Inspection 2 Post");
            Assert.Equal("1", Text("//InspectionTrip/WithInspectionReference/DocumentID/ID"));
        }

        [Theory]
        [InlineData("Permit", "PublicSectorPermitReference")]
        [InlineData("Licensing", "PublicSectorLicenseReference")]
        [InlineData("CaseTracking", "PublicSectorCaseReference")]
        [InlineData("Building", null)]
        public void AHearingReferencesItsApplicationByTheProductFamilysName(string productFamily, string reference)
        {
            // Permit, Licensing and CaseTracking each map to a reference element name; Building is
            // not accepted by the hearing export, so that case expects ExportFailed.
            _host.Run("add Welririx.CDR.Application CDRProductFamily=" + productFamily,
                "add Welririx.CDR.Hearing ApplicationKey=1 Description=Appeal",
                "export PublicSectorHearing Sync Welririx.CDR.Hearing 1 Post");

            if (reference == null)
            {
                Assert.Equal("ExportFailed", LastExportStatus);
                // Stops here, since the XML assertions below apply only to a successful export.
                return;
            }
            var id = (XmlElement)Settings.LastExport.SelectSingleNode("//PublicSectorHearing/" + reference + "/DocumentID/ID");
            Assert.Equal("1", id.InnerText);
            // The reference ID carries a location attribute of MAIN.
            Assert.Equal("MAIN", id.GetAttribute("location"));
            Assert.Equal("Appeal", Text("//PublicSectorHearing/Description"));
        }

        [Fact]
        public void AReviewReferencesItsApplication()
        {
            _host.Run("add Welririx.CDR.Application CDRProductFamily=Licensing",
                "add Welririx.CDR.Review ApplicationKey=1",
                "export PublicSectorReview Sync Welririx.CDR.Review 1 Post");

            // Reviews use the same mapping as hearings: Licensing gives
            // PublicSectorLicenseReference, with application key 1 as its ID.
            Assert.Equal("1", Text("//PublicSectorReview/PublicSectorLicenseReference/DocumentID/ID"));
        }

        [Theory]
        [InlineData("OtherContact", "Other Contact")]
        [InlineData("PropertyOwner", "Property Owner")]
        [InlineData("Witness", null)]
        public void ACaseCarriesItsCoordinatesAndContacts(string type, string named)
        {
            // Only LinearToFeet is set, so From falls back to 0. X 1.25 is expected as "1150" (1,
            // 15, 0) and Y -2.5 as "-2-300".
            _host.Run("add Welririx.CDR.CodeEnforcement.Case CaseNumber=CE-3 LinearToFeet=5 XCoordinate=1.25 YCoordinate=-2.5",
                "add Welririx.CDR.CodeEnforcement.CaseContact ParentKey=1 IsPrimaryContact=true ContactType=" + type,
                "export PublicSectorCase Sync Welririx.CDR.CodeEnforcement.Case 1 Post");

            if (named == null)
            {
                Assert.Equal("ExportFailed", LastExportStatus);
                return;
            }
            Assert.Equal("<LinearRange><From>0</From><To>5</To><UnitCode>Feet</UnitCode></LinearRange>", Settings.LastExport.SelectSingleNode("//PublicSectorCase/LinearRange").OuterXml);
            Assert.Equal("1150", Text("//PublicSectorCase/Longitude"));
            Assert.Equal("-2-300", Text("//PublicSectorCase/Latitude"));
            var contact = (XmlElement)Settings.LastExport.SelectSingleNode("//PublicSectorCase/Contact");
            Assert.Equal(named, contact.GetAttribute("type"));
            // A primary contact is written as "10", the same code a primary applicant gets.
            Assert.Equal("10", contact.InnerText);
        }

        [Theory]
        [InlineData("Sole Proprietor", "Property Owner")]
        [InlineData("Corporation", "Other Contact")]
        [InlineData("LLC", "LLC")]
        [InlineData("Partnership", "Partnership")]
        [InlineData("Other", "Other")]
        [InlineData("None", "None")]
        [InlineData("Trust", null)]
        public void ABusinessLicenceCarriesItsStatusBusinessTypeAndLicensees(string business, string type)
        {
            // The licence is built through the component API, so a TypeOfBusiness with a space
            // such as Sole Proprietor is passed whole instead of as space-separated key=value
            // tokens; the licensee and export then refer to it as key 1.
            var license = ServerApplication.NewComponent("Welririx.CDR.BusinessLicense.LicenseApplication", null);
            license.SetProperty("TypeOfBusiness", business).Assert();
            license.SetProperty("ApplicationStatusCode", "ACTIVE").Assert();
            license.Add().Assert();
            _host.Run("add Welririx.CDR.BusinessLicense.Licensee ParentKey=1 IsLicensee=true",
                "export PublicSectorLicense Sync Welririx.CDR.BusinessLicense.LicenseApplication 1 Post");

            // Trust has no mapped business type, so the export is expected to fail.
            if (type == null)
            {
                Assert.Equal("ExportFailed", LastExportStatus);
                return;
            }
            Assert.Equal("ACTIVE", Text("//PublicSectorLicense/Status/Code"));
            // With no range set, both ends are 0 and the unit defaults to Feet.
            Assert.Equal("<LinearRange><From>0</From><To>0</To><UnitCode>Feet</UnitCode></LinearRange>", Settings.LastExport.SelectSingleNode("//PublicSectorLicense/LinearRange").OuterXml);
            // Sole Proprietor and Corporation are renamed to Property Owner and Other Contact,
            // while LLC, Partnership, Other and None pass through unchanged.
            Assert.Equal(type, Text("//PublicSectorLicense/Organization/BusinessType"));
            Assert.Equal("10", Text("//PublicSectorLicense/Licensee"));
        }

        [Fact]
        public void ATradeLicenceCarriesItsStatusWithoutRangeOrBusinessType()
        {
            _host.Run("add Welririx.CDR.TradeLicense.License ApplicationStatusCode=PENDING LinearFromFeet=3",
                "export PublicSectorLicense Sync Welririx.CDR.TradeLicense.License 1 Post");

            Assert.Equal("PENDING", Text("//PublicSectorLicense/Status/Code"));
            // Trade licences leave the range empty even though LinearFromFeet=3 was set; "" rather
            // than null shows the element is present with no text, and the same holds for
            // Organization.
            Assert.Equal("", Text("//PublicSectorLicense/LinearRange/From"));
            Assert.Equal("", Text("//PublicSectorLicense/Organization"));
        }

        /// <summary>
        /// Builds an inbound ProcessPublicSectorInspection message. The id becomes the DocumentID,
        /// and sameTrip and reference are raw XML fragments placed after InspectionDuration; either
        /// may be empty.
        /// </summary>
        private static string ProcessInspection(string id, string reference, string sameTrip)
        {
            return "<ProcessPublicSectorInspection><DataArea><PublicSectorInspection><DocumentID><ID>" + id + "</ID></DocumentID><InspectionType>FINAL</InspectionType>"
                + "<InspectionDuration>P1DT2H30M</InspectionDuration>" + sameTrip + reference + "</PublicSectorInspection></DataArea></ProcessPublicSectorInspection>";
        }

        [Theory]
        [InlineData("Building", "Building.BuildingApplication ApplicationNumber", "PublicSectorPermitReference", "InspectionKey")]
        [InlineData("Project", "Project.ProjectApplication ApplicationNumber", "PublicSectorPermitReference", "InspectionKey")]
        [InlineData("Planning", "Planning.PlanningApplication ApplicationNumber", "PublicSectorPermitReference", "InspectionKey")]
        [InlineData("Use", "Use.UseApplication ApplicationNumber", "PublicSectorPermitReference", "InspectionKey")]
        [InlineData("BusinessLicense", "BusinessLicense.LicenseApplication LicenseNumber", "PublicSectorLicenseReference", "InspectionKey")]
        [InlineData("TradeLicense", "TradeLicense.License LicenseNumber", "PublicSectorLicenseReference", "InspectionKey")]
        [InlineData("CodeEnforcement", "CodeEnforcement.Case CaseNumber", "PublicSectorCaseReference", "CaseInspectionKey")]
        public void AReceivedInspectionResultIsRecordedOnItsFamilysInspection(string family, string application, string reference, string key)
        {
            // Seeds family applications N-1 (key 1) and N-2 (key 2) and two inspections under key
            // 1. A correct import must move inspection 2 to parent 2 through its reference number.
            _host.Run("add Welririx.CDR.Application CDRProductFamily=" + family,
                "add Welririx.CDR." + application + "=N-1",
                "add Welririx.CDR." + application + "=N-2",
                "add Welririx.CDR." + family + ".Inspection ParentKey=1",
                "add Welririx.CDR." + family + ".Inspection ParentKey=1");

            // "1-2" selects inspection 2 of application 1, the reference names application number
            // N-2, and the trip reference points at inspection 1.
            _host.Import("PublicSectorInspection", "Process", ProcessInspection("1-2", "<" + reference + "><DocumentID><ID>N-2</ID></DocumentID></" + reference + ">",
                "<InspectionTrip><WithInspectionReference><DocumentID><ID>1</ID></DocumentID></WithInspectionReference></InspectionTrip>"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            var inspection = ServerApplication.NewComponent("Welririx.CDR." + family + ".Inspection", null);
            inspection.PrimaryKey = 2;
            inspection.LoadByKey().Assert();
            Assert.Equal("FINAL", inspection.GetProperty("InspectionTypeCode"));
            // The received P1DT2H30M duration is expected to be stored as 2.5 hours.
            Assert.Equal(2.5, inspection.GetProperty("InspectionHours"));
            Assert.Equal(2, inspection.GetProperty("ParentKey"));
            // The same-trip link is read through a related component whose key property is
            // CaseInspectionKey for code enforcement and InspectionKey for the other families.
            Assert.Equal(1, inspection.GetProperty("SameTripInspection." + key));
        }

        /// <summary>
        /// Each case breaks one lookup: an unknown application key 9, an empty reference number, or
        /// a number with no matching building application.
        /// </summary>
        [Theory]
        [InlineData("9-2", "N-1", "Could not find CDR Application with application key '9'")]
        [InlineData("1-2", "", "Could not retrieve application key")]
        [InlineData("1-2", "N-7", "Could not find 'Welririx.CDR.Building.IBuildingApplication' with application number N-7")]
        public void AReceivedInspectionThatCannotBeMatchedIsRefused(string id, string number, string reason)
        {
            _host.Run("add Welririx.CDR.Application CDRProductFamily=Building",
                "add Welririx.CDR.Building.BuildingApplication ApplicationNumber=N-1",
                "add Welririx.CDR.Building.Inspection ParentKey=1",
                "add Welririx.CDR.Building.Inspection ParentKey=1");

            _host.Import("PublicSectorInspection", "Process", ProcessInspection(id, "<PublicSectorPermitReference><DocumentID><ID>" + number + "</ID></DocumentID></PublicSectorPermitReference>", ""));

            Assert.Equal(InboundMessageStatus.Failure, Settings.LastImport);
            Assert.Contains(reason, Settings.LastImportError);
            // Both seeded inspections keep an empty InspectionTypeCode, so a refused message
            // changes no row.
            Assert.Equal(new object[] { "", "" }, Settings.Column("BUILDINGINSPECTION", "InspectionTypeCode"));
        }
    }
}
