/*
 * Turns a business component, or a searched collection of components, into an XML document, driven
 * by an export mapping configuration. Each ExportToXml call first copies the configured metadata
 * and header items into the processing context, then builds the document. A single export fills
 * one root element; a collection export puts one root element per loaded component under a parent
 * element. Filling a root runs the configured steps in order: each step resolves its components,
 * adds an element per component, applies data mappings through the mapper and recurses into linked
 * child steps. Data formatters are called around the whole document and around each mapped object,
 * may replace the XML node they receive, and can cancel an object's mapping.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Mapping.Components;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Utilities;
using Welririx.Core.Security;

namespace Welririx.Core.Messaging.Processing.Components.Export
{
    /// <summary>
    /// Export calls do not change this instance's properties. The namespace manager, the parent
    /// component and the variables are kept on the processing context passed to each call.
    /// </summary>
    public class ExportProcessor
    {
        /// <summary>
        /// Mapping settings read on every export: root element name, namespaces, metadata, header
        /// items, steps and the optional search collection.
        /// </summary>
        public MappingConfiguration.Export.Export Configuration { get; private set; }

        /// <summary>
        /// This component is exported directly, or it supplies the collection type and the search
        /// values when SearchCollection is set.
        /// </summary>
        public IComponent StartingComponent { get; private set; }

        /// <summary>
        /// Formatters are invoked in list order at each hook. The list is a copy owned by this
        /// instance and is empty when none were given.
        /// </summary>
        public IList<IDataFormatter> DataFormatters { get; private set; }

        /// <summary>
        /// Performs the per-element data mappings in AddMappings; it is a ComponentMapper when no
        /// mapper is supplied.
        /// </summary>
        public IMapper Mapper { get; private set; }

        /// <summary>
        /// All four constructors delegate to Initialize, passing null for the mapper or formatters
        /// they omit.
        /// </summary>
        public ExportProcessor(MappingConfiguration.Export.Export configuration, IComponent source)
        {
            Initialize(null, configuration, source, null);
        }

        public ExportProcessor(MappingConfiguration.Export.Export configuration, IComponent source, IDataFormatter[] dataFormatters)
        {
            Initialize(null, configuration, source, dataFormatters);
        }

        public ExportProcessor(IMapper mapper, MappingConfiguration.Export.Export configuration, IComponent source)
        {
            Initialize(mapper, configuration, source, null);
        }

        public ExportProcessor(IMapper mapper, MappingConfiguration.Export.Export configuration, IComponent source, IDataFormatter[] dataFormatters)
        {
            Initialize(mapper, configuration, source, dataFormatters);
        }

        /// <summary>
        /// Throws ArgumentNullException for a null configuration or source. A null mapper falls
        /// back to a new ComponentMapper, and a null formatter array falls back to an empty list.
        /// Copying the array keeps later changes to the caller's array from altering which
        /// formatters run.
        /// </summary>
        private void Initialize(IMapper mapper, MappingConfiguration.Export.Export configuration, IComponent source, IDataFormatter[] dataformatters)
        {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            if (source == null)
                throw new ArgumentNullException("source");

            Configuration = configuration;
            StartingComponent = source;
            Mapper = mapper ?? new ComponentMapper();
            DataFormatters = dataformatters != null ? new List<IDataFormatter>(dataformatters) : new List<IDataFormatter>();
        }

        /// <summary>
        /// Runs the full export and returns the resulting node's OuterXml, which for a document
        /// includes the XML declaration added by CreateDocument.
        /// </summary>
        public string ExportToXml(IProcessingContext context)
        {
            XmlNode result;

            ExportToXml(context, out result);

            return result.OuterXml;
        }

        /// <summary>
        /// Metadata and header variables are placed on the context before any element is built, so
        /// they are already present when formatters and the mapper receive the context.
        /// </summary>
        public void ExportToXml(IProcessingContext context, out XmlNode node)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            Logger.Log.DebugFormat("ExportProcessor - ExportToXml started.");

            SetMetadataAndHeader(context);

            XmlDocument result;

            // A configured SearchCollection switches to the collection export; otherwise only the
            // starting component is exported.
            if (IsCollectionMapping())
                result = ExportComponentCollection(context, StartingComponent);
            else
                result = ExportComponent(context, StartingComponent);

            // Each after-document formatter receives the finished document by reference, and
            // whatever node the last one leaves is cast back to XmlDocument.
            var mappedResult = (XmlNode)result;

            InvokeAfterMapDocument(context, StartingComponent, ref mappedResult);

            result = mappedResult as XmlDocument;

            Logger.Log.DebugFormat("ExportProcessor - ExportComponent: Invoked data formatters document after.");

            Logger.Log.DebugFormat("ExportProcessor - ExportToXml completed.");
            node = result;
        }

        /// <summary>
        /// Metadata items are copied first and header items second, each under its item name, so
        /// both are available as context variables for the whole export.
        /// </summary>
        private void SetMetadataAndHeader(IProcessingContext context)
        {
            foreach (Item item in Configuration.Information.MetaData)
                context.SetVariable(item.Name, item.Value);

            foreach (Item item in Configuration.Header)
                context.SetVariable(item.Name, item.Value);

            Logger.Log.DebugFormat("ExportProcessor - Set constraints from mapping.");
        }

        /// <summary>
        /// Creates an empty document with a version 1.0, utf-8, standalone declaration and prepares
        /// the context's namespace manager. An existing manager on the context is reused, so
        /// namespaces the caller registered stay in place and the configured ones are added to it.
        /// </summary>
        private XmlDocument CreateDocument(IProcessingContext context)
        {
            var document = new XmlDocument();
            document.AppendChild(document.CreateXmlDeclaration("1.0", "utf-8", "yes"));

            if (context.NamespaceManager == null)
                context.NamespaceManager = document.CreateNamespaceManager();

            // The empty prefix is the namespace manager's key for the default namespace.
            if (!string.IsNullOrWhiteSpace(Configuration.DefaultNamespace))
                context.NamespaceManager.AddNamespace(String.Empty, Configuration.DefaultNamespace);

            foreach (Namespace nms in Configuration.Namespaces)
                context.NamespaceManager.SetNamespace(nms.Prefix, nms.Uri);

            Logger.Log.DebugFormat("ExportProcessor - Created xml document optionally with namespaces.");

            return document;
        }

        /// <summary>
        /// Writes the namespace declarations as xmlns attributes on the document element. That is
        /// the outermost element created, not necessarily the innermost one of a nested root path.
        /// </summary>
        private void SetNamespaces(XmlElement root)
        {
            if (!string.IsNullOrWhiteSpace(Configuration.DefaultNamespace))
                root.SetAttribute("xmlns", Configuration.DefaultNamespace);

            // Namespaces without a prefix are rejected here, after the default xmlns attribute has
            // already been set; a default namespace must come from DefaultNamespace.
            if (Configuration.Namespaces.Any(n => string.IsNullOrWhiteSpace(n.Prefix)))
                throw new ApplicationException(
                    "Defining a namespace requires a prefix. Use the DefaultNamespace attribute on the mapping root instead.");

            foreach (Namespace nms in Configuration.Namespaces.Where(n => !string.IsNullOrWhiteSpace(n.Prefix)))
                root.SetAttribute(string.Format("xmlns:{0}", nms.Prefix), nms.Uri);
        }

        /// <summary>
        /// Builds a single-component document. It creates the RootElement path and writes the
        /// namespace attributes, lets the before-document formatters replace the component and root
        /// node, and then fills the root through the root steps.
        /// </summary>
        private XmlDocument ExportComponent(IProcessingContext context, IComponent component)
        {
            if (String.IsNullOrWhiteSpace(Configuration.RootElement))
                throw new ApplicationException("RootElement cannot be null or empty.");

            Logger.Log.DebugFormat("ExportProcessor - ExportComponent started.");

            var document = CreateDocument(context);
            // CreateElement returns the innermost element of the path. For example, RootElement
            // 'Export/Order' yields Order under Export, and Export becomes the document element.
            var root = CreateElement(context, document, Configuration.RootElement) as XmlElement;

            SetNamespaces(root.OwnerDocument.DocumentElement);

            var mappedRoot = (XmlNode)root;

            // Formatters may swap both the component and the root node. ProcessRootSteps works on
            // the replacements, while the returned document stays the one created above.
            InvokeBeforeMapDocument(context, ref component, ref mappedRoot);

            root = mappedRoot as XmlElement;

            Logger.Log.DebugFormat("ExportProcessor - ExportComponent: Invoked data formatters document before.");

            ProcessRootSteps(context, component, root);

            Logger.Log.DebugFormat("ExportProcessor - ExportComponent completed.");

            return document;
        }

        /// <summary>
        /// Collection export depends only on SearchCollection being non-null; its Searches list may
        /// be null or empty.
        /// </summary>
        private bool IsCollectionMapping()
        {
            bool result = false;

            if (Configuration.SearchCollection != null)
            {
                result = true;
                Logger.Log.DebugFormat("ExportProcessor - SearchCollection found, run export as a collection.");
            }

            return result;
        }

        /// <summary>
        /// Builds a collection document: one parent element, a collection loaded from the
        /// configured searches, and one RootElement path per collection member under the parent,
        /// each filled by the root steps.
        /// </summary>
        private XmlDocument ExportComponentCollection(IProcessingContext context, IComponent component)
        {
            if (String.IsNullOrWhiteSpace(Configuration.RootElement))
                throw new ApplicationException("RootElement cannot be null or empty.");

            Logger.Log.DebugFormat("ExportProcessor - ExportComponentCollection started.");

            var document = CreateDocument(context);

            // When SearchCollection.ParentElement is empty, the parent name falls back to
            // RootElement plus 'Collection'; for example, 'Order' gives 'OrderCollection'.
            var parentElementName = string.IsNullOrEmpty(Configuration.SearchCollection.ParentElement) ? Configuration.RootElement + "Collection" : Configuration.SearchCollection.ParentElement;

            var parentElement = XmlUtilities.AddElement(context.NamespaceManager, document, parentElementName) as XmlElement;

            SetNamespaces(parentElement.OwnerDocument.DocumentElement);

            // The collection is loaded before the before-document formatters run, so they receive
            // the loaded collection and may replace it. The loop then iterates whatever collection
            // they leave.
            var componentCollection = GetComponentCollection(component);

            var mappedParent = (XmlNode)parentElement;

            var mappedComponentCollection = (IComponent)componentCollection;

            InvokeBeforeMapDocument(context, ref mappedComponentCollection, ref mappedParent);

            componentCollection = mappedComponentCollection as IComponentCollection;

            mappedParent = mappedParent as XmlElement;

            Logger.Log.DebugFormat("ExportProcessor - ExportComponent: Invoked data formatters document before.");

            // Each member gets its own RootElement path appended under parentElement.
            foreach (IComponent subComponent in componentCollection)
            {
                var rootElement = CreateElement(context, parentElement, Configuration.RootElement) as XmlElement;

                //once list objects are broken into separate xml objects, change the parent to the child so it doesn't blow out the context parent.
                context.Parent = context.Message != null && context.Message.Object != null
                                   ? context.Message.Object
                                   : component;

                var mappedRootElement = (XmlNode)rootElement;

                var cancelMappting = false;

                // An empty extended-properties array is passed here, whereas ProcessStep passes
                // the current step.
                InvokeBeforeMapObject(context, subComponent, ref mappedRootElement, new object[0], out cancelMappting);
                
                rootElement = mappedRootElement as XmlElement;

                Logger.Log.DebugFormat("ExportProcessor - ExportComponentCollection Invoked data formatters object before methods.");
                
                // A cancelled member loses its element and skips both the steps and the
                // after-object formatters. With a nested RootElement only the innermost element is
                // removed, since CreateElement returned that node. The null checks cover a
                // formatter leaving a null or detached node.
                if (cancelMappting)
                {
                    if (rootElement != null && rootElement.ParentNode != null)
                        rootElement.ParentNode.RemoveChild(rootElement);
                    Logger.Log.DebugFormat("ExportProcessor - ExportComponentCollection data formatters object cancelled further processing.");
                    continue;
                }

                ProcessRootSteps(context, subComponent, rootElement);

                InvokeAfterMapObject(context, subComponent, ref mappedRootElement, new object[0]);

                rootElement = mappedRootElement as XmlElement;

                Logger.Log.DebugFormat("ExportProcessor - ExportComponentCollection Invoked data formatters object after methods.");
            }

            Logger.Log.DebugFormat("ExportProcessor - ExportComponentCollection completed.");

            return document;
        }

        /// <summary>
        /// Derives the collection type by appending 'Collection' to the component's moniker unless
        /// it already ends with it, so 'Order' and 'OrderCollection' both create 'OrderCollection'.
        /// The collection is created for the component's user.
        /// </summary>
        private IComponentCollection GetComponentCollection(IComponent component)
        {
            var searches = new SearchFieldCollection();
            IComponentCollection result = null;
            var componentCollectionName = component.MonikerName.EndsWith("Collection") ? component.MonikerName : (component.MonikerName + "Collection");

            if (Configuration.SearchCollection.Searches != null && Configuration.SearchCollection.Searches.Count > 0)
            {
                foreach (var searchElement in Configuration.SearchCollection.Searches)
                {
                    // Operator names are matched case-insensitively against ComparisonOperator;
                    // Enum.Parse throws for a name that matches no member, which stops the export.
                    var @operator = (ComparisonOperator)Enum.Parse(typeof (ComparisonOperator), searchElement.Operator, true);

                    searches.Add(new SearchField(searchElement.SourceProperty, @operator, searchElement.Value));
                }

                result = ServerApplication.NewComponent(componentCollectionName, component.UserInfo) as IComponentCollection;

                // Search values are built against the starting component before the collection is
                // loaded with them; without searches the parameterless Load is used.
                result.Load(searches.Build(component));
            }
            else
            {
                result = ServerApplication.NewComponent(componentCollectionName, component.UserInfo) as IComponentCollection;

                result.Load();
            }

            return result;
        }

        /// <summary>
        /// Only steps not marked IsChild run at the root, sorted by OrderInt with unordered steps
        /// last. For example, orders 2, none, 1 run as 1, 2, none, and OrderBy keeps configuration
        /// order for ties. Orphans are logged after every root step has run, once for each root
        /// filled.
        /// </summary>
        private void ProcessRootSteps(IProcessingContext context, IComponent component, XmlElement root)
        {
            Logger.Log.DebugFormat("ExportProcessor - ProcessRootSteps started.");

            var rootSteps = Configuration.Steps.Where(s => !s.IsChild).OrderBy(s => s.OrderInt ?? int.MaxValue);

            foreach (Step step in rootSteps)
                ProcessStep(context, step, component, root);

            LogOrphanSteps();

            Logger.Log.DebugFormat("ExportProcessor - ProcessRootSteps completed.");
        }

        /// <summary>
        /// Finds the steps marked IsChild whose Link.StepId names no step Id and logs a warning for
        /// each. No parent step reaches them, and root processing skips IsChild steps, so they are
        /// never exported.
        /// </summary>
        private void LogOrphanSteps()
        {
            var orphanSteps = Configuration.Steps.Where(step => step.IsChild).Except(
                              from childStep in Configuration.Steps 
                              from parentStep in Configuration.Steps 
                              where childStep.IsChild && childStep.Link.StepId == parentStep.Id 
                              select childStep);

            foreach (var step in orphanSteps)
                Logger.Log.WarnFormat("ExportProcessor - Found orphan step. Step '{0}'.", step.Id);
        }

        /// <summary>
        /// Processes one step under a parent component and element. It resolves the step's
        /// components and appends the step's ElementName path for each one. It then runs the
        /// before-object formatters with the step as extended property, maps the data, recurses
        /// into the child steps and runs the after-object formatters. Recursion depth follows the
        /// chain of Link.StepId references.
        /// </summary>
        private void ProcessStep(IProcessingContext context, Step step, IComponent parentComponent, XmlElement parent)
        {
            Logger.Log.DebugFormat("ExportProcessor - ProcessStep started: step='{0}' parentComponent='{1}' parentKey='{2}'.", step.Id, parentComponent.MonikerName, parentComponent.PrimaryKey);

            var components = GetComponents(context, step, parentComponent);

            // Counting enumerates the components once before the loop enumerates them again.
            Logger.Log.DebugFormat("ExportProcessor - ProcessStep: {0} components found.", components.Cast<IComponent>().Count());

            foreach (IComponent component in components)
            {
                Logger.Log.DebugFormat("ExportProcessor - ProcessStep: Component processing started: step='{0}' component='{1}' key='{2}'.", step.Id, component.MonikerName, component.PrimaryKey);

                var current = CreateElement(context, parent, step.ElementName) as XmlElement;

                // Set for each component because nested ProcessStep calls overwrite context.Parent
                // with their own parent component.
                context.Parent = parentComponent;
                
                var mappedCurrent = (XmlNode)current;

                var cancelMappting = false;
                
                InvokeBeforeMapObject(context, component, ref mappedCurrent, new object[] { step }, out cancelMappting);
                
                current = mappedCurrent as XmlElement;

                Logger.Log.DebugFormat("ExportProcessor - ProcessStep: Invoked data formatters before.");

                if (cancelMappting)
                {
                    // A cancelled component's element is detached, so its mappings, its child
                    // steps and the after-object formatters do not run for it.
                    current.ParentNode.RemoveChild(current);
                    Logger.Log.DebugFormat("ExportProcessor - ProcessStep: Data formatters cancelled further mapping.");
                }
                else
                {
                    AddMappings(context, step, component, current);
                
                    // A child step is any step whose Link.StepId equals this step's Id, regardless
                    // of IsChild, ordered like the root steps. Each child maps against the current
                    // component and element.
                    var childSteps = from s in Configuration.Steps where IsChildMatch(s, step.Id) orderby s.OrderInt ?? int.MaxValue select s;

                    foreach (Step childStep in childSteps)
                        ProcessStep(context, childStep, component, current);

                    // The after-object formatters run once mappings and child elements have been
                    // added under current, starting from the node the before-object formatters
                    // left.
                    InvokeAfterMapObject(context, component, ref mappedCurrent, new object[] { step });

                    current = mappedCurrent as XmlElement;
                
                    Logger.Log.DebugFormat("ExportProcessor - ProcessStep: Invoked data formatters after.");
                }

                Logger.Log.DebugFormat("ExportProcessor - ProcessStep: Component processing completed: step='{0}' component='{1}' key='{2}'.", step.Id, component.MonikerName, component.PrimaryKey);
            }

            Logger.Log.DebugFormat("ExportProcessor - ProcessStep completed: step='{0}' parentComponent='{1}' parentKey='{2}'.", step.Id, parentComponent.MonikerName, parentComponent.PrimaryKey);
        }

        /// <summary>
        /// True only when the step has a Link whose StepId equals id; a step without a Link never
        /// matches.
        /// </summary>
        private bool IsChildMatch(Step child, string id)
        {
            bool result = false;

            if (child.Link != null && child.Link.StepId == id)
                result = true;

            return result;
        }

        /// <summary>
        /// Resolves the components a step iterates over. A Link with TargetBusinessObject loads a
        /// fresh component, a Link without one uses the parent component or one of its properties,
        /// and no Link uses the parent component itself. Enumerable results are iterated as they
        /// are, and single components are wrapped in a one-element array.
        /// </summary>
        private IEnumerable GetComponents(IProcessingContext context, Step step, IComponent parentComponent)
        {
            Logger.Log.DebugFormat("ExportProcessor - GetComponents started.");

            IEnumerable result = new List<IComponent>();

            if (step.Link != null)
            {
                Logger.Log.DebugFormat("ExportProcessor - GetComponents: Link node found.");

                if (!String.IsNullOrEmpty(step.Link.TargetBusinessObject))
                {
                    Logger.Log.DebugFormat("ExportProcessor - GetComponents: TargetBusinessObject found, creating new component.");
                    // The new component is created for the current security user, not for the
                    // parent component's user.
                    var component = ServerApplication.NewComponent(step.Link.TargetBusinessObject, UserSecurityService.CurrentUser);
                    if (String.IsNullOrEmpty(step.Link.TargetProperty))
                    {
                        Logger.Log.DebugFormat("ExportProcessor - GetComponents: TargetProperty empty, using LoadId.");
                        // Without TargetProperty the resolved LoadId becomes the primary key; with
                        // it, the value is set on that property before Load.
                        component.PrimaryKey = GetLinkLoadId(context, step.Link);
                    }
                    else
                    {
                        Logger.Log.DebugFormat("ExportProcessor - GetComponents: TargetProperty found, using TargetProperty.");
                        component.SetProperty(step.Link.TargetProperty, GetLinkLoadId(context, step.Link));
                    }
                    Logger.Log.DebugFormat("ExportProcessor - GetComponents: component.Load called.");
                    component.Load();

                    result = component is IEnumerable ? component as IEnumerable : new[] { component };
                }
                else
                {
                    Logger.Log.DebugFormat("ExportProcessor - GetComponents: Link not found, attempting to use ParentProperty instead. If no parent property is found, then drop back to the parent component itself.");
                    if (parentComponent == null)
                        throw new ArgumentNullException("A top level step cannot reference another step.");

                    var target = (object)parentComponent;

                    if (!String.IsNullOrEmpty(step.Link.ParentProperty))
                    {
                        Logger.Log.DebugFormat("ExportProcessor - GetComponents: ParentProperty found, retrieving object from ParentProperty on the parent component.");
                        // The property value must be an IComponent, whether a collection or a
                        // single component; any other value, including null, throws.
                        target = parentComponent.GetObjectMemberValue(step.Link.ParentProperty);

                        if (!(target is IComponent))
                            throw new Exception(String.Format("The Link's ParentProperty '{0}' on step Id '{1}' is not an IComponent. This is required for the ParentProperty.", step.Link.ParentProperty, step.Id));
                    }

                    result = target is IEnumerable ? target as IEnumerable : new[] { target as IComponent };
                }
            }
            else
            {
                Logger.Log.DebugFormat("ExportProcessor - GetComponents: No link node found, using parent component instead.");
                // Without a Link the step maps the parent component again, nesting a new element
                // under the parent's element.
                result = new[] { parentComponent };
            }

            Logger.Log.DebugFormat("ExportProcessor - GetComponents completed.");

            return result;
        }

        /// <summary>
        /// Passes the LoadId both as the variable name to look up and as the second argument of
        /// GetVariable.
        /// </summary>
        private object GetLinkLoadId(IProcessingContext context, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Export.Link link)
        {
            return context.GetVariable<string>(link.LoadId, link.LoadId);
        }

        /// <summary>
        /// Turns backslashes into slashes, trims the outer slashes and appends one element per
        /// non-blank segment, each under the previous one. For example, \Order\\Lines/ becomes
        /// Order//Lines, splits into Order and Lines, and returns the Lines node. A null or empty
        /// name returns current unchanged.
        /// </summary>
        public XmlNode CreateElement(IProcessingContext context, XmlNode current, string nestedElementName)
        {
            Logger.Log.DebugFormat("ExportProcessor - GetStepElement started.");

            nestedElementName = !String.IsNullOrEmpty(nestedElementName) ? nestedElementName.Replace("\\", "/").Trim(new[] { '/' }) : "";

            if (!String.IsNullOrEmpty(nestedElementName))
            {
                var items = nestedElementName.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var item in items)
                {
                    var stepElement = item.Trim();

                    if (!String.IsNullOrWhiteSpace(stepElement))
                        current = XmlUtilities.AddElement(context.NamespaceManager, current, stepElement);
                }
            }

            Logger.Log.DebugFormat("ExportProcessor - GetStepElement completed.");

            return current;
        }

        /// <summary>
        /// Builds the translation list for one component and element in a fixed order: data
        /// mappings first, then variables with Destination set to Variable, then legacy metadata
        /// mappings. The mapper receives them all as one array.
        /// </summary>
        private void AddMappings(IProcessingContext context, Step step, IComponent component, XmlElement current)
        {
            Logger.Log.DebugFormat("ExportProcessor - AddMappings started.");

            IList<IMappingTranslation> translations = new List<IMappingTranslation>();

            foreach (DataMap map in step.DataMappings)
            {
                translations.Add(new MappingTranslation
                {
                    Source = map.Source,
                    Target = map.Target,
                    DefaultValue = map.DefaultValue,
                    CreateIfNull = map.CreateIfNull
                });
            }

            Logger.Log.DebugFormat("ExportProcessor - AddMappings: Created {0} object translations.", step.DataMappings.Count);

            foreach (Variable variable in step.Variables)
            {
                translations.Add(new MappingTranslation
                {
                    Source = variable.Property,
                    Target = variable.Name,
                    Destination = TargetDestination.Variable,
                    DefaultValue = variable.DefaultValue
                });
            }

            Logger.Log.DebugFormat("ExportProcessor - AddMappings: Created {0} variable translations.", step.Variables.Count);

            // Has to run before MapTo, because it both sets the metadata variables and appends
            // their translations.
            StoreLegacyVariables(context, step, translations);

            var mappedCurrent = (XmlNode)current;

            Mapper.MapTo(context, component, ref mappedCurrent, translations.ToArray());

            Logger.Log.DebugFormat("ExportProcessor - AddMappings completed.");
        }

        /// <summary>
        /// For each legacy metadata mapping, sets a context variable named after the metadata item
        /// to its configured value, or to an empty string when no metadata item has that name. It
        /// then adds a translation from that name to the mapping target. Duplicate metadata names
        /// resolve to the first match.
        /// </summary>
        private void StoreLegacyVariables(IProcessingContext context, Step step, IList<IMappingTranslation> translations)
        {
            foreach (MetadataMap metaMap in step.MetaDataDataMappings)
            {
                var value = "";

                if (this.Configuration.Information.MetaData.Exists(t => t.Name == metaMap.Name) == true)
                    value = this.Configuration.Information.MetaData.First(t => t.Name == metaMap.Name).Value;

                context.SetVariable(metaMap.Name, value);

                translations.Add(new MappingTranslation
                {
                    Source = metaMap.Name,
                    Target = metaMap.Target
                });
            }

            Logger.Log.DebugFormat("ExportProcessor - AddMappings: Created {0} object translations for legacy metadata data mappings.", step.MetaDataDataMappings.Count);
        }

        /// <summary>
        /// Runs the formatters in list order, passing target through them so each sees the node the
        /// previous one left. The first formatter that cancels stops the rest and sets
        /// cancelMapping.
        /// </summary>
        private void InvokeBeforeMapObject(IProcessingContext context, IComponent source, ref XmlNode target, object[] extendedProperties, out bool cancelMapping)
        {
            cancelMapping = false;

            foreach (var dataFormatter in DataFormatters)
            {
                var objectCancelMapping = false;

                dataFormatter.BeforeMapObjectTo(context, source, ref target, extendedProperties, out objectCancelMapping);

                Logger.Log.InfoFormat("{0} data formatter BeforeMapTo invoked. cancelled='{1}'.", dataFormatter.GetType().FullName, objectCancelMapping);

                if (objectCancelMapping)
                {
                    cancelMapping = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Every formatter runs in order with no way to cancel, and each may replace target for the
        /// next one.
        /// </summary>
        private void InvokeAfterMapObject(IProcessingContext context, IComponent source, ref XmlNode target, object[] extendedProperties)
        {
            foreach (var dataFormatter in DataFormatters)
            {
                dataFormatter.AfterMapObjectTo(context, source, ref target, extendedProperties);

                Logger.Log.InfoFormat("{0} data formatter AfterMapTo invoked.", dataFormatter.GetType().FullName);
            }
        }

        /// <summary>
        /// Each formatter is called twice: first with the component by value, then through the
        /// object overload, which can replace the component. The replacement is cast back to
        /// IComponent and passed to the next formatter; one that is not an IComponent becomes null.
        /// </summary>
        private void InvokeBeforeMapDocument(IProcessingContext context, ref IComponent source, ref XmlNode target)
        {
            foreach (var dataFormatter in DataFormatters)
            {
                dataFormatter.BeforeMapDocumentTo(context, source, ref target);

                object mappedSource = source;

                dataFormatter.BeforeMapDocumentTo(context, ref mappedSource, ref target);

                source = mappedSource as IComponent;

                Logger.Log.InfoFormat("{0} data formatter BeforeMapDocumentTo invoked.", dataFormatter.GetType().FullName);
            }
        }

        /// <summary>
        /// Runs once per export over the finished document with the starting component; each
        /// formatter may replace the node handed to the next.
        /// </summary>
        private void InvokeAfterMapDocument(IProcessingContext context, IComponent source, ref XmlNode target)
        {
            foreach (var dataFormatter in DataFormatters)
            {
                dataFormatter.AfterMapDocumentTo(context, source, ref target);

                Logger.Log.InfoFormat("{0} data formatter AfterMapDocumentTo invoked.", dataFormatter.GetType().FullName);
            }
        }
    }
}
