/*
 * At step 4000, before an inbound receive delivery message is mapped onto a receipt transaction,
 * collects the IDs under SerializedLot/Lot/LotIDs and stores them as the transaction's tracked
 * parts. Each ID is paired with the default date. The pairs are first gathered as two-item lists,
 * then copied into a two-column object array.
 */
using System;
using System.Collections;
using System.Linq;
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
    [DataFormatter("ReceiveDelivery", "Sync")]
    public class SyncReceiveDeliveryDataFormatter : ComponentDataFormatterBase 
    {
        public override void BeforeMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping)
        {

            cancelMapping = false;
            
            if (CheckStepId("4000", extendedProperties) && target is IReceiptTransaction)
            {
                IReceiptTransaction receiptTransaction = (IReceiptTransaction)target;

                ArrayList lotList = new ArrayList();
                ArrayList lot;
                String lotId;

                // The text()/.. step selects only ID elements that contain a text node, so empty
                // ID elements are skipped.
                XPathNodeIterator nodeIterator = source.Select("SerializedLot/Lot/LotIDs/ID/text()/..", context.NamespaceManager);

                foreach (XPathNavigator lotIDNav in nodeIterator)
                {
                    // InnerXml returns the element's content as markup, so escaped characters such
                    // as &amp; stay escaped.
                    lotId = lotIDNav.InnerXml;
                    lot = new ArrayList();
                    lot.Add(lotId);
                    // The second column is always NullDefault.DateTimeDefault, because no date is
                    // read from the message.
                    lot.Add(NullDefault.DateTimeDefault);

                    lotList.Add(lot);
                }

                // With no IDs, TrackedParts is left as it was. Example: IDs L1 and L2 give a 2 by
                // 2 array {{L1, default}, {L2, default}}.
                if (lotList.Count > 0)
                {
                    receiptTransaction.TrackedParts = new object[lotList.Count, 2];
                    for (int i = 0; i < lotList.Count; i++)
                    {
                        ((object[,])receiptTransaction.TrackedParts)[i, 0] = ((ArrayList)lotList[i])[0];
                        ((object[,])receiptTransaction.TrackedParts)[i, 1] = ((ArrayList)lotList[i])[1];
                    }
                }
            }
        }
    }
}
