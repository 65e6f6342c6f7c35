/*
 * Builds the outbound contact-master sync payload by appending one CommunicationDetail element
 * under the target node for each non-blank address, seasonal address, phone, fax and email value
 * of a contact. BeforeMapObjectTo acts only at mapping step 13. It reloads the contact by its key,
 * reads the correspondence delivery method and calls addCommDeliveryElements in a fixed order,
 * sharing one sequence counter so the elements are numbered in the order written.
 * addCommDeliveryElements fills the channel-specific children, using splitPhoneDetails for phone
 * numbers, convertCountryCode for countries and getDefLangCode to add a language code to each
 * element.
 */
using System;
using System.Globalization;

using Welririx.Core;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using Welririx.Resources;
using System.Xml;


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Resources
{
    /// <summary>
    /// The attribute binds this formatter to the ContactMaster/Sync pair and to the SyncOutbound
    /// direction only.
    /// </summary>
    [DataFormatter ("ContactMaster", "Sync", Direction = Welririx.Core.Messaging.MessageDirection.SyncOutbound)]
    public class SyncContactMasterDataFormatter : ComponentDataFormatterBase
    {
        /// <summary>
        /// target is passed by ref and receives the appended elements. cancelMapping starts false
        /// and is overwritten by every base call, so its final value is whatever the last
        /// base.BeforeMapObjectTo call set, or false when no field was written.
        /// </summary>
        public override void BeforeMapObjectTo(Welririx.Core.Messaging.Processing.IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
          
          
            // All work happens only when CheckStepId accepts step "13" with these
            // extendedProperties; for any other step the method just leaves cancelMapping false.
            if (CheckStepId ("13", extendedProperties) )
            
            {
                IContact contact = source as IContact;
                // Shared counter passed by ref: each addCommDeliveryElements call stamps the
                // current value and advances it. With only an address, a mobile number and an
                // email present, the elements get sequences 1, 2 and 3.
                int sequence = 1;
                bool isPref = false;
               String prefCommDelMethod = null;
                if (contact != null)
                {
                    // A fresh Contact component is created under the same user and loaded by the
                    // source's ContactKey, so the fields below come from the stored record rather
                    // than the incoming object; Assert is applied to the load result before any
                    // field is read.
                    IContact newContact = (IContact) ServerApplication.NewComponent ("Welririx.Resources.Contact", contact.UserInfo);
                    newContact.PrimaryKey = contact.ContactKey;
                    newContact.LoadByKey ().Assert ();
                    
                        // Holds the enum member name of the stored delivery method. It is null
                        // when the stored value matches no named member, and in that case both
                        // address blocks and the email block are flagged preferred.
                        prefCommDelMethod = checkCorrespondenceDelivery(newContact);
                        /*Mapping Address data*/
                        if (!string.IsNullOrWhiteSpace(newContact.AddressLine1.ToString()))
                        {
                            // Postal addresses are preferred unless the delivery method is exactly
                            // "EMail"; the string comparison is ordinal and case-sensitive.
                            if (prefCommDelMethod != "EMail")
                             {
                                 isPref = true; 
                             } 
                             else
                             {
                                 isPref = false; 
                             }

                            addCommDeliveryElements(newContact, ref target, "Address", "Address", ref sequence,isPref);
                            // The base hook runs once per element written, not once per contact,
                            // so with three fields present it runs three times.
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                        /*Mapping Seasonal Address data*/
                        if (!string.IsNullOrWhiteSpace(newContact.SeasonalAddressLine1.ToString()))
                        {
                            if (prefCommDelMethod != "EMail")
                            {
                                isPref = true;
                            }
                            else
                            {
                                isPref = false;
                            }

                            addCommDeliveryElements(newContact, ref target, "Address", "Seasonal Address", ref sequence,isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                        /*Mapping DayPhone Details*/
                        if (!string.IsNullOrWhiteSpace(newContact.DayPhone.ToString()))
                        {
                            // Phone and fax entries are always sent as non-preferred, whatever the
                            // delivery method.
                            isPref = false;
                            addCommDeliveryElements(newContact, ref target, "Phone", "Day Phone", ref sequence, isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                          
                        }
                        /*Mapping Evening Phone Details*/
                        if (!string.IsNullOrWhiteSpace(newContact.EveningPhone.ToString()))
                        {
                            isPref = false;
                            addCommDeliveryElements(newContact, ref target, "Phone", "Evening Phone", ref sequence, isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                        /*Mapping Mobile Phone Details*/
                        if (!string.IsNullOrWhiteSpace(newContact.MobileNumber.ToString()))
                        {
                            isPref = false;
                            addCommDeliveryElements(newContact, ref target, "Phone", "Mobile Phone", ref sequence, isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                         /*Mapping Fax Number Details*/
                        if (!string.IsNullOrWhiteSpace(newContact.FaxNumber.ToString()))
                        {
                            isPref = false;
                            addCommDeliveryElements(newContact, ref target, "Phone", "Fax", ref sequence,isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                        /*Mapping eMail Address*/
                           if (!string.IsNullOrWhiteSpace(newContact.EMailAddress.ToString()))
                        {
                            // Email is preferred unless the delivery method is exactly "Mail", so
                            // a method of "EMail" makes email preferred and both postal blocks
                            // non-preferred.
                            if (prefCommDelMethod != "Mail")
                            {
                                isPref = true;
                            }
                            else
                            {
                                isPref = false;
                            }

                            addCommDeliveryElements(newContact, ref target, "Email", "Email", ref sequence,isPref);
                            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
                        }
                }
            }

        }

        /// <summary>
        /// Appends one CommunicationDetail element to target and fills it according to chanCode
        /// ("Address", "Phone" or "Email") and useCode. Any other chanCode leaves only the
        /// attributes, ChannelCode and UseCode. seq is read, written as the sequence attribute and
        /// incremented for the caller.
        /// </summary>
        public void addCommDeliveryElements(IContact contact, ref XmlNode target, string chanCode, string useCode, ref int seq, Boolean prefIndicator)
        {
            int count = 1;
            string strAreaCode, strDialNo, strExt, tempPhoneStr;
            tempPhoneStr = null;
            strExt = null;
            strDialNo = null;
            strAreaCode = null;
            XmlElement commDetail = XmlUtilities.AddElement(target, "CommunicationDetail");
            // bool.ToString gives "True" or "False", so lowercasing yields the "true"/"false" form
            // written to the attribute.
            commDetail.SetAttribute("preferredIndicator", prefIndicator.ToString().ToLower());
            // Post-increment: the element gets the current value, e.g. 4, and the caller's counter
            // becomes 5.
            commDetail.SetAttribute("sequence", (seq++).ToString());
            XmlElement commChlCode = XmlUtilities.AddElement(commDetail, "ChannelCode");
            commChlCode.InnerText = chanCode;
            XmlElement _useCode = XmlUtilities.AddElement(commDetail, "UseCode");
            _useCode.InnerText = useCode;
            /*Address Element Mapping*/
            if ((chanCode == "Address"))
            {
		
                XmlElement address = XmlUtilities.AddElement(commDetail,"Address");
                XmlElement addLine = XmlUtilities.AddElement(address, "AddressLine");
                // useCode "Address" selects the primary fields. Any other useCode on this channel
                // selects the seasonal fields, here and in the city, state, country and postal
                // code below.
                addLine.InnerText = (useCode == "Address") ? contact.AddressLine1 : contact.SeasonalAddressLine1;
                addLine.SetAttribute("sequence", (count).ToString());
                //Check If Address2 not null 
                if ((useCode == "Address") && (!string.IsNullOrEmpty(contact.AddressLine2)))
                {
                    XmlElement addLine1 = XmlUtilities.AddElement(address, "AddressLine");
                    addLine1.InnerText = contact.AddressLine2;
                    // The second line is numbered 2 by pre-increment; the first line is always 1
                    // because count starts at 1.
                    addLine1.SetAttribute("sequence", (++count).ToString());
                }
                //Check If Seasonal Address2 not null
                else if ((useCode == "Seasonal Address") && (!string.IsNullOrEmpty(contact.SeasonalAddressLine2)))
                {
                    XmlElement addLine1 = XmlUtilities.AddElement(address, "AddressLine");
                    addLine1.InnerText = contact.SeasonalAddressLine2;
                    addLine1.SetAttribute("sequence", (++count).ToString());
                    

                }
                XmlElement citName = XmlUtilities.AddElement(address, "CityName");
                citName.InnerText = (useCode == "Address") ? contact.City : contact.SeasonalCity;
                XmlElement SubDivCode = XmlUtilities.AddElement(address, "CountrySubDivisionCode");
                SubDivCode.InnerText = (useCode == "Address") ? contact.State : contact.SeasonalState;

                // CountryCode is omitted when the relevant country is empty, which also keeps a
                // null country away from convertCountryCode.
                if (useCode == "Address" && !string.IsNullOrEmpty(contact.Country))
                {
                    XmlElement citiCode = XmlUtilities.AddElement(address, "CountryCode");
                    citiCode.InnerText = convertCountryCode(contact.Country);
                }
                else if (useCode == "Seasonal Address" && !string.IsNullOrEmpty(contact.SeasonalCountry))
                {
                    XmlElement citiCode = XmlUtilities.AddElement(address, "CountryCode");
                    citiCode.InnerText = convertCountryCode(contact.SeasonalCountry);
                }


                XmlElement postalCode = XmlUtilities.AddElement(address, "PostalCode");
                postalCode.InnerText = (useCode == "Address") ? contact.PostalCode : contact.SeasonalPostalCode;
                // Every channel branch ends by adding the language code, which reloads the contact
                // identity each time, once per element written.
                getDefLangCode(contact, commDetail);
                return;

            }
            /*Phone Element Mapping*/
            else if ((chanCode == "Phone"))
            {
                
                if ((useCode == "Day Phone"))
                {
                    tempPhoneStr = contact.DayPhone;
                }
                else if ((useCode == "Evening Phone"))
                {
                    tempPhoneStr = contact.EveningPhone;
                }
                else if ((useCode == "Mobile Phone"))
                {
                    tempPhoneStr = contact.MobileNumber;
                }
                else
                {
                    // Any phone useCode other than the three named ones falls through to the fax
                    // number.
                    tempPhoneStr = contact.FaxNumber;
                }
                /*Splitting Phone value in the DB  to Area Code, Phone, Ext*/
                splitPhoneDetails(tempPhoneStr, contact.Foreign, ref strAreaCode, ref strDialNo, ref strExt);
                XmlElement AreaDialing = XmlUtilities.AddElement(commDetail, "AreaDialing");
                AreaDialing.InnerText = strAreaCode;
                XmlElement DialNumber = XmlUtilities.AddElement(commDetail, "DialNumber");
                DialNumber.InnerText = strDialNo;
                // Empty and whitespace extensions are skipped, which covers the single space that
                // splitPhoneDetails returns for a domestic number without one.
                if (!string.IsNullOrWhiteSpace(strExt))
                {
                    XmlElement Ext = XmlUtilities.AddElement(commDetail, "Extension");
                    Ext.InnerText = strExt;
                }
                getDefLangCode(contact, commDetail);
                return;
            }
            /*EmailAddress Element Mapping*/
            else if ((chanCode == "Email")) 
            {
                XmlElement tempMailer = XmlUtilities.AddElement(commDetail, "URI");
                tempMailer.InnerText = contact.EMailAddress;
                getDefLangCode(contact, commDetail);
            }

        }
         /* 
          * Method to split DB PhoneString into areaCode, Phone, Ext
          * */
            public void splitPhoneDetails(string phone, Boolean isContactForeign, ref string AreaCode, ref string DialNo, ref string Ext)
             {
                // Splits a stored phone string by fixed positions into an area code, a seven-digit
                // dial number and an extension, with one layout for domestic contacts and another
                // for foreign ones. Strings shorter than the expected layout make Substring throw
                // ArgumentOutOfRangeException.
                if (!isContactForeign)
                {
                    // The domestic layout has separators at indices 0, 4 and 8: "(555)123-4567"
                    // gives area 555 and dial number 1234567. Anything from index 14 on becomes
                    // the extension, skipping the character at index 13.
                    AreaCode = phone.Substring(1, 3);
                    DialNo = phone.Substring(5, 3) + phone.Substring(9, 4);

                    if (phone.Length > 13)
                    {
                        Ext = phone.Substring(14);
                    }
                    else
                    {
                        Ext = " ";
                    }
                }
                else
                {
                    // The foreign layout is ten unseparated digits: "5551234567" gives area 555
                    // and dial number 1234567, and anything from index 10 on is the extension.
                    AreaCode = phone.Substring(0, 3);
                    DialNo = phone.Substring(3, 3) + phone.Substring(6, 4);
                    if (phone.Length > 10)
                    {
                        Ext = phone.Substring(10); 
                    }
                    else
                    {
                        Ext = "";
                    }

               }

                
           }
              
            /*Geting ISO 3166-1 alpha-2 countrycode*/
            public string convertCountryCode(string country)
            {
                // Maps a three-letter ISO region code to its two-letter code by scanning the
                // region of every specific culture. The input is uppercased, so "usa" matches
                // "USA" and returns "US".
                country = country.ToUpper();
                /*Creating Culture Object to Specific Cultures*/
                CultureInfo[] CInfoList = CultureInfo.GetCultures(CultureTypes.SpecificCultures);

                 /* Searching cultures by matching ThreeLetterISORegionName*/
                foreach (CultureInfo CInfo in CInfoList)
                {
                        /*Creating region info by Specific culture name; cultures without an LCID of their own cannot be passed by LCID*/
                    RegionInfo region = new RegionInfo(CInfo.Name);
                    // Many cultures share one region, so the scan stops at the first match.
                    if (region.ThreeLetterISORegionName.ToUpper() == country)
                      {
                            return region.TwoLetterISORegionName;

                        }
               }
               // null is returned when no region has that three-letter code.
               return null;
            }

             /*DataMapping to CorrespondeceDelivery code*/
            public string checkCorrespondenceDelivery(IContact contact)
            {
                string commDelivery = "";
               
                // Enum.GetName returns the member name, which is what BeforeMapObjectTo compares
                // against "EMail" and "Mail", or null for a value with no named member.
                commDelivery = Enum.GetName(typeof(CorrespondenceDelivery), contact.CorrespondenceDelivery);
                return commDelivery;

                
            }

            /*Preffering Language*/
            public void getDefLangCode(IContact contact, XmlElement commDetail)
            {
                string temp = null;
                // Loads the contact's identity record, using the key on contact.Identity under the
                // contact's user; the correspondence language is read from this record, not from
                // the contact.
                IContactIdentity identity = (IContactIdentity)ServerApplication.NewComponent("Welririx.Resources.ContactIdentity", contact.UserInfo);
                identity.PrimaryKey = contact.Identity.IdentityKey;
                identity.LoadByKey().Assert();
                temp = Enum.GetName(typeof(CorrespondenceLanguage), identity.CorrespondenceLanguage);
                // DefaultLanguageCode is written only for a named language other than "English";
                // English and unnamed values add nothing.
                if (!(string.IsNullOrEmpty(temp))&&(temp!="English"))
                {
                    XmlElement langCode = XmlUtilities.AddElement(commDetail, "DefaultLanguageCode");
                    langCode.InnerText = temp;
                
                }


            }

    }
}
