using System;
using Welririx.Core;
using Welririx.Resources;
using System.Xml.XPath;
using Welririx.Core.Security;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    #region Component-Filtered Formatters
    /// <summary>
    /// Field level mapper for <see cref="IPersonnel"/> based components.
    /// </summary>
    [FieldFormatterAttribute("Personnel", "Sync")]
    public class SyncPersonnelFieldFormatter : ComponentFieldFormatterBase
    {
        #region AfterMapFrom
        /// <summary>
        /// Looks at only "AddressLine1" and sets "AddressLine2" of the contact from the next address line in the message.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="translation"></param>
        /// <param name="value"></param>
        /// <param name="extendedProperties"></param>
        public override void AfterMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties)
        {
            // Only the AddressLine1 mapping of a contact is handled. A blank line 1 throws, so
            // AddressLine is required for these messages.
            if (target is IContact && string.Compare(translation.Target, "AddressLine1") == 0)
            {
                // address line1 and address line2 are on seperate lines
                if (string.IsNullOrEmpty(value.ToString().Trim()) == false)
                {
                    // The source node is found again with the translation's XPath and the
                    // context's namespace manager. The next AddressLine sibling, when there is
                    // one, becomes AddressLine2.
                    XPathNavigator xSource = source.SelectSingleNode(translation.Source, context.NamespaceManager);
                    if (xSource != null)
                    {
                        if (xSource.MoveToNext("AddressLine", xSource.NamespaceURI))
                        {
                            ((IContact)target).AddressLine2 = xSource.Value;
                        }
                    }
                }
                else
                    throw new FormatException("Address/AddressLine is required");
            } 
        }
        #endregion
    }

    #endregion
}
