/*
 * One import mapping from Source to Target, with Optional, DefaultValue and a TargetRequired flag
 * that is kept as text.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	#region Using Directives



	#endregion

	[XmlType(TypeName = "Map")]
	public class Map
	{
		#region Constructors

		public Map()
		{
		}

		#endregion

		#region Properties

		[XmlAttribute]
		public String Source { get; set; }
		[XmlAttribute]
		public String Target { get; set; }

		[XmlIgnore]
		public bool TargetRequired
		{
			set { this.RawTargetRequired = value.ToString().ToLower(); }
			get
			{
				// A blank attribute means the target is required; "false" gives false, and text
				// that cannot be parsed, such as "no", also gives false.
				if (string.IsNullOrWhiteSpace(this.RawTargetRequired))
				{
					return true;
				}
				bool result;
				Boolean.TryParse(this.RawTargetRequired, out result);
				return result;
			}
		}
		[XmlAttribute("TargetRequired")]
		public String RawTargetRequired { get; set; }

		[XmlAttribute]
		public Boolean Optional { get; set; }

		[XmlAttribute]
		public String DefaultValue { get; set; }
		#endregion
	}
}
