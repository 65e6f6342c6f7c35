namespace Welririx.Core.Messaging
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Welririx.Core;
    using Welririx.Core.Attributes;
    using Welririx.Core.Business;
    using Welririx.Core.Data;

    /// <summary>
    /// Component created as a Principal Table to represent a OutboxEntryQueue
    /// </summary>
    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class OutboxEntryQueueBase : Component, IOutboxEntryQueueBase
    {
        /// <summary>
        /// class representing the underlying COMPONENT data
        /// </summary>
        [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class OutboxEntryQueueBaseData : ComponentData<OutboxEntryQueueBaseData>
        {
            /// <summary>
            /// Public Data
            /// </summary>
            public string ADDBY;

            /// <summary>
            /// Public Data
            /// </summary>
            public System.DateTime ADDDTTM;

            /// <summary>
            /// Public Data
            /// </summary>
            public string MODBY;

            /// <summary>
            /// Public Data
            /// </summary>
            public System.DateTime MODDTTM;

            /// <summary>
            /// Public Data
            /// </summary>
            public string MONIKER;

            /// <summary>
            /// Public Data
            /// </summary>
            public int MSGTRIGGER;

            /// <summary>
            /// Public Data
            /// </summary>
            public long OUTBOXENTRYLOGKEY;

            /// <summary>
            /// Public Data
            /// </summary>
            public long QUEUEID;


            /// <summary>
            /// Constructor - init specific values
            /// </summary>
            public OutboxEntryQueueBaseData() : base(8)
            {
            }

            /// <summary>
            /// GetColumnIndex - helps to optimize the speed to get the value based on the column name.
            /// </summary>
            /// <returns>ordinal position of the column</returns>
            public override int GetColumnIndex(string name)
            {
                int index = -1;
                switch (name.ToUpper())
                {
                    case "ADDBY": // AddedBy
                        index = 0;
                        break;

                    case "ADDDTTM": // AddedDateTime
                        index = 1;
                        break;

                    case "MODBY": // LastModifiedBy
                        index = 2;
                        break;

                    case "MODDTTM": // LastModifiedDateTime
                        index = 3;
                        break;

                    case "MONIKER": // Moniker
                        index = 4;
                        break;

                    case "MSGTRIGGER": // MessageTrigger
                        index = 5;
                        break;

                    case "OUTBOXENTRYLOGKEY": // OutboxEntryLog
                        index = 6;
                        break;

                    case "QUEUEID": // QueueID
                        index = 7;
                        break;
                    }

                return index;
            }

            /// <summary>
            /// Copy this instance of OutboxEntryQueueBaseData to another one
            /// </summary>
            protected override void Copy(OutboxEntryQueueBaseData from, OutboxEntryQueueBaseData to)
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.MONIKER = from.MONIKER;
                to.MSGTRIGGER = from.MSGTRIGGER;
                to.OUTBOXENTRYLOGKEY = from.OUTBOXENTRYLOGKEY;
                to.QUEUEID = from.QUEUEID;
            }
        } // end of public class OutboxEntryQueueBaseData

        private static object m_SchemaTableSync = new object();

        /// <summary>
        /// schema table defininition
        /// </summary>
        protected static SchemaTable m_SchemaTable;

        private OutboxEntryQueueBaseData _outboxEntryQueueBaseData = new OutboxEntryQueueBaseData();

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public OutboxEntryQueueBase() 
        {
            m_sTableName = "OUTBOXENTRYQUEUE";
            KeyColumns.Add(new DBRef(m_sTableName, "QUEUEID"));
            SetDefaultValues();
        }

        /// <summary>
        /// Standard Constructor
        /// </summary>
        public OutboxEntryQueueBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            m_sTableName = "OUTBOXENTRYQUEUE";
            KeyColumns.Add(new DBRef(m_sTableName, "QUEUEID"));
            SetDefaultValues();
        }


        /// <summary>
        /// Trigger of the message.
        /// </summary>
        public virtual MessageTrigger MessageTrigger 
        {
            get
            {
                if (CanAutoLoad("MSGTRIGGER"))
                {
                    LoadByKey();
                }

                return (MessageTrigger)_outboxEntryQueueBaseData.MSGTRIGGER;
            }

            set
            {
                bool changed = false;

                if (CanAutoLoad("MSGTRIGGER"))
                {
                    LoadByKey();
                }

                if ((int)_outboxEntryQueueBaseData.MSGTRIGGER != (int)value)
                {
                    _outboxEntryQueueBaseData.SetDirty("MSGTRIGGER");
                    changed = true;
                }

                if (value == default(MessageTrigger))
                {
                    _outboxEntryQueueBaseData.SetNull("MSGTRIGGER");
                    _outboxEntryQueueBaseData.MSGTRIGGER = NullDefault.IntDefault;
                }
                else
                {
                    _outboxEntryQueueBaseData.SetNotNull("MSGTRIGGER");
                    _outboxEntryQueueBaseData.MSGTRIGGER = (int)value;
                }

                if (changed)
                    InternalOnPropertyChanged("MSGTRIGGER", _outboxEntryQueueBaseData.MSGTRIGGER);
            } // end of set
        } // end of public virtual MessageTrigger MessageTrigger

        /// <summary>
        /// Identifier that enables a message to be sent or received
        /// </summary>
        public virtual string Moniker 
        {
            get
            {
                if (CanAutoLoad("MONIKER"))
                {
                    LoadByKey();
                }

                return _outboxEntryQueueBaseData.MONIKER;
            }

            set
            {
                if (CanAutoLoad("MONIKER"))
                {
                    LoadByKey();
                }

                bool changed = false;

                if (_outboxEntryQueueBaseData.MONIKER != value)
                {
                    _outboxEntryQueueBaseData.SetDirty("MONIKER");
                    changed = true;
                }

                if (IsEmptyValue(value))
                {
                    _outboxEntryQueueBaseData.SetNull("MONIKER");
                    _outboxEntryQueueBaseData.MONIKER = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryQueueBaseData.SetNotNull("MONIKER");
                    _outboxEntryQueueBaseData.MONIKER = value;
                }

                if (changed)
                    InternalOnPropertyChanged("MONIKER", _outboxEntryQueueBaseData.MONIKER);
            } // end of set
        } // end of public virtual string Moniker

        /// <summary>
        /// Log entry to which the document relates
        /// </summary>
        public virtual IOutboxEntryLog OutboxEntryLog 
        {
            get
            {
                if (CanAutoLoad("OUTBOXENTRYLOGKEY"))
                    LoadByKey();

                Result result = null;
                IComponent oOutboxEntryLog = null;

                if (_outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY == NullDefault.LongDefault)
                {
                    _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = 1; // must be at least 1 to load the null rec!
                    _outboxEntryQueueBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                }

                result = GetChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog", ref oOutboxEntryLog, true);
                if (result[0].Code == 30)
                    ((IOutboxEntryLogBase)(IOutboxEntryLog)oOutboxEntryLog).OutboxEntryLogKey = _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY;
                else if (oOutboxEntryLog != null)
                {
                    _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = ((IOutboxEntryLogBase)(IOutboxEntryLog)oOutboxEntryLog).OutboxEntryLogKey;
                    InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY);
                }

                return (IOutboxEntryLog)oOutboxEntryLog;
            }

            set
            {
                if (CanAutoLoad("OUTBOXENTRYLOGKEY"))
                    LoadByKey();

                bool changed = false;

                if ((value == null && _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY != NullDefault.LongDefault) ||
                    (value != null && _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY != ((IOutboxEntryLogBase)value).OutboxEntryLogKey))
                {
                    _outboxEntryQueueBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                    changed = true;
                }
                if (value == null || ((IOutboxEntryLogBase)value).OutboxEntryLogKey == 0)
                {
                    RemoveChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog");
                    _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = 1; // must be at least 1 to load the null rec!
                }
                else
                {
                    SetChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog", (IComponent)value);
                    _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = ((IOutboxEntryLogBase)value).OutboxEntryLogKey;
                }

                _outboxEntryQueueBaseData.SetNotNull("OUTBOXENTRYLOGKEY");

                if (changed)
                    InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY);
            } // end of set
        } // end of public virtual IOutboxEntryLog OutboxEntryLog

        /// <summary>
        /// Collection of OutboxEntryQueueKey for this OutboxEntryQueue
        /// </summary>
        public virtual IOutboxEntryQueueKeyCollection OutboxEntryQueueKeys 
        {
            get
            {
                IComponent oOutboxEntryQueueKeyCollection;
                Result result = GetChild("Welririx.Core.Messaging.OutboxEntryQueueKeyCollection", "OutboxEntryQueueKeys", out oOutboxEntryQueueKeyCollection);

                if (result[0].Code == 30)
                    ((IOutboxEntryQueueKeyCollectionBase)(IOutboxEntryQueueKeyCollection)oOutboxEntryQueueKeyCollection).OutboxEntryQueue = _outboxEntryQueueBaseData.QUEUEID;

                return (IOutboxEntryQueueKeyCollection)oOutboxEntryQueueKeyCollection;
            }
        }

        /// <summary>
        /// Identifier
        /// </summary>
        public virtual long QueueID 
        {
            get
            {
                return _outboxEntryQueueBaseData.QUEUEID;
            }

            set
            {
                bool changed = false;
                bool changedkey = false;

                if (_outboxEntryQueueBaseData.QUEUEID != value)
                {
                    _outboxEntryQueueBaseData.SetDirty("QUEUEID");
                    changedkey = true;
                    IsValid = false;
                    IsLoaded = false;
                    changed = true;
                }

                if (IsEmptyValue(value))
                {
                    _outboxEntryQueueBaseData.SetNull("QUEUEID");
                    _outboxEntryQueueBaseData.QUEUEID = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryQueueBaseData.SetNotNull("QUEUEID");
                    _outboxEntryQueueBaseData.QUEUEID = value;
                }
                if (changed)
                    NotifyParent();

                if (changedkey)
                    InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueBaseData.QUEUEID);
            } // end of set
        } // end of public virtual long QueueID

        /// <summary>
        /// License which controls access to this object
        /// </summary>
        public override string SystemLicense 
        {
            get 
            {
                return "Messaging";
            }
        } // end of public override string SystemLicense

        /// <summary>
        /// Returns the data large internal class.
        /// WARNING:  Do not use this object as this could corrupt the current component.
        /// </summary>
        [ClientVisibility(ClientVisibility.VisibilityLevel.Blocked)]
        public override IComponentData UnderlyingDataStore 
        {
            get
            {
                return _outboxEntryQueueBaseData;
            }
        }

        /// <summary>
        /// Check that all Required Columns are Populated
        /// </summary>
        protected override Result CheckAllRequired() 
        {
            Result result = Result.Success;
            Result childResult = Result.Success;

            result = base.CheckAllRequired();
            if (OutboxEntryLog != null)
                childResult = ((IComponent)OutboxEntryLog).CheckRequiredIDs();

            if (((IComponent)OutboxEntryLog).IsNullRec || IsNull("OUTBOXENTRYLOGKEY") || !childResult.IsSuccess)
            {
                result = result.Add(childResult);
                result = result.Add(new Result(849103451059118L, ResultSeverity.Warning, LoadLocalString("Component_ErrorRequired", new[] { "OutboxEntryLog", "OutboxEntryQueue" })));
            }

            if (IsNull("QUEUEID") && ComponentStatus != ComponentProcessStatus.Insert)
                result = result.Add(new Result(849103451059119L, ResultSeverity.Warning, LoadLocalString("Component_ErrorRequired", new[] { "QueueID", "OutboxEntryQueue" })));

            return result;
        } // end of protected override Result CheckAllRequired()

        /// <summary>
        /// Validate Children are In Database
        /// </summary>
        protected override Result CheckChildrenInDatabase() 
        {
            Result result = Result.Success;
            Result childResult = Result.Success;

            result = base.CheckChildrenInDatabase();
            if (OutboxEntryLog != null)
            {
                childResult = ((IComponent)OutboxEntryLog).CheckInDatabase();
                if (!childResult.IsSuccess)
                {
                    result = result.Add(new Result(849103451059120L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidRecord", new[] { "OutboxEntryLog" })));
                    result = result.Add(childResult);
                }
                else if (IsDirty("OUTBOXENTRYLOGKEY") && !((IComponent)OutboxEntryLog).IsEffective && ((IReadOnlyComponent)OutboxEntryLog).IsLoaded)
                {
                    result = result.Add(new Result(2029L, ResultSeverity.Warning, LoadLocalString("Component_ErrorNotEffective", new[] { "OutboxEntryLog" })));
                }
                else
                    OutboxEntryLog = OutboxEntryLog;
            }

            return result;
        } // end of protected override Result CheckChildrenInDatabase()

        /// <summary>
        /// GetDataValue - get the value based on the column name.
        /// </summary>
        /// <returns>Object assigned to the column</returns>
        public override object GetDataValue(string name)
        {
            object valueToGet = null;

            switch (name.ToUpper())
            {
                case "ADDBY": // AddedBy
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.ADDBY;
                    break;

                case "ADDDTTM": // AddedDateTime
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.ADDDTTM;
                    break;

                case "MODBY": // LastModifiedBy
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.MODBY;
                    break;

                case "MODDTTM": // LastModifiedDateTime
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.MODDTTM;
                    break;

                case "MONIKER": // Moniker
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.MONIKER;
                    break;

                case "MSGTRIGGER": // MessageTrigger
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.MSGTRIGGER;
                    break;

                case "OUTBOXENTRYLOGKEY": // OutboxEntryLog
                    if (CanAutoLoad(name))
                        LoadByKey();
                    valueToGet = _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY;
                    break;

                case "QUEUEID": // QueueID
                    valueToGet = _outboxEntryQueueBaseData.QUEUEID;
                    break;

                default:
                    valueToGet = base.GetDataValue(name);
                    break;
            }

            return valueToGet;
        }

        /// <summary>
        /// Static method to retrieve all Related Foreign Keys for this component.<br>
        /// </summary>
        public static Result GetFKRelationships(ref RelationPool oFKRelationships)
        {
            Result result = Result.Success;

            if (!oFKRelationships.ContainsKey("FK_OEQ_OEL1"))
            {
                CRelation obj2 = new CRelation();
                obj2.Name = "FK_OEQ_OEL";
                obj2.FromProdFamAndTable = "Core.Messaging.OUTBOXENTRYQUEUE";
                obj2.FromKey = "OUTBOXENTRYLOGKEY";
                obj2.ToProdFamAndTable = "Core.Messaging.OUTBOXENTRYLOG";
                obj2.ToKey = "OUTBOXENTRYLOGKEY";
                obj2.CommonID = "OutboxEntryQueues";
                oFKRelationships.Add("FK_OEQ_OEL1", obj2);
            }

            return result;
        }

        /// <summary>
        /// Method to retrieve the SchemaTable for this component.
        /// </summary>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            // This function was optimized to make sure the schema table is only instantiated once
            Result result = Result.Success;
            if (m_SchemaTable == null)
            {
                lock (m_SchemaTableSync)
                {
                    if (m_SchemaTable == null)
                    {
                        oTable = new SchemaTable();
                        oTable.Name = "OUTBOXENTRYQUEUE";
                        oTable.Owner = "Core_Messaging";
                        oTable.CommonID = "OutboxEntryQueue";
                        oTable.ProductFamily = "Core.Messaging";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.Messaging.OutboxEntryQueue";
                        oTable.TableType = Welririx.Core.Data.TableType.Principal;

                        SchemaColumn oCol;

                        oCol = new SchemaColumn();
                        oCol.Name = "ADDBY";
                        oCol.CommonID = "AddedBy";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 30;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDBY", oCol);

                        oCol = new SchemaColumn();
                        oCol.Name = "ADDDTTM";
                        oCol.CommonID = "AddedDateTime";
                        oCol.DataType = "T";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "GETDATE()";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("ADDDTTM", oCol);

                        oCol = new SchemaColumn();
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

                        oCol = new SchemaColumn();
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

                        oCol = new SchemaColumn();
                        oCol.Name = "MSGTRIGGER";
                        oCol.CommonID = "MessageTrigger";
                        oCol.DataType = "I";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "0";
                        oCol.HasCheckConstraint = true;
                        oTable.Columns.Add("MSGTRIGGER", oCol);

                        oCol = new SchemaColumn();
                        oCol.Name = "MONIKER";
                        oCol.CommonID = "Moniker";
                        oCol.DataType = "V";
                        oCol.ParentObject = oTable;
                        oCol.Length = 150;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oTable.Columns.Add("MONIKER", oCol);

                        oCol = new SchemaColumn();
                        oCol.Name = "OUTBOXENTRYLOGKEY";
                        oCol.CommonID = "OutboxEntryLog";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "1";
                        oCol.HasCheckConstraint = false;
                        oCol.FKey = "Core.Messaging.OUTBOXENTRYLOG";
                        oCol.FKeyAsCommonID = "Core.Messaging.OutboxEntryLog";
                        oCol.FKeyColName = "OUTBOXENTRYLOGKEY";
                        oTable.Columns.Add("OUTBOXENTRYLOGKEY", oCol);

                        oCol = new SchemaColumn();
                        oCol.Name = "QUEUEID";
                        oCol.CommonID = "QueueID";
                        oCol.DataType = "G";
                        oCol.ParentObject = oTable;
                        oCol.Length = 0;
                        oCol.UseSearchOrder = 0;
                        oCol.ShowSearchOrder = 0;
                        oCol.DefaultValue = "";
                        oCol.HasCheckConstraint = false;
                        oCol.Key = "PRIMARY";
                        oCol.RefTable = "ZEQ_OUTBOXENTRYQUEUE";
                        oTable.PrimaryKeyColl.Add("QUEUEID");
                        oTable.Columns.Add("QUEUEID", oCol);

                        m_SchemaTable = oTable;
                    } // end if m_SchemaTable == null 
                }
            } // end if m_SchemaTable == null 

            oTable = m_SchemaTable;
            return result;
        }

        /// <summary>
        /// return the table name for the given childcollection
        /// </summary>
        public static string GetTableNameOfChildCollection(string sFKCommonID)
        {
            if (sFKCommonID.CompareTo("OutboxEntryQueueKeys") == 0)
                return "Core.Messaging.OutboxEntryQueueKey";
            return null;
        }

        /// <summary>
        /// Method to retrieve the SchemaTable for this component for appending the parent columns.
        /// </summary>
        protected override Result GetTheSchemaTable(out SchemaTable oTable) 
        {
            Result result = Result.Success;
            oTable = null;

            result = GetSchemaTable(out oTable);
            if (result.IsSuccess)
                result = AppendParentClassColumnsToSchema(ref oTable);

            return result;
        }

        /// <summary>
        /// SetDataValue - set the value based on the column name.
        /// </summary>
        /// <returns>Error Result if the name is not supported</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result result = Result.Success;

            switch (name.ToUpper())
            {
                case "ADDBY": // AddedBy
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.String)
                    {
                        if ((string)value != _outboxEntryQueueBaseData.ADDBY)
                        {
                            _outboxEntryQueueBaseData.SetDirty("ADDBY");
                            _outboxEntryQueueBaseData.ADDBY = (System.String)value;
                            InternalOnPropertyChanged("ADDBY", _outboxEntryQueueBaseData.ADDBY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("ADDBY");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.String", Convert.ToString(value) }));
                    break;

                case "ADDDTTM": // AddedDateTime
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryQueueBaseData.ADDDTTM)
                        {
                            _outboxEntryQueueBaseData.SetDirty("ADDDTTM");
                            _outboxEntryQueueBaseData.ADDDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("ADDDTTM", _outboxEntryQueueBaseData.ADDDTTM);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("ADDDTTM");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.DateTime", Convert.ToString(value) }));
                    break;

                case "MODBY": // LastModifiedBy
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.String)
                    {
                        if ((string)value != _outboxEntryQueueBaseData.MODBY)
                        {
                            _outboxEntryQueueBaseData.SetDirty("MODBY");
                            _outboxEntryQueueBaseData.MODBY = (System.String)value;
                            InternalOnPropertyChanged("MODBY", _outboxEntryQueueBaseData.MODBY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("MODBY");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("MODBY");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.String", Convert.ToString(value) }));
                    break;

                case "MODDTTM": // LastModifiedDateTime
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryQueueBaseData.MODDTTM)
                        {
                            _outboxEntryQueueBaseData.SetDirty("MODDTTM");
                            _outboxEntryQueueBaseData.MODDTTM = (System.DateTime)value;
                            InternalOnPropertyChanged("MODDTTM", _outboxEntryQueueBaseData.MODDTTM);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("MODDTTM");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.DateTime", Convert.ToString(value) }));
                    break;

                case "MONIKER": // Moniker
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.String)
                    {
                        if ((string)value != _outboxEntryQueueBaseData.MONIKER)
                        {
                            _outboxEntryQueueBaseData.SetDirty("MONIKER");
                            _outboxEntryQueueBaseData.MONIKER = (System.String)value;
                            InternalOnPropertyChanged("MONIKER", _outboxEntryQueueBaseData.MONIKER);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("MONIKER");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("MONIKER");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.String", Convert.ToString(value) }));
                    break;

                case "MSGTRIGGER": // MessageTrigger
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is Welririx.Core.Messaging.MessageTrigger)
                    {
                        SetProperty("MessageTrigger", value);
                    }
                    else if (value is System.Int32)
                    {
                        if ((System.Int32)value != _outboxEntryQueueBaseData.MSGTRIGGER)
                        {
                            _outboxEntryQueueBaseData.SetDirty("MSGTRIGGER");
                            _outboxEntryQueueBaseData.MSGTRIGGER = (System.Int32)value;
                            InternalOnPropertyChanged("MSGTRIGGER", _outboxEntryQueueBaseData.MSGTRIGGER);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("MSGTRIGGER");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("MSGTRIGGER");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.Int32", Convert.ToString(value) }));
                    break;

                case "OUTBOXENTRYLOGKEY": // OutboxEntryLog
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY)
                        {
                            _outboxEntryQueueBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                            _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = (System.Int64)value;
                            InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("OUTBOXENTRYLOGKEY");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.Int64", Convert.ToString(value) }));
                    break;

                case "QUEUEID": // QueueID
                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _outboxEntryQueueBaseData.QUEUEID)
                        {
                            _outboxEntryQueueBaseData.SetDirty("QUEUEID");
                            IsValid = false;
                            IsLoaded = false;
                            _outboxEntryQueueBaseData.QUEUEID = (System.Int64)value;
                            NotifyParent();
                            InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueBaseData.QUEUEID);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryQueueBaseData.SetNull("QUEUEID");
                        }
                        else
                        {
                            _outboxEntryQueueBaseData.SetNotNull("QUEUEID");
                        }
                    }
                    else
                        result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new[] { name, "System.Int64", Convert.ToString(value) }));
                    break;

                default:
                    result = base.SetDataValue(name, value);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Set Default Values
        /// </summary>
        public override void SetDefaultValues() 
        {
            _outboxEntryQueueBaseData.ADDBY = NullDefault.StringDefault;
            _outboxEntryQueueBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _outboxEntryQueueBaseData.MODBY = NullDefault.StringDefault;
            _outboxEntryQueueBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _outboxEntryQueueBaseData.MONIKER = NullDefault.StringDefault;
            _outboxEntryQueueBaseData.MSGTRIGGER = 0;
            _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
            _outboxEntryQueueBaseData.QUEUEID = NullDefault.LongDefault;
            base.SetDefaultValues();
        }
    }
}
