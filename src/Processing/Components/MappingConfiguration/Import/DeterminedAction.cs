using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    /// <summary>
    /// Enum representing what the determined record action should be.
    /// </summary>
    [Flags()]
	public enum DeterminedAction
	{
        /// <summary>
        /// Flag values can be combined, for example Create | Update is 0x3; the XmlEnum names set
        /// the serialized text.
        /// </summary>
        [XmlEnum("None")]
        None = 0x0,
        [XmlEnum("Create")]
        Create = 0x1,
        [XmlEnum("Update")]
        Update = 0x2,
        [XmlEnum("Delete")]
        Delete = 0x4
    }
}
