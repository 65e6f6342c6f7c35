/*
 * Shapes outbound PublicSectorCase sync messages from a code enforcement case. Before the document
 * is mapped, BeforeMapDocumentTo stores the case's linear range as context variables, in meters or
 * feet depending on the current UI culture's region, along with the matching unit code.
 * BeforeMapObjectTo is driven by step IDs. It writes coordinates as degree, minute and second
 * elements, primary and responsible-account flags as "1"/"0" elements, or a contact type attribute
 * into target. convertToDMS splits a coordinate into its parts, and createDMSElements writes those
 * parts out.
 */
using Welririx.CDR.BusinessLicense;
using Welririx.CDR.CodeEnforcement;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;


namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
    [DataFormatter("PublicSectorCase", "Sync", Direction = MessageDirection.Outbound)]
    internal class SyncOutboundCase
        : ComponentDataFormatterBase
    {


        public override void BeforeMapDocumentTo(IProcessingContext context, ref object source, ref XmlNode target)
        {
            string toLinear = "";
            string fromLinear = "";
            // CreateSpecificCulture turns a neutral UI culture name such as "en" into a specific
            // one, because RegionInfo needs a region to answer IsMetric.
            var ri = new RegionInfo(CultureInfo.CreateSpecificCulture(Thread.CurrentThread.CurrentUICulture.Name).Name);

            if (ri.IsMetric)
            {
                // The source must be a code enforcement case here. The values become strings using
                // the current culture's number format.
                fromLinear = (source as Welririx.CDR.CodeEnforcement.ICase).LinearFromMeters.ToString();
                toLinear = (source as Welririx.CDR.CodeEnforcement.ICase).LinearToMeters.ToString();
            }
            else {
                fromLinear = (source as Welririx.CDR.CodeEnforcement.ICase).LinearFromFeet.ToString();
                toLinear = (source as Welririx.CDR.CodeEnforcement.ICase).LinearToFeet.ToString();
            }
            // The unit code is chosen by the same region test as the values, so "Meters" or "Feet"
            // always matches the numbers stored.
            if (ri.IsMetric)
                context.Variables.Add("linearUnitCode", "Meters");
            else context.Variables.Add("linearUnitCode", "Feet");

            context.Variables.Add("linearTo", toLinear);
            context.Variables.Add("linearFrom", fromLinear);
        }

        /// <summary>
        /// Each block runs only when the current step ID matches, and cancelMapping is always left
        /// false.
        /// </summary>
        public override void BeforeMapObjectTo(IProcessingContext context, 
            object source, 
            ref XmlNode target,
            object[] extendedProperties,
            out bool cancelMapping)
        {
            cancelMapping = false;
            decimal num1 = new decimal(0);
            decimal num2 = new decimal(0);
            decimal num3 = new decimal(0);
            decimal num4 = new decimal(0);


            // Step "18" writes the X coordinate as degrees, minutes and seconds under target, and
            // step "19" does the same for Y. Any other source type throws.
            if (CheckStepId("18", extendedProperties)){
                var case1 = source as Welririx.CDR.CodeEnforcement.ICase;
                if (case1 != null)
                {
                    num1 = (decimal)(double)case1.XCoordinate;
                    // num2–num4 receive the parts by ref and are then written out, so each step
                    // fills them again before use.
                    convertToDMS(num1, ref num2, ref num3, ref num4);
                    createDMSElements(ref target, ref num2, ref num3, ref num4);
                }
                else
                {
                    throw new Exception(string.Format("Source is not a Case"));
                }
            }
            if (CheckStepId("19", extendedProperties))
            {
                var case1 = source as Welririx.CDR.CodeEnforcement.ICase;
                if (case1 != null)
                {
                    num1 = (decimal)(double)case1.YCoordinate;
                    convertToDMS(num1, ref num2, ref num3, ref num4);
                    createDMSElements(ref target, ref num2, ref num3, ref num4);
                }
                else
                {
                    throw new Exception(string.Format("Source is not a Case"));
                }

            }

            // Step "34" writes the contact's primary-applicant and responsible-account-holder
            // flags as "1" or "0" elements.
            if (CheckStepId("34",
                extendedProperties))
            {
                var bcs = source as IComponent;
                if (bcs != null)
                {
                    var isPrimaryContact = bcs.GetProperty<bool>("IsPrimaryContact");
                    var element1 = XmlUtilities.AddElement(target, "PrimaryApplicantIndicator");
                    element1.InnerText = isPrimaryContact ? "1" : "0";
                }
                var isFeeContact = bcs.GetProperty<bool>("IsRespAccountHolder");
                var element2 = XmlUtilities.AddElement(target, "ResponsibleAccountHolderIndicator");
                element2.InnerText = isFeeContact ? "1" : "0";
            }

            // Step "32" maps the ContactType value to display text for a "type" attribute. Any
            // value other than the four listed throws NotImplementedException.
            if (CheckStepId("32", extendedProperties))
            {
                var con = source as IComponent;
                var ct = Converter.CastToString(con.GetProperty("ContactType"));
                string t = "";
                switch (ct)
                {
                    case "PropertyOwner": t = "Property Owner"; break;
                    case "OtherContact": t = "Other Contact"; break;
                    case "LicensedContact": t = "Licensed Contact"; break;
                    case "Subcontractor": t = "Subcontractor"; break;
                    default:
                        throw new System.NotImplementedException(string.Format("Unsupported contact type '{0}'.", ct));
                }
                var attribute = target.OwnerDocument.CreateAttribute("type");
                attribute.Value = t;
                // XmlNode.Attributes is null for node kinds that aren't elements, and in that case
                // no attribute is added.
                if (target.Attributes != null) target.Attributes.Append(attribute);
            }

        }

        /// <summary>
        /// Splits decimal degrees by truncating each part, so fractional seconds are dropped: 12.5125
        /// gives 12, 30, 45.
        /// </summary>
        public void convertToDMS(decimal coordinate, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {
            decimal num1;

            decimal num2 = new decimal(0);
            // Truncate rounds toward zero, so -12.5 gives -12 degrees and -30 minutes, each part
            // keeping the coordinate's sign.
            degree = Math.Truncate(coordinate);
            num1 = (coordinate - degree) * new decimal(60);
            minutes = Math.Truncate(num1);
            // The leftover fraction of a minute is scaled to seconds, and its fractional part is
            // then cut off.
            num2 = (num1 - minutes) * new decimal(60);
            seconds = Math.Truncate(num2);
        }

        /// <summary>
        /// Appends DegreeMeasure, MinuteMeasure and SecondMeasure in that order, each formatted
        /// with decimal.ToString in the current culture. The ref parameters are only read.
        /// </summary>
        public void createDMSElements(ref XmlNode target, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {

            var element1 = XmlUtilities.AddElement(target, "DegreeMeasure");
            element1.InnerText = degree.ToString();

            var element2 = XmlUtilities.AddElement(target, "MinuteMeasure");
            element2.InnerText = minutes.ToString();

            var element3 = XmlUtilities.AddElement(target, "SecondMeasure");
            element3.InnerText = seconds.ToString();

        }

    }
}
