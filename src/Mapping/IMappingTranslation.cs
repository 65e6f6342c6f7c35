namespace Welririx.Core.Messaging.Mapping
{
    /// <summary>
    /// Where a mapped value goes: the business object, a local value or a variable.
    /// </summary>
    public enum TargetDestination
    {
        BusinessEntity,
        Local,
        Variable
    }

    /// <summary>
    /// One mapping from a source to a target.
    /// </summary>
    public interface IMappingTranslation
    {
        string Source { get; set; }
        string Target { get; set; }
        TargetDestination Destination { get; set; }
        bool IsOptional { get; set; }
        string DefaultValue { get; set; }
        bool CreateIfNull { get; set; }
        bool TargetRequired { get; set; }
    }
}
