using System.Xml.Serialization;
using System;
using System.Collections.Generic;
namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration
{
    /// <summary>
    /// Defines a data formatter link. A data formatter can be applied to an import map
    /// or an export map.
    /// </summary>
    [XmlType(TypeName = "Formatter")]
    public class Formatter
    {
        /// <summary>
        /// Gets or sets the moniker of the data formatter to inject. 
        /// </summary>
        /// <value>The moniker to the configured data formatter.</value>
        [XmlAttribute(AttributeName = "Moniker")]
        public String Moniker { get; set; }
    }

    /// <summary>
    /// Defines a collection of data formatters.
    /// </summary>
    public class FormatterCollection : List<Formatter>
    {
    }
}
