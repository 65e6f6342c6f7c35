using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    /// <summary>
    /// A literal parameter whose text Value is given with a type name.
    /// </summary>
    [XmlType("Parameter")]
    public class Parameter : ParameterBase
    {
        #region Properties
        /// <summary>
        /// Type of the parameter: string, int, bool, etc.
        /// </summary>
        [XmlAttribute()]
        public string Type
        {
            get;
            set;
        }

        /// <summary>
        /// Value of the parameter
        /// </summary>
        [XmlAttribute()]
        public string Value
        {
            get;
            set;
        }
        #endregion Properties
    }
}
