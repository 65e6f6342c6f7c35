/*
 * Supplies computed values for maintenance-order sync fields, choosing the computation by the
 * translation's source name and writing the result into the ref value. Two durations are worked
 * out in hours from pairs of work-order timestamps, and a status word is derived from completion
 * and assignment flags. An actual cost amount is summed by CalculateActualCostAmount, which loads
 * eight cost collections for the work order one after another, each only while every earlier load
 * succeeded, and adds their TotalCost values. A null component or failed load ends in an exception
 * rather than a partial total.
 */
using System;
using System.Xml;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using Welririx.WorkManagement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.WorkManagement
{
	/// <summary>
	/// Formats the WorkOrder fields for the MaintenanceOrders.Sync message.
	/// </summary>
	[FieldFormatter("MaintenanceOrder", "Sync")]
	public class SyncMaintenanceOrderFieldFormatter : ComponentFieldFormatterBase , IFieldFormatter
	{
        #region IFieldFormatter Members

        /// <summary>
        /// Each branch overwrites value only in its own case. For unmatched sources, or for
        /// durations whose timestamps are unset, value keeps what the caller passed in.
        /// cancelMapping is always false.
        /// </summary>
        public override void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref String value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            IWorkOrder workOrder = source as IWorkOrder;

            // translation.Source names the computation wanted; these comparisons are exact and
            // case-sensitive.
            if (translation.Source.Equals("EstimationDurationFormat"))
            {
                // Both ends must differ from the NullDefault DateTime sentinel; if either is
                // unset, no duration is produced.
                if((workOrder.ScheduledDateTime.Equals (Welririx.Core.Business.NullDefault.DateTimeDefault) == false ) &&
                   (workOrder.ScheduledFinish.Equals(Welririx.Core.Business.NullDefault.DateTimeDefault) == false))
                {
                    System.TimeSpan duration = workOrder.ScheduledFinish.Subtract(workOrder.ScheduledDateTime);

                    // TotalHours is fractional, so 08:00 to 10:30 gives 2.5, and a finish before
                    // the start gives a negative number. Convert.ToString formats the double with
                    // the current culture.
                    value = Convert.ToString (duration.TotalHours);
                }

            }
            else if (translation.Source.Equals("ActualDurationFormat"))
            {
                // Same rule for the actual duration, measured from StartDateTime to
                // CompletedDateTime.
                if((workOrder.StartDateTime.Equals(Welririx.Core.Business.NullDefault.DateTimeDefault) == false ) &&
                   (workOrder.CompletedDateTime.Equals(Welririx.Core.Business.NullDefault.DateTimeDefault) == false))
                {
                    System.TimeSpan duration = workOrder.CompletedDateTime.Subtract( workOrder.StartDateTime);
                    value = Convert.ToString (duration.TotalHours);
                }
            }
            else if (translation.Source.Equals("ActualAmountFormat"))
            {
                // The helper assigns this out parameter itself before summing, so the initial
                // value is replaced.
                decimal totalCost = 0.00M;
                
                CalculateActualCostAmount (workOrder, out totalCost);
                // Fixed two decimals: a sum of 1234.5 becomes "1234.50", with the decimal
                // separator taken from the current culture.
                value = totalCost.ToString ("0.00");
            }
            else if (translation.Source.Equals("StatusCodeFormat"))
            {
                
                // Completion is checked first, so a work order that is both completed and assigned
                // reports "Closed"; when neither flag is set the status is "Open".
                if (workOrder.IsCompleted)
                {
                    value = "Closed";

                }
                else if (workOrder.IsAssigned)
                {
                    value = "Released";
                    
                }
                else
                {
                    value = "Open";
                }   

            }
                
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Sums TotalCost over extra item, contractor, fleet equipment, labor, material, plant
        /// equipment, tool and vehicle costs whose WorkOrder field equals the order's
        /// WorkOrderNumber. Every stage follows one pattern: create the collection under the
        /// order's user, throw FormatterException if it is null, load it with a single equality
        /// filter, fold the load outcome into result, and add the rows only on success. Whenever
        /// this method returns, result is successful.
        /// </summary>
        protected Welririx.Core.Result CalculateActualCostAmount(IWorkOrder workOrder, out decimal totalCost)
        {
            IExtraItemCostCollection extraItemCosts = (IExtraItemCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.ExtraItemCostCollection", workOrder.UserInfo);

            Result result = Result.Success;

            totalCost = 0.00M;

            if (extraItemCosts != null)
            {
                DBOperativeCollection dataOptions = new DBOperativeCollection();

                // Filters on the cost row's WorkOrder field equal to this order's number; each
                // stage builds its own option collection with the matching entity path.
                dataOptions.Add(new IDOperativeByCommonID("WorkManagement", "ExtraItemCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                // The load outcome is folded into result with +=, and each later stage runs only
                // while result.IsSuccess holds.
                result += extraItemCosts.Load(null, dataOptions);

                if (result.IsSuccess)
                {
                    foreach (IExtraItemCost extraItmCost in extraItemCosts)
                    {
                        totalCost = totalCost + extraItmCost.TotalCost;
                    }
                }
            }
            else
            {
                // A null component stops the whole calculation with FormatterException, so no
                // partial total reaches the caller.
                throw new FormatterException("Can't get new ExtraItemCostCollection component");
            }

            // Each following stage is gated on the combined result so far, giving a fixed order:
            // extra items, contractors, fleet, labor, material, plant, tools, vehicles.
            if (result.IsSuccess)
            {
                IContractorCostCollection contractorCosts = (IContractorCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.ContractorCostCollection", workOrder.UserInfo);

                if (contractorCosts != null)
                {
                    DBOperativeCollection dataOptions1 = new DBOperativeCollection();

                    dataOptions1.Add(new IDOperativeByCommonID("WorkManagement", "ContractorCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += contractorCosts.Load(null, dataOptions1);

                    if (result.IsSuccess)
                    {
                        foreach (IContractorCost contructorCost in contractorCosts)
                        {
                            totalCost = totalCost + contructorCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new ContractorCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                IFleetEquipmentCostCollection fleetEquipmentCosts = (IFleetEquipmentCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.FleetEquipmentCostCollection", workOrder.UserInfo);

                if (fleetEquipmentCosts != null)
                {
                    DBOperativeCollection dataOptions2 = new DBOperativeCollection();

                    dataOptions2.Add(new IDOperativeByCommonID("WorkManagement", "FleetEquipmentCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += fleetEquipmentCosts.Load(null, dataOptions2);

                    if (result.IsSuccess)
                    {
                        foreach (IFleetEquipmentCost fleetEquipmentCost in fleetEquipmentCosts)
                        {
                            totalCost = totalCost + fleetEquipmentCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new FleetEquipmentCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                ILaborCostCollection laborCosts = (ILaborCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.LaborCostCollection", workOrder.UserInfo);

                if (laborCosts != null)
                {
                    DBOperativeCollection dataOptions3 = new DBOperativeCollection();

                    dataOptions3.Add(new IDOperativeByCommonID("WorkManagement", "LaborCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += laborCosts.Load(null, dataOptions3);

                    if (result.IsSuccess)
                    {
                        foreach (ILaborCost laborCost in laborCosts)
                        {
                            totalCost = totalCost + laborCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new LaborCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                IMaterialCostCollection materialCosts = (IMaterialCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.MaterialCostCollection", workOrder.UserInfo);

                if (materialCosts != null)
                {
                    DBOperativeCollection dataOptions4 = new DBOperativeCollection();

                    dataOptions4.Add(new IDOperativeByCommonID("WorkManagement", "MaterialCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += materialCosts.Load(null, dataOptions4);

                    if (result.IsSuccess)
                    {
                        foreach (IMaterialCost materialCost in materialCosts)
                        {
                            totalCost = totalCost + materialCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new MaterialCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                IPlantEquipmentCostCollection plantEquipmentCosts = (IPlantEquipmentCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.PlantEquipmentCostCollection", workOrder.UserInfo);

                if (plantEquipmentCosts != null)
                {
                    DBOperativeCollection dataOptions5 = new DBOperativeCollection();

                    dataOptions5.Add(new IDOperativeByCommonID("WorkManagement", "PlantEquipmentCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += plantEquipmentCosts.Load(null, dataOptions5);

                    if (result.IsSuccess)
                    {
                        foreach (IPlantEquipmentCost plantEquipmentCost in plantEquipmentCosts)
                        {
                            totalCost = totalCost + plantEquipmentCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new PlantEquipmentCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                IToolCostCollection toolCosts = (IToolCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.ToolCostCollection", workOrder.UserInfo);

                if (toolCosts != null)
                {
                    DBOperativeCollection dataOptions6 = new DBOperativeCollection();

                    dataOptions6.Add(new IDOperativeByCommonID("WorkManagement", "ToolCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += toolCosts.Load(null, dataOptions6);

                    if (result.IsSuccess)
                    {
                        foreach (IToolCost toolCost in toolCosts)
                        {
                            totalCost = totalCost + toolCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new ToolCostCollection component");
                }
            }

            if (result.IsSuccess)
            {
                IVehicleCostCollection vehicleCosts = (IVehicleCostCollection)ServerApplication.NewComponent("Welririx.WorkManagement.VehicleCostCollection", workOrder.UserInfo);

                if (vehicleCosts != null)
                {
                    DBOperativeCollection dataOptions7 = new DBOperativeCollection();

                    dataOptions7.Add(new IDOperativeByCommonID("WorkManagement", "VehicleCost.WorkOrder", Welririx.Core.Data.ComparisonOperator.Equals, workOrder.WorkOrderNumber));

                    result += vehicleCosts.Load(null, dataOptions7);

                    if (result.IsSuccess)
                    {
                        foreach (IVehicleCost vehicleCost in vehicleCosts)
                        {
                            totalCost = totalCost + vehicleCost.TotalCost;
                        }
                    }
                }
                else
                {
                    throw new FormatterException("Can't get new VehicleCostCollection component");
                }
            }

            // A failed load anywhere ends here with System.FormatException, so BeforeMapTo never
            // writes a partial amount into value.
            if (!result.IsSuccess)
            {
                throw new System.FormatException("Error trying to calculate the total cost amount for work order");
            }

            // Reached only on success, so the returned Result is always successful; BeforeMapTo
            // ignores it and uses totalCost.
            return result;
        }
        #endregion
    }
}
