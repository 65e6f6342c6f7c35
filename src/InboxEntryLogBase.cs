/*
 * Maps one row of the INBOXENTRYLOG table onto a business component. A nested data class holds the
 * 24 column values, and typed properties read and write them with lazy loading, null flags, dirty
 * flags and change events. The three foreign-key columns ORIGINATINGENTRYKEY, PROCESSINGRESULT and
 * C_XML are exposed as child components resolved through GetChild, and two collection properties
 * return related lists filtered by this row's key. Name-based access goes through GetColumnIndex,
 * GetDataValue and SetDataValue, each switching on the upper-cased column name. A static
 * SchemaTable, built once under a lock, describes the columns and keys, while CheckAllRequired and
 * CheckChildrenInDatabase collect validation errors before the row is written.
 */
#pragma warning disable 1591

namespace Welririx.Core.Messaging {
    
    
    /// <summary>
    /// There are no comments for InboxEntryLog.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Schema Code Generator Rev 8.4.0.0", "8.4.0.0")]
    public abstract class InboxEntryLogBase : Welririx.Core.Business.Component, IInboxEntryLogBase {
        
        /// <summary>
        /// There are no comments for Welririx.Core.Messaging.IInboxEntryLogBaseData, Welririx.Core.Messaging in the schema.
        /// </summary>
        /// <remarks>
        /// A strongly typed <see cref="Welririx.Core.Business.IComponentData"/> that stores all of the columns
        /// for the <see cref="InboxEntryLog"/> business component.
        /// </remarks>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Schema Code Generator Rev 8.4.0.0", "8.4.0.0")]
        public class InboxEntryLogBaseData : Welririx.Core.Business.ComponentData<InboxEntryLogBase.InboxEntryLogBaseData> {
            
            /// <summary>
            /// There are no comments for ADDBY in the schema.
            /// </summary>
            public string ADDBY;
            
            /// <summary>
            /// There are no comments for ADDDTTM in the schema.
            /// </summary>
            public System.DateTime ADDDTTM;
            
            /// <summary>
            /// There are no comments for BEGINPROCESSINGDATE in the schema.
            /// </summary>
            public System.DateTime BEGINPROCESSINGDATE;
            
            /// <summary>
            /// There are no comments for C_CREATED_DATE_TIME in the schema.
            /// </summary>
            public System.DateTime C_CREATED_DATE_TIME;
            
            /// <summary>
            /// There are no comments for C_ID in the schema.
            /// </summary>
            public long C_ID;
            
            /// <summary>
            /// There are no comments for C_MESSAGE_PRIORITY in the schema.
            /// </summary>
            public int C_MESSAGE_PRIORITY;
            
            /// <summary>
            /// There are no comments for C_TENANT_ID in the schema.
            /// </summary>
            public string C_TENANT_ID;
            
            /// <summary>
            /// There are no comments for C_WAS_PROCESSED in the schema.
            /// </summary>
            public int C_WAS_PROCESSED;
            
            /// <summary>
            /// There are no comments for C_XML in the schema.
            /// </summary>
            public long C_XML;
            
            /// <summary>
            /// There are no comments for COMPLETEDPROCESSINGDATE in the schema.
            /// </summary>
            public System.DateTime COMPLETEDPROCESSINGDATE;
            
            /// <summary>
            /// There are no comments for IGNOREDBY in the schema.
            /// </summary>
            public string IGNOREDBY;
            
            /// <summary>
            /// There are no comments for IGNOREDDATE in the schema.
            /// </summary>
            public System.DateTime IGNOREDDATE;
            
            /// <summary>
            /// There are no comments for INBOXENTRYLOGKEY in the schema.
            /// </summary>
            public long INBOXENTRYLOGKEY;
            
            /// <summary>
            /// There are no comments for MESSAGEMODIFIEDBY in the schema.
            /// </summary>
            public string MESSAGEMODIFIEDBY;
            
            /// <summary>
            /// There are no comments for MESSAGEMODIFIEDDATETIME in the schema.
            /// </summary>
            public System.DateTime MESSAGEMODIFIEDDATETIME;
            
            /// <summary>
            /// There are no comments for MODBY in the schema.
            /// </summary>
            public string MODBY;
            
            /// <summary>
            /// There are no comments for MODDTTM in the schema.
            /// </summary>
            public System.DateTime MODDTTM;
            
            /// <summary>
            /// There are no comments for NOUN in the schema.
            /// </summary>
            public string NOUN;
            
            /// <summary>
            /// There are no comments for ORIGINATINGENTRYKEY in the schema.
            /// </summary>
            public long ORIGINATINGENTRYKEY;
            
            /// <summary>
            /// There are no comments for PROCESSINGRESULT in the schema.
            /// </summary>
            public long PROCESSINGRESULT;
            
            /// <summary>
            /// There are no comments for REPROCESSEDBY in the schema.
            /// </summary>
            public string REPROCESSEDBY;
            
            /// <summary>
            /// There are no comments for REPROCESSEDDATE in the schema.
            /// </summary>
            public System.DateTime REPROCESSEDDATE;
            
            /// <summary>
            /// There are no comments for STATUS in the schema.
            /// </summary>
            public int STATUS;
            
            /// <summary>
            /// There are no comments for VERB in the schema.
            /// </summary>
            public string VERB;
            
            /// <summary>
            /// The default constructor. This initializes the data to default values.
            /// </summary>
            public InboxEntryLogBaseData() : 
                    base(24) {
            }

            /// <summary>
            /// Gets the Index of a column by name.
            /// </summary>
            /// <param name="name">
            /// The name of the database column.
            /// </param>
            /// <returns>
            /// The <see cref="int"/> column index.
            /// </returns>
            public override int GetColumnIndex(string name) {
                // Returns the zero-based position of a column in the declaration order of the data
                // fields, from 0 for ADDBY to 23 for VERB. That count of 24 matches the value
                // passed to the base constructor. A name not listed leaves the result at -1 and
                // the base class is not asked, so callers must treat -1 as not found. For example,
                // "verb" is upper-cased to "VERB" and yields 23.
                int retValue = -1;
                // Case is ignored only through ToUpper, which uses the current culture. A null
                // name throws NullReferenceException here, before any case is tried.
                switch (name.ToUpper()) {
                    case "ADDBY":
                        retValue = 0;
                        break;
                    case "ADDDTTM":
                        retValue = 1;
                        break;
                    case "BEGINPROCESSINGDATE":
                        retValue = 2;
                        break;
                    case "C_CREATED_DATE_TIME":
                        retValue = 3;
                        break;
                    case "C_ID":
                        retValue = 4;
                        break;
                    case "C_MESSAGE_PRIORITY":
                        retValue = 5;
                        break;
                    case "C_TENANT_ID":
                        retValue = 6;
                        break;
                    case "C_WAS_PROCESSED":
                        retValue = 7;
                        break;
                    case "C_XML":
                        retValue = 8;
                        break;
                    case "COMPLETEDPROCESSINGDATE":
                        retValue = 9;
                        break;
                    case "IGNOREDBY":
                        retValue = 10;
                        break;
                    case "IGNOREDDATE":
                        retValue = 11;
                        break;
                    // The primary key sits at index 12 because positions follow field order, not
                    // key order. Code that assumes the key comes first would read ADDBY instead.
                    case "INBOXENTRYLOGKEY":
                        retValue = 12;
                        break;
                    case "MESSAGEMODIFIEDBY":
                        retValue = 13;
                        break;
                    case "MESSAGEMODIFIEDDATETIME":
                        retValue = 14;
                        break;
                    case "MODBY":
                        retValue = 15;
                        break;
                    case "MODDTTM":
                        retValue = 16;
                        break;
                    case "NOUN":
                        retValue = 17;
                        break;
                    case "ORIGINATINGENTRYKEY":
                        retValue = 18;
                        break;
                    case "PROCESSINGRESULT":
                        retValue = 19;
                        break;
                    case "REPROCESSEDBY":
                        retValue = 20;
                        break;
                    case "REPROCESSEDDATE":
                        retValue = 21;
                        break;
                    case "STATUS":
                        retValue = 22;
                        break;
                    case "VERB":
                        retValue = 23;
                        break;
                }
                return retValue;
            }
            
            /// <summary>
            /// Copy the contents of one <see cref="Welririx.Core.Messaging.InboxEntryLogBase.InboxEntryLogBaseData"/> to
            /// another.
            /// </summary>
            /// <param name="from">
            /// The <see cref="Welririx.Core.Messaging.InboxEntryLogBase.InboxEntryLogBaseData"/> to copy from.
            /// </param>
            /// <param name="to">
            /// The <see cref="Welririx.Core.Messaging.InboxEntryLogBase.InboxEntryLogBaseData"/> to copy to.
            /// </param>
            protected override void Copy(InboxEntryLogBase.InboxEntryLogBaseData from, InboxEntryLogBase.InboxEntryLogBaseData to) {
                // Copies each of the 24 column fields from one data object to the other. Strings
                // are immutable, so both objects sharing the same string instances is harmless,
                // and the DateTime and numeric fields are copied by value. Only these fields are
                // assigned in this method.
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.BEGINPROCESSINGDATE = from.BEGINPROCESSINGDATE;
                to.C_CREATED_DATE_TIME = from.C_CREATED_DATE_TIME;
                to.C_ID = from.C_ID;
                to.C_MESSAGE_PRIORITY = from.C_MESSAGE_PRIORITY;
                to.C_TENANT_ID = from.C_TENANT_ID;
                to.C_WAS_PROCESSED = from.C_WAS_PROCESSED;
                to.C_XML = from.C_XML;
                to.COMPLETEDPROCESSINGDATE = from.COMPLETEDPROCESSINGDATE;
                to.IGNOREDBY = from.IGNOREDBY;
                to.IGNOREDDATE = from.IGNOREDDATE;
                to.INBOXENTRYLOGKEY = from.INBOXENTRYLOGKEY;
                to.MESSAGEMODIFIEDBY = from.MESSAGEMODIFIEDBY;
                to.MESSAGEMODIFIEDDATETIME = from.MESSAGEMODIFIEDDATETIME;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.NOUN = from.NOUN;
                to.ORIGINATINGENTRYKEY = from.ORIGINATINGENTRYKEY;
                to.PROCESSINGRESULT = from.PROCESSINGRESULT;
                to.REPROCESSEDBY = from.REPROCESSEDBY;
                to.REPROCESSEDDATE = from.REPROCESSEDDATE;
                to.STATUS = from.STATUS;
                to.VERB = from.VERB;
            }
        }
        
        /// <summary>
        /// A <see cref="Welririx.Core.Data.SchemaTable"/> object that describes the relational schema information for
        /// the INBOXENTRYLOG database table.
        /// This object is used internally by the component-framework and is shared by all
        /// instances of this component class.
        /// </summary>
        protected static Welririx.Core.Data.SchemaTable m_SchemaTable;
        
        /// <summary>
        /// The concrete internal data instance that is normally bound to this component class.
        /// </summary>
        private InboxEntryLogBase.InboxEntryLogBaseData _inboxEntryLogBaseData = new InboxEntryLogBase.InboxEntryLogBaseData();
        
        /// <summary>
        /// The default constructor. This initializes all connection state, identification information, and default data values.
        /// </summary>
        public InboxEntryLogBase() {
            // The table name is set first because the key reference on the next line is built from
            // m_sTableName. Both constructors repeat the same setup, so a component created
            // directly and one rebuilt from serialized data carry the same table, key and parent
            // linkage.
            m_sTableName = "INBOXENTRYLOG";
            // Registers INBOXENTRYLOGKEY as the single key column of this component. The
            // InboxEntryLogKey setter treats this column specially, clearing the loaded and valid
            // state whenever it changes.
            KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "INBOXENTRYLOGKEY"));
            // Links this row's ORIGINATINGENTRYKEY to the OUTBOXENTRYLOGKEY column of
            // OUTBOXENTRYLOG. The OriginatingEntry property, the schema column's FKey settings and
            // the FK_IEL_OEL relation describe this same pairing.
            ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("ORIGINATINGENTRYKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));
            // Defaults are applied last, after the metadata is in place, and they overwrite every
            // column field of the data object made by the field initializer. SetDefaultValues
            // lists the values used.
            SetDefaultValues();
        }
        
        /// <summary>
        /// This constructor is required for serialization of components.
        /// </summary>
        /// <param name="info">
        /// The <see cref="System.Runtime.Serialization.SerializationInfo"/> instance.
        /// </param>
        /// <param name="context">
        /// The <see cref="System.Runtime.Serialization.StreamingContext"/> instance.
        /// </param>
        public InboxEntryLogBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            // The field initializer that creates the data object runs before base(info, context),
            // so the object already exists when the base serialization constructor executes. This
            // body then sets the same table name, key and linkage as the default constructor.
            m_sTableName = "INBOXENTRYLOG";
            KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "INBOXENTRYLOGKEY"));
            ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("ORIGINATINGENTRYKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));
            // SetDefaultValues runs after the base constructor here as well, so any column values
            // held in the data object at this point are replaced by the defaults.
            SetDefaultValues();
        }

        /// <summary>
        /// There are no comments for
        /// Welririx.Core.Messaging.INBOXENTRYLOG.AssociatedOutboxEntryLogs.headerinfo in the schema.
        /// For more information see <see cref="Welririx.Core.Messaging.OutboxEntryLog"/>.
        /// </summary>
        public virtual Welririx.Core.Messaging.IOutboxEntryLogCollection AssociatedOutboxEntryLogs {
            // Asks the framework for the child collection registered under the role
            // "AssociatedOutboxEntryLogs", passing the collection's type name so GetChild can
            // supply it through compRefTemp. Each read calls GetChild again, and this class keeps
            // no copy of the result.
            get {
                Welririx.Core.Business.IComponent compRefTemp;
                // When the first entry of the returned result has code 30, the collection's
                // OriginatingEntry value is set to this row's INBOXENTRYLOGKEY. With any other
                // code, the collection is returned as GetChild left it. The key is read straight
                // from the data object without auto-loading, because the key is what a load is
                // done by.
                if ((30 == this.GetChild("Welririx.Core.Messaging.OutboxEntryLogCollection", "AssociatedOutboxEntryLogs", out compRefTemp)[0].Code)) {
                    ((Welririx.Core.Messaging.IOutboxEntryLogCollectionBase)(compRefTemp)).OriginatingEntry = this._inboxEntryLogBaseData.INBOXENTRYLOGKEY;
                }
                // The explicit cast returns null for a null child. It throws InvalidCastException
                // if GetChild supplied a component that does not implement
                // IOutboxEntryLogCollection.
                return ((Welririx.Core.Messaging.IOutboxEntryLogCollection)(compRefTemp));
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.BEGINPROCESSINGDATE in the schema.
        /// </summary>
        public virtual System.DateTime BeginProcessingDate {
            get {
                // Every scalar getter first asks CanAutoLoad whether this column still has to be
                // fetched and, if so, loads the row by key. The value is then read from the data
                // object. A column flagged null comes back as NullDefault.DateTimeDefault, the
                // value the setter stores in that case, not as a separate null.
                if (this.CanAutoLoad("BEGINPROCESSINGDATE")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.BEGINPROCESSINGDATE;
            }
            set {
                // The setter loads before comparing so that the test below runs against the stored
                // date. Without the load, the test would compare against the value
                // SetDefaultValues put there and could judge the change against the wrong value.
                if (this.CanAutoLoad("BEGINPROCESSINGDATE")) {
                    this.LoadByKey();
                }
                // needToFireEvent is decided before anything is stored. The change event therefore
                // fires only when the incoming value differs from what was held, so setting the
                // same date twice fires at most once.
                bool needToFireEvent = false;
                // The comparison uses the incoming value, not the normalised one stored below. An
                // empty value that differs from the held date therefore still marks the column
                // dirty and fires the event.
                if ((this._inboxEntryLogBaseData.BEGINPROCESSINGDATE != value)) {
                    this._inboxEntryLogBaseData.SetDirty("BEGINPROCESSINGDATE");
                    needToFireEvent = true;
                }
                // Empty input is normalised: the column is flagged null and the field holds
                // NullDefault.DateTimeDefault, so reads after clearing return that default. Any
                // other value clears the null flag and is stored as given.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("BEGINPROCESSINGDATE");
                    this._inboxEntryLogBaseData.BEGINPROCESSINGDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("BEGINPROCESSINGDATE");
                    this._inboxEntryLogBaseData.BEGINPROCESSINGDATE = value;
                }
                if (needToFireEvent) {
                    // The event carries the value as stored after normalisation. For an emptied
                    // column this is the default, not what the caller passed.
                    this.InternalOnPropertyChanged("BEGINPROCESSINGDATE", this._inboxEntryLogBaseData.BEGINPROCESSINGDATE);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.COMPLETEDPROCESSINGDATE in the schema.
        /// </summary>
        public virtual System.DateTime CompletedProcessingDate {
            get {
                // Reading CompletedProcessingDate uses the same load-then-read pattern, so asking
                // for the completion time alone can trigger a load of the whole row.
                if (this.CanAutoLoad("COMPLETEDPROCESSINGDATE")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE;
            }
            set {
                if (this.CanAutoLoad("COMPLETEDPROCESSINGDATE")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // For example, if the row was loaded with a completion time and the caller sets
                // that same DateTime, the values are equal. Nothing is marked dirty and no event
                // fires, though the branch below still rewrites the null flag.
                if ((this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE != value)) {
                    this._inboxEntryLogBaseData.SetDirty("COMPLETEDPROCESSINGDATE");
                    needToFireEvent = true;
                }
                // Clearing the completion time flags COMPLETEDPROCESSINGDATE null and stores
                // DateTimeDefault, the same value SetDefaultValues puts there for a new component.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("COMPLETEDPROCESSINGDATE");
                    this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("COMPLETEDPROCESSINGDATE");
                    this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("COMPLETEDPROCESSINGDATE", this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.C_CREATED_DATE_TIME in the schema.
        /// </summary>
        public virtual System.DateTime CreatedDateTime {
            get {
                // C_CREATED_DATE_TIME is exposed as CreatedDateTime. The schema gives this column
                // a GETDATE() default, but this class never evaluates it, so a new component reads
                // DateTimeDefault until a value is set or loaded.
                if (this.CanAutoLoad("C_CREATED_DATE_TIME")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.C_CREATED_DATE_TIME;
            }
            set {
                if (this.CanAutoLoad("C_CREATED_DATE_TIME")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.C_CREATED_DATE_TIME != value)) {
                    this._inboxEntryLogBaseData.SetDirty("C_CREATED_DATE_TIME");
                    needToFireEvent = true;
                }
                // An empty value only flags the column null and stores DateTimeDefault, so this
                // property supplies no creation time of its own.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("C_CREATED_DATE_TIME");
                    this._inboxEntryLogBaseData.C_CREATED_DATE_TIME = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("C_CREATED_DATE_TIME");
                    this._inboxEntryLogBaseData.C_CREATED_DATE_TIME = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_CREATED_DATE_TIME", this._inboxEntryLogBaseData.C_CREATED_DATE_TIME);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.IGNOREDBY in the schema.
        /// </summary>
        public virtual string IgnoredBy {
            get {
                // String columns follow the same pattern as the date columns. The schema records a
                // length of 30 for IGNOREDBY, but nothing in this setter checks the length.
                if (this.CanAutoLoad("IGNOREDBY")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.IGNOREDBY;
            }
            set {
                if (this.CanAutoLoad("IGNOREDBY")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // The != operator on strings compares ordinally and is case-sensitive. A change in
                // letter case, such as "abc" to "ABC", therefore counts as a change and marks the
                // column dirty.
                if ((this._inboxEntryLogBaseData.IGNOREDBY != value)) {
                    this._inboxEntryLogBaseData.SetDirty("IGNOREDBY");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("IGNOREDBY");
                    // An emptied user column is flagged null and stored as
                    // NullDefault.StringDefault, so IgnoredBy returns that default after clearing,
                    // not the caller's value.
                    this._inboxEntryLogBaseData.IGNOREDBY = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("IGNOREDBY");
                    this._inboxEntryLogBaseData.IGNOREDBY = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("IGNOREDBY", this._inboxEntryLogBaseData.IGNOREDBY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.IGNOREDDATE in the schema.
        /// </summary>
        public virtual System.DateTime IgnoredDate {
            get {
                if (this.CanAutoLoad("IGNOREDDATE")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.IGNOREDDATE;
            }
            set {
                if (this.CanAutoLoad("IGNOREDDATE")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // IGNOREDDATE and IGNOREDBY are separate columns with separate dirty and null
                // flags, so setting one leaves the other as it was.
                if ((this._inboxEntryLogBaseData.IGNOREDDATE != value)) {
                    this._inboxEntryLogBaseData.SetDirty("IGNOREDDATE");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("IGNOREDDATE");
                    this._inboxEntryLogBaseData.IGNOREDDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("IGNOREDDATE");
                    this._inboxEntryLogBaseData.IGNOREDDATE = value;
                }
                if (needToFireEvent) {
                    // Listeners receive the column name IGNOREDDATE, not the property name
                    // IgnoredDate. Every property in this class reports its changes under the
                    // database column name.
                    this.InternalOnPropertyChanged("IGNOREDDATE", this._inboxEntryLogBaseData.IGNOREDDATE);
                }
            }
        }

        /// <summary>
        /// There are no comments for INBOXENTRYLOG.INBOXENTRYLOGKEY in the schema.
        /// </summary>
        public virtual long InboxEntryLogKey {
            // The key getter never auto-loads. The key is what LoadByKey needs, so reading it must
            // not depend on a load having happened.
            get {
                return this._inboxEntryLogBaseData.INBOXENTRYLOGKEY;
            }
            set {
                // Changing the key is the one scalar change that also resets the component state
                // and notifies the parent. A second flag tracks this, so both steps happen only on
                // a real change.
                bool needToNotifyForeignKeys = false;
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.INBOXENTRYLOGKEY != value)) {
                    this._inboxEntryLogBaseData.SetDirty("INBOXENTRYLOGKEY");
                    needToFireEvent = true;
                    // After a key change, the data still held belongs to the old key. Clearing
                    // IsValid and IsLoaded means the component no longer reports itself as valid
                    // or loaded for the row the new key names.
                    this.IsValid = false;
                    this.IsLoaded = false;
                    needToNotifyForeignKeys = true;
                }
                // An empty key flags INBOXENTRYLOGKEY null and stores NullDefault.LongDefault.
                // CheckAllRequired later reports a null key as an error unless the component
                // status is SpecialInsert.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("INBOXENTRYLOGKEY");
                    this._inboxEntryLogBaseData.INBOXENTRYLOGKEY = Welririx.Core.Business.NullDefault.LongDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
                    this._inboxEntryLogBaseData.INBOXENTRYLOGKEY = value;
                }
                // The parent is notified after the new key is stored, so it sees the normalised
                // key. The change event follows, again carrying the stored value.
                if (needToNotifyForeignKeys) {
                    this.NotifyParent();
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("INBOXENTRYLOGKEY", this._inboxEntryLogBaseData.INBOXENTRYLOGKEY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for
        /// Welririx.Core.Messaging.INBOXENTRYLOG.InboxHeaderLogs.headerinfo in the schema.
        /// For more information see <see cref="Welririx.Core.Messaging.InboxHeaderLog"/>.
        /// </summary>
        public virtual Welririx.Core.Messaging.IInboxHeaderLogCollection InboxHeaderLogs {
            get {
                Welririx.Core.Business.IComponent compRefTemp;
                // Works like AssociatedOutboxEntryLogs: the child collection is fetched under the
                // role "InboxHeaderLogs" and, when the first result code is 30, its InboxEntryLog
                // value is set to this row's key. GetTableNameOfChildCollection maps the same name
                // to Core.Messaging.InboxHeaderLog.
                if ((30 == this.GetChild("Welririx.Core.Messaging.InboxHeaderLogCollection", "InboxHeaderLogs", out compRefTemp)[0].Code)) {
                    ((Welririx.Core.Messaging.IInboxHeaderLogCollectionBase)(compRefTemp)).InboxEntryLog = this._inboxEntryLogBaseData.INBOXENTRYLOGKEY;
                }
                // No null check precedes the cast, so a missing child comes back as null and
                // callers have to test for it.
                return ((Welririx.Core.Messaging.IInboxHeaderLogCollection)(compRefTemp));
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.C_ID in the schema.
        /// </summary>
        public virtual long MessageId {
            get {
                // C_ID is a long column exposed as MessageId. The schema gives it the same data
                // type code as the key and foreign-key columns, but here it is a plain value with
                // no child component behind it.
                if (this.CanAutoLoad("C_ID")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.C_ID;
            }
            set {
                if (this.CanAutoLoad("C_ID")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.C_ID != value)) {
                    this._inboxEntryLogBaseData.SetDirty("C_ID");
                    needToFireEvent = true;
                }
                // For example, setting a non-empty value such as 42 when the field held
                // NullDefault.LongDefault marks C_ID dirty, clears its null flag, stores 42 and
                // fires a change event carrying 42.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("C_ID");
                    this._inboxEntryLogBaseData.C_ID = Welririx.Core.Business.NullDefault.LongDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("C_ID");
                    this._inboxEntryLogBaseData.C_ID = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_ID", this._inboxEntryLogBaseData.C_ID);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.MESSAGEMODIFIEDBY in the schema.
        /// </summary>
        public virtual string MessageModifiedBy {
            get {
                // MESSAGEMODIFIEDBY is a separate column from MODBY. MODBY, like ADDBY, ADDDTTM
                // and MODDTTM, has no typed property in this class and is reachable only through
                // GetDataValue and SetDataValue.
                if (this.CanAutoLoad("MESSAGEMODIFIEDBY")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY;
            }
            set {
                if (this.CanAutoLoad("MESSAGEMODIFIEDBY")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY != value)) {
                    this._inboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDBY");
                    needToFireEvent = true;
                }
                // As with the other string columns, IsEmptyValue judges the incoming string, and
                // an empty one is replaced by StringDefault before it is stored.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDBY");
                    this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDBY");
                    this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("MESSAGEMODIFIEDBY", this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.MESSAGEMODIFIEDDATETIME in the schema.
        /// </summary>
        public virtual System.DateTime MessageModifiedDateTime {
            get {
                // Reads use the same lazy load as the other date properties. This value is
                // independent of MODDTTM, which is a separate column.
                if (this.CanAutoLoad("MESSAGEMODIFIEDDATETIME")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME;
            }
            set {
                if (this.CanAutoLoad("MESSAGEMODIFIEDDATETIME")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // DateTime equality compares ticks only, so two values with the same ticks but a
                // different Kind count as equal here and leave the column clean.
                if ((this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME != value)) {
                    this._inboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDDATETIME");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDDATETIME");
                    this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDDATETIME");
                    this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("MESSAGEMODIFIEDDATETIME", this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.NOUN in the schema.
        /// </summary>
        public virtual string Noun {
            get {
                // NOUN is one of three string columns given length 250 in the schema, together
                // with VERB and C_TENANT_ID. The setter stores longer strings without truncating
                // them.
                if (this.CanAutoLoad("NOUN")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.NOUN;
            }
            set {
                if (this.CanAutoLoad("NOUN")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.NOUN != value)) {
                    this._inboxEntryLogBaseData.SetDirty("NOUN");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("NOUN");
                    this._inboxEntryLogBaseData.NOUN = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("NOUN");
                    this._inboxEntryLogBaseData.NOUN = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("NOUN", this._inboxEntryLogBaseData.NOUN);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for
        /// Welririx.Core.Messaging.INBOXENTRYLOG.OriginatingEntry.headerinfo in the schema.
        /// For more information see <see cref="Welririx.Core.Messaging.OutboxEntryLog"/>.
        /// </summary>
        public virtual Welririx.Core.Messaging.IOutboxEntryLog OriginatingEntry {
            get {
                // The reference getter loads the row first if needed, because the child it
                // resolves is identified by ORIGINATINGENTRYKEY.
                if (this.CanAutoLoad("ORIGINATINGENTRYKEY")) {
                    this.LoadByKey();
                }
                Welririx.Core.Result retResult = null;
                Welririx.Core.Business.IComponent compRef = null;
                // An unset key (NullDefault.LongDefault) is replaced with 1, the value the schema
                // lists as this column's default, and flagged not null. This gives GetChild a
                // concrete key to work from. The write happens during a read, without SetDirty and
                // without an event.
                if ((this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY == Welririx.Core.Business.NullDefault.LongDefault)) {
                    this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = 1;
                    this._inboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                }
                // GetChild is called with the OutboxEntryLog type name and the role name
                // "OriginatingEntry". compRef is passed by reference so the call can fill it, and
                // the final argument is passed through as true.
                retResult = this.GetChild("Welririx.Core.Messaging.OutboxEntryLog", "OriginatingEntry", ref compRef, true);
                // With result code 30, this row's key is pushed into the child's
                // OutboxEntryLogKey. With any other code the direction reverses: if a child came
                // back, this row's key is taken from the child and a change event fires, without
                // marking the column dirty.
                if ((30 == retResult[0].Code)) {
                    ((Welririx.Core.Messaging.IOutboxEntryLogBase)(compRef)).OutboxEntryLogKey = this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                }
                else {
                    // For example, if the child held for this role has OutboxEntryLogKey 57 and
                    // this row holds 1, the field becomes 57 and listeners receive
                    // ORIGINATINGENTRYKEY with 57.
                    if ((null != compRef)) {
                        this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = ((Welririx.Core.Messaging.IOutboxEntryLogBase)(compRef)).OutboxEntryLogKey;
                        this.InternalOnPropertyChanged("ORIGINATINGENTRYKEY", this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                    }
                }
                // Returns whatever GetChild left in compRef, which is null when no child was
                // supplied.
                return ((Welririx.Core.Messaging.IOutboxEntryLog)(compRef));
            }
            set {
                if (this.CanAutoLoad("ORIGINATINGENTRYKEY")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // The change test has two arms. Clearing with null counts as a change whenever the
                // stored key is not NullDefault.LongDefault. Assigning a component counts when its
                // OutboxEntryLogKey differs from the stored key, so a stored 57 against a
                // component keyed 57 is no change, but 58 is.
                if (((null == value) 
                            && (this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY != Welririx.Core.Business.NullDefault.LongDefault)) 
                            || ((null != value) 
                            && (this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY != ((Welririx.Core.Messaging.IOutboxEntryLogBase)(value)).OutboxEntryLogKey))) {
                    this._inboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                    needToFireEvent = true;
                }
                // A null value and a component whose OutboxEntryLogKey is 0 are handled alike: the
                // child link is removed and the key is set to 1, the schema default. A component
                // keyed 0 therefore counts as a change in the test above but ends up stored as 1.
                if (((null == value) 
                            || (((Welririx.Core.Messaging.IOutboxEntryLogBase)(value)).OutboxEntryLogKey == 0))) {
                    this.RemoveChild("Welririx.Core.Messaging.OutboxEntryLog", "OriginatingEntry");
                    this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = 1;
                }
                else {
                    // Otherwise the component is registered as the OriginatingEntry child before
                    // its key is copied, so the child link and the foreign key are set together.
                    this.SetChild("Welririx.Core.Messaging.OutboxEntryLog", "OriginatingEntry", ((Welririx.Core.Business.IComponent)(value)));
                    this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = ((Welririx.Core.Messaging.IOutboxEntryLogBase)(value)).OutboxEntryLogKey;
                }
                // The column is flagged not null whichever branch ran, so this setter never leaves
                // the foreign key null.
                this._inboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("ORIGINATINGENTRYKEY", this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.C_MESSAGE_PRIORITY in the schema.
        /// </summary>
        public virtual int Priority {
            get {
                // C_MESSAGE_PRIORITY starts at 4 in SetDefaultValues and in the schema, so a new
                // component reports 4 until a value is loaded or set.
                if (this.CanAutoLoad("C_MESSAGE_PRIORITY")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY;
            }
            set {
                if (this.CanAutoLoad("C_MESSAGE_PRIORITY")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY != value)) {
                    this._inboxEntryLogBaseData.SetDirty("C_MESSAGE_PRIORITY");
                    needToFireEvent = true;
                }
                // IsEmptyValue decides whether a given priority, for instance 0, counts as empty.
                // If it does, the column is flagged null and IntDefault is stored instead of the
                // value passed.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("C_MESSAGE_PRIORITY");
                    this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                    this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_MESSAGE_PRIORITY", this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.C_WAS_PROCESSED in the schema.
        /// </summary>
        public virtual int Processed {
            get {
                // C_WAS_PROCESSED is an int column that defaults to 0 and is exposed as Processed.
                // This class applies no range check, so any int is stored.
                if (this.CanAutoLoad("C_WAS_PROCESSED")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.C_WAS_PROCESSED;
            }
            set {
                if (this.CanAutoLoad("C_WAS_PROCESSED")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.C_WAS_PROCESSED != value)) {
                    this._inboxEntryLogBaseData.SetDirty("C_WAS_PROCESSED");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("C_WAS_PROCESSED");
                    this._inboxEntryLogBaseData.C_WAS_PROCESSED = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("C_WAS_PROCESSED");
                    this._inboxEntryLogBaseData.C_WAS_PROCESSED = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_WAS_PROCESSED", this._inboxEntryLogBaseData.C_WAS_PROCESSED);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for
        /// Welririx.Core.Messaging.INBOXENTRYLOG.ProcessingResult.headerinfo in the schema.
        /// For more information see <see cref="Welririx.Core.Messaging.MessageDataStorage"/>.
        /// </summary>
        public virtual Welririx.Core.Messaging.IMessageDataStorage ProcessingResult {
            get {
                // Uses the same resolution scheme as OriginatingEntry, but for a
                // MessageDataStorage child matched on MessageDataKey, with PROCESSINGRESULT as the
                // foreign key.
                if (this.CanAutoLoad("PROCESSINGRESULT")) {
                    this.LoadByKey();
                }
                Welririx.Core.Result retResult = null;
                Welririx.Core.Business.IComponent compRef = null;
                // An unset PROCESSINGRESULT becomes 1 during the read, matching its schema
                // default. Merely reading ProcessingResult therefore changes the field and its
                // null flag.
                if ((this._inboxEntryLogBaseData.PROCESSINGRESULT == Welririx.Core.Business.NullDefault.LongDefault)) {
                    this._inboxEntryLogBaseData.PROCESSINGRESULT = 1;
                    this._inboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                }
                retResult = this.GetChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult", ref compRef, true);
                // Code 30 pushes this row's key into the child's MessageDataKey. Any other code
                // with a child pulls the child's MessageDataKey into PROCESSINGRESULT and fires a
                // change event.
                if ((30 == retResult[0].Code)) {
                    ((Welririx.Core.Messaging.IMessageDataStorageBase)(compRef)).MessageDataKey = this._inboxEntryLogBaseData.PROCESSINGRESULT;
                }
                else {
                    if ((null != compRef)) {
                        this._inboxEntryLogBaseData.PROCESSINGRESULT = ((Welririx.Core.Messaging.IMessageDataStorageBase)(compRef)).MessageDataKey;
                        this.InternalOnPropertyChanged("PROCESSINGRESULT", this._inboxEntryLogBaseData.PROCESSINGRESULT);
                    }
                }
                return ((Welririx.Core.Messaging.IMessageDataStorage)(compRef));
            }
            set {
                if (this.CanAutoLoad("PROCESSINGRESULT")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // The dirty test mirrors OriginatingEntry. It fires for null against a key other
                // than NullDefault.LongDefault, or for a storage object whose MessageDataKey
                // differs from PROCESSINGRESULT.
                if (((null == value) 
                            && (this._inboxEntryLogBaseData.PROCESSINGRESULT != Welririx.Core.Business.NullDefault.LongDefault)) 
                            || ((null != value) 
                            && (this._inboxEntryLogBaseData.PROCESSINGRESULT != ((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey))) {
                    this._inboxEntryLogBaseData.SetDirty("PROCESSINGRESULT");
                    needToFireEvent = true;
                }
                // A MessageDataKey of 0 is treated like null: the ProcessingResult child is
                // removed and the key reset to 1.
                if (((null == value) 
                            || (((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey == 0))) {
                    this.RemoveChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult");
                    this._inboxEntryLogBaseData.PROCESSINGRESULT = 1;
                }
                else {
                    // SetChild keeps the storage object as the ProcessingResult child, and the key
                    // copied next is read from it at this moment. A MessageDataKey assigned to the
                    // object later is taken over only when the property is set again, which
                    // CheckChildrenInDatabase does by assigning the property to itself.
                    this.SetChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult", ((Welririx.Core.Business.IComponent)(value)));
                    this._inboxEntryLogBaseData.PROCESSINGRESULT = ((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey;
                }
                this._inboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("PROCESSINGRESULT", this._inboxEntryLogBaseData.PROCESSINGRESULT);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.REPROCESSEDBY in the schema.
        /// </summary>
        public virtual string ReProcessedBy {
            get {
                // The reprocessing user and the reprocessing time are separate columns set through
                // separate properties. Setting one does not set or clear the other.
                if (this.CanAutoLoad("REPROCESSEDBY")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.REPROCESSEDBY;
            }
            set {
                if (this.CanAutoLoad("REPROCESSEDBY")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.REPROCESSEDBY != value)) {
                    this._inboxEntryLogBaseData.SetDirty("REPROCESSEDBY");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("REPROCESSEDBY");
                    this._inboxEntryLogBaseData.REPROCESSEDBY = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("REPROCESSEDBY");
                    this._inboxEntryLogBaseData.REPROCESSEDBY = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("REPROCESSEDBY", this._inboxEntryLogBaseData.REPROCESSEDBY);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.REPROCESSEDDATE in the schema.
        /// </summary>
        public virtual System.DateTime ReProcessedDate {
            get {
                if (this.CanAutoLoad("REPROCESSEDDATE")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.REPROCESSEDDATE;
            }
            set {
                if (this.CanAutoLoad("REPROCESSEDDATE")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.REPROCESSEDDATE != value)) {
                    this._inboxEntryLogBaseData.SetDirty("REPROCESSEDDATE");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("REPROCESSEDDATE");
                    this._inboxEntryLogBaseData.REPROCESSEDDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("REPROCESSEDDATE");
                    this._inboxEntryLogBaseData.REPROCESSEDDATE = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("REPROCESSEDDATE", this._inboxEntryLogBaseData.REPROCESSEDDATE);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.STATUS in the schema.
        /// </summary>
        public virtual Welririx.Core.Messaging.InboundMessageStatus Status {
            get {
                if (this.CanAutoLoad("STATUS")) {
                    this.LoadByKey();
                }
                // The stored int is cast to InboundMessageStatus with no range check. A stored
                // value that matches no enum member comes back as an unnamed enum value rather
                // than an error.
                return ((Welririx.Core.Messaging.InboundMessageStatus)(this._inboxEntryLogBaseData.STATUS));
            }
            set {
                // Unlike the other setters, the event flag is declared before the load. The order
                // has no effect on the outcome.
                bool needToFireEvent = false;
                if (this.CanAutoLoad("STATUS")) {
                    this.LoadByKey();
                }
                // The comparison is on the int value, so setting the member already held is no
                // change and fires no event.
                if ((this._inboxEntryLogBaseData.STATUS != ((int)(value)))) {
                    this._inboxEntryLogBaseData.SetDirty("STATUS");
                    needToFireEvent = true;
                }
                // Status tests the literal 0 instead of calling IsEmptyValue. An enum value of 0
                // flags STATUS null and stores IntDefault, and CheckAllRequired then reports
                // Status as missing. Any non-zero value, named or not, is stored as its int.
                if ((value == 0)) {
                    this._inboxEntryLogBaseData.SetNull("STATUS");
                    this._inboxEntryLogBaseData.STATUS = Welririx.Core.Business.NullDefault.IntDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("STATUS");
                    this._inboxEntryLogBaseData.STATUS = ((int)(value));
                }
                if (needToFireEvent) {
                    // The event carries the stored int, not the InboundMessageStatus value.
                    this.InternalOnPropertyChanged("STATUS", this._inboxEntryLogBaseData.STATUS);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.C_TENANT_ID in the schema.
        /// </summary>
        public virtual string TenantId {
            get {
                // C_TENANT_ID is a string column of schema length 250, exposed as TenantId. It is
                // handled exactly like Noun and Verb.
                if (this.CanAutoLoad("C_TENANT_ID")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.C_TENANT_ID;
            }
            set {
                if (this.CanAutoLoad("C_TENANT_ID")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.C_TENANT_ID != value)) {
                    this._inboxEntryLogBaseData.SetDirty("C_TENANT_ID");
                    needToFireEvent = true;
                }
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("C_TENANT_ID");
                    this._inboxEntryLogBaseData.C_TENANT_ID = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("C_TENANT_ID");
                    this._inboxEntryLogBaseData.C_TENANT_ID = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_TENANT_ID", this._inboxEntryLogBaseData.C_TENANT_ID);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for INBOXENTRYLOG.VERB in the schema.
        /// </summary>
        public virtual string Verb {
            get {
                if (this.CanAutoLoad("VERB")) {
                    this.LoadByKey();
                }
                return this._inboxEntryLogBaseData.VERB;
            }
            set {
                if (this.CanAutoLoad("VERB")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                if ((this._inboxEntryLogBaseData.VERB != value)) {
                    this._inboxEntryLogBaseData.SetDirty("VERB");
                    needToFireEvent = true;
                }
                // For example, if IsEmptyValue treats an empty string as empty, setting Verb to ""
                // flags VERB null and stores StringDefault, and the event reports StringDefault.
                if (IsEmptyValue(value)) {
                    this._inboxEntryLogBaseData.SetNull("VERB");
                    this._inboxEntryLogBaseData.VERB = Welririx.Core.Business.NullDefault.StringDefault;
                }
                else {
                    this._inboxEntryLogBaseData.SetNotNull("VERB");
                    this._inboxEntryLogBaseData.VERB = value;
                }
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("VERB", this._inboxEntryLogBaseData.VERB);
                }
            }
        }
        
        /// <summary>
        /// There are no comments for
        /// Welririx.Core.Messaging.INBOXENTRYLOG.Xml.headerinfo in the schema.
        /// For more information see <see cref="Welririx.Core.Messaging.MessageDataStorage"/>.
        /// </summary>
        public virtual Welririx.Core.Messaging.IMessageDataStorage Xml {
            get {
                // Xml resolves the MessageDataStorage child named "Xml" through C_XML, the same
                // way ProcessingResult uses PROCESSINGRESULT. Both point at MESSAGEDATAKEY of
                // MessageDataStorage, but under different role names, so they are held as
                // different children.
                if (this.CanAutoLoad("C_XML")) {
                    this.LoadByKey();
                }
                Welririx.Core.Result retResult = null;
                Welririx.Core.Business.IComponent compRef = null;
                // An unset C_XML becomes 1 and is flagged not null during the read.
                // CheckAllRequired reads Xml before it tests IsNull("C_XML"), so that test sees
                // the state left by this step.
                if ((this._inboxEntryLogBaseData.C_XML == Welririx.Core.Business.NullDefault.LongDefault)) {
                    this._inboxEntryLogBaseData.C_XML = 1;
                    this._inboxEntryLogBaseData.SetNotNull("C_XML");
                }
                retResult = this.GetChild("Welririx.Core.Messaging.MessageDataStorage", "Xml", ref compRef, true);
                // Code 30 pushes C_XML into the child. Otherwise, a returned child's
                // MessageDataKey overwrites C_XML and a change event fires.
                if ((30 == retResult[0].Code)) {
                    ((Welririx.Core.Messaging.IMessageDataStorageBase)(compRef)).MessageDataKey = this._inboxEntryLogBaseData.C_XML;
                }
                else {
                    if ((null != compRef)) {
                        this._inboxEntryLogBaseData.C_XML = ((Welririx.Core.Messaging.IMessageDataStorageBase)(compRef)).MessageDataKey;
                        this.InternalOnPropertyChanged("C_XML", this._inboxEntryLogBaseData.C_XML);
                    }
                }
                return ((Welririx.Core.Messaging.IMessageDataStorage)(compRef));
            }
            set {
                if (this.CanAutoLoad("C_XML")) {
                    this.LoadByKey();
                }
                bool needToFireEvent = false;
                // The dirty test is the same as for the other references: null against a set
                // C_XML, or a storage object whose MessageDataKey differs.
                if (((null == value) 
                            && (this._inboxEntryLogBaseData.C_XML != Welririx.Core.Business.NullDefault.LongDefault)) 
                            || ((null != value) 
                            && (this._inboxEntryLogBaseData.C_XML != ((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey))) {
                    this._inboxEntryLogBaseData.SetDirty("C_XML");
                    needToFireEvent = true;
                }
                // Null, or a storage object with MessageDataKey 0, removes the Xml child and
                // stores 1.
                if (((null == value) 
                            || (((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey == 0))) {
                    this.RemoveChild("Welririx.Core.Messaging.MessageDataStorage", "Xml");
                    this._inboxEntryLogBaseData.C_XML = 1;
                }
                else {
                    this.SetChild("Welririx.Core.Messaging.MessageDataStorage", "Xml", ((Welririx.Core.Business.IComponent)(value)));
                    this._inboxEntryLogBaseData.C_XML = ((Welririx.Core.Messaging.IMessageDataStorageBase)(value)).MessageDataKey;
                }
                // C_XML is flagged not null in both branches, so after any assignment through this
                // property CheckAllRequired finds the column set.
                this._inboxEntryLogBaseData.SetNotNull("C_XML");
                if (needToFireEvent) {
                    this.InternalOnPropertyChanged("C_XML", this._inboxEntryLogBaseData.C_XML);
                }
            }
        }
        
        /// <summary>
        /// Reports the fixed license name "Messaging" for this component. The value does not depend
        /// on any instance state.
        /// </summary>
        public override string SystemLicense {
            get {
                return "Messaging";
            }
        }
        
        /// <summary>
        /// Provides direct access to the concrete internal data instance that is normally bound to this component
        /// class.
        /// </summary>
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.LEVEL_1)]
        public override Welririx.Core.Business.IComponentData UnderlyingDataStore {
            // Returns the live data object, not a copy. Writing its public fields directly skips
            // the auto-load, the dirty and null flags and the change events that the properties
            // and SetDataValue apply.
            get {
                return this._inboxEntryLogBaseData;
            }
        }
        
        /// <summary>
        /// Checks to make sure all the required fields are set.
        /// </summary>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        protected override Welririx.Core.Result CheckAllRequired() {
            // Collects every missing-value problem instead of stopping at the first. Each failure
            // is added to the running result, which starts from the base class's own required
            // checks.
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            Welririx.Core.Result tempRecRetVal = Welririx.Core.Result.Success;
            functionReturnValue = base.CheckAllRequired();
            if (this.IsNull("INBOXENTRYLOGKEY")) {
                // A null key is accepted only while ComponentStatus is SpecialInsert. In every
                // other status it adds a critical required-field error naming InboxEntryLogKey and
                // InboxEntryLog.
                if ((Welririx.Core.Data.ComponentProcessStatus.SpecialInsert != this.ComponentStatus)) {
                    functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080269, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorRequired", new string[] {
                                        "InboxEntryLogKey",
                                        "InboxEntryLog"})));
                }
            }
            // STATUS is required with no exception. Because the Status setter flags 0 as null, a
            // status set to 0 through that property fails here.
            if (this.IsNull("STATUS")) {
                functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080270, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorRequired", new string[] {
                                    "Status",
                                    "InboxEntryLog"})));
            }
            // Each reference to Xml in this method calls the getter, which goes back through
            // GetChild. The child's own required IDs are checked only when a child is returned.
            if ((null != this.Xml)) {
                tempRecRetVal = ((Welririx.Core.Business.IComponent)(this.Xml)).CheckRequiredIDs();
            }
            // The Xml error is added when the child is the null record, when C_XML is flagged
            // null, or when the child's check failed. The child's own result is added first, so
            // callers see both.
            if ((((Welririx.Core.Business.IComponent)(this.Xml)).IsNullRec || this.IsNull("C_XML")) 
                        || (false == tempRecRetVal.IsSuccess)) {
                functionReturnValue = functionReturnValue.Add(tempRecRetVal);
                functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080271, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorRequired", new string[] {
                                    "Xml",
                                    "InboxEntryLog"})));
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// Checks to make sure that the child objects being referenced exist in the database.
        /// </summary>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        protected override Welririx.Core.Result CheckChildrenInDatabase() {
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            Welririx.Core.Result tempRecRetVal = Welririx.Core.Result.Success;
            // Starts from the base result and appends findings for the three referenced components
            // in turn: OriginatingEntry, ProcessingResult, then Xml. Each read goes through the
            // property getter, which may rewrite the foreign key as described there.
            functionReturnValue = base.CheckChildrenInDatabase();
            if ((null != this.OriginatingEntry)) {
                // CheckInDatabase on the child decides whether the referenced row exists. A
                // failure adds an invalid-record error naming OriginatingEntry, followed by the
                // child's own result.
                tempRecRetVal = ((Welririx.Core.Business.IComponent)(this.OriginatingEntry)).CheckInDatabase();
                if ((false == tempRecRetVal.IsSuccess)) {
                    functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080272, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorInvalidRecord", new string[] {
                                        "OriginatingEntry"})));
                    functionReturnValue = functionReturnValue.Add(tempRecRetVal);
                }
                else {
                    // A child that exists is still rejected when three things hold: this row's key
                    // was changed, the child is not effective, and the child has been loaded. An
                    // unchanged key or a child not yet loaded skips this test. The error uses code
                    // 2029 with the not-effective message.
                    if ((this.IsDirty("ORIGINATINGENTRYKEY") 
                                && (false == ((Welririx.Core.Business.IComponent)(this.OriginatingEntry)).IsEffective)) 
                                && ((Welririx.Core.Business.IReadOnlyComponent)(this.OriginatingEntry)).IsLoaded) {
                        functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(2029, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorNotEffective", new string[] {
                                            "OriginatingEntry"})));
                    }
                    else {
                        // Assigning the property to itself runs the setter. The setter
                        // re-registers the child with SetChild and copies its current
                        // OutboxEntryLogKey into ORIGINATINGENTRYKEY, marking the column dirty and
                        // firing an event only if the key differs.
                        this.OriginatingEntry = this.OriginatingEntry;
                    }
                }
            }
            if ((null != this.ProcessingResult)) {
                // ProcessingResult goes through the same three outcomes: a missing row, a changed
                // key pointing at a loaded row that is not effective, or resynchronisation.
                tempRecRetVal = ((Welririx.Core.Business.IComponent)(this.ProcessingResult)).CheckInDatabase();
                if ((false == tempRecRetVal.IsSuccess)) {
                    functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080273, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorInvalidRecord", new string[] {
                                        "ProcessingResult"})));
                    functionReturnValue = functionReturnValue.Add(tempRecRetVal);
                }
                else {
                    if ((this.IsDirty("PROCESSINGRESULT") 
                                && (false == ((Welririx.Core.Business.IComponent)(this.ProcessingResult)).IsEffective)) 
                                && ((Welririx.Core.Business.IReadOnlyComponent)(this.ProcessingResult)).IsLoaded) {
                        functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(2029, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorNotEffective", new string[] {
                                            "ProcessingResult"})));
                    }
                    else {
                        // The self-assignment copies the storage object's MessageDataKey into
                        // PROCESSINGRESULT. If that key is 0, the setter instead removes the child
                        // and stores 1.
                        this.ProcessingResult = this.ProcessingResult;
                    }
                }
            }
            // Xml is checked last under the same rules, with its own invalid-record and
            // not-effective errors.
            if ((null != this.Xml)) {
                tempRecRetVal = ((Welririx.Core.Business.IComponent)(this.Xml)).CheckInDatabase();
                if ((false == tempRecRetVal.IsSuccess)) {
                    functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(849102518080274, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorInvalidRecord", new string[] {
                                        "Xml"})));
                    functionReturnValue = functionReturnValue.Add(tempRecRetVal);
                }
                else {
                    if ((this.IsDirty("C_XML") 
                                && (false == ((Welririx.Core.Business.IComponent)(this.Xml)).IsEffective)) 
                                && ((Welririx.Core.Business.IReadOnlyComponent)(this.Xml)).IsLoaded) {
                        functionReturnValue = functionReturnValue.Add(new Welririx.Core.Result(2029, Welririx.Core.ResultSeverity.Critical, this.LoadLocalString("Component_ErrorNotEffective", new string[] {
                                            "Xml"})));
                    }
                    else {
                        this.Xml = this.Xml;
                    }
                }
            }
            // The combined result holds every error from all three children, because no failure
            // stops the later checks.
            return functionReturnValue;
        }
        
        /// <summary>
        /// Gets a <see cref="object"/> that contains a copy of all the data for this
        /// <see cref="Welririx.Core.Business.Component"/>.
        /// </summary>
        /// <param name="name">
        /// The name of the object to be returned.
        /// </param>
        /// <returns>
        /// The <see cref="object"/> associated with the specified name, or null if
        /// no such name exists.
        /// </returns>
        public override object GetDataValue(string name) {
            // Returns a column value by name, boxed. STATUS comes back as its int, not as
            // InboundMessageStatus. The three foreign-key columns come back as their long keys,
            // not as the child components the properties return.
            object retValue = null;
            // Case is ignored through ToUpper, so "noun" and "NOUN" reach the same case. A null
            // name throws NullReferenceException here.
            switch (name.ToUpper()) {
                case "ADDBY":
                    // Each case auto-loads using the name as the caller passed it, not the
                    // upper-cased form, so CanAutoLoad receives "noun" rather than "NOUN" when
                    // that is what was passed.
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.ADDBY;
                    break;
                case "ADDDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.ADDDTTM;
                    break;
                case "BEGINPROCESSINGDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.BEGINPROCESSINGDATE;
                    break;
                case "C_CREATED_DATE_TIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_CREATED_DATE_TIME;
                    break;
                case "C_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_ID;
                    break;
                case "C_MESSAGE_PRIORITY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY;
                    break;
                case "C_TENANT_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_TENANT_ID;
                    break;
                case "C_WAS_PROCESSED":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_WAS_PROCESSED;
                    break;
                case "C_XML":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.C_XML;
                    break;
                case "COMPLETEDPROCESSINGDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE;
                    break;
                case "IGNOREDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.IGNOREDBY;
                    break;
                case "IGNOREDDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.IGNOREDDATE;
                    break;
                // The key case skips auto-loading, as the key getter does.
                case "INBOXENTRYLOGKEY":
                    retValue = this._inboxEntryLogBaseData.INBOXENTRYLOGKEY;
                    break;
                case "MESSAGEMODIFIEDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY;
                    break;
                case "MESSAGEMODIFIEDDATETIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME;
                    break;
                case "MODBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.MODBY;
                    break;
                case "MODDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.MODDTTM;
                    break;
                case "NOUN":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.NOUN;
                    break;
                case "ORIGINATINGENTRYKEY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // This read does not replace an unset key with 1 the way the OriginatingEntry
                    // getter does. It can therefore return NullDefault.LongDefault where the
                    // property would have stored 1.
                    retValue = this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                    break;
                case "PROCESSINGRESULT":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.PROCESSINGRESULT;
                    break;
                case "REPROCESSEDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.REPROCESSEDBY;
                    break;
                case "REPROCESSEDDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.REPROCESSEDDATE;
                    break;
                case "STATUS":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // STATUS is returned as a boxed int, so comparing it with an
                    // InboundMessageStatus member needs a cast.
                    retValue = this._inboxEntryLogBaseData.STATUS;
                    break;
                case "VERB":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    retValue = this._inboxEntryLogBaseData.VERB;
                    break;
                default:
                    // Names not covered here fall through to the base class, which decides what,
                    // if anything, to return.
                    retValue = base.GetDataValue(name);
                    break;
            }
            return retValue;
        }
        
        /// <summary>
        /// Gets the <see cref="Welririx.Core.Data.RelationPool"/> of all the foreign key relationships that YourComponent
        /// has.
        /// </summary>
        /// <param name="oFKRelationships">
        /// The <see cref="Welririx.Core.Data.RelationPool"/> instance to get.
        /// </param>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        public static Welririx.Core.Result GetFKRelationships(ref Welririx.Core.Data.RelationPool oFKRelationships) {
            // Adds this table's three outgoing foreign-key relations to a caller's pool, once
            // each, and returns Success. An entry already present under the same key is left
            // untouched, so repeated calls add nothing new.
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            // The pool key is the relation name with "1" appended. The relation named FK_IEL_OEL
            // is stored under "FK_IEL_OEL1", and the presence check uses that same key.
            if ((false == oFKRelationships.ContainsKey("FK_IEL_OEL1"))) {
                Welririx.Core.Data.CRelation oRel = new Welririx.Core.Data.CRelation();
                oRel.Name = "FK_IEL_OEL";
                oRel.FromProdFamAndTable = "Core.Messaging.INBOXENTRYLOG";
                oRel.FromKey = "ORIGINATINGENTRYKEY";
                oRel.ToProdFamAndTable = "Core.Messaging.OUTBOXENTRYLOG";
                oRel.ToKey = "OUTBOXENTRYLOGKEY";
                // This relation's CommonID is "AssociatedInboxEntryLogs". The other two relations
                // use the names of this class's properties, ProcessingResult and Xml.
                oRel.CommonID = "AssociatedInboxEntryLogs";
                oFKRelationships.Add("FK_IEL_OEL1", oRel);
            }
            if ((false == oFKRelationships.ContainsKey("FK_PRES_IEL1"))) {
                Welririx.Core.Data.CRelation oRel = new Welririx.Core.Data.CRelation();
                oRel.Name = "FK_PRES_IEL";
                oRel.FromProdFamAndTable = "Core.Messaging.INBOXENTRYLOG";
                // PROCESSINGRESULT and C_XML both target MESSAGEDATAKEY of MessageDataStorage.
                // Their separate names, pool keys and CommonIDs keep the two relations apart.
                oRel.FromKey = "PROCESSINGRESULT";
                oRel.ToProdFamAndTable = "Core.Messaging.MessageDataStorage";
                oRel.ToKey = "MESSAGEDATAKEY";
                oRel.CommonID = "ProcessingResult";
                oFKRelationships.Add("FK_PRES_IEL1", oRel);
            }
            if ((false == oFKRelationships.ContainsKey("FK_MDS_IEL1"))) {
                Welririx.Core.Data.CRelation oRel = new Welririx.Core.Data.CRelation();
                oRel.Name = "FK_MDS_IEL";
                oRel.FromProdFamAndTable = "Core.Messaging.INBOXENTRYLOG";
                oRel.FromKey = "C_XML";
                oRel.ToProdFamAndTable = "Core.Messaging.MessageDataStorage";
                oRel.ToKey = "MESSAGEDATAKEY";
                oRel.CommonID = "Xml";
                oFKRelationships.Add("FK_MDS_IEL1", oRel);
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// Gets the <see cref="Welririx.Core.Data.SchemaTable"/> object that describes this class.
        /// This static method is required by the component-framework.
        /// </summary>
        /// <param name="oTable">
        /// The <see cref="Welririx.Core.Data.SchemaTable"/> instance to get.
        /// </param>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        public static Welririx.Core.Result GetSchemaTable(out Welririx.Core.Data.SchemaTable oTable) {
            // Builds the shared SchemaTable once and hands every caller the same instance, stored
            // in the static m_SchemaTable.
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            // The outer null test skips the lock once the table exists, so most calls take no lock
            // at all.
            if ((null == InboxEntryLogBase.m_SchemaTable)) {
                // Double check locking on shared m_SchemaTable property.
                lock (InboxEntryLogBase.m_SchemaTableSync) {
                    // The inner test runs under m_SchemaTableSync. It stops a thread that waited
                    // on the lock from building a second table after another thread already built
                    // one.
                    if ((null == InboxEntryLogBase.m_SchemaTable)) {
                        // oTable is filled here and published to m_SchemaTable only after all
                        // columns are added. The assignment after the lock then gives every
                        // caller, including this one, the published instance.
                        oTable = new Welririx.Core.Data.SchemaTable();
                        oTable.Name = "INBOXENTRYLOG";
                        oTable.Owner = "Core_Messaging";
                        oTable.CommonID = "InboxEntryLog";
                        oTable.ProductFamily = "Core.Messaging";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.Messaging.InboxEntryLog";
                        oTable.TableType = Welririx.Core.Data.TableType.Table;
                        // Columns are added in an order that differs from the data fields and
                        // GetColumnIndex: COMPLETEDPROCESSINGDATE comes before
                        // C_CREATED_DATE_TIME, and MODBY before C_ID. Each entry is keyed by
                        // column name, so lookups by name do not depend on this order.
                        Welririx.Core.Data.SchemaColumn oCol;
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "ADDBY";
                        oCol.CommonID = "AddedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        // Lengths are recorded as metadata only: 30 for ADDBY, IGNOREDBY,
                        // MESSAGEMODIFIEDBY, MODBY and REPROCESSEDBY, and 250 for NOUN, VERB and
                        // C_TENANT_ID. None of the setters in this class enforces them.
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDBY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "ADDDTTM";
                        oCol.CommonID = "AddedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        // ADDDTTM and C_CREATED_DATE_TIME carry the database expression GETDATE()
                        // as their default, while SetDefaultValues gives both fields
                        // DateTimeDefault in memory.
                        oCol.DefaultValue = "GETDATE()";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDDTTM", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "BEGINPROCESSINGDATE";
                        oCol.CommonID = "BeginProcessingDate";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("BEGINPROCESSINGDATE", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "COMPLETEDPROCESSINGDATE";
                        oCol.CommonID = "CompletedProcessingDate";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("COMPLETEDPROCESSINGDATE", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_CREATED_DATE_TIME";
                        oCol.CommonID = "CreatedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "GETDATE()";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("C_CREATED_DATE_TIME", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "IGNOREDBY";
                        oCol.CommonID = "IgnoredBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("IGNOREDBY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "IGNOREDDATE";
                        oCol.CommonID = "IgnoredDate";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("IGNOREDDATE", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "INBOXENTRYLOGKEY";
                        oCol.CommonID = "InboxEntryLogKey";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        // INBOXENTRYLOGKEY is the only column marked PRIMARY and the only one
                        // added to PrimaryKeyColl. This matches the single key column the
                        // constructors register.
                        oCol.Key = "PRIMARY";
                        oCol.RefTable = "ZEQ_INBOXENTRYLOG";
                        oTable.PrimaryKeyColl.Add("INBOXENTRYLOGKEY");
                        oTable.Columns.Add("INBOXENTRYLOGKEY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "MODBY";
                        oCol.CommonID = "LastModifiedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("MODBY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "MODDTTM";
                        oCol.CommonID = "LastModifiedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("MODDTTM", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_ID";
                        oCol.CommonID = "MessageId";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("C_ID", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "MESSAGEMODIFIEDBY";
                        oCol.CommonID = "MessageModifiedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("MESSAGEMODIFIEDBY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "MESSAGEMODIFIEDDATETIME";
                        oCol.CommonID = "MessageModifiedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("MESSAGEMODIFIEDDATETIME", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "NOUN";
                        oCol.CommonID = "Noun";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 250;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("NOUN", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "ORIGINATINGENTRYKEY";
                        oCol.CommonID = "OriginatingEntry";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        // Each of the three foreign-key columns defaults to "1", the same value
                        // their getters and setters store when no child is set.
                        oCol.DefaultValue = "1";
                        oCol.HasCheckConstraint = false;
                        // FKey, FKeyAsCommonID and FKeyColName repeat the link also described by
                        // the constructors' parent linkage and the FK_IEL_OEL relation. A change
                        // to the target table or column has to be made in all three places.
                        oCol.FKey = "Core.Messaging.OUTBOXENTRYLOG";
                        oCol.FKeyAsCommonID = "Core.Messaging.OutboxEntryLog";
                        oCol.FKeyColName = "OUTBOXENTRYLOGKEY";
                        oTable.Columns.Add("ORIGINATINGENTRYKEY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_MESSAGE_PRIORITY";
                        oCol.CommonID = "Priority";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        // Priority's schema default of "4", and the "0" defaults of
                        // C_WAS_PROCESSED and STATUS, match the values SetDefaultValues assigns.
                        oCol.DefaultValue = "4";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("C_MESSAGE_PRIORITY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_WAS_PROCESSED";
                        oCol.CommonID = "Processed";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "0";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("C_WAS_PROCESSED", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "PROCESSINGRESULT";
                        oCol.CommonID = "ProcessingResult";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "1";
                        oCol.HasCheckConstraint = false;
                        oCol.FKey = "Core.Messaging.MessageDataStorage";
                        oCol.FKeyAsCommonID = "Core.Messaging.MessageDataStorage";
                        oCol.FKeyColName = "MESSAGEDATAKEY";
                        oTable.Columns.Add("PROCESSINGRESULT", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "REPROCESSEDBY";
                        oCol.CommonID = "ReProcessedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("REPROCESSEDBY", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "REPROCESSEDDATE";
                        oCol.CommonID = "ReProcessedDate";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("REPROCESSEDDATE", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "STATUS";
                        oCol.CommonID = "Status";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "0";
                        // STATUS is the only column declared with a check constraint. The Status
                        // property turns 0 into a null flag but does not restrict other values.
                        oCol.HasCheckConstraint = true;
                        oTable.Columns.Add("STATUS", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_TENANT_ID";
                        oCol.CommonID = "TenantId";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 250;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("C_TENANT_ID", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "VERB";
                        oCol.CommonID = "Verb";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 250;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("VERB", oCol);
                        oCol = new Welririx.Core.Data.SchemaColumn();
                        oCol.Name = "C_XML";
                        oCol.CommonID = "Xml";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "1";
                        oCol.HasCheckConstraint = false;
                        oCol.FKey = "Core.Messaging.MessageDataStorage";
                        oCol.FKeyAsCommonID = "Core.Messaging.MessageDataStorage";
                        oCol.FKeyColName = "MESSAGEDATAKEY";
                        oTable.Columns.Add("C_XML", oCol);
                        // m_SchemaTable is assigned only after every column has been added to the
                        // table.
                        InboxEntryLogBase.m_SchemaTable = oTable;
                    }
                }
            }
            // Callers receive the shared instance, so any change a caller makes to it is seen by
            // every InboxEntryLog component.
            oTable = InboxEntryLogBase.m_SchemaTable;
            return functionReturnValue;
        }
        
        /// <summary>
        /// Gets the table name for the child component held by a foreign key relationship.
        /// </summary>
        /// <param name="sFKCommonID">
        /// The CommonId of the Foreign Key.
        /// </param>
        /// <returns>
        /// The <see cref="string"/> containing the name of the table for the child component.
        /// </returns>
        public static string GetTableNameOfChildCollection(string sFKCommonID) {
            // Maps the two collection property names to the table of their child components.
            // CompareTo is culture-sensitive and case-sensitive, any other name returns null, and
            // a null argument throws NullReferenceException.
            if ((0 == sFKCommonID.CompareTo("InboxHeaderLogs"))) {
                return "Core.Messaging.InboxHeaderLog";
            }
            if ((0 == sFKCommonID.CompareTo("AssociatedOutboxEntryLogs"))) {
                return "Core.Messaging.OutboxEntryLog";
            }
            return null;
        }
        
        /// <summary>
        /// Gets the <see cref="Welririx.Core.Data.SchemaTable"/> object that describes this class.
        /// </summary>
        /// <param name="oTable">
        /// The table.
        /// </param>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        protected override Welririx.Core.Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable) {
            // Instance-side entry point to the schema. It fetches the shared table from
            // GetSchemaTable and, only on success, passes it by reference to
            // AppendParentClassColumnsToSchema; a failed fetch is returned unchanged.
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            oTable = null;
            functionReturnValue = InboxEntryLogBase.GetSchemaTable(out oTable);
            if (functionReturnValue.IsSuccess) {
                functionReturnValue = this.AppendParentClassColumnsToSchema(ref oTable);
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// Sets the <see cref="object"/> value inside this <see cref="Welririx.Core.Business.Component"/> for the
        /// specified array of items.
        /// </summary>
        /// <param name="name">
        /// The name of the object to be set.
        /// </param>
        /// <param name="value">
        /// The value of the object to be set.
        /// </param>
        /// <returns>
        /// The <see cref="Welririx.Core.Result"/> of the operation.
        /// </returns>
        public override Welririx.Core.Result SetDataValue(string name, object value) {
            // Sets a column by name from an untyped value and returns a Result instead of throwing
            // on a type mismatch. Each case auto-loads, requires the exact boxed type of the
            // field, marks the column dirty and fires an event only on a change, then sets the
            // null flag from IsEmptyValue.
            Welririx.Core.Result functionReturnValue = Welririx.Core.Result.Success;
            // Names are upper-cased for the switch, but the original name is what reaches
            // CanAutoLoad and the error messages.
            switch (name.ToUpper()) {
                case "ADDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // The type test is exact, and the is operator is false for null.
                    // SetDataValue("ADDBY", null) therefore returns the invalid-value error rather
                    // than clearing the column.
                    if ((value is string)) {
                        // Unlike the typed properties, the value is stored as given even when it
                        // is empty, and only the null flag below records emptiness. The field can
                        // thus hold an empty string where a property setter would store
                        // StringDefault.
                        if (((string)(value) != this._inboxEntryLogBaseData.ADDBY)) {
                            this._inboxEntryLogBaseData.SetDirty("ADDBY");
                            this._inboxEntryLogBaseData.ADDBY = ((string)(value));
                            this.InternalOnPropertyChanged("ADDBY", this._inboxEntryLogBaseData.ADDBY);
                        }
                        // The null flag is updated on every accepted call, even when the value
                        // equals the stored one. Re-setting an unchanged value still brings the
                        // flag in line with IsEmptyValue.
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("ADDBY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else {
                        // The error carries code 28011 with Error severity and a message built
                        // from the name, the expected type name and the value as text. The
                        // component is left unchanged.
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "ADDDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.ADDDTTM)) {
                            this._inboxEntryLogBaseData.SetDirty("ADDDTTM");
                            this._inboxEntryLogBaseData.ADDDTTM = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("ADDDTTM", this._inboxEntryLogBaseData.ADDDTTM);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("ADDDTTM");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "BEGINPROCESSINGDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.BEGINPROCESSINGDATE)) {
                            this._inboxEntryLogBaseData.SetDirty("BEGINPROCESSINGDATE");
                            this._inboxEntryLogBaseData.BEGINPROCESSINGDATE = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("BEGINPROCESSINGDATE", this._inboxEntryLogBaseData.BEGINPROCESSINGDATE);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("BEGINPROCESSINGDATE");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("BEGINPROCESSINGDATE");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_CREATED_DATE_TIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.C_CREATED_DATE_TIME)) {
                            this._inboxEntryLogBaseData.SetDirty("C_CREATED_DATE_TIME");
                            this._inboxEntryLogBaseData.C_CREATED_DATE_TIME = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("C_CREATED_DATE_TIME", this._inboxEntryLogBaseData.C_CREATED_DATE_TIME);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_CREATED_DATE_TIME");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_CREATED_DATE_TIME");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // Boxed types must match exactly. SetDataValue("C_ID", 5) passes a boxed int,
                    // which is not long, so it returns the invalid-value error; the caller must
                    // pass 5L.
                    if ((value is long)) {
                        if (((long)(value) != this._inboxEntryLogBaseData.C_ID)) {
                            this._inboxEntryLogBaseData.SetDirty("C_ID");
                            this._inboxEntryLogBaseData.C_ID = ((long)(value));
                            this.InternalOnPropertyChanged("C_ID", this._inboxEntryLogBaseData.C_ID);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_ID");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_ID");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_MESSAGE_PRIORITY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // Priority likewise needs a boxed int, so a long or short value is rejected
                    // with the System.Int32 message.
                    if ((value is int)) {
                        if (((int)(value) != this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY)) {
                            this._inboxEntryLogBaseData.SetDirty("C_MESSAGE_PRIORITY");
                            this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY = ((int)(value));
                            this.InternalOnPropertyChanged("C_MESSAGE_PRIORITY", this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_MESSAGE_PRIORITY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int32",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_TENANT_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.C_TENANT_ID)) {
                            this._inboxEntryLogBaseData.SetDirty("C_TENANT_ID");
                            this._inboxEntryLogBaseData.C_TENANT_ID = ((string)(value));
                            this.InternalOnPropertyChanged("C_TENANT_ID", this._inboxEntryLogBaseData.C_TENANT_ID);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_TENANT_ID");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_TENANT_ID");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_WAS_PROCESSED":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is int)) {
                        if (((int)(value) != this._inboxEntryLogBaseData.C_WAS_PROCESSED)) {
                            this._inboxEntryLogBaseData.SetDirty("C_WAS_PROCESSED");
                            this._inboxEntryLogBaseData.C_WAS_PROCESSED = ((int)(value));
                            this.InternalOnPropertyChanged("C_WAS_PROCESSED", this._inboxEntryLogBaseData.C_WAS_PROCESSED);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_WAS_PROCESSED");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_WAS_PROCESSED");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int32",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "C_XML":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is long)) {
                        if (((long)(value) != this._inboxEntryLogBaseData.C_XML)) {
                            this._inboxEntryLogBaseData.SetDirty("C_XML");
                            this._inboxEntryLogBaseData.C_XML = ((long)(value));
                            this.InternalOnPropertyChanged("C_XML", this._inboxEntryLogBaseData.C_XML);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("C_XML");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("C_XML");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "COMPLETEDPROCESSINGDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE)) {
                            this._inboxEntryLogBaseData.SetDirty("COMPLETEDPROCESSINGDATE");
                            this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("COMPLETEDPROCESSINGDATE", this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("COMPLETEDPROCESSINGDATE");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("COMPLETEDPROCESSINGDATE");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "IGNOREDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.IGNOREDBY)) {
                            this._inboxEntryLogBaseData.SetDirty("IGNOREDBY");
                            this._inboxEntryLogBaseData.IGNOREDBY = ((string)(value));
                            this.InternalOnPropertyChanged("IGNOREDBY", this._inboxEntryLogBaseData.IGNOREDBY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("IGNOREDBY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("IGNOREDBY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "IGNOREDDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.IGNOREDDATE)) {
                            this._inboxEntryLogBaseData.SetDirty("IGNOREDDATE");
                            this._inboxEntryLogBaseData.IGNOREDDATE = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("IGNOREDDATE", this._inboxEntryLogBaseData.IGNOREDDATE);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("IGNOREDDATE");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("IGNOREDDATE");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                // The key case skips auto-loading and, on a change, clears IsValid and IsLoaded
                // and notifies the parent like the InboxEntryLogKey setter. Here the raw value is
                // stored before NotifyParent, and the null flag is set only afterwards.
                case "INBOXENTRYLOGKEY":
                    if ((value is long)) {
                        if (((long)(value) != this._inboxEntryLogBaseData.INBOXENTRYLOGKEY)) {
                            this._inboxEntryLogBaseData.SetDirty("INBOXENTRYLOGKEY");
                            this.IsValid = false;
                            this.IsLoaded = false;
                            this._inboxEntryLogBaseData.INBOXENTRYLOGKEY = ((long)(value));
                            this.NotifyParent();
                            this.InternalOnPropertyChanged("INBOXENTRYLOGKEY", this._inboxEntryLogBaseData.INBOXENTRYLOGKEY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("INBOXENTRYLOGKEY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "MESSAGEMODIFIEDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY)) {
                            this._inboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDBY");
                            this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY = ((string)(value));
                            this.InternalOnPropertyChanged("MESSAGEMODIFIEDBY", this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDBY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDBY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "MESSAGEMODIFIEDDATETIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME)) {
                            this._inboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDDATETIME");
                            this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("MESSAGEMODIFIEDDATETIME", this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDDATETIME");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDDATETIME");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "MODBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.MODBY)) {
                            this._inboxEntryLogBaseData.SetDirty("MODBY");
                            this._inboxEntryLogBaseData.MODBY = ((string)(value));
                            this.InternalOnPropertyChanged("MODBY", this._inboxEntryLogBaseData.MODBY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("MODBY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("MODBY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "MODDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.MODDTTM)) {
                            this._inboxEntryLogBaseData.SetDirty("MODDTTM");
                            this._inboxEntryLogBaseData.MODDTTM = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("MODDTTM", this._inboxEntryLogBaseData.MODDTTM);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("MODDTTM");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "NOUN":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.NOUN)) {
                            this._inboxEntryLogBaseData.SetDirty("NOUN");
                            this._inboxEntryLogBaseData.NOUN = ((string)(value));
                            this.InternalOnPropertyChanged("NOUN", this._inboxEntryLogBaseData.NOUN);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("NOUN");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("NOUN");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                // Setting ORIGINATINGENTRYKEY by name stores only the long key. It calls neither
                // SetChild nor RemoveChild the way the OriginatingEntry setter does, so any child
                // held for that role is not replaced here.
                case "ORIGINATINGENTRYKEY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is long)) {
                        if (((long)(value) != this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY)) {
                            this._inboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                            this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = ((long)(value));
                            this.InternalOnPropertyChanged("ORIGINATINGENTRYKEY", this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                // PROCESSINGRESULT and C_XML are raw-key cases in the same way. A value of 0 is
                // stored as 0 here, whereas the property setters turn a child keyed 0 into a
                // stored 1.
                case "PROCESSINGRESULT":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is long)) {
                        if (((long)(value) != this._inboxEntryLogBaseData.PROCESSINGRESULT)) {
                            this._inboxEntryLogBaseData.SetDirty("PROCESSINGRESULT");
                            this._inboxEntryLogBaseData.PROCESSINGRESULT = ((long)(value));
                            this.InternalOnPropertyChanged("PROCESSINGRESULT", this._inboxEntryLogBaseData.PROCESSINGRESULT);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("PROCESSINGRESULT");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "REPROCESSEDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.REPROCESSEDBY)) {
                            this._inboxEntryLogBaseData.SetDirty("REPROCESSEDBY");
                            this._inboxEntryLogBaseData.REPROCESSEDBY = ((string)(value));
                            this.InternalOnPropertyChanged("REPROCESSEDBY", this._inboxEntryLogBaseData.REPROCESSEDBY);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("REPROCESSEDBY");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("REPROCESSEDBY");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "REPROCESSEDDATE":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is System.DateTime)) {
                        if (((System.DateTime)(value) != this._inboxEntryLogBaseData.REPROCESSEDDATE)) {
                            this._inboxEntryLogBaseData.SetDirty("REPROCESSEDDATE");
                            this._inboxEntryLogBaseData.REPROCESSEDDATE = ((System.DateTime)(value));
                            this.InternalOnPropertyChanged("REPROCESSEDDATE", this._inboxEntryLogBaseData.REPROCESSEDDATE);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("REPROCESSEDDATE");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("REPROCESSEDDATE");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                case "STATUS":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    // STATUS accepts two value types. An InboundMessageStatus goes to SetProperty
                    // under the property name "Status", while a plain int is handled inline.
                    if ((value is Welririx.Core.Messaging.InboundMessageStatus)) {
                        this.SetProperty("Status", value);
                    }
                    else {
                        // The int path uses IsEmptyValue for the null flag and stores the int as
                        // given. It does not apply the Status property's rule that turns 0 into
                        // IntDefault.
                        if ((value is int)) {
                            if (((int)(value) != this._inboxEntryLogBaseData.STATUS)) {
                                this._inboxEntryLogBaseData.SetDirty("STATUS");
                                this._inboxEntryLogBaseData.STATUS = ((int)(value));
                                this.InternalOnPropertyChanged("STATUS", this._inboxEntryLogBaseData.STATUS);
                            }
                            if (IsEmptyValue(value)) {
                                this._inboxEntryLogBaseData.SetNull("STATUS");
                            }
                            else {
                                this._inboxEntryLogBaseData.SetNotNull("STATUS");
                            }
                        }
                        else {
                            // Any other type, a long included, is rejected, and the message
                            // reports System.Int32 as the expected type.
                            functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                                name,
                                                "System.Int32",
                                                System.Convert.ToString(value)}));
                        }
                    }
                    break;
                case "VERB":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    if ((value is string)) {
                        if (((string)(value) != this._inboxEntryLogBaseData.VERB)) {
                            this._inboxEntryLogBaseData.SetDirty("VERB");
                            this._inboxEntryLogBaseData.VERB = ((string)(value));
                            this.InternalOnPropertyChanged("VERB", this._inboxEntryLogBaseData.VERB);
                        }
                        if (IsEmptyValue(value)) {
                            this._inboxEntryLogBaseData.SetNull("VERB");
                        }
                        else {
                            this._inboxEntryLogBaseData.SetNotNull("VERB");
                        }
                    }
                    else {
                        functionReturnValue = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            System.Convert.ToString(value)}));
                    }
                    break;
                default:
                    // Names not listed here are left to the base class, whose Result is returned
                    // unchanged.
                    functionReturnValue = base.SetDataValue(name, value);
                    break;
            }
            return functionReturnValue;
        }
        
        /// <summary>
        /// Set the default values of the class.
        /// </summary>
        public override void SetDefaultValues() {
            // Resets each of the 24 fields of the data object. Most take the NullDefault value of
            // their type, C_MESSAGE_PRIORITY takes 4, and C_WAS_PROCESSED and STATUS take 0,
            // matching the schema defaults. Fields are assigned directly, so no dirty flag, null
            // flag or change event is set here.
            this._inboxEntryLogBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.BEGINPROCESSINGDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.C_CREATED_DATE_TIME = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.C_ID = Welririx.Core.Business.NullDefault.LongDefault;
            this._inboxEntryLogBaseData.C_MESSAGE_PRIORITY = 4;
            this._inboxEntryLogBaseData.C_TENANT_ID = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.C_WAS_PROCESSED = 0;
            this._inboxEntryLogBaseData.C_XML = Welririx.Core.Business.NullDefault.LongDefault;
            this._inboxEntryLogBaseData.COMPLETEDPROCESSINGDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.IGNOREDBY = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.IGNOREDDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.INBOXENTRYLOGKEY = Welririx.Core.Business.NullDefault.LongDefault;
            this._inboxEntryLogBaseData.MESSAGEMODIFIEDBY = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
            this._inboxEntryLogBaseData.NOUN = Welririx.Core.Business.NullDefault.StringDefault;
            // The foreign keys start at NullDefault.LongDefault, not the schema default of 1. Each
            // reference getter replaces that value with 1 the first time it is read.
            this._inboxEntryLogBaseData.ORIGINATINGENTRYKEY = Welririx.Core.Business.NullDefault.LongDefault;
            this._inboxEntryLogBaseData.PROCESSINGRESULT = Welririx.Core.Business.NullDefault.LongDefault;
            this._inboxEntryLogBaseData.REPROCESSEDBY = Welririx.Core.Business.NullDefault.StringDefault;
            this._inboxEntryLogBaseData.REPROCESSEDDATE = Welririx.Core.Business.NullDefault.DateTimeDefault;
            // STATUS starts at 0, the value the Status setter treats as empty.
            this._inboxEntryLogBaseData.STATUS = 0;
            this._inboxEntryLogBaseData.VERB = Welririx.Core.Business.NullDefault.StringDefault;
            // The base class's defaults are applied after this class's fields have been set.
            base.SetDefaultValues();
        }
        
        /// <summary>
        /// This object is used internally by the component-framework and is therefore not part of the API.
        /// </summary>
        private static object m_SchemaTableSync = new object();
    }
}

#pragma warning restore 1591
