// Stand-in for the suite's asset management module (Welririx.AssetManagement) and its asset
// groups: the members the messaging module calls, on plain components the in-memory store holds.
// An asset is a row of the generic ASSET table and, by the same key, of its group's table; the
// inspection orders of every group are kept in one source and one service table.
using System;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Property;

namespace Welririx.AssetManagement
{
    public interface IAssetType : IComponent
    {
        int AssetType { get; set; }
        string Description { get; set; }
    }

    public class AssetTypeRecord : StandInComponent, IAssetType
    {
        public AssetTypeRecord() : base("ASSETTYPE", "AssetType")
        {
        }

        public int AssetType { get => Get<int>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
    }

    public interface IAsset : IComponent
    {
        int AssetKey { get; set; }
        IAssetType AssetType { get; set; }
        IBaseAsset Detail { get; }
        bool IsNullRecOrEmpty { get; }
        string ID { get; set; }
        IParcel Parcel { get; set; }
        IAsset Complex { get; set; }
        IAsset Intersection { get; set; }
        IAsset MainLine { get; set; }
        IAsset RailSegment { get; set; }
        IAsset StreetSegment { get; set; }
        IAsset Site { get; set; }
        IAsset UsageArea { get; set; }
        IAsset RailCrossing { get; set; }
        IAssetType UnitIDType { get; set; }
        IAssetType UnitID2Type { get; set; }
        Building.IBuildingFloor BuildingFloor { get; set; }
        Building.IBuildingRoom BuildingRoom { get; set; }
    }

    public class Asset : StandInComponent, IAsset
    {
        private const string AssetMoniker = "Welririx.AssetManagement.Asset";
        private const string TypeMoniker = "Welririx.AssetManagement.AssetTypeRecord";

        public Asset() : base("ASSET", "AssetKey")
        {
        }

        public int AssetKey { get => Get<int>(); set => Set(value); }
        public int AssetTypeCode { get => Get<int>(); set => Set(value); }
        public string ID { get => Get<string>(); set => Set(value); }
        public int ParcelKey { get => Get<int>(); set => Set(value); }
        public int ComplexKey { get => Get<int>(); set => Set(value); }
        public int IntersectionKey { get => Get<int>(); set => Set(value); }
        public int MainLineKey { get => Get<int>(); set => Set(value); }
        public int RailSegmentKey { get => Get<int>(); set => Set(value); }
        public int StreetSegmentKey { get => Get<int>(); set => Set(value); }
        public int SiteKey { get => Get<int>(); set => Set(value); }
        public int UsageAreaKey { get => Get<int>(); set => Set(value); }
        public int RailCrossingKey { get => Get<int>(); set => Set(value); }
        public int UnitIDTypeCode { get => Get<int>(); set => Set(value); }
        public int UnitID2TypeCode { get => Get<int>(); set => Set(value); }
        public int BuildingFloorKey { get => Get<int>(); set => Set(value); }
        public int BuildingRoomKey { get => Get<int>(); set => Set(value); }

        public IAssetType AssetType { get => GetReference<IAssetType>(TypeMoniker, nameof(AssetTypeCode)); set => SetReference(value, nameof(AssetTypeCode)); }
        public IParcel Parcel { get => GetReference<IParcel>("Welririx.Property.Parcel", nameof(ParcelKey)); set => SetReference(value, nameof(ParcelKey)); }
        public IAsset Complex { get => GetReference<IAsset>(AssetMoniker, nameof(ComplexKey)); set => SetReference(value, nameof(ComplexKey)); }
        public IAsset Intersection { get => GetReference<IAsset>(AssetMoniker, nameof(IntersectionKey)); set => SetReference(value, nameof(IntersectionKey)); }
        public IAsset MainLine { get => GetReference<IAsset>(AssetMoniker, nameof(MainLineKey)); set => SetReference(value, nameof(MainLineKey)); }
        public IAsset RailSegment { get => GetReference<IAsset>(AssetMoniker, nameof(RailSegmentKey)); set => SetReference(value, nameof(RailSegmentKey)); }
        public IAsset StreetSegment { get => GetReference<IAsset>(AssetMoniker, nameof(StreetSegmentKey)); set => SetReference(value, nameof(StreetSegmentKey)); }
        public IAsset Site { get => GetReference<IAsset>(AssetMoniker, nameof(SiteKey)); set => SetReference(value, nameof(SiteKey)); }
        public IAsset UsageArea { get => GetReference<IAsset>(AssetMoniker, nameof(UsageAreaKey)); set => SetReference(value, nameof(UsageAreaKey)); }
        public IAsset RailCrossing { get => GetReference<IAsset>(AssetMoniker, nameof(RailCrossingKey)); set => SetReference(value, nameof(RailCrossingKey)); }
        public IAssetType UnitIDType { get => GetReference<IAssetType>(TypeMoniker, nameof(UnitIDTypeCode)); set => SetReference(value, nameof(UnitIDTypeCode)); }
        public IAssetType UnitID2Type { get => GetReference<IAssetType>(TypeMoniker, nameof(UnitID2TypeCode)); set => SetReference(value, nameof(UnitID2TypeCode)); }
        public Building.IBuildingFloor BuildingFloor { get => GetReference<Building.IBuildingFloor>("Welririx.AssetManagement.Building.BuildingFloor", nameof(BuildingFloorKey)); set => SetReference(value, nameof(BuildingFloorKey)); }
        public Building.IBuildingRoom BuildingRoom { get => GetReference<Building.IBuildingRoom>("Welririx.AssetManagement.Building.BuildingRoom", nameof(BuildingRoomKey)); set => SetReference(value, nameof(BuildingRoomKey)); }

        /// <summary>The asset's row in its group's table.</summary>
        public IBaseAsset Detail
        {
            get
            {
                var detail = (IBaseAsset)ServerApplication.NewComponent(BaseClassUtil.GetAssetMonikerFromTypeCode(AssetTypeCode), UserInfo);
                detail.PrimaryKey = AssetKey;
                detail.LoadByKey().Assert();
                return detail;
            }
        }

        public bool IsNullRecOrEmpty
        {
            get { return IsNullRec || AssetKey == 0; }
        }
    }

    /// <summary>An asset of a group, keyed as its generic asset.</summary>
    public interface IBaseAsset : IComponent
    {
        string ID { get; set; }
        string ID2 { get; set; }
        IAsset Asset { get; }
    }

    public abstract class BaseAsset : StandInComponent, IBaseAsset
    {
        private readonly int _typeCode;
        private readonly string _serviceStatusMoniker;

        protected BaseAsset(string table, int typeCode, string serviceStatusMoniker) : base(table, "AssetKey")
        {
            _typeCode = typeCode;
            _serviceStatusMoniker = serviceStatusMoniker;
        }

        public int AssetKey { get => Get<int>(); set => Set(value); }
        public string ID { get => Get<string>(); set => Set(value); }
        public string ID2 { get => Get<string>(); set => Set(value); }
        public int ServiceStatusKey { get => Get<int>(); set => Set(value); }

        /// <summary>The current service status, of the group's status table.</summary>
        public AgencyDefined.IServiceStatus ServiceStatus
        {
            get => _serviceStatusMoniker == null ? null : GetReference<AgencyDefined.IServiceStatus>(_serviceStatusMoniker, nameof(ServiceStatusKey));
            set => SetReference(value, nameof(ServiceStatusKey));
        }

        public IAsset Asset
        {
            get => GetReference<IAsset>("Welririx.AssetManagement.Asset", nameof(AssetKey));
        }

        /// <summary>Adds the generic asset of the group's type, then this row under its key.</summary>
        public override Result Add()
        {
            var asset = new Asset { UserInfo = UserInfo, AssetTypeCode = _typeCode, ID = ID };
            var result = asset.Add();
            if (result.HasFailed)
                return result;
            AssetKey = asset.AssetKey;
            return base.Add();
        }
    }

    public interface IAssetInspection : IComponent
    {
        int InspectionNumber { get; set; }
        IAssetType AssetType { get; set; }
    }

    public class AssetInspection : StandInComponent, IAssetInspection
    {
        public AssetInspection() : base("ASSETINSPECTION", "InspectionNumber")
        {
        }

        public int InspectionNumber { get => Get<int>(); set => Set(value); }
        public int AssetTypeCode { get => Get<int>(); set => Set(value); }
        public IAssetType AssetType { get => GetReference<IAssetType>("Welririx.AssetManagement.AssetTypeRecord", nameof(AssetTypeCode)); set => SetReference(value, nameof(AssetTypeCode)); }
    }

    /// <summary>An inspection order of an asset, in the source or the service table.</summary>
    public abstract class InspectionOrder : StandInComponent
    {
        protected InspectionOrder(string table) : base(table, "InspectionNumber")
        {
        }

        public int InspectionNumber { get => Get<int>(); set => Set(value); }
        public int AssetKey { get => Get<int>(); set => Set(value); }
        public IAsset Asset { get => GetReference<IAsset>("Welririx.AssetManagement.Asset", nameof(AssetKey)); set => SetReference(value, nameof(AssetKey)); }
    }

    public class SourceInspectionOrder : InspectionOrder
    {
        public SourceInspectionOrder() : base("SOURCEINSPECTIONORDER")
        {
        }
    }

    public class ServiceInspectionOrder : InspectionOrder
    {
        public ServiceInspectionOrder() : base("SERVICEINSPECTIONORDER")
        {
        }
    }

    /// <summary>The asset groups by type code.</summary>
    public static class BaseClassUtil
    {
        private static readonly string[] Monikers =
        {
            null,
            "Welririx.AssetManagement.Building.BuildingAsset",
            "Welririx.AssetManagement.Fleet.FleetAsset",
            "Welririx.AssetManagement.IndWaste.IndWasteAsset",
            "Welririx.AssetManagement.Park.ParkAsset",
            "Welririx.AssetManagement.Plant.PlantAsset",
            "Welririx.AssetManagement.Railway.RailAsset",
            "Welririx.AssetManagement.Reservoir.ReservoirAsset",
            "Welririx.AssetManagement.Roadway.RoadwayAsset",
            "Welririx.AssetManagement.Sewer.SewerAsset",
            "Welririx.AssetManagement.SolidWaste.WasteContainerAsset",
            "Welririx.AssetManagement.Storm.StormAsset",
            "Welririx.AssetManagement.Street.StreetAsset",
            "Welririx.AssetManagement.UsageArea.UsageAreaAsset",
            "Welririx.AssetManagement.Water.WaterAsset",
            "Welririx.AssetManagement.AgencyDefined.SimpleAgencyAsset"
        };

        /// <summary>The moniker of a type code's group asset; an unknown code gives null.</summary>
        public static string GetAssetMonikerFromTypeCode(int typeCode)
        {
            return typeCode > 0 && typeCode < Monikers.Length ? Monikers[typeCode] : null;
        }

        /// <summary>The moniker of an asset type's inspection order table: "Source" or "Service".</summary>
        public static string GetAssetInspectionTableMoniker(int typeCode, string kind)
        {
            if (GetAssetMonikerFromTypeCode(typeCode) == null)
                throw new ArgumentException("Unknown asset type " + typeCode);
            return "Welririx.AssetManagement." + kind + "InspectionOrder";
        }
    }

    /// <summary>A service status of an asset.</summary>
    public abstract class ServiceStatusBase : StandInComponent, AgencyDefined.IServiceStatus
    {
        protected ServiceStatusBase(string table) : base(table, "ServiceStatusKey")
        {
        }

        public int ServiceStatusKey { get => Get<int>(); set => Set(value); }
        public int AssetKey { get => Get<int>(); set => Set(value); }
        public string Code { get => Get<string>(); set => Set(value); }
    }
}

namespace Welririx.AssetManagement.AgencyDefined
{
    public interface IServiceStatus : IComponent
    {
        string Code { get; set; }
    }

    public interface ISimpleAgencyAsset : IBaseAsset
    {
    }

    public class ServiceStatus : ServiceStatusBase { public ServiceStatus() : base("AGENCYSERVICESTATUS") { } }
    public class SimpleAgencyAsset : BaseAsset, ISimpleAgencyAsset { public SimpleAgencyAsset() : base("SIMPLEAGENCYASSET", 15, "Welririx.AssetManagement.AgencyDefined.ServiceStatus") { } }
}

namespace Welririx.AssetManagement.Building
{
    public interface IBuildingFloor : IComponent
    {
        IAsset Building { get; set; }
        string FloorID { get; set; }
        int FloorDetailKey { get; set; }
    }

    public interface IBuildingRoom : IComponent
    {
        IAsset Building { get; set; }
        string RoomID { get; set; }
        int RoomDetailKey { get; set; }
    }

    public class BuildingFloor : StandInComponent, IBuildingFloor
    {
        public BuildingFloor() : base("BUILDINGFLOOR", "FloorDetailKey") { }
        protected override bool HasNullRecord => true;
        public int FloorDetailKey { get => Get<int>(); set => Set(value); }
        public int BuildingKey { get => Get<int>(); set => Set(value); }
        public string FloorID { get => Get<string>(); set => Set(value); }
        public IAsset Building { get => GetReference<IAsset>("Welririx.AssetManagement.Asset", nameof(BuildingKey)); set => SetReference(value, nameof(BuildingKey)); }
    }

    public class BuildingRoom : StandInComponent, IBuildingRoom
    {
        public BuildingRoom() : base("BUILDINGROOM", "RoomDetailKey") { }
        protected override bool HasNullRecord => true;
        public int RoomDetailKey { get => Get<int>(); set => Set(value); }
        public int BuildingKey { get => Get<int>(); set => Set(value); }
        public string RoomID { get => Get<string>(); set => Set(value); }
        public IAsset Building { get => GetReference<IAsset>("Welririx.AssetManagement.Asset", nameof(BuildingKey)); set => SetReference(value, nameof(BuildingKey)); }
    }

    public class BuildingAsset : BaseAsset { public BuildingAsset() : base("BUILDINGASSET", 1, "Welririx.AssetManagement.Building.BuildingServiceStatus") { } }
    public class BuildingServiceStatus : ServiceStatusBase { public BuildingServiceStatus() : base("BUILDINGSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Fleet
{
    public class FleetAsset : BaseAsset { public FleetAsset() : base("FLEETASSET", 2, "Welririx.AssetManagement.Fleet.FleetServiceStatus") { } }
    public class FleetServiceStatus : ServiceStatusBase { public FleetServiceStatus() : base("FLEETSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.IndWaste
{
    public class IndWasteAsset : BaseAsset { public IndWasteAsset() : base("INDWASTEASSET", 3, "Welririx.AssetManagement.IndWaste.IndWasteServiceStatus") { } }
    public class IndWasteServiceStatus : ServiceStatusBase { public IndWasteServiceStatus() : base("INDWASTESERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Park
{
    public class ParkAsset : BaseAsset { public ParkAsset() : base("PARKASSET", 4, "Welririx.AssetManagement.Park.ParkServiceStatus") { } }
    public class ParkServiceStatus : ServiceStatusBase { public ParkServiceStatus() : base("PARKSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Plant
{
    public class PlantAsset : BaseAsset { public PlantAsset() : base("PLANTASSET", 5, "Welririx.AssetManagement.Plant.PlantServiceStatus") { } }
    public class PlantServiceStatus : ServiceStatusBase { public PlantServiceStatus() : base("PLANTSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Railway
{
    public class RailAsset : BaseAsset { public RailAsset() : base("RAILASSET", 6, "Welririx.AssetManagement.Railway.RailServiceStatus") { } }
    public class RailServiceStatus : ServiceStatusBase { public RailServiceStatus() : base("RAILSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Reservoir
{
    public class ReservoirAsset : BaseAsset { public ReservoirAsset() : base("RESERVOIRASSET", 7, "Welririx.AssetManagement.Reservoir.ReservoirServiceStatus") { } }
    public class ReservoirServiceStatus : ServiceStatusBase { public ReservoirServiceStatus() : base("RESERVOIRSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Roadway
{
    public class RoadwayAsset : BaseAsset { public RoadwayAsset() : base("ROADWAYASSET", 8, null) { } }
}

namespace Welririx.AssetManagement.Sewer
{
    public class SewerAsset : BaseAsset { public SewerAsset() : base("SEWERASSET", 9, "Welririx.AssetManagement.Sewer.SewerServiceStatus") { } }
    public class SewerServiceStatus : ServiceStatusBase { public SewerServiceStatus() : base("SEWERSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.SolidWaste
{
    public class WasteContainerAsset : BaseAsset { public WasteContainerAsset() : base("WASTECONTAINERASSET", 10, "Welririx.AssetManagement.SolidWaste.WasteContainerServiceStatus") { } }
    public class WasteContainerServiceStatus : ServiceStatusBase { public WasteContainerServiceStatus() : base("WASTECONTAINERSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Storm
{
    public class StormAsset : BaseAsset { public StormAsset() : base("STORMASSET", 11, "Welririx.AssetManagement.Storm.StormServiceStatus") { } }
    public class StormServiceStatus : ServiceStatusBase { public StormServiceStatus() : base("STORMSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Street
{
    public class StreetAsset : BaseAsset { public StreetAsset() : base("STREETASSET", 12, "Welririx.AssetManagement.Street.StreetServiceStatus") { } }
    public class StreetServiceStatus : ServiceStatusBase { public StreetServiceStatus() : base("STREETSERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.UsageArea
{
    public class UsageAreaAsset : BaseAsset { public UsageAreaAsset() : base("USAGEAREAASSET", 13, "Welririx.AssetManagement.UsageArea.UsageAreaServiceStatus") { } }
    public class UsageAreaServiceStatus : ServiceStatusBase { public UsageAreaServiceStatus() : base("USAGEAREASERVICESTATUS") { } }
}

namespace Welririx.AssetManagement.Water
{
    public class WaterAsset : BaseAsset { public WaterAsset() : base("WATERASSET", 14, "Welririx.AssetManagement.Water.WaterServiceStatus") { } }
    public class WaterServiceStatus : ServiceStatusBase { public WaterServiceStatus() : base("WATERSERVICESTATUS") { } }
}
