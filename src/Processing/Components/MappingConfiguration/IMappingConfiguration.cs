namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration
{
    /// <summary>
    /// A mapping file read into its configuration: an Import or an Export.
    /// </summary>
    public interface IMappingConfiguration
    {
    }
}
