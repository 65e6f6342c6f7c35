/*
 * Rewrites one field of the CustomerCall sync mapping: when the Code target is filled from
 * IsResolved on a service request, the value is replaced by a status word. Every other translation
 * and source type passes through unchanged, and the mapping is never cancelled.
 */
namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CRM
{
    using System;
    using System.Xml;
    using System.Xml.XPath;
    using System.Xml.Serialization;
    using Welririx.Core;
    using Welririx.CRM;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Messaging.Processing;
    using Welririx.Core.Messaging.Utilities;

    [FieldFormatterAttribute("CustomerCall", "Sync")]
    public class SyncCustomerCallFieldFormatter : ComponentFieldFormatterBase
    {
        #region Public Methods

        public override void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            if (translation.Target.Equals("Code") && translation.Source.Equals("IsResolved"))
            {
                // The checks go from resolved, to assigned, to neither, so a request that is both
                // resolved and assigned becomes "Closed". A source that is not an IServiceRequest
                // keeps its value.
                if (source is IServiceRequest)
                {
                    IServiceRequest serviceRequest = source as IServiceRequest;
                    if (serviceRequest.IsResolved)
                    {
                        value = "Closed";
                    }
                    else if (serviceRequest.IsAssigned)
                    {
                        value = "Approved";
                    }
                    else
                    {
                        value = "Open";
                    }
                }
            }
        }

        #endregion Public Methods
    }

}
