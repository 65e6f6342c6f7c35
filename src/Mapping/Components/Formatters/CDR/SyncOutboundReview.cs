/*
 * Prepares outbound review sync messages. It adds one step of its own and leaves everything else
 * to CDROutboundBase: on step 13 it builds a Reference element from three ion identifiers held in
 * the context variables, then always calls the base hook. GetApplication treats the source record
 * itself as the application.
 */
namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
	using System;
    using System.Xml;
    using System.Xml.Serialization;
    using Welririx.Core;
    using Welririx.Core.Data;
    using Welririx.Core.Messaging.Processing;
    using Welririx.Core.Messaging.Utilities;

    [DataFormatterAttribute("PublicSectorReview", "Sync", Direction = Welririx.Core.Messaging.MessageDirection.Outbound)]
    public class SyncOutboundReview : CDROutboundBase
    {
        #region Public Methods

        public override void BeforeMapObjectTo(Welririx.Core.Messaging.Processing.IProcessingContext context, object source, ref System.Xml.XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            #region Item - Create the Reference element

            // CreateReference runs only when step 13 is present.
            if (CheckStepId(@"13", extendedProperties))
            {
                // CastToString converts each context variable to text before it goes into the
                // reference.
                string ionLogId = Welririx.Core.Converter.CastToString(context.Variables["ion_logical_id"]);
                string ionLocationId = Welririx.Core.Converter.CastToString(context.Variables["ion_location_id"]);
                string ionAcctEntityId = Welririx.Core.Converter.CastToString(context.Variables["ion_accounting_entity_id"]);

                CreateReference(context, source, ref target, out cancelMapping, ionLogId, ionLocationId, ionAcctEntityId);
            }

            #endregion Item - Create the Reference element
            // The base call runs on every path, and its out argument replaces whatever
            // cancelMapping CreateReference set, so the base decides whether the mapping is
            // cancelled.
            base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
        } // BeforeMapObjectTo

        /// <summary>
        /// The source is the record itself, whose "Application" is the common application.
        /// </summary>
        protected override Welririx.Core.Business.IComponent GetApplication(object source)
        {
            // With the as operator, a source that is not an IComponent yields null instead of
            // throwing.
            return source as Welririx.Core.Business.IComponent;
        }

        #endregion Public Methods

    } // SyncOutboundReview
} // end namespace
