/*
 * Writes an outbound location Code field as "Open" when the address is current and "Closed" when
 * it isn't. Every other field is left as mapped.
 */
using System;
using Welririx.Core.Messaging.Configuration;
using System.Xml;
using Welririx.Core.Messaging.Mapping.Components.Formatters;
using Welririx.Core.Messaging.Processing;
using Welririx.Property;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.Property
{
    [FieldFormatter("PublicSectorLocationMaster", "Sync")]
    public class SyncOutboundLocationFieldFormatter : ComponentFieldFormatterBase
    {
        public override void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
        {
            //Code needs to be converted from IsCurrent to Open or Closed
            cancelMapping = false;
            // All three conditions must hold, and the string comparisons are case-sensitive, so a
            // different Source or Target keeps its value.
            if (translation.Target.Equals("Code") && translation.Source.Equals("IsCurrent") && source is IAddress)
            {
                IAddress address = source as IAddress;
                if (address.IsCurrent == true)
                {
                    value = "Open";
                }
                else
                {
                    value = "Closed";
                }
            }
        }

    }
}
