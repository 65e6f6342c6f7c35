// Stand-in for the suite's community development module (Welririx.CDR) and its product modules:
// the members the messaging module calls, on plain components the in-memory store holds.
using Welririx.Core.Business;

namespace Welririx.CDR
{
    public enum CDRProductFamily
    {
        Permit,
        PublicHealthPermit,
        ProjectManagementPermit,
        AMU3PEPermit,
        Licensing,
        PublicHealthLicensing,
        CaseTracking,
        Building,
        Project,
        Planning,
        Use,
        BusinessLicense,
        TradeLicense,
        CodeEnforcement
    }

    /// <summary>The application common to every product family.</summary>
    public interface IApplication : IComponent
    {
        int ApplicationKey { get; set; }
        string ApplicationNumber { get; set; }
        CDRProductFamily CDRProductFamily { get; set; }
    }

    public class Application : StandInComponent, IApplication
    {
        public Application() : base("CDRAPPLICATION", "ApplicationKey")
        {
        }

        public int ApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationNumber { get => Get<string>(); set => Set(value); }
        public CDRProductFamily CDRProductFamily { get => Get<CDRProductFamily>(); set => Set(value); }
    }

    /// <summary>A row of a code table (statuses, inspection types), keyed by its code.</summary>
    public interface ICodeRecord : IComponent
    {
        string Code { get; set; }
    }

    public class ApplicationStatus : StandInComponent, ICodeRecord
    {
        public ApplicationStatus() : base("CDRAPPLICATIONSTATUS", "Code")
        {
        }

        public string Code { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
    }

    public class InspectionType : StandInComponent, ICodeRecord
    {
        public InspectionType() : base("CDRINSPECTIONTYPE", "Code")
        {
        }

        public string Code { get => Get<string>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
    }

    /// <summary>The linear range of an application or case.</summary>
    public interface ILinearRange
    {
        double LinearFromMeters { get; set; }
        double LinearToMeters { get; set; }
        double LinearFromFeet { get; set; }
        double LinearToFeet { get; set; }
    }

    /// <summary>A product family's application: its common application, status and linear range.</summary>
    public abstract class FamilyApplication : StandInComponent, ILinearRange
    {
        protected FamilyApplication(string table, string keyColumn) : base(table, keyColumn)
        {
        }

        public int CDRApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationStatusCode { get => Get<string>(); set => Set(value); }
        public double LinearFromMeters { get => Get<double>(); set => Set(value); }
        public double LinearToMeters { get => Get<double>(); set => Set(value); }
        public double LinearFromFeet { get => Get<double>(); set => Set(value); }
        public double LinearToFeet { get => Get<double>(); set => Set(value); }
        public IApplication Application { get => GetReference<IApplication>("Welririx.CDR.Application", nameof(CDRApplicationKey)); set => SetReference(value, nameof(CDRApplicationKey)); }

        protected ICodeRecord Status
        {
            get => GetReference<ICodeRecord>("Welririx.CDR.ApplicationStatus", nameof(ApplicationStatusCode), "Status");
        }
    }

    /// <summary>The results of an inspection, common to every product family.</summary>
    public interface IInspectionResult : IComponent
    {
        bool IsPartial { get; set; }
        bool IsComputerGenerated { get; set; }
        bool IsGeneratedBasedOnResult { get; set; }
        bool IsRelevantInspection { get; set; }
        double InspectionHours { get; set; }
    }

    /// <summary>An inspection of a product family, with its type and the inspection of the same trip.</summary>
    public abstract class FamilyInspection : StandInComponent, IInspectionResult
    {
        protected FamilyInspection(string table, string keyColumn) : base(table, keyColumn)
        {
        }

        public bool IsPartial { get => Get<bool>(); set => Set(value); }
        public bool IsComputerGenerated { get => Get<bool>(); set => Set(value); }
        public bool IsGeneratedBasedOnResult { get => Get<bool>(); set => Set(value); }
        public bool IsRelevantInspection { get => Get<bool>(); set => Set(value); }
        public double InspectionHours { get => Get<double>(); set => Set(value); }
        public string InspectionTypeCode { get => Get<string>(); set => Set(value); }
        public int SameTripKey { get => Get<int>(); set => Set(value); }
        public int ParentKey { get => Get<int>(); set => Set(value); }
        public ICodeRecord InspectionType { get => GetReference<ICodeRecord>("Welririx.CDR.InspectionType", nameof(InspectionTypeCode)); set => SetReference(value, nameof(InspectionTypeCode)); }

        protected T SameTrip<T>() where T : class
        {
            return GetReference<T>(GetType().FullName, nameof(SameTripKey), "SameTripInspection");
        }

        /// <summary>The application, licence or case inspected.</summary>
        protected T Parent<T>() where T : class
        {
            return GetReference<T>(ParentMoniker, nameof(ParentKey), "Parent");
        }

        protected void SetParent(object parent)
        {
            SetReference((IComponent)parent, nameof(ParentKey), "Parent");
        }

        protected abstract string ParentMoniker { get; }
    }

    /// <summary>A person or business named on an application, linked by the application's key.</summary>
    public abstract class FamilyApplicant : StandInComponent
    {
        protected FamilyApplicant(string table) : base(table, "ApplicantKey")
        {
        }

        public int ApplicantKey { get => Get<int>(); set => Set(value); }
        public int ParentKey { get => Get<int>(); set => Set(value); }
        public string ApplicantType { get => Get<string>(); set => Set(value); }
        public bool IsPrimaryApplicant { get => Get<bool>(); set => Set(value); }
        public bool IsRespAccountHolder { get => Get<bool>(); set => Set(value); }
    }

    /// <summary>The applicants, licensees or contacts of one application, licence or case.</summary>
    public class ChildCollection<T> : StandInCollection<T> where T : StandInComponent, new()
    {
        protected ChildCollection(string parentTable, string parentKey) : base("ParentKey", parentTable, parentKey)
        {
        }
    }

    /// <summary>A hearing held on an application.</summary>
    public class Hearing : StandInComponent
    {
        public Hearing() : base("CDRHEARING", "HearingKey")
        {
        }

        public int HearingKey { get => Get<int>(); set => Set(value); }
        public int ApplicationKey { get => Get<int>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public IApplication Application { get => GetReference<IApplication>("Welririx.CDR.Application", nameof(ApplicationKey)); set => SetReference(value, nameof(ApplicationKey)); }
    }

    /// <summary>A review of an application.</summary>
    public class Review : StandInComponent
    {
        public Review() : base("CDRREVIEW", "ReviewKey")
        {
        }

        public int ReviewKey { get => Get<int>(); set => Set(value); }
        public int ApplicationKey { get => Get<int>(); set => Set(value); }
        public string Description { get => Get<string>(); set => Set(value); }
        public IApplication Application { get => GetReference<IApplication>("Welririx.CDR.Application", nameof(ApplicationKey)); set => SetReference(value, nameof(ApplicationKey)); }
    }
}
