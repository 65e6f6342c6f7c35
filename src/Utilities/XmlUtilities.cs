using System;
using System.Linq;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using Welririx.Core; 

namespace Welririx.Core.Messaging.Utilities
{
    public static class XmlUtilities {
        /// <summary>
        /// Creates an XmlNamespaceManager from an XmlNode.
        /// </summary>
        public static XmlNamespaceManager CreateNamespaceManager(this XmlNode node) {
            if (node == null) throw new ArgumentNullException("node");

            var document = XmlUtilities.GetDocument(node);

            var manager = new XmlNamespaceManager(document.NameTable);

            // For a whole document the declarations live on the root element, so that element is
            // scanned instead of the document node, which has no namespace attributes of its own.
            var nodeWithNamespaces = node is XmlDocument ? document.DocumentElement : node;
            if (nodeWithNamespaces != null)
            {
                // Only namespace declarations are registered; a default declaration maps the
                // empty prefix, and ordinary attributes such as id="x" are skipped.
                foreach (XmlAttribute attribute in nodeWithNamespaces.Attributes)
                {
                    if (attribute.Prefix == "xmlns")
                        XmlUtilities.SetNamespace(manager, attribute.LocalName, attribute.Value);
                    else if (attribute.Prefix.Length == 0 && attribute.LocalName == "xmlns")
                        XmlUtilities.SetNamespace(manager, string.Empty, attribute.Value);
                }
            }

            return manager;
        }


        /// <summary>
        /// Creates an XmlNamespaceManager from an XPathNavigator based on namespaces that are in scope.
        /// </summary>
        public static XmlNamespaceManager CreateNamespaceManager(XPathNavigator node) {
            if (node == null) throw new ArgumentNullException("node");

            var manager = new XmlNamespaceManager(node.NameTable);


            // Declarations inherited from ancestors are included, while the reserved xml prefix is
            // left out because the manager already predefines it.
            var namespaces = node.GetNamespacesInScope(XmlNamespaceScope.ExcludeXml);
            foreach (var @namespace in namespaces)
            {
                XmlUtilities.SetNamespace(manager, @namespace.Key, @namespace.Value);
            }

            return manager;
        }


        /// <summary>
        /// Adds namespace to manager for specified prefix.
        /// </summary>
        public static void SetNamespace(this XmlNamespaceManager manager, string prefix, string uri)
        {
            string existingNamespaceUri = manager.LookupNamespace(prefix);
            // A prefix already mapped to a different URI is rebound so the latest value wins; a
            // prefix already mapped to the same URI is left untouched, so repeated calls add
            // nothing.
            if (existingNamespaceUri != null && existingNamespaceUri != uri)
            {
                manager.RemoveNamespace(prefix, existingNamespaceUri);
                manager.AddNamespace(prefix, uri);
            }
            else if(existingNamespaceUri == null)
            {
                manager.AddNamespace(prefix, uri);
            }
        }




		/// <summary>
		/// Adds a child XmlElement to the instance.
		/// </summary>
		/// <param name="name">The name of the element to create/append.</param>
		public static XmlElement AddElement(XmlNode parent, string name) {
			/////here for back compatibility
			return AddElement(null, parent, name);
		}


		/// <summary>
		/// Adds a child XmlElement to the instance that is prefixed with a namespace.
		/// </summary>
		/// <param name="namespaceManager">Used to resolve prefix to namespace uri.</param>
		/// <param name="name">The name of the element to create/append.</param>
		public static XmlElement AddElement(XmlNamespaceManager namespaceManager, XmlNode parent, string name) {

			if (parent == null) throw new ArgumentNullException("parent");
			if (string.IsNullOrWhiteSpace(name)) throw new ArgumentNullException("name");

			//get item into something we can work with
			XmlName xmlName = XmlName.Parse(name);

			var doc = XmlUtilities.GetDocument(parent);

			//we need a new child
			XmlElement newChildElement;

			//it might have a namespace prefix
			if (xmlName.HasPrefix)
			{
				// A prefixed name can only be resolved through a manager, so a null manager is
				// refused here even though it is accepted for unprefixed names.
				if (namespaceManager == null)
					throw new ArgumentNullException("namespaceManager");

				var uri = namespaceManager.LookupNamespace(xmlName.Prefix);

				// An unknown prefix, or one bound to an empty or blank URI, fails instead of
				// creating an element in no namespace.
				if (!string.IsNullOrWhiteSpace(uri))
				{
					newChildElement = doc.CreateElement(xmlName.Name, uri);
				}
				else
				{
					throw new Exception(string.Format("Unable to find uri for namespace prefix: '{0}' on element: '{1}'.", xmlName.Prefix, xmlName.LocalName));
				}
			}
			else
			{
				newChildElement = doc.CreateElement(xmlName.Name);
			}


			Check.Require(newChildElement != null, "newChildElement cannot be null.");

			//return the created child
			return parent.AppendChild(newChildElement) as XmlElement;
		}





        /// <summary>
        /// Gets the document of the XmlNode or the node itself in the XmlNode is an XmlDocument.
        /// </summary>
        public static XmlDocument GetDocument(XmlNode node) {
            // OwnerDocument is null for an XmlDocument itself, so that case falls back to the
            // node; any other node without an owner yields null.
            var document = node.OwnerDocument;
            if (document == null && node is XmlDocument)
                document = node as XmlDocument;
            return document;
        }


   }
}
