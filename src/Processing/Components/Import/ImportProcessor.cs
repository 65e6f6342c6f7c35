/*
 * Runs an XML import described by an import configuration. Import first strips a default namespace
 * from the document's root and registers the configured namespaces. It then seeds context
 * variables from defaults and metadata and executes the root steps, and recursively their child
 * steps. Each record a step yields runs in its own transaction through ImportStepProcessorManager,
 * which supplies the records and does the per-step work; exceptions raised while a record runs are
 * caught and reported as error messages. Data formatters wrap only root-step records, a failure
 * anywhere under a root record turns that record's successful messages into aborts, and the
 * manager is finalized once after all steps.
 */
namespace Welririx.Core.Messaging.Processing.Components.Import {
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using System.Xml.XPath;

    using Welririx.Core.AccessControl;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using Welririx.Core.Extensions;
    using Welririx.Core.Messaging.Logging;
    using Welririx.Core.Messaging.Mapping;
    using Welririx.Core.Messaging.Mapping.Components;
    using Welririx.Core.Messaging.Processing.Components.MappingConfiguration;
    using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
    using Welririx.Core.Messaging.Utilities;
    using Welririx.Core.Security;

       
    /// <summary>
    /// Processes Message for import container.
    /// </summary>
    public class ImportProcessor { 

        #region Properties

        /// <summary>Gets the mapping configuration.</summary>
        /// <value>The mapping configuration.</value>
        public Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import Configuration { get; private set; }

        /// <summary>Gets the data formatters.</summary>
        /// <value>The data formatters.</value>
        public IList<IDataFormatter> DataFormatters { get; private set; }

        /// <summary>Gets the mapper.</summary>
        /// <value>The mapper.</value>
        public IMapper Mapper { get; private set; }

        /// <summary>Gets the current user.</summary>
        /// <value>The current user.</value>
        public IAccessUser CurrentUser {
            // Resolved from UserSecurityService on first access and cached for the lifetime of
            // this processor; a null answer is asked for again on the next read.
            get {
                if (_currentUser == null) {
                    _currentUser = UserSecurityService.CurrentUser;
                }

                return _currentUser;
            }
        }
        private IAccessUser _currentUser;

        /// <summary>Gets the step processor manager.</summary>
        /// <value>The step processor manager.</value>
        protected ImportStepProcessorManager StepProcessorManager { get; private set; }

        #endregion

        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ImportProcessor"/> class.</summary>
        /// <param name="configuration">The configuration.</param>
        public ImportProcessor(Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import configuration) :
            this(null, configuration, null) {
        }

        /// <summary>Initializes a new instance of the <see cref="ImportProcessor"/> class.</summary>
        /// <param name="mapper">The mapper.</param>
        /// <param name="configuration">The configuration.</param>
        public ImportProcessor(IMapper mapper, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import configuration) :
            this(mapper, configuration, null) {
        }

        /// <summary>Initializes a new instance of the <see cref="ImportProcessor"/> class.</summary>
        /// <param name="mapper">The mapper.</param>
        /// <param name="configuration">The configuration.</param>
        /// <param name="dataFormatters">The data formatters.</param>
        public ImportProcessor(IMapper mapper, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import configuration, IDataFormatter[] dataFormatters) {
            Initialize(mapper, configuration, dataFormatters);
        }

        /// <summary>Initializes a new instance of the <see cref="ImportProcessor"/> class.</summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="dataFormatters">The data formatters.</param>
        public ImportProcessor(Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import configuration, IDataFormatter[] dataFormatters) {
            Initialize(null, configuration, dataFormatters);
        }

        /// <summary>
        /// Shared by the constructors. Configuration is required. A missing mapper falls back to a
        /// new ComponentMapper and missing formatters to an empty list, so Mapper and
        /// DataFormatters are never null afterwards. The formatter array is copied into a new list.
        /// StepProcessorManager is built last because it takes the already resolved mapper,
        /// configuration and formatter list.
        /// </summary>
        private void Initialize(IMapper mapper, Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import.Import configuration, IDataFormatter[] dataFormatters) {
            if (configuration == null)
                throw new ArgumentNullException("configuration");

            if (mapper == null)
                Logger.Log.InfoFormat("ImportProcessor initialization - No mapper found, defaulting to a new ComponentMapper.");

            mapper = mapper ?? new ComponentMapper();

            Mapper = mapper;
            
            Configuration = configuration;

            DataFormatters = dataFormatters != null ? new List<IDataFormatter>(dataFormatters) : new List<IDataFormatter>();

            StepProcessorManager = new ImportStepProcessorManager(Mapper, Configuration, DataFormatters);
        }
        
        #endregion

        #region Methods

        #region Import
        /// <summary>Imports the specified context.</summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">
        /// context
        /// or
        /// source
        /// </exception>
        public ImportMessage[] Import(IProcessingContext context, XPathNavigator source) {
            if (context == null)
                throw new ArgumentNullException("context");

            if (source == null)
                throw new ArgumentNullException("source");

            // Replaces the navigator: when the root element declares a default namespace, the rest
            // of the import works on a reparsed copy without it, so unprefixed names in the XPath
            // queries match its elements.
            source = GetWithoutRootNamespace(source);

            Logger.Log.InfoFormat("ImportProcessor - Import started.");

            // Runs before any step, so the configured prefixes are already in
            // context.NamespaceManager.
            InitializeNamespaceManager(context, source);

            SetVariables(context);

            //execute all root import steps declared on the import mapping.
            var results = ExecuteRootSteps(context, source).ToArray();

            // Called once, after every root step and its children have run; ToArray copies the
            // list into the returned array.
            StepProcessorManager.Finalize(context);

            Logger.Log.InfoFormat("ImportProcessor - Import completed.");

            return results;
        }

        /// <summary>Gets the without root namespace.</summary>
        /// <param name="source">The source.</param>
        /// <returns></returns>
        private XPathNavigator GetWithoutRootNamespace(XPathNavigator source) {
            // Moves the navigator onto the first child of its current position, normally the
            // document element, and reads the namespaces in scope there; a declared default
            // namespace appears under the empty-string key.
            source.MoveToFirstChild();
            IDictionary<string, string> namespaces = source.GetNamespacesInScope(XmlNamespaceScope.All);

            //Assumes the root node has the default namespace
            if (!namespaces.ContainsKey(String.Empty))
                return source;

            // Back at the root, so OuterXml serialises the whole document, which is then stripped
            // and reparsed into a new XPathDocument.
            source.MoveToRoot();

            string xml = RemoveDefaultNamespace(source.OuterXml);

            return new XPathDocument(new StringReader(xml)).CreateNavigator();
        }

        /// <summary>
        /// Deletes the first default-namespace declaration in the text, written as ' xmlns=' or '
        /// xmlns =', up to and including the closing double quote of its value; prefixed
        /// declarations such as ' xmlns:p=' do not match. The quote search starts one past the
        /// opening quote. Example: for &lt;a xmlns="urn:x"&gt;, index is 2, the search starts at 10
        /// and finds the quote at 15, so 14 characters go, leaving &lt;a&gt;.
        /// </summary>
        private string RemoveDefaultNamespace(string xml) {
            string xmlns = " xmlns=";

            int index = xml.IndexOf(" xmlns=");
            if (index < 0) {
                xmlns = " xmlns =";
                index = xml.IndexOf(" xmlns =");
            }

            int length = xml.IndexOf("\"",index + xmlns.Length + 1) + 1;

            string output = xml.Remove(index, length - index);

            return output;
        }

        /// <summary>
        /// Defaults are written before metadata items, each through ProcessingUtility.SetVariable,
        /// keyed by the default's Id or the item's Name.
        /// </summary>
        private void SetVariables(IProcessingContext context) {
            foreach (var @default in Configuration.Defaults) {
                ProcessingUtility.SetVariable(context, @default.Id, @default.Value);
            }

            foreach (var metadataItem in this.Configuration.Information.MetaData) {
                ProcessingUtility.SetVariable(context, metadataItem.Name, metadataItem.Value);
            }

            Logger.Log.DebugFormat("ImportProcessor - Set constraints from mapping.");
        }

        /// <summary>Initializes the namespace manager.</summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <exception cref="System.ArgumentNullException">
        /// context
        /// or
        /// source
        /// </exception>
        private void InitializeNamespaceManager(IProcessingContext context, XPathNavigator source) {
            if (context == null)
                throw new ArgumentNullException("context");

            if (source == null)
                throw new ArgumentNullException("source");

            Logger.Log.InfoFormat("ImportProcessor - InitializeNamespaceManager started.");

            // An existing manager on the context is kept and one is created from the source only
            // when none is set; the configured prefixes are then added to whichever manager is in
            // place.
            if (context.NamespaceManager == null)
                context.NamespaceManager = XmlUtilities.CreateNamespaceManager(source);

            foreach (Namespace ns in Configuration.Namespaces) {
                XmlUtilities.SetNamespace(context.NamespaceManager, ns.Prefix, ns.Uri);
            }

            Logger.Log.InfoFormat("ImportProcessor - InitializeNamespaceManager completed.");
        }
        #endregion

        #region ExecuteRootSteps

        /// <summary>Executes the root steps.</summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        private IList<ImportMessage> ExecuteRootSteps(IProcessingContext context, XPathNavigator source) {
            if (context == null)
                throw new ArgumentNullException("context");

            if (source == null)
                throw new ArgumentNullException("source");

            Logger.Log.InfoFormat("ImportProcessor - ExecuteRootSteps started.");

            var parent = source;

            var rootXPath = Configuration.Steps.RootQuery;

            // Root steps are those with IsChild false, ordered by OrderInt with unset orders last.
            // OrderBy is stable, so equal orders keep configuration order. Example: orders 2,
            // null, 1 run as 1, 2, null.
            var steps = Configuration.Steps.Where(s => s.IsChild == false).OrderBy(s => s.OrderInt ?? Int32.MaxValue);

            var results = ExecuteSteps(steps, context, parent, s => {
                                        // The relative query is appended as plain text with no
                                        // separator, so '/Import/Items' plus '/Item' gives
                                        // '/Import/Items/Item'; a blank relative query uses the
                                        // root query alone.
                                        string xpath = String.IsNullOrWhiteSpace(s.Link.RelativeQuery) ? rootXPath : rootXPath + s.Link.RelativeQuery;
                                        
                                        Logger.Log.InfoFormat("ImportProcessor - ExecuteRootSteps: Step='{0}' XPath='{1}'", s.Id, xpath);
                                        
                                        return xpath;
                                    },
                (c, record) => {
                    //before import data formatters
                    IComponent target = record.Message.Component;
                    // Formatters may replace the component, so the result is written back to the
                    // record's message before the step processor receives the record.
                    InvokeBeforeDocumentMap(c, record.Source, ref target);
                    record.Message.Component = target;

                    Logger.Log.DebugFormat("ImportProecssor - ExecuteStep: Invoked data formatters document before.");
                },
                (c, element, message) => {
                    //after import data formatters
                    IComponent target = message.Component;
                    // Runs for each message the step processor returned for this root record,
                    // against the record's source node, and stores the formatted component back on
                    // that message.
                    InvokeAfterDocumentMap(c, element, ref target);
                    message.Component = target;

                    Logger.Log.DebugFormat("ImportProecssor - ExecuteStep: Invoked data formatters document after.");
                },
                (rootStepMessages)=> {
                    // messages on the batch are all or nothing.
                    if (rootStepMessages.Any(m => m.Result.IsSuccess == false)) {
                        foreach (var item in rootStepMessages.Where(m => m.Result.IsSuccess == true)) {
                            item.Result = new Result(-1, ResultSeverity.Abort, "Component was rollback because another component in the execution chain failed."); 
                        }
                    }
                });

            // Only logs child steps that are linked to no existing step; the results are
            // unaffected.
            LogOrphanSteps();

            Logger.Log.InfoFormat("ImportProcessor - ExecuteRootSteps completed.");

            return results;
        }

        /// <summary>Executes the steps.</summary>
        /// <param name="steps">The steps.</param>
        /// <param name="context">The context.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="getXPath">The get x path.</param>
        /// <param name="beforeExecute">The before execute.</param>
        /// <param name="afterExecute">The after execute.</param>
        private IList<ImportMessage> ExecuteSteps(IOrderedEnumerable<Step> steps, IProcessingContext context, XPathNavigator parent, Func<Step, string> getXPath,
           Action<IProcessingContext, ImportRecord> beforeExecute, Action<IProcessingContext, XPathNavigator, ImportMessage> afterExecute) {
           // Passes no per-record callback. Child steps come through here, so their messages meet
           // the all-or-nothing rule only once they reach the root record's list.
           return ExecuteSteps(steps, context, parent, getXPath, beforeExecute, afterExecute, null);
        }

        /// <summary>Executes the steps.</summary>
        /// <param name="steps">The steps.</param>
        /// <param name="context">The context.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="getXPath">The get x path.</param>
        /// <param name="beforeExecute">The before execute.</param>
        /// <param name="afterExecute">The after execute.</param>
        /// <param name="afterStepRecord">The action invoked after each record of a step.</param>
        private IList<ImportMessage> ExecuteSteps(IOrderedEnumerable<Step> steps, 
            IProcessingContext context, 
            XPathNavigator parent, 
            Func<Step, string> getXPath,
           Action<IProcessingContext, ImportRecord> beforeExecute,
            Action<IProcessingContext, XPathNavigator, ImportMessage> afterExecute,
            Action<IList<ImportMessage>> afterStepRecord) {

            // Steps run in the given order; each step's records are fetched first, and the
            // messages are collected record by record into one flat list covering all steps.
            Logger.Log.InfoFormat("ImportProcessor - ExecuteSteps started.");

            var messages = new List<ImportMessage>();

            foreach (Step step in steps) {
                var messagesPerStep = new List<ImportMessage>();

                ImportMessage stepRecordMessage;
                // GetRecords also yields a step-level message; when that fails, no record is run
                // and the single message stands for the whole step.
                var records = StepProcessorManager.GetRecords(ImportActions.Convert(step.Action), context, parent, step, getXPath, out stepRecordMessage);
                
                if (stepRecordMessage.Result.IsSuccess) {

                    foreach (var record in records) {
                        var messagesPerRecord = new List<ImportMessage>();

                        // A record whose own message already failed is not executed; that message
                        // is passed through as the record's only result.
                        if (record.Message.Result.IsSuccess) {
                            IList<ImportMessage> stepMessages = null;
                            try {
                                Func<IList<ImportMessage>> transactionalDelegate =
                                    () => {
                                        var stepMessages2 = ExecuteStep(context, step, parent, record, beforeExecute, afterExecute);
                                        return stepMessages2;
                                    };

                                // The record's step and all its child steps run inside one
                                // transaction; the second delegate calls Assert on each resulting
                                // message's Result once the work returns.
                                stepMessages = DataServices.WrapInTransaction<IList<ImportMessage>>(transactionalDelegate, m => {
                                    foreach (var item in m) {
                                        item.Result.Assert();
                                    }
                                }, false);
                            } 
                            catch (Exception ex) {
                                // An exception from the step, its children or an Assert discards
                                // all of the record's messages and leaves one Error result, code
                                // -1, carrying the record's component and step id.
                                stepMessages = new List<ImportMessage>();
                                stepMessages.Add(new ImportMessage { Component = record.Message.Component, StepId = record.Message.StepId, Result = new Result(-1, ResultSeverity.Error, ex) });
                            }

                            messagesPerRecord.AddRange(stepMessages);
                        }
                        else {
                            messagesPerRecord.Add(record.Message);
                        }

                        // Sees only this record's messages, so a failure in one record does not
                        // abort messages from other records of the same step.
                        if (afterStepRecord != null) {
                            afterStepRecord(messagesPerRecord);
                        }

                        messagesPerStep.AddRange(messagesPerRecord);
                    }
                } else {
                    messagesPerStep.Add(stepRecordMessage);
                }

                messages.AddRange(messagesPerStep);
            }

            Logger.Log.InfoFormat("ImportProcessor - ExecuteSteps completed.");

            return messages;
        }

        /// <summary>Executes the step.</summary>
        /// <param name="context">The context.</param>
        /// <param name="step">The step.</param>
        /// <param name="parent">The parent.</param>
        /// <param name="record">The record.</param>
        /// <param name="beforeExecute">The before execute.</param>
        /// <param name="afterExecute">The after execute.</param>
        /// <exception cref="System.ArgumentNullException">
        /// context
        /// or
        /// step
        /// or
        /// record
        /// </exception>
        private IList<ImportMessage> ExecuteStep(IProcessingContext context, Step step, XPathNavigator parent, ImportRecord record, Action<IProcessingContext, ImportRecord> beforeExecute, Action<IProcessingContext, XPathNavigator, ImportMessage> afterExecute) {
            if (context == null)
                throw new ArgumentNullException("context");

            if (step == null)
                throw new ArgumentNullException("step");

            if (record == null)
                throw new ArgumentNullException("record");

            Logger.Log.InfoFormat("ImportProcessor - ExecuteStep started. step='{0}'.", step.Id);

            // Runs before the step processor, so formatters shape the component it receives;
            // children never get this callback because they pass null.
            if (beforeExecute != null) {
                beforeExecute(context, record);
            }

            var stepMessages = new List<ImportMessage>();

            // This step processor starts where most of the actual importing is occuring.
            var messages = StepProcessorManager.Process(ImportActions.Convert(step.Action), context, step, record);

            stepMessages.AddRange(messages);

            Logger.Log.InfoFormat("ImportProcessor - ExecuteStep. ImportStepProcessor completed.");

            // Child steps run only when the combined result of this step's own messages is a
            // success.
            var result = CheckMessages(stepMessages);

            if (result.IsSuccess) {
                // The state taken by the last returned message picks the children; with no
                // messages it stays RecordState.None.
                var lastStateTaken = RecordState.None;
                var lastStep = stepMessages.LastOrDefault();

                if (lastStep != null) {
                    lastStateTaken = lastStep.StateTaken;
                }
                
                // Children are IsChild steps whose Link.StepId equals this step's Id and whose
                // Link.For is None or includes the action matching that state, ordered like root
                // steps.
                var childSteps = this.Configuration.Steps.Where(s => s.IsChild && s.Link.StepId == step.Id && (s.Link.For == DeterminedAction.None || s.Link.For.Has(lastStateTaken.ToActionTaken()))).OrderBy(s => s.OrderInt ?? Int32.MaxValue);

                Logger.Log.InfoFormat("ImportProcessor - ExecuteStep: {0} child steps found.", childSteps.Count());

                //Execute all children of the current step passing in NEW XPath navigator set.
                parent = record.Source;

                // Children query relative to this record's source node through GetChildQuery, and
                // run without formatter callbacks.
                stepMessages.AddRange(ExecuteSteps(childSteps, context, parent, s => GetChildQuery(s), null, null));
            }

            if (afterExecute != null) {
                // Covers only the messages from this step's processor, not the children's, and
                // runs even when the combined result failed.
                messages.ExecuteForEach(m => afterExecute(context, record.Source, m));
            }

            Logger.Log.InfoFormat("ImportProcessor - ExecuteStep completed. step='{0}'.", step.Id);

            return stepMessages;
        }

        /// <summary>
        /// Folds every message result into Result.Success with the Result + operator; an empty list
        /// gives Result.Success.
        /// </summary>
        private Result CheckMessages(IList<ImportMessage> messages) {
            Result result = Result.Success;

            foreach (var message in messages) {
                result += message.Result;
            }

            return result;
        }

        /// <summary>Logs the orphan steps.</summary>
        private void LogOrphanSteps() {
            Logger.Log.InfoFormat("ImportProcessor - LogOrphanSteps started.");

            // Orphans are child steps whose Link.StepId matches no step's Id. They are never
            // executed, because children are only picked by the Id of a step that ran. Except also
            // drops duplicates.
            var orphanSteps = Configuration.Steps.Where(step => step.IsChild)
                              .Except(from c in Configuration.Steps
                                      from p in Configuration.Steps
                                      where c.IsChild && c.Link.StepId == p.Id
                                      select c);

            foreach (Step configStep in orphanSteps) {
                Logger.Log.WarnFormat("ImportProcessor - Found orphan step. Step '{0}'.", configStep.Id);
            }

            Logger.Log.InfoFormat("ImportProcessor - LogOrphanSteps completed.");
        }

        #endregion

        #region Util

        /// <summary>Gets the child query.</summary>
        /// <param name="step">The step.</param>
        /// <returns></returns>
        private String GetChildQuery(Step step) {
            // Makes a child step's relative query start from the current node: blank becomes '.',
            // 'Line' becomes './Line', and a query already starting with './' is kept. A leading
            // '/' is not treated specially, so '/Line' becomes './/Line'.
            if (step == null)
                throw new ArgumentNullException("configStep");

            if (step.Link == null)
                throw new ArgumentNullException("configStep", "configStep.Link cannot be null");

            Logger.Log.InfoFormat("ImportProcessor - GetChildQuery started.");

            string xPath = step.Link.RelativeQuery;

            if (String.IsNullOrWhiteSpace(xPath)) {
                xPath = ".";
            }
            else if (xPath.StartsWith("./") == false) {
                xPath = "./" + xPath;
            }

            Logger.Log.InfoFormat("ImportProcessor - GetChildQuery completed.");

            return xPath;
        }

        /// <summary>Invokes the before document map.</summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        private void InvokeBeforeDocumentMap(IProcessingContext context, XPathNavigator source, ref IComponent target) {
            // Formatters run in list order, each receiving the previous one's output. If a
            // formatter leaves something that is not an IComponent, the cast turns it into null
            // for the next formatter and for the caller.
            object temp;

            foreach (var formatter in DataFormatters) {
                temp = target;

                formatter.BeforeMapDocumentFrom(context, source, ref temp);

                target = temp as IComponent;

                Logger.Log.InfoFormat("{0} data formatter BeforeMapDocumentFrom invoked.", formatter.GetType().FullName);
            }
        }

        /// <summary>Invokes the after document map.</summary>
        /// <param name="context">The context.</param>
        /// <param name="source">The source.</param>
        /// <param name="target">The target.</param>
        private void InvokeAfterDocumentMap(IProcessingContext context, XPathNavigator source, ref IComponent target) {
            // Same chaining as the before hook, calling AfterMapDocumentFrom instead.
            object temp;

            foreach (var formatter in DataFormatters) {
                temp = target;

                formatter.AfterMapDocumentFrom(context, source, ref temp);

                target = temp as IComponent;

                Logger.Log.InfoFormat("{0} data formatter AfterMapDocumentFrom invoked.", formatter.GetType().FullName);
            }
        }
        #endregion

        #endregion
    }
}
