/*
 * Prepares requisition data before it is written to an outbound XML message. At step 4000 a line
 * item is mapped only when its status is Objected_65_A, its request type is Issue_80_P and it has
 * no external line number. Such a line is then marked PENDING. At step 3000 a requisition's line
 * items are reloaded in ascending LineItem order.
 */
using System.Xml;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;
using Core = Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Logging;
using System.Xml.XPath;

using Welririx.Inventory.MaterialsManagement; 


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory.MaterialsManagement
{
    [DataFormatter("Requisition", "Process")]
    public class ProcessRequisitionDataFormatter : ComponentDataFormatterBase 
    {
        public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            if (CheckStepId("4000", extendedProperties) && source is ILineItemSingle)
            {
                ILineItemSingle requisitionLineItem = (ILineItemSingle)source;

                // These checks can only set cancelMapping to true, so a line is mapped only if it
                // passes all three.
                if (requisitionLineItem.Status != RequisitionStatus.Objected_65_A)
                {
                    cancelMapping = true;
                }
                if (requisitionLineItem.RequestType != RequisitionRequestType.Issue_80_P)
                {
                    cancelMapping = true;
                }
                if (!string.IsNullOrEmpty(requisitionLineItem.ExternalLineNumber))
                {
                    cancelMapping = true;
                }

                if (!cancelMapping)
                {
                    // This runs only for lines that will be mapped, so an existing external line
                    // number is never overwritten.
                    SetRequisitionLineItemExternalLineItemValue(requisitionLineItem, "PENDING");
                }         
            }

            if (CheckStepId("3000", extendedProperties) && source is IRequisition)
            {
                IRequisition requisition = (IRequisition)source;
                // The order is set before Load so that the loaded lines come back sorted by
                // LineItem.
                Welririx.Core.Result result = requisition.LineItems.SetOrderBy("LineItem", OrderByDirection.Ascending);
                result += (requisition.LineItems as IReadOnlyComponent).Load();
            }
        }
    }
}
