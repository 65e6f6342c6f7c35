/*
 * Ties an import step to a parent step by StepId, with a relative query, comparison properties and
 * a For action.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	#region Using Directives



	#endregion

	[XmlType(TypeName = "Link")]
	public class Link
	{
		#region Constructors

		public Link()
		{
		}

		#endregion

		#region Properties

		[XmlAttribute]
		public string StepId { get; set; }

		[XmlAttribute]
		public string RelativeQuery { get; set; }

		[XmlAttribute]
		public string ComparisonProperties { get; set; }

    [XmlAttribute(AttributeName = "For")]
		public string ForRaw
		{
      get { return For.ToString(); }
      // The text is parsed into DeterminedAction ignoring case, and an unknown name throws, which
      // fails deserialization. The getter writes the enum name back.
      set { For = (DeterminedAction)Enum.Parse(typeof(DeterminedAction), value, true); }
    }

    [XmlIgnore]
    public DeterminedAction For { get; set; }

		#endregion
	}
}
