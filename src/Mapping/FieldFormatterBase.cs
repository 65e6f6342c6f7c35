using System.Xml.XPath;
using System.Xml;

using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Data;

namespace Welririx.Core.Messaging.Mapping
{
	/// <summary>
	/// Provides the base implementation for a field formatter.
	/// </summary>
	/// <remarks>
	/// Custom field formatters normally derive from this class, although it is not required in order to implement the interface.
	/// The default implementations for any <see cref="IFieldFormatter"/> interface member can be overridden in the derived class.
	/// </remarks>
	public abstract class FieldFormatterBase : IFieldFormatter
	{
		#region Implementation of IFieldFormatter

		/// <summary>
		/// Defaults to letting the field mapping proceed; an override sets cancelMapping to skip
		/// this field.
		/// </summary>
		public virtual void BeforeMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
		{
			cancelMapping = false;
		}

		public virtual void AfterMapFrom(IProcessingContext context, XPathNavigator source, object target, IMappingTranslation translation, ref object value, object[] extendedProperties)
		{
		}

		/// <summary>
		/// Defaults to letting the field be written; an override may change value or set
		/// cancelMapping to skip it.
		/// </summary>
		public virtual void BeforeMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
		{
			cancelMapping = false;
		}

		public virtual void AfterMapTo(IProcessingContext context, object source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties)
		{
		}
		#endregion
	}
}
