using System.Collections.Generic;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// A message routed through the module: noun, verb, direction, the business object and its
    /// XML data, and the headers.
    /// </summary>
    public interface IRoutableMessage
    {
        int? Priority { get; set; }
        string Noun { get; set; }
        /// <summary>
        /// The type of the message, the moniker of its business object.
        /// </summary>
        string Type { get; set; }
        string Data { get; set; }
        MessageDirection Direction { get; set; }
        MessageVerb Verb { get; set; }
        object Object { get; set; }
        MessageTrigger Trigger { get; set; }
        HeaderProperties Headers { get; set; }
        IRoutableMessage OriginatingMessage { get; set; }
        IDictionary<string, object> Variables { get; }
    }
}
