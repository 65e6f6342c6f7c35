/*
 * Prepares licence records for an outbound "Sync" mapping. BeforeMapDocumentTo stores the status
 * code in the context and, for business licence applications, the linear from and to values with
 * their unit, choosing meters or feet from the region of the current UI culture.
 * BeforeMapObjectTo, when steps 15 and 25 are configured, adds indicator and business-type
 * elements to the target node.
 */
#region Using directives

using System;
using System.Globalization;
using System.Xml;
using System.Threading;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;

#endregion

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR {
	[DataFormatter("PublicSectorLicense", "Sync", Direction = MessageDirection.To)]
	internal class SyncOutboundLicense : ComponentDataFormatterBase {
		#region Public Methods

		public override void BeforeMapDocumentTo(IProcessingContext context, ref object source, ref XmlNode target) {

			// The empty defaults mean all three variables are added for any source. A trade
			// licence gets only a status, and any other type gets three empty strings.
			String Status = "";
			String linearTo = "";
			String linearFrom = "";
			// The unit system follows the current UI culture's region. A neutral UI culture is
			// mapped to its specific culture first.
			RegionInfo country = new RegionInfo(CultureInfo.CreateSpecificCulture(System.Threading.Thread.CurrentThread.CurrentUICulture.Name).Name);

			// The application's status and linear units are required in syncmanager messaging.	
			if (source is Welririx.CDR.BusinessLicense.ILicenseApplication) {
				Status = ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).BusinessLicenseStatus.Code;
				// A neutral UI culture such as "en" becomes "en-US", which is not metric, so feet
				// are used.
				if (country.IsMetric) {
					Double m = ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).LinearFromMeters;
					// Double.ToString follows the current culture, so the decimal separator can
					// vary, for example "12,5" under a German culture.
					linearFrom = m.ToString();
					Double n = ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).LinearToMeters;
					linearTo = n.ToString();
				} else {
					Double f = ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).LinearFromFeet;
					linearFrom = f.ToString();
					linearTo = ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).LinearToFeet.ToString();
				}

				// The unit code is added only for business licence applications and follows the
				// same IsMetric test as the values.
				if (country.IsMetric) {
					context.Variables.Add("linearUnitCode", "Meters");
				} else {
					context.Variables.Add("linearUnitCode", "Feet");
				}

			} else if (source is Welririx.CDR.TradeLicense.ITradeLicense) {
				Status = ((Welririx.CDR.TradeLicense.ITradeLicense)source).TradeStatus.Code;
			}
			context.Variables.Add("Status",		Status);
			context.Variables.Add("linearTo",		linearTo);
			context.Variables.Add("linearFrom",	linearFrom);
		}

		public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping) {

			cancelMapping = false;

			if (CheckStepId("15", extendedProperties)) {
				// The source must implement IComponent; otherwise component is null and
				// GetProperty throws.
				IComponent component = source as IComponent;
				//Cast PrimaryApplicantIndicator from string
				bool isLicensee = component.GetProperty<bool>("IsLicensee");
				XmlElement xmlElementPrimaryApplicantIndicator = XmlUtilities.AddElement(target, "PrimaryApplicantIndicator");
				// The boolean property is written as the text "1" or "0".
				xmlElementPrimaryApplicantIndicator.InnerText = isLicensee ? "1" : "0";

				//Cast ResponsibleAccountHolderIndicator from string
				bool isRespAccountHolder = component.GetProperty<bool>("IsRespAccountHolder");
				XmlElement xmlElementResponsibleAccountHolderIndicator = XmlUtilities.AddElement(target, "ResponsibleAccountHolderIndicator");
				xmlElementResponsibleAccountHolderIndicator.InnerText = isRespAccountHolder ? "1" : "0";
			}

			if (CheckStepId("25", extendedProperties)) {
				// Step 25 adds BusinessType only for business licence applications; for other
				// sources it adds nothing.
				if (source is Welririx.CDR.BusinessLicense.ILicenseApplication) {
					String orgType = "";

					// An exact, case-sensitive match on the value's string form. "Sole Proprietor"
					// becomes "Property Owner", "Corporation" becomes "Other Contact", and the
					// other listed values pass through unchanged.
					switch (((Welririx.CDR.BusinessLicense.ILicenseApplication)source).TypeOfBusiness.ToString())
					{
						case "Sole Proprietor":
							orgType = "Property Owner";
							break;
						case "Corporation":
							orgType = "Other Contact";
							break;
						case "LLC":
							orgType = "LLC";
							break;
						case "Partnership":
							orgType = "Partnership";
							break;
						case "Other":
							orgType = "Other";
							break;
						case "None":
							orgType = "None";
							break;
						default:
							// Any other value throws before the element is added, so the target
							// node is left without BusinessType.
							throw new NotImplementedException(string.Format("Unsupported Business Type '{0}'.", ((Welririx.CDR.BusinessLicense.ILicenseApplication)source).TypeOfBusiness.ToString()));
					}

					XmlElement xmlElementBusinessType = XmlUtilities.AddElement(target, "BusinessType");
					xmlElementBusinessType.InnerText = orgType;
				}
			}
		}

		#endregion
	}
}
