using System.Collections.Generic;
using System.Xml;
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Processing
{
    /// <summary>
    /// The state of one processing run: the message, variables and constants, the namespaces and
    /// the field formatters.
    /// </summary>
    public interface IProcessingContext
    {
        IRoutableMessage Message { get; set; }
        object Parent { get; set; }
        IDictionary<string, object> Variables { get; }
        IDictionary<string, object> Constants { get; }
        XmlNamespaceManager NamespaceManager { get; set; }
        IList<IFieldFormatter> FieldFormatters { get; set; }
    }
}
