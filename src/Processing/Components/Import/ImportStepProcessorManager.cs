/*
 * Runs the step processors that import one mapped XML step into business components, chosen by the
 * requested import action value. GetStepProcessors builds the processors for an action value once,
 * from types listed by a static cache shared across managers. It initializes them with the mapper
 * and data formatters and keeps them in this instance for reuse. GetRecords selects the XML
 * elements for each processor and gathers the records that are not cancelled. Process then runs
 * every processor on one record, and Finalize reaches only the processors that earlier calls have
 * already built.
 */
using System;
using System.Xml.XPath;
using System.Collections.Generic;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping;
using System.Linq;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Processing.Components.Import.StepProcessors;
using Welririx.Core.Messaging.Processing.Components.Utilities;
using Welririx.Core.Messaging.Processing.Components.Import.Utilities;
using Welririx.Core.Messaging.Processing.Components.Import.ExtendedActionProcessors;
using Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors;
using Welririx.Core.Messaging.Processing.Components.Import.Extensions;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;

#pragma warning disable 1591

namespace Welririx.Core.Messaging.Processing.Components.Import
{
    public class ImportStepProcessorManager
    {
        /// <summary>
        /// Processors built by this manager, keyed by the exact ImportAction value passed in; each
        /// distinct value gets its own list of new instances.
        /// </summary>
        private Dictionary<ImportAction, IList<IImportStepProcessor>> _stepProcessors;
        /// <summary>
        /// A Lazy with the default mode builds one cache on first access and shares it with every
        /// manager in the process.
        /// </summary>
        private static readonly Lazy<ImportStepProcessorCache> _stepProcessorCache = new Lazy<ImportStepProcessorCache>(() => { return new ImportStepProcessorCache(); });

        protected Dictionary<ImportAction, IList<IImportStepProcessor>> StepProcessors
        {
            get
            {
                // Created on first access so the dictionary exists before GetStepProcessors checks
                // or adds keys.
                if (_stepProcessors == null)
                {
                    _stepProcessors = new Dictionary<ImportAction, IList<IImportStepProcessor>>();
                }
                return _stepProcessors;
            }
        }

        public IMapper Mapper { get; private set; }
        public MappingConfiguration.Import.Import Configuration { get; private set; }
        public IList<IDataFormatter> DataFormatters { get; private set; }

        /// <summary>
        /// Without formatters, Initialize substitutes an empty list, so processors never receive
        /// null.
        /// </summary>
        public ImportStepProcessorManager(IMapper mapper, MappingConfiguration.Import.Import configuration)
        {
            Initialize(mapper, configuration, null);
        }

        public ImportStepProcessorManager(IMapper mapper, MappingConfiguration.Import.Import configuration, IList<IDataFormatter> dataFormatters)
        {
            Initialize(mapper, configuration, dataFormatters);
        }

        /// <summary>
        /// Null mapper or configuration throws ArgumentNullException before any property is set;
        /// null formatters become an empty list.
        /// </summary>
        private void Initialize(IMapper mapper, MappingConfiguration.Import.Import configuration, IList<IDataFormatter> dataFormatters)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - Initialize started.");

            if (mapper == null)
            {
                throw new ArgumentNullException("mapper");
            }

            if (configuration == null)
            {
                throw new ArgumentNullException("configuration");
            }

            Mapper = mapper;
            Configuration = configuration;
            DataFormatters = dataFormatters != null ? dataFormatters : new List<IDataFormatter>();

            Logger.Log.InfoFormat("ImportStepProcessorManager - Initialize completed.");
        }

        public static ImportStepProcessorCache StepProcessorCache
        {
            get
            {
                return _stepProcessorCache.Value;
            }
        }

        #region IsOptional

        /// <summary>
        /// Returns true if at least one processor for the actions reports the step as optional, and
        /// false when there are no processors. The loop does not stop early, so every processor's
        /// IsOptional runs; the first call for an action value also builds its processors.
        /// </summary>
        public bool IsOptional(ImportAction actions, Step step)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - IsOptional started.");

            bool isOptional = false;
            foreach (IImportStepProcessor stepProcessor in GetStepProcessors(actions))
            {
                if (stepProcessor.IsOptional(step))
                {
                    isOptional = true;                    
                }                
            }

            Logger.Log.InfoFormat("ImportStepProcessorManager - IsOptional completed. IsOptional='{0}'.", isOptional);

            return isOptional;
        }

        #endregion

        #region GetRecords

        /// <summary>
        /// The out message starts as Success with the step's Id and turns Fatal if any processor
        /// throws. Records already added by earlier processors are still returned with the fatal
        /// message. Step.Id is read before the try block, so a null step throws out of the method
        /// instead of producing a message.
        /// </summary>
        public IList<ImportRecord> GetRecords(ImportAction actions, IProcessingContext context, XPathNavigator parent, Step step, Func<Step, string> getXPath, out ImportMessage message)
        {
            List<ImportRecord> records;
            
            message = new ImportMessage()
            {
                Result = Result.Success,
                StepId = step.Id
            };
            
            Logger.Log.InfoFormat("ImportStepProcessorManager - GetRecords started. StepId='{0}'.", step.Id);
            
            records = new List<ImportRecord>();

            try
            {
                foreach (IImportStepProcessor stepProcessor in GetStepProcessors(actions))
                {
                    Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - GetRecords started.", stepProcessor.GetType().Name);

                    // The XPath comes from the caller's getXPath for this step; an optional step
                    // lets the query return no elements.
                    IList<XPathNavigator> elements = GetElements(stepProcessor, context, parent, step, getXPath);

                    Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - GetRecords: {1} child nodes found.", stepProcessor.GetType().Name, elements.Count);

                    // A variable holds a single component, so two or more matched elements cannot
                    // map onto it; this exception lands in the catch below and becomes the fatal
                    // result.
                    if (elements.Count > 1 && VariableProcessor.IsVariableDesignated(step.TargetBusinessObject))
                    {
                        throw new Exception(string.Format("More than one xml element cannot be returned when a step's TargetBusinessObject points to a variable. StepId='{0}' TargetBusinessObject='{1}'.", step.Id, step.TargetBusinessObject));
                    }
                    
                    // The target is passed as a factory, so a component is created or a variable
                    // read only when, and as often as, the processor calls it. Records marked
                    // cancelled are dropped before they are added.
                    records.AddRange(stepProcessor.GetRecords(context, step, elements, () =>
                    {
                        return GetTarget(context, step);
                    }).Where(r => r.IsCancelled == false));

                    Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - GetRecords completed.", stepProcessor.GetType().Name);
                }

                Logger.Log.InfoFormat("ImportStepProcessorManager - GetRecords completed. StepId='{0}'.", step.Id);
            }
            catch (Exception ex)
            {
                message.Result = new Result(-1, ResultSeverity.Fatal, ex);

                Logger.Log.Error(string.Format("ImportStepProcessorManager - GetRecords failed. StepId='{0}'.", step.Id), ex);
            }

            return records;                    
        }

        /// <summary>
        /// A target marked as a variable is read from the context; otherwise a new component is
        /// created from the TargetBusinessObject. A null result fails the "is IComponent" test and
        /// throws as well.
        /// </summary>
        private IComponent GetTarget(IProcessingContext context, Step step)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - GetTarget started.");

            object target = null;

            if (VariableProcessor.IsVariableDesignated(step.TargetBusinessObject))
            {
                target = VariableProcessor.GetVariable(context, step.TargetBusinessObject);
            }
            else
            {
                target = ComponentUtility.CreateComponent(context, step.TargetBusinessObject);
            }            

            if (target is IComponent == false)
            {
                throw new Exception(string.Format("The step's TargetBusinessObject must result in an IComponent. StepId='{0}' TargetBusinessObject='{1}'.", step.Id, step.TargetBusinessObject));
            }

            Logger.Log.InfoFormat("ImportStepProcessorManager - GetTarget completed.");

            return target as IComponent;
        }

        /// <summary>
        /// Virtual so subclasses can change how elements are located. The processor's own optional
        /// flag is forwarded to QueryUtility.Select, so each processor applies its own rule.
        /// </summary>
        protected virtual IList<XPathNavigator> GetElements(IImportStepProcessor stepProcessor, IProcessingContext context, XPathNavigator parent, Step step, Func<Step, string> getXPath)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - GetElements started.");

            bool isOptional = stepProcessor.IsOptional(step);

            IList<XPathNavigator> elements = QueryUtility.Select(context, parent, getXPath(step), isOptional);

            Logger.Log.InfoFormat("ImportStepProcessorManager - GetElements completed.");

            return elements;
        }

        #endregion

        #region Process

        /// <summary>
        /// One ComponentActionProcessor, wrapping an extended processor bound to this context and
        /// step, is shared by every processor in this call. One message is returned per processor,
        /// in list order. Exceptions are not caught here, unlike GetRecords. When no processors
        /// match, the list is empty and a warning is logged.
        /// </summary>
        public IList<ImportMessage> Process(ImportAction actions, IProcessingContext context, Step step, ImportRecord record)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - Process started.");

            IList<ImportMessage> results = new List<ImportMessage>();

            IExtendedActionProcessor extendedActionProcessorComponent = new ComponentExtendedActionProcessor(context, step);
            IActionProcessor actionProcessorComponent = new ComponentActionProcessor(extendedActionProcessorComponent);

            IList<IImportStepProcessor> stepProcessors = GetStepProcessors(actions);

            foreach (IImportStepProcessor stepProcessor in stepProcessors)
            {
                Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - Process started.", stepProcessor.GetType().Name);

                // Set again before each processor, so every processor starts with the variable
                // pointing at this record's component, even if the previous one changed it.
                SetStepVariable(context, step, record);

                ImportMessage result = stepProcessor.Process(context, step, record, actionProcessorComponent);

                results.Add(result);

                Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - Process completed.", stepProcessor.GetType().Name);
            }

            if (stepProcessors.Count == 0)
            {
                Logger.Log.WarnFormat("ImportStepProcessorManager - Process: No step processors where found for actions: '{0}' in step Id '{1}'.", actions, step.Id);
            }

            Logger.Log.InfoFormat("ImportStepProcessorManager - Process completed.");

            return results;
        }
        
        /// <summary>
        /// Does nothing when VariableId is blank; otherwise the record's component is stored under
        /// that id.
        /// </summary>
        private void SetStepVariable(IProcessingContext context, Step step, ImportRecord record)
        {
            if (string.IsNullOrWhiteSpace(step.VariableId) == false)
            {
                Logger.Log.InfoFormat("ImportStepProcessorManager - SetStepVariable started.");

                // A blank VariableType falls back to the component's MonikerName, read through an
                // IReadOnlyComponent cast that throws if the component does not implement it.
                string type = string.IsNullOrWhiteSpace(step.VariableType) ? ((IReadOnlyComponent)record.Message.Component).MonikerName : step.VariableType;

                context.SetVariable(step.VariableId, type, record.Message.Component);

                Logger.Log.InfoFormat("ImportStepProcessorManager - SetStepVariable completed.");
            }
        }

        #endregion

        #region Finalize

        /// <summary>
        /// Finalizes only the processors created by earlier IsOptional, GetRecords or Process calls
        /// on this manager; a fresh manager finalizes nothing. Instances under different action
        /// keys are separate objects, so each one is finalized.
        /// </summary>
        public void Finalize(IProcessingContext context)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - Finalize started.");

            foreach (IImportStepProcessor stepProcessor in GetStepProcessors())
            {
                Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - Finalize started.", stepProcessor.GetType().Name);

                stepProcessor.Finalize(context);

                Logger.Log.InfoFormat("ImportStepProcessorManager - {0} - Finalize completed.", stepProcessor.GetType().Name);
            }

            Logger.Log.InfoFormat("ImportStepProcessorManager - Finalize completed.");
        }

        #endregion

        #region GetStepProcessors

        /// <summary>
        /// On the first request for an action value, the processor types come from the shared
        /// cache. MethodSet creates the instances, and each one is initialized with the mapper and
        /// formatters before being stored. Later requests for the same value return that same list.
        /// </summary>
        protected virtual IList<IImportStepProcessor> GetStepProcessors(ImportAction actions)
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - GetStepProcessors started. actions='{0}'.", actions);

            if (StepProcessors.ContainsKey(actions) == false)
            {
                // The key is added before instances are created, so the later indexer lookups
                // always find it.
                StepProcessors.Add(actions, new List<IImportStepProcessor>());

                IList<Type> types = StepProcessorCache.GetStepProcessorTypes(actions);
                
                foreach (var stepProcess in MethodSet.CreateInstancesOfType<IImportStepProcessor>(types.ToArray()))
                {
                    stepProcess.Initialize(Mapper, DataFormatters);

                    StepProcessors[actions].Add(stepProcess);
                }
            }

            Logger.Log.InfoFormat("ImportStepProcessorManager - GetStepProcessors completed.");

            return StepProcessors[actions];
        }

        protected virtual IList<IImportStepProcessor> GetStepProcessors()
        {
            Logger.Log.InfoFormat("ImportStepProcessorManager - GetStepProcessors started.");

            // Flattens every per-action list into one sequence, in dictionary enumeration order.
            // ToList returns a snapshot, so a later GetStepProcessors(actions) call does not
            // change a list already handed out.
            IEnumerable<IImportStepProcessor> stepProcessors = StepProcessors.Values.SelectMany(asp => asp, (asp, sp) => sp);

            Logger.Log.InfoFormat("ImportStepProcessorManager - GetStepProcessors completed.");

            return stepProcessors.ToList();
        }

        #endregion
    }
}
