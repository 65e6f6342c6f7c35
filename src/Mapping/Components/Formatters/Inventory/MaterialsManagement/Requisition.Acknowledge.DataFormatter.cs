/*
 * Handles an inbound Requisition Acknowledge message at step "5000". It cancels the normal mapping
 * and instead updates the pending line items of the original requisition. The requisition key is
 * cut from the original BODID, the external requisition id and line numbers come from the
 * requisition in the message, and the response expression picks the path. A "REJECTED" response
 * sends an empty value to every pending line. Otherwise each pending line, taken in LineItem
 * order, gets the external id and the line number at the same position. A load failure, a count
 * mismatch or a failed update throws a FormatException.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Data;
using Welririx.Inventory.MaterialsManagement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory.MaterialsManagement
{
    [DataFormatter("Requisition", "Acknowledge")]
    public class AcknowledgeRequisitionDataFormatter : ComponentDataFormatterBase
    {
        public override void BeforeMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            if (CheckStepId("5000", extendedProperties) && (target is IRequisition))
            {
                // Set before any parsing, so the default mapping is skipped even when this step
                // throws.
                cancelMapping = true;
                XPathNavigator acknowledgeNav = source.CreateNavigator();
                int originalReqKey = 0;
                // Expects source to be a direct child of the BOD, because Acknowledge is reached
                // as a sibling through the parent.
                acknowledgeNav.MoveToParent(); // Move to BOD
                acknowledgeNav.MoveToChild("Acknowledge", acknowledgeNav.NamespaceURI);
                string content;
                if (GetXmlValue(acknowledgeNav, out content, "OriginalApplicationArea", "BODID"))
                {
                    // Finds the fourth and fifth colons and takes the text between them. For
                    // example, "a:b:c:d:42:e" yields "42". The BODID therefore needs at least five
                    // colons.
                    int indexId = content.IndexOf(':');
                    indexId = content.IndexOf(':', indexId + 1);
                    indexId = content.IndexOf(':', indexId + 1);
                    indexId = content.IndexOf(':', indexId + 1);

                    int indexId2 = content.IndexOf(':', indexId + 1);
                    string reqkey = content.Substring(indexId + 1, indexId2 - indexId - 1);
                    originalReqKey = Converter.CastToInt(reqkey);
                }
                else
                {
                    throw new FormatException("Could not find original Requisition Key from AcknowledgeRequisition bod");
                }
                string expression;

                // The return value is ignored; expression is compared to "REJECTED" further down.
                GetXmlValue(acknowledgeNav, out expression, "ResponseCriteria", "ResponseExpression");
                // Get the external req id  and line numbers
                XPathNavigator processIdent = source.CreateNavigator();
                // Holds the external line numbers in document order; the update pairs them with
                // loaded lines by position.
                List<int> processLines = new List<int>();
                string ln;
                string processIdVal;
                GetXmlValue(processIdent, out processIdVal, "RequisitionHeader", "DocumentID", "ID");

                //Move into first requisition line id
                if (processIdent.MoveToChild("RequisitionLine", processIdent.NamespaceURI))
                {
                    // The first RequisitionLine is read before MoveToNext, so every sibling line,
                    // the first included, is added.
                    do
                    {
                        GetXmlValue(processIdent, out ln, "LineNumber");
                        processLines.Add(Converter.CastToInt(ln));
                    }
                    while (processIdent.MoveToNext("RequisitionLine", processIdent.NamespaceURI));
                }
                //Now update linnumber info
                ILineItemSingleCollection reqLines = (ILineItemSingleCollection)ServerApplication.NewComponent("Welririx.Inventory.MaterialsManagement.LineItemSingleCollection", ((IComponent)target).UserInfo);
                DBOperativeCollection criteria = new DBOperativeCollection();
                DBOperativeCollection order = new DBOperativeCollection();

                string prefix = "Inventory.MaterialsManagement";
                // Selects only this requisition's lines that are still marked PENDING, have no
                // external requisition id yet and match the given request type and status.
                criteria.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.Requisition.RequisitionKey", ComparisonOperator.Equal, originalReqKey));
                criteria.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.ExternalLineNumber", ComparisonOperator.Like, "PENDING"));
                //Check other requirements to make sure that we are updating the right fields
                criteria.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.ExternalRequisitionId", ComparisonOperator.IsNull));
                criteria.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.RequestType", ComparisonOperator.Equal, "P"));
                criteria.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.Status", ComparisonOperator.Equal, "A"));
                // Ascending LineItem order sets the position each loaded line has when it is
                // paired with processLines.
                order.Add(new IDOperativeByCommonID(prefix, "LineItemSingle.LineItem", OrderByDirection.Ascending));

                Result retVal = ((IComponentCollection)reqLines).Load(null, criteria, order, true, true, Data.Mapping.MappingScope.View);

                if (retVal.IsSuccess)
                {
                    // ToUpper makes the match case-insensitive, so "Rejected" takes the same path.
                    if (String.Compare(expression.ToUpper(), "REJECTED") == 0)
                    {
                        foreach (ILineItemSingle item in reqLines)
                        {
                            SetRequisitionLineItemExternalLineItemValue(item, "");
                        }
                    }
                    else
                    {
                        // Pairing by position only works when both lists are the same length, so a
                        // mismatch throws before any line is changed.
                        if (reqLines.Count != processLines.Count)
                        {
                            throw new FormatException("Number of Line Items returned from external Requisition " + processIdVal + " does not match the number of Line Items stored for Welririx8 Requisition " + originalReqKey);
                        }
                        int counter = 0;
                        foreach (ILineItemSingle item in reqLines)
                        {
                            item.ExternalRequisitionId = processIdVal;
                            item.ExternalLineNumber = processLines[counter].ToString();
                            // Results are combined with +=, so every line is updated first and any
                            // failure makes the check below throw.
                            retVal += item.Update();
                            counter++;
                        }
                        if (!retVal.IsSuccess)
                        {
                            throw new FormatException("Could not update Line Items for Welririx8 Requisition " + originalReqKey);
                        }
                    }
                }
                else
                {
                    throw new FormatException("Could not load Line Items for Welririx8 Requisition " + originalReqKey);
                }
            }
        }
    }
}
