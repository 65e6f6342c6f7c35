/*
 * Helpers for component field formatters. FormatDateTime rewrites an outgoing string value with a
 * date pattern when the translation's Source property on a component holds a DateTime. GetXmlValue
 * walks a child path of the source navigator, reads that node's inner markup and walks back to
 * where it started.
 */
using System;
using System.Xml.XPath;

using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging;
using Welririx.Core.Data;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters
{
    public abstract class ComponentFieldFormatterBase : FieldFormatterBase
    {
        /// <summary>
        /// Leaves value unchanged unless source is a component whose named property is a DateTime.
        /// The property is read twice: once to test its type and once typed, to format it with
        /// pattern.
        /// </summary>
        protected void FormatDateTime(object source, IMappingTranslation translation, ref string value, string pattern)
        {
            if (source is Welririx.Core.Business.IComponent)
            {
                var comp = source as Welririx.Core.Business.IComponent;
                if (comp.GetProperty(translation.Source) is DateTime)
                {
                    value = comp.GetProperty<DateTime>(translation.Source).ToString(pattern);
                }
            }
        }

        protected bool GetXmlValue(XPathNavigator source, out string innerText, params string[] tags)
        {
            bool retValue = true;
            innerText = "";
            int moveBackParentNum = 0;
            if (tags != null && tags.Length > 0)
            {
                foreach (var tag in tags)
                {
                    if (!source.MoveToChild(tag, source.NamespaceURI))
                    {
                        retValue = false;
                    }
                    else
                    {
                        moveBackParentNum++;
                    }
                }
                // Unlike ComponentDataFormatterBase.GetXmlValue, this reads InnerXml, and it reads
                // it even when a step failed. On failure, innerText holds the markup of the
                // deepest node reached.
                innerText = source.InnerXml;
                // Moves up once per successful child step, which returns the caller's navigator to
                // its starting node.
                for (var i = 0; i < moveBackParentNum; i++)
                {
                    if (!source.MoveToParent())
                    {
                        retValue = false;
                    }
                }
            }
            return retValue;
        }
    }
}
