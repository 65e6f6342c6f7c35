/*
 * Adjusts objects built while importing an AssetMaster Sync message so that generic asset and
 * service status targets become components of the asset's own family. AfterMapObjectFrom handles
 * an asset type mapped in an import step: it derives the asset moniker from the type code, creates
 * that component to learn its product family, and saves both in the processing context as MONIKER
 * and PRODUCTFAMILY. BeforeMapObjectFrom later reads those values. It swaps a generic service
 * status for the family-specific class, cancels it for roadway, or swaps a simple agency asset for
 * the moniker's component. The asset type must therefore be mapped before those targets.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.XPath;

using Welririx.AssetManagement;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;

using AssetMgtServiceStatus = Welririx.AssetManagement.AgencyDefined.IServiceStatus;
using ISimpleAgencyAsset = Welririx.AssetManagement.AgencyDefined.ISimpleAgencyAsset;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    /// <summary>
    /// The attribute pairs this formatter with the AssetMaster and Sync values.
    /// </summary>
    [DataFormatter("AssetMaster", "Sync")]
    public class SyncAssetMasterDataFormatter : ComponentDataFormatterBase
    {
        public override void AfterMapDocumentFrom(IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target)
        {
        }

        public override void AfterMapObjectFrom(IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target, object[] extendedProperties)
        {
            //Set Moniker and Product Family from Asset Type
            if (target is IAssetType)
            {
                // Acts only when the first extended property is an import Step. An export step, or
                // any other first item, leaves the context untouched.
                if (extendedProperties[0] != null &&
                    extendedProperties[0] is Messaging.Processing.Components.MappingConfiguration.Import.Step)
                {
                    var step = (Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Step)(extendedProperties[0]);
                    // The moniker is the component type name for this asset type code. A null or
                    // empty result stops the import with a FormatterException.
                    var assetMoniker = BaseClassUtil.GetAssetMonikerFromTypeCode(((IAssetType)target).AssetType);
                    if (string.IsNullOrEmpty(assetMoniker))
                    {
                        throw new FormatterException("Can't retrieve asset type from asset type code");
                    }
                    // Stored under MONIKER for BeforeMapObjectFrom, which uses it to replace
                    // ISimpleAgencyAsset targets. SaveStateValue overwrites any value saved for an
                    // earlier asset type.
                    this.SaveStateValue(context, "MONIKER", assetMoniker);

                    // A component of the moniker type is created with the asset type's UserInfo
                    // just to read its TablesProductFamily.
                    var newAsset = ServerApplication.NewComponent(assetMoniker, ((IAssetType)target).UserInfo);
                    if (newAsset == null)
                    {
                        throw new FormatterException("Can't retrieve product family from asset type code");
                    }
                    // Stored under PRODUCTFAMILY, which both BeforeMapObjectFrom and
                    // SyncAssetMasterFieldFormatter read.
                    this.SaveStateValue(context, "PRODUCTFAMILY", newAsset.TablesProductFamily);
                }
            }
        }

        public override void BeforeMapObjectFrom(IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            if (target is AssetMgtServiceStatus)
            {
                var productFamily = this.GetStateValue(context, "PRODUCTFAMILY") as string;
                // AgencyDefined assets keep the generic service status target. Every other value,
                // null included, goes through the switch below.
                if (string.Compare(productFamily, "AssetManagement.AgencyDefined") != 0)
                {
                    var assetClass = "";
                    // Each known family maps to a fully qualified service status class name; for
                    // example, AssetManagement.Fleet becomes
                    // Welririx.AssetManagement.Fleet.FleetServiceStatus. Unlisted names, including
                    // null, reach default and throw.
                    switch (productFamily)
                    {
                        case "AssetManagement.Building":
                            assetClass = "Welririx.AssetManagement.Building.BuildingServiceStatus";
                            break;
                        case "AssetManagement.Fleet":
                            assetClass = "Welririx.AssetManagement.Fleet.FleetServiceStatus";
                            break;
                        case "AssetManagement.IndWaste":
                            assetClass = "Welririx.AssetManagement.IndWaste.IndWasteServiceStatus";
                            break;
                        case "AssetManagement.Park":
                            assetClass = "Welririx.AssetManagement.Park.ParkServiceStatus";
                            break;
                        case "AssetManagement.Plant":
                            assetClass = "Welririx.AssetManagement.Plant.PlantServiceStatus";
                            break;
                        case "AssetManagement.Railway":
                            assetClass = "Welririx.AssetManagement.Railway.RailServiceStatus";
                            break;
                        case "AssetManagement.Reservoir":
                            assetClass = "Welririx.AssetManagement.Reservoir.ReservoirServiceStatus";
                            break;
                        case "AssetManagement.Roadway":
                            // Roadway sets cancelMapping and leaves assetClass empty, so the
                            // service status object is skipped rather than replaced.
                            cancelMapping = true; //no service status for roadway
                            break;
                        case "AssetManagement.Sewer":
                            assetClass = "Welririx.AssetManagement.Sewer.SewerServiceStatus";
                            break;
                        case "AssetManagement.SolidWaste":
                            assetClass = "Welririx.AssetManagement.SolidWaste.WasteContainerServiceStatus";
                            break;
                        case "AssetManagement.Storm":
                            assetClass = "Welririx.AssetManagement.Storm.StormServiceStatus";
                            break;
                        case "AssetManagement.Street":
                            assetClass = "Welririx.AssetManagement.Street.StreetServiceStatus";
                            break;
                        case "AssetManagement.UsageArea":
                            assetClass = "Welririx.AssetManagement.UsageArea.UsageAreaServiceStatus";
                            break;
                        case "AssetManagement.Water":
                            assetClass = "Welririx.AssetManagement.Water.WaterServiceStatus";
                            break;
                        default:
                            throw new FormatterException("Invalide product family: " + productFamily + " ");
                    }
                    // Only a non-empty class name causes a replacement, so the Roadway case
                    // creates no component.
                    if (assetClass != "")
                    {
                        // The new component takes the original target's UserInfo. Because target
                        // is a ref parameter, the caller then maps fields onto the family-specific
                        // object.
                        target = ServerApplication.NewComponent(assetClass, ((AssetMgtServiceStatus)target).UserInfo);
                    }
                }
            }
            // This check runs after the service status branch, on the target as it now stands.
            if (target is ISimpleAgencyAsset)
            {
                var moniker = this.GetStateValue(context, "MONIKER") as string;
                // Upper-casing makes the match case-insensitive. If the moniker already names
                // SimpleAgencyAsset, the target is kept; otherwise a component of the moniker
                // type, with the same UserInfo, replaces it.
                if (string.Compare(moniker.ToUpper(), "WELRIRIX.ASSETMANAGEMENT.AGENCYDEFINED.SIMPLEAGENCYASSET") != 0)
                {
                    target = ServerApplication.NewComponent(moniker, ((ISimpleAgencyAsset)target).UserInfo);
                }
            }
        }
    }
}
