/*
 * When an inbound item master message marks an item DELETED, gives the matching part catalog
 * record the next deletion number and saves it. This runs at step 3000, after the default mapping.
 * It reads ItemStatus from the source and queries the highest Deleted value stored for the same
 * part number. It then writes that value plus one to IsDeleted and calls Update.
 */
using System;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;
using Core = Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Logging;
using System.Xml.XPath;

using Welririx.Inventory;
using System.Data;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory
{
    [DataFormatter("ItemMaster", "Sync")]
    public class SyncItemMasterDataFormatter : ComponentDataFormatterBase 
    {

        public override void AfterMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties)
        {
            if (CheckStepId("3000", extendedProperties))
            {
                XPathNavigator navigator = source.CreateNavigator();

                // ItemStatus is compared case-insensitively. If there is no ItemStatus child,
                // MoveToChild fails and the whole block is skipped.
                if (navigator != null
                    && navigator.MoveToChild("ItemStatus", navigator.NamespaceURI)
                    && String.Compare(navigator.Value.ToUpper(), "DELETED") == 0
                    && target is IPartCatalog)
                {
                    IPartCatalog partCatalog = (IPartCatalog)target;
                    String sprocCall = "";
                    DataSet dataset;
                    short IMdeleted = 0;

                    // Single quotes in the part number are doubled to stay inside the SQL string
                    // literal, and a null part number is queried as an empty one. Example: stored
                    // Deleted values of 0 and 2 give a MaxDeleted of 3.
                    sprocCall = "select max(Deleted)+1 MaxDeleted from Inventory.PRTCAT where PRTNO = '" + (partCatalog.PartNumber ?? "").Replace("'", "''") + "'";
                    DataServices.ExecSQL(partCatalog.GetProvider(), sprocCall, null, out dataset);
                    if (dataset != null && dataset.Tables.Count > 0 && dataset.Tables[0].Rows.Count > 0)
                    {
                        // With no rows, or only NULL Deleted values, MAX returns NULL and this is
                        // the first marker, 1.
                        object maxDeleted = dataset.Tables[0].Rows[0]["MaxDeleted"];
                        // short.Parse throws OverflowException if the next number exceeds 32767.
                        IMdeleted = maxDeleted == DBNull.Value ? (short)1 : short.Parse(maxDeleted.ToString());
                        partCatalog.IsDeleted = IMdeleted;
                    }
                    // Update runs even when the query returns no table or row, and then IsDeleted
                    // keeps its mapped value.
                    partCatalog.Update();
                }
            }
        }

    }
}
