/*
 * Turns an inbound PublicSectorInspection message into a loaded inspection component.
 * BeforeMapDocumentFrom splits the DocumentID into an application key and an inspection key, then
 * loads the application. The application's product family decides which family's inspection
 * component is created. The code then loads that inspection, sets and loads its inspection type
 * and same-trip inspection, and calls SetDuration and SetApplication before handing the component
 * back through target. The family read from the application drives both the creation switch and
 * SetApplication, so a family added to one switch also needs adding to the other.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Processing;
using System;
using System.Xml.XPath;
using System.Xml;
using Welririx.CDR;
using Welririx.Core.Messaging.Utilities;
using Welririx.CDR.Use;
using Welririx.CDR.BusinessLicense;
using Welririx.CDR.Planning;
using Welririx.CDR.Building;
using Welririx.CDR.Project;
using Welririx.CDR.TradeLicense;
using Welririx.CDR.CodeEnforcement;

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR
{
    [DataFormatter("PublicSectorInspection", "Process", Direction = MessageDirection.Inbound)]
    public class ProcessInboundInspection
        : CDRInboundBase
    {
        #region CDRInboundBase Members

        /// <summary>
        /// Whatever object the caller passes in target is replaced by the loaded inspection
        /// component.
        /// </summary>
        public override void BeforeMapDocumentFrom(IProcessingContext context, XPathNavigator source, ref object target)
        {
            // This path starts with //, so it searches the whole document. The later paths
            // (InspectionTrip/..., InspectionType) are relative to source instead.
            XPathNavigator nav = source.SelectSingleNode("//PublicSectorInspection/DocumentID/ID");
            var idvalue = Converter.CastToString(nav.TypedValue);
            // Blank or whitespace-only IDs are rejected before they are split.
            if (string.IsNullOrWhiteSpace(idvalue)) throw new Exception("DocumentID cannot be null or empty.");
            // The DocumentID is read as an application key, optionally followed by a hyphen and an
            // inspection key. For example, "1234-56" gives appKey 1234 and inspKey 56, while
            // "1234" leaves inspKey at 0. Anything after a second hyphen is ignored.
            string[] arr = idvalue.Split('-');
            int appKey = Converter.CastToInt(arr[0]);
            int inspKey = 0;
            // This stays empty when the source has no same-trip reference node, and that empty
            // value is still written into the same-trip key below.
            string inspectionIdentifier = "";
            if (arr.Length > 1)
            {
                inspKey = Converter.CastToInt(arr[1]);
            }

            Welririx.CDR.IApplication app = ServerApplication.NewComponent<Welririx.CDR.IApplication>();
            app.ApplicationKey = appKey;
            // Assert handles the call's error result. A missing row is checked separately so the
            // message can name the key that was looked up.
            Result result = app.LoadByKey();
            result.Assert();
            if (result.IsNoDataFound)
            {
                throw new Exception(string.Format("Could not find CDR Application with application key '{0}'.", appKey));
            }

            IComponent inspection = null;
            XPathNavigator sameTripNav = null;

            // Each case creates its own family's inspection interface. The same-trip lookup is the
            // same in every case.
            switch (app.CDRProductFamily)
            {
                case CDRProductFamily.Building:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.Building.IInspection>();
                    // This is relative to source and selects the text node of the referenced
                    // inspection's ID.
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        // A text value that isn't empty is used as the same-trip identifier, and
                        // an empty one becomes "1".
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.Project:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.Project.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.Planning:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.Planning.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.Use:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.Use.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.BusinessLicense:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.BusinessLicense.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.TradeLicense:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.TradeLicense.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
                case CDRProductFamily.CodeEnforcement:
                    inspection = ServerApplication.NewComponent<Welririx.CDR.CodeEnforcement.IInspection>();
                    sameTripNav = source.SelectSingleNode("InspectionTrip/WithInspectionReference/DocumentID/ID/text()");
                    if (sameTripNav != null)
                    {
                        if (!string.IsNullOrEmpty(sameTripNav.Value) || !string.IsNullOrWhiteSpace(sameTripNav.Value))
                        {
                            inspectionIdentifier = sameTripNav.Value;
                        }
                        else
                        {
                            inspectionIdentifier = "1";
                        }
                    }
                    break;
            }
            // inspKey from the DocumentID selects the inspection record, and it is 0 when the ID
            // had no hyphen part.
            inspection.PrimaryKey = inspKey;
            inspection.LoadByKey().Assert();

            // The code is written into the nested InspectionType before that component is loaded
            // below, so the load works from this code.
            inspection.SetProperty("InspectionType.Code", source.SelectSingleNode("InspectionType/text()").Value);

            var component = inspection.GetProperty("InspectionType") as IComponent;
            component.Load().Assert();

            // Code enforcement inspections link their same-trip inspection through
            // CaseInspectionKey, while every other family uses InspectionKey.
            if (app.CDRProductFamily == CDRProductFamily.CodeEnforcement)
            {
                inspection.SetProperty("SameTripInspection.CaseInspectionKey", inspectionIdentifier);
            }
            else
            {
                inspection.SetProperty("SameTripInspection.InspectionKey", inspectionIdentifier);
            }
            // This loads the same-trip inspection from the identifier that was just set.
            var stc = inspection.GetProperty("SameTripInspection") as IComponent;
            stc.Load().Assert();

            // Both helpers write onto the inspection after it and its related components have been
            // loaded.
            SetDuration(inspection, source);
            SetApplication(inspection, app.CDRProductFamily, source);

            target = inspection;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Reads InspectionDuration as an XML Schema duration and stores it as decimal hours in
        /// InspectionHours. If the element is absent, the property is left untouched. If it is
        /// present but blank, the property is set to 0.
        /// </summary>
        private void SetDuration(IComponent component, XPathNavigator source)
        {
            XPathNavigator nav = source.SelectSingleNode("//PublicSectorInspection/InspectionDuration");
            if (null != nav)
            {
                string value = nav.Value;
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Only the Hours and Minutes parts are used, so days and seconds add nothing.
                    // For example, "PT2H30M" gives 2 + 30/60 = 2.5, and "P1DT2H" gives 2.0.
                    TimeSpan duration = XmlConvert.ToTimeSpan(value);
                    int hoursDuration = duration.Hours;
                    int durationMinutes = duration.Minutes;
                    // Dividing by 60m keeps the division in decimal, so 30 minutes becomes 0.5 and
                    // not the 0 an int division would give.
                    decimal minutesDuration = Convert.ToDecimal(durationMinutes / 60m);
                    double inspectionHours = Convert.ToDouble(hoursDuration) + Convert.ToDouble(minutesDuration);
                    component.SetProperty("InspectionHours", inspectionHours);
                }
                else
                {
                    component.SetProperty("InspectionHours", 0);
                }
            }
        }

        /// <summary>
        /// Attaches the related application record for the given family. Each case passes
        /// GetApplication the family's reference element and number element names: permit and
        /// ApplicationNumber, license and LicenseNumber, or case and CaseNumber. Families not
        /// listed leave the inspection unchanged.
        /// </summary>
        private void SetApplication(IComponent inspection, CDRProductFamily family, XPathNavigator source)
        {
            switch (family)
            {
                case CDRProductFamily.Building:
                    (inspection as Welririx.CDR.Building.IInspection).BuildingApplication = GetApplication<IBuildingApplication>(source, "PublicSectorPermitReference", "ApplicationNumber");
                    break;
                case CDRProductFamily.Project:
                    (inspection as Welririx.CDR.Project.IInspection).ProjectApplication = GetApplication<IProjectApplication>(source, "PublicSectorPermitReference", "ApplicationNumber");
                    break;
                case CDRProductFamily.Planning:
                    (inspection as Welririx.CDR.Planning.IInspection).PlanningApplication = GetApplication<IPlanningApplication>(source, "PublicSectorPermitReference", "ApplicationNumber");
                    break;
                case CDRProductFamily.Use:
                    (inspection as Welririx.CDR.Use.IInspection).UseApplication = GetApplication<IUseApplication>(source, "PublicSectorPermitReference", "ApplicationNumber");
                    break;
                case CDRProductFamily.BusinessLicense:
                    (inspection as Welririx.CDR.BusinessLicense.IInspection).LicenseApplication = GetApplication<ILicenseApplication>(source, "PublicSectorLicenseReference", "LicenseNumber");
                    break;
                case CDRProductFamily.TradeLicense:
                    (inspection as Welririx.CDR.TradeLicense.IInspection).TradeLicense = GetApplication<ITradeLicense>(source, "PublicSectorLicenseReference", "LicenseNumber");
                    break;
                case CDRProductFamily.CodeEnforcement:
                    (inspection as Welririx.CDR.CodeEnforcement.IInspection).Case = GetApplication<ICase>(source, "PublicSectorCaseReference", "CaseNumber");
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
