/*
 * Checks resource, billing and CRM message mappings in both directions. Exports built from records
 * added through Host are read back from Settings.LastExport, and imports sent through Host.Import
 * are judged by Settings.LastImport, Settings.LastImportError and the columns left in MemoryStore.
 * Small builders assemble the inbound XML for personnel, GL accounts, suppliers and customer calls
 * from the pieces each test varies. Many assertions expect record keys in the order rows are
 * added, so the order of add commands and of contacts within a message matters.
 */
using System;
using System.Linq;
using System.Xml;
using Welririx.Core.Data;
using Xunit;

namespace Welririx.Core.Messaging.Tests
{
    public class ResourcesBillingCrmTests
    {
        private readonly Host _host = new Host();

        public ResourcesBillingCrmTests()
        {
            Settings.Load();
        }

        /// <summary>
        /// Returns null for a missing node, so a missing element fails the equality check rather
        /// than throwing.
        /// </summary>
        private static string Text(string xpath)
        {
            var node = Settings.LastExport.SelectSingleNode(xpath);
            return node == null ? null : node.InnerText;
        }

        /// <summary>
        /// The rows follow one pattern: the unit is what precedes the first @, the account part
        /// runs to the first hyphen, and the sub account joins the rest without hyphens, so
        /// 30@2036-1-6 gives 2036 and 16. A second @ is dropped, giving 2036164035 and an empty sub
        /// account, and a code with no @ leaves every part empty. GLNominalAccount is the account
        /// part, a hyphen and the sub account, so the last row's account is just the hyphen.
        /// </summary>
        [Theory]
        [InlineData("30@2036-16", "2036-16", "30", "2036", "16")]
        [InlineData("30@203616@4035", "2036164035-", "30", "2036164035", "")]
        [InlineData("30@2036-1-6", "2036-16", "30", "2036", "16")]
        [InlineData("203616", "-", "", "", "")]
        public void AJournalEntryLineCarriesItsDistCodeAsAccountAndDimensions(string code, string account, string unit, string dimensionAccount, string subAccount)
        {
            // BudgetNumberKey=2 expects the budget number added just before to have key 2.
            _host.Run("add Welririx.Resources.BudgetNumber Code=" + code,
                "add Welririx.Resources.JournalEntry BudgetNumberKey=2 Amount=125.50",
                "export SourceSystemJournalEntry Process Welririx.Resources.JournalEntry 1 Post");

            var line = Settings.LastExport.SelectSingleNode("//JournalEntryLine");
            Assert.Equal(account, line.SelectSingleNode("GLNominalAccount").InnerText);
            // The four dimension codes are the unit, an empty code, the account part and the sub
            // account.
            Assert.Equal(new[] { unit, "", dimensionAccount, subAccount }, line.SelectNodes("DimensionCodes/DimensionCode").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("125.50", line.SelectSingleNode("FunctionalAmount").InnerText);
        }

        /// <summary>
        /// Builds a SyncPersonnel message for employee E-42 whose second address line is always
        /// Suite 5; the organization block and any further Personnel elements are spliced in as
        /// given.
        /// </summary>
        private static string SyncPersonnel(string organization, string addressLine, string otherPerson = "")
        {
            return "<SyncPersonnel><DataArea><Personnel><IDs><ID>E-42</ID></IDs><PersonName><FormattedName>Ann Lee</FormattedName><FamilyName>Lee</FamilyName></PersonName>"
                + organization + "<Address><AddressLine>" + addressLine + "</AddressLine><AddressLine>Suite 5</AddressLine></Address></Personnel>" + otherPerson + "</DataArea></SyncPersonnel>";
        }

        [Fact]
        public void APersonIsSyncedAsAnEmployeeContactOfTheirOrganization()
        {
            // E-42 arrives twice, first under ORG-7, then under ORG-8 together with E-43, who has
            // no organization block and a single address line.
            _host.Import("Personnel", "Sync", SyncPersonnel("<HROrganizationIDs><ID>ORG-7</ID></HROrganizationIDs>", "1 Main St"));
            _host.Import("Personnel", "Sync", SyncPersonnel("<HROrganizationIDs><ID>ORG-8</ID></HROrganizationIDs>", "1 Main St",
                "<Personnel><IDs><ID>E-43</ID></IDs><PersonName><FormattedName>Bo Ray</FormattedName><FamilyName>Ray</FamilyName></PersonName><Address><AddressLine>2 Oak Rd</AddressLine><CityName>Oakton</CityName></Address></Personnel>"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            // A single Employee contact type row serves every contact.
            Assert.Equal(new object[] { "Employee" }, Settings.Column("CONTACTTYPE", "Code"));
            // E-42's identity is kept once across both messages, and E-43 adds a second one.
            Assert.Equal(new object[] { "Ann Lee", "Bo Ray" }, Settings.Column("CONTACTIDENTITY", "FullName"));
            Assert.Equal(new object[] { "Employee", "Employee", "Employee" }, Settings.Column("CONTACT", "ContactTypeCode"));
            // Identity 2 gets a contact from each message and identity 3 gets one, whose single
            // address line leaves AddressLine2 empty.
            Assert.Equal(new object[] { 2, 2, 3 }, Settings.Column("CONTACT", "IdentityKey"));
            Assert.Equal(new object[] { "Suite 5", "Suite 5", "" }, Settings.Column("CONTACT", "AddressLine2"));
            // Only one PERSONNEL row exists, carrying ORG-8 from the later message.
            Assert.Equal(new object[] { "ORG-8" }, Settings.Column("PERSONNEL", "OrganizationID"));
        }

        [Fact]
        public void APersonWithoutAnOrganizationIsNoEmployeeAndOneWithoutAnAddressIsRefused()
        {
            // A blank organization ID still imports the contact but creates no personnel record.
            _host.Import("Personnel", "Sync", SyncPersonnel("<HROrganizationIDs><ID> </ID></HROrganizationIDs>", "1 Main St"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Single(Settings.Column("CONTACT", "ContactKey"));
            Assert.Empty(Settings.Column("PERSONNEL", "EmployeeID"));

            // A blank first address line is refused even though the second line still holds Suite
            // 5.
            _host.Import("Personnel", "Sync", SyncPersonnel("", " "));

            Assert.Equal(InboundMessageStatus.Failure, Settings.LastImport);
            Assert.Contains("Address/AddressLine is required", Settings.LastImportError);
        }

        /// <summary>
        /// Builds a GL account master message for account 30@2036-16 with the given status code.
        /// </summary>
        private static string SyncGLAccount(string status)
        {
            return "<SyncLawsonGLAccountMaster><DataArea><LawsonGLAccountMaster><GLAccountID>30@2036-16</GLAccountID><Status><Code>" + status + "</Code></Status></LawsonGLAccountMaster></DataArea></SyncLawsonGLAccountMaster>";
        }

        /// <summary>
        /// effectiveFromNow 0 expects EffectiveDate set to now, and any other value only a date
        /// more than a day old. expireFromNow null expects ExpireDate left at DateTime.MinValue;
        /// otherwise a stored ExpireDate must survive, and without one it is set to a day ago. The
        /// padded, lower-case close is treated like Inactive, and Active on an account with both
        /// dates resets EffectiveDate to now and clears ExpireDate.
        /// </summary>
        [Theory]
        [InlineData(null, "Active", 0, null)]
        [InlineData(null, " close ", null, -1)]
        [InlineData("EffectiveDate=2026-01-01", "Active", -1, null)]
        [InlineData("EffectiveDate=2026-01-01 ExpireDate=2026-02-01", "Active", 0, null)]
        [InlineData("EffectiveDate=2026-01-01 ExpireDate=2026-02-01", "Inactive", -1, -1)]
        [InlineData("EffectiveDate=2026-01-01", "Inactive", -1, -1)]
        public void AGLAccountsStatusSetsItsBudgetNumbersDates(string stored, string status, int? effectiveFromNow, int? expireFromNow)
        {
            // Without a stored row the import creates the budget number; with one it must update
            // it, since a single row is expected below.
            if (stored != null)
                _host.Run("add Welririx.Resources.BudgetNumber Code=30@2036-16 " + stored);

            _host.Import("LawsonGLAccountMaster", "Sync", SyncGLAccount(status));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            var effective = (DateTime)Settings.Column("BUDGETNUMBER", "EffectiveDate").Single();
            var expire = (DateTime)Settings.Column("BUDGETNUMBER", "ExpireDate").Single();
            if (effectiveFromNow == 0)
                Assert.InRange(effective, DateTime.Now.AddMinutes(-1), DateTime.Now);
            else
                Assert.True(effective < DateTime.Now.AddDays(-1));
            if (expireFromNow == null)
                Assert.Equal(DateTime.MinValue, expire);
            else if (stored != null && stored.Contains("ExpireDate"))
                Assert.Equal(new DateTime(2026, 2, 1), expire);
            else
                Assert.InRange(expire, DateTime.Now.AddDays(-1).AddMinutes(-1), DateTime.Now.AddDays(-1));
        }

        [Theory]
        [InlineData("Mail", "English", "true,true,false,false,false,false,false", null)]
        [InlineData("EMail", "French", "false,false,false,false,false,false,true", "French")]
        public void AContactCarriesOneCommunicationDetailPerChannel(string delivery, string language, string preferred, string languageCode)
        {
            // IdentityKey=2 ties the contact to the identity added just before, and the contact is
            // then exported as key 2.
            _host.Run("add Welririx.Resources.ContactIdentity FullName=Marie CorrespondenceLanguage=" + language,
                "add Welririx.Resources.Contact IdentityKey=2 AddressLine1=1-Rue AddressLine2=Apt3 City=Paris Country=fra SeasonalAddressLine1=2-Plage SeasonalCountry=ESP"
                + " DayPhone=(555)123-4567x89 EveningPhone=(555)765-4321 MobileNumber=(555)111-2222 FaxNumber=(555)333-4444 EMailAddress=m@x.test CorrespondenceDelivery=" + delivery,
                "export ContactMaster Sync Welririx.Resources.Contact 2 Post");

            var details = Settings.LastExport.SelectNodes("//CommunicationDetail").Cast<XmlElement>().ToArray();
            Assert.Equal(new[] { "Address", "Seasonal Address", "Day Phone", "Evening Phone", "Mobile Phone", "Fax", "Email" }, details.Select(d => d["UseCode"].InnerText));
            Assert.Equal(Enumerable.Range(1, 7).Select(i => i.ToString()), details.Select(d => d.GetAttribute("sequence")));
            // Mail delivery marks both address details as preferred, while EMail marks only the
            // e-mail detail.
            Assert.Equal(preferred.Split(','), details.Select(d => d.GetAttribute("preferredIndicator")));
            // The three-letter country codes fra and ESP come out as the two-letter FR and ES.
            Assert.Equal(new[] { "FR", "ES" }, details.Take(2).Select(d => d.SelectSingleNode("Address/CountryCode").InnerText));
            Assert.Equal(new[] { "1-Rue", "Apt3" }, details[0].SelectNodes("Address/AddressLine").Cast<XmlNode>().Select(n => n.InnerText));
            // (555)123-4567x89 splits into area 555, number 1234567 and extension 89; the evening
            // number has no x, so it gets no Extension element.
            Assert.Equal("555", details[2]["AreaDialing"].InnerText);
            Assert.Equal("1234567", details[2]["DialNumber"].InnerText);
            Assert.Equal("89", details[2]["Extension"].InnerText);
            Assert.Null(details[3]["Extension"]);
            // English gives no DefaultLanguageCode on the e-mail detail, while French gives
            // French.
            Assert.Equal(languageCode, details[6]["DefaultLanguageCode"] == null ? null : details[6]["DefaultLanguageCode"].InnerText);
        }

        [Fact]
        public void AForeignContactsPhoneIsSplitFromPlainDigits()
        {
            // Unlike the 89 taken from the formatted number in the previous test, the extension
            // here is expected to keep its x.
            _host.Run("add Welririx.Resources.Contact Foreign=true DayPhone=5551234567x12", "export ContactMaster Sync Welririx.Resources.Contact 2 Post");

            var detail = Settings.LastExport.SelectSingleNode("//CommunicationDetail");
            Assert.Equal(new[] { "555", "1234567", "x12" }, new[] { "AreaDialing", "DialNumber", "Extension" }.Select(n => detail[n].InnerText));
        }

        /// <summary>
        /// Builds a supplier message for party 1001 whose address lines and contacts are passed in.
        /// </summary>
        private static string SyncSupplier(string addressLines, params string[] contacts)
        {
            return "<SyncSupplierPartyMaster><DataArea><SupplierPartyMaster><PartyIDs><ID>1001</ID></PartyIDs><Name>Acme Supply</Name>"
                + "<Location><Address>" + addressLines + "<CityName>Shelbyville</CityName></Address></Location>"
                + string.Concat(contacts) + "</SupplierPartyMaster></DataArea></SyncSupplierPartyMaster>";
        }

        /// <summary>
        /// A contact with ID PRIME that carries a phone and a mailto e-mail, unlike the other
        /// contact, which has a numeric ID and no communication.
        /// </summary>
        private const string Jane = "<Contact><ID>PRIME</ID><Name>Jane</Name><Communication><ChannelCode>Phone</ChannelCode><AreaDialing>555</AreaDialing><DialNumber>1234567</DialNumber></Communication>"
            + "<Communication><ChannelCode>EMail</ChannelCode><URI>mailto:jane@acme.test</URI></Communication></Contact>";

        private const string Bob = "<Contact><ID>2</ID><Name>Bob</Name></Contact>";

        [Fact]
        public void ASupplierKeepsItsContactsInLineWithTheMessage()
        {
            _host.Import("SupplierPartyMaster", "Sync", SyncSupplier("<AddressLine>9 Depot Rd</AddressLine><AddressLine>Unit 2</AddressLine>", Jane, Bob));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            // ExternalId is V, the party ID and a colon before each name; the two contacts come
            // first and the supplier's own identity last.
            Assert.Equal(new object[] { "V1001:Jane", "V1001:Bob", "V1001:Acme Supply" }, Settings.Column("CONTACTIDENTITY", "ExternalId"));
            Assert.Equal(new object[] { 2, 3 }, Settings.Column("VENDORCONTACT", "ContactKey"));
            // The contacts become vendor contacts 2 and 3, while the vendor's own contact is 4.
            Assert.Equal(new object[] { 4 }, Settings.Column("VENDOR", "ContactKey"));
            var main = MemoryStore.Rows("CONTACT").Last();
            // The main contact takes the supplier address, the e-mail without mailto:, and the
            // phone as area and number, each preceded by a space.
            Assert.Equal(new object[] { "9 Depot Rd", "Unit 2", "Shelbyville", "jane@acme.test", " 555 1234567" },
                new[] { "AddressLine1", "AddressLine2", "City", "EMailAddress", "DayPhone" }.Select(main.GetValue));

            // Resending with one address line and only the PRIME contact drops vendor contact 3
            // but deletes no CONTACT row; AddressLine1 is replaced while AddressLine2 keeps Unit
            // 2.
            _host.Import("SupplierPartyMaster", "Sync", SyncSupplier("<AddressLine>10 Depot Rd</AddressLine>", Jane));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            Assert.Equal(new object[] { 2 }, Settings.Column("VENDORCONTACT", "ContactKey"));
            Assert.Equal(3, Settings.Column("CONTACT", "ContactKey").Length);
            Assert.Equal(new object[] { "10 Depot Rd", "Unit 2" }, new[] { "AddressLine1", "AddressLine2" }.Select(MemoryStore.Rows("CONTACT").Last().GetValue));
        }

        [Theory]
        [InlineData("Open", "Open")]
        [InlineData("Closed", "Closed")]
        public void ACustomerAccountCarriesItsStatus(string status, string code)
        {
            // Open and Closed pass through unchanged as the Status code, and the account number
            // becomes the party ID.
            _host.Run("add Welririx.Billing.Account AccountNumber=AC-1 Status=" + status, "export CustomerPartyMaster Sync Welririx.Billing.Account 1 Post");

            Assert.Equal(code, Text("//CustomerPartyMaster/Status/Code"));
            Assert.Equal("AC-1", Text("//CustomerPartyMaster/PartyIDs/ID"));
        }

        [Fact]
        public void ARemittanceAdviceIsStoredAsAPaymentAndSentBack()
        {
            _host.Import("RemittanceAdvice", "Sync", "<SyncRemittanceAdvice><DataArea><RemittanceAdvice><RemittanceAdviceHeader><DocumentID><ID>R-5</ID></DocumentID>"
                + "<CustomerParty><PartyIDs><ID>AC-1</ID></PartyIDs></CustomerParty><TotalAmount>99.95</TotalAmount></RemittanceAdviceHeader></RemittanceAdvice></DataArea></SyncRemittanceAdvice>");

            // The imported total is expected as the decimal 99.95; exporting remittance 1
            // afterwards must carry back the same document and customer IDs.
            Assert.Equal(new object[] { 99.95m }, Settings.Column("REMITTANCE", "Amount"));

            _host.Run("export RemittanceAdvice Process Welririx.Billing.Remittance 1 Post");
            Assert.Equal("R-5", Text("//RemittanceAdviceHeader/DocumentID/ID"));
            Assert.Equal("AC-1", Text("//RemittanceAdviceHeader/CustomerParty/PartyIDs/ID"));
        }

        [Theory]
        [InlineData("IsResolved=true IsAssigned=true", "Closed")]
        [InlineData("IsAssigned=true", "Approved")]
        [InlineData("IsAssigned=false", "Open")]
        public void ACustomerCallCarriesItsStatus(string state, string code)
        {
            // Resolved wins over assigned and gives Closed; assigned alone gives Approved, and
            // neither gives Open.
            _host.Run("add Welririx.CRM.ServiceRequest CallNumber=CC-1 " + state, "export CustomerCall Sync Welririx.CRM.ServiceRequest 1 Post");

            Assert.Equal(code, Text("//CustomerCallHeader/Status/Code"));
        }

        /// <summary>
        /// Adds the records a call can name; two floors share FloorID F2 under different
        /// BuildingKey values, so a lookup by floor ID alone would be ambiguous.
        /// </summary>
        private void AddCallRecords()
        {
            _host.Run("add Welririx.AssetManagement.Asset ID=B-1",
                "add Welririx.AssetManagement.Asset ID=B-2",
                "add Welririx.Resources.BudgetNumber Code=BGT",
                "add Welririx.AssetManagement.Building.BuildingFloor BuildingKey=2 FloorID=F2",
                "add Welririx.AssetManagement.Building.BuildingFloor BuildingKey=1 FloorID=F2",
                "add Welririx.AssetManagement.Building.BuildingRoom BuildingKey=1 RoomID=R7",
                "add Welririx.Property.PropertyInformation PropertyID=PR-5",
                "add Welririx.CRM.ServiceRequestType RequestType=POTHOLE");
        }

        private static string ProcessCall(string status, params string[] values)
        {
            // Each value is name=text and becomes a NameValue element under UserArea/Property; any
            // text after a second = is dropped by the split.
            return "<ProcessCustomerCall><DataArea><CustomerCall><CustomerCallHeader><DocumentID><ID>CC-9</ID></DocumentID><Status><Code>" + status + "</Code></Status><UserArea><Property>"
                + string.Concat(values.Select(v => v.Split('=')).Select(v => "<NameValue name=\"" + v[0] + "\">" + v[1] + "</NameValue>")) + "</Property></UserArea></CustomerCallHeader></CustomerCall></DataArea></ProcessCustomerCall>";
        }

        [Fact]
        public void AReceivedCustomerCallIsLinkedToTheRecordsItsCodesName()
        {
            AddCallRecords();

            // The lower-case status approved is accepted.
            _host.Import("CustomerCall", "Process", ProcessCall("approved", "Asset=1", "Budget=BGT", "BuildingFloor=F2", "BuildingRoom=R7", "PropertyKey=PR-5", "RequestType=POTHOLE"));

            Assert.Equal(InboundMessageStatus.Success, Settings.LastImport);
            var call = MemoryStore.Rows("SERVICEREQUEST").Single();
            // Asset=1 gives AssetKey 1, and the F2 floor under BuildingKey 1, the second floor
            // added, gives FloorDetailKey 3; the other names resolve to key 2, the key expected
            // for the first row added to each of those tables.
            Assert.Equal(new object[] { true, false, 1, 2, 3, 2, 2, 2 },
                new[] { "IsAssigned", "IsResolved", "AssetKey", "BudgetNumberKey", "FloorDetailKey", "RoomDetailKey", "PropertyInformationKey", "RequestTypeKey" }.Select(call.GetValue));
        }

        [Theory]
        [InlineData("IsAssigned=true", "Closed", true, true)]
        [InlineData("IsResolved=true", "Open", false, false)]
        [InlineData("IsResolved=true", "Pending", true, false)]
        public void AReceivedCallsStatusSetsItsFlags(string stored, string status, bool resolved, bool assigned)
        {
            _host.Run("add Welririx.CRM.ServiceRequest CallNumber=CC-9 " + stored);

            _host.Import("CustomerCall", "Process", ProcessCall(status));

            // One value per column shows that the import updated the existing CC-9 rather than
            // adding a second service request.
            Assert.Equal(new object[] { resolved }, Settings.Column("SERVICEREQUEST", "IsResolved"));
            Assert.Equal(new object[] { assigned }, Settings.Column("SERVICEREQUEST", "IsAssigned"));
        }

        [Theory]
        [InlineData("Budget=NONE", "Budget Number is not a valid record.")]
        [InlineData("BuildingFloor=F9", "Building Floor associated to asset is not a valid record.")]
        [InlineData("BuildingRoom=R9", "Building Room associated to asset is not a valid record.")]
        [InlineData("PropertyKey=PR-9", "Property ID is not a valid record.")]
        [InlineData("RequestType=FLOOD", "Request Type is not a valid record.")]
        public void AReceivedCallNamingAnUnknownRecordIsRefused(string value, string reason)
        {
            AddCallRecords();

            // Asset 2 plus one unknown record name; the refusal must name that record and leave no
            // service request behind.
            _host.Import("CustomerCall", "Process", ProcessCall("Open", "Asset=2", value));

            Assert.Equal(InboundMessageStatus.Failure, Settings.LastImport);
            Assert.Contains(reason, Settings.LastImportError);
            Assert.Empty(Settings.Column("SERVICEREQUEST", "CallNumber"));
        }
    }
}
