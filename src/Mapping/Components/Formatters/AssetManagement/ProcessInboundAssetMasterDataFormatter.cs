using Welririx.AssetManagement;
using Welririx.AssetManagement.Building;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using System;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// Inbound "Process" formatter for AssetMaster: finds or creates the concrete asset, applies
    /// user-area values to it, then replaces the mapping target with that asset.
    /// </summary>
    [DataFormatter("AssetMaster", "Process", Direction = MessageDirection.Inbound)]
    public class ProcessInboundAssetMasterDataFormatter : ComponentDataFormatterBase
    {
        /// <summary>
        /// The pre mapping source method
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        /// <param name="target">The target</param>
        public override void BeforeMapDocumentFrom(Welririx.Core.Messaging.Processing.IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target)
        {
            // Target can only be of type an asset, so check for null while doing the cast.
            var asset = target as Welririx.AssetManagement.IAsset;
            if(asset != null)
            {
                IBaseAsset baseAsset = null;
                // The key lookup decides between creating a new asset and updating the one already
                // stored.
                Result result = asset.LoadByKey();
                result.Assert();
                // Only on a miss is the asset type read from the user area, so a new asset can be
                // created with the right moniker.
                if(result.IsNoDataFound)
                {
                    // could not find - add a new one
                    // Load the userarea for the Assettype
                    var assetType = AssetUtilities.GetAssetTypeFromUserArea(context, source, "AssetType");

                    // Create the Asset object (BaseAsset)
                    baseAsset = ServerApplication.NewComponent(
                        BaseClassUtil.GetAssetMonikerFromTypeCode(assetType.AssetType), 
                        assetType.UserInfo) as IBaseAsset;

                    // Save the DocumentID into the Asset
                    SetChildIfExists(context, source, "ID", x => baseAsset.ID = x);
                    // ID and ID2 are set before Add so the new record is stored with them from the
                    // start.
                    SetChildIfExists(context, source, "ID2", x => baseAsset.ID2 = x);

                    // Add the new asset
                    baseAsset.Add().Assert();
                }
                else
                {
                    // Get the existing asset (BaseAsset)
                    baseAsset = asset.Detail;
                }

                // ID is written to both the base asset and its inner asset, because the update
                // below would otherwise put the stored id back.
                SetChildIfExists(context, source, "ID", x => baseAsset.ID = x);
                SetChildIfExists(context, source, "ID", x => baseAsset.Asset.ID = x);

                // Updating the base asset and the asset overrides the id to set it back.
                baseAsset.Asset.Update().Assert();

                // Set the extended properties
                SetChildIfExists(context, source, "Parcel", x => { var parcel = ServerApplication.NewComponent<Welririx.Property.IParcel>();
                                                                   // The parcel is looked up by its ParcelID, and a
                                                                   // failed load stops the mapping before the parcel is
                                                                   // attached.
                                                                   parcel.ParcelID = x;
                                                                   parcel.LoadByID().Assert();
                                                                   baseAsset.Asset.Parcel = parcel;});
                SetChildIfExists(context, source, "ID2", x => baseAsset.ID2 = x);
                // Each linked asset is set by key only, and only when its user-area entry has a
                // value or is present.
                SetChildIfExists(context, source, "Complex", x => baseAsset.Asset.Complex.AssetKey = x);
                SetChildIfExists(context, source, "Intersection", x => baseAsset.Asset.Intersection.AssetKey = x);
                SetChildIfExists(context, source, "MainLine", x => baseAsset.Asset.MainLine.AssetKey = x);
                SetChildIfExists(context, source, "RailSegment", x => baseAsset.Asset.RailSegment.AssetKey = x);
                SetChildIfExists(context, source, "StreetSegment", x => baseAsset.Asset.StreetSegment.AssetKey = x);
                SetChildIfExists(context, source, "Site", x => baseAsset.Asset.Site.AssetKey = x);
                SetChildIfExists(context, source, "UsageArea", x => baseAsset.Asset.UsageArea.AssetKey = x);
                SetChildIfExists(context, source, "RailCrossing", x => baseAsset.Asset.RailCrossing.AssetKey = x);
                // UnitIDType and UnitID2Type are each written to their own field.
                SetChildIfExists(context, source, "UnitIDType", x => baseAsset.Asset.UnitIDType = AssetUtilities.GetAssetTypeFromDescription(x));
                SetChildIfExists(context, source, "UnitID2Type", x => baseAsset.Asset.UnitID2Type = AssetUtilities.GetAssetTypeFromDescription(x));
                SetChildIfExists(context, source, "BuildingFloor", x =>
                {
                    // The floor is found by the Site key and FloorID, so Site has to be applied
                    // before this step.
                    IBuildingFloor buildingFloor = ServerApplication.NewComponent<IBuildingFloor>();
                    buildingFloor.Load<IBuildingFloor>(
                        t => t.Building.AssetKey == baseAsset.Asset.Site.AssetKey && t.FloorID == x)
                        .Assert();
                    baseAsset.Asset.BuildingFloor.FloorDetailKey = buildingFloor.FloorDetailKey;
                });
                SetChildIfExists(context, source, "BuildingRoom", x =>
                {
                    // The room is found by the Site key and RoomID, the same way as the floor.
                    IBuildingRoom buildingRoom = ServerApplication.NewComponent<IBuildingRoom>();
                    buildingRoom.Load<IBuildingRoom>(
                        t => t.Building.AssetKey == baseAsset.Asset.Site.AssetKey && t.RoomID == x)
                        .Assert();
                    baseAsset.Asset.BuildingRoom.RoomDetailKey = buildingRoom.RoomDetailKey;
                });
                // Update base asset and asset
                baseAsset.Asset.Update().Assert();                
                // The inner asset is saved first and then the base asset, so both hold the values
                // applied above.
                baseAsset.Update().Assert();
                // Switch the target to the BaseAsset so that the generic updating code can be called.
                // Otherwise the generic code can't update the right object
                target = (object)baseAsset;
            }           
        }

        /// <summary>
        /// Set existing Element
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        /// <param name="key">The key</param>
        /// <param name="apply">Applying delegate if the key exist</param>
        private void SetChildIfExists(Welririx.Core.Messaging.Processing.IProcessingContext context, XPathNavigator source, string key, Action<string> apply)
        {
            // Query if the element exists and if it contains a value
            NodeExistence existence;
            // Get the existing ID element            
            var value = Converter.CastToString(GetUserAreaValue(context, source, key, out existence));
            // A blank value is changed to the string null default before the check below.
            value = string.IsNullOrWhiteSpace(value) ? NullDefault.StringDefault : value;
            // The delegate runs when the value is non-blank, or when it is blank but the node
            // exists. An explicit empty element therefore still writes the null default.
            if (!string.IsNullOrWhiteSpace(value) ||
               (string.IsNullOrWhiteSpace(value) && existence == NodeExistence.Exists))
            {
                apply(value);
            }
        }

        /// <summary>
        /// Set existing Element
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        /// <param name="key">The key</param>
        /// <param name="apply">Applying delegate if the key exist</param>
        private void SetChildIfExists(Welririx.Core.Messaging.Processing.IProcessingContext context, XPathNavigator source, string key, Action<int> apply)
        {
            // Query if the element exists and if it contains a value
            NodeExistence existence;            
            // The integer form of the check above: values below 1 become the int null default.
            var value = Converter.CastToInt(GetUserAreaValue(context, source, key, out existence));
            value = value < 1 ? NullDefault.IntDefault : value;
            // A value of exactly 1 counts only when the node exists, because the test is "> 1".
            if (value > 1 ||
               (value <= 1 && existence == NodeExistence.Exists))
            {
                apply(value);
            }
        }

        /// <summary>
        /// Get user area value
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source</param>
        /// <param name="key">The key</param>
        /// <param name="existence">Does the key exist on the XML</param>
        /// <returns>The value as a string</returns>
        private string GetUserAreaValue(IProcessingContext context, XPathNavigator source, string key, out NodeExistence existence)
        {            
            // The key is inserted into the XPath without escaping, so a key containing a quote
            // would change the query.
            string xpath = string.Format("//UserArea/Property/NameValue[@name='{0}']/text()", key);
            existence = NodeCheckExistence.DetermineExistence(source, xpath);
            XPathNavigator nodeValue = source.SelectSingleNode(xpath);
            if (nodeValue != null)
            {
                // If no node is found, an empty string is returned and the caller relies on the
                // existence flag.
                return Convert.ToString(nodeValue.TypedValue);
            }
            return string.Empty;
        }
    }
}
