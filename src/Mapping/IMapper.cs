/*
 * Declares a mapper between XML and objects: MapFrom fills an object from XML given as an
 * XPathNavigator or a string, and MapTo writes an object into an XmlNode or a string. Each
 * direction has overloads with and without a processing context, and the translations list the
 * fields to map.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Mapping
{
    /// <summary>
    /// Maps XML to an object (MapFrom) and an object to XML (MapTo).
    /// </summary>
    public interface IMapper
    {
        /// <summary>
        /// Formatters in this list can change each field's value or cancel its mapping.
        /// </summary>
        IList<IFieldFormatter> FieldFormatters { get; }
        void MapFrom(XPathNavigator source, ref object target, params IMappingTranslation[] translations);
        void MapFrom(string source, ref object target, params IMappingTranslation[] translations);
        void MapFrom(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations);
        void MapFrom(IProcessingContext context, string source, ref object target, params IMappingTranslation[] translations);
        void MapTo(object source, ref XmlNode target, params IMappingTranslation[] translations);
        void MapTo(object source, ref string target, params IMappingTranslation[] translations);
        void MapTo(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations);
        void MapTo(IProcessingContext context, object source, ref string target, params IMappingTranslation[] translations);
    }
}
