using Welririx.AssetManagement;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// Outbound Sync for InspectionOrder: the service-side inspection record is loaded and used as
    /// the source.
    /// </summary>
    [DataFormatter("InspectionOrder", "Sync", Direction = MessageDirection.Outbound)]
    public class SyncOutboundInspectionOrderDataFormatter : ComponentDataFormatterBase 
    {
        /// <summary>
        ///  before mapping method used to load the object and set it as the source
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source object</param>
        /// <param name="target">The message to be sent to the third-party using this messaging engine</param>
        public override void BeforeMapDocumentTo(Welririx.Core.Messaging.Processing.IProcessingContext context, ref object source, ref XmlNode target)
        {
            // Source can only be of type an asset inspection, so check for null while doing the cast.
            var assetInspection = source as Welririx.AssetManagement.IAssetInspection;
            if (assetInspection != null)
            {
                // load the InspectionOrder object
                int inspectionOrderKey = assetInspection.InspectionNumber;
                string inspectionOrderComponentMoniker = BaseClassUtil.GetAssetInspectionTableMoniker(assetInspection.AssetType.AssetType, "Service");
                
                IComponent svcInspectionOrder = ServerApplication.NewComponent(inspectionOrderComponentMoniker, assetInspection.UserInfo);
                // The inspection number is the key for the load, and a failed load stops the
                // mapping.
                svcInspectionOrder.SetProperty("InspectionNumber", inspectionOrderKey);
                svcInspectionOrder.LoadByKey().Assert();

                source = svcInspectionOrder;
                // This uses the same "AssetType-InspectionNumber" form that the inbound formatter
                // splits. Variables.Add is called, so a second add in the same context may throw.
                context.Variables.Add("InspectionOrderDocumentID",
                    string.Format("{0}-{1}", assetInspection.AssetType.AssetType, inspectionOrderKey));
            }
        }
    }
}
