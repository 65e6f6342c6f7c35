/*
 * Checks the ServiceStatus.Code field while importing AssetMaster Sync messages. An empty or
 * whitespace code stops the import with an exception. A non-empty code is still skipped when the
 * PRODUCTFAMILY that SyncAssetMasterDataFormatter saved in the context is roadway, which matches
 * that formatter's cancellation of the roadway service status object.
 */
using System;
using System.Xml.XPath;

using Welririx.AssetManagement;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// Custom field formatter for Asset Management to check the asset service status
    /// </summary>
    [FieldFormatter("AssetMaster", "Sync")]
    public class SyncAssetMasterFieldFormatter : ComponentFieldFormatterBase
    {
        #region IFieldFormatter Members
        public override void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            // The match on the target path is exact and case-sensitive. Every other translation
            // passes through with cancelMapping false.
            if (string.Compare(translation.Target, "ServiceStatus.Code") == 0)
            {
                if (!string.IsNullOrWhiteSpace(value.ToString()))
                {
                    var productFamily = context.Variables["PRODUCTFAMILY"] as string;
                    if (productFamily == "AssetManagement.Roadway")
                    {
                        cancelMapping = true;
                        return;
                    }
                }
                else
                {
                    throw new FormatException("Asset status is required.");
                }
            }
        }
        #endregion
    }
}
