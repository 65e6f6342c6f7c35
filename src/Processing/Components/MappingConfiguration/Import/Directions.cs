using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	/// <summary>
	/// Direction a mapped value flows between the message and the target component; the XmlEnum
	/// names fix the serialized text.
	/// </summary>
	public enum Directions
	{
        /// <summary>
        /// The value is to be setup on the target.
        /// </summary>
        [XmlEnum("In")]
		In,
        
        /// <summary>
        /// The value is retrieved from the target.
        /// </summary>
        [XmlEnum("Out")]
		Out
	}
}
