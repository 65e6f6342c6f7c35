/*
 * Translates the costing method code of an inbound item master message into a code the part
 * catalog accepts, before it is mapped to CostingMethod. Only the CostingMethod translation from
 * ItemValue/CostingMethodCode is touched. cancelMapping is never set, so the default mapping
 * always runs with the value as it stands after the switch.
 */
using System;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;
using Core = Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Logging;
using System.Xml.XPath;

using Welririx.Inventory;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory
{
	/// <summary>
	/// Formatter for SyncItemMaster part catalog record
	/// </summary>
    [FieldFormatter("ItemMaster", "Sync")]
    public class SyncItemMasterFieldFormatter : ComponentFieldFormatterBase
    {
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;


            if (translation.Target.Equals("CostingMethod")
                && translation.Source.Equals("ItemValue/CostingMethodCode")
                && target is IPartCatalog
                && value is string)
            {
                // The switch compares an upper-cased copy of the code. A code such as 'fifo'
                // therefore matches but passes on in its original case; only the average codes are
                // replaced.
                switch (value.ToString().ToUpper())
                {
                    case "FIFO":
                        {
                            break;
                        }
                    case "LIFO":
                        {
                            break;
                        }
                    case "MOVINGAVERAGE":
                        {
                            // MOVINGAVERAGE and AVERAGE both become AVG, so for example
                            // 'MovingAverage' is mapped as 'AVG'.
                            value = "AVG";
                            break;
                        }
                    case "AVERAGE":
                        {
                            value = "AVG";
                            break;
                        }
                    default:
                        {
                            // Empty or whitespace-only codes pass through unchanged. Any other
                            // unknown code, such as STANDARD, throws FormatException.
                            if (!string.IsNullOrWhiteSpace(value.ToString()))
                            {
                                throw new FormatException(value + " cannot be converted to an equivalent Welririx8 Costing Method");
                            }
                            break;
                        }
                }
            }
        }
    }
}
