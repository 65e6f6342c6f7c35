/*
 * Shared helpers for component data formatters. An add-or-replace store of named values in the
 * processing context lets one mapping callback pass data to later ones. Navigator helpers read a
 * child path's text and restore the navigator's position. Other helpers find the current import or
 * export step among the extended properties. Two parameterised SQL helpers list a transaction's
 * serial numbers as ID elements and update a line item's external line number.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Welririx.Core.Messaging.Processing;
using System.Xml.XPath;
using System.Xml;
using Welririx.Core.Messaging;
using Welririx.Core.Data;
using Welririx.Inventory.MaterialsManagement;
using Welririx.Core.Extensions;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters
{
    public abstract class ComponentDataFormatterBase : DataFormatterBase
    {
        /// <summary>
        /// Appends one ID element for each distinct non-null serial number in the lot transactions
        /// of the given transaction number. Nothing is added when the query fails, finds no data or
        /// returns anything other than one table.
        /// </summary>
        protected void AddSerializedParts(ref XmlElement LotIDs, int transactionNumber, XmlDocument doc, CDBProvider provider)
        {
            var sql = "SELECT DISTINCT LOT.SERNO";
            sql += " FROM INVENTORY.PRTLTTN LOTTRN, INVENTORY.PRTLOT LOT";
            sql += " WHERE LOTTRN.STKLOTKEY = LOT.STKLOTKEY";
            sql += " AND LOTTRN.TRNNO = @transactionNumber";
            sql += " AND LOT.SERNO IS NOT NULL";

            var p = new DBParameterCollection();
            p.Add(new DBParameter("@transactionNumber", transactionNumber));

            System.Data.DataSet ds;
            // The transaction number is bound as a parameter rather than spliced into the SQL
            // text.
            var result = DataServices.ExecSQL(provider, sql, p, out ds);
            if (result.IsSuccess && !result.IsNoDataFound && ds.Tables.Count == 1)
            {
                foreach (System.Data.DataRow rs in ds.Tables[0].Rows)
                {
                    XmlElement id = doc.CreateElement("ID");
                    // Only the first column, SERNO, is read. Serials A1 and B2, for example,
                    // produce two ID children.
                    id.InnerText = rs[0].ToString();
                    LotIDs.AppendChild(id);
                }
            }
        }

        protected void SaveStateValue(IProcessingContext context, string id, object value)
        {
            // Checking first avoids calling Add for an id that is already stored, so a later save
            // overwrites the earlier value.
            if (context.Variables.ContainsKey(id))
            {
                context.Variables[id] = value;
            }
            else
            {
                context.Variables.Add(id, value);
            }
        }

        /// <summary>
        /// Reads through the indexer with no existence check, so callers rely on an earlier
        /// SaveStateValue for the same id.
        /// </summary>
        protected object GetStateValue(IProcessingContext context, string id)
        {
            return context.Variables[id];
        }

        /// <summary>
        /// Tries each alternate tag path in order and stops at the first that resolves, leaving
        /// that path's value in innerText. If none resolves, the result comes from the last path
        /// tried. An empty list returns true with empty text.
        /// </summary>
        protected bool GetXmlValueWithAlternate(XPathNavigator source, out string innerText, IList<string[]> alternates)
        {
            bool retValue = true;
            innerText = "";
            foreach (var tags in alternates)
            {
                retValue = GetXmlValue(source, out innerText, tags);
                if (retValue)
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Moves down one child per tag, in the navigator's own namespace, and reads Value only if
        /// every step succeeded. It then moves up once per successful step, so the navigator ends
        /// where it started. A missing tag does not stop the walk: later tags are tried from the
        /// node reached so far. Null or empty tags return true with empty text.
        /// </summary>
        protected bool GetXmlValue(XPathNavigator source, out string innerText, params string[] tags)
        {
            bool retValue = true;
            innerText = "";
            int moveBackParentNum = 0;
            if (tags != null && tags.Length > 0)
            {
                foreach (var tag in tags)
                {
                    if (!source.MoveToChild(tag, source.NamespaceURI))
                    {
                        retValue = false;
                    }
                    else
                    {
                        moveBackParentNum++;
                    }
                }
                if (retValue)
                {
                    innerText = source.Value;
                }
                for (var i = 0; i < moveBackParentNum; i++)
                {
                    if (!source.MoveToParent())
                    {
                        retValue = false;
                    }
                }
            }
            return retValue;
        }

        /// <summary>
        /// Same check, with the matched step discarded.
        /// </summary>
        protected bool CheckStepId(string stepId, object[] extendedProperties)
        {
            object step;
            return CheckStepId(stepId, extendedProperties, out step);
        }

        /// <summary>
        /// Export steps are checked before import steps. The result is true when the first step of
        /// either kind has the given id, compared ignoring case.
        /// </summary>
        protected bool CheckStepId(string stepId, object[] extendedProperties, out object step)
        {
            var retValue = false;
            step = GetExportStep(stepId, extendedProperties);
            retValue = step != null;
            if (!retValue)
            {
                step = GetImportStep(stepId, extendedProperties);
                retValue = step != null;
            }
            return retValue;
        }

        protected Processing.Components.MappingConfiguration.Export.Step GetExportStep(string stepId, object[] extendedProperties)
        {
            Processing.Components.MappingConfiguration.Export.Step retValue = null;
            // Only the first export Step in the array is considered, so a later export step with a
            // matching id is not found.
            var exportStep =  (from ep in extendedProperties
                        where ep is Processing.Components.MappingConfiguration.Export.Step
                        select ep as Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Step).FirstOrDefault();
            if (exportStep != null)
            {
                if (string.Compare(exportStep.Id, stepId, StringComparison.OrdinalIgnoreCase) == 0)
                    retValue = exportStep;
            }
            return retValue;
        }

        protected Processing.Components.MappingConfiguration.Import.Step GetImportStep(string stepId, object[] extendedProperties)
        {
            Processing.Components.MappingConfiguration.Import.Step retValue = null;
            var importStep = (from ep in extendedProperties
                              where ep is Processing.Components.MappingConfiguration.Import.Step
                              select ep as Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Step).FirstOrDefault();
            if (importStep != null)
            {
                if (string.Compare(importStep.Id, stepId, StringComparison.OrdinalIgnoreCase) == 0)
                    retValue = importStep;
            }
            return retValue;
        }

        /// <summary>
        /// Writes newValue into EXTLINENUMBER of the row keyed by this line item, using the line
        /// item's own provider. The database result is returned to the caller.
        /// </summary>
        protected Result SetRequisitionLineItemExternalLineItemValue(ILineItemSingle lineItem, string newValue)
        {
            var sql = "UPDATE Inventory_MaterialsManagement.LineItemSingle";
            sql += " SET EXTLINENUMBER = @newValue"; 
            sql += " WHERE lineitemsinglekey = @lineItemKey";

            var p = new DBParameterCollection();
            p.Add(new DBParameter("@newValue", newValue));
            p.Add(new DBParameter("@lineItemKey", lineItem.LineItemSingleKey));

            var result = DataServices.ExecSQLNonSelect(lineItem.GetProvider(), sql, p);
            return result;
        }
    }
}
