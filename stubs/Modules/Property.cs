// Stand-in for the suite's property module (Welririx.Property): the members the messaging
// module calls, on plain components the in-memory store holds.
using Welririx.Core.Business;

namespace Welririx.Property
{
    public interface IAddress : IComponent
    {
        int AddressKey { get; set; }
        double GPSXCoordinate { get; set; }
        double GPSYCoordinate { get; set; }
        bool IsCurrent { get; set; }
    }

    public class Address : StandInComponent, IAddress
    {
        public Address() : base("ADDRESS", "AddressKey")
        {
        }

        public int AddressKey { get => Get<int>(); set => Set(value); }
        public double GPSXCoordinate { get => Get<double>(); set => Set(value); }
        public double GPSYCoordinate { get => Get<double>(); set => Set(value); }
        public bool IsCurrent { get => Get<bool>(); set => Set(value); }
    }

    public interface IParcel : IComponent
    {
        string ParcelID { get; set; }
        bool IsCurrent { get; set; }
    }

    public class Parcel : StandInComponent, IParcel
    {
        public Parcel() : base("PARCEL", "ParcelKey")
        {
        }

        public int ParcelKey { get => Get<int>(); set => Set(value); }
        public string ParcelID { get => Get<string>(); set => Set(value); }
        public bool IsCurrent { get => Get<bool>(); set => Set(value); }
    }

    public interface IPropertyInformation : IComponent
    {
        int PropertyKey { get; set; }
        string PropertyID { get; set; }
    }

    /// <summary>A property (land record); the table keeps a null record (key 1).</summary>
    public class PropertyInformation : StandInComponent, IPropertyInformation
    {
        public PropertyInformation() : base("PROPERTYINFORMATION", "PropertyKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public int PropertyKey { get => Get<int>(); set => Set(value); }
        public string PropertyID { get => Get<string>(); set => Set(value); }
    }
}
