// Stand-in for the product modules of the suite's community development module (Welririx.CDR.*):
// the members the messaging module calls, on plain components the in-memory store holds.
using Welririx.Core.Business;

namespace Welririx.CDR.Building
{
    public interface IBuildingApplication : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string ApplicationNumber { get; set; }
        ICodeRecord BuildingApplicationStatus { get; }
        int NumberOfPlans { get; set; }
        double XCoordinate { get; set; }
        double YCoordinate { get; set; }
    }

    public class BuildingApplication : FamilyApplication, IBuildingApplication
    {
        public BuildingApplication() : base("BUILDINGAPPLICATION", "BuildingApplicationKey")
        {
        }

        public int BuildingApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationNumber { get => Get<string>(); set => Set(value); }
        public int NumberOfPlans { get => Get<int>(); set => Set(value); }
        public double XCoordinate { get => Get<double>(); set => Set(value); }
        public double YCoordinate { get => Get<double>(); set => Set(value); }
        public ICodeRecord BuildingApplicationStatus => Status;
        public ApplicantCollection Applicants => GetChildren<ApplicantCollection>(typeof(ApplicantCollection).FullName, nameof(Applicants));
    }

    public interface IApplicant : IComponent
    {
    }

    public class Applicant : FamilyApplicant, IApplicant
    {
        public Applicant() : base("BUILDINGAPPLICANT")
        {
        }
    }

    public class ApplicantCollection : ChildCollection<Applicant>
    {
        public ApplicantCollection() : base("BUILDINGAPPLICATION", "BuildingApplicationKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        IBuildingApplication BuildingApplication { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("BUILDINGINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(BuildingApplication).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public IBuildingApplication BuildingApplication { get => Parent<IBuildingApplication>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.Project
{
    public interface IProjectApplication : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string ApplicationNumber { get; set; }
        ICodeRecord ProjectApplicationStatus { get; }
        int NumberOfProjects { get; set; }
    }

    public class ProjectApplication : FamilyApplication, IProjectApplication
    {
        public ProjectApplication() : base("PROJECTAPPLICATION", "ProjectApplicationKey")
        {
        }

        public int ProjectApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationNumber { get => Get<string>(); set => Set(value); }
        public int NumberOfProjects { get => Get<int>(); set => Set(value); }
        public ICodeRecord ProjectApplicationStatus => Status;
        public ApplicantCollection Applicants => GetChildren<ApplicantCollection>(typeof(ApplicantCollection).FullName, nameof(Applicants));
    }

    public interface IApplicant : IComponent
    {
    }

    public class Applicant : FamilyApplicant, IApplicant
    {
        public Applicant() : base("PROJECTAPPLICANT")
        {
        }
    }

    public class ApplicantCollection : ChildCollection<Applicant>
    {
        public ApplicantCollection() : base("PROJECTAPPLICATION", "ProjectApplicationKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        IProjectApplication ProjectApplication { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("PROJECTINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(ProjectApplication).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public IProjectApplication ProjectApplication { get => Parent<IProjectApplication>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.Planning
{
    public interface IPlanningApplication : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string ApplicationNumber { get; set; }
        ICodeRecord PlanApplicationStatus { get; }
        int NumberOfPlans { get; set; }
    }

    public class PlanningApplication : FamilyApplication, IPlanningApplication
    {
        public PlanningApplication() : base("PLANNINGAPPLICATION", "PlanningApplicationKey")
        {
        }

        public int PlanningApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationNumber { get => Get<string>(); set => Set(value); }
        public int NumberOfPlans { get => Get<int>(); set => Set(value); }
        public ICodeRecord PlanApplicationStatus => Status;
        public ApplicantCollection Applicants => GetChildren<ApplicantCollection>(typeof(ApplicantCollection).FullName, nameof(Applicants));
    }

    public interface IApplicant : IComponent
    {
    }

    public class Applicant : FamilyApplicant, IApplicant
    {
        public Applicant() : base("PLANNINGAPPLICANT")
        {
        }
    }

    public class ApplicantCollection : ChildCollection<Applicant>
    {
        public ApplicantCollection() : base("PLANNINGAPPLICATION", "PlanningApplicationKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        IPlanningApplication PlanningApplication { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("PLANNINGINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(PlanningApplication).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public IPlanningApplication PlanningApplication { get => Parent<IPlanningApplication>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.Use
{
    public interface IUseApplication : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string ApplicationNumber { get; set; }
        ICodeRecord UseApplicationStatus { get; }
        int NumberOfPlans { get; set; }
        double XCoordinate { get; set; }
        double YCoordinate { get; set; }
    }

    public class UseApplication : FamilyApplication, IUseApplication
    {
        public UseApplication() : base("USEAPPLICATION", "UseApplicationKey")
        {
        }

        public int UseApplicationKey { get => Get<int>(); set => Set(value); }
        public string ApplicationNumber { get => Get<string>(); set => Set(value); }
        public int NumberOfPlans { get => Get<int>(); set => Set(value); }
        public double XCoordinate { get => Get<double>(); set => Set(value); }
        public double YCoordinate { get => Get<double>(); set => Set(value); }
        public ICodeRecord UseApplicationStatus => Status;
        public ApplicantCollection Applicants => GetChildren<ApplicantCollection>(typeof(ApplicantCollection).FullName, nameof(Applicants));
    }

    public interface IApplicant : IComponent
    {
    }

    public class Applicant : FamilyApplicant, IApplicant
    {
        public Applicant() : base("USEAPPLICANT")
        {
        }
    }

    public class ApplicantCollection : ChildCollection<Applicant>
    {
        public ApplicantCollection() : base("USEAPPLICATION", "UseApplicationKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        IUseApplication UseApplication { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("USEINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(UseApplication).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public IUseApplication UseApplication { get => Parent<IUseApplication>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.BusinessLicense
{
    public interface ILicenseApplication : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string LicenseNumber { get; set; }
        ICodeRecord BusinessLicenseStatus { get; }
        string TypeOfBusiness { get; set; }
    }

    public class LicenseApplication : FamilyApplication, ILicenseApplication
    {
        public LicenseApplication() : base("LICENSEAPPLICATION", "LicenseApplicationKey")
        {
        }

        public int LicenseApplicationKey { get => Get<int>(); set => Set(value); }
        public string LicenseNumber { get => Get<string>(); set => Set(value); }
        public string TypeOfBusiness { get => Get<string>(); set => Set(value); }
        public ICodeRecord BusinessLicenseStatus => Status;
        public LicenseeCollection Licensees => GetChildren<LicenseeCollection>(typeof(LicenseeCollection).FullName, nameof(Licensees));
    }

    /// <summary>A licensee or other person named on a licence.</summary>
    public class Licensee : StandInComponent
    {
        public Licensee() : base("LICENSEE", "LicenseeKey")
        {
        }

        public int LicenseeKey { get => Get<int>(); set => Set(value); }
        public int ParentKey { get => Get<int>(); set => Set(value); }
        public bool IsLicensee { get => Get<bool>(); set => Set(value); }
        public bool IsRespAccountHolder { get => Get<bool>(); set => Set(value); }
    }

    public class LicenseeCollection : ChildCollection<Licensee>
    {
        public LicenseeCollection() : base("LICENSEAPPLICATION", "LicenseApplicationKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        ILicenseApplication LicenseApplication { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("LICENSEINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(LicenseApplication).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public ILicenseApplication LicenseApplication { get => Parent<ILicenseApplication>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.TradeLicense
{
    public interface ITradeLicense : IComponent
    {
        IApplication Application { get; }
        string LicenseNumber { get; set; }
        ICodeRecord TradeStatus { get; }
    }

    public class License : FamilyApplication, ITradeLicense
    {
        public License() : base("TRADELICENSE", "TradeLicenseKey")
        {
        }

        public int TradeLicenseKey { get => Get<int>(); set => Set(value); }
        public string LicenseNumber { get => Get<string>(); set => Set(value); }
        public ICodeRecord TradeStatus => Status;
    }

    public interface IInspection : IInspectionResult
    {
        int InspectionKey { get; set; }
        ITradeLicense TradeLicense { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("TRADELICENSEINSPECTION", "InspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(License).FullName;
        public int InspectionKey { get => Get<int>(); set => Set(value); }
        public ITradeLicense TradeLicense { get => Parent<ITradeLicense>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}

namespace Welririx.CDR.CodeEnforcement
{
    public interface ICase : IComponent, ILinearRange
    {
        IApplication Application { get; }
        string CaseNumber { get; set; }
        double XCoordinate { get; set; }
        double YCoordinate { get; set; }
    }

    public class Case : FamilyApplication, ICase
    {
        public Case() : base("CODECASE", "CaseKey")
        {
        }

        public int CaseKey { get => Get<int>(); set => Set(value); }
        public string CaseNumber { get => Get<string>(); set => Set(value); }
        public double XCoordinate { get => Get<double>(); set => Set(value); }
        public double YCoordinate { get => Get<double>(); set => Set(value); }
        public CaseContactCollection Contacts => GetChildren<CaseContactCollection>(typeof(CaseContactCollection).FullName, nameof(Contacts));
    }

    /// <summary>A person named on a case.</summary>
    public class CaseContact : StandInComponent
    {
        public CaseContact() : base("CASECONTACT", "CaseContactKey")
        {
        }

        public int CaseContactKey { get => Get<int>(); set => Set(value); }
        public int ParentKey { get => Get<int>(); set => Set(value); }
        public string ContactType { get => Get<string>(); set => Set(value); }
        public bool IsPrimaryContact { get => Get<bool>(); set => Set(value); }
        public bool IsRespAccountHolder { get => Get<bool>(); set => Set(value); }
    }

    public class CaseContactCollection : ChildCollection<CaseContact>
    {
        public CaseContactCollection() : base("CODECASE", "CaseKey")
        {
        }
    }

    public interface IInspection : IInspectionResult
    {
        int CaseInspectionKey { get; set; }
        ICase Case { get; set; }
        IInspection SameTripInspection { get; }
    }

    public class Inspection : FamilyInspection, IInspection
    {
        public Inspection() : base("CASEINSPECTION", "CaseInspectionKey")
        {
        }

        protected override string ParentMoniker => typeof(Case).FullName;
        public int CaseInspectionKey { get => Get<int>(); set => Set(value); }
        public ICase Case { get => Parent<ICase>(); set => SetParent(value); }
        public IInspection SameTripInspection => SameTrip<IInspection>();
    }
}
