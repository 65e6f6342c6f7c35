/*
 * Prepares targets for the inbound Personnel Sync mapping, linking two targets through
 * processing-context state. A contact type target is set to the "Employee" code, loaded, added if
 * absent and kept out of message mapping, and its code is saved as CONTACTTYPE. A contact target
 * takes that code and the identity key stored under IDKEY, so the contact type has to be handled
 * first. Step "7" skips mapping when the HROrganizationIDs/ID value is missing or blank.
 */
using System;
using System.Xml.XPath;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;
using Welririx.Resources;
using Welririx.Core.Data;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    [DataFormatter("Personnel", "Sync")]
    public class SyncPersonnelDataFormatter : ComponentDataFormatterBase
    {
        public override void BeforeMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            // The Code is set before LoadByKey, so the lookup uses the "Employee" code.
            if (target is IContactType)
            {
                Result retVal = Result.Success;
                IContactType contactType = (target as IContactType);
                contactType.Code = "Employee";

                retVal = contactType.LoadByKey();

                // if the contact type does not exist, create a new one
                if (retVal.IsSuccess && retVal.IsNoDataFound)
                {
                    retVal = contactType.Add();
                }

                // Mapping is cancelled even when the add fails, so message data never reaches the
                // contact type.
                cancelMapping = true;

                if (!retVal.IsSuccess)
                {
                    throw new FormatterException("Error adding employee contact type");
                }

                SaveStateValue(context, "CONTACTTYPE", contactType.Code);
            }

            if (target is IContact)
            {
                IContact contact = (target as IContact);
                contact.ContactType.Code = GetStateValue(context, "CONTACTTYPE") as string;
                // This class never saves IDKEY; it has to be in the context state before a contact
                // is mapped.
                contact.Identity.IdentityKey = Converter.CastToInt(GetStateValue(context, "IDKEY"));
            }

            if (CheckStepId("7", extendedProperties))
            {
                XPathNavigator nav = source.SelectSingleNode("HROrganizationIDs/ID", context.NamespaceManager);
                // Whitespace-only IDs count as empty, so such a record is skipped too.
                if (nav == null || string.IsNullOrEmpty(nav.Value.Trim()))
                {
                    cancelMapping = true;
                }
            }
        }
    }
}
