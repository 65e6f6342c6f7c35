// Stand-in for the suite's customer service module (Welririx.CRM): the members the messaging
// module calls, on plain components the in-memory store holds.
using Welririx.AssetManagement;
using Welririx.AssetManagement.Building;
using Welririx.Core.Business;
using Welririx.Property;
using Welririx.Resources;

namespace Welririx.CRM
{
    public interface IServiceRequestType : IComponent
    {
        int RequestTypeKey { get; set; }
        string RequestType { get; set; }
    }

    /// <summary>A type of service request; the table keeps a null record (key 1).</summary>
    public class ServiceRequestType : StandInComponent, IServiceRequestType
    {
        public ServiceRequestType() : base("SERVICEREQUESTTYPE", "RequestTypeKey")
        {
        }

        protected override bool HasNullRecord
        {
            get { return true; }
        }

        public int RequestTypeKey { get => Get<int>(); set => Set(value); }
        public string RequestType { get => Get<string>(); set => Set(value); }
    }

    public interface IServiceRequest : IComponent
    {
        bool IsResolved { get; set; }
        bool IsAssigned { get; set; }
        IBudgetNumber Budget { get; set; }
        IAsset Asset { get; set; }
        IBuildingFloor BuildingFloor { get; set; }
        IBuildingRoom BuildingRoom { get; set; }
        IPropertyInformation PropertyKey { get; set; }
        IServiceRequestType RequestType { get; set; }
    }

    /// <summary>A customer's call, with what it concerns.</summary>
    public class ServiceRequest : StandInComponent, IServiceRequest
    {
        public ServiceRequest() : base("SERVICEREQUEST", "ServiceRequestKey")
        {
        }

        public int ServiceRequestKey { get => Get<int>(); set => Set(value); }
        public string CallNumber { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public bool IsResolved { get => Get<bool>(); set => Set(value); }
        public bool IsAssigned { get => Get<bool>(); set => Set(value); }
        public int BudgetNumberKey { get => Get<int>(); set => Set(value); }
        public int AssetKey { get => Get<int>(); set => Set(value); }
        public int FloorDetailKey { get => Get<int>(); set => Set(value); }
        public int RoomDetailKey { get => Get<int>(); set => Set(value); }
        public int PropertyInformationKey { get => Get<int>(); set => Set(value); }
        public int RequestTypeKey { get => Get<int>(); set => Set(value); }
        public IBudgetNumber Budget { get => GetReference<IBudgetNumber>("Welririx.Resources.BudgetNumber", nameof(BudgetNumberKey)); set => SetReference(value, nameof(BudgetNumberKey)); }
        public IAsset Asset { get => GetReference<IAsset>("Welririx.AssetManagement.Asset", nameof(AssetKey)); set => SetReference(value, nameof(AssetKey)); }
        public IBuildingFloor BuildingFloor { get => GetReference<IBuildingFloor>("Welririx.AssetManagement.Building.BuildingFloor", nameof(FloorDetailKey)); set => SetReference(value, nameof(FloorDetailKey)); }
        public IBuildingRoom BuildingRoom { get => GetReference<IBuildingRoom>("Welririx.AssetManagement.Building.BuildingRoom", nameof(RoomDetailKey)); set => SetReference(value, nameof(RoomDetailKey)); }
        public IPropertyInformation PropertyKey { get => GetReference<IPropertyInformation>("Welririx.Property.PropertyInformation", nameof(PropertyInformationKey)); set => SetReference(value, nameof(PropertyInformationKey)); }
        public IServiceRequestType RequestType { get => GetReference<IServiceRequestType>("Welririx.CRM.ServiceRequestType", nameof(RequestTypeKey)); set => SetReference(value, nameof(RequestTypeKey)); }
    }
}
