/*
 * Parameter kind serialized as a SelfParameter element with a single Target attribute;
 * ExtendedAction accepts it among its Parameters element choices.
 */
using System.Xml.Serialization;

namespace Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import
{
    [XmlType("SelfParameter")]
    public class SelfParameter : ParameterBase
    {
        #region Properties
        /// <summary>
        /// The target to use
        /// </summary>
        [XmlAttribute()]
        public string Target
        {
            get;
            set;
        }
        #endregion Properties
    }
}
