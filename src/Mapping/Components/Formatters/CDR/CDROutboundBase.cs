/*
 * Helps outbound CDR data formatters write a document reference for an application into the
 * outgoing XML. Each subclass supplies GetApplication, which turns the mapping source into a
 * component. GetCommonApplication reads that component's Application property, and CreateReference
 * picks a reference element name from the application's CDR product family. CreateReference then
 * adds referenceName/DocumentID/ID under the target, with the application key as text and lid,
 * location and accountingEntity as attributes.
 */
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Processing;
using System;
using System.Xml;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
    public abstract class CDROutboundBase : ComponentDataFormatterBase
    {
        /// <summary>
        /// Get "Application" object from source
        /// </summary>
        /// <param name="source">Source</param>
        /// <returns>Application object</returns>
        protected abstract IComponent GetApplication(object source);

        /// <summary>
        /// Creates Accounting Reference at beMapDocumentTo
        /// </summary>
        /// <param name="context">Processing Context</param>
        /// <param name="source">Source</param>
        /// <param name="target">Target</param>
        /// <param name="cancelMapping">Cancel Mapping</param>
        /// <param name="lid">Logical ID</param>
        /// <param name="location">Location</param>
        /// <param name="acctgEntity">AccountingEntity</param>
        protected void CreateReference(IProcessingContext context, object source, ref XmlNode target, out bool cancelMapping, string lid, string location, string acctgEntity)
        {
            // The out value is assigned before any lookup, so every normal return reports true.
            cancelMapping = true;

            Welririx.CDR.IApplication commonApplication = GetCommonApplication(source);

            string referenceName = "";

            // Several product families share one reference name. For example,
            // PublicHealthLicensing and Licensing both yield PublicSectorLicenseReference.
            switch (commonApplication.CDRProductFamily)
            {
                case Welririx.CDR.CDRProductFamily.Permit:
                case Welririx.CDR.CDRProductFamily.PublicHealthPermit:
                case Welririx.CDR.CDRProductFamily.ProjectManagementPermit:
                case Welririx.CDR.CDRProductFamily.AMU3PEPermit:
                    referenceName = "PublicSectorPermitReference";
                    break;
                case Welririx.CDR.CDRProductFamily.Licensing:
                case Welririx.CDR.CDRProductFamily.PublicHealthLicensing:
                    referenceName = "PublicSectorLicenseReference";
                    break;
                case Welririx.CDR.CDRProductFamily.CaseTracking:
                    referenceName = "PublicSectorCaseReference";
                    break;
                default:
                    // Any other family throws before any element is added, so the target gets no
                    // reference.
                    throw new NotImplementedException(string.Format(
                        "Unsupported CDR product family '{0}'.",
                        commonApplication.CDRProductFamily));
            }

            // Nests three elements with referenceName outermost and ID innermost. Only the
            // innermost ID element receives the key text and the attributes.
            XmlElement docIdElement = XmlUtilities.AddElement(XmlUtilities.AddElement(XmlUtilities.AddElement(target, referenceName), "DocumentID"), "ID");
            docIdElement.InnerText = Converter.CastToString(commonApplication.ApplicationKey);
            docIdElement.SetAttribute("lid", lid);
            docIdElement.SetAttribute("location", location);
            docIdElement.SetAttribute("accountingEntity",acctgEntity);
        }

        /// <summary>
        /// Get CommonApplication component from source object
        /// </summary>
        /// <param name="source">Source</param>
        /// <returns>CommonApplication component</returns>
        private Welririx.CDR.IApplication GetCommonApplication(object source)
        {
            // The component returned by the subclass must expose an Application property holding
            // the common CDR application.
            return GetApplication(source).GetProperty<Welririx.CDR.IApplication>("Application");
        }
    }
}
