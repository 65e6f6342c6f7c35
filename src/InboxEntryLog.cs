using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.ConfigurationNew.Derived.Messaging;
using Welririx.Core.Data;
using Welririx.Core.Messaging.Logging;
using Welririx.Core.Messaging.Resources;

// Custom namespace and custom code merges
// allowed in this section
// ##CUSTOM##
namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Business Layer Object representing a single Logged Entry [Messaging].INBOXENTRYLOG
    /// </summary>
    [Serializable]
    public class InboxEntryLog : InboxEntryLogBase, IInboxEntryLog
    {
        // set default save points for transaction processing

        #region Internal Variables - Save Points
        private const string AddSavePoint = "A_849102518080268_11";
        private const string DeleteSavePoint = "D_849102518080268_11";
        private const string UpdateSavePoint = "U_849102518080268_11";
        #endregion // Internal Variables - Save Points

        #region Constructors

        /// <summary>
        /// Create a new instance
        /// </summary>
        public InboxEntryLog()
            : base()
        {
        }

        /// <summary>
        /// Create a new instance for serialization purposes
        /// </summary>
        /// <param name="info">SerializationInfo</param>
        /// <param name="context">StreamingContext</param>
        public InboxEntryLog(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion Constructors

        /// <summary>
        /// Returns the hader properties associated to the log entry.
        /// </summary>
        public HeaderProperties HeaderProperties
        {
            get
            {
                return InboxHeaderLogs.GetProperties(this);
            }
        }

        /// <summary>
        /// Returns the message id from the header properties of the log entry.
        /// </summary>
        public string HeaderMessageId
        {
            get
            {
                return HeaderProperties.MessageId;
            }
        }

        /// <summary>
        /// Adds the object to the database.
        /// </summary>
        /// <returns>Result of the Action</returns>
        public override Result Add()
        {
            Result oResult = Result.Success;

            // Begin Transaction
            oResult = BeginTransaction(AddSavePoint);
            if (oResult.IsSuccess)
            {
                try
                {
                    //Indicates that it will execute the Save method on the configured collections, if present
                    ProcessCollectionsRecursively = true;

                    // Save the Xml
                    oResult += this.Xml.AddOrUpdate();
                    if (oResult.IsSuccess)
                    {
                        // Save the Processing results
                        oResult += this.ProcessingResult.AddOrUpdate();
                    }
                    if (oResult.IsSuccess)
                    {
                        // Add the object
                        oResult += AddInternal();
                    }
                    if (oResult.IsSuccess)
                    {
                        // Commit the transaction
                        oResult = CommitTransaction(AddSavePoint);
                    }
                    else
                    {
                        // Rollback the transaction
                        oResult = oResult.Add(RollBackTransaction(AddSavePoint));
                    }
                }
                catch (Exception e)
                {
                    // Rollback the transaction
                    oResult = oResult.Add(RollBackTransaction(AddSavePoint));

                    oResult = oResult.Add(new Result(2031L, ResultSeverity.Error, e));
                }
            }
            return oResult;
        }

        /// <summary>
        /// Deletes the object.
        /// </summary>
        /// <returns>Result of the Action</returns>
        public override Result Delete()
        {
            Result result = Result.Success;
            result = BeginTransaction(DeleteSavePoint);

            if (result.IsSuccess)
            {
                try
                {
                    //Indicates that it will execute the Save method on the configured collections, if present
                    ProcessCollectionsRecursively = true;

                    // Delete this component
                    result = DeleteInternal();

                    if (result.IsSuccess)
                        result = CommitTransaction(DeleteSavePoint);
                    else
                        result = result.Add(RollBackTransaction(DeleteSavePoint));
                }
                catch (System.Exception ex)
                {
                    result = result.Add(RollBackTransaction(DeleteSavePoint));
                    result = result.Add(new Result(2033L, ResultSeverity.Error, ex));
                }
            }
            return result;
        }

        /// <summary>
        /// Updates the object.
        /// </summary>
        /// <returns>Result of the Action</returns>
        public override Result Update()
        {
            Result oResult = Result.Success;

            // Begin Transaction
            oResult = BeginTransaction(UpdateSavePoint);
            if (oResult.IsSuccess)
            {
                try
                {
                    //Indicates that it will execute the Save method on the configured collections, if present
                    ProcessCollectionsRecursively = true;

                    // Save the Xml
                    oResult += this.Xml.AddOrUpdate();
                    if (oResult.IsSuccess)
                    {
                        // Save the Processing Results
                        oResult += this.ProcessingResult.AddOrUpdate();
                    }

                    if (oResult.IsSuccess)
                    {
                        // Update the object
                        oResult += UpdateInternal();
                    }

                    if (oResult.IsSuccess)
                    {
                        // Commit the transaction
                        oResult = CommitTransaction(UpdateSavePoint);
                    }
                    else
                    {
                        // Rollback the transaction
                        oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));
                    }
                }
                catch (Exception e)
                {
                    // Rollback the transaction
                    oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));

                    oResult = oResult.Add(new Result(2032L, ResultSeverity.Error, e));
                }
            }
            return oResult;
        }


        /// <summary>
        /// Deletes the associated entry.
        /// </summary>
        /// <returns>Result of the Action</returns>
        public Result DeleteAssociatedEntry()
        {
            IInboxEntry oInboxEntry = ServerApplication.NewComponent<IInboxEntry>();
            oInboxEntry.MessageId = this.MessageId;
            return oInboxEntry.Delete();
        }

        /// <summary>
        /// Ignores the inbox log entry.
        /// </summary>
        /// <returns>Result of the action.</returns>
        public Result Ignore()
        {
            IgnoredDate = DateTime.Now;
            IgnoredBy = UserInfo.UserName;
            return Update();
        }

        /// <summary>
        /// Loads the InboxEntryLog for a given message
        /// </summary>
        /// <param name="messageId">Locates the InboxEntryLog for the given message id.</param>
        /// <returns>The InboxEntryLog for the given message.</returns>
        public Result LoadByMessageId(string messageId)
        {
            DBOperativeCollection oJoins = new DBOperativeCollection();
            oJoins.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.InboxHeaderLogs.HeaderKey", ComparisonOperator.Equals, "MessageId"));
            oJoins.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.InboxHeaderLogs.HeaderValue", ComparisonOperator.Equals, messageId));
            return Load(null, oJoins, null, false, true);
        }
    }

    /// <summary>
    /// Represents a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/> objects, recorded in Database table [Messaging].INBOXENTRYLOG
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("Component Generator Rev 8.4.0.0", "8.4.0.0")]
    public class InboxEntryLogCollectionBase : ComponentCollection, IInboxEntryLogCollectionBase
    {
        #region Internal Variables
        /// <summary>
        /// The set of the underlying data store
        /// </summary>
        private InboxEntryLogBase.InboxEntryLogBaseData _inboxEntryLogBaseData = new InboxEntryLogBase.InboxEntryLogBaseData();
        #endregion


        #region Public Constructors
        /// <summary>
        /// Instantiate a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/>
        /// </summary>
        public InboxEntryLogCollectionBase() : base()
        {
            m_sTableName = "INBOXENTRYLOG";

            this.KeyColumns.Add(new DBRef(m_sTableName, "INBOXENTRYLOGKEY"));

            this.ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));

            SetDefaultValues();

        }

        /// <summary>
        /// Instantiate a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/> for serialisation purposes
        /// </summary>
        /// <param name="info">Object populated with serialization data</param>
        /// <param name="context">Serialization information regarding our streaming context</param>
        public InboxEntryLogCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_sTableName = "INBOXENTRYLOG";

            this.KeyColumns.Add(new DBRef(m_sTableName, "INBOXENTRYLOGKEY"));

            this.ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));

            SetDefaultValues();
        }
        #endregion


        #region Public Properties
        /// <summary>
        /// The child data store.
        /// </summary>
        protected override string ChildMoniker
        {
            get { return "Welririx.Core.Messaging.InboxEntryLog"; }
        }

        /// <summary>
        /// The system or primary key for the component
        /// </summary>
        public virtual System.Int64 InboxEntryLogKey 
        { 
            get { return _inboxEntryLogBaseData.INBOXENTRYLOGKEY; } 
            set
            {
                bool bParentNotify = false;
                bool bValueUpdated = false;
               
                if (_inboxEntryLogBaseData.INBOXENTRYLOGKEY != value)
                {
                    // Must Reload
                    _inboxEntryLogBaseData.SetDirty("INBOXENTRYLOGKEY");
                    bValueUpdated = true;
                    IsValid = false;
                    IsLoaded = false;
                    
                    bParentNotify = true;
                }

                // If we are resetting with an Empty Value, Set Null
                if (IsEmptyValue(value))
                {
                    _inboxEntryLogBaseData.SetNull("INBOXENTRYLOGKEY");
                    _inboxEntryLogBaseData.INBOXENTRYLOGKEY = NullDefault.LongDefault;
                }
                else
                {
                    _inboxEntryLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
                    _inboxEntryLogBaseData.INBOXENTRYLOGKEY = value;
                }

                if (bParentNotify)
                    NotifyParent();
                
                if (bValueUpdated)
                    InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxEntryLogBaseData.INBOXENTRYLOGKEY);
            }
        }

        /// <summary>
        /// Reference to the inbox entry in the OUTBOXENTRYLOG Table
        /// </summary>
        public virtual System.Int64 OriginatingEntry 
        { 
            get
            {
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                {
                    LoadByKey();
                }            
                
                return _inboxEntryLogBaseData.ORIGINATINGENTRYKEY;
            } 
            set
            {
            
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                {
                    LoadByKey();
                }

                bool bValueUpdated = false;
               
                if (_inboxEntryLogBaseData.ORIGINATINGENTRYKEY != value)
                {
                    _inboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                    bValueUpdated = true;
                }

                // If we are resetting with an Empty Value, Set Null
                if (IsEmptyValue(value))
                {
                    _inboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                    _inboxEntryLogBaseData.ORIGINATINGENTRYKEY = NullDefault.LongDefault;
                }
                else
                {
                    _inboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                    _inboxEntryLogBaseData.ORIGINATINGENTRYKEY = value;
                }

                if (bValueUpdated)
                    InternalOnPropertyChanged("ORIGINATINGENTRYKEY", _inboxEntryLogBaseData.ORIGINATINGENTRYKEY);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// System the component is registered with.
        /// </summary>
        public override string SystemLicense
        {
            get { return "Messaging"; }
        }

        /// <summary>
        /// Holds the underlying data store for the component.
        /// </summary>
        [Attributes.ClientVisibility(Attributes.ClientVisibility.VisibilityLevel.Library)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _inboxEntryLogBaseData;
            }
        }

        /// <summary>
        /// Returns a value from the underlying data store
        /// </summary>
        /// <param name="name">Name of the value we want to retrieve</param>
        public override object GetDataValue(string name)
        {
            object retVal = null;
            // Check our data store types
    
            switch (name.ToUpper())
            {
                case "INBOXENTRYLOGKEY":
                    retVal = _inboxEntryLogBaseData.INBOXENTRYLOGKEY;
                break;

                case "ORIGINATINGENTRYKEY":
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    retVal = _inboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                break;

                default:
                    retVal = base.GetDataValue(name);
                break;
            }

            return retVal;
        }

        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return InboxEntryLogBase.GetSchemaTable(out oTable);
        }

        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return InboxEntryLogBase.GetSchemaTable(out oTable);
        }



        /// <summary>
        /// Sets a value to the underlying data store
        /// </summary>
        /// <param name="name">Name of the value we want to retrieve</param>
        /// <param name="value">Value we are setting to the data store</param>
        public override Result SetDataValue(string name, object value)
        {
            Result oResult = Result.Success;
            switch (name.ToUpper())
            {
                case "INBOXENTRYLOGKEY":
                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _inboxEntryLogBaseData.INBOXENTRYLOGKEY)
                        {
                            _inboxEntryLogBaseData.SetDirty("INBOXENTRYLOGKEY");
                            IsValid = false;
                            IsLoaded = false;

                            // Update only when the validation of the inbound value is sucessful
                            _inboxEntryLogBaseData.INBOXENTRYLOGKEY = (System.Int64)value;

                            NotifyParent();
                            InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxEntryLogBaseData.INBOXENTRYLOGKEY);
                        }
                    
                        // Set if the if the Null Flag was set
                        if (IsEmptyValue(value))
                        {
                            _inboxEntryLogBaseData.SetNull("INBOXENTRYLOGKEY");
                        }
                        else
                        {
                            _inboxEntryLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
                        }
                    }
                    else
                        oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", Convert.ToString(value)));

                break;

                case "ORIGINATINGENTRYKEY":
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    
                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _inboxEntryLogBaseData.ORIGINATINGENTRYKEY)
                        {
                            _inboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");

                            // Update only when the validation of the inbound value is sucessful
                            _inboxEntryLogBaseData.ORIGINATINGENTRYKEY = (System.Int64)value;

                            InternalOnPropertyChanged("ORIGINATINGENTRYKEY", _inboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                        }
                    
                        // Set if the if the Null Flag was set
                        if (IsEmptyValue(value))
                        {
                            _inboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                        }
                        else
                        {
                            _inboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                        }
                    }
                    else
                        oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", Convert.ToString(value)));

                break;

                default:
                    oResult = base.SetDataValue(name, value);
                break;
            }
            return oResult;
        }

        /// <summary>
        /// Resets the internal data store with the defaults from the data store schema
        /// </summary>
        public override void SetDefaultValues()
        {
            _inboxEntryLogBaseData.ADDBY = NullDefault.StringDefault;
            _inboxEntryLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.BEGINPROCESSINGDATE = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.C_ID = NullDefault.LongDefault;
            _inboxEntryLogBaseData.C_MESSAGE_PRIORITY = 4;
            _inboxEntryLogBaseData.C_TENANT_ID = NullDefault.StringDefault;
            _inboxEntryLogBaseData.C_WAS_PROCESSED = 0;
            _inboxEntryLogBaseData.C_XML = NullDefault.LongDefault;
            _inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.IGNOREDBY = NullDefault.StringDefault;
            _inboxEntryLogBaseData.IGNOREDDATE = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.INBOXENTRYLOGKEY = NullDefault.LongDefault;
            _inboxEntryLogBaseData.MESSAGEMODIFIEDBY = NullDefault.StringDefault;
            _inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.MODBY = NullDefault.StringDefault;
            _inboxEntryLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.NOUN = NullDefault.StringDefault;
            _inboxEntryLogBaseData.ORIGINATINGENTRYKEY = NullDefault.LongDefault;
            _inboxEntryLogBaseData.PROCESSINGRESULT = NullDefault.LongDefault;
            _inboxEntryLogBaseData.REPROCESSEDBY = NullDefault.StringDefault;
            _inboxEntryLogBaseData.REPROCESSEDDATE = NullDefault.DateTimeDefault;
            _inboxEntryLogBaseData.STATUS = 0;
            _inboxEntryLogBaseData.VERB = NullDefault.StringDefault;

            base.SetDefaultValues();
        }
        #endregion
    }

    /// <summary>
    /// Represents a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/> objects, recorded in Database table [Messaging].INBOXENTRYLOG
    /// </summary>
    [Serializable]
    public class InboxEntryLogCollection : InboxEntryLogCollectionBase, IInboxEntryLogCollection
    {
        #region Public Constructors
        /// <summary>
        /// Instantiate a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/>
        /// </summary>
        public InboxEntryLogCollection() : base()
        {
        }

        /// <summary>
        /// Instantiate a collection of <see cref="Welririx.Core.Messaging.InboxEntryLog"/> for serialisation purposes
        /// </summary>
        /// <param name="info">Object populated with serialization data</param>
        /// <param name="context">Serialization information regarding our streaming context</param>
        public InboxEntryLogCollection(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Loads all of the entries of the inbox entry log which are in status to be processed and added in the latest duration
        /// </summary>
        public Result LoadEntriesToProcess()
        {
            KeyValuePair<string, string>[] enabledTypes= null;
            int? batchSize = null;
            var inboundMess = Core.ServerApplication.ConfigContext.GetConfig("MESSAGING") as MessagingConfig;

            if (inboundMess != null)
            {
                enabledTypes = inboundMess.Config.Mappings.GetEnabledInboundMappingsForPolling();
                batchSize = inboundMess.Config.InboundProcessing.BatchSize;
            }

            return LoadEntriesToProcessForType(enabledTypes, null, batchSize ?? Core.ServerApplication.SysConfig.GridMaxUnpaged);
        }

        /// <summary>
        /// Loads all of the entries of the inbox entry log which are in status to be processed and added in the latest duration
        /// </summary>
        /// <param name="enabledTypes">Array of enabled inbox message types (noun, verb pair)</param>
        /// <param name="lastAddedDateTime">The date time of the latest log entry that the latest polling on the chunk of loaded inbox entry information was done.</param>
        /// <param name="batchSize">Maximum number of records that will be loaded.</param>
        public Result LoadEntriesToProcessForType(KeyValuePair<string, string>[] enabledTypes, DateTime? lastAddedDateTime, int? batchSize)
        {
            IDOperativeByCommonID status = new IDOperativeByCommonID("CORE.MESSAGING", "InboxEntryLog.Status", ComparisonOperator.Equals, InboundMessageStatus.ReadyToProcess);
            DBOperativeCollection oStatusJoin = new DBOperativeCollection();
            oStatusJoin.Add(status);

            if (lastAddedDateTime != null)
            {
                IDOperativeByCommonID dateOperative = new IDOperativeByCommonID(
                    "CORE.MESSAGING",
                    "InboxEntryLog.AddedDateTime",
                    ComparisonOperator.GreaterThan,
                    lastAddedDateTime.Value);

                oStatusJoin.Add(dateOperative);
            }

            if (enabledTypes != null)
            {
                var nounFilter = MessageDataAccess.CreateEnabledNounFilterOperatives(enabledTypes);
                if (nounFilter != null && nounFilter.Length > 0)
                {
                    oStatusJoin.Add(nounFilter);
                }
            }

            IDOperativeByCommonID dateSortOperative =
                new IDOperativeByCommonID(
                    "CORE.MESSAGING",
                    "InboxEntryLog.AddedDateTime",
                    OrderByDirection.Ascending);

            DBOperativeCollection oOrder = new DBOperativeCollection();
            oOrder.Add(dateSortOperative);

            return Load(null, oStatusJoin, oOrder, true, false, 0, batchSize ?? 0);
        }

        /// <summary>
        /// Loads the entries from the inbox entry log which are in the specified status.
        /// </summary>
        /// <param name="status">The status.</param>
        public Result LoadInboxEntryLogForStatus(InboundMessageStatus status)
        {
            DBOperativeCollection oStatusJoin = new DBOperativeCollection();
            oStatusJoin.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.Status", ComparisonOperator.Equals, status));
            return Load(oStatusJoin);
        }

        /// <summary>
        /// Loads the failed un-ignored inbox log entries.
        /// </summary>
        /// <returns>Result of the action.</returns>
        public Result LoadFailedUnIgnoredInboxLogEntries()
        {
            DBOperativeCollection oInnerJoin = new DBOperativeCollection();
            DBOperativeCollection j1 = new DBOperativeCollection();
            oInnerJoin.Add(new IDOpNestCollection(j1, Concatinator.And, Concatinator.Or)); 
            j1.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.IgnoredDate", ComparisonOperator.Null, "null"));
            j1.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.IgnoredDate", ComparisonOperator.LessThanOrEqual, UserInfo.UsersDefaultProvider.GetMinDateTime()));
            oInnerJoin.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.Status", ComparisonOperator.Equals, InboundMessageStatus.Failed));
            DBOperativeCollection oOrder = new DBOperativeCollection();
            oOrder.Add(new IDOperativeByCommonID("Core.Messaging", "InboxEntryLog.CreatedDateTime", OrderByDirection.Descending));
            return Load(null, oInnerJoin, oOrder);
        }

        /// <summary>
        /// Ignores all inbox entry logs.
        /// </summary>
        /// <returns>Result of the action.</returns>
        public Result IgnoreInboxEntryLogs()
        {
            Result result = Result.Success;
            Logger.Log.InfoFormat("Ignoring {0} inbox log entries", GetTotalCount());
            foreach (Messaging.IInboxEntryLog entry in this)
            {
                IInboxEntryLog inboxEntryLog = entry;
                inboxEntryLog.Ignore();
            }
            return result;
        }
        #endregion
    }
}
// ##CUSTOM##
