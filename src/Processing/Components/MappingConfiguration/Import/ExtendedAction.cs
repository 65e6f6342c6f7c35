using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Welririx.Core.Messaging.Configuration;
using Welririx.Core.Messaging.Processing.Components;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    /// <summary>
    /// Deserialized from mapping configuration XML; it stores the result of an operation run on a
    /// target variable.
    /// </summary>
    [XmlType("ExtendedAction")]
    public class ExtendedAction
    {
        #region Properties

        /// <summary>
        /// The variable id to store the results as
        /// </summary>
        [XmlAttribute()]
        public string VariableId
        {
            get;
            set;
        }

        /// <summary>
        /// The variable id to invoke the method on
        /// </summary>
        [XmlAttribute()]
        public string Target
        {
            get;
            set;
        }

        /// <summary>
        /// The method to invoke on the target variable
        /// </summary>
        [XmlAttribute()]
        public string TargetOperation
        {
            get;
            set;
        }

        /// <summary>
        /// If a parameter has requested to override the return variable, it will be set here
        /// </summary>
        [XmlAttribute()]
        public string ReturnVariableId
        {
            get;
            set;
        }

        /// <summary>
        /// If a parameter has requested to override the return variable, it will be set here
        /// </summary>
        [XmlAttribute()]
        public string ReturnVariableType
        {
            get;
            set;
        }

        /// <summary>
        /// Determines a specific action that this action will override
        /// </summary>
        [XmlAttribute()]
        public DeterminedAction OverrideFor
        {
            get;
            set;
        }

        /// <summary>
        /// Determines the method to execute on the target / overridden method
        /// </summary>
        [XmlElement("SelfParameter", typeof(SelfParameter))]
        [XmlElement("VariableParameter", typeof(VariableParameter))]
        [XmlElement("Parameter", typeof(Parameter))]
        public List<ParameterBase> Parameters
        {
            // The element name chooses the subclass: SelfParameter, VariableParameter or
            // Parameter.
            get;
            set;
        }

        #endregion Properties

        #region .Ctor

        /// <summary>
        /// Constructor
        /// </summary>
        public ExtendedAction()
        {
            // Starts with an empty list so that configuration without parameter elements never
            // leaves it null.
            Parameters = new List<ParameterBase>();
        }

        #endregion
    }
}
