using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using System.Reflection;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Processing;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Messaging.Resources;
using System.Linq;
using Welririx.Core.Messaging;
using Welririx.Core.Messaging.Processing.Components.Import.Utilities;

namespace Welririx.Core.Messaging.Mapping.Components
{
    /// <summary>
    /// Maps to/from mapping format and business components.
    /// </summary>
    public class ComponentMapper
        : MapperBase
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMapper"/> class.
        /// </summary>
        public ComponentMapper()
            : base()
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMapper"/> class.
        /// </summary>
        /// <param name="fieldformatters">The fieldformatters.</param>
        public ComponentMapper(IFieldFormatter[] fieldformatters)
            : base(fieldformatters)
        {
            Initialize();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComponentMapper"/> class.
        /// </summary>
        /// <param name="fieldformatters">The fieldformatters.</param>
        public ComponentMapper(IList<IFieldFormatter> fieldformatters)
            : base(fieldformatters)
        {
            Initialize();
        }

        private void Initialize()
        {
            this.PropertyMechanism = PropertyMechanism.SetProperty;
            this.IsEmptySourceAllowed = false;
            // Default date format for reading and writing dates unless the context supplies
            // DateFormat.
            this.DateFormat = "yyyy-MM-ddTHH:mm:ss";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the property setting mechanism.
        /// </summary>
        /// <value>The property mechanism.</value>
        public PropertyMechanism PropertyMechanism { get; set; }

        /// <summary>
        /// Flag to check if empty source as allowed
        /// </summary>
        public bool IsEmptySourceAllowed { get; set; }

        /// <summary>
        /// Gets or sets the date format.
        /// Default is yyyy-MM-ddTHH:mm:ss.
        /// </summary>
        public string DateFormat { get; set; }
        #endregion

        #region Map Methods
        /// <summary>
        /// Maps an xml source to a business component.
        /// </summary>
        /// <param name="context">The context of the translation from the mapping document.</param>
        /// <param name="source">The source of the translation.</param>
        /// <param name="target">The target object to map to.</param>
        /// <param name="translations">The translations defined within the mapper.</param>
        protected override void MapFromInternal(IProcessingContext context, XPathNavigator source, ref object target, params IMappingTranslation[] translations)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (target == null)
                throw new ArgumentNullException("target");

            Logger.Log.DebugFormat("ComponentMapper - MapFromInternal started.");

            IComponent component = target as IComponent;
            Check.Require(component != null, "Mapping manager only supports components.");

            if (context.NamespaceManager == null)
            {
                // Created once from the first source document and then reused for every
                // translation in this context.
                context.NamespaceManager = XmlUtilities.CreateNamespaceManager(source);
            }

            foreach (IMappingTranslation translation in translations)
            {
                TranslateFrom(context, source, component, translation);
            }

            target = component;

            Logger.Log.DebugFormat("ComponentMapper - MapFromInternal completed.");
        }

        /// <summary>
        /// A Source (xml) node is retrieved based on source
        /// the target component's property is then set based on its target attribute
        /// provided the resulting source node value is not null
        /// or source node value is null but the IgnoreEmptySource is set true
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="translation">The translation.</param>
        private void TranslateFrom(IProcessingContext context, XPathNavigator source, IComponent target, IMappingTranslation translation)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (target == null)
                throw new ArgumentNullException("target");

            if (translation == null)
                throw new ArgumentNullException("translation");

            if (translation.Source == null)
                throw new ArgumentNullException("translation.Source", "Source translation field not defined.");

            if (translation.Target == null)
                throw new ArgumentNullException("translation.Target", "Target translation field not defined.");

            Logger.Log.DebugFormat("ComponentMapper - TranslateFrom started: source='{0}' target='{1}' targetKey='{2}' translation.Source='{3}. translation.Target='{4}' translation.Destination='{5}'.", source != null ? source.Name : "", target.MonikerName, target.PrimaryKey, translation.Source, translation.Target, translation.Destination);

            /* Get source value */
            object sourceValue = GetValue(context, source, target, translation);

            Logger.Log.DebugFormat("ComponentMapper - TranslateFrom: Value='{0}'", sourceValue);

            Check.Require(!String.IsNullOrWhiteSpace(translation.Target), string.Format("The translation target cannot be null or empty. Source='{0}'", translation.Source));

            bool cancelMappingActivity;
            /* Invoke BeforeMapFrom activity of any attached Field Formatters */
            InvokeBeforeMapFrom(context, source, target, translation, ref sourceValue, new object[0], out cancelMappingActivity);

            Logger.Log.DebugFormat("ComponentMapper - TranslateFrom: InvokeBeforeMapFrom field formatters before.");

            if (cancelMappingActivity)
            {
                Logger.Log.DebugFormat("ComponentMapper - TranslateFrom: Field formatters cancelled mapping.");
            }
            else
            {
                // A null value means nothing was found and nothing is written; AfterMapFrom
                // formatters also run only when a value was set.
                if (sourceValue != null)
                {
                    if (translation.Destination == TargetDestination.Variable)
                    {
                        context.SetVariable(translation.Target, sourceValue);
                    }
                    else
                    {
                        SetComponentValue(context, target, translation, sourceValue);
                    }

                    /* Invoke AfterMapFrom activity of any attached Field Formatters */
                    InvokeAfterMapFrom(context, source, target, translation, ref sourceValue);

                    Logger.Log.DebugFormat("ComponentMapper - TranslateFrom: InvokeAfterMapFrom field formatters after.");
                }
                else
                {
                    if (source != null)
                    {
                        Logger.Log.DebugFormat("ComponentMapper - TranslateFrom: No value found and ignoreEmptySource is set. Source xpath: '{0}'.", translation.Source);
                    }
                }
            }

            Logger.Log.DebugFormat("ComponentMapper - TranslateFrom completed.");
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="translation">The translation.</param>
        /// <returns></returns>
        private object GetValue(IProcessingContext context, XPathNavigator source, IComponent target, IMappingTranslation translation)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (String.IsNullOrWhiteSpace(translation.Source))
                throw new ArgumentNullException("translation", "translation.Source cannot be null");

            /* Note: source is allowed to be null */
            Logger.Log.DebugFormat("ComponentMapper - GetValue started.");

            string sourceKey = translation.Source;

            // The typed default from the translation is the starting value; a context variable
            // named by the source key overrides it, and a node found by XPath overrides both.
            object value = GetDefault(target, translation);

            Logger.Log.DebugFormat("ComponentMapper - GetValue: first attempt from variables.");

            // The source key is tried first as a variable name, and the same string is later used
            // as an XPath expression.
            value = context.GetVariable(sourceKey, value);

            /* no attempt is made to retrieve the value from the source if the caller didnt pass it in (source == null) since the caller should be using
               variables mappings via translation.Source to pull variables into the destination */

            if (source != null)
            {
                /* If the value is null we can attempt to retrieve the value from the xpath source if no variable mapping can be done or if the caller is
                  *expecting the source key to be an xpath */

                bool isEmptySourceIgnored = GetIsEmptySourceAllowed(context);

                /* Select the source value */
                Logger.Log.DebugFormat("ComponentMapper - GetValue: Select node by sourceKey '{0}'.", sourceKey);

                // When an XPath node is found, its text replaces any default or variable value,
                // even if that text is empty.
                XPathNavigator sourceValueNode = source.SelectSingleNode(sourceKey, context.NamespaceManager);

                if (sourceValueNode != null)
                {
                    value = sourceValueNode.Value;

                    Logger.Log.DebugFormat("ComponentMapper - GetValue: select node not null: value='{0}' isEmptySourceIgnored='{1}'.", value, isEmptySourceIgnored);
                }
                else
                {
                    Logger.Log.DebugFormat("ComponentMapper - GetValue: select node is null: sourceKey='{0}'", sourceKey);

                    // For a Variable destination with no matching node, the value is read from the
                    // component property named by the source key; a missing property gives back
                    // null rather than the default.
                    if (translation.Destination == TargetDestination.Variable)
                    {
                        /* get value from component */
                        value = GetComponentValue(context, target, sourceKey, null);
                    }
                    else if (!isEmptySourceIgnored && !translation.IsOptional)
                    {
                        /* Exception: unable to get source xpath since it mapped to null and the document wont allow empty sources and the mapping wasnt optional */

                        Logger.Log.ErrorFormat("ComponentMapper - GetValue: Unable to retrieve source value. The sourceKey resulted in a null xpath query, the source key mapping is not optional, and the mapping document doesn't allow for an empty source (IsEmptySourceAllowed=false). sourceKey='{0}'.", sourceKey);

                        throw new MappingSourceNotFoundException(sourceKey, string.Format("Unable to get source using sourceKey as xpath '{0}' from source xml '{1}'. Optional='{2}', IgnoreEmptySource='false'", sourceKey, source.OuterXml, translation.IsOptional));
                    }
                }
            }
            else
            {
                /* Null is acceptable here as it indicates the caller only wants to map variables, which was a test case 
                   scenario for unit testing Business Objects and interfaces */
                if (translation.Destination == TargetDestination.Variable)
                {
                    /* get value from component */
                    value = GetComponentValue(context, target, sourceKey, null);
                }
                else
                {
                    Logger.Log.DebugFormat("ComponentMapper - GetValue: The caller passed source in as null. This is an indication that the caller only wanted to map variables and constants across.");
                }
            }

            Logger.Log.DebugFormat("ComponentMapper - GetValue completed.");

            return value;
        }

        /// <summary>
        /// Gets the casted default.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <param name="translation">The translation.</param>
        /// <returns></returns>
        private object GetDefault(IComponent component, IMappingTranslation translation)
        {
            object _defaultValue = null;

            // Defaults apply only to component targets; the text is converted with
            // Convert.ChangeType to the target member's type, so a non-convertible default throws
            // here.
            if (!string.IsNullOrWhiteSpace(translation.DefaultValue) && translation.Destination != TargetDestination.Variable)
            {
                MemberInfo memberInfo = MethodSet.GetTypeMemberInfo(component.GetType(), translation.Target);

                // If the target member is not one of the four member kinds, or is not found, the
                // default is converted to object and stays a string.
                _defaultValue = Convert.ChangeType(translation.DefaultValue, GetReturnType(memberInfo));
            }

            return _defaultValue;
        }

        /// <summary>
        /// Gets the type of the return.
        /// </summary>
        /// <param name="memberInfo">The member info.</param>
        /// <returns></returns>
        private Type GetReturnType(MemberInfo memberInfo)
        {
            Type _returnType = typeof(object);

            if (memberInfo is PropertyInfo)
            {
                _returnType = (memberInfo as PropertyInfo).PropertyType;
            }
            else if (memberInfo is MethodInfo)
            {
                _returnType = (memberInfo as MethodInfo).ReturnType;
            }
            else if (memberInfo is FieldInfo)
            {
                _returnType = (memberInfo as FieldInfo).FieldType;
            }
            else if (memberInfo is EventInfo)
            {
                _returnType = (memberInfo as EventInfo).EventHandlerType;
            }

            return _returnType;
        }

        /// <summary>
        /// Sets the component value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The component.</param>
        /// <param name="translation">The translation.</param>
        /// <param name="value">The value.</param>
        private void SetComponentValue(IProcessingContext context, IComponent target, IMappingTranslation translation, object value)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            if (translation == null)
                throw new ArgumentNullException("translation");

            string property = translation.Target;

            if (String.IsNullOrWhiteSpace(property))
                throw new ArgumentNullException("property");

            PropertyMechanism propMechanism = GetPropertyMechanism(context);

            Logger.Log.DebugFormat("ComponentMapper - SetComponentValue: '{0}'.", propMechanism);

            // Only public instance properties count; without one the translation is skipped with a
            // warning unless TargetRequired is set.
            if (PropertyExists(target, property))
            {
                switch (propMechanism)
                {
                    case PropertyMechanism.SetProperty:
                        SetPropertyUsingSetProperty(context, target, property, value);
                        break;

                    case PropertyMechanism.Reflection:
                        SetPropertyUsingReflection(context, target, property, value);
                        break;

                    default:
                        throw new NotSupportedException(string.Format("An unsupported property mechanism was defined {0}.", propMechanism));
                }
            }
            else
            {
                string logMessage = string.Format("Could not set property. Property '{0}' does not exist on '{1}'.", translation.Target, target.GetType().FullName);
                if (translation.TargetRequired)
                {
                    throw new ArgumentException(logMessage);
                }
                else
                {
                    Logger.Log.WarnFormat("ComponentMapper - SetComponentValue: {0}", logMessage);
                }
            }
        }

        /// <summary>
        /// Checks if the property exists.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        private bool PropertyExists(IComponent target, string property)
        {
            MemberInfo _memberInfo = MethodSet.GetTypeMemberInfo(target.GetType(), property, MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance);

            return _memberInfo != null;
        }

        /// <summary>
        /// Gets if the empty source is allowd.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        private bool GetIsEmptySourceAllowed(IProcessingContext context)
        {
            // The context variable IgnoreEmptySource, when present, overrides the
            // IsEmptySourceAllowed property for this run.
            return context.GetVariable("IgnoreEmptySource", this.IsEmptySourceAllowed);
        }

        /// <summary>
        /// Gets the property mechanism.  If UseSetProperty is defined, we use setProperty else we use reflection
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        private PropertyMechanism GetPropertyMechanism(IProcessingContext context)
        {
            // The context variable UseSetProperty overrides the PropertyMechanism property; only
            // SetProperty and Reflection can result.
            bool useSetProperty = context.GetVariable("UseSetProperty", this.PropertyMechanism == PropertyMechanism.SetProperty);

            if (!useSetProperty)
            {
                return PropertyMechanism.Reflection;
            }

            return PropertyMechanism.SetProperty;
        }
        #endregion

        #region Unmap Methods
        /// <summary>
        /// Maps a business component to a target xml document.
        /// </summary>
        /// <param name="context">Context of the translation from the mapping document.</param>
        /// <param name="source">The source of the translation.</param>
        /// <param name="target">The target object to map to.</param>
        /// <param name="translations">The translations defined within the mapper.</param>
        protected override void MapToInternal(IProcessingContext context, object source, ref XmlNode target, params IMappingTranslation[] translations)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (source == null)
                throw new ArgumentNullException("source");

            if (target == null)
                throw new ArgumentNullException("target");

            Logger.Log.DebugFormat("ComponentMapper - MapToInternal started.");

            IComponent component = source as IComponent;
            Check.Require(component != null, "Mapping manager only supports components.");

            if (context.NamespaceManager == null)
            {
                // On the outbound side the namespace manager is built from the target node, so
                // prefixes in target paths resolve against that document.
                context.NamespaceManager = XmlUtilities.CreateNamespaceManager(target);
            }

            foreach (IMappingTranslation translation in translations)
            {
                TranslateTo(context, component, target, translation);
            }

            Logger.Log.DebugFormat("ComponentMapper - MapToInternal completed.");
        }

        /// <summary>
        /// The source (component) value is retrieved based on the source key of translation
        /// is based on the source component's property. the target xml node/element
        /// is set based on the translation.Target that is the xpath
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="translation">The translation.</param>
        private void TranslateTo(IProcessingContext context, IComponent source, XmlNode target, IMappingTranslation translation)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (source == null)
                throw new ArgumentNullException("source");

            if (target == null)
                throw new ArgumentNullException("target");

            if (translation == null)
                throw new ArgumentNullException("translation");

            if (translation.Source == null)
                throw new ArgumentNullException("translation", "Source translation field not defined.");

            if (translation.Target == null)
                throw new ArgumentNullException("translation", "Target translation field not defined.");

            Logger.Log.DebugFormat("ComponentMapper - TranslateTo started: target='{0}' source='{1}' sourceKey='{2}' translation.Source='{3}. translation.Target='{4}' translation.Destination='{5}'.", target.Name, source.MonikerName, source.PrimaryKey, translation.Source, translation.Target, translation.Destination);

            /* Get source value */
            string value = string.Empty;
            string constantValue;
            // A source in square brackets is a literal: "[ABC]" writes ABC, and the component and
            // variables are not consulted.
            if (TryGetConstant(translation.Source, out constantValue))
            {
                value = constantValue;
            }
            else
            {
                // The variable named by the source, or the translation default, is used only when
                // the component property is missing or null.
                object untypedvalue = context.GetVariable<string>(translation.Source, translation.DefaultValue);
                untypedvalue = GetComponentValue(context, source, translation.Source, untypedvalue);
                value = Converter.CastToString(untypedvalue);
            }

            Logger.Log.DebugFormat("ComponentMapper - TranslateTo: Value='{0}'", value);

            bool cancelMappingActivity;
            /* Invoke BeforeMapTo activity of any attached Field Formatters */
            InvokeBeforeMapTo(context, source, target, translation, ref value, new object[0], out cancelMappingActivity);

            Logger.Log.DebugFormat("ComponentMapper - TranslateTo: InvokeBeforeMapTo field formatters before.");

            if (cancelMappingActivity)
            {
                Logger.Log.DebugFormat("ComponentMapper - TranslateTo: Field formatters cancelled mapping.");
            }
            else
            {
                if (translation.Destination == TargetDestination.Variable)
                {
                    context.SetVariable(translation.Target, value);
                }
                else
                {
                    string target_path = translation.Target;

                    /* if no target in translation, default to source */
                    target_path = (String.IsNullOrWhiteSpace(target_path)) ? translation.Source : target_path;

                    XmlElement targetXmlElement = target as XmlElement;
                    Check.Require(!(targetXmlElement == null), string.Format("target is not of type XmlElement, target.Name='{0}'", target == null ? "" : target.Name));

                    /* Use framework comparators to evaluate boolean */
                    bool doCreateElement = true;
                    // Without CreateIfNull, blank values produce no element, so optional fields do
                    // not leave empty tags.
                    if ( !translation.CreateIfNull && IsValueEmpty(value) )
                        doCreateElement = false;

                    if ( doCreateElement )
                        SetXmlValue(context, targetXmlElement, target_path, value);
                }

                /* Invoke AfterMapTo activity of any attached Field Formatters */
                InvokeAfterMapTo(context, source, target, translation, ref value);

                Logger.Log.DebugFormat("ComponentMapper - TranslateTo: InvokeAfterMapTo field formatters after.");
            }

            Logger.Log.DebugFormat("ComponentMapper - TranslateTo completed.");
        }

        /// <summary>
        /// Determines whether [is value empty] [the specified value].
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>
        ///   <c>true</c> if [is value empty] [the specified value]; otherwise, <c>false</c>.
        /// </returns>
        private bool IsValueEmpty(object value)
        {
            return (String.IsNullOrWhiteSpace(Convert.ToString(value)));
        }

        /// <summary>
        /// Sets the XML value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetXmlValue(IProcessingContext context, XmlElement target, string property, string value)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (target == null)
                throw new ArgumentNullException("target");

            if (String.IsNullOrWhiteSpace(property))
                throw new ArgumentNullException("property");

            Logger.Log.DebugFormat("ComponentMapper - SetXmlValue started.");

            /* The xpath in the mapping doc is usually expressed as a BC or interface commonId delimeted by a "/". In native BO's, 
               this is cleanedup during the builder phase by replacing the "/" with the "." character, but in BO's defined in MDF, we have 
               to clean this operation up during runtime. */
            property = property.Trim('/');

            /* Ensure that the value passed in is actually a string. */
            value = value.ToString();

            SetXmlElement(context, target, property, value);

            Logger.Log.DebugFormat("ComponentMapper - SetXmlValue completed.");
        }

        /// <summary>
        /// Sets the XML element.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetXmlElement(IProcessingContext context, XmlElement target, string property, string value)
        {
            // Each plain step goes one level deeper via AddElement; "@x" sets an attribute and
            // "text()" sets the text on the element reached so far. For "Order/Line/@id" the
            // attribute lands on Line.
            string[] paths = property.Split('/');
            int currentPosition = 1;

            XmlElement parent = target;

            bool valueAssigned = false; //Valid scenarios when this would be true is when the property is an attribute of the target

            foreach (string path in paths)
            {
                /* XML attribute */
                if (path.StartsWith("@"))
                {
                    SetXmlAttribute(context, parent, path, value);
                    valueAssigned = true;
                }
                /* Native XML function */
                else if (String.Compare(path, "text()", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    parent.InnerText = value;
                    valueAssigned = true;
                }
                /* XML element */
                else
                {
                    parent = XmlUtilities.AddElement(context.NamespaceManager, parent, path);
                }

                currentPosition++;
            }

            // When no attribute or text() step was present, the value becomes the text of the
            // deepest element.
            if (!valueAssigned)
            {
                parent.InnerText = value;
            }
        }

        /// <summary>
        /// Sets the XML attribute.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetXmlAttribute(IProcessingContext context, XmlElement target, string property, string value)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            if (target == null)
                throw new ArgumentNullException("target");

            /* implementation specifics */
            if (!property.StartsWith("@"))
                throw new ApplicationException("property cannot start with a '@'");

            XmlName attributeName = XmlName.Parse(property.TrimStart('@'));

            // A prefixed attribute needs the prefix registered in the namespace manager; an
            // unknown prefix throws rather than writing an unqualified attribute.
            if (attributeName.HasPrefix)
            {
                string namespaceUri = context.NamespaceManager.LookupNamespace(attributeName.Prefix);
                if (!string.IsNullOrWhiteSpace(namespaceUri))
                {
                    target.SetAttribute(attributeName.LocalName, namespaceUri, value);
                }
                else
                {
                    throw new MappingInvalidNamespaceException(attributeName.Prefix, "", string.Format("Unable to find uri for namespace prefix: '{0}' on attribute: '{1}'.", attributeName.Prefix, attributeName.LocalName));
                }
            }
            else
            {
                target.SetAttribute(attributeName.LocalName, value);
            }
        }
        #endregion

        #region Common
        /// <summary>
        /// Gets the component property as a value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="keyOrProperty">The key or property.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns></returns>
        private object GetComponentValue(IProcessingContext context, IComponent source, string keyOrProperty, object defaultValue)
        {
            object value = null;
            try
            {
                value = GetPropertyUsingReflection(context, source, keyOrProperty);
            }
            catch (MissingMemberException)
            {
                Logger.Log.ErrorFormat("GetComponentValue: Unable to retrieve property value. source='{0}', property='{1}'.", source.TableName, keyOrProperty);
            }

            // A missing member is logged and treated like null, so the default is returned
            // instead.
            value = value ?? defaultValue;

            return value;
        }

        /// <summary>
        /// Retrieves the commonId to via Reflection
        /// </summary>
        /// <param name="context"></param>
        /// <param name="component"></param>
        /// <param name="sourceKey"></param>
        private object GetPropertyUsingReflection(IProcessingContext context, IComponent component, string sourceKey)
        {
            object returnValue = "";
            IComponent prevComponent = component;

            // The key is a dot path such as "Customer.Address.City"; each linked record is
            // followed until a non-record value ends the walk.
            foreach (string commonId in sourceKey.Split('.'))
            {
                // A null record or an empty segment stops the walk; returnValue then holds the
                // empty string it started with, not null.
                if (prevComponent.IsNullRec || string.IsNullOrEmpty(commonId))
                {
                    break;
                }
                object cidValue = MethodSet.GetObjectMemberValue(component, commonId);
                if (cidValue is IComponent)
                {
                    prevComponent = component;
                    component = cidValue as IComponent;
                }
                else if (cidValue is DateTime)
                {
                    DateTime dateValue = (DateTime)cidValue;
                    if (dateValue != DateTime.MinValue)
                    {
                        // Dates are read back in UTC in the context or default format;
                        // DateTime.MinValue is treated as no date and yields an empty string.
                        returnValue = (dateValue).ToUniversalTime().ToString(this.GetDateFormat(context));
                    }
                    else
                    {
                        returnValue = "";
                    }
                    break;
                }
                else
                {
                    returnValue = cidValue;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Tries the get constant.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        private bool TryGetConstant(string key, out string value)
        {
            bool isConstant = false;

            value = string.Empty;

            // Only the outer brackets are meaningful; TrimStart and TrimEnd remove all leading '['
            // and trailing ']' characters, so "[[a]]" gives "a".
            if (key.StartsWith("[") && key.EndsWith("]"))
            {
                isConstant = true;
                string temp = key.TrimStart('[');
                value = temp.TrimEnd(']');
            }

            return isConstant;
        }

        /// <summary>
        /// Sets the property using reflection.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetPropertyUsingReflection(IProcessingContext context, IComponent target, string property, object value)
        {
            Result result = null;

            object returnValue = null;
            bool skipAssignment = false;

            /* implementation specifics */
            if (property != null)
            {
                /* Note: secondarily, since this is using reflection we trim the property
                 * to ensure we are able to match the property name.  I suggest we put this
                 * someplace that logically makes sense, mainly in the xml grammer reading
                 * phase */
                property = property.Trim();
            }

            PropertyInfo pi = target.GetType().GetProperty(property);

            if (pi == null)
                throw new MissingMemberException(string.Format("Unable to find property '{0}' on object '{1}'.", property, target.GetType().FullName));

            object componentValue = pi.GetValue(target, null);

            // The incoming value is dereferenced here, so a null value raises
            // NullReferenceException; a property that currently holds null uses its declared type.
            Type componentType = componentValue != null ? componentValue.GetType() : pi.PropertyType;
            Type valueType = value.GetType();

            /* if not of same type, convert value to component value type */

            /* this is a main part of what currently doesnt work in MDF
             * it is a crude remnant of the old BC's because in native
             * BC's, the value wasnt an object, it was always a string.
             * everything was cast to a string which caused major major
             * problems because we converted and saved datatype information,
             * but only checked for string when trimming etc etc.  I suggest
             * we build another class up that does it properly to support
             * MDF */

            if (componentType != valueType)
            {
                // Check to see if this is a Component
                if (componentValue is IComponent)
                {
                    // Lazy and inefficient programmer, this condition seems to always need to be repeated, so I moved it into a boolean
                    bool canProcess = true;

                  // Check to see if on XML Import, we should clear out this related Component record
                  if (valueType == typeof(string) && string.IsNullOrEmpty( value.ToString() ) )
                  {
                     // An empty string for a linked-record property clears the link: the property
                     // gets a fresh, unloaded record of the same kind rather than null, and the
                     // lookup branch below is skipped.
                     returnValue = null;
                     canProcess = false;

                     IComponent targetComponent = (IComponent)componentValue;
                     IComponent newComponent = null;

                     // Check for Enhanced Component
                     if (componentValue is IEnhancedComponent)
                        newComponent = ServerApplication.NewEnhancedComponent(targetComponent.MonikerName, null, target.UserInfo);
                     else
                        newComponent = ServerApplication.NewComponent(targetComponent.MonikerName, null, target.UserInfo);

                     ComponentUtility.SetProcessCollectionsRecursively(context, newComponent);

                     // Set after SetProcessCollectionsRecursively, so this flag is always true on
                     // the blank record whatever the context decided.
                     newComponent.ProcessCollectionsRecursively = true;
                     /* If bizObjInstance is null, we must save out the current value being passed in to the setProperty method, otherwise we just return the bizObjInstance */

                     returnValue = newComponent;
                  }

                    // We need to Validate that we are not removing the Component value in some way, thats why this if() condition is checking this way!
                    if (canProcess)
                    {
                        /* When setting a buiness component using reflection, we are setting the Primary Key, as components cannot be set with the entire
                         * business object instantation actually being passed in.  In MDF, Enhanced Business Objects are an object, and need to be treated
                         * as such and instantiated compleyely and then set.
                         * If the new value is null, however, we must ensure we set both the property to null, as well as dispose the Business Object
                         * as well */
                        IComponent targetComponent = (IComponent)componentValue;
                        IComponent newComponent = null;

                        // Check for Enhanced Component
                        if (componentValue is IEnhancedComponent)
                            newComponent = ServerApplication.NewEnhancedComponent(targetComponent.MonikerName, null, target.UserInfo);
                        else
                            newComponent = ServerApplication.NewComponent(targetComponent.MonikerName, null, target.UserInfo);

                        ComponentUtility.SetProcessCollectionsRecursively(context, newComponent);

                        Type enhancedInstance_PK_Type = newComponent.PrimaryKey.GetType();

                        /* The RuleTypeList Enhanced Business Object Definition is a complicated one to explain, but to see how simply GetValue and SetValue can be easy,
                         * have a look here.
                         * **1** We are using the BC cidUDateTime1 (Date#3), which has as its configurable property an Enhanced Business Object RuleTypeList PK value of 25 - Scheduled
                         * Statement of Account.
                         *
                         * We then run a GetValue of course, which returns a RuleTypeList Business Object instance of Scheduled Statement of Account.
                         * When we write back the value through the SetValue method, what happens is that the value being passed in is the 25, not the entire business object.
                         * So we create a new RuleTypeList instance, and set the PK value to 25, then Load by Key, and only once we have performed this method call do we really
                         * set the value
                         */

                        // Check to see if the Type of the Primary Key is the same as the Value being passed in, and if so, just set it directly onto the new component instance
                        if (enhancedInstance_PK_Type != value.GetType())
                        {
                            // The incoming value is usually the key as read from XML, for example
                            // the string "25"; it is converted to the key's own type before
                            // LoadByKey runs.
                            newComponent.PrimaryKey = Convert.ChangeType(value, enhancedInstance_PK_Type);
                        }
                        else
                        {
                            newComponent.PrimaryKey = value;
                        }

                        result = newComponent.LoadByKey();

                        // A lookup that fails or finds no row throws only when a non-empty key was
                        // supplied; with an empty key the failure is logged and returnValue stays
                        // null.
                        if (!result.IsSuccess || result.IsNoDataFound)
                        {
                            // On Failure conditions, since an error may be expected, then we must verify that it was NOT a blank value being passed in, in which case we must throw an exception
                            if (!String.IsNullOrEmpty(value.ToString()))
                            {
                                throw new Exception(string.Format("Failed to load Business Object '{0}', given Primary Key value '{1}', for assignment to '{2}' in Business Object '{3}'.  {4}", newComponent.MonikerName, value, property, target.MonikerName, result.ToString()));
                            }
                            else
                                ServerApplication.LogEntry(ResultSeverity.Error, string.Format("Failed to load Business Object '{0}', given Primary Key value '{1}', for assignment to '{2}' in Business Object '{3}'.  {4}", newComponent.MonikerName, value, property, target.MonikerName, result.ToString()));
                        }
                        else
                        {
                            returnValue = newComponent;
                        }
                    }
                }
                else if (value is IComponent)
                {
                    // When a record is supplied for a scalar property, its primary key is stored,
                    // converted to the property's current runtime type.
                    returnValue = Convert.ChangeType(((IComponent)value).PrimaryKey, componentType);
                }
                else if (componentType == typeof(bool))
                {
                    /* Cannot use Convert.ChangeType because it doesnt handle CommonYesNo and CommonTrueFalse formats */
                    if (string.IsNullOrEmpty(value.ToString()))
                    {
                        //Supplied value is empty
                    }
                    else
                    {
                        // Matching is case-insensitive and trims whitespace, so " Yes " becomes
                        // true; any other non-empty text throws, and an empty value leaves
                        // returnValue null.
                        switch (value.ToString().ToLower().Trim())
                        {
                            case "yes":
                            case "y":
                            case "true":
                                returnValue = true;
                                break;
                            case "no":
                            case "n":
                            case "false":
                                returnValue = false;
                                break;
                            default:
                                throw new Exception(string.Format("Failed to cast value '{0}' into expected format against property '{1}', which is a boolean", value.ToString(), property));
                        }
                    }
                }
                else if (componentType == typeof(DateTime))
                {
                    string sourceString = Converter.CastToString(value);
                    if ( !string.IsNullOrWhiteSpace(sourceString) )
                    {
                        bool success;
                        returnValue = DateTimeUtility.ConvertTo(sourceString, GetDateFormat(context), out success);

                        // A date that fails to parse leaves the property untouched rather than
                        // throwing.
                        if ( !success )
                        {
                            skipAssignment = true;
                        }
                    }
                    else //sourceString is null or empty
                    {
                        // An empty date is written as NullDefault.DateTimeDefault, not left
                        // unchanged.
                        returnValue = NullDefault.DateTimeDefault;
                    }
                }
                else if (componentType.IsEnum)
                {
                    if (string.IsNullOrEmpty(value.ToString()))
                    {
                        // An empty enumeration value leaves the property unchanged.
                        skipAssignment = true;
                        returnValue = null;
                    }
                    else
                    {
                        try
                        {
                            // Parsing ignores case, so "active" matches a member named Active;
                            // numeric text is also accepted by Enum.Parse.
                            returnValue = Enum.Parse(componentType, value.ToString(), true);
                        }
                        catch (Exception e)
                        {
                            throw new Exception(String.Format("Failed to cast value '{0}' into expected format against property '{1}', which is an enumeration.  Enumeration values are expected to match the Common Id as defined in the Schema Manager : '{2}", value.ToString(), property, e.Message), e);
                        }
                    }
                }
                else
                {
                 if (string.IsNullOrEmpty(value.ToString()))
                    returnValue = null;
                 else
                    returnValue = Convert.ChangeType(value, componentType);
                }
            }
            else
            {
                // Types already match, yet an empty string value is still turned into null.
                if ( string.IsNullOrEmpty(value.ToString()) )
                    returnValue = null;
                else
                    returnValue = value;
        }

            /* set the commonId */
            try
            {
                if (!skipAssignment)
                    TryCollectionAdd(target, property, value, () =>
                    {
                        // Reached only when the property is not a list; for a list property
                        // TryCollectionAdd adds the raw value instead, so the converted
                        // returnValue is discarded and the lambda never runs.
                        pi.SetValue(target, returnValue, null);

                        return false;
                    }, false);

                // Any exception from conversion of the set is rewrapped below with the property
                // name and value, so the original type is only on InnerException.
                result = Result.Success;
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Failed to set CommonId '{0}' to value '{1}': {2}", property, value, e.Message), e);
            }

            result.Assert();
        }

        /// <summary>
        /// Stores the value.  This is unused.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetPropertyUsingSetDataValue(IComponent target, string property, object value)
        {
            // Converts with Convert.ChangeType to the runtime type of the stored field before
            // calling SetDataValue.
            object returnValue;

            /* reflection to get actual col type */
            FieldInfo storageFieldInfo = target.UnderlyingDataStore.GetType().GetField(property);

            Type underlyingStorageType = storageFieldInfo.GetValue(target.UnderlyingDataStore).GetType();

            Type sourceType = value.GetType();

            /* if not of same type, convert value to component value type */
            if (underlyingStorageType != sourceType)
            {
                try
                {
                    returnValue = Convert.ChangeType(value, underlyingStorageType);
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Failed to cast value into expected format : {0}", e.Message), e);
                }
            }
            else
            {
                returnValue = value;
            }

            Result result = target.SetDataValue(property, returnValue);

            result.Assert();
        }

        /// <summary>
        /// Sets the property using set property.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="target">The target.</param>
        /// <param name="property">The property.</param>
        /// <param name="value">The value.</param>
        private void SetPropertyUsingSetProperty(IProcessingContext context, IComponent target, string property, object value)
        {
            Result result = Result.Success;

            bool canSet = true;

            /* Find System.Data.DbType */
            Type sourceType = null;
            try
            {
                // The runtime type of the current value decides the conversion, so a property
                // currently holding null throws here and is reported as an invalid Common Id.
                sourceType = target.GetProperty(property).GetType();
            }
            catch (Exception)
            {
                throw new Exception(string.Format("Cannot set Common Id '{0}' on Business Object '{1}', as the Common Id is invalid.  Note that Common Id's are case sensitive.", property, target.GetType().FullName));
            }

            /* if not of same type, convert value to component value type */
            if ((value == null) || (sourceType != value.GetType()))
            {
                try
                {
                    if (sourceType == typeof(bool))
                    {
                        /* Cannot use Convert.ChangeType because it doesnt handle CommonYesNo and CommonTrueFalse formats */
                        bool boolValue = false;
                        if (value != null)
                        {
                            string valueString = value.ToString();
                            if ( !string.IsNullOrWhiteSpace(valueString) )
                            {
                                // Blank or null text becomes false here, unlike the reflection
                                // path where blank leaves the property null.
                                boolValue = Converter.StringToBoolean(valueString);
                            }
                        }

                        value = boolValue;
                    }
                    else if (sourceType == typeof(DateTime))
                    {
                        string sourceString = Converter.CastToString(value);
                        if ( !string.IsNullOrWhiteSpace(sourceString) )
                        {
                            bool success;
                            value = DateTimeUtility.ConvertTo(sourceString, GetDateFormat(context), out success);
                            if (!success)
                            {
                                // An unparseable date skips the assignment silently.
                                canSet = false;
                            }
                        }
                        else
                        {
                            value = NullDefault.DateTimeDefault;
                        }
                    }
                    else if (sourceType.IsEnum)
                    {
                        if (string.IsNullOrEmpty(Converter.CastToString(value)))
                        {
                            // An empty enumeration value is passed on as null and is still
                            // assigned, unlike the reflection path, which skips it.
                            value = null;
                        }
                        else
                        {
                            try
                            {
                                value = Enum.Parse(sourceType, Converter.CastToString(value), true);
                            }
                            catch (Exception e)
                            {
                                throw new Exception(String.Format("Failed to cast value '{0}' into expected format against property '{1}', which is an enumeration.  Enumeration values are expected to match the Common Id as defined in the Schema Manager : '{2}", value.ToString(), property, e.Message), e);
                            }
                        }
                    }
                    else if (target.GetProperty(property) is IComponent)
                    {
                        if (string.IsNullOrEmpty(Converter.CastToString(value)))
                        {
                            IComponent targetComponent = (IComponent)target.GetProperty(property);
                            IComponent newComponent = null;

                            // Check for Enhanced Component
                            if (target.GetProperty(property) is IEnhancedComponent)
                                newComponent = ServerApplication.NewEnhancedComponent(targetComponent.MonikerName, null, target.UserInfo);
                            else
                                newComponent = ServerApplication.NewComponent(targetComponent.MonikerName, null, target.UserInfo);

                            ComponentUtility.SetProcessCollectionsRecursively(context, newComponent);

                            // Empty text clears the link by assigning a fresh, unloaded record of
                            // the linked kind.
                            value = newComponent;
                        }
                        else
                        {
                            IComponent targetComponent = (IComponent)target.GetProperty(property);
                            IComponent newComponent = null;

                            // Check for Enhanced Component
                            if (target.GetProperty(property) is IEnhancedComponent)
                                newComponent = ServerApplication.NewEnhancedComponent(targetComponent.MonikerName, null, target.UserInfo);
                            else
                                newComponent = ServerApplication.NewComponent(targetComponent.MonikerName, null, target.UserInfo);

                            ComponentUtility.SetProcessCollectionsRecursively(context, newComponent);

                            /* Execute the LoadByKey here to ensure there is a match or else throw the necessary exception error, and do not assign */
                            if (newComponent.PrimaryKey.GetType() != value.GetType())
                            {
                                newComponent.PrimaryKey = Convert.ChangeType(value, newComponent.PrimaryKey.GetType());
                            }
                            else
                            {
                                newComponent.PrimaryKey = value;
                            }

                            result = newComponent.LoadByKey();

                            // Unlike the reflection path, a failed or empty lookup always throws
                            // here, since empty keys were handled above.
                            if (!result.IsSuccess || result.IsNoDataFound)
                            {
                                throw new Exception(string.Format("Failed to load Business Object '{0}', given Primary Key value '{1}', for assignment to '{2}' in Business Object '{3}'.  {4}", newComponent.MonikerName, value, property, target.MonikerName, result.ToString()));
                            }

                            value = newComponent;
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new Exception(string.Format("Failed to cast value '{0}' into expected format against property '{1}' : {2}", value.ToString(), property, e.Message), e);
                }
            }

            /* set the commonId */
            try
            {
                if (canSet)
                {
                    result = TryCollectionAdd(target, property, value, () =>
                        {
                            return target.SetProperty(property, value);
                        }, Result.Success);

                    // Asserted both inside the try and again below; a failure inside is rewrapped
                    // with the property name.
                    result.Assert();
                }
            }
            catch (Exception e)
            {
                throw new Exception(string.Format("Failed to set CommonId '{0}' to value '{1}': {2}", property, value, e.Message), e);
            }

            // When canSet is false, result is still Result.Success, so this assertion passes.
            result.Assert();
        }

        /// <summary>
        /// If the current value of the property is an IList, the value is appended to it and
        /// setMethod is never called, so the caller gets defaultValue back; otherwise setMethod
        /// performs the assignment and its result is returned.
        /// </summary>
        private T TryCollectionAdd<T>(IComponent target, string property, object value, Func<T> setMethod, T defaultValue)
        {
            object property_as_object = target.GetProperty(property);

            T returnValue = defaultValue;

            if (property_as_object is IList)
            {
                IList list = property_as_object as IList;
                list.Add(value);
            }
            else
            {
                returnValue = setMethod();
            }

            return returnValue;
        }

        /// <summary>
        /// Gets the date format from context or default using property.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns></returns>
        private string GetDateFormat(IProcessingContext context)
        {
            string context_dateFormat = context.GetVariable<string>("DateFormat", this.DateFormat);

            // A blank DateFormat variable falls back to the mapper's own format rather than being
            // used as an empty format string.
            if ( !string.IsNullOrWhiteSpace(context_dateFormat) )
                return context_dateFormat;
            else
                return this.DateFormat;
        }
        #endregion
    }
}
