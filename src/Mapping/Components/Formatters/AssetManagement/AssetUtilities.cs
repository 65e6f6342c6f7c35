/*
 * Finds a stored asset type by its description. GetAssetTypeFromUserArea reads that description
 * from a named NameValue property in the message's UserArea and passes it to
 * GetAssetTypeFromDescription. That method creates an empty component, loads it by matching
 * description and asserts the load result.
 */
using System;
using System.Xml.XPath;

using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing;
using Welririx.AssetManagement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.AssetManagement
{
    public static class AssetUtilities
    {
        /// <summary>
        /// Retrieve the asset type named in the User Area
        /// </summary>
        public static IAssetType GetAssetTypeFromUserArea(IProcessingContext context, XPathNavigator source, string userAreaKey)
        {
            // The key goes into the XPath predicate as written. With key "Kind", the query is
            // //UserArea/Property/NameValue[@name='Kind'], which selects the first such node
            // anywhere in the document.
            var navNameValue = source.SelectSingleNode(string.Format("//UserArea/Property/NameValue[@name='{0}']", userAreaKey));
            var sourceValue = System.Convert.ToString(navNameValue.TypedValue);
            return GetAssetTypeFromDescription(sourceValue);
        }

        /// <summary>
        /// Retrieve the asset type given an asset type description
        /// </summary>
        public static IAssetType GetAssetTypeFromDescription(string assetTypeName)
        {
            IAssetType assetType;
            assetType = ServerApplication.NewComponent<IAssetType>();
            // Load fills the component created on the line above, and that same instance is
            // returned.
            var result = assetType.Load<IAssetType>(t => t.Description == assetTypeName);
            result.Assert();
            return assetType;
        }
    }
}
