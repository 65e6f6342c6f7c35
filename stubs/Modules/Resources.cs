// Stand-in for the suite's resources module (Welririx.Resources): the members the messaging
// module calls, on plain components the in-memory store holds.
using Welririx.Core.Business;

namespace Welririx.Resources
{
    public interface IContactIdentity : IComponent
    {
        int IdentityKey { get; set; }
        string FullName { get; set; }
    }

    public class ContactIdentity : StandInComponent, IContactIdentity
    {
        public ContactIdentity() : base("CONTACTIDENTITY", "IdentityKey")
        {
        }

        public int IdentityKey { get => Get<int>(); set => Set(value); }
        public string FullName { get => Get<string>(); set => Set(value); }
    }

    public interface IContact : IComponent
    {
        int ContactKey { get; set; }
        string AddressLine1 { get; set; }
        string AddressLine2 { get; set; }
        string City { get; set; }
        string Country { get; set; }
        string PostalCode { get; set; }
        IContactIdentity Identity { get; set; }
    }

    /// <summary>A contact; the table keeps a null record, the contact of key 1.</summary>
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
        public string AddressLine1 { get => Get<string>(); set => Set(value); }
        public string AddressLine2 { get => Get<string>(); set => Set(value); }
        public string City { get => Get<string>(); set => Set(value); }
        public string Country { get => Get<string>(); set => Set(value); }
        public string PostalCode { get => Get<string>(); set => Set(value); }
        public IContactIdentity Identity { get => GetReference<IContactIdentity>("Welririx.Resources.ContactIdentity", nameof(IdentityKey)); set => SetReference(value, nameof(IdentityKey)); }
    }

    public interface IContactCollection : IComponentCollection
    {
    }

    public class ContactCollection : StandInCollection<Contact>, IContactCollection
    {
    }

    public interface IBudgetNumber : IComponent
    {
        int BudgetNumberKey { get; set; }
        string Code { get; set; }
    }

    public class BudgetNumber : StandInComponent, IBudgetNumber
    {
        public BudgetNumber() : base("BUDGETNUMBER", "BudgetNumberKey")
        {
        }

        public int BudgetNumberKey { get => Get<int>(); set => Set(value); }
        public string Code { get => Get<string>(); set => Set(value); }
    }
}
