using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Configuration
{
    /// <summary>
    /// Chooses the processing managers and processor extensions of a noun/verb/moniker.
    /// </summary>
    public interface IProcessingConfiguration
    {
        IProcessorExtension[] GetProcessorExtensions(string noun, MessageVerb verb, string moniker, MessageDirection direction);
        IProcessingManager[] GetProcessingManagers(string noun, MessageVerb verb, string moniker, MessageDirection direction);
    }
}
