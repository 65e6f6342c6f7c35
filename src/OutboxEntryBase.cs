namespace Welririx.Core.Messaging {
    using System;
    using Welririx.Core.Business;
    using Welririx.Core.Data;
    using System.Data.SqlTypes;
    using System.Runtime.Serialization;
    using System.Linq;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class OutboxEntryBase : Component, IOutboxEntryBase {
        protected static SchemaTable m_SchemaTable = null;

        static object m_SchemaTableSync = new object();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class OutboxEntryBaseData : ComponentData<OutboxEntryBaseData> {
            #region Data Members
            public string ADDBY;
            
            public System.DateTime ADDDTTM;
            
            public System.DateTime C_CREATED_DATE_TIME;
            
            public long C_ID;
            
            public int C_MESSAGE_PRIORITY;
            
            public string C_TENANT_ID;
            
            public int C_WAS_PROCESSED;
            
            public string C_XML;
            
            public string MODBY;
            
            public System.DateTime MODDTTM;
            
            #endregion

            public OutboxEntryBaseData() : 
                    base(10) {
            }

            #region Copy
            protected override void Copy(OutboxEntryBaseData from, OutboxEntryBaseData to) {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.C_CREATED_DATE_TIME = from.C_CREATED_DATE_TIME;
                to.C_ID = from.C_ID;
                to.C_MESSAGE_PRIORITY = from.C_MESSAGE_PRIORITY;
                to.C_TENANT_ID = from.C_TENANT_ID;
                to.C_WAS_PROCESSED = from.C_WAS_PROCESSED;
                to.C_XML = from.C_XML;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
            }
            #endregion

            #region IndexFunctions
            public override int GetColumnIndex(string name) {
                int index = -1;

                switch(name.ToUpper()) {
                    case "ADDBY":
                        index = 0;
                        break;
                    case "ADDDTTM":
                        index = 1;
                        break;
                    case "C_CREATED_DATE_TIME":
                        index = 2;
                        break;
                    case "C_ID":
                        index = 3;
                        break;
                    case "C_MESSAGE_PRIORITY":
                        index = 4;
                        break;
                    case "C_TENANT_ID":
                        index = 5;
                        break;
                    case "C_WAS_PROCESSED":
                        index = 6;
                        break;
                    case "C_XML":
                        index = 7;
                        break;
                    case "MODBY":
                        index = 8;
                        break;
                    case "MODDTTM":
                        index = 9;
                        break;
                }

                return index;
            }
            #endregion
        }

        private OutboxEntryBaseData _outboxEntryBaseData = new OutboxEntryBaseData();

        #region Constructors

        public OutboxEntryBase() {
            this.m_sTableName = "COR_OUTBOX_ENTRY";
            this.KeyColumns.Add(new DBRef(this.m_sTableName, "C_ID"));
            this.SetDefaultValues();
        }

        public OutboxEntryBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
                base(info, context) {
            this.m_sTableName = "COR_OUTBOX_ENTRY";
            this.KeyColumns.Add(new DBRef(this.m_sTableName, "C_ID"));
            this.SetDefaultValues();
        }
        #endregion

        #region properties

        public virtual System.DateTime CreatedDateTime {
            get {
                if (this.CanAutoLoad("C_CREATED_DATE_TIME")) {
                    this.LoadByKey();
                }
                return _outboxEntryBaseData.C_CREATED_DATE_TIME;
            }
            set {
                if (this.CanAutoLoad("C_CREATED_DATE_TIME")) {
                    this.LoadByKey();
                }
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_CREATED_DATE_TIME != value) {
                        _outboxEntryBaseData.SetDirty("C_CREATED_DATE_TIME");
                        isDataChanged = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_CREATED_DATE_TIME");
                        _outboxEntryBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_CREATED_DATE_TIME");
                        _outboxEntryBaseData.C_CREATED_DATE_TIME = value;
                    }
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_CREATED_DATE_TIME", _outboxEntryBaseData.C_CREATED_DATE_TIME);
                }
            }
        }
        
        public virtual long MessageId {
            get {
                return _outboxEntryBaseData.C_ID;
            }
            set {
                bool isMustReloadFlag = false;
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_ID != value) {
                        _outboxEntryBaseData.SetDirty("C_ID");
                        isDataChanged = true;
                        this.IsValid = false;
                        this.IsLoaded = false;
                        isMustReloadFlag = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_ID");
                        _outboxEntryBaseData.C_ID = NullDefault.LongDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_ID");
                        _outboxEntryBaseData.C_ID = value;
                    }
                }
                if (isMustReloadFlag) {
                    this.NotifyParent();
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_ID", _outboxEntryBaseData.C_ID);
                }
            }
        }
        
        public virtual IOutboxHeaderCollection OutboxHeaders {
            get {
                IComponent oChild;
                Result result = base.GetChild("Welririx.Core.Messaging.OutboxHeaderCollection", "OutboxHeaders", out oChild);
                if ((result[0].Code == 30)) {
                    ((IOutboxHeaderCollectionBase)(((IOutboxHeaderCollection)(oChild)))).OutboxEntry = _outboxEntryBaseData.C_ID;
                }
                return ((IOutboxHeaderCollection)(oChild));
            }
        }
        
        public virtual int Priority {
            get {
                if (this.CanAutoLoad("C_MESSAGE_PRIORITY")) {
                    this.LoadByKey();
                }
                return _outboxEntryBaseData.C_MESSAGE_PRIORITY;
            }
            set {
                if (this.CanAutoLoad("C_MESSAGE_PRIORITY")) {
                    this.LoadByKey();
                }
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_MESSAGE_PRIORITY != value) {
                        _outboxEntryBaseData.SetDirty("C_MESSAGE_PRIORITY");
                        isDataChanged = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_MESSAGE_PRIORITY");
                        _outboxEntryBaseData.C_MESSAGE_PRIORITY = NullDefault.IntDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                        _outboxEntryBaseData.C_MESSAGE_PRIORITY = value;
                    }
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_MESSAGE_PRIORITY", _outboxEntryBaseData.C_MESSAGE_PRIORITY);
                }
            }
        }
        
        public virtual int Processed {
            get {
                if (this.CanAutoLoad("C_WAS_PROCESSED")) {
                    this.LoadByKey();
                }
                return _outboxEntryBaseData.C_WAS_PROCESSED;
            }
            set {
                if (this.CanAutoLoad("C_WAS_PROCESSED")) {
                    this.LoadByKey();
                }
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_WAS_PROCESSED != value) {
                        _outboxEntryBaseData.SetDirty("C_WAS_PROCESSED");
                        isDataChanged = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_WAS_PROCESSED");
                        _outboxEntryBaseData.C_WAS_PROCESSED = NullDefault.IntDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_WAS_PROCESSED");
                        _outboxEntryBaseData.C_WAS_PROCESSED = value;
                    }
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_WAS_PROCESSED", _outboxEntryBaseData.C_WAS_PROCESSED);
                }
            }
        }
        
        public virtual string TenantId {
            get {
                if (this.CanAutoLoad("C_TENANT_ID")) {
                    this.LoadByKey();
                }
                return _outboxEntryBaseData.C_TENANT_ID;
            }
            set {
                if (this.CanAutoLoad("C_TENANT_ID")) {
                    this.LoadByKey();
                }
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_TENANT_ID != value) {
                        _outboxEntryBaseData.SetDirty("C_TENANT_ID");
                        isDataChanged = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_TENANT_ID");
                        _outboxEntryBaseData.C_TENANT_ID = NullDefault.StringDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_TENANT_ID");
                        _outboxEntryBaseData.C_TENANT_ID = value;
                    }
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_TENANT_ID", _outboxEntryBaseData.C_TENANT_ID);
                }
            }
        }
        
        public virtual string Xml {
            get {
                if (this.CanAutoLoad("C_XML")) {
                    this.LoadByKey();
                }
                return _outboxEntryBaseData.C_XML;
            }
            set {
                if (this.CanAutoLoad("C_XML")) {
                    this.LoadByKey();
                }
                bool isDataChanged = false;
                {
                    if (_outboxEntryBaseData.C_XML != value) {
                        _outboxEntryBaseData.SetDirty("C_XML");
                        isDataChanged = true;
                    }
                    if (IsEmptyValue(value)) {
                        _outboxEntryBaseData.SetNull("C_XML");
                        _outboxEntryBaseData.C_XML = NullDefault.StringDefault;
                    }
                    else {
                        _outboxEntryBaseData.SetNotNull("C_XML");
                        _outboxEntryBaseData.C_XML = value;
                    }
                }
                if (isDataChanged) {
                    this.InternalOnPropertyChanged("C_XML", _outboxEntryBaseData.C_XML);
                }
            }
        }
        
        public override string SystemLicense {
            get {
                return "Messaging";
            }
        }

        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Internal)]
        public override IComponentData UnderlyingDataStore {
            get {
                return _outboxEntryBaseData;
            }
        }
        #endregion

        #region Methods

        protected override Result CheckAllRequired() {
            Result foBusinessRulesReturn = Result.Success;
            foBusinessRulesReturn = base.CheckAllRequired();
            if ((this.IsNull("C_ID") && (this.ComponentStatus != Welririx.Core.Data.ComponentProcessStatus.CORComponentPseudo))) {
                foBusinessRulesReturn = foBusinessRulesReturn.Add(new Result(849101801245362, ResultSeverity.Error, this.LoadLocalString("Component_ErrorRequired", new string[] {
                                "MessageId",
                                "OutboxEntry"})));
            }
            return foBusinessRulesReturn;
        }
        
        protected override Result CheckChildrenInDatabase() {
            Result foBusinessRulesReturn = Result.Success;
            foBusinessRulesReturn = base.CheckChildrenInDatabase();
            return foBusinessRulesReturn;
        }
        
        public override object GetDataValue(string name) {
            object result = null;
            switch (name.ToUpper()) {
                case "ADDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.ADDBY;
                    break;
                case "ADDDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.ADDDTTM;
                    break;
                case "C_CREATED_DATE_TIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.C_CREATED_DATE_TIME;
                    break;
                case "C_ID":
                    result = _outboxEntryBaseData.C_ID;
                    break;
                case "C_MESSAGE_PRIORITY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.C_MESSAGE_PRIORITY;
                    break;
                case "C_TENANT_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.C_TENANT_ID;
                    break;
                case "C_WAS_PROCESSED":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.C_WAS_PROCESSED;
                    break;
                case "C_XML":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.C_XML;
                    break;
                case "MODBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.MODBY;
                    break;
                case "MODDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    result = _outboxEntryBaseData.MODDTTM;
                    break;
                default:
                    result = base.GetDataValue(name);
                    break;
            }
            return result;
        }
        
        public static Result GetFKRelationships(ref RelationPool oFKRelationships) {
            Result result = Result.Success;
            return result;
        }
        
        public static Result GetSchemaTable(out SchemaTable oTable) {
            Result result = Result.Success;
            if ((m_SchemaTable == null)) {
                lock (m_SchemaTableSync) {
                    if ((m_SchemaTable == null)) {
                        oTable = new SchemaTable();
                        oTable.Name = "COR_OUTBOX_ENTRY";
                        oTable.Owner = "Core_Messaging";
                        oTable.CommonID = "OutboxEntry";
                        oTable.ProductFamily = "Core.Messaging";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.Messaging.OutboxEntry";
                        oTable.TableType = TableType.Table;
                        SchemaColumn col;
                        col = new SchemaColumn();
                        col.Name = "ADDBY";
                        col.CommonID = "AddedBy";
                        col.DataType = "V";
                        col.ParentObject = oTable;
                        col.Length = 30;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDBY", col);
                        col = new SchemaColumn();
                        col.Name = "ADDDTTM";
                        col.CommonID = "AddedDateTime";
                        col.DataType = "T";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "GETDATE()";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDDTTM", col);
                        col = new SchemaColumn();
                        col.Name = "C_CREATED_DATE_TIME";
                        col.CommonID = "CreatedDateTime";
                        col.DataType = "T";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "GETDATE()";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("C_CREATED_DATE_TIME", col);
                        col = new SchemaColumn();
                        col.Name = "MODBY";
                        col.CommonID = "LastModifiedBy";
                        col.DataType = "V";
                        col.ParentObject = oTable;
                        col.Length = 30;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("MODBY", col);
                        col = new SchemaColumn();
                        col.Name = "MODDTTM";
                        col.CommonID = "LastModifiedDateTime";
                        col.DataType = "T";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("MODDTTM", col);
                        col = new SchemaColumn();
                        col.Name = "C_ID";
                        col.CommonID = "MessageId";
                        col.DataType = "G";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "1";
                        col.HasCheckConstraint = false;
                        col.Key = "PRIMARY";
                        col.RefTable = "ZEQ_COR_OUTBOX_ENTRY";
                        oTable.PrimaryKeyColl.Add("C_ID");
                        oTable.Columns.Add("C_ID", col);
                        col = new SchemaColumn();
                        col.Name = "C_MESSAGE_PRIORITY";
                        col.CommonID = "Priority";
                        col.DataType = "I";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "1";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("C_MESSAGE_PRIORITY", col);
                        col = new SchemaColumn();
                        col.Name = "C_WAS_PROCESSED";
                        col.CommonID = "Processed";
                        col.DataType = "I";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = "1";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("C_WAS_PROCESSED", col);
                        col = new SchemaColumn();
                        col.Name = "C_TENANT_ID";
                        col.CommonID = "TenantId";
                        col.DataType = "V";
                        col.ParentObject = oTable;
                        col.Length = 250;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = " ";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("C_TENANT_ID", col);
                        col = new SchemaColumn();
                        col.Name = "C_XML";
                        col.CommonID = "Xml";
                        col.DataType = "N";
                        col.ParentObject = oTable;
                        col.Length = 0;
                        col.UseSearchOrder = 0;
                        col.ShowSearchOrder = 0;
                        col.DefaultValue = " ";
                        col.HasCheckConstraint = false;
                        oTable.Columns.Add("C_XML", col);
                        m_SchemaTable = oTable;
                    } //end if -- m_SchemaTable == null -- Double-Checked Lock
                } //end SyncLock
            } //end if -- m_SchemaTable == null
            oTable = m_SchemaTable;
            return result;
        }
        
        public static string GetTableNameOfChildCollection(string sFKCommonID) {
            if ((sFKCommonID.CompareTo("OutboxHeaders") == 0)) {
                return "Core.Messaging.OutboxHeader";
            }
            return null;
        }
        
        protected override Result GetTheSchemaTable(out SchemaTable oTable) {
            Result result = Result.Success;
            oTable = null;
            result = GetSchemaTable(out oTable);
            if (result.IsSuccess) {
                result = base.AppendParentClassColumnsToSchema(ref oTable);
            }
            return result;
        }
        
        public override Result SetDataValue(string name, object value) {
            Result result = Result.Success;
            switch (name.ToUpper()) {
                case "ADDBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        string val = value as string;
                        if ((val != null)) {
                            if ((val != _outboxEntryBaseData.ADDBY)) {
                                _outboxEntryBaseData.SetDirty("ADDBY");
                                _outboxEntryBaseData.ADDBY = val;
                                this.InternalOnPropertyChanged("ADDBY", _outboxEntryBaseData.ADDBY);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("ADDBY");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("ADDBY");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "ADDDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        if ((value is System.DateTime)) {
                            System.DateTime val = ((System.DateTime)(value));
                            if ((val != _outboxEntryBaseData.ADDDTTM)) {
                                _outboxEntryBaseData.SetDirty("ADDDTTM");
                                _outboxEntryBaseData.ADDDTTM = val;
                                this.InternalOnPropertyChanged("ADDDTTM", _outboxEntryBaseData.ADDDTTM);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("ADDDTTM");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("ADDDTTM");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_CREATED_DATE_TIME":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        if ((value is System.DateTime)) {
                            System.DateTime val = ((System.DateTime)(value));
                            if ((val != _outboxEntryBaseData.C_CREATED_DATE_TIME)) {
                                _outboxEntryBaseData.SetDirty("C_CREATED_DATE_TIME");
                                _outboxEntryBaseData.C_CREATED_DATE_TIME = val;
                                this.InternalOnPropertyChanged("C_CREATED_DATE_TIME", _outboxEntryBaseData.C_CREATED_DATE_TIME);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_CREATED_DATE_TIME");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_CREATED_DATE_TIME");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_ID":
                    {
                        if ((value is long)) {
                            long val = ((long)(value));
                            if ((val != _outboxEntryBaseData.C_ID)) {
                                _outboxEntryBaseData.SetDirty("C_ID");
                                this.IsValid = false;
                                this.IsLoaded = false;
                                _outboxEntryBaseData.C_ID = val;
                                this.NotifyParent();
                                this.InternalOnPropertyChanged("C_ID", _outboxEntryBaseData.C_ID);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_ID");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_ID");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int64",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_MESSAGE_PRIORITY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        if ((value is int)) {
                            int val = ((int)(value));
                            if ((val != _outboxEntryBaseData.C_MESSAGE_PRIORITY)) {
                                _outboxEntryBaseData.SetDirty("C_MESSAGE_PRIORITY");
                                _outboxEntryBaseData.C_MESSAGE_PRIORITY = val;
                                this.InternalOnPropertyChanged("C_MESSAGE_PRIORITY", _outboxEntryBaseData.C_MESSAGE_PRIORITY);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_MESSAGE_PRIORITY");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int32",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_TENANT_ID":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        string val = value as string;
                        if ((val != null)) {
                            if ((val != _outboxEntryBaseData.C_TENANT_ID)) {
                                _outboxEntryBaseData.SetDirty("C_TENANT_ID");
                                _outboxEntryBaseData.C_TENANT_ID = val;
                                this.InternalOnPropertyChanged("C_TENANT_ID", _outboxEntryBaseData.C_TENANT_ID);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_TENANT_ID");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_TENANT_ID");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_WAS_PROCESSED":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        if ((value is int)) {
                            int val = ((int)(value));
                            if ((val != _outboxEntryBaseData.C_WAS_PROCESSED)) {
                                _outboxEntryBaseData.SetDirty("C_WAS_PROCESSED");
                                _outboxEntryBaseData.C_WAS_PROCESSED = val;
                                this.InternalOnPropertyChanged("C_WAS_PROCESSED", _outboxEntryBaseData.C_WAS_PROCESSED);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_WAS_PROCESSED");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_WAS_PROCESSED");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.Int32",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "C_XML":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        string val = value as string;
                        if ((val != null)) {
                            if ((val != _outboxEntryBaseData.C_XML)) {
                                _outboxEntryBaseData.SetDirty("C_XML");
                                _outboxEntryBaseData.C_XML = val;
                                this.InternalOnPropertyChanged("C_XML", _outboxEntryBaseData.C_XML);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("C_XML");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("C_XML");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "MODBY":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        string val = value as string;
                        if ((val != null)) {
                            if ((val != _outboxEntryBaseData.MODBY)) {
                                _outboxEntryBaseData.SetDirty("MODBY");
                                _outboxEntryBaseData.MODBY = val;
                                this.InternalOnPropertyChanged("MODBY", _outboxEntryBaseData.MODBY);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("MODBY");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("MODBY");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.String",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                case "MODDTTM":
                    if (this.CanAutoLoad(name)) {
                        this.LoadByKey();
                    }
                    {
                        if ((value is System.DateTime)) {
                            System.DateTime val = ((System.DateTime)(value));
                            if ((val != _outboxEntryBaseData.MODDTTM)) {
                                _outboxEntryBaseData.SetDirty("MODDTTM");
                                _outboxEntryBaseData.MODDTTM = val;
                                this.InternalOnPropertyChanged("MODDTTM", _outboxEntryBaseData.MODDTTM);
                            }
                            if (IsEmptyValue(value)) {
                                _outboxEntryBaseData.SetNull("MODDTTM");
                            }
                            else {
                                _outboxEntryBaseData.SetNotNull("MODDTTM");
                            }
                        }
                        else {
                            result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[] {
                                            name,
                                            "System.DateTime",
                                            Convert.ToString(value)}));
                        }
                        break;
                    }
                default:
                    result = base.SetDataValue(name, value);
                    break;
            }
            return result;
        }
        
        public override void SetDefaultValues() {
            _outboxEntryBaseData.ADDBY = NullDefault.StringDefault;
            _outboxEntryBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _outboxEntryBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
            _outboxEntryBaseData.C_ID = 1;
            _outboxEntryBaseData.C_MESSAGE_PRIORITY = 1;
            _outboxEntryBaseData.C_TENANT_ID = " ";
            _outboxEntryBaseData.C_WAS_PROCESSED = 1;
            _outboxEntryBaseData.C_XML = " ";
            _outboxEntryBaseData.MODBY = NullDefault.StringDefault;
            _outboxEntryBaseData.MODDTTM = NullDefault.DateTimeDefault;
            base.SetDefaultValues();
        }
        #endregion
    }
}
