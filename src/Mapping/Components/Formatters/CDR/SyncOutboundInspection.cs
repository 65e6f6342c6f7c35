/*
 * Turns one inspection, from any of seven CDR product families, into values for an outbound "Sync"
 * mapping. BeforeMapDocumentTo finds which inspection interface the source implements, reads the
 * owning record's key and reference number, four flags, the hours and the same-trip key, and
 * stores them as context variables: a composite document id, separate permit, case and licence
 * references, hours as an XML duration, and flags as 1 or 0. BeforeMapObjectTo adds a reference at
 * step 8 from identifiers held in context variables, then calls the base class. GetApplication
 * finds the owning component for the same seven types, and any other type throws.
 */
#region Using directives

using System;
using System.Xml;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Mapping.Components.Formatters;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Processing;

#endregion

namespace Welririx.Core.Messaging.Mapping.Components.Formatters.CDR {
	/// <summary>
	/// Every method here tests the same seven inspection interfaces, so a new product family needs
	/// a branch both in BeforeMapDocumentTo and in GetApplication.
	/// </summary>
	[DataFormatter("PublicSectorInspection", "Sync", Direction = MessageDirection.To)]
	public class SyncOutboundInspection : CDROutboundBase {
		#region Public Methods

		/// <summary>
		/// Called before mapping a document.
		/// </summary>
		/// <param name="context">Provides access to the Mapping context.</param>
		/// <param name="source">Provides access to the source object.</param>
		/// <param name="target">Provides access to the target XmlNode.</param>
		public override void BeforeMapDocumentTo(IProcessingContext context, ref object source, ref XmlNode target) {
			// The source must implement IComponent; otherwise component is null and reading
			// PrimaryKey on the next line throws.
			IComponent component = source as IComponent;
			// The inspection's own key, which becomes the second half of DocIDInspection below.
			int primaryKey = Converter.CastToInt(component.PrimaryKey);

			// --Inspection Reference Number is a concatenation of both application key (string) 
			// and the inspection reference id (integer).
			int intKey = 0;
			// Every branch below assigns all of these or throws, so each is definitely assigned
			// when the variables are added after the chain.
			string strAppNo, strCodeCaseNo, strLicenseNo;
			bool bIsPartial, bIsComputerGenerated, bIsGeneratedbasedOnResult, bIsRelevant;
			double dblInspectionHours;
			int same_trip_key;

			// The first matching interface wins. Each branch fills exactly one of the three
			// reference strings and leaves the other two empty.
			if (source is Welririx.CDR.Building.IInspection){
				// Building, Project, Planning and Use take the application key and
				// ApplicationNumber from their own application property and file the number as the
				// permit reference.
				intKey = ((Welririx.CDR.Building.IInspection)source).BuildingApplication.Application.ApplicationKey;
				strAppNo = ((Welririx.CDR.Building.IInspection)source).BuildingApplication.ApplicationNumber;
				strLicenseNo = String.Empty;
				strCodeCaseNo = String.Empty;
				bIsPartial = ((Welririx.CDR.Building.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.Building.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.Building.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.Building.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.Building.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.Building.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.Project.IInspection){
				intKey = ((Welririx.CDR.Project.IInspection)source).ProjectApplication.Application.ApplicationKey;
				strAppNo = ((Welririx.CDR.Project.IInspection)source).ProjectApplication.ApplicationNumber;
				strLicenseNo = String.Empty;
				strCodeCaseNo = String.Empty;
				bIsPartial = ((Welririx.CDR.Project.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.Project.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.Project.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.Project.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.Project.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.Project.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.Planning.IInspection){
				intKey = ((Welririx.CDR.Planning.IInspection)source).PlanningApplication.Application.ApplicationKey;
				strAppNo = ((Welririx.CDR.Planning.IInspection)source).PlanningApplication.ApplicationNumber;
				strLicenseNo = String.Empty;
				strCodeCaseNo = String.Empty;
				bIsPartial = ((Welririx.CDR.Planning.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.Planning.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.Planning.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.Planning.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.Planning.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.Planning.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.Use.IInspection){
				intKey = ((Welririx.CDR.Use.IInspection)source).UseApplication.Application.ApplicationKey;
				strAppNo = ((Welririx.CDR.Use.IInspection)source).UseApplication.ApplicationNumber;
				strLicenseNo = String.Empty;
				strCodeCaseNo = String.Empty;
				bIsPartial = ((Welririx.CDR.Use.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.Use.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.Use.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.Use.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.Use.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.Use.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.BusinessLicense.IInspection){
				// Business licence inspections file the application's LicenseNumber as the licence
				// reference.
				intKey = ((Welririx.CDR.BusinessLicense.IInspection)source).LicenseApplication.Application.ApplicationKey;
				strLicenseNo = ((Welririx.CDR.BusinessLicense.IInspection)source).LicenseApplication.LicenseNumber;
				strCodeCaseNo = String.Empty;
				strAppNo = String.Empty;
				bIsPartial = ((Welririx.CDR.BusinessLicense.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.BusinessLicense.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.BusinessLicense.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.BusinessLicense.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.BusinessLicense.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.BusinessLicense.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.TradeLicense.IInspection){
				intKey = ((Welririx.CDR.TradeLicense.IInspection)source).TradeLicense.Application.ApplicationKey;
				// Trade licence inspections file the application's ApplicationNumber as the
				// licence reference, not a licence number.
				strLicenseNo =  ((Welririx.CDR.TradeLicense.IInspection)source).TradeLicense.Application.ApplicationNumber;
				strCodeCaseNo = String.Empty;
				strAppNo = String.Empty;
				bIsPartial = ((Welririx.CDR.TradeLicense.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.TradeLicense.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.TradeLicense.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.TradeLicense.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.TradeLicense.IInspection)source).InspectionHours;
				same_trip_key = ((Welririx.CDR.TradeLicense.IInspection)source).SameTripInspection.InspectionKey;
			} else if (source is Welririx.CDR.CodeEnforcement.IInspection){
				// Code enforcement takes its key from the case's application and files CaseNumber
				// as the case reference.
				intKey = ((Welririx.CDR.CodeEnforcement.IInspection)source).Case.Application.ApplicationKey;
				strCodeCaseNo = ((Welririx.CDR.CodeEnforcement.IInspection)source).Case.CaseNumber;
				strLicenseNo = String.Empty;
				strAppNo = String.Empty;
				bIsPartial = ((Welririx.CDR.CodeEnforcement.IInspection)source).IsPartial;
				bIsComputerGenerated = ((Welririx.CDR.CodeEnforcement.IInspection)source).IsComputerGenerated;
				bIsGeneratedbasedOnResult = ((Welririx.CDR.CodeEnforcement.IInspection)source).IsGeneratedBasedOnResult;
				bIsRelevant = ((Welririx.CDR.CodeEnforcement.IInspection)source).IsRelevantInspection;
				dblInspectionHours = ((Welririx.CDR.CodeEnforcement.IInspection)source).InspectionHours;
				// Here the same-trip value comes from CaseInspectionKey rather than InspectionKey.
				same_trip_key = ((Welririx.CDR.CodeEnforcement.IInspection)source).SameTripInspection.CaseInspectionKey;
			} else {
				// The throw comes before any context variable is added, so an unknown type leaves
				// the context unchanged.
				throw new Exception(string.Format("Unknown CDR product family Type. Type='{0}'", source.GetType().FullName));
			}

			// Joins the two keys with a hyphen: application key 42 and inspection key 7 give
			// "42-7".
			context.Variables.Add("DocIDInspection", string.Format("{0}-{1}", intKey, primaryKey));
			// Each of the three reference variables is always added, and two of them are empty
			// strings.
			context.Variables.Add("PermitRefInspection", strAppNo);
			context.Variables.Add("CaseRefInspection", strCodeCaseNo);
			context.Variables.Add("LicenseRefInspection", strLicenseNo);
			// Stored as an int, not as a string.
			context.Variables.Add("SameTripInsp", same_trip_key);

			//Convert double value to TimeSpan - Format that SyncManager is expecting.
			// Example: 1.5 to Timespan would be: 01:30:00
			int myint = (int)(60 * ((Convert.ToDecimal(dblInspectionHours)) - (Convert.ToDecimal(Math.Floor(dblInspectionHours)))));
			// The cast truncates to whole hours. The TimeSpan constructor normalises hour counts
			// above 23 into days.
			TimeSpan inspec_hours = new TimeSpan(0, (int)dblInspectionHours, myint, 0);
			// XmlConvert writes an ISO 8601 duration, so 1.5 hours is sent as "PT1H30M".
			context.Variables.Add("InspectHrsInspection", XmlConvert.ToString(inspec_hours));
	

			//Boolean values need to be converted to 1 for True and 0 for False
			//IsPartial
			if (bIsPartial){
				// The flags are stored as the integers 1 and 0, not as strings or booleans.
				context.Variables.Add("IsPartialIndInspection", 1);
			} else {
				context.Variables.Add("IsPartialIndInspection", 0);
			}

			//IsComputerGenerated
			if (bIsComputerGenerated){
				context.Variables.Add("IsComputerGenInspection", 1);
			} else{
				context.Variables.Add("IsComputerGenInspection", 0);
			}

			//IsGeneratedbasedOnResult
			if (bIsGeneratedbasedOnResult){
				context.Variables.Add("IsGenBasedOnResInspection", 1);
			} else{
				context.Variables.Add("IsGenBasedOnResInspection", 0);
			}

			//IsRelevant
			if (bIsRelevant){
				context.Variables.Add("IsRelevantIndInspection", 1);
			} else{
				context.Variables.Add("IsRelevantIndInspection", 0);
			}
		}

		/// <summary>
		/// Called before mapping an object.
		/// </summary>
		/// <param name="context">Provides access to the Mapping context.</param>
		/// <param name="source">Provides access to the source object.</param>
		/// <param name="target">Provides access to the target XmlNode.</param>
		/// <param name="extendedProperties">List of extended properties to be used from mapping configuration.</param>
		/// <param name="cancelMapping">Stops Mapping procedure if set to <c>true</c></param>
		public override void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping) {
		  // The out parameter must be assigned on every path; the base call at the end assigns it
		  // again, and that final value is what the caller receives.
		  cancelMapping = false;

			#region StepID 8: Add PermitRef to ion_reference
			// Runs only when CheckStepId accepts step "8" for the extended properties passed in
			// from the mapping configuration.
			if (CheckStepId("8", extendedProperties)) {

				// The three identifiers are read from context variables and converted to strings
				// before CreateReference uses them.
				string LogicalID = Converter.CastToString(context.Variables["ion_logical_id"]);
				string LocationID = Converter.CastToString(context.Variables["ion_location_id"]);
				string AccntEntityID = Converter.CastToString(context.Variables["ion_accounting_entity_id"]);
				// CreateReference receives the source and the target node by reference and sets
				// cancelMapping.
				CreateReference(context, source, ref target, out cancelMapping, LogicalID, LocationID, AccntEntityID);
			}
			#endregion

			// Runs on every call, after any step-8 reference has been added.
			base.BeforeMapObjectTo(context, source, ref target, extendedProperties, out cancelMapping);
		}
		#endregion

		#region Protected Methods

		/// <summary>
		/// Gets the application the inspection belongs to.
		/// </summary>
		/// <param name="source">Inspection</param>
		protected override IComponent GetApplication(object source) {
			// The order differs from BeforeMapDocumentTo, where BusinessLicense is tested before
			// TradeLicense; this matters only for an object that implements both.
			if (source is Welririx.CDR.Building.IInspection) {
				return ((Welririx.CDR.Building.IInspection)source).BuildingApplication;
			}  
			if (source is Welririx.CDR.Project.IInspection) {
				return ((Welririx.CDR.Project.IInspection)source).ProjectApplication;
			}  
			if (source is Welririx.CDR.Planning.IInspection) {
				return ((Welririx.CDR.Planning.IInspection)source).PlanningApplication;
			}  
			if (source is Welririx.CDR.Use.IInspection) {
				return ((Welririx.CDR.Use.IInspection)source).UseApplication;
			}  
			if (source is Welririx.CDR.TradeLicense.IInspection) {
				return  ((Welririx.CDR.TradeLicense.IInspection)source).TradeLicense;
			}
			if (source is Welririx.CDR.BusinessLicense.IInspection) {
				return ((Welririx.CDR.BusinessLicense.IInspection)source).LicenseApplication;
			}
			if (source is Welririx.CDR.CodeEnforcement.IInspection) {
				// Code enforcement returns the case itself rather than an application.
				return ((Welririx.CDR.CodeEnforcement.IInspection)source).Case;
			} 

			// Any source outside the seven families throws, with its full type name in the
			// message.
			throw new Exception(string.Format("Unknown inspection type. Inspection Type='{0}'", source.GetType().FullName));
		}
		#endregion
	}
}
