using System;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Business;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// Outbox Entry Log Collection Entity Collection Base Class.
    /// </summary>
    [GeneratedCode("Contoso Code Generator Rev 8.4.0.0", "8.4.0.0")]
    public class OutboxEntryLogCollectionBase : ComponentCollection, IOutboxEntryLogCollectionBase
    {
        private OutboxEntryLogBase.OutboxEntryLogBaseData _outboxEntryLogBaseData = new OutboxEntryLogBase.OutboxEntryLogBaseData();

        /// <summary>
        /// Constructor.
        /// </summary>
        public OutboxEntryLogCollectionBase()
        {
            m_sTableName = "OUTBOXENTRYLOG";

            this.KeyColumns.Add(new DBRef(m_sTableName,"OUTBOXENTRYLOGKEY"));
            this.ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY","INBOXENTRYLOGKEY","INBOXENTRYLOG"));
            SetDefaultValues();
        }
		
        /// <summary>
        /// De-serializaion Constructor.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public OutboxEntryLogCollectionBase(SerializationInfo info, StreamingContext context): base(info,  context)
        {
            m_sTableName = "OUTBOXENTRYLOG";

            this.KeyColumns.Add(new DBRef(m_sTableName,"OUTBOXENTRYLOGKEY"));
            this.ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY","INBOXENTRYLOGKEY","INBOXENTRYLOG"));
            SetDefaultValues();
                     
        }               

        #region Properties

        protected override string ChildMoniker
        {
            get{ return "Welririx.Core.Messaging.OutboxEntryLog";}
        }

        /// <summary>
        /// Gets or sets the value of OriginatingEntry (<see cref="OriginatingEntry"/> Property).
        /// </summary>
        /// <value> The <see cref="OriginatingEntry"/> property represents the value of the ORIGINATINGENTRYKEY column in the OUTBOXENTRYLOG table.Can also be accessed through COMMONID Core.Messaging, OutboxEntryLog.InboxEntryLogs.OriginatingEntry</value>
        public virtual long OriginatingEntry
        {
            get
            {
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                    LoadByKey();
                
                return _outboxEntryLogBaseData.ORIGINATINGENTRYKEY;
            }
            set
            {
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                    LoadByKey();
                bool valueChanged = false;
                
                
                if (_outboxEntryLogBaseData.ORIGINATINGENTRYKEY != value)
                {
                     _outboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                     valueChanged = true;
                }
                
                if (Component.IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = value; 
                }
                 
                if (valueChanged)
                    InternalOnPropertyChanged("ORIGINATINGENTRYKEY",_outboxEntryLogBaseData.ORIGINATINGENTRYKEY);
            }
        }
    
        /// <summary>
        /// Gets the value of OutboxEntryLogKey (<see cref="OutboxEntryLogKey"/> Property).
        /// </summary>
        /// <remarks><para> The <see cref="OutboxEntryLogKey"/> property represents the value of the OUTBOXENTRYLOGKEY column in the OUTBOXENTRYLOG table.Can also be accessed through COMMONID Core.Messaging, OutboxEntryLog.Key</para>
        /// </remarks>
        public virtual long OutboxEntryLogKey
        {
            get
            {                
            
                return _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;
            }
            set
            {
                
                bool valueChanged = false; 
                bool keyChanged = false; 
                
                if (_outboxEntryLogBaseData.OUTBOXENTRYLOGKEY != value)
                {
                     _outboxEntryLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                     keyChanged = true;
                    IsValid =false;
                    IsLoaded = false;
                    valueChanged = true;
                }
                
                if (Component.IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("OUTBOXENTRYLOGKEY");
                    _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                    _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = value; 
                }
                 
                if (valueChanged)
                    NotifyParent();
                
                if (keyChanged)
                    InternalOnPropertyChanged("OUTBOXENTRYLOGKEY",_outboxEntryLogBaseData.OUTBOXENTRYLOGKEY);
            }
        }
        
        public override string SystemLicense
        {
            get
            {
                return "Messaging";
            }
        }
        
        /// <summary>
        /// The Underlying Data Store Component.
        /// </summary>
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.ClientSide)]
        public override Core.Business.IComponentData UnderlyingDataStore
        {
            get
            {
                return _outboxEntryLogBaseData;
            }
        }

        #endregion

        #region Property Getters / Setters

        /// <summary>
        /// Generic Get Data Value method by name.
        /// </summary>
        /// <param name="name">The Column name.</param>
        /// <returns>The value.</returns>
        public override object GetDataValue(string name)
        {
            object oValue = null;
            switch(name.ToUpper())
            {
                case "ORIGINATINGENTRYKEY" :
                    if (CanAutoLoad(name))
                        LoadByKey();
                    oValue = _outboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                    break;
                case "OUTBOXENTRYLOGKEY" :
                    oValue = _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;
                    break;			
                default:
                    oValue = base.GetDataValue(name);
                    break;
            }
            return oValue;
        }
                      
         /// <summary>
        /// Gets the schema table for this instance of the component.
        /// </summary>
        /// <param name="oTable">The <see cref="Welririx.Core.Data.SchemaTable"/>.</param>
        /// <returns>A <see cref="Welririx.Core.Result"/>.</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return OutboxEntryLogBase.GetSchemaTable(out oTable);
        }
        
        /// <summary>
        /// Returns the SchemaTable for this instance.
        /// </summary>
        /// <param name="oTable">Out parameter, contains the Schema table.</param>
        /// <returns>Result Object with messge and error code.</returns>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
             oTable = null;
             return OutboxEntryLogBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Set the data value for the given data store field name.
        /// </summary>
        /// <param name="name">The Column Name.</param>
        /// <param name="value">The value.</param>
        /// <returns>Success or failure.</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result oRes = Result.Success;
            switch(name.ToUpper())
            {
                case "ORIGINATINGENTRYKEY" :
                    if (CanAutoLoad(name))
                        LoadByKey();
                    if (value is long)
                    {
                        if ((long)value != _outboxEntryLogBaseData.ORIGINATINGENTRYKEY)
                        {
                            _outboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                            _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = (long)value;
                            InternalOnPropertyChanged("ORIGINATINGENTRYKEY",_outboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                        }
                        if (Component.IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                        }
                    }
                    else
                        oRes = new Result(28011,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new String[]{name,"System.Int64", Convert.ToString(value)}));
                    break;
                case "OUTBOXENTRYLOGKEY" :
                    if (value is long)
                    {
                        
                        if ((long)value != _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY)
                        {
                            _outboxEntryLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                            IsValid =false;
                            IsLoaded = false;
                            _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = (long)value;
                            NotifyParent();
                            InternalOnPropertyChanged("OUTBOXENTRYLOGKEY",_outboxEntryLogBaseData.OUTBOXENTRYLOGKEY);
                        }
                        if (Component.IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("OUTBOXENTRYLOGKEY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                        }
                    }
                    else
                        oRes = new Result(28011,ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new String[]{name,"System.Int64", Convert.ToString(value)}));
                    break;				
                default:
                    oRes = base.SetDataValue(name, value);
                    break;
            }
			
            return oRes;
        }
        
        /// <summary>
        /// Sets all of the private variables to match the default values of their columns.
        /// </summary>
        public override void SetDefaultValues()
        {
            _outboxEntryLogBaseData.ADDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.C_ID = NullDefault.LongDefault;
            _outboxEntryLogBaseData.C_MESSAGE_PRIORITY = 4;
            _outboxEntryLogBaseData.C_TENANT_ID = NullDefault.StringDefault;
            _outboxEntryLogBaseData.C_WAS_PROCESSED = 0;
            _outboxEntryLogBaseData.C_XML = NullDefault.LongDefault;
            _outboxEntryLogBaseData.IGNOREDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.IGNOREDDATE = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.MESSAGEMODIFIEDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.MODBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.NOUN = NullDefault.StringDefault;
            _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = NullDefault.LongDefault;
            _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
            _outboxEntryLogBaseData.PROCESSINGRESULT = NullDefault.LongDefault;
            _outboxEntryLogBaseData.RESUBMITTEDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.RESUBMITTEDDATE = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.STATUS = 0;
            _outboxEntryLogBaseData.VERB = NullDefault.StringDefault;
            base.SetDefaultValues();
        }

        #endregion
        
    }
}
