using Welririx.AssetManagement;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using System;
using System.Xml;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// Inbound "Process" formatter for InspectionOrder: loads or adds the order named by the
    /// DocumentID and hands it on as the target.
    /// </summary>
    [DataFormatter("InspectionOrder", "Process", Direction = MessageDirection.Inbound)]
    public class ProcessInboundInspectionOrderDataFormatter : ComponentDataFormatterBase 
    {
        /// <summary>
        /// The pre mapping source method
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        /// <param name="target">The target</param>
        public override void BeforeMapDocumentFrom(Welririx.Core.Messaging.Processing.IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target)
        {
            // Target can only be of type an asset inspection, so check for null while doing the cast.
            var assetInspection = target as Welririx.AssetManagement.IAssetInspection;            
            if (assetInspection != null)
            {
                XPathNavigator documentIDNode = source.SelectSingleNode("//InspectionOrderHeader/DocumentID/ID/text()");
                // A missing DocumentID node is treated the same as an empty one.
                string inspectionOrderId = documentIDNode != null ? documentIDNode.Value : "";

                if (string.IsNullOrWhiteSpace(inspectionOrderId))
                {
                    throw new ArgumentNullException("//InspectionOrderHeader/DocumentID/ID/text()", "DocumentID cannot be empty.");
                }

                // DocumentID is expected as "AssetType-InspectionNumber", for example "3-1045"
                // gives type 3 and key 1045. Parts after the second dash are ignored.
                string[] inspectionOrderKeys = inspectionOrderId.Split(new char[] { '-' });
                if (inspectionOrderKeys.Length < 2)
                {
                    throw new ArgumentNullException("//InspectionOrderHeader/DocumentID/ID/text()", "DocumentId is not in the correct format (expected AssetType-InspectionNumber format)");
                }

                int assetType = Converter.CastToInt(inspectionOrderKeys[0]);
                int inspectionOrderKey = Converter.CastToInt(inspectionOrderKeys[1]);

                // The asset type chooses which inspection table the order is loaded from and
                // stored in.
                string inspectionOrderComponentMoniker = BaseClassUtil.GetAssetInspectionTableMoniker(assetType, "Source");

                // create an InspectionOrder object
                Welririx.Core.Business.IComponent inspectionOrder = Welririx.Core.ServerApplication.NewComponent(inspectionOrderComponentMoniker, Welririx.Core.Security.UserSecurityService.CurrentUser);
                inspectionOrder.PrimaryKey = inspectionOrderKey;

                Result result = inspectionOrder.LoadByKey();
                result.Assert();

                // create or retrieve the Asset object
                AddOrUpdateAsset(inspectionOrder, context, source);

                if (result.IsNoDataFound)
                {
                    // Add the new inspection order
                    result = inspectionOrder.Add();
                    result.Assert();

                    // After Add, the key assigned by the store is read back, and the order is
                    // reloaded so the target reflects the stored row.
                    inspectionOrderKey = Converter.CastToInt(inspectionOrder.PrimaryKey);

                    // load the added object, then set it to the target so that the generic code can update it later properly
                    inspectionOrder = Welririx.Core.ServerApplication.NewComponent(inspectionOrderComponentMoniker, Welririx.Core.Security.UserSecurityService.CurrentUser);
                    inspectionOrder.PrimaryKey = inspectionOrderKey;
                    result = inspectionOrder.LoadByKey();
                    result.Assert();
                }

                target = inspectionOrder;
            }            
        }

        /// <summary>
        /// Adds new asset or updates the asset property based on DocumentReference asset number
        /// </summary>
        /// <param name="component">The InspectionOrder component</param>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        private void AddOrUpdateAsset(Welririx.Core.Business.IComponent component, IProcessingContext context, XPathNavigator source)
        {
            XPathNavigator assetIdNode = source.SelectSingleNode("//DocumentReference/DocumentID/ID");

            int assetKey;
            // If the ID text does not parse, assetKey is 0, and the lookup below then fails with a
            // not-found error.
            int.TryParse(Convert.ToString(assetIdNode.TypedValue), out assetKey);

            //query DB for asset object, ensure that assetKey already exists
            IAsset targetAsset = ServerApplication.NewComponent<IAsset>();
            targetAsset.AssetKey = assetKey;
            Welririx.Core.Result result = targetAsset.LoadByKey();
            result.Assert();
            //asset does not exist throw new error
            if (result.IsNoDataFound)
            {
                throw new Exception(string.Format("Could not find an existing asset with asset key '{0}.", assetKey));
            }

            IAsset existingAsset = GetAsset(component);

            // An order may be linked to another asset, but only to one of the same asset type.
            if (existingAsset == null)
            {
                //no existing asset
                component.SetProperty("Asset", targetAsset);
            }
            //if existing asset but asset type different than document reference asset, throw new error
            else if (existingAsset.AssetType.AssetType != targetAsset.AssetType.AssetType)
            {
                throw new Exception(string.Format(
                    "Cannot change asset when the asset type is different. Existing Type='{0}' New Type='{1}'",
                    existingAsset.AssetType.AssetType,
                    targetAsset.AssetType.AssetType));
            }
            //if existing asset and asset keys are different update to correct asset key
            else if (existingAsset.AssetKey != targetAsset.AssetKey)
            {
                // Only the key of the current asset reference is changed; no other asset field is
                // copied.
                IAsset updatedAsset = component.GetProperty("Asset") as IAsset;

                updatedAsset.AssetKey = targetAsset.AssetKey;
            }
        }

        /// <summary>
        /// Gets asset for inspection order
        /// </summary>
        /// <param name="component">The InspectionOrder component</param>
        /// <returns>Asset component</returns>
        private IAsset GetAsset(Welririx.Core.Business.IComponent component)
        {
            IAsset asset = component.GetProperty("Asset") as IAsset;
            // A null-record or empty asset counts as no asset, so a new link can be set.
            if (asset != null && asset.IsNullRecOrEmpty)
            {
                asset = null;
            }
            
            return asset;
        }
    }
}
