/*
 * Finishes the inbound PurchaseOrder Sync mapping after each object is mapped, with work chosen by
 * the step id in the extended properties. Step "0" stores a ReqFromWelririx flag in the
 * processing-context state. Step "5000" reads that flag and, when it is true, matches the header's
 * CustomerParty and BillToParty to stored contacts and writes their keys onto the purchase order.
 * Step "8000" marks mapped line items as ordered. SetPurchaseOrderContact and
 * GetPartyContactAddress walk one shared navigator down into child elements and back up again, so
 * each call leaves it where it found it.
 */
using System;
using System.Xml.XPath;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Data;
using Welririx.Resources;
using Welririx.Inventory.MaterialsManagement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Inventory.MaterialsManagement
{
    [DataFormatter("PurchaseOrder", "Sync")]
    public class SyncPurchaseOrderDataFormatter : ComponentDataFormatterBase
    {
        public override void AfterMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties)
        {
            // Runs only for a purchase order, and only when the flag saved by step "0" is true;
            // the cast to bool needs that flag to be in the context state.
            if (CheckStepId("5000", extendedProperties) && (target is IPurchaseOrder) && (bool)GetStateValue(context, "ReqFromWelririx"))
            {
                // A clone, so moving into the header doesn't shift the caller's source navigator.
                XPathNavigator newSource = source.CreateNavigator();
                IPurchaseOrder poTarget = (IPurchaseOrder)target;

                newSource.MoveToChild("PurchaseOrderHeader", source.NamespaceURI);

                // Both lookups share newSource; SetPurchaseOrderContact returns it to the header,
                // so the second lookup starts from the same place. The returned Results are not
                // checked here.
                SetPurchaseOrderContact(ref poTarget, newSource, "CustomerParty", "POContact.ContactKey");
                SetPurchaseOrderContact(ref poTarget, newSource, "BillToParty", "InvoiceContact.ContactKey");
                ((IComponent)target).Update();
            }

            // The flag defaults to true here and is cleared below for low line item keys, so the
            // later step "5000" sees the last value saved.
            if (CheckStepId("0", extendedProperties))
            {
                SaveStateValue(context, "ReqFromWelririx", true);

                if (target is ILineItemSingle)
                {
                    ILineItemSingle li = (ILineItemSingle)target;
                    // For example, a line item key of 0 or 1 sets the flag to false; a key of 2
                    // leaves it true.
                    if (li.LineItemSingleKey <= 1)
                    {
                        SaveStateValue(context, "ReqFromWelririx", false);
                    }
                }
            }

            if (CheckStepId("8000", extendedProperties) && (target is ILineItemSingle))
            {
                ILineItemSingle li = (ILineItemSingle)target;
                // Step "8000" applies only to line items; other targets pass through untouched.
                li.LineItemOrdered();
            }
        }

        /// <summary>
        /// Finds the stored contact that matches one party element and writes its key to the named
        /// purchase order property. If the party element or its Name is missing, nothing is set and
        /// Success is returned. Each non-blank address part and the name become a Like criterion,
        /// so blank parts don't narrow the search. With no match the property is set to 1; with
        /// several matches the first contact the collection yields is used.
        /// </summary>
        protected Result SetPurchaseOrderContact(ref IPurchaseOrder purchaseOrder, XPathNavigator source, string bodTagName, string poContactProperty)
        {
            Result retVal = Result.Success;
            DBOperativeCollection criteria = new DBOperativeCollection();
            string prefix = "Resources";
            // The navigator is moved into the party here and moved back before returning, but only
            // when this move succeeded.
            if (source.MoveToChild(bodTagName, source.NamespaceURI))
            {
                string prop;
                string fullName;
                // The whole lookup depends on Name being found; without it no contact is searched
                // and no property is set.
                if (GetXmlValue(source, out fullName, "Name"))
                {
                    string address;
                    string city;
                    string country;
                    string zip;
                    // Its return value is ignored; the out values may be null or blank, which the
                    // checks below handle.
                    GetPartyContactAddress(source, out address, out city, out country, out zip);
                    IContactCollection contacts = (IContactCollection)ServerApplication.NewComponent("Welririx.Resources.ContactCollection", ((IComponent)purchaseOrder).UserInfo);
                    if ((address != null) && (address.Trim() != ""))
                    {
                        prop = "Contact.AddressLine1";
                        criteria.Add(new IDOperativeByCommonID(prefix, prop, ComparisonOperator.Like, address));
                    }
                    if ((city != null) && (city.Trim() != ""))
                    {
                        prop = "Contact.City";
                        criteria.Add(new IDOperativeByCommonID(prefix, prop, ComparisonOperator.Like, city));
                    }
                    if ((country != null) && (country.Trim() != ""))
                    {
                        prop = "Contact.Country";
                        criteria.Add(new IDOperativeByCommonID(prefix, prop, ComparisonOperator.Like, country));
                    }
                    if ((zip != null) && (zip.Trim() != ""))
                    {
                        prop = "Contact.PostalCode";
                        criteria.Add(new IDOperativeByCommonID(prefix, prop, ComparisonOperator.Like, zip));
                    }
                    if ((fullName != null) && (fullName.Trim() != ""))
                    {
                        prop = "Contact.Identity.FullName";
                        criteria.Add(new IDOperativeByCommonID(prefix, prop, ComparisonOperator.Like, fullName));
                    }

                    // Load is called only when at least one criterion exists, so an empty criteria
                    // set never loads the whole collection.
                    if (criteria.Count > 0)
                    {
                        retVal = contacts.Load(criteria);
                    }

                    if (retVal.IsSuccess)
                    {
                        // No matching contact sets the property to the fixed key 1.
                        if (retVal.IsNoDataFound)
                        {
                            ((IComponent)purchaseOrder).SetProperty(poContactProperty, 1);
                        }
                        else
                        {
                            // Just have to take the first one from this collection..
                            foreach (IContact contact in contacts)
                            {
                                ((IComponent)purchaseOrder).SetProperty(poContactProperty, contact.ContactKey);
                                // Stops after the first contact, so the load order decides which
                                // match wins.
                                break;
                            }
                        }
                    }
                }
                // Returns to the header so the next party lookup starts from the same place.
                source.MoveToParent();
            }
            return retVal;
        }

        /// <summary>
        /// Reads the address parts from Location/Address under the current party element. If
        /// Location is missing, Address is looked for directly under the party; if both are
        /// missing, the parts are read from the party itself. It goes back up only as many levels
        /// as it went down, and it always returns true.
        /// </summary>
        protected bool GetPartyContactAddress(XPathNavigator source, out string address, out string city, out string country, out string zip)
        {
            bool b = true;

            bool movedToLocation = source.MoveToChild("Location", source.NamespaceURI);
            bool movedToAddress = source.MoveToChild("Address", source.NamespaceURI);

            GetXmlValue(source, out address, "AddressLine");
            GetXmlValue(source, out city, "CityName");
            GetXmlValue(source, out country, "CountryCode");
            GetXmlValue(source, out zip, "PostalCode");
            if (movedToAddress)
            {
                source.MoveToParent();
            }
            if (movedToLocation)
            {
                source.MoveToParent();
            }
            return b;
        }
    }
}
