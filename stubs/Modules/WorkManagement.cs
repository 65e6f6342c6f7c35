// Stand-in for the suite's work management module (Welririx.WorkManagement): the members the
// messaging module calls, on plain components the in-memory store holds.
using System;
using Welririx.Core.Business;

namespace Welririx.WorkManagement
{
    public interface IWorkOrder : IComponent
    {
        string WorkOrderNumber { get; set; }
        DateTime ScheduledDateTime { get; set; }
        DateTime ScheduledFinish { get; set; }
        DateTime StartDateTime { get; set; }
        DateTime CompletedDateTime { get; set; }
        bool IsCompleted { get; set; }
        bool IsAssigned { get; set; }
    }

    public class WorkOrder : StandInComponent, IWorkOrder
    {
        public WorkOrder() : base("WORKORDER", "WorkOrderKey")
        {
        }

        public int WorkOrderKey { get => Get<int>(); set => Set(value); }
        public string WorkOrderNumber { get => Get<string>(); set => Set(value); }
        public DateTime ScheduledDateTime { get => Get<DateTime>(); set => Set(value); }
        public DateTime ScheduledFinish { get => Get<DateTime>(); set => Set(value); }
        public DateTime StartDateTime { get => Get<DateTime>(); set => Set(value); }
        public DateTime CompletedDateTime { get => Get<DateTime>(); set => Set(value); }
        public bool IsCompleted { get => Get<bool>(); set => Set(value); }
        public bool IsAssigned { get => Get<bool>(); set => Set(value); }
    }

    /// <summary>A cost booked on a work order, by its number.</summary>
    public interface ICost : IComponent
    {
        string WorkOrder { get; set; }
        decimal TotalCost { get; set; }
    }

    public abstract class Cost : StandInComponent, ICost
    {
        protected Cost(string table) : base(table, "CostKey")
        {
        }

        public int CostKey { get => Get<int>(); set => Set(value); }
        public string WorkOrder { get => Get<string>(); set => Set(value); }
        public decimal TotalCost { get => Get<decimal>(); set => Set(value); }
    }

    public interface ILaborCost : ICost
    {
        string Employee { get; set; }
    }

    public class LaborCost : Cost, ILaborCost
    {
        public LaborCost() : base("LABORCOST")
        {
        }

        public string Employee { get => Get<string>(); set => Set(value); }
    }

    public interface IExtraItemCost : ICost { }
    public interface IContractorCost : ICost { }
    public interface IFleetEquipmentCost : ICost { }
    public interface IMaterialCost : ICost { }
    public interface IPlantEquipmentCost : ICost { }
    public interface IToolCost : ICost { }
    public interface IVehicleCost : ICost { }

    public class ExtraItemCost : Cost, IExtraItemCost { public ExtraItemCost() : base("EXTRAITEMCOST") { } }
    public class ContractorCost : Cost, IContractorCost { public ContractorCost() : base("CONTRACTORCOST") { } }
    public class FleetEquipmentCost : Cost, IFleetEquipmentCost { public FleetEquipmentCost() : base("FLEETEQUIPMENTCOST") { } }
    public class MaterialCost : Cost, IMaterialCost { public MaterialCost() : base("MATERIALCOST") { } }
    public class PlantEquipmentCost : Cost, IPlantEquipmentCost { public PlantEquipmentCost() : base("PLANTEQUIPMENTCOST") { } }
    public class ToolCost : Cost, IToolCost { public ToolCost() : base("TOOLCOST") { } }
    public class VehicleCost : Cost, IVehicleCost { public VehicleCost() : base("VEHICLECOST") { } }

    public interface ILaborCostCollection : IComponentCollection { }
    public interface IExtraItemCostCollection : IComponentCollection { }
    public interface IContractorCostCollection : IComponentCollection { }
    public interface IFleetEquipmentCostCollection : IComponentCollection { }
    public interface IMaterialCostCollection : IComponentCollection { }
    public interface IPlantEquipmentCostCollection : IComponentCollection { }
    public interface IToolCostCollection : IComponentCollection { }
    public interface IVehicleCostCollection : IComponentCollection { }

    public class LaborCostCollection : StandInCollection<LaborCost>, ILaborCostCollection { }
    public class ExtraItemCostCollection : StandInCollection<ExtraItemCost>, IExtraItemCostCollection { }
    public class ContractorCostCollection : StandInCollection<ContractorCost>, IContractorCostCollection { }
    public class FleetEquipmentCostCollection : StandInCollection<FleetEquipmentCost>, IFleetEquipmentCostCollection { }
    public class MaterialCostCollection : StandInCollection<MaterialCost>, IMaterialCostCollection { }
    public class PlantEquipmentCostCollection : StandInCollection<PlantEquipmentCost>, IPlantEquipmentCostCollection { }
    public class ToolCostCollection : StandInCollection<ToolCost>, IToolCostCollection { }
    public class VehicleCostCollection : StandInCollection<VehicleCost>, IVehicleCostCollection { }
}
