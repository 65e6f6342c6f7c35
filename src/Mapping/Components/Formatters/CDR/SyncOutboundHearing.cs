/*
 * Formats outbound PublicSectorHearing sync messages on top of CDROutboundBase. At step "9" it
 * reads three ION identifiers from the context variables and has the inherited CreateReference
 * write a reference into target. Every step then continues to the base BeforeMapObjectTo, and
 * GetApplication returns the source itself.
 */
using System;
using Welririx.CDR.CodeEnforcement;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using System.Xml;
using Welririx.Core.Security;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
    [DataFormatter("PublicSectorHearing", "Sync", Direction = MessageDirection.Outbound)]
    public class SyncOutboundHearing
        : CDROutboundBase
    {
        public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            if (CheckStepId("9", extendedProperties))
            {
                string ion_logical_id = (string)Converter.CastToString(context.Variables["ion_logical_id"]);
                string ion_location_id = (string)Converter.CastToString(context.Variables["ion_location_id"]);
                string ion_accounting_entity_id = (string)Converter.CastToString(context.Variables["ion_accounting_entity_id"]);

                CreateReference(context, source, ref target, out cancelMapping, ion_logical_id,
                    ion_location_id,
                    ion_accounting_entity_id);
            }

            // The base call also assigns cancelMapping as an out parameter, so the value returned
            // to the caller is the one the base sets.
            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
        }

        /// <summary>
        /// The source is the record itself, whose "Application" is the common application.
        /// </summary>
        protected override IComponent GetApplication(object source)
        {
            // The as cast gives null when the source isn't an IComponent.
            return source as IComponent;
        }
    }
}
