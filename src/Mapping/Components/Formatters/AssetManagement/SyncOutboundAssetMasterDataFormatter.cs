using Welririx.AssetManagement;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// Outbound Sync for AssetMaster: the generic asset is replaced by the full concrete asset
    /// record before mapping.
    /// </summary>
    [DataFormatter("AssetMaster", "Sync", Direction = MessageDirection.Outbound)]
    public class SyncOutboundAssetMasterDataFormatter : ComponentDataFormatterBase
    {
        /// <summary>
        /// The pre mapping source method
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source object</param>
        /// <param name="target">The message to be sent to the third-party using this messaging engine</param>
        public override void BeforeMapDocumentTo(Welririx.Core.Messaging.Processing.IProcessingContext context, ref object source, ref XmlNode target)
        {
            // Source can only be of type an asset, so check for null while doing the cast.
            var asset = source as Welririx.AssetManagement.IAsset;
            if (asset != null)
            {
                // The asset type code chooses the concrete component, which is loaded with the
                // same key and user as the generic asset.
                string assetMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(asset.AssetType.AssetType);
                IComponent baseAsset = ServerApplication.NewComponent(assetMoniker, asset.UserInfo);
                
                baseAsset.PrimaryKey = asset.AssetKey;
                baseAsset.LoadByKey().Assert();
    
                source = baseAsset;
            }
        }
    }
}
