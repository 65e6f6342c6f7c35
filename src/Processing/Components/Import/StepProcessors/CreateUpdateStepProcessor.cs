/*
 * Maps XML elements onto business components, then adds, updates, selects or leaves them according
 * to the step's import actions. OnGetRecords runs first for each element: it creates the target
 * component, maps values, optionally loads it through Select and picks a RecordState. OnProcess
 * later takes one such record and hands the component to the action processor according to that
 * state, then sets variables and runs the after-map hook. Create and Update each test
 * record.State, so at most one of them acts per record.
 */
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Mapping;
using Welririx.Core.Messaging.Processing.Components.Import.ActionProcessors;
using Welririx.Core.Messaging.Processing.Components.MappingConfiguration.Import;
using Welririx.Core.Security;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

namespace Welririx.Core.Messaging.Processing.Components.Import.StepProcessors
{
    /// <summary>
    /// Each attribute registers this class in the step processor cache under one exact action
    /// value, so it serves these six combinations.
    /// </summary>
    [ImportAction(ImportAction.Create | ImportAction.Update)]
    [ImportAction(ImportAction.Lookup)]
    [ImportAction(ImportAction.None)]
    [ImportAction(ImportAction.Select)]
    [ImportAction(ImportAction.Create)]
    [ImportAction(ImportAction.Update)]
    public class CreateUpdateStepProcessor : ImportStepProcessorBase
    {
        protected override IList<ImportRecord> OnGetRecords(IProcessingContext context, Step step, IList<XPathNavigator> elements, Func<IComponent> getTarget)
        {
            Logger.Log.DebugFormat("CreateUpdateStepProcessor - OnGetRecords started.");

            if (context == null) throw new ArgumentNullException("context");
            if (step == null) throw new ArgumentNullException("step");
            if (elements == null) throw new ArgumentNullException("elements");

            List<ImportRecord> records = new List<ImportRecord>();

            foreach (XPathNavigator element in elements)
            {
                // One record is built per element, keeping the element as its source and the step
                // id on its message.
                ImportRecord record = new ImportRecord();
                record.Source = element;
                record.Message.StepId = step.Id;

                // Whatever ExecuteAndReturnResult reports for the mapping is kept on the message,
                // and OnProcess keeps it unless its own run fails.
                record.Message.Result = ExecuteAndReturnResult(() =>
                {
                    record.Message.Component = getTarget();
                    Logger.Log.InfoFormat("CreateUpdateStepProcessor - OnGetRecords: created new component for TargetObject '{0}'.", step.TargetBusinessObject);
                    // The before-map hook can cancel the element; a cancelled record skips mapping
                    // and state selection and keeps its default state.
                    bool objectCancelled = InvokeBeforeObjectMap(context, record, step);
                    if (!objectCancelled)
                    {
                        IList<IMappingTranslation> translations = CreateTranslations(context, step);
                        // step.Action is parsed again for each element, and Convert throws on an
                        // empty or unrecognised name.
                        ImportAction actions = ImportActions.Convert(step.Action);

                        // Mapping runs before Select, which loads the component by the target
                        // properties just mapped.
                        MapFrom(context, record, translations);
                        Logger.Log.DebugFormat("CreateUpdateStepProcessor - OnGetRecords: Mapped xml values to object.");

                        Select(context, step, record, actions, translations);

                        // The checks run in order and the first match sets the state. The combined
                        // Create|Update case reaches DetermineRecordState only when none of the
                        // earlier Is checks match, and if no branch matches, the state is left as
                        // it was.
                        if (actions.Is(ImportAction.Create)) record.State = RecordState.Add;
                        else if (actions.Is(ImportAction.Update)) record.State = RecordState.Update;
                        else if (actions.Is(ImportAction.Select) ||
                            actions.Is(ImportAction.Lookup) ||
                            actions.Is(ImportAction.None)) record.State = RecordState.None;
                        else if (actions.Has(ImportAction.Create | ImportAction.Update))
                            record.State = DetermineRecordState(context, step, record.Message.Component);
                    }
                    else
                    {
                        record.IsCancelled = objectCancelled;
                        Logger.Log.DebugFormat("CreateUpdateStepProcessor - OnGetRecords: Data formatters object cancelled further mapping.");
                    }
                });

                // Cancelled records are still returned, marked with IsCancelled.
                records.Add(record);
            }

            Logger.Log.DebugFormat("CreateUpdateStepProcessor - OnGetRecords completed.");

            return records;
        }

        protected override ImportMessage OnProcess(IProcessingContext context, Step step, ImportRecord record, IActionProcessor actionProcessor)
        {
            Logger.Log.InfoFormat("CreateUpdateStepProcessor - OnProcess started.");

            if (context == null) throw new ArgumentNullException("context");
            if (step == null) throw new ArgumentNullException("step");
            if (record == null) throw new ArgumentNullException("record");
            if (record.Source == null) throw new ArgumentNullException("record.Source");
            if (string.IsNullOrWhiteSpace(step.TargetBusinessObject)) throw new ArgumentNullException("step", "step.TargetObject cannot be null or empty");

            ImportMessage message = record.Message;

            string xml = "";

            Result result = ExecuteAndReturnResult(() =>
            {
                IList<IMappingTranslation> translations = CreateTranslations(context, step);

                // Create, Update and the None call each act only for their own RecordState, so the
                // action processor receives at most one of Add, Update or None for the record.
                Create(record, actionProcessor);
                
                Update(context, record, actionProcessor, step, translations);

                if (record.State == RecordState.None) actionProcessor.None(record.Message.Component);

                // These run after the state action, whatever the state was, including records that
                // were neither added nor updated.
                SetVariables(context, step, record.Message.Component, record.Source);

                InvokeAfterObjectMap(context, record, step);

                Logger.Log.DebugFormat("CreateUpdateStepProcessor - OnProcess: Invoked data formatters object after.");
            });

            Logger.Log.InfoFormat("CreateUpdateStepProcessor - OnProcess completed: step='{0}' element='{1}'", step.Id, record.Source.Name);

            // A successful run keeps the result recorded during OnGetRecords; a failed run
            // replaces it.
            message.Result = result.IsSuccess ? message.Result : result;
            message.StateTaken = record.State;
            message.Xml = xml;

            return message;
        }

        private void Select(IProcessingContext context, Step step, ImportRecord record,
            ImportAction actions, IList<IMappingTranslation> translations)
        {
            // Only Select or Lookup actions load an existing record; other actions return without
            // touching the component.
            if (actions.Has(ImportAction.Select) || actions.Has(ImportAction.Lookup))
            {
                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Select started.");

                if (context == null) throw new ArgumentNullException("context");
                if (step == null) throw new ArgumentNullException("step");
                if (record == null) throw new ArgumentNullException("record");
                if (record.Message == null) throw new ArgumentNullException("record.Message");
                if (record.Message.Component == null) throw new ArgumentNullException("record.Message.Component");
                if (record.Source == null) throw new ArgumentNullException("record.Source");
                if (translations == null) throw new ArgumentNullException("translations");

                IList<string> targets = new List<string>();

                // Non-variable translations supply the property names the component is loaded by;
                // variable translations are left out of these keys and mapped afterwards.
                foreach (IMappingTranslation translation in translations.Where(t => t.Destination != TargetDestination.Variable))
                    targets.Add(translation.Target);

                Load(context, record.Message.Component, targets);

                MapFrom(context, record, translations.Where(t => t.Destination == TargetDestination.Variable).ToArray());

                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Select completed.");
            }
        }

        /// <summary>
        /// Runs only for RecordState.Add and passes the component to the action processor's Add.
        /// </summary>
        private void Create(ImportRecord record, IActionProcessor actionProcessor)
        {
            if (record.State == RecordState.Add)
            {
                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Create started.");

                if (record == null) throw new ArgumentNullException("record");
                if (record.Message == null) throw new ArgumentNullException("record.Message");
                if (record.Message.Component == null) throw new ArgumentNullException("record.Message.Component");

                actionProcessor.Add(record.Message.Component);

                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Create completed.");
            }
        }

        private void Update(IProcessingContext context, ImportRecord record, IActionProcessor actionProcessor,
            Step step, IList<IMappingTranslation> translations)
        {
            if (record.State == RecordState.Update)
            {
                Check.Require(step != null, "step cannot be null.");

                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update started.");

                // With UpdateCheck set, the component is loaded by those comma-separated property
                // names and the XML values are mapped over it again. Update is then called only
                // when the load reported a match and the component is not a null record; otherwise
                // nothing is updated.
                if (!string.IsNullOrWhiteSpace(step.UpdateCheck))
                {
                    Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update: UpdateCheck properties found, Loading object with update check properties.");

                    if (context == null) throw new ArgumentNullException("context");
                    if (record.Message.Component == null) throw new ArgumentNullException("component");
                    if (record.Source == null) throw new ArgumentNullException("source");
                    if (translations == null) throw new ArgumentNullException("translations");

                    IList<string> propertyList = step.UpdateCheck.SeparateBy(',');

                    bool load = Load(context, record.Message.Component, propertyList);

                    MapFrom(context, record, translations);

                    if (load)
                    {
                        Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update: Record found, attempting update.");

                        if (!record.Message.Component.IsNullRec) actionProcessor.Update(record.Message.Component);
                        else Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update: IComponent is a null rec.");

                        Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update: IComponent.Update called.");
                    }
                }
                else
                {
                    // Without UpdateCheck, the update is unconditional.
                    actionProcessor.Update(record.Message.Component);

                    Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update: IComponent.Update called.");
                }

                Logger.Log.InfoFormat("CreateUpdateStepProcessor - Update completed.");
            }
        }

        /// <summary>
        /// Defaults to Update and queries the database only when UpdateCheck is set, choosing
        /// Update when a row matches those properties and Add otherwise. For UpdateCheck
        /// "Code,Name", a count of 1 gives Update and a count of 0 gives Add.
        /// </summary>
        private RecordState DetermineRecordState(IProcessingContext context, Step step, IComponent component)
        {
            Check.Require(step != null, "step is null.");

            RecordState state = RecordState.Update;

            if (!string.IsNullOrWhiteSpace(step.UpdateCheck))
            {
                Check.Require(context != null, "context is null.");
                Check.Require(component != null, "component is null.");

                IList<string> propertyList = step.UpdateCheck.SeparateBy(',');

                state = InDatabase(context, component, propertyList) ? RecordState.Update : RecordState.Add;
            }

            return state;
        }

        /// <summary>
        /// Counts rows in the component's table, identified by its product family and component
        /// name, that match criteria built from the given property names, and reports whether any
        /// exist.
        /// </summary>
        private bool InDatabase(IProcessingContext context, IComponent component, IList<string> properties)
        {
            Component comp = component as Component;

            DBOperativeCollection operatives = new DBOperativeCollection();
            operatives.Add(new IDOperativeByCommonID(comp.TablesProductFamily, comp.ComponentName));
            DBOperativeCollection criteria = ConvertToCriteriaOperatives(context, comp, properties);

            CDBProvider dbProvider = UserSecurityService.CurrentUser.GetProvider();
            CDBSchema dbSchema = new CDBSchema();
            SchemaLoader loader = Welririx.Core.ServerApplication.GetSchemaLoader(dbProvider);

            // Schema information is gathered for the criteria before the data source is
            // initialised with it and with the current user's provider; each step's result goes
            // through Assert.
            loader.AddBestEffortSchemaInformation(criteria, ref dbSchema).Assert();

            DataSource dataSource = new DataSource();
            dataSource.Init(dbSchema, dbProvider).Assert();

            int count;
            dataSource.SelectCount(operatives, criteria, out count).Assert();

            return count > 0;
        }

        /// <summary>
        /// Returns the schema column named by the first entry of the primary key collection, or
        /// null when no column has that name. It throws when the component has no schema table or
        /// no primary key columns.
        /// </summary>
        private SchemaColumn GetFirstPrimaryKeyColumn(IComponent component)
        {
            Component comp = component as Component;

            SchemaTable table = component.GetTheSchemaTable();
            if (table == null) throw new ArgumentNullException(string.Format("Unable to get schema table from {0}.{1}.", comp.TablesProductFamily, comp.ComponentName));
            if (table.PrimaryKeyColl.Count == 0) throw new Exception(string.Format("No primary key columns foound for {0}.{1}.", comp.TablesProductFamily, comp.ComponentName));

            // SingleOrDefault also throws if more than one column shares that name.
            SchemaColumn column = table.Columns.SingleOrDefault(c => c.Name == Welririx.Core.Converter.CastToString(table.PrimaryKeyColl[0]));

            return column;
        }

    }
}
