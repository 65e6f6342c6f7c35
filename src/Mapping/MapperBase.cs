/*
 * Maps between XML and objects through one shared pipeline that subclasses plug into. The public
 * MapFrom and MapTo overloads normalize their input: a string is parsed to a navigator or node,
 * and a missing context becomes a fresh InternalMappingContext. Every overload then funnels into
 * BaseMapFromInternal or BaseMapToInternal. These give the context the mapper's own field
 * formatters when it has none and then call the abstract MapFromInternal or MapToInternal.
 * Subclasses call the Invoke helpers around each field to run the context's formatters in order,
 * and the Before hooks can cancel the mapping.
 */
namespace Welririx.Core.Messaging.Mapping
{
    using System.Collections.Generic;
    using System.IO;
    using System.Xml;
    using System.Xml.XPath;
    using Welririx.Core;
    using Welririx.Core.Business;
    using Welririx.Core.Messaging.Processing;

    public abstract class MapperBase : IMapper
    {
        /// <summary>
        /// Created empty by every constructor; FieldFormatters returns this same list, so
        /// formatters added to it after construction are used by later mappings.
        /// </summary>
        List<IFieldFormatter> _fieldFormatters;

        /// <summary>
        /// Called with a context whose formatters are already settled; target is passed by ref so
        /// an implementation may replace the object entirely.
        /// </summary>
        protected abstract void MapFromInternal(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations);

        /// <summary>
        /// target is passed by ref; the string overload of MapTo serializes whatever node is left
        /// here, so implementations must not set it to null.
        /// </summary>
        protected abstract void MapToInternal(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations);

        public IList<IFieldFormatter> FieldFormatters
        {
            get
            {
                return this._fieldFormatters;
            }
        }

        public MapperBase()
        {
            this._fieldFormatters = new List<IFieldFormatter>();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the list exists before AddRange;
        /// List.AddRange throws ArgumentNullException for a null argument.
        /// </summary>
        public MapperBase(IFieldFormatter[] fieldformatters)
            : this()
        {
            this._fieldFormatters.AddRange(fieldformatters);
        }

        public MapperBase(IList<IFieldFormatter> fieldformatters)
            : this()
        {
            this._fieldFormatters.AddRange(fieldformatters);
        }

        #region IMapper Members

        /// <summary>
        /// A fresh InternalMappingContext starts with an empty formatter list, so calls without a
        /// context always use the mapper's own formatters when it has any.
        /// </summary>
        public void MapFrom(XPathNavigator source, ref object target, params IMappingTranslation[] translations)
        {
            IProcessingContext context = new InternalMappingContext();
            this.MapFrom(context, source, ref target, translations);
        }

        public void MapFrom(string source, ref object target, params IMappingTranslation[] translations)
        {
            IProcessingContext context = new InternalMappingContext();

            this.MapFrom(context, source, ref target, translations);
        }

        public void MapFrom(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations)
        {
            this.BaseMapFromInternal(context, source, ref target, translations);
        }

        public void MapFrom(IProcessingContext context, string source, ref object target, params IMappingTranslation[] translations)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
            XPathNavigator sourceNav = new XPathDocument(XmlReader.Create(new StringReader(source), readerSettings)).CreateNavigator();
            // From the root node, child::* selects the document element, so navigation starts at
            // the top element rather than at the document root.
            XPathNavigator sourceNav2 = sourceNav.SelectSingleNode("child::*");

            Check.Require(sourceNav2 != null, "Could not find top level document node.");

            this.BaseMapFromInternal(context, sourceNav2, ref target, translations);
        }

        public void MapTo(object source, ref XmlNode target, params IMappingTranslation[] translations)
        {
            // Passes a default context, as the MapFrom overloads do.
            this.MapTo(new InternalMappingContext(), source, ref target, translations);
        }

        public void MapTo(object source, ref string target, params IMappingTranslation[] translations)
        {
            this.MapTo(new InternalMappingContext(), source, ref target, translations);
        }

        public void MapTo(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations)
        {
            this.BaseMapToInternal(context, source, ref target, translations);
        }

        public void MapTo(IProcessingContext context, object source, ref string target, params IMappingTranslation[] translations)
        {
            XmlDocument targetDoc = new XmlDocument();
            targetDoc.XmlResolver = null;
            // target must be a well-formed XML string; LoadXml throws XmlException otherwise.
            targetDoc.LoadXml(target);
            XmlNode targetNav = targetDoc.DocumentElement;

            Check.Require(targetNav != null, "Could not find document element on XmlDocument.");

            // targetNav is passed by ref, so the subclass may swap in a different node.
            // Serializing that node afterwards makes, for example, target "<Root/>" come back as
            // "<Root><Id>5</Id></Root>" if children were added.
            this.BaseMapToInternal(context, source, ref targetNav, translations);

            Check.Require(targetNav != null, "targetNode is null, BaseMapToInternal failed to set the target node.");

            target = targetNav.OuterXml;
        }

        #endregion

        #region private members

        private bool IsFieldFormattersAvailable()
        {
            // True only when the mapper holds at least one formatter; with none, the context is
            // left untouched.
            return (this.FieldFormatters != null && this.FieldFormatters.Count > 0);
        }

        private void BaseMapFromInternal(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations)
        {
            if (this.IsFieldFormattersAvailable())
            {
                // Formatters already on the context take precedence. A context carrying 2
                // formatters with a mapper holding 3 runs only the context's 2, while an empty
                // context receives the mapper's list itself, not a copy.
                if (context.FieldFormatters.Count == 0)
                {
                    context.FieldFormatters = this.FieldFormatters;
                }
            }

            this.MapFromInternal(context, source, ref target, translations);
        }

        private void BaseMapToInternal(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations)
        {
            if (this.IsFieldFormattersAvailable())
            {
                // Uses the same precedence rule as mapping from XML, and will throw if context is
                // null.
                if (context.FieldFormatters.Count == 0)
                {
                    context.FieldFormatters = this.FieldFormatters;
                }
            }

            this.MapToInternal(context, source, ref target, translations);
        }

        /// <summary>
        /// Default context for overloads called without one; Message, Parent and NamespaceManager
        /// start null, and each collection is created empty on first read.
        /// </summary>
        private class InternalMappingContext : IProcessingContext
        {
            private IDictionary<string, object> _variables;
            private IDictionary<string, object> _constants;
            private IList<IFieldFormatter> _fieldFormatters;

            #region IProcessingContext Members

            public IRoutableMessage Message { get; set; }

            public object Parent { get; set; }

            public IDictionary<string, object> Variables
            {
                get
                {
                    if (this._variables == null)
                    {
                        this._variables = new Dictionary<string, object>();
                    }

                    return this._variables;
                }
            }

            public IDictionary<string, object> Constants
            {
                get
                {
                    if (this._constants == null)
                    {
                        this._constants = new Dictionary<string, object>();
                    }

                    return this._constants;
                }
            }

            public System.Xml.XmlNamespaceManager NamespaceManager { get; set; }

            public IList<IFieldFormatter> FieldFormatters
            {
                get
                {
                    // Lazy creation makes the Count check in the Base methods work on a fresh
                    // context; if the setter assigns null, the next read creates a new empty list.
                    if (this._fieldFormatters == null)
                    {
                        this._fieldFormatters = new List<IFieldFormatter>();
                    }

                    return this._fieldFormatters;
                }

                set
                {
                    this._fieldFormatters = value;
                }
            }

            #endregion
        }

        /// <summary>
        /// Formatters run in list order and share value by ref, so each sees changes made by the
        /// previous one. The first formatter that cancels stops the loop, so later formatters are
        /// skipped and cancelMapping is returned true. Each call is logged at info level through
        /// the shared messaging logger.
        /// </summary>
        protected void InvokeBeforeMapFrom(IProcessingContext context, XPathNavigator source, IComponent target, IMappingTranslation translation, ref object value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            foreach (IFieldFormatter fieldFormatter in context.FieldFormatters)
            {
                bool cancelSubMapping = false;
                fieldFormatter.BeforeMapFrom(context, source, target, translation, ref value, extendedProperties, out cancelSubMapping);
                Welririx.Core.Messaging.Logging.Logger.Log.InfoFormat("{0} field formatter BeforeMapFrom invoked. cancelled='{1}'.", fieldFormatter.GetType().FullName, cancelSubMapping);
                if (cancelSubMapping)
                {
                    cancelMapping = true;
                    break;
                }
            }
        }

        /// <summary>
        /// After hooks cannot cancel, so every formatter in the context runs, in order, each
        /// receiving the value as left by the previous one.
        /// </summary>
        protected void InvokeAfterMapFrom(IProcessingContext context, XPathNavigator source, IComponent target, IMappingTranslation translation, ref object value, params object[] extendedProperties)
        {
            foreach (IFieldFormatter fieldFormatter in context.FieldFormatters)
            {
                fieldFormatter.AfterMapFrom(context, source, target, translation, ref value, extendedProperties);
                Welririx.Core.Messaging.Logging.Logger.Log.InfoFormat("{0} field formatter AfterMapFrom invoked.", fieldFormatter.GetType().FullName);
            }
        }

        /// <summary>
        /// Mirrors InvokeBeforeMapFrom for mapping to XML, with value held as a string; the first
        /// cancelling formatter ends the loop.
        /// </summary>
        protected void InvokeBeforeMapTo(IProcessingContext context, IComponent source, XmlNode target, IMappingTranslation translation, ref string value, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;
            foreach (IFieldFormatter fieldFormatter in context.FieldFormatters)
            {
                bool cancelSubMapping = false;
                fieldFormatter.BeforeMapTo(context, source, target, translation, ref value, extendedProperties, out cancelSubMapping);
                Welririx.Core.Messaging.Logging.Logger.Log.InfoFormat("{0} field formatter BeforeMapTo invoked. cancelled='{1}'.", fieldFormatter.GetType().FullName, cancelSubMapping);

                if (cancelSubMapping)
                {
                    cancelMapping = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Mirrors InvokeAfterMapFrom: all formatters run in order on the string value, and each
        /// invocation is logged.
        /// </summary>
        protected void InvokeAfterMapTo(IProcessingContext context, IComponent source, XmlNode target, IMappingTranslation translation, ref string value, params object[] extendedProperties)
        {
            foreach (IFieldFormatter fieldFormatter in context.FieldFormatters)
            {
                fieldFormatter.AfterMapTo(context, source, target, translation, ref value, extendedProperties);
                Welririx.Core.Messaging.Logging.Logger.Log.InfoFormat("{0} field formatter AfterMapTo invoked.", fieldFormatter.GetType().FullName);
            }
        }

        #endregion
    }
}
