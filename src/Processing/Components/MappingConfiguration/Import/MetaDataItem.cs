using System;
using System.Linq;
using System.Xml.Serialization;
using Welririx.Core.Messaging.Utilities;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    [XmlType(TypeName = "Item")]
    public class MetaDataItem
    {
        private Object _value;

        [XmlAttribute()]
        public string Name { get; set; }

        /// <summary>
        /// Used for serialization.
        /// </summary>
        [XmlAttribute("Value")]
        public string SerializedValue { get; set; }

        /// <summary>
        /// Value type, such as Double, Decimal, Int32, Boolean, String, etc (Case-Sensitive!)
        /// </summary>
        [XmlAttribute()]
        public string Type { get; set; }

        /// <summary>
        /// Converted lazily from SerializedValue on first read and cached; with no Type it stays
        /// the raw string.
        /// </summary>
        [XmlIgnore]
        public Object Value
        {
            get
            {
                //convert the value from the "serializable" field to the real
                //value field. By doing this, we don't have to update any code with the new field.
                if (_value == null && String.IsNullOrWhiteSpace(SerializedValue) == false) 
                {
                    if (String.IsNullOrWhiteSpace(Type) == false)
                    {
                        // The Type name goes to Type.GetType, so it must resolve there, e.g.
                        // "System.Int32".
                        _value = ProcessingUtility.ConvertTo(SerializedValue, Type);
                    }
                    else
                    {
                        _value = SerializedValue;
                    }
                }

                return _value;
            }
            set
            {
                _value = value;
            }
        }
    }
}
