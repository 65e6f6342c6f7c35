using Welririx.Billing;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using System;
using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Billing
{
    /// <summary>
    /// Field formatter for CustomerPartyMaster Sync; it only changes the AccountStatus field of
    /// accounts.
    /// </summary>
    [FieldFormatter("CustomerPartyMaster", "Sync")]
    public class SyncCustomerPartyMasterFieldFormatter : ComponentFieldFormatterBase
    {
        /// <summary>
        /// Before mapping the value
        /// </summary>
        /// <param name="context">The processing context</param>
        /// <param name="source">The source object</param>
        /// <param name="target">The message to be sent to the third-party using this messaging engine</param>
        /// <param name="translation">The field mapping being mapped</param>
        /// <param name="value">The value to be mapped</param>
        /// <param name="extendedProperties">User defined attributes</param>
        /// <param name="cancelMapping">True to cancel mapping the field, otherwise false</param>
        public override void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;            
            // The source must be an IAccount; otherwise the value passes through unchanged.
            if(translation.Source.Equals("AccountStatus") && source is IAccount)
            {
                IAccount account = source as IAccount;

                // Open maps to "Open"; any other status maps to its enum name.
                if(account.Status == AccountStatus.Open)
                {
                    value = "Open";
                }
                else
                {
                    value = account.Status.ToString();
                }
                
            }
        }
    }
}
