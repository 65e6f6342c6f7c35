/*
 * Adds lot data to an outbound receive delivery. At step 5000, after a return-from-issue
 * transaction is written as a ReceiveDeliveryItem element, it appends a Lot element. That element
 * holds LotIDs, which AddSerializedParts fills from the transaction number. Other elements, steps
 * and source types are left as mapped.
 */
using System.Xml;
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
    [DataFormatter("ReceiveDelivery", "Process")]
    public class ProcessReceiveDeliveryDataFormatter : ComponentDataFormatterBase 
    {
        public override void AfterMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties)
        {

            if (CheckStepId("5000", extendedProperties) && String.Compare(target.Name, "ReceiveDeliveryItem") == 0
                && source is IReturnFromIssueTransaction)
            {
                IReturnFromIssueTransaction returnFromIssueTransaction = (IReturnFromIssueTransaction)source;
                // Both elements come from the target's own document so they can be appended to it.
                // LotIDs is filled before it is attached.
                XmlElement lot = target.OwnerDocument.CreateElement("Lot");
                XmlElement lotIDs = target.OwnerDocument.CreateElement("LotIDs");

                AddSerializedParts(ref lotIDs, returnFromIssueTransaction.TransactionNumber, target.OwnerDocument, returnFromIssueTransaction.GetProvider());

                lot.AppendChild(lotIDs);

                // Lot is added after all the children the default mapping already wrote.
                target.AppendChild(lot);
            }
        }
    }
}
