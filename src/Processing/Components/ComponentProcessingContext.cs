using System.Collections.Generic;
using System.Xml;
using Welririx.Core.Messaging.Mapping;

namespace Welririx.Core.Messaging.Processing.Components
{
	/// <summary>
	/// Implements the <see cref="IProcessingContext"/> interface for use in component-based message processing.
	/// </summary>
	public class ComponentProcessingContext : IProcessingContext
	{
		#region private fields

		private IDictionary<string, object> _variables;
		private IDictionary<string, object> _constants;
		private IList<IFieldFormatter> _fieldFormatters;

		#endregion private fields

		#region IProcessingContext Members

		/// <summary>
		/// Gets or sets the <see cref="IRoutableMessage"/> that is being processed.
		/// </summary>
		/// <value>The <see cref="IRoutableMessage"/> that is being processed.</value>
		public IRoutableMessage Message { get; set; }
		/// <summary>
		/// Gets the field formatters specified for this context.
		/// </summary>
		/// <value>The field formatters specified for this context.</value>
		/// <remarks>If none configured by a derived class, the default implementation 
		/// will return a list of <see cref="IFieldFormatter"/> configured for the <see cref="IRoutableMessage" /> 
		/// when setting or getting data</remarks>
		public IList<IFieldFormatter> FieldFormatters
		{
			// Never returns null. A missing list is replaced with an empty one that callers can
			// add to.
			get
			{
				if (_fieldFormatters == null)
				{
					_fieldFormatters = new List<IFieldFormatter>();
				}
				return _fieldFormatters;
			}
			// Setting null is allowed. The next read then supplies a fresh empty list.
			set 
			{
				_fieldFormatters = value;
			}
		}

		/// <summary>
		/// Gets the <see cref="XmlNamespaceManager"/> instance to be used when processing the <see cref="Message"/>.
		/// </summary>
		/// <value>The instance of <see cref="XmlNamespaceManager"/> to be used when processing the <see cref="Message"/>.</value>
		public XmlNamespaceManager NamespaceManager { get; set; }

		/// <summary>
		/// Gets or sets a reference to an object that the context uses as the parent context. 
		/// </summary>
		/// <value>An object that the context uses as parent context.</value>
		/// <remarks>
		/// <para>If used in a hierarchy of processing activities, consider setting this reference to aid processing.</para>
		/// </remarks>
		public object Parent { get; set; }

		/// <summary>
		/// Gets the collection of variables associated with this instance of the <see cref="IProcessingContext"/>.
		/// </summary>
		/// <value>The <see cref="IDictionary&lt;string, object&gt;"/> instance containing the variables associated with this instance of <see cref="IProcessingContext"/>.</value>
		public IDictionary<string, object> Variables
		{
			// The dictionary is created on first access, so managers can merge into and add to it
			// without a null check. Keys are case-sensitive.
			get
			{
				if (_variables == null)
				{
					_variables = new Dictionary<string, object>();
				}
				return _variables;
			}
		}

		/// <summary>
		/// Gets the collection of constants associated with this instance of the <see cref="IProcessingContext"/>.
		/// </summary>
		/// <value>The <see cref="IDictionary&lt;string, object&gt;"/> instance containing the constants associated with this instance of <see cref="IProcessingContext"/>.</value>
		public IDictionary<string, object> Constants
		{
			// The dictionary is created on first access, in the same way as Variables.
			get
			{
				if (_constants == null)
				{
					_constants = new Dictionary<string, object>();
				}
				return _constants;
			}
		}

		#endregion
	}
}
