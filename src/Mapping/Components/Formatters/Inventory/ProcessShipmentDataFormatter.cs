/*
 * After an issue transaction is written as a SerializedLot element, appends a Lot element to it.
 * That element holds LotIDs, which AddSerializedParts fills from the transaction number.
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
    [DataFormatter("Shipment", "Process")]
    public class ProcessShipmentDataFormatter : ComponentDataFormatterBase 
    {
        public override void AfterMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties)
        {


            // No step ID is checked here, unlike the receive delivery formatter, so this runs at
            // every step that maps an issue transaction to a SerializedLot element.
            if (String.Compare(target.Name, "SerializedLot") == 0
                && source is IIssueTransaction)
            {
                IIssueTransaction issueTransaction = (IIssueTransaction)source;
                XmlElement lot = target.OwnerDocument.CreateElement("Lot");
                XmlElement lotIDs = target.OwnerDocument.CreateElement("LotIDs");

                AddSerializedParts(ref lotIDs, issueTransaction.TransactionNumber, target.OwnerDocument, issueTransaction.GetProvider());

                lot.AppendChild(lotIDs);

                target.AppendChild(lot);
            }
        }
    }
}
