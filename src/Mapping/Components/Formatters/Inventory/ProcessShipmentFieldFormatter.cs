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
	/// Formatter for Shipment transaction record
	/// </summary>
    [FieldFormatter("Shipment", "Process")]
    public class ProcessShipmentFieldFormatter : ComponentFieldFormatterBase
    {
    }
}
