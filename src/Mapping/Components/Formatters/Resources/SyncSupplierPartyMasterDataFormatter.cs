using System;
using System.Collections.Generic;
using System.Xml.XPath;

using Welririx.Core;
using Welririx.Resources;
using Welririx.Core.Data;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing;


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    #region Component-Specific Formatters
    /// <summary>
    /// Component level mapper for <see cref="IVendor"/> based components.
    /// </summary>
    [DataFormatterAttribute("SupplierPartyMaster", "Sync")]
    public class SyncSupplierPartyMasterDataFormatter : ComponentDataFormatterBase
    {
        #region Members

        #endregion

        #region Constructors

        #endregion

        #region Methods

        /// <summary>
        /// After mapping the xml message to the vendor and contact objects, performs post save processing 
        /// for vendor contact step in VDC.
        /// </summary>
        /// <param name="context">Processing context</param>
        /// <param name="source">The XML message stored in xpath navigator</param>
        /// <param name="target">The vendor object</param>
        /// <param name="extendedProperties">An array of extended property values</param>
        public override void AfterMapObjectFrom(IProcessingContext context, System.Xml.XPath.XPathNavigator source, ref object target, object[] extendedProperties)
        {
            // Only the vendor contact step ("4") is handled here, and only when the mapped object
            // is a vendor; any other step or target type leaves the object as mapped.
            if (CheckStepId("4", extendedProperties) && target is IVendor)
            {
                // A separate navigator is walked through the Contact nodes, so source stays where
                // it was and can still be used to find the main contact's address.
                System.Xml.XPath.XPathNavigator xSource = source.CreateNavigator();
                IVendor v = (IVendor)target;
                Welririx.Core.Result hr = Welririx.Core.Result.Success;

                string contactName;
                DBOperativeCollection col;

                // These filter names are set again before the main contact lookup, so both lookups
                // query the same identity field.
                string commonId1 = "Resources";

                string contactIdName = "ContactIdentity.ExternalID";
                string vendEmailValue = "";
                string vendPhoneValue = "";

                string vendMainContactName;
                List<string[]> vendorNameOrNameLocValue 
                    = new List<string[]> { new string[] { "Name" }, new string[] { "Location", "Name" } };

                // get the vendor name, used as the name of the main vendor contact
                GetXmlValueWithAlternate(xSource, out vendMainContactName, vendorNameOrNameLocValue);    // <Name>


                List<string> contactsUpdated = new List<string>();
                /*multiple "contact" nodes under "Contacts"
                *for each "contact" add/update a contact only if the ContactIdentity, Contact lookup was successful for the given contact/vendor
                *remove all the remaining contacts which are not there anymore in the integration file
                */
                string contactId;
                string contactType;

                IContactIdentity contactIdentity;
                IContact contact;

                IContactIdentityCollection ExistingContactIdentities;

                IVendorContact newVi;

                contactIdentity = ServerApplication.NewComponent<IContactIdentity>();
                contact = ServerApplication.NewComponent<IContact>();

                // find out all the existing Contact Identities for the Vendor/Supplier
                ExistingContactIdentities 
                    = (IContactIdentityCollection)ServerApplication.NewComponent("Welririx.Resources.ContactIdentityCollection", v.UserInfo);

                // The existing identities are loaded with a Like filter on "V" plus the vendor
                // external id, so this set is what the removal pass below checks against the
                // contacts sent in the message.
                col = new DBOperativeCollection();
                col.Clear();
                col.Add(new IDOperativeByCommonID(commonId1, contactIdName, 
                    ComparisonOperator.Like, "V" + v.ExternalId));
                hr = ExistingContactIdentities.Load(col);
                
               
                // When the message has no Contact node, contactsUpdated stays empty and the
                // removal pass below unlinks every identity contact found for this vendor.
                if (xSource.MoveToChild("Contact", xSource.NamespaceURI))
                {
                    do
                    {
                        // Name and ID are read per Contact node, and ID is only used to tell
                        // whether this node is the prime contact.
                        GetXmlValue(xSource, out contactName, new string[] { "Name" });
                        GetXmlValue(xSource, out contactId, new string[] { "ID" });

                        // handle the contact; the phone and email of the prime contact are passed back for the main vendor contact
                        hr = AddVendorContactIdentity(false, v.ExternalId, contactName, xSource, (contactId.ToUpper().StartsWith("PRIME")), ref vendEmailValue, ref vendPhoneValue);
                        if (!hr.IsSuccess) throw new FormatException(string.Format("Failed to add/update a vendor ([0]) Contacts - {1}", v.ExternalId, contactName));

                        // link the contact of this "Contact" node to the vendor
                        if (contactName.Trim().Length > 0)
                        {
                            // Only names that are not blank are recorded, and the removal pass
                            // compares against these names exactly, with case and spacing as sent.
                            contactsUpdated.Add(contactName);

                            // The same filter collection is reused, so it is cleared before each
                            // single-identity lookup to keep old criteria out of the query.
                            col.Clear();
                            col.Add(new IDOperativeByCommonID(commonId1, contactIdName, ComparisonOperator.Equal, BuildContactIdentityExternalID(v.ExternalId, contactName)));

                            // A missing identity counts as a failure here, because
                            // AddVendorContactIdentity should already have created one for any
                            // name that is not blank.
                            hr = contactIdentity.Load(col);
                            if (hr.IsSuccess && hr.IsNoDataFound == false)
                            {
                                // retrieve the vendor contact for this Contact Identity
                                if (GetFirstContact(contactIdentity.Contacts, "VENDOR", out contact))
                                {
                                    // insert a row to the assignment table
                                    newVi = (IVendorContact)v.VendorContact.NewChild();
                                    newVi.Contact.ContactKey = contact.ContactKey;
                                    // The link row is keyed by the contact. It is added only when
                                    // no row is found, so a contact sent again does not get a
                                    // second link.
                                    hr = newVi.Load();
                                    if (hr.IsSuccess && hr.IsNoDataFound)
                                    {
                                        hr += newVi.Add();
                                        if (!hr.IsSuccess)
                                            throw new FormatException(hr.Description);
                                    }
                                }
                            }
                            else
                                throw new FormatException(hr.Description);
                        }
                    } while (xSource.MoveToNext("Contact", xSource.NamespaceURI)); 
                }

                // update the link between vendor and contact
                if (hr.IsSuccess)
                {
                    // this adds the main vendor contact ( this contact represents the actual vendor contact )
                    hr += AddVendorContactIdentity(true, v.ExternalId, vendMainContactName, source, false, ref vendEmailValue, ref vendPhoneValue);
                    // The main contact is linked only when every contact node and the main contact
                    // save succeeded.
                    if (hr.IsSuccess)
                    {
                        col.Clear();

                        commonId1 = "Resources";
                        contactIdName = "ContactIdentity.ExternalID";

                        col.Add(new IDOperativeByCommonID(commonId1, contactIdName, ComparisonOperator.Equal, BuildContactIdentityExternalID(v.ExternalId, vendMainContactName)));

                        // The identity is loaded again by its full external id because
                        // AddVendorContactIdentity does not return the identity or contact it
                        // saved.
                        hr = contactIdentity.Load(col);
                        if (hr.IsSuccess && hr.IsNoDataFound == false)
                        {
                            if (GetFirstContact(contactIdentity.Contacts, "VENDOR", out contact))
                            {
                                // update the vendor object to be associated with this main contact
                                v.Contact.ContactKey = contact.ContactKey;
                                hr = v.Update();
                            }
                        }
                    }
                }  
 
                // delete any contacts that are no longer associated with the vendor
                string nameStrippedOfVendor;
                int sep;
                IVendorContact vendContact;
                foreach (IContactIdentity ci in ExistingContactIdentities)
                {
                    // The external id looks like "V<vendor>:<name>". For example, "V1001:Jane"
                    // gives sep 6 and the name "Jane". When there is no colon, IndexOf gives -1,
                    // sep is 0 and the whole id comes back.
                    sep = ci.ExternalId.IndexOf(":") + 1;
                    nameStrippedOfVendor = ci.ExternalId.Substring(sep);

                    // An id with no colon comes back unchanged and is skipped, so it is never
                    // unlinked.
                    if (!(nameStrippedOfVendor == ci.ExternalId))
                    {
                        // The main vendor contact is not in contactsUpdated, so its link is
                        // checked here as well.
                        if (!contactsUpdated.Contains(nameStrippedOfVendor))
                        {
                            // check for an existing contact with the specified identity
                            if (this.GetFirstContact(ci.Contacts, "VENDOR", out contact))
                            {
                                vendContact = ServerApplication.NewComponent<IVendorContact>();
                                vendContact.Contact.ContactKey = contact.ContactKey;
                                vendContact.Vendor.VendorKey = v.VendorKey;

                                // After any earlier failure no further links are loaded or
                                // deleted, and the error is thrown below.
                                if (hr.IsSuccess)
                                    hr = vendContact.Load();
                                if (hr.IsSuccess && hr.IsNoDataFound == false)
                                {
                                    hr += vendContact.Delete();
                                }
                            }

                            // this is a contact that is no longer associated with this vendor
                            // only the link is removed because the loaded contact (from the contact identity)
                            // might be related to other vendors
                        }
                    }
                }

                if (!hr.IsSuccess)
                    throw new FormatException(hr.Description);
            }
        }

        /// <summary>
        /// This function looks up the contact identity based on its external id.
        /// If not found, a new contact identity is saved with given parameters.
        /// The contact of the identity is then added or updated.
        /// </summary>
        /// <param name="isVendorMainContact">If true, it is the main vendor contact.</param>
        /// <param name="vendorExternalId">Vendor's external id.</param>
        /// <param name="contactName">The name of the contact person.</param>
        /// <param name="source">The XML message stored in xpath navigator</param>
        /// <param name="isPrimary">If true, it is the prime(primary) contact.</param>
        /// <param name="email">The email passed back from or used for the contact.</param>
        /// <param name="phone">The phone passed back from or used for the contact.</param>
        /// <returns>Returns the result object.</returns>
        protected Welririx.Core.Result AddVendorContactIdentity(
            bool isVendorMainContact, 
            string vendorExternalId, 
            string contactName, 
            System.Xml.XPath.XPathNavigator source,
            bool isPrimary,
            ref string email, 
            ref string phone)
        {
            Welririx.Core.Result r = Welririx.Core.Result.Success;
            
            if (string.IsNullOrEmpty(contactName.Trim()) == false)
            {
                /*  Lookup the "Contact Identity" using the vendor and the contact name
                 *  if not found:
                 *      - create Contact Identity for Vendor
                 *  then create or update the Contact for the Contact Identity
                 * 
                 *  Pass back the primary phone and email for the main vendor contact
                 */

                DBOperativeCollection col = new DBOperativeCollection();
                
                string resourcesCommId = "Resources";
                string commID = "ContactIdentity.ExternalId";

                IContactIdentity identity = ServerApplication.NewComponent<IContactIdentity>();
                col.Add(new IDOperativeByCommonID(resourcesCommId, commID, ComparisonOperator.Equal, BuildContactIdentityExternalID(vendorExternalId, contactName)));
                r = identity.Load(col);
                
                if (r.IsSuccess && r.IsNoDataFound)
                {
                    identity.LastName = contactName;
                    identity.ExternalId = BuildContactIdentityExternalID(vendorExternalId, contactName);

                    // save a new contact identity
                    r = identity.Add();
                    if (!r.IsSuccess)
                        throw new FormatException("Could not create ContactIdentity with last name " + identity.LastName + " and external ID " + identity.ExternalId);
                }

                // Work goes on only when the identity key is greater than 1, whether the identity
                // was just added or was loaded.
                if (r.IsSuccess && identity.IdentityKey > 1)
                {
                    bool doAdd = false;

                    // look at if the contact already exists based on the identity external id
                    IContact contactUpdate = ServerApplication.NewComponent<IContact>();
                    // The filter collection still holds the identity filter from above. This
                    // second filter is added to it, not put in its place, so the contact query
                    // carries both conditions.
                    commID = "Contact.Identity.ExternalId";

                    col.Add(new IDOperativeByCommonID(resourcesCommId, commID, ComparisonOperator.Equal, identity.ExternalId));
                    r = contactUpdate.Load(col);
                    if (r.IsSuccess)
                    {
                        // A contact that is not found is added further down, and one that is found
                        // is updated, so running the same message again updates the contact and
                        // does not add another.
                        if (r.IsNoDataFound)
                            doAdd = true;

                        // the main vendor contact takes the address of the supplier's location
                        if (isVendorMainContact)
                        {
                            // A clone is moved to the document root so the address is read from
                            // the supplier's Location whatever node source is on. The path has to
                            // match the element names and namespace exactly, and the first
                            // AddressLine must not be blank, or no address is set.
                            System.Xml.XPath.XPathNavigator addressSource = source.Clone();
                            addressSource.MoveToRoot();
                            if (addressSource.MoveToChild("SyncSupplierPartyMaster", source.NamespaceURI)
                                && addressSource.MoveToChild("DataArea", source.NamespaceURI)
                                && addressSource.MoveToChild("SupplierPartyMaster", source.NamespaceURI)
                                && addressSource.MoveToChild("Location", source.NamespaceURI)
                                && addressSource.MoveToChild("Address", source.NamespaceURI)
                                && addressSource.MoveToChild("AddressLine", source.NamespaceURI)
                                && string.IsNullOrEmpty(addressSource.Value.Trim()) == false)
                            {
                                contactUpdate.AddressLine1 = addressSource.Value;
                                // AddressLine2 takes the next AddressLine sibling, when there is
                                // one.
                                if (addressSource.MoveToNext("AddressLine", source.NamespaceURI))
                                    contactUpdate.AddressLine2 = addressSource.Value;
                                addressSource.MoveToParent();

                                if (addressSource.MoveToChild("CityName", source.NamespaceURI))
                                {
                                    contactUpdate.City = addressSource.Value;
                                    addressSource.MoveToParent();
                                }
                                if (addressSource.MoveToChild("CountryCode", source.NamespaceURI))
                                {
                                    contactUpdate.Country = addressSource.Value;
                                    addressSource.MoveToParent();
                                }
                                if (addressSource.MoveToChild("CountrySubDivisionCode", source.NamespaceURI))
                                {
                                    contactUpdate.State = addressSource.Value;
                                    addressSource.MoveToParent();
                                }
                                if (addressSource.MoveToChild("PostalCode", source.NamespaceURI))
                                {
                                    contactUpdate.PostalCode = addressSource.Value;
                                    addressSource.MoveToParent();
                                }
                            }
                        }

                        // the main vendor contact takes the email and phone of the primary contact
                        if (isVendorMainContact)
                        {
                            // The main contact never reads its own communication nodes. It only
                            // takes the email and phone passed back by the prime Contact node, so
                            // it gets blanks when there is no prime node.
                            contactUpdate.EMailAddress = email;
                        }
                        else
                        {
                            contactUpdate.EMailAddress = GetEmailFromSource(source);
                            if (isPrimary)
                                email = contactUpdate.EMailAddress;
                        }

                        if (isVendorMainContact)
                        {
                            contactUpdate.DayPhone = phone;
                        }
                        else
                        {
                            contactUpdate.DayPhone = GetPhoneFromSource(source);
                            if (isPrimary)
                                phone = contactUpdate.DayPhone;
                        }
                        // The type code is set to "Vendor". GetFirstContact compares type codes
                        // without regard to case, so the "VENDOR" lookups find this contact.
                        contactUpdate.ContactType.Code = "Vendor";

                        // save the identity key for the contact update
                        contactUpdate.Identity.IdentityKey = identity.IdentityKey;

                        // create new contacts with the updated email/phone details
                        if (r.IsSuccess)
                        {
                            if (doAdd)
                                r = contactUpdate.Add();
                            else
                                r = contactUpdate.Update();
                        }
                    }
                }
            } else if (isPrimary) {
                //phone found for the contact in the message
                phone = this.GetPhoneFromSource(source);

                //email found in the message
                email = this.GetEmailFromSource(source);                
            }

            return r;
        }

        /// <summary>
        /// An empty string is returned when there is no EMail channel or no URI value. This moves
        /// source into the Communication node and back to its parent, so the caller must not rely
        /// on where source ends up.
        /// </summary>
        private string GetEmailFromSource(System.Xml.XPath.XPathNavigator source)
        {
            string commValue;
            string emailValue = "";

            if (MoveToContactCommunication(source, "EMail"))
            {
                if (GetXmlValue(source, out commValue, new string[] { "URI" }))
                {
                    if (commValue.ToUpper().StartsWith("MAILTO:"))
                        commValue = commValue.Substring(7);

                    if (commValue.Length > 0)
                        emailValue = commValue;
                }
                source.MoveToParent();
            }

            return emailValue;
        }

        private string GetPhoneFromSource(System.Xml.XPath.XPathNavigator source)
        {
            string commValue;
            string phoneValue = "";

            if (MoveToContactCommunication(source, "Phone"))
            {
                // The order in which the components of the phone number are added matters
                if (GetXmlValue(source, out commValue, new string[] { "CountryDialing" }))
                    if (commValue.Length > 0)
                        phoneValue = commValue;

                if (GetXmlValue(source, out commValue, new string[] { "AreaDialing" }))
                    if (commValue.Length > 0)
                        phoneValue = phoneValue + " " + commValue;

                if (GetXmlValue(source, out commValue, new string[] { "DialNumber" }))
                    if (commValue.Length > 0)
                        phoneValue = phoneValue + " " + commValue;

                if (GetXmlValue(source, out commValue, new string[] { "Extension" }))
                    if (commValue.Length > 0)
                        phoneValue = phoneValue + " " + commValue;

                source.MoveToParent();
            }

            return phoneValue;
        }

        protected bool MoveToContactCommunication(XPathNavigator source, string channelCode)
        {
            bool found = false;
            XPathNavigator start = source.Clone();

            // When there is no Communication child, the loop below looks at source's own siblings
            // instead. A match could then be found outside any Communication node.
            source.MoveToChild("Communication", source.NamespaceURI);

            do
            {
                string CUCValue;
                GetXmlValue(source, out CUCValue, new string[] { "ChannelCode" });
                if (string.Compare(CUCValue.ToUpper(), channelCode.ToUpper()) == 0)
                {
                    found = true;
                    break;
                }

            } while (source.MoveToNext());

            // On failure source is put back where it started. On success it is left on the
            // matching Communication node, and callers move back with MoveToParent.
            if (!found)
                source.MoveTo(start);

            return found;
        }

        protected bool GetFirstContact(IContactCollection contacts, string contactTypeCode, out IContact contactMatch)
        {
            bool found = false;
            // When there is no match, contactMatch is a new, empty component, never null, and the
            // return value is false.
            contactMatch = ServerApplication.NewComponent<IContact>();

            foreach (IContact c in contacts)
            {
                if (string.Compare(c.ContactType.Code.ToUpper(), contactTypeCode.ToUpper()) == 0)
                {
                    contactMatch = c;
                    found = true;
                    break;
                }
            }

            return found;
        }

        protected string BuildContactIdentityExternalID(string vendorKey, string name)
        {
            // The format has to stay "V<vendor>:<name>", because the removal pass splits on the
            // first colon and the Like lookup filters on the "V" plus vendor prefix.
            return "V" + vendorKey + ":" + name;
        }

        #endregion

    }
    #endregion
}
