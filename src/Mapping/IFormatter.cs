using System.Xml;
using System.Xml.XPath;
using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Mapping
{
    /// <summary>
    /// A formatter the mapping calls: of whole objects and documents, or of single fields.
    /// </summary>
    public interface IFormatter
    {
    }

    /// <summary>
    /// Called before and after an object or a document is mapped; may cancel the mapping.
    /// </summary>
    public interface IDataFormatter : IFormatter
    {
        void BeforeMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping);
        void AfterMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties);
        void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping);
        void AfterMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties);
        void BeforeMapDocumentFrom(IProcessingContext context, XPathNavigator source, ref object target);
        void AfterMapDocumentFrom(IProcessingContext context, XPathNavigator source, ref object target);
        void BeforeMapDocumentTo(IProcessingContext context, object source, ref XmlNode target);
        void BeforeMapDocumentTo(IProcessingContext context, ref object source, ref XmlNode target);
        void AfterMapDocumentTo(IProcessingContext context, object source, ref XmlNode target);
    }

    /// <summary>
    /// Called before and after a field is mapped; may change the value or cancel the mapping.
    /// </summary>
    public interface IFieldFormatter : IFormatter
    {
        void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping);
        void AfterMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties);
        void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping);
        void AfterMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties);
    }
}
