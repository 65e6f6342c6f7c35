/*
 * An import default identified by Id. It is stored as text plus an optional Type name and turned
 * into an object the first time it is read.
 */
using System;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
	#region Using Directives



	#endregion

	[XmlType(TypeName = "Default")]
	public class DefaultItem
	{
		#region Constructors

		public DefaultItem()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets id
		/// </summary>
		[XmlAttribute]
		public String Id { get; set; }
		[XmlAttribute("Value")]
		public String SerializedValue { get; set; }
		[XmlAttribute]
		public string Type { get; set; }
		private object _value;
		[XmlIgnore]
		public object Value
		{
			get
			{
				// The conversion runs once and is cached in _value, so later changes to
				// SerializedValue or Type are not seen. An empty SerializedValue gives null, and a
				// blank Type keeps the raw string.
				if (_value == null && !string.IsNullOrEmpty(SerializedValue))
				{
					if (!string.IsNullOrWhiteSpace(Type))
					{
						_value = Welririx.Core.Messaging.Utilities.ProcessingUtility.ConvertTo(SerializedValue, Type);
					}
					else
					{
						_value = SerializedValue;
					}
				}
				return _value;
			}
			set { _value = value; }
		}
		#endregion
	}
}
