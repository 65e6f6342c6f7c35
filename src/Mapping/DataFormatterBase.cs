using System.Xml;
using System.Xml.XPath;

using Welririx.Core.Data;
using Welririx.Core.Messaging.Processing;

namespace Welririx.Core.Messaging.Mapping
{
	/// <summary>
	/// Provides the base implementation for a data formatter.
	/// </summary>
	/// <remarks>
	/// Custom data formatters normally derive from this class, although it is not required in order to implement the interface.
	/// The default implementations for any <see cref="IDataFormatter"/> interface member can be overridden in the derived class.
	/// </remarks>
	public abstract class DataFormatterBase : IDataFormatter
	{
		#region Implementation of IDataFormatter


		/// <summary>
		/// Defaults to letting the mapping proceed; an override sets cancelMapping to true to skip
		/// mapping this object.
		/// </summary>
		public virtual void BeforeMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties, out bool cancelMapping)
		{
			cancelMapping = false;
		}


		public virtual void AfterMapObjectFrom(IProcessingContext context, XPathNavigator source, ref object target, object[] extendedProperties)
		{
		}

		/// <summary>
		/// Defaults to letting the mapping proceed; an override sets cancelMapping to true to skip
		/// writing this object to XML.
		/// </summary>
		public virtual void BeforeMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
		{
			cancelMapping = false;
		}


		public virtual void AfterMapObjectTo(IProcessingContext context, object source, ref XmlNode target, object[] extendedProperties)
		{
		}


		public virtual void BeforeMapDocumentFrom(IProcessingContext context, XPathNavigator source, ref object target)
		{
		}


		public virtual void AfterMapDocumentFrom(IProcessingContext context, XPathNavigator source, ref object target)
		{
		}


		/// <summary>
		/// Two BeforeMapDocumentTo overloads exist; the one taking source by ref lets an override
		/// replace the source object before it is written out.
		/// </summary>
		public virtual void BeforeMapDocumentTo(IProcessingContext context, object source, ref XmlNode target)
		{
		}

		/// <summary>
		/// Both overloads are empty here, so a derived class overrides whichever one its caller
		/// invokes.
		/// </summary>
		public virtual void BeforeMapDocumentTo(IProcessingContext context, ref object source, ref XmlNode target)
		{
		}


		public virtual void AfterMapDocumentTo(IProcessingContext context, object source, ref XmlNode target)
		{
		}

		#endregion
	}
}
