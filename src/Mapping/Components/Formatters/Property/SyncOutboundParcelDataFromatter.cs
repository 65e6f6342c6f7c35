/*
 * Adds a listID attribute to the outbound PublicSectorParcelMaster Sync element at step "9". The
 * value is "yes" when the parcel is current and "no" otherwise.
 */
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Mapping.Components.Formatters;

using Welririx.Property;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;

using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Property
{
    [DataFormatter("PublicSectorParcelMaster", "Sync", Direction = MessageDirection.Outbound)]
    public class SyncOutboundParcelDataFromatter : ComponentDataFormatterBase
    {
        
        public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            if (CheckStepId("9", extendedProperties))
            {
                IParcel parcel = source as IParcel;
                XmlElement parcelElement = target as XmlElement;

                // The as-casts leave other source types, and targets that aren't elements,
                // unchanged instead of failing.
                if (parcel != null && parcelElement != null)
                {
                    parcelElement.SetAttribute("listID", parcel.IsCurrent ? "yes" : "no");
                }
            }
        }

    }
}
