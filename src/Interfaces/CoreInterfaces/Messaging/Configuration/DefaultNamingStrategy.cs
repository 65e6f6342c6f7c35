using System;
using Welririx.Core.Messaging;

namespace Welririx.Core.Interfaces.CoreInterfaces.Messaging.Configuration
{
    /// <summary>
    /// Names a message "Noun_Verb_" followed by a new GUID, e.g. "ItemMaster_Sync_3f2a...".
    /// </summary>
    public class DefaultNamingStrategy : IMessageNamingStrategy
    {
        public string GenerateUniqueName(string noun, MessageVerb verb)
        {
            return string.Format("{0}_{1}_{2:N}", noun, verb.Verb, Guid.NewGuid());
        }
    }
}
