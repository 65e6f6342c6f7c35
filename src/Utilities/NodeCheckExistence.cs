/*
 * Classifies what an XPath points at in a document as HasValue, Exists or Missing.
 * DetermineExistence first evaluates the whole path. If that matches nothing, it splits off the
 * last step and evaluates the parent. ChildXPathExistence then classifies the last step as an
 * attribute, a text() step or an element. The attribute and text checks separate a node that is
 * present but blank (Exists) from one with content (HasValue).
 */
using System;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Utilities
{
    public static class NodeCheckExistence
    {
        /// <summary>
        /// Kind of the last path step, as decided by GetNodeType.
        /// </summary>
        private enum NodeType
        {
            Element = 0,
            Attribute = 1,
            InnerText = 2
        }

        /// <summary>
        /// The Unknown starting value is replaced on every branch, so callers get HasValue, Exists
        /// or Missing.
        /// </summary>
        public static NodeExistence DetermineExistence(XPathNavigator source, string xpath)
        {
            NodeExistence nsExists = NodeExistence.Unknown;

            // Any node the full path selects counts as HasValue, even an empty one. No namespace
            // resolver is passed, so paths here must not use namespace prefixes.
            XPathNavigator lastNode = source.SelectSingleNode(xpath);
            if (lastNode == null)
            {
                // Example: 'Order/Line/@qty' splits into parent 'Order/Line' and child '@qty'; a
                // path with no slash is reported as Missing outright.
                int lastSlashIndex = xpath.LastIndexOf("/");
                if (lastSlashIndex >= 0)
                {
                    string parentXPath = xpath.Substring(0, lastSlashIndex);
                    string childXPath = xpath.Substring(lastSlashIndex + 1);

                    var parentNode = source.SelectSingleNode(parentXPath);
                    if (parentNode != null)
                    {
                        nsExists = ChildXPathExistence(parentNode, childXPath);
                    }
                    else
                    {
                        nsExists = NodeExistence.Missing;
                    }
                }
                else
                {
                    nsExists = NodeExistence.Missing;
                }
            }
            else
            {
                nsExists = NodeExistence.HasValue;
            }

            return nsExists;
        }
        private static NodeExistence ChildXPathExistence(XPathNavigator parentNode, string childXPath)
        {
            NodeExistence result = NodeExistence.Missing;

            if (parentNode != null)
            {
                var nodeType = GetNodeType(childXPath);
                switch (nodeType)
                {
                    case NodeType.Attribute:
                        // The leading '@' is removed so the name can be compared with
                        // XPathNavigator.Name; for example, '@qty' becomes 'qty'.
                        result = AttributeExistence(parentNode, childXPath.TrimStart('@'));
                        break;

                    case NodeType.Element:
                        // The full path did not match, so the child element is absent.
                        result = NodeExistence.Missing;
                        break;

                    case NodeType.InnerText:
                        // Only checks the parent's own text.
                        result = InnerTextExistence(parentNode);
                        break;
                }
            }

            return result; 
        }
        private static NodeExistence AttributeExistence(XPathNavigator parentNode, string attributeName)
        {
            bool exist = false;
            string value = null;

            foreach (XPathNavigator childNode in parentNode.SelectChildren("@", ""))
            {
                if (childNode.Name == attributeName)
                {
                    exist = true;
                    value = childNode.Value;
                    break;
                }
            }

            return DetermineValueExistence(value, exist); 
        }
        /// <summary>
        /// XPathNavigator.Value of an element joins the text of all its descendants, so any
        /// non-blank descendant text gives HasValue, while empty or whitespace-only content gives
        /// Exists.
        /// </summary>
        private static NodeExistence InnerTextExistence(XPathNavigator parentNode)
        {
            if (!string.IsNullOrWhiteSpace(parentNode.Value))
                return NodeExistence.HasValue;

            return NodeExistence.Exists; 
        }
        /// <summary>
        /// A non-blank value gives HasValue, a present but blank node gives Exists, and an absent
        /// node gives Missing.
        /// </summary>
        private static NodeExistence DetermineValueExistence(string value, bool nodeExist)
        {
            NodeExistence nsExists = NodeExistence.Unknown;

            if (!string.IsNullOrWhiteSpace(value))
            {
                nsExists = NodeExistence.HasValue;
            }
            else if (nodeExist)
            {
                nsExists = NodeExistence.Exists;
            }
            else
            {
                nsExists = NodeExistence.Missing;
            }

            return nsExists;
        }

        /// <summary>
        /// A step starting with '@' is an attribute, and a step ending in 'text()' in any letter
        /// case is inner text. Anything else, such as 'Line' or 'Line[1]', is an element.
        /// </summary>
        private static NodeType GetNodeType(string childXPath)
        {
            NodeType nodeType = NodeType.Element;

            if(childXPath.StartsWith("@"))
            {
                nodeType = NodeType.Attribute;
            }
            else if(childXPath.ToLower().EndsWith("text()"))
            {
                nodeType = NodeType.InnerText;
            }
            else
            {
                nodeType = NodeType.Element;
            }

            return nodeType;
        }
    }
}
