/*
 * The import Steps list, which also carries a RootQuery attribute. Import.FromXml fills RootQuery
 * because XmlSerializer treats a List-derived type as a plain collection.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	#region Using Directives



	#endregion

	public class StepsSection: List<Step>
	{
		#region Constructors

    public StepsSection()
    {
    }

		#endregion

		#region Properties

		[XmlAttribute(AttributeName = "RootQuery")]
		public String RootQuery { get; set; }

		[XmlArray]
		public List<Step> Steps
		{
			// Returns this same list, not a copy.
			get { return this;  }
		}
		#endregion

	}
}
