using Welririx.Core.Messaging;

namespace Welririx.Core.Interfaces.CoreInterfaces.Messaging.Configuration
{
    /// <summary>
    /// Names messages that were given no name.
    /// </summary>
    public interface IMessageNamingStrategy
    {
        string GenerateUniqueName(string noun, MessageVerb verb);
    }
}
