/*
 * Supplies a transaction time when an inbound receive delivery has no actual delivery time, before
 * the value is mapped to TransactionDateTime.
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
	/// Formatter for ReceiveDelivery transaction record
	/// </summary>
    [FieldFormatter("ReceiveDelivery", "Sync")]
    public class SyncReceiveDeliveryFieldFormatter : ComponentFieldFormatterBase
    {
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {

            cancelMapping = false;

            if (translation.Target.Equals("TransactionDateTime")
                && translation.Source.Equals("//ReceiveDeliveryHeader/ActualDeliveryDateTime"))
            {
                // A null, empty or whitespace-only value is replaced by the current UTC time,
                // formatted by DateTime.ToString in the current culture. Any other value is kept,
                // and the mapping is never cancelled.
                if (value == null || string.IsNullOrEmpty(value.ToString().Trim()))
                {
                    value = DateTime.Now.ToUniversalTime().ToString();
                }
            }
        }
    }
}
