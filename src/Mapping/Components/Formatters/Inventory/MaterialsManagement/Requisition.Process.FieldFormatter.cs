/*
 * Changes outbound values for the Requisition Process message before each field is written. Three
 * independent checks run in order, so one translation can match more than one. The
 * accountingEntity attribute gets the configured id, budget codes are reshaped, and AddressLine
 * has AddressLine2 appended.
 */
using System;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Processing;
using Welririx.Inventory.MaterialsManagement;
using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory.MaterialsManagement
{
    [FieldFormatter("Requisition", "Process")]
    public class ProcessRequisitionFieldFormatter : ComponentFieldFormatterBase
    {
        public override void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            // The mapped value is replaced outright by the configured accounting entity id.
            if (string.Compare(translation.Target, "@accountingEntity") == 0)
            {
                value = MessagingConfigurationFactory.Instance.GetAccountingEntityId();
            }
            if (translation.Source.EndsWith("BudgetNumber.Code"))
            {
                // Joins the two parts of the budget code with a hyphen, e.g. "100@200@" becomes
                // "100-200". Without an "@" the value is left as it is.
                int indexOfAccountingUnit = value.IndexOf("@");
                if (indexOfAccountingUnit >= 0)
                {
                    string first = value.Substring(0, indexOfAccountingUnit);
                    string second = value.Substring(indexOfAccountingUnit + 1).Replace("@", "");
                    value = first + "-" + second;
                }
            }
            // Appends the delivery contact's AddressLine2 with no separator. For example, "1 Main
            // St" and "Suite 2" give "1 Main StSuite 2". A source that is neither a requisition
            // nor a line item appends an empty string.
            if (String.Compare(translation.Target, "AddressLine") == 0)
            {
                string address2Value = "";
                if (source is IRequisition)
                {
                    address2Value = ((IRequisition)source).DeliveryContact.AddressLine2;
                }
                else if (source is ILineItemSingle)
                {
                    address2Value = ((ILineItemSingle)source).DeliveryContact.AddressLine2;
                }

                value = value + address2Value;
            }
        }
    }
}
