using System.Collections.Generic;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// The headers of a message: the known ones by name, the others by key.
    /// </summary>
    public struct HeaderProperties
    {
        public string BodType { get; set; }
        public string BodNoun { get; set; }
        public MessageVerb BodVerb { get; set; }
        public string TenantId { get; set; }
        public string FromLogicalId { get; set; }
        public string ToLogicalId { get; set; }
        public string MessageId { get; set; }
        public IDictionary<string, string> AdditionalProperties { get; set; }
    }
}
