// Stand-in for the suite's resources module (Welririx.Resources): the members the messaging
// module calls, on plain components the in-memory store holds.
using System;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Resources
{
    public enum CorrespondenceDelivery
    {
        Mail,
        EMail
    }

    public enum CorrespondenceLanguage
    {
        English,
        French
    }

    public interface IContactType : IComponent
    {
        string Code { get; set; }
    }

    /// <summary>A type of contact, keyed by its code.</summary>
    public class ContactType : StandInComponent, IContactType
    {
        public ContactType() : base("CONTACTTYPE", "Code")
        {
        }

        public string Code { get => Get<string>(); set => Set(value); }
    }

    public interface IContactIdentity : IComponent
    {
        int IdentityKey { get; set; }
        string FullName { get; set; }
        string LastName { get; set; }
        string ExternalId { get; set; }
        CorrespondenceLanguage CorrespondenceLanguage { get; set; }
        IContactCollection Contacts { get; }
    }

    /// <summary>A person or business, with the contacts (addresses) it has.</summary>
    public class ContactIdentity : StandInComponent, IContactIdentity
    {
        public ContactIdentity() : base("CONTACTIDENTITY", "IdentityKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public int IdentityKey { get => Get<int>(); set => Set(value); }
        public string FullName { get => Get<string>(); set => Set(value); }
        public string LastName { get => Get<string>(); set => Set(value); }
        public string ExternalId { get => Get<string>(); set => Set(value); }
        public CorrespondenceLanguage CorrespondenceLanguage { get => Get<CorrespondenceLanguage>(); set => Set(value); }
        public IContactCollection Contacts => GetChildren<IContactCollection>("Welririx.Resources.ContactCollection", nameof(Contacts));
    }

    public interface IContactIdentityCollection : IComponentCollection
    {
    }

    public class ContactIdentityCollection : StandInCollection<ContactIdentity>, IContactIdentityCollection
    {
    }

    public interface IContact : IComponent
    {
        int ContactKey { get; set; }
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string City { get; set; }
        string State { get; set; }
        string Country { get; set; }
        string PostalCode { get; set; }
        string SeasonalAddressLine1 { get; set; }
        string SeasonalAddressLine2 { get; set; }
        string SeasonalCity { get; set; }
        string SeasonalState { get; set; }
        string SeasonalCountry { get; set; }
        string SeasonalPostalCode { get; set; }
        string DayPhone { get; set; }
        string EveningPhone { get; set; }
        string MobileNumber { get; set; }
        string FaxNumber { get; set; }
        string EMailAddress { get; set; }
        bool Foreign { get; set; }
        CorrespondenceDelivery CorrespondenceDelivery { get; set; }
        IContactIdentity Identity { get; set; }
        IContactType ContactType { get; set; }
    }

    /// <summary>A contact (an address of an identity); the table keeps a null record, the contact of key 1.</summary>
    public class Contact : StandInComponent, IContact
    {
        public Contact() : base("CONTACT", "ContactKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public int ContactKey { get => Get<int>(); set => Set(value); }
        public int IdentityKey { get => Get<int>(); set => Set(value); }
        public string ContactTypeCode { get => Get<string>(); set => Set(value); }
        public string AddressLine1 { get => Get<string>(); set => Set(value); }
        public string AddressLine2 { get => Get<string>(); set => Set(value); }
        public string City { get => Get<string>(); set => Set(value); }
        public string State { get => Get<string>(); set => Set(value); }
        public string Country { get => Get<string>(); set => Set(value); }
        public string PostalCode { get => Get<string>(); set => Set(value); }
        public string SeasonalAddressLine1 { get => Get<string>(); set => Set(value); }
        public string SeasonalAddressLine2 { get => Get<string>(); set => Set(value); }
        public string SeasonalCity { get => Get<string>(); set => Set(value); }
        public string SeasonalState { get => Get<string>(); set => Set(value); }
        public string SeasonalCountry { get => Get<string>(); set => Set(value); }
        public string SeasonalPostalCode { get => Get<string>(); set => Set(value); }
        public string DayPhone { get => Get<string>(); set => Set(value); }
        public string EveningPhone { get => Get<string>(); set => Set(value); }
        public string MobileNumber { get => Get<string>(); set => Set(value); }
        public string FaxNumber { get => Get<string>(); set => Set(value); }
        public string EMailAddress { get => Get<string>(); set => Set(value); }
        public bool Foreign { get => Get<bool>(); set => Set(value); }
        public CorrespondenceDelivery CorrespondenceDelivery { get => Get<CorrespondenceDelivery>(); set => Set(value); }
        public IContactIdentity Identity { get => GetReference<IContactIdentity>("Welririx.Resources.ContactIdentity", nameof(IdentityKey)); set => SetReference(value, nameof(IdentityKey)); }
        public IContactType ContactType { get => GetReference<IContactType>("Welririx.Resources.ContactType", nameof(ContactTypeCode)); set => SetReference(value, nameof(ContactTypeCode)); }
    }

    public interface IContactCollection : IComponentCollection
    {
    }

    /// <summary>Contacts, or the contacts of one identity.</summary>
    public class ContactCollection : StandInCollection<Contact>, IContactCollection
    {
        public ContactCollection() : base("IdentityKey", "CONTACTIDENTITY", "IdentityKey")
        {
        }
    }

    public interface IBudgetNumber : IComponent
    {
        int BudgetNumberKey { get; set; }
        string Code { get; set; }
        DateTime EffectiveDate { get; set; }
        DateTime ExpireDate { get; set; }
    }

    /// <summary>A budget number (GL account), effective from its effective date until its expire date.</summary>
    public class BudgetNumber : StandInComponent, IBudgetNumber
    {
        public BudgetNumber() : base("BUDGETNUMBER", "BudgetNumberKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public override bool IsEffective
        {
            get { return EffectiveDate <= DateTime.Now && (NullDefault.IsEmpty(ExpireDate) || ExpireDate > DateTime.Now); }
        }

        public int BudgetNumberKey { get => Get<int>(); set => Set(value); }
        public string Code { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public DateTime EffectiveDate { get => Get<DateTime>(); set => Set(value); }
        public DateTime ExpireDate { get => Get<DateTime>(); set => Set(value); }
    }

    /// <summary>An employee of an organization.</summary>
    public class Personnel : StandInComponent
    {
        public Personnel() : base("PERSONNEL", "PersonnelKey")
        {
        }

        public int PersonnelKey { get => Get<int>(); set => Set(value); }
        public string EmployeeID { get => Get<string>(); set => Set(value); }
        public string OrganizationID { get => Get<string>(); set => Set(value); }
    }

    /// <summary>A journal entry line booked on a budget number.</summary>
    public class JournalEntry : StandInComponent
    {
        public JournalEntry() : base("JOURNALENTRY", "JournalEntryKey")
        {
        }

        public int JournalEntryKey { get => Get<int>(); set => Set(value); }
        public int BudgetNumberKey { get => Get<int>(); set => Set(value); }
        public decimal Amount { get => Get<decimal>(); set => Set(value); }
        public IBudgetNumber BudgetNumber { get => GetReference<IBudgetNumber>("Welririx.Resources.BudgetNumber", nameof(BudgetNumberKey)); set => SetReference(value, nameof(BudgetNumberKey)); }
    }

    public interface IVendor : IComponent
    {
        int VendorKey { get; set; }
        string ExternalId { get; set; }
        IContact Contact { get; set; }
        IVendorContactCollection VendorContact { get; }
    }

    /// <summary>A supplier, with its main contact and the links to its other contacts.</summary>
    public class Vendor : StandInComponent, IVendor
    {
        public Vendor() : base("VENDOR", "VendorKey")
        {
        }

        public int VendorKey { get => Get<int>(); set => Set(value); }
        public string ExternalId { get => Get<string>(); set => Set(value); }
        public string Name { get => Get<string>(); set => Set(value); }
        public int ContactKey { get => Get<int>(); set => Set(value); }
        public IContact Contact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(ContactKey)); set => SetReference(value, nameof(ContactKey)); }
        public IVendorContactCollection VendorContact => GetChildren<IVendorContactCollection>("Welririx.Resources.VendorContactCollection", nameof(VendorContact));
    }

    public interface IVendorContact : IComponent
    {
        IContact Contact { get; set; }
        IVendor Vendor { get; set; }
    }

    /// <summary>The link of a supplier to one of its contacts.</summary>
    public class VendorContact : StandInComponent, IVendorContact
    {
        public VendorContact() : base("VENDORCONTACT", "VendorContactKey")
        {
        }

        public int VendorContactKey { get => Get<int>(); set => Set(value); }
        public int VendorKey { get => Get<int>(); set => Set(value); }
        public int ContactKey { get => Get<int>(); set => Set(value); }
        public IContact Contact { get => GetReference<IContact>("Welririx.Resources.Contact", nameof(ContactKey)); set => SetReference(value, nameof(ContactKey)); }
        public IVendor Vendor { get => GetReference<IVendor>("Welririx.Resources.Vendor", nameof(VendorKey)); set => SetReference(value, nameof(VendorKey)); }
    }

    public interface IVendorContactCollection : IComponentCollection
    {
    }

    public class VendorContactCollection : StandInCollection<VendorContact>, IVendorContactCollection
    {
        public VendorContactCollection() : base("VendorKey", "VENDOR", "VendorKey")
        {
        }
    }
}
