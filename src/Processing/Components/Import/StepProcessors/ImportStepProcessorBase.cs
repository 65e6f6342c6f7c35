namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using System.Xml.XPath;

    using Business;

    using Data;

    using Welririx.Core.Messaging.Logging;

    using MappingConfiguration.Import;

    using Mapping;

    using Utilities;

    using Messaging.Utilities;

    using Components.Utilities;

    using Import.Utilities;

    /// <summary>
    /// This class provides the abstract member template for import step processor implementations.
    /// </summary>
    public abstract class ImportStepProcessorBase : IImportStepProcessor
    {
        /// <summary>
        /// Set only by Initialize. GetRecords, Process and Finalize throw while it is false.
        /// </summary>
        private bool _isInitialize;

        /// <summary>
        /// Gets the mapper associated with the step processor.
        /// </summary>
        public IMapper Mapper { get; protected set; }

        /// <summary>
        /// Gets a collection of data formatters associated with the step processor.
        /// </summary>
        public IList<IDataFormatter> DataFormatters { get; protected set; }

        /// <summary>
        /// This method is used to initialize the step processor with the required components used across processing.
        /// This method would have to be invoked first before using the other methods available in the step processor.
        /// </summary>
        /// <param name="mapper">The mapping object that would apply the underlying logic for mapping element details to component.</param>
        /// <param name="dataFormatters">The data formatters that would apply processing the incoming element and the translated component.</param>
        public void Initialize(IMapper mapper, IList<IDataFormatter> dataFormatters)
        {
            // Must run before any other public method. A null formatter list is replaced with an
            // empty one, so the formatter loops never see null.
            Logger.Log.InfoFormat("ImportStepProcessorBase - Initialize started.");

            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }

            this.Mapper = mapper;

            // Replacing null with an empty list lets InvokeBeforeObjectMap and
            // InvokeAfterObjectMap loop without null checks.
            this.DataFormatters = dataFormatters == null ? new List<IDataFormatter>() : dataFormatters;

            _isInitialize = true;

            Logger.Log.InfoFormat("ImportStepProcessorBase - Initialize completed.");
        }

        /// <summary>
        /// This method is used to retrieve all the records from the source elements based on the given search parameters.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="step">Contains the details of how the records would be retrieved.</param>
        /// <param name="elements">The elements to be used in determining for updates, deletes, adds.</param>
        /// <param name="getTarget">The delegate to use whenever the source xml element is required to create the component.</param>
        /// <returns>The collection of records containing details what will happen during actual import.</returns>
        public IList<ImportRecord> GetRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, Func<IComponent> getTarget)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - GetRecords started.");

            if (!_isInitialize)
            {
                throw new Exception("Initialize must be called first.");
            }

            // The initialization guard runs before the derived step, so subclasses can rely on
            // Mapper and DataFormatters being set.
            var result = this.OnGetRecords(context, step, elements, getTarget);

            Logger.Log.InfoFormat("ImportStepProcessorBase - GetRecords completed.");

            return result;
        }

        /// <summary>
        /// This method is used to perform import of record based on instructions provided by the underlying
        /// action processor.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="step">The step that provides the instructions on what to import and how to import it.</param>
        /// <param name="record">The record containing encapsulated information on what will be applied during processing.</param>
        /// <param name="actionProcessor">The action processor responsible for performing the actual processing based
        /// on the given step instructions.</param>
        /// <returns>The message containing information on the result of the act of importing.</returns>
        /// <remarks>If processing context allows xml to be returned, it will be included accordingly within the message result.</remarks>
        public ImportMessage Process(IProcessingContext context, Step step, ImportRecord record, ActionProcessors.IActionProcessor actionProcessor)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - Process started.");

            if (!_isInitialize)
            {
                throw new Exception("Initialize must be called first.");
            }

            // Processes the record using the given action processor.
            var result = this.OnProcess(context, step, record, actionProcessor);

            // Serializes only when the ReturnObjectXml variable is true and the mapped component
            // is a concrete Business.Component. A null component or another IComponent type leaves
            // Xml untouched.
            if (this.GetIsXmlReturned(context) && record.Message.Component is Business.Component)
            {
                // The component is read after OnProcess has run, so the XML shows the state left
                // by mapping and the action.
                result.Xml = SerializeUtility.Serialize(record.Message.Component);
            }

            Logger.Log.InfoFormat("ImportStepProcessorBase - Process completed.");

            return result;
        }

        /// <summary>
        /// This method is used to perform cleanup after the import has occurred.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <remarks>If there has been an error that needs to be included during processing, throw an ImportException.</remarks>
        public void Finalize(IProcessingContext context)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - Finalize started.");

            if (!_isInitialize)
            {
                throw new Exception("Initialize must be called first.");
            }

            // Derived cleanup runs only after the initialization check. The default OnFinalize
            // does nothing.
            this.OnFinalize(context);

            Logger.Log.InfoFormat("ImportStepProcessorBase - Finalize completed.");
        }

        /// <summary>
        /// This method provides the actual implementation on retrieving the associated records to be processed.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="step">Contains the details of how the records would be retrieved.</param>
        /// <param name="elements">The elements to be used in determining for updates, deletes, adds.</param>
        /// <param name="getTarget">The delegate to use whenever the source xml element is required to create the component.</param>
        /// <returns>The collection of records containing details what will happen during actual import.</returns>
        protected abstract IList<ImportRecord> OnGetRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, Func<IComponent> getTarget);

        /// <summary>
        /// This method provides the actual implementation on the processing of each
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="step">The step that provides the instructions on what to import and how to import it.</param>
        /// <param name="record">The record containing encapsulated information on what will be applied during processing.</param>
        /// <param name="actionProcessor">The action processor responsible for performing the actual processing based
        /// on the given step instructions.</param>
        /// <returns>The message containing information on the result of the act of importing.</returns>
        /// <remarks>If processing context allows xml to be returned, it will be included accordingly within the message result.</remarks>
        protected abstract ImportMessage OnProcess(IProcessingContext context, Step step, ImportRecord record, ActionProcessors.IActionProcessor actionProcessor);

        /// <summary>
        /// This method provides the ability to cleanup after the processing has either been completed or aborted.s
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        protected virtual void OnFinalize(IProcessingContext context)
        {
        }

        /// <summary>
        /// This method is used to determine what mappings are optional should a component could not be found based on the search criteria.
        /// </summary>
        /// <param name="step">Contains the step that contains all mappings.</param>
        /// <returns>True if all mappings are optional; otherwise, false.</returns>
        public virtual bool IsOptional(Step step)
        {
            // Only the step-level flag is consulted. Per-mapping Optional flags are handled
            // through the translations instead.
            return step.Optional;
        }

        /// <summary>
        /// This method is used to create the associated translations to be used for mapping.
        /// </summary>
        /// <param name="context">The processing context being used during processing.</param>
        /// <param name="step">The step to be used to retrieve all mappings from.</param>
        /// <returns>A collection of translations used for mapping.</returns>
        protected IList<IMappingTranslation> CreateTranslations(IProcessingContext context, Step step)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - CreateTranslations started.");

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (step == null)
            {
                throw new ArgumentNullException("step");
            }

            var translations = new List<IMappingTranslation>();
            // Mappings come first, then inputs. The mapper receives them in this order.
            foreach (var map in step.Mappings)
            {
                translations.Add(
                    new MappingTranslation
                        {
                            Source = map.Source,
                            Target = map.Target,
                            IsOptional = map.Optional,
                            DefaultValue = map.DefaultValue,
                            TargetRequired = map.TargetRequired
                        });
            }

            Logger.Log.DebugFormat("ImportStepProcessorBase - CreateTranslations: {0} mappings found.", step.Mappings.Count);

            foreach (var input in step.Inputs)
            {
                // An input's VariableId names the variable to read when it is not blank; otherwise
                // DefaultId is used.
                var variableName = !string.IsNullOrWhiteSpace(input.VariableId) ? input.VariableId : input.DefaultId;
                // Inputs are always optional, so a missing variable falls back to DefaultValue
                // instead of failing the mapping.
                translations.Add(new MappingTranslation
                                     {
                                         Source = variableName,
                                         Target = input.Target,
                                         IsOptional = true,
                                         DefaultValue = input.DefaultValue
                                     });
            }

            Logger.Log.DebugFormat("ImportStepProcessorBase - CreateTranslations: {0} inputs found.", step.Inputs.Count);

            Logger.Log.InfoFormat("ImportStepProcessorBase - CreateTranslations completed.");

            return translations;
        }

        /// <summary>
        /// This method is used to load properties from the given component without a separate source component.
        /// </summary>
        /// <param name="context">The processing context being used during processing.</param>
        /// <param name="component">The component to load.</param>
        /// <param name="properties">The properties to use during loading.</param>
        /// <returns>A flag indicating whether there was data found for the actual loading criteria.</returns>
        protected bool Load(IProcessingContext context, IComponent component, IList<string> properties)
        {
            // With no separate source, the component being loaded also supplies its own criteria
            // values.
            var result = this.Load(context, component, null, properties);
            return result;
        }

        /// <summary>
        /// This method is used to load properties from the given component, with a separate source component, which drives the loading criteria. (load component)
        /// </summary>
        /// <param name="context">The processing context being used during processing.</param>
        /// <param name="loadComponent">The component to load.</param>
        /// <param name="propertySourceComponent">The component to retrieve the property values for the given load criteria. (load component)</param>
        /// <param name="properties">The properties to use during loading.</param>
        /// <returns>A flag indicating whether there was data found for the actual loading criteria.</returns>
        protected bool Load(IProcessingContext context, IComponent loadComponent, IComponent propertySourceComponent, IList<string> properties)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - Load started.");

            if (loadComponent == null)
            {
                throw new ArgumentNullException("component");
            }

            if (properties == null)
            {
                throw new ArgumentNullException("properties");
            }

            // A component that is already loaded is not reloaded, so the criteria are not checked
            // against its data.
            var isLoaded = loadComponent.IsLoaded;
            if (!isLoaded)
            {
                // Prepare criteria to load the component with data.
                propertySourceComponent = propertySourceComponent ?? loadComponent;
                // When no source component is given, the criteria values come from the component
                // being loaded.
                var criteria = this.ConvertToCriteriaOperatives(context, propertySourceComponent, properties);
                var result = loadComponent.Load(criteria);
                // Assert is called before IsNoDataFound is read, so a failing load stops here and
                // never reports "not found".
                result.Assert();
                // Finding no data is not an error. It only makes the method return false.
                isLoaded = !result.IsNoDataFound;

                Logger.Log.InfoFormat("ImportStepProcessorBase - Load: component has been loaded using the given properties.");
            }
            else
            {
                Logger.Log.InfoFormat("ImportStepProcessorBase - Load: component was already loaded. No loading took place.");
            }

            Logger.Log.InfoFormat("ImportStepProcessorBase - Load completed. isLoaded='{0}'.", isLoaded);

            return isLoaded;
        }

        /// <summary>
        /// This method is used to convert the component and properties to criteria operatives to be used during loading.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="component">The component that represents the source to retrieve values from.</param>
        /// <param name="properties">The properties to convert.</param>
        /// <returns>A collection of criteria operatives that can be used for loading components.</returns>
        protected DBOperativeCollection ConvertToCriteriaOperatives(IProcessingContext context, IComponent component, IList<string> properties)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - ConvertToCriteriaOperatives started.");

            // A collection has no property values of its own, so a fresh child component is
            // created from ChildListCompMoniker. Criteria names then use the child's name and
            // table family.
            if (component is IComponentCollection)
            {
                var collection = component as IComponentCollection;
                component = ComponentUtility.CreateComponent(context, collection.ChildListCompMoniker);

                if (component == null)
                {
                    // A failure to create the child component is raised here, before any criteria
                    // are built.
                    throw new NullReferenceException(string.Format("Could not cast retrieved IComponent to a Component. Moniker='{0}'.", collection.ChildListCompMoniker));
                }
            }

            var criteria = new DBOperativeCollection();
            foreach (var property in properties)
            {
                // "PrimaryKey", in any case, is a pseudo-property. The criterion is keyed on the
                // component's actual primary-key common ID, while the value is still read through
                // GetValue("PrimaryKey").
                if (string.Compare(property, "PrimaryKey", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    var propertyPrimaryKey = ComponentProcessingUtility.GetPrimaryKeyCommonID(component);
                    var propertyValuePK = this.GetValue(component, property);
                    // Every criterion is an equality test, so all the listed properties together
                    // must match, for example Customer.Code = value.
                    var criteriaOpPK = new IDOperativeByCommonID(
                        component.TablesProductFamily,
                        component.ComponentName + "." + propertyPrimaryKey,
                        ComparisonOperator.Equal,
                        propertyValuePK);
                    criteria.Add(criteriaOpPK);
                    continue;
                }

                var propertyValue = this.GetValue(component, property);
                // The common ID is ComponentName + "." + property. For component Order and
                // property Number, that gives "Order.Number".
                var criteriaOperative = new IDOperativeByCommonID(component.TablesProductFamily, component.ComponentName + "." + property, ComparisonOperator.Equal, propertyValue);
                criteria.Add(criteriaOperative);
            }

            Logger.Log.InfoFormat("ImportStepProcessorBase - ConvertToCriteriaOperatives completed.");

            return criteria;
        }

        /// <summary>
        /// This method is used to return the value of the given component property.
        /// </summary>
        /// <param name="component">The component to use to retrieve the value from.</param>
        /// <param name="property">The property to return the value.</param>
        /// <returns>The value of the property.</returns>
        /// <remarks>If a component is returned as a value, return the primary key.</remarks>
        protected object GetValue(IComponent component, string property)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - GetValue started.");

            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            if (string.IsNullOrWhiteSpace(property))
            {
                // Blank or whitespace names are rejected as well as null ones.
                throw new ArgumentNullException("property");
            }

            var value = component.GetProperty(property);
            // A null property value returns early. This skips the completion log line and becomes
            // a criterion comparing with null.
            if (value == null)
            {
                return null;
            }

            Logger.Log.InfoFormat("ImportStepProcessorBase - GetValue completed.");

            // A related component is reduced to its PrimaryKey, so criteria compare on keys rather
            // than on object references.
            if (value is IComponent)
            {
                return ((IComponent)value).PrimaryKey;
            }

            return value;
        }

        /// <summary>
        /// This method is used to get the associated component collection using the given moniker.
        /// </summary>
        /// <param name="context">The processing context to be used during processing.</param>
        /// <param name="moniker">The associated moniker. Assumes that moniker is for a collection.</param>
        /// <returns>The retrieved component collection.</returns>
        protected IComponentCollection GetComponentCollection(IProcessingContext context, string moniker)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - GetComponentCollection started.");

            // The suffix check ignores case. "Order" becomes "OrderCollection", while
            // "ordercollection" stays as it is.
            var collectionMoniker = !moniker.ToLower().EndsWith("collection") ? string.Format("{0}Collection", moniker) : moniker;
            // The component is created for the current security user. Using "as" means a moniker
            // that does not produce a collection yields null.
            var collection = ServerApplication.NewComponent(collectionMoniker, Security.UserSecurityService.CurrentUser) as IComponentCollection;
            ComponentUtility.SetProcessCollectionsRecursively(context, collection);

            Logger.Log.InfoFormat("ImportStepProcessorBase - GetComponentCollection completed.");

            return collection;
        }

        /// <summary>
        /// This method is used to execute specific method implementation and return a result.
        /// </summary>
        /// <param name="method">The method to be executed.</param>
        /// <returns>The result of the method.</returns>
        protected Result ExecuteAndReturnResult(Action method)
        {
            Logger.Log.InfoFormat("ImportStepProcessorBase - ExecuteAndReturnResult started.");

            // Success is returned only if the delegate finishes without throwing.
            var result = Result.Success;
            try
            {
                method.Invoke();
            }
            catch (ResultException e)
            {
                // A ResultException keeps the result it carries.
                result = e.Result;

                Logger.Log.InfoFormat("ImportStepProcessorBase - ExecuteAndReturnResult errored. result='{0}'.", result);
            }
            catch (Exception e)
            {
                // Any other exception becomes a critical result with code -1, so failures turn
                // into results instead of propagating.
                result = new Result(-1, ResultSeverity.Critical, e);

                Logger.Log.InfoFormat("ImportStepProcessorBase - ExecuteAndReturnResult errored. result='{0}'.", result);
            }

            Logger.Log.InfoFormat("ImportStepProcessorBase - ExecuteAndReturnResult completed.");

            return result;
        }

        /// <summary>
        /// This method is used to map and set the specified variables within the given context.
        /// </summary>
        /// <param name="context">The processing context to set the variables within.</param>
        /// <param name="step">The step containing the appropriate outputs that dictate what variables will be set.</param>
        /// <param name="component">The component that contains properties to set.</param>
        /// <param name="source">The source xml element containing the property values to set.</param>
        protected void SetVariables(IProcessingContext context, Step step, IComponent component, XPathNavigator source)
        {
            Logger.Log.DebugFormat("ImportStepProcessorBase - SetVariables started.");

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (step == null)
            {
                throw new ArgumentNullException("step");
            }
            
            if (component == null)
            {
                throw new ArgumentNullException("component");
            }

            // Each output reads its Source from the XML and writes its value to the variable named
            // by its Id instead of to a property.
            var translations = new List<IMappingTranslation>();
            foreach (var output in step.Outputs)
            {
                translations.Add(
                    new MappingTranslation
                        {
                            Source = output.Source,
                            Target = output.Id,
                            Destination = TargetDestination.Variable,
                            DefaultValue = output.DefaultValue
                        });
            }

            // Running through the implementation of details for mapping
            var temporary = (object)component;
            this.Mapper.MapFrom(context, source, ref temporary, translations.ToArray());

            Logger.Log.DebugFormat("ImportStepProcessorBase - SetVariables completed.");
        }

        /// <summary>
        /// This method is used to determine whether the xml should be included within the returned result.
        /// </summary>
        /// <param name="context">The processing context to be used during the import process.</param>
        /// <returns>A flag indicating whether the xml should be included within the returned result.</returns>
        /// <remarks>Note that this property is set to [False] when used within a process adapter since
        /// the data being returned is being controlled within the Process Manager. Add ReturnObjectXml=True
        /// to the variable to allow for synchronous results to return the xml.
        ///
        /// When using a processing extensions, the xml will always be included within the returned result.</remarks>
        protected bool GetIsXmlReturned(IProcessingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // This returns false when the ReturnObjectXml variable is not set.
            return ProcessingUtility.GetVariable<bool>(context, "ReturnObjectXml", false);
        }

        #region Delegate Method Wrappers

        protected void MapFrom(IProcessingContext context, ImportRecord record, IList<IMappingTranslation> translations)
        {
            // The mapper may replace the target. The result is stored back, and it becomes null if
            // the mapper returns something that is not an IComponent.
            object temporaryTarget = record.Message.Component;
            this.Mapper.MapFrom(context, record.Source, ref temporaryTarget, translations.ToArray());
            record.Message.Component = temporaryTarget as IComponent;

            Logger.Log.DebugFormat("ImportStepProcessorBase - MapFrom: Mapped xml values to object.");
        }

        protected bool InvokeBeforeObjectMap(IProcessingContext context, ImportRecord record, params object[] extendedProperties)
        {
            var target = record.Message.Component;
            var result = this.InvokeBeforeObjectMap(context, record.Source, ref target, extendedProperties);
            // A formatter may swap the component. The swapped value is written back to the record.
            record.Message.Component = target;
            return result;
        }

        /// <summary>
        /// Invokes the data formatters object before.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="extendedProperties">The extended properties.</param>
        protected bool InvokeBeforeObjectMap(IProcessingContext context, XPathNavigator source, ref IComponent target, object[] extendedProperties)
        {
            var result = false;

            // Formatters run in list order. The first one that sets its flag stops the chain, and
            // later formatters are skipped.
            foreach (var formatter in this.DataFormatters)
            {
                var dataFormatterResult = false;
                // The target is passed by ref as an object. A formatter that returns something
                // other than an IComponent turns the target into null.
                var temporaryTarget = target as object;
                formatter.BeforeMapObjectFrom(context, source, ref temporaryTarget, extendedProperties, out dataFormatterResult);
                target = temporaryTarget as IComponent;

                Logger.Log.InfoFormat("{0} data formatter BeforeMapFrom invoked. cancelled='{1}'.", formatter.GetType().FullName, dataFormatterResult);

                // A true flag is reported as cancellation. It is returned so the caller can stop
                // this record.
                if (dataFormatterResult)
                {
                    result = true;
                    break;
                }
            }

            Logger.Log.DebugFormat("ImportStepProcessorBase - InvokeBeforeObjectMap: Invoked data formatters object before.");

            return result;
        }

        protected void InvokeAfterObjectMap(IProcessingContext context, ImportRecord record, params object[] extendedProperties)
        {
            var target = record.Message.Component;
            this.InvokeAfterObjectMap(context, record.Source, ref target, extendedProperties);
            record.Message.Component = target;
        }

        /// <summary>
        /// Invokes the data formatters object after.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        /// <param name="extendedProperties">The extended properties.</param>
        protected void InvokeAfterObjectMap(IProcessingContext context, XPathNavigator source, ref IComponent target, object[] extendedProperties)
        {
            // Every after-formatter runs in list order. None can stop the others, and each one
            // sees the target left by the one before it.
            foreach (var formatter in this.DataFormatters)
            {
                var temporaryTarget = target as object;
                formatter.AfterMapObjectFrom(context, source, ref temporaryTarget, extendedProperties);
                target = temporaryTarget as IComponent;

                Logger.Log.InfoFormat("{0} data formatter AfterMapFrom invoked.", formatter.GetType().FullName);
            }
        }
        #endregion
    }
}
