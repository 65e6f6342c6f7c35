using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Mapping.Exceptions;
using Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors;
using Welririx.Core.Messaging.Processing.Components.Import.Utilities;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;

namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
    /// <summary>
    /// Actions to sync a chunk of data to or from Banner. The sync action adds the supplied data to banner,
    /// modifies data that has changed, and deletes data that is missing. 
    /// </summary>
    [ImportActionAttribute(ImportAction.Sync)]
    public class SyncStepProcessor : ImportStepProcessorBase
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncStepProcessor"/> class.
        /// </summary>
        public SyncStepProcessor()
        {
            // The stack is never cleared here, so an instance used for a second step would replay
            // the first step's deletions in OnFinalize.
            this.MarkedForDeletion = new Stack<SyncDelayDelete>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// A stack of coomponents to mark for deletion. This is needed to ensure all requirements of a deletion occur at the end of the step. 
        /// </summary>
        protected Stack<SyncDelayDelete> MarkedForDeletion { get; private set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks if the step can be optional. 
        /// </summary>
        /// <param name="step">The step being processed.</param>
        /// <returns>Returns <c>true</c> of the step can be optional.</returns>
        public override Boolean IsOptional(Step step)
        {
            // A sync step is always reported as optional, whatever the step configuration holds.
            return true;
        }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Gets the components to process based on the step and elements provided. 
        /// </summary>
        /// <param name="context">The processing context.</param>
        /// <param name="step">The step containing target component and link details.</param>
        /// <param name="elements"></param>
        /// <param name="getTarget">A delegate used to get the target to map data.</param>
        /// <returns>Returns a list of messages to process that can be modified.</returns>
        protected override IList<ImportRecord> OnGetRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, Func<IComponent> getTarget)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - OnGetRecords started.");

            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (step == null)
            {
                throw new ArgumentNullException("step");
            }

            if (elements == null)
            {
                throw new ArgumentNullException("elements");
            }

            #region validation

            // Banner cannot support a get request for all banner records, so a sync with
            // a target business object that points toward a variable does not make practical sense.
            // There may come a need for this in the future however... perhaps with an extended attributed
            // on the variable that indicates the target variable can contain all of the data, but it's not supported today. 
            if (VariableProcessor.IsVariableDesignated(step.TargetBusinessObject))
            {
                // Rejected before any target loading or mapping, so a variable-targeted sync fails
                // without touching stored data.
                throw new NotSupportedException(String.Format(
                    "A 'Sync' action is not supported when the TargetBusinessObject points to a variable. " +
                    "Use a 'Create, Update' action instead. " +
                    "StepId='{0}' TargetBusinessObject='{1}'.",
                    step.Id, step.TargetBusinessObject));
            }

            #endregion

            var result = new List<ImportRecord>();

            IList<IMappingTranslation> translations = this.CreateTranslations(context, step);
            // The target collection is loaded once and shared by the match and delete passes, so
            // both see the same set of stored components.
            IComponentCollection target = this.GetTargetComponents(context, step, translations);

            // The add/update pass fills this list and the delete pass reads it, so the add/update
            // pass must run first; reversing them would mark every stored component for deletion.
            IList<IComponent> targetElementsFound = new List<IComponent>();

            // Add or update the data that needs to be added or updated.
            result.AddRange(this.GetAddOrUpdateRecords(context, step, elements, translations, target, targetElementsFound));

            // Add missing records to delete in the result. 
            result.AddRange(this.GetDeleteRecords(context, step, target, targetElementsFound));

            Logger.Log.InfoFormat("SyncStepProcessor - OnGetRecords completed.");

            return result;
        }

        /// <summary>
        /// Processes an import record. 
        /// </summary>
        /// <param name="context">The processing context.</param>
        /// <param name="step">The step being processed.</param>
        /// <param name="record">The import record to process.</param>
        /// <param name="actionProcessor">The action processor that is used to process the import record.</param>
        /// <returns>Returns the import message that was processed.</returns>
        protected override ImportMessage OnProcess(IProcessingContext context, Step step, ImportRecord record, IActionProcessor actionProcessor)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - OnProcess started.");

            if (record == null)
            {
                throw new ArgumentNullException("record");
            }

            if (record.Message == null)
            {
                // Checked separately so the exception names which level of the record was null.
                throw new ArgumentNullException("record.Message");
            }

            if (record.Message.Component == null)
            {
                throw new ArgumentNullException("record.Message.Component");
            }
            
            ImportMessage message = record.Message;
            // Nothing in this method assigns innerXml, so message.Xml is always set to an empty
            // string here.
            string innerXml = "";

            Result result = this.ExecuteAndReturnResult(() =>
            {
                // Process the create, update, or delay delete. 
                this.ProcessCreateUpdateDelete(record, actionProcessor);

                // Variables are set from this record's component even for a Delete record, whose
                // deletion has only been queued at this point.
                this.SetVariables(context, step, record.Message.Component, record.Source);

                this.InvokeAfterObjectMap(context, record, step);
                Logger.Log.DebugFormat("SyncStepProcessor - OnProcess: Invoked data formatters object after.");
            });

            Logger.Log.InfoFormat("SyncStepProcessor - OnProcess completed: step='{0}'.", step.Id);
            // A successful run keeps the result already on the message (for example from
            // validation in OnGetRecords); only a failure replaces it.
            message.Result = result.IsSuccess ? message.Result : result;
            message.StateTaken = record.State;
            message.Xml = innerXml;
            return message;
        }

        /// <summary>
        /// Called to process clean up after the step's import messages have been processed.
        /// </summary>
        /// <param name="context">The processing context.</param>
        protected override void OnFinalize(IProcessingContext context)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - OnFinalize started.");

            // Delete all of the delayed deletions needed. 
            foreach (SyncDelayDelete delayDelete in this.MarkedForDeletion)
            {
                // Stack enumeration is last-in first-out, so deletions run in the reverse of the
                // order their records were processed.
                ImportRecord record = delayDelete.Record;

                // These checks repeat the ones OnProcess made when the deletion was queued,
                // because deletion happens later in a separate pass.
                Check.Ensure(record.Message != null, "record.Message is null.");
                Check.Ensure(record.Message.Component != null, string.Format("record.Message.Component is null. StepId='{0}'", record.Message.StepId));

                Result result = this.ExecuteAndReturnResult(() =>
                {
                    try
                    {
                        delayDelete.ActionProcessor.Delete(record.Message.Component);
                    }
                    catch (Exception ex)
                    {
                        // The wrapped message adds step, moniker and primary key so a failed
                        // deletion can be traced to its stored record.
                        string message = string.Format(
                            "Failed to delete component. " +
                            "StepId='{0}' Moniker='{1}' PrimaryKey='{2}'. {3}"
                            , record.Message.StepId, record.Message.Component.MonikerName, record.Message.Component.PrimaryKey, ex.Message);

                        throw new Exception(message, ex);
                    }
                });
                // The deletion result is added to the record's existing result, so an earlier
                // failure is not hidden by a later success.
                record.Message.Result += result;
            }

            Logger.Log.InfoFormat("SyncStepProcessor - OnFinalize completed.");
        }
        #endregion

        #region Private Methods
        private void ProcessCreateUpdateDelete(ImportRecord record, IActionProcessor actionProcessor)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - ProcessCreateUpdateDelete started.");

            // Add, Update and None act immediately; Delete is only queued and takes effect in
            // OnFinalize after every record of the step has been processed.
            switch (record.State)
            {
                case RecordState.Add:
                    actionProcessor.Add(record.Message.Component);
                    break;
                case RecordState.Update:
                    actionProcessor.Update(record.Message.Component);
                    break;
                case RecordState.Delete:
                    this.MarkedForDeletion.Push(new SyncDelayDelete(record, actionProcessor));
                    break;
                case RecordState.None:
                    actionProcessor.None(record.Message.Component);
                    break;
                default:
                    // Any RecordState value not listed above fails the record instead of being
                    // silently skipped.
                    throw new NotImplementedException(string.Format("'{0}' is an unknown record state.", record.State));
            }

            Logger.Log.InfoFormat("SyncStepProcessor - ProcessCreateUpdateDelete completed.");
        }

        /// <summary>
        /// Gets the import records that need either need to be added to Banner, or updated in Banner. 
        /// </summary>
        /// <param name="context">The current processing context.</param>
        /// <param name="step">The step being processed.</param>
        /// <param name="elements">The element to process.</param>
        /// <param name="translations">The translations needed to map the component.</param>
        /// <param name="targetComponents">The components from Banner to modify.</param>
        /// <param name="targetElementsFound">The components that have been modified by the sync.</param>
        /// <returns>Returns a list of import records that need to be updated or added to banner.</returns>
        private IList<ImportRecord> GetAddOrUpdateRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, IList<IMappingTranslation> translations, IComponentCollection targetComponents, IList<IComponent> targetElementsFound)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - GetAddOrUpdateRecords started.");

            IList<ImportRecord> result = new List<ImportRecord>();

            foreach (XPathNavigator element in elements)
            {
                var record = new ImportRecord();
                // Failures in mapping or matching are captured in the record's result rather than
                // thrown, so one bad element does not stop the rest.
                Result results = this.ExecuteAndReturnResult(() =>
               {
                   record.Source = element;
                   // Message is read straight after construction, so ImportRecord is expected to
                   // create its message itself.
                   record.Message.StepId = step.Id;

                   // Create a new target component. 
                   record.Message.Component = ComponentUtility.CreateComponent(context, step.TargetBusinessObject);

                   // Map source values to the component. 
                   this.MapFrom(context, record, translations);
                   // This first mapping only fills a temporary component so its comparison values
                   // can be compared with the stored components.
                   Logger.Log.DebugFormat("SyncStepProcessor - GetAddOrUpdateRecords (Compare Prep): Mapped xml values to object.");


                   // Check to see if data in banner matches the current message. 
                   IComponent match = targetComponents
                       .Cast<IComponent>()
                       .Where(c => GetComparisonValues(record.Message.Component, step)
                           .SequenceEqual(GetComparisonValues(c, step)))
                       .SingleOrDefault();

                   // Check if a match was found.
                   if (match != null)
                   {
                       // A match was found, so ensure the component has not been edited previously.
                       if (!targetElementsFound.Contains(match))
                       {
                           // Keeps track of the components that match. 
                           targetElementsFound.Add(match);

                           // This was a match already created, so simply update it. 
                           record.State = RecordState.Update;

                           // Apply original data to the newly matched record. 
                           record.Message.Component = match;
                           // Mapping again onto the stored component keeps its unmapped data and
                           // overwrites only the mapped properties with incoming values.
                           this.MapFrom(context, record, translations);
                           Logger.Log.DebugFormat("SyncStepProcessor - GetAddOrUpdateRecords (Update Prep): Mapped xml values to object.");
                       }
                       else
                       {
                           // A match was found that has alreay been processed, so bail out. 
                           throw new DuplicateImportElementException(element);
                       }
                   }
                   else
                   {
                       // No match was found, so indicate to create the current component.
                       record.State = RecordState.Add;
                   }

                   // The formatter hook runs after the state is decided, so it can see whether the
                   // record is an add or an update.
                   bool isCanceled = this.InvokeBeforeObjectMap(context, record, step);

                   if (isCanceled)
                   {
                       Logger.Log.DebugFormat("SyncStepProcessor - GetAddOrUpdateRecords: Data formatters object cancelled further mapping.");
                   }

                   record.IsCancelled = isCanceled;
               });

                // Keep track of the results from validation.
                record.Message.Result = results;

                // Add messge to list of records to return.
                result.Add(record);
            }

            Logger.Log.InfoFormat("SyncStepProcessor - GetAddOrUpdateRecords completed.");
            return result;
        }

        /// <summary>
        /// Gets the import records that need to be set to a state of for delete in Banner.
        /// </summary>
        /// <param name="context">The current processing context.</param>
        /// <param name="step">The step being processed.</param>
        /// <param name="targetComponents">The components from banner to be deleted.</param>
        /// <param name="targetElementsFound">Components that have been modified by the sync.</param>
        /// <returns>Returns a list of import records that need deleted from Banner.</returns>
        private IList<ImportRecord> GetDeleteRecords(IProcessingContext context, Step step, IComponentCollection targetComponents, IList<IComponent> targetElementsFound)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - GetDeleteRecords started.");

            IList<ImportRecord> result = new List<ImportRecord>();

            // Add each record that needs to be marked as delete. 
            IEnumerable<IComponent> recordsToDelete = targetComponents
                .Cast<IComponent>()
                .Where(c => !targetElementsFound.Contains(c));

            Result results;            
            foreach (IComponent component in recordsToDelete)
            {
                var record = new ImportRecord();
                results = this.ExecuteAndReturnResult(() =>
               {
                   // Delete records have no source element, so a null Source identifies a record
                   // that came from stored data.
                   record.Source = null;
                   record.Message.StepId = step.Id;
                   record.State = RecordState.Delete;
                   record.Message.Component = component;

                   bool isCanceled = this.InvokeBeforeObjectMap(context, record, step);
                   if (isCanceled)
                   {
                       Logger.Log.DebugFormat("SyncStepProcessor - GetDeleteRecords: Data formatters object cancelled further mapping.");
                   }
                   record.IsCancelled = isCanceled;
               });

                // Keep track of the results from validation.
                record.Message.Result = results;

                // Add messge to list of records to return.
                result.Add(record);
            }

            Logger.Log.InfoFormat("SyncStepProcessor - GetDeleteRecords completed.");
            return result;
        }

        /// <summary>
        /// Generates a list of comparison values from a component in the order defined
        /// in the step configuration. This performs simple string comparisons. 
        /// </summary>
        /// <param name="component">The component to get the comparison of.</param>
        /// <param name="step">The step configuration to use.</param>
        /// <returns>Returns a list of comparison values.</returns>
        private IList<string> GetComparisonValues(IComponent component, Step step)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - GetComparisonValues started.");

            IList<string> result = new List<string>();

            foreach (string p in step.UpdateCheck.SeparateBy(','))
            {
                // Values are compared as strings in the order listed in UpdateCheck, so both sides
                // must list the same properties in the same order.
                result.Add(Converter.CastToString(this.GetValue(component, p)));
            }

            Logger.Log.InfoFormat("SyncStepProcessor - GetComparisonValues completed.");
            return result;
        }

        /// <summary>
        /// Loads the component pointed to by the step's <see cref="Step.TargetBusinessObject"/> with
        /// the data specified in the step's <see cref="Step.Format"/> attribute properties collection.
        /// </summary>
        /// <param name="context">The processing context.</param>
        /// <param name="step">The configured step to use to process.</param>
        /// <param name="translations">All of the mapping translations to use to translate the record with.</param>
        /// <returns>Return the component that was loaded.</returns>
        private IComponentCollection GetTargetComponents(IProcessingContext context, Step step, IList<IMappingTranslation> translations)
        {
            Logger.Log.InfoFormat("SyncStepProcessor - GetTargetRecords started.");

            // Validation.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            if (step == null)
            {
                throw new ArgumentNullException("step");
            }

            if (step.Link == null)
            {
                throw new ArgumentNullException("step.Link");
            }

            if (String.IsNullOrWhiteSpace(step.Link.ComparisonProperties))
            {
                // Without comparison properties the load would have no filter to select stored
                // components.
                throw new ArgumentNullException("step.Link.ComparisonProperties");
            }

            // Get an instance of the target component and translate the step configuration.
            object component = ComponentUtility.CreateComponent(context, step.TargetBusinessObject);
            // Mapping with a null source fills the filter component from the step configuration
            // before loading.
            Mapper.MapFrom(context, (XPathNavigator)null, ref component, translations.ToArray());
            IComponent target = component as IComponent;

            Logger.Log.DebugFormat("SyncStepProcessor - GetTargetRecords: Mapped xml values to object.");

            // Get the components by the business moniker. 
            IComponentCollection cc = this.GetComponentCollection(context, step.TargetBusinessObject);
            // Only the properties listed in ComparisonProperties are used to filter which stored
            // components are loaded.
            this.Load(context, cc, target, step.Link.ComparisonProperties.SeparateBy(','));

            Logger.Log.InfoFormat("SyncStepProcessor - GetTargetRecords completed.");
            return cc;
        }
        #endregion
    }
}
