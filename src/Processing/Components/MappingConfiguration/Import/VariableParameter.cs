using System.Linq;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    /// <summary>
    /// Passes a variable's value; when Direction is not set in the XML it defaults to In.
    /// </summary>
    [XmlType("VariableParameter")]
    public class VariableParameter : ParameterBase
    {
        #region .Ctor

        public VariableParameter()
        {
            Direction = Directions.In;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The variable Id to get the value from
        /// </summary>
        [XmlAttribute()]
        public string VariableId
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the direction of the variable
        /// </summary>
        [XmlAttribute()]
        public Directions Direction
        {
            get;
            set;
        }

        /// <summary>
        /// The variable id to store the result in
        /// </summary>
        [XmlAttribute()]
        public string Target
        {
            get;
            set;
        }

        #endregion
    }
}
