/*
 * Converts between XML text and objects of type T with XmlSerializer. Every MapFrom overload ends
 * in deserializing the XML text into a new T assigned to target. Every MapTo overload ends in
 * serializing a T to a string; the XmlNode form then parses that string and returns its root
 * element. The context and translations are passed along but not read by the serializing code.
 */
#region Using Directives

using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

using Welririx.Core.Messaging.Processing;

#endregion

namespace Welririx.Core.Messaging.Mapping
{
	public class XmlMapper<T> : IMapper where T : class 
	{
		public IList<IFieldFormatter> FieldFormatters { get; private set; }

		public void MapFrom(XPathNavigator source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(source.OuterXml, ref target, translations);
		}

		public void MapFrom(string source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(null, source, ref target, translations);
		}

		public void MapFrom(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations)
		{
			this.MapFrom(context, source.OuterXml, ref target, translations);
		}

		/// <summary>
		/// Deserializes the source argument. Calls through the overloads without a context
		/// pass null here, which is allowed because the context is not used.
		/// </summary>
		public virtual void MapFrom(IProcessingContext context, string source, ref object target, params IMappingTranslation[] translations)
		{
			// Deserialize throws InvalidOperationException when the text is not well-formed or
			// does not match T; the previous value of target is never read.
			var serializer = new XmlSerializer(typeof(T));
			using (var reader = new StringReader(source))
			{
				target = serializer.Deserialize(reader);
			}
		}

		public void MapTo(object source, ref XmlNode target, params IMappingTranslation[] translations)
		{
			this.MapTo(null, source, ref target, translations);
		}

		public void MapTo(object source, ref string target, params IMappingTranslation[] translations)
		{
			this.MapTo(null, source, ref target, translations);
		}

		public void MapTo(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations)
		{
			// The serialized output is loaded into a new document and returned through target.
			var s = target != null ? target.OuterXml : null;
			this.MapTo(context, source, ref s, translations);
			var doc = new XmlDocument();
			doc.LoadXml(s);
			target = doc.DocumentElement;
		}

		public virtual void MapTo(IProcessingContext context, object source, ref string target, params IMappingTranslation[] translations)
		{
			// A null source, or one that is not a T, fails here with NotSupportedException before
			// any serializer is built.
			var t = (source as T);
			if (t == null)
			{
				throw new System.NotSupportedException(
					"Only valid objects of type "
					+ typeof(T).FullName
					+ " are supported in the XmlMapper");
			}

			var serializer = new XmlSerializer(typeof (T));

			// StringWriter reports UTF-16, so the XML declaration the serializer writes names
			// utf-16; that still loads from a string, as the XmlNode overload does.
			using (var writer = new StringWriter())
			{
				serializer.Serialize(writer, t);
				target = writer.ToString();
			}
		}
	}
}
