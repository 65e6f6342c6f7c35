/*
 * Prepares outbound permit sync messages for four application families: building, project,
 * planning and use. BeforeMapDocumentTo reads the whole application and stores its status code,
 * plan count, key field name, linear range, length unit and currency in the processing context's
 * variables for the mapping to use. BeforeMapObjectTo works on one mapped object at a time,
 * choosing its work by step id. For applicant objects it adds a type attribute and two indicator
 * elements. For building or use applications it writes a coordinate as degree, minute and second
 * elements, using convertToDMS and then createDMSElements.
 */
namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
	using System;
	using System.Linq;
    using System.Xml;
    using System.Xml.Serialization;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Messaging.Processing;
    using Welririx.Core.Messaging.Utilities;
    using Welririx.CDR.Building;
    using Welririx.CDR.Planning;
    using Welririx.CDR.Project;
    using Welririx.CDR.Use;

    [DataFormatterAttribute("PublicSectorPermit", "Sync", Direction = Welririx.Core.Messaging.MessageDirection.Outbound)]
    public class SyncOutboundPermit : ComponentDataFormatterBase
    {
        #region Public Methods

        /// <summary>
        /// Pulls the same six values from whichever family interface the source implements and adds
        /// them to context.Variables. The length unit and currency come from the current UI
        /// culture's region, not from the application.
        /// </summary>
        public override void BeforeMapDocumentTo(Welririx.Core.Messaging.Processing.IProcessingContext context, ref object source, ref System.Xml.XmlNode target)
        {
            string statusCode = "";
            string appKey = "";
            string plansNumber = "";
            string linearToValue = "";
            string linearFromValue = "";
            // CreateSpecificCulture turns a neutral culture name such as "en" into a specific one
            // such as "en-US", so that a RegionInfo can be built from it. This single region
            // decides both meters versus feet and the currency code.
            System.Globalization.RegionInfo regionInfo = new System.Globalization.RegionInfo(System.Globalization.CultureInfo.CreateSpecificCulture(System.Threading.Thread.CurrentThread.CurrentUICulture.Name).Name);

            // The interfaces are tested in this order, and the first match wins, so a source
            // implementing several is treated as a building application first.
            if (source is IBuildingApplication)
            {
                statusCode = (source as IBuildingApplication).BuildingApplicationStatus.Code;
                plansNumber = Welririx.Core.Converter.CastToString((source as IBuildingApplication).NumberOfPlans);
                // appKey holds the literal name of the key field, not a key value.
                appKey = "BuildingApplicationKey";

                if (regionInfo.IsMetric)
                {
                    linearFromValue = (source as IBuildingApplication).LinearFromMeters.ToString();
                    linearToValue = (source as IBuildingApplication).LinearToMeters.ToString();
                }
                else
                {
                    linearFromValue = (source as IBuildingApplication).LinearFromFeet.ToString();
                    linearToValue = (source as IBuildingApplication).LinearToFeet.ToString();
                }
            }
            else if (source is IProjectApplication)
            {
                statusCode = (source as IProjectApplication).ProjectApplicationStatus.Code;
                // For projects, the "plansNumber" variable carries NumberOfProjects rather than a
                // plan count.
                plansNumber = Welririx.Core.Converter.CastToString((source as IProjectApplication).NumberOfProjects);
                appKey = "ProjectApplicationKey";

                if (regionInfo.IsMetric)
                {
                    linearFromValue = (source as IProjectApplication).LinearFromMeters.ToString();
                    linearToValue = (source as IProjectApplication).LinearToMeters.ToString();
                }
                else
                {
                    linearFromValue = (source as IProjectApplication).LinearFromFeet.ToString();
                    linearToValue = (source as IProjectApplication).LinearToFeet.ToString();
                }
            }
            else if (source is IPlanningApplication)
            {
                statusCode = (source as IPlanningApplication).PlanApplicationStatus.Code;
                plansNumber = Welririx.Core.Converter.CastToString((source as IPlanningApplication).NumberOfPlans);
                appKey = "PlanningApplicationKey";

                if (regionInfo.IsMetric)
                {
                    linearFromValue = (source as IPlanningApplication).LinearFromMeters.ToString();
                    linearToValue = (source as IPlanningApplication).LinearToMeters.ToString();
                }
                else
                {
                    linearFromValue = (source as IPlanningApplication).LinearFromFeet.ToString();
                    linearToValue = (source as IPlanningApplication).LinearToFeet.ToString();
                }
            }
            else if (source is IUseApplication)
            {
                statusCode = (source as IUseApplication).UseApplicationStatus.Code;
                plansNumber = Welririx.Core.Converter.CastToString((source as IUseApplication).NumberOfPlans);
                appKey = "UseApplicationKey";

                if (regionInfo.IsMetric)
                {
                    linearFromValue = (source as IUseApplication).LinearFromMeters.ToString();
                    linearToValue = (source as IUseApplication).LinearToMeters.ToString();
                }
                else
                {
                    linearFromValue = (source as IUseApplication).LinearFromFeet.ToString();
                    linearToValue = (source as IUseApplication).LinearToFeet.ToString();
                }
            }
            else
            {
                // A source matching none of the four interfaces stops the mapping here, before any
                // context variable is added.
                throw new System.Exception(string.Format("Unknown CDR product family Type. Type='{0}'", source.GetType().FullName));
            }

            // This uses the same regionInfo test as the branches above, so the unit code always
            // matches the unit of linearFrom and linearTo.
            if (regionInfo.IsMetric)
            {
                context.Variables.Add("linearUnitCode", "Meters");
            }
            else
            {
                context.Variables.Add("linearUnitCode", "Feet");
            }

            context.Variables.Add("linearTo", linearToValue);
            context.Variables.Add("plansNumber", plansNumber);
            context.Variables.Add("linearFrom", linearFromValue);
            // ISOCurrencySymbol is the region's three-letter ISO 4217 code, for example "USD" for
            // the United States.
            context.Variables.Add("currencyID", regionInfo.ISOCurrencySymbol);
            context.Variables.Add("StatusCode", statusCode);
            context.Variables.Add("ApplicationKey", appKey.ToString());
        }

        /// <summary>
        /// Never sets cancelMapping to true. Its work depends on the source's interface and on the
        /// step ids found in extendedProperties.
        /// </summary>
        public override void BeforeMapObjectTo(IProcessingContext context, object source, ref System.Xml.XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            // The applicant interfaces of all four families take the same path.
            if(source is Welririx.CDR.Building.IApplicant || source is Welririx.CDR.Use.IApplicant || source is Welririx.CDR.Planning.IApplicant || source is Welririx.CDR.Project.IApplicant)
            {
                //+++++++++++++++++++++++++++
                //Map person Type

                if (CheckStepId("28", extendedProperties))
                {
                    IComponent appObj = source as IComponent;
                    string SOAP_applTypeValue = appObj.GetProperty("ApplicantType").ToString();
                    string CDR_AttrVal = "";
                    // Turns the ApplicantType value into spaced display text. Any value not listed
                    // throws, which aborts the mapping of this applicant.
                    switch (SOAP_applTypeValue)
                    {
                        case "PropertyOwner": CDR_AttrVal = "Property Owner"; break;
                        case "OtherContact": CDR_AttrVal = "Other Contact"; break;
                        case "LicensedContact": CDR_AttrVal = "Licensed Contact"; break;
                        case "Subcontractor": CDR_AttrVal = "Subcontractor"; break;
                        default: throw new System.NotImplementedException(string.Format("Unsupported applicant type '{0}'.", SOAP_applTypeValue.ToString()));
                    }

                    //add type attribute
                    XmlAttribute appTypeAtribute = target.OwnerDocument.CreateAttribute("type");
                    appTypeAtribute.Value = CDR_AttrVal;
                    // XmlNode.Attributes is null for nodes that are not elements, so on such a
                    // target the type attribute is created but never attached.
                    if (target.Attributes != null)
                    {
                        target.Attributes.Append(appTypeAtribute);
                    }
                }

                //+++++++++++++++++++++++++++
                //Map Primary applicant:

                if (CheckStepId("30", extendedProperties))
                {
                    IComponent appObj = source as IComponent;
                    string SOAP_applTypeValue = appObj.GetProperty("ApplicantType").ToString();
                    string isPrimaryVal = appObj.GetProperty("IsPrimaryApplicant").ToString();
                    XmlElement primaryAppInd = Welririx.Core.Messaging.Utilities.XmlUtilities.AddElement(target, "PrimaryApplicantIndicator");

                    // A bool true prints as "True". Any other text, including "False", yields "0".
                    if (isPrimaryVal == "True")
                    {
                        primaryAppInd.InnerText = "1";
                    }
                    else
                    {
                        primaryAppInd.InnerText = "0";
                    }

                    string respAcctHolder = appObj.GetProperty("IsRespAccountHolder").ToString();
                    XmlElement respAcctHolderInd = Welririx.Core.Messaging.Utilities.XmlUtilities.AddElement(target, "ResponsibleAccountHolderIndicator");

                    if (respAcctHolder == "True")
                    {
                        respAcctHolderInd.InnerText = "1";
                    }
                    else
                    {
                        respAcctHolderInd.InnerText = "0";
                    }
                }
            }

            //Mapping location latitude/longitude coordinates
            if (source is IBuildingApplication || source is Welririx.CDR.Use.IUseApplication)
            {
                // These locals are shared by steps 17 and 18. convertToDMS overwrites all three,
                // so no values carry over between the two steps.
                decimal coord = 0;
                decimal degree = 0;
                decimal minutes = 0;
                decimal seconds = 0;

                // Step 17 uses XCoordinate and step 18 uses YCoordinate. If both steps match in
                // one call, two sets of Degree, Minute and Second elements are added to the same
                // target.
                if (CheckStepId("17", extendedProperties))
                {
                    if (source is IBuildingApplication)
                    {
                        coord = (decimal)(source as IBuildingApplication).XCoordinate;
                    }
                    else if (source is IUseApplication)
                    {
                        coord = (decimal)(source as Welririx.CDR.Use.IUseApplication).XCoordinate;
                    }

                    convertToDMS(coord, ref degree, ref minutes, ref seconds);
                    createDMSElements(ref target, ref degree, ref minutes, ref seconds);
                }

                if (CheckStepId("18", extendedProperties))
                {
                    if (source is IBuildingApplication)
                    {
                        coord = (decimal)(source as IBuildingApplication).YCoordinate;
                    }
                    else if (source is IUseApplication)
                    {
                        coord = (decimal)(source as Welririx.CDR.Use.IUseApplication).YCoordinate;
                    }

                    convertToDMS(coord, ref degree, ref minutes, ref seconds);
                    createDMSElements(ref target, ref degree, ref minutes, ref seconds);
                }
            }
        } // BeforeMapObjectTo

        #endregion Public Methods

        /// <summary>
        /// Splits a decimal-degree value into whole degrees, minutes and seconds through the ref
        /// outputs; their incoming values are ignored. For example, 10.1234 gives 10 degrees, then
        /// 0.1234 × 60 = 7.404, so 7 minutes, then 0.404 × 60 = 24.24, so 24 seconds.
        /// </summary>
        public void convertToDMS(decimal coordinate, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {
            decimal minutesTemp;
            decimal secondsTemp = 0;

            // Math.Truncate rounds toward zero, so every part keeps the coordinate's sign; -12.5
            // gives -12 degrees, -30 minutes, 0 seconds.
            degree = Math.Truncate(coordinate);
            minutesTemp = (coordinate - degree) * 60;
            minutes = Math.Truncate(minutesTemp);
            secondsTemp = (minutesTemp - minutes) * 60;
            // The fraction of a second is dropped rather than rounded, so 24.99 seconds is written
            // as 24.
            seconds = Math.Truncate(secondsTemp);
        }

        /// <summary>
        /// Adds three elements to target in the order DegreeMeasure, MinuteMeasure, SecondMeasure.
        /// Their text comes from decimal.ToString, so it follows the current culture's number
        /// format.
        /// </summary>
        public void createDMSElements(ref System.Xml.XmlNode target, ref decimal degree, ref decimal minutes, ref decimal seconds)
        {

            XmlElement degreeElement = Welririx.Core.Messaging.Utilities.XmlUtilities.AddElement(target, "DegreeMeasure");
            degreeElement.InnerText = degree.ToString();

            XmlElement minuteElement = Welririx.Core.Messaging.Utilities.XmlUtilities.AddElement(target, "MinuteMeasure");
            minuteElement.InnerText = minutes.ToString();

            XmlElement secondElement = Welririx.Core.Messaging.Utilities.XmlUtilities.AddElement(target, "SecondMeasure");
            secondElement.InnerText = seconds.ToString();
        }

    } // SyncOutboundPermit

} // end namespace
