using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Logging;
using Welririx.Core.Messaging;
using Welririx.Core.Security;
namespace Welririx.Core.Messaging
{
    [GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public abstract class OutboxEntryLogBase : Component, IOutboxEntryLogBase
    {
        protected static SchemaTable m_SchemaTable;
        private static object m_SchemaTableSync = new object();
        private OutboxEntryLogBaseData _outboxEntryLogBaseData = new OutboxEntryLogBaseData();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
        public class OutboxEntryLogBaseData : Welririx.Core.Business.ComponentData<OutboxEntryLogBaseData>
        {
            public string ADDBY;
            public DateTime ADDDTTM;
            public DateTime C_CREATED_DATE_TIME;
            public long C_ID;
            public int C_MESSAGE_PRIORITY;
            public string C_TENANT_ID;
            public int C_WAS_PROCESSED;
            public long C_XML;
            public string IGNOREDBY;
            public DateTime IGNOREDDATE;
            public string MESSAGEMODIFIEDBY;
            public DateTime MESSAGEMODIFIEDDATETIME;
            public string MODBY;
            public DateTime MODDTTM;
            public string NOUN;
            public long ORIGINATINGENTRYKEY;
            public long OUTBOXENTRYLOGKEY;
            public long PROCESSINGRESULT;
            public string RESUBMITTEDBY;
            public DateTime RESUBMITTEDDATE;
            public int STATUS;
            public string VERB;

            public OutboxEntryLogBaseData() : base(22)
            {
            }

            public override int GetColumnIndex ( string name )
            {
                int iIndex = -1;
                switch(name.ToUpper())
                {
                    case "ADDBY":
                        iIndex = 0;
                        break;
                    case "ADDDTTM":
                        iIndex = 1;
                        break;
                    case "C_CREATED_DATE_TIME":
                        iIndex = 2;
                        break;
                    case "C_ID":
                        iIndex = 3;
                        break;
                    case "C_MESSAGE_PRIORITY":
                        iIndex = 4;
                        break;
                    case "C_TENANT_ID":
                        iIndex = 5;
                        break;
                    case "C_WAS_PROCESSED":
                        iIndex = 6;
                        break;
                    case "C_XML":
                        iIndex = 7;
                        break;
                    case "IGNOREDBY":
                        iIndex = 8;
                        break;
                    case "IGNOREDDATE":
                        iIndex = 9;
                        break;
                    case "MESSAGEMODIFIEDBY":
                        iIndex = 10;
                        break;
                    case "MESSAGEMODIFIEDDATETIME":
                        iIndex = 11;
                        break;
                    case "MODBY":
                        iIndex = 12;
                        break;
                    case "MODDTTM":
                        iIndex = 13;
                        break;
                    case "NOUN":
                        iIndex = 14;
                        break;
                    case "ORIGINATINGENTRYKEY":
                        iIndex = 15;
                        break;
                    case "OUTBOXENTRYLOGKEY":
                        iIndex = 16;
                        break;
                    case "PROCESSINGRESULT":
                        iIndex = 17;
                        break;
                    case "RESUBMITTEDBY":
                        iIndex = 18;
                        break;
                    case "RESUBMITTEDDATE":
                        iIndex = 19;
                        break;
                    case "STATUS":
                        iIndex = 20;
                        break;
                    case "VERB":
                        iIndex = 21;
                        break;

                }
                return iIndex;

            }
            protected override void Copy ( OutboxEntryLogBaseData from, OutboxEntryLogBaseData to )
            {
                to.ADDBY = from.ADDBY;
                to.ADDDTTM = from.ADDDTTM;
                to.C_CREATED_DATE_TIME = from.C_CREATED_DATE_TIME;
                to.C_ID = from.C_ID;
                to.C_MESSAGE_PRIORITY = from.C_MESSAGE_PRIORITY;
                to.C_TENANT_ID = from.C_TENANT_ID;
                to.C_WAS_PROCESSED = from.C_WAS_PROCESSED;
                to.C_XML = from.C_XML;
                to.IGNOREDBY = from.IGNOREDBY;
                to.IGNOREDDATE = from.IGNOREDDATE;
                to.MESSAGEMODIFIEDBY = from.MESSAGEMODIFIEDBY;
                to.MESSAGEMODIFIEDDATETIME = from.MESSAGEMODIFIEDDATETIME;
                to.MODBY = from.MODBY;
                to.MODDTTM = from.MODDTTM;
                to.NOUN = from.NOUN;
                to.ORIGINATINGENTRYKEY = from.ORIGINATINGENTRYKEY;
                to.OUTBOXENTRYLOGKEY = from.OUTBOXENTRYLOGKEY;
                to.PROCESSINGRESULT = from.PROCESSINGRESULT;
                to.RESUBMITTEDBY = from.RESUBMITTEDBY;
                to.RESUBMITTEDDATE = from.RESUBMITTEDDATE;
                to.STATUS = from.STATUS;
                to.VERB = from.VERB;
            }

        }

        public OutboxEntryLogBase() : base()
        {
            m_sTableName = "OUTBOXENTRYLOG";
            KeyColumns.Add(new DBRef(m_sTableName, "OUTBOXENTRYLOGKEY"));
            ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));
            SetDefaultValues();
        }

        public OutboxEntryLogBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_sTableName = "OUTBOXENTRYLOG";
            KeyColumns.Add(new DBRef(m_sTableName, "OUTBOXENTRYLOGKEY"));
            ParentLinkages.Add(new DBParentLinkage("ORIGINATINGENTRYKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));
            SetDefaultValues();
        }

        #region "Input Properties"
        /// <summary>
        /// This property provides direct access to the OUTBOXENTRYLOGKEY column in the component's underlying
        /// data store. This column is the primary key for the OUTBOXENTRYLOG.
        /// </summary>
        /// <returns>
        /// OutboxEntryLogKey
        /// </returns>
        public virtual long OutboxEntryLogKey
        {
            get
            {
                return _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;

            }
            set
            {
                bool bChanged = false;
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.OUTBOXENTRYLOGKEY != value)
                {
                    _outboxEntryLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                    bRaiseOnPropertyChanged = true;
                    IsValid = false;
                    IsLoaded = false;
                    bChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("OUTBOXENTRYLOGKEY");
                    _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                    _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = value;
                }
                if (bChanged)
                {
                    // This notifies the parent component that something important has changed.
                    NotifyParent();
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY);
                }
            }

        }

        #region Column: ADDBY
        #endregion Column: ADDBY

        #region Column: ADDDTTM
        #endregion Column: ADDDTTM

        #region Column: C_CREATED_DATE_TIME
        /// <summary>
        /// This property provides direct access to the C_CREATED_DATE_TIME column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// CreatedDateTime
        /// </returns>
        public virtual DateTime CreatedDateTime
        {
            get
            {
                if (CanAutoLoad("C_CREATED_DATE_TIME"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.C_CREATED_DATE_TIME;

            }
            set
            {
                if (CanAutoLoad("C_CREATED_DATE_TIME"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.C_CREATED_DATE_TIME != value)
                {
                    _outboxEntryLogBaseData.SetDirty("C_CREATED_DATE_TIME");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("C_CREATED_DATE_TIME");
                    _outboxEntryLogBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("C_CREATED_DATE_TIME");
                    _outboxEntryLogBaseData.C_CREATED_DATE_TIME = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_CREATED_DATE_TIME", _outboxEntryLogBaseData.C_CREATED_DATE_TIME);
                }
            }

        }
        #endregion Column: C_CREATED_DATE_TIME

        #region Column: IGNOREDBY
        /// <summary>
        /// This property provides direct access to the IGNOREDBY column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// IgnoredBy
        /// </returns>
        public virtual string IgnoredBy
        {
            get
            {
                if (CanAutoLoad("IGNOREDBY"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.IGNOREDBY;

            }
            set
            {
                if (CanAutoLoad("IGNOREDBY"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.IGNOREDBY != value)
                {
                    _outboxEntryLogBaseData.SetDirty("IGNOREDBY");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("IGNOREDBY");
                    _outboxEntryLogBaseData.IGNOREDBY = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("IGNOREDBY");
                    _outboxEntryLogBaseData.IGNOREDBY = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("IGNOREDBY", _outboxEntryLogBaseData.IGNOREDBY);
                }
            }

        }
        #endregion Column: IGNOREDBY

        #region Column: IGNOREDDATE
        /// <summary>
        /// This property provides direct access to the IGNOREDDATE column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// IgnoredDate
        /// </returns>
        public virtual DateTime IgnoredDate
        {
            get
            {
                if (CanAutoLoad("IGNOREDDATE"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.IGNOREDDATE;

            }
            set
            {
                if (CanAutoLoad("IGNOREDDATE"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.IGNOREDDATE != value)
                {
                    _outboxEntryLogBaseData.SetDirty("IGNOREDDATE");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("IGNOREDDATE");
                    _outboxEntryLogBaseData.IGNOREDDATE = NullDefault.DateTimeDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("IGNOREDDATE");
                    _outboxEntryLogBaseData.IGNOREDDATE = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("IGNOREDDATE", _outboxEntryLogBaseData.IGNOREDDATE);
                }
            }

        }
        #endregion Column: IGNOREDDATE

        #region Column: MODBY/MODBY
        #endregion Column: MODBY/MODBY

        #region Column: MODDTTM/MODDTTM
        #endregion Column: MODDTTM/MODDTTM

        #region Column: C_ID
        /// <summary>
        /// This property provides direct access to the C_ID column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// MessageId
        /// </returns>
        public virtual long MessageId
        {
            get
            {
                if (CanAutoLoad("C_ID"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.C_ID;

            }
            set
            {
                if (CanAutoLoad("C_ID"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.C_ID != value)
                {
                    _outboxEntryLogBaseData.SetDirty("C_ID");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("C_ID");
                    _outboxEntryLogBaseData.C_ID = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("C_ID");
                    _outboxEntryLogBaseData.C_ID = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_ID", _outboxEntryLogBaseData.C_ID);
                }
            }

        }
        #endregion Column: C_ID

        #region Column: MESSAGEMODIFIEDBY
        /// <summary>
        /// This property provides direct access to the MESSAGEMODIFIEDBY column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// MessageModifiedBy
        /// </returns>
        public virtual string MessageModifiedBy
        {
            get
            {
                if (CanAutoLoad("MESSAGEMODIFIEDBY"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.MESSAGEMODIFIEDBY;

            }
            set
            {
                if (CanAutoLoad("MESSAGEMODIFIEDBY"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.MESSAGEMODIFIEDBY != value)
                {
                    _outboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDBY");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDBY");
                    _outboxEntryLogBaseData.MESSAGEMODIFIEDBY = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDBY");
                    _outboxEntryLogBaseData.MESSAGEMODIFIEDBY = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("MESSAGEMODIFIEDBY", _outboxEntryLogBaseData.MESSAGEMODIFIEDBY);
                }
            }

        }
        #endregion Column: MESSAGEMODIFIEDBY

        #region Column: MESSAGEMODIFIEDDATETIME
        /// <summary>
        /// This property provides direct access to the MESSAGEMODIFIEDDATETIME column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// MessageModifiedDateTime
        /// </returns>
        public virtual DateTime MessageModifiedDateTime
        {
            get
            {
                if (CanAutoLoad("MESSAGEMODIFIEDDATETIME"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME;

            }
            set
            {
                if (CanAutoLoad("MESSAGEMODIFIEDDATETIME"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME != value)
                {
                    _outboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDDATETIME");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDDATETIME");
                    _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = NullDefault.DateTimeDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDDATETIME");
                    _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("MESSAGEMODIFIEDDATETIME", _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME);
                }
            }

        }
        #endregion Column: MESSAGEMODIFIEDDATETIME

        #region Column: NOUN
        /// <summary>
        /// This property provides direct access to the NOUN column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// Noun
        /// </returns>
        public virtual string Noun
        {
            get
            {
                if (CanAutoLoad("NOUN"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.NOUN;

            }
            set
            {
                if (CanAutoLoad("NOUN"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.NOUN != value)
                {
                    _outboxEntryLogBaseData.SetDirty("NOUN");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("NOUN");
                    _outboxEntryLogBaseData.NOUN = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("NOUN");
                    _outboxEntryLogBaseData.NOUN = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("NOUN", _outboxEntryLogBaseData.NOUN);
                }
            }

        }
        #endregion Column: NOUN

        #region Column: ORIGINATINGENTRYKEY
        /// <summary>
        /// This property provides access to the corresponding InboxEntryLog.
        /// The matching child column in OUTBOXENTRYLOG is ORIGINATINGENTRYKEY.
        /// And the matching parent column in INBOXENTRYLOG is INBOXENTRYLOGKEY.
        /// A New InboxEntryLog will be created when OriginatingEntry is accessed for the first time.
        /// To ensure that an existing InboxEntryLog is loaded, use an overload of LoadBySearch or LoadByKey that takes the FK as a parameter.
        /// </summary>
        /// <returns>
        /// OriginatingEntry a reference to a valid InboxEntryLog.
        /// </returns>
        public virtual IInboxEntryLog OriginatingEntry
        {
            get
            {
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                {
                    LoadByKey();
                }
                Result res;
                IComponent oNew = null;

                // create a new child if the FK is null
                if(_outboxEntryLogBaseData.ORIGINATINGENTRYKEY == NullDefault.LongDefault) 
                {
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = 1;
                    _outboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                }

                res = GetChild("Welririx.Core.Messaging.InboxEntryLog", "OriginatingEntry", ref oNew, true);
                if(res[0].Code == 30)
                // A new guy was just created
                {
                    ((IInboxEntryLogBase)oNew).InboxEntryLogKey = _outboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                }
                else if (oNew != null)
                {
                    // Found one, we need to make sure our FK matches
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = ((IInboxEntryLogBase)oNew).InboxEntryLogKey;
                    InternalOnPropertyChanged("ORIGINATINGENTRYKEY", _outboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                }
                return (IInboxEntryLog)oNew;

            }
            set

            {
                if (CanAutoLoad("ORIGINATINGENTRYKEY"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if ((value == null && _outboxEntryLogBaseData.ORIGINATINGENTRYKEY != NullDefault.LongDefault) ||
                (value != null && _outboxEntryLogBaseData.ORIGINATINGENTRYKEY != ((IInboxEntryLogBase)value).InboxEntryLogKey))
                {
                    _outboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                    bRaiseOnPropertyChanged = true;
                }
                if (value == null || ((IInboxEntryLogBase)value).InboxEntryLogKey == 0) // The value being set to is null or blank
                {
                    RemoveChild("Welririx.Core.Messaging.InboxEntryLog", "OriginatingEntry");
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = 1;
                }
                else
                {
                    SetChild("Welririx.Core.Messaging.InboxEntryLog", "OriginatingEntry", (IComponent)value);
                    // Set the FK since the property is getting set to a valid object (The FK will get checked if isDirty in SetValidata.
                    _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = ((IInboxEntryLogBase)value).InboxEntryLogKey;
                }
                _outboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("ORIGINATINGENTRYKEY", _outboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                }

            }
        }
        #endregion Column: ORIGINATINGENTRYKEY

        #region Column: C_MESSAGE_PRIORITY
        /// <summary>
        /// This property provides direct access to the C_MESSAGE_PRIORITY column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// Priority
        /// </returns>
        public virtual int Priority
        {
            get
            {
                if (CanAutoLoad("C_MESSAGE_PRIORITY"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.C_MESSAGE_PRIORITY;

            }
            set
            {
                if (CanAutoLoad("C_MESSAGE_PRIORITY"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.C_MESSAGE_PRIORITY != value)
                {
                    _outboxEntryLogBaseData.SetDirty("C_MESSAGE_PRIORITY");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("C_MESSAGE_PRIORITY");
                    _outboxEntryLogBaseData.C_MESSAGE_PRIORITY = NullDefault.IntDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                    _outboxEntryLogBaseData.C_MESSAGE_PRIORITY = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_MESSAGE_PRIORITY", _outboxEntryLogBaseData.C_MESSAGE_PRIORITY);
                }
            }

        }
        #endregion Column: C_MESSAGE_PRIORITY

        #region Column: C_WAS_PROCESSED
        /// <summary>
        /// This property provides direct access to the C_WAS_PROCESSED column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// Processed
        /// </returns>
        public virtual int Processed
        {
            get
            {
                if (CanAutoLoad("C_WAS_PROCESSED"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.C_WAS_PROCESSED;

            }
            set
            {
                if (CanAutoLoad("C_WAS_PROCESSED"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.C_WAS_PROCESSED != value)
                {
                    _outboxEntryLogBaseData.SetDirty("C_WAS_PROCESSED");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("C_WAS_PROCESSED");
                    _outboxEntryLogBaseData.C_WAS_PROCESSED = NullDefault.IntDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("C_WAS_PROCESSED");
                    _outboxEntryLogBaseData.C_WAS_PROCESSED = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_WAS_PROCESSED", _outboxEntryLogBaseData.C_WAS_PROCESSED);
                }
            }

        }
        #endregion Column: C_WAS_PROCESSED

        #region Column: PROCESSINGRESULT
        /// <summary>
        /// This property provides access to the corresponding MessageDataStorage.
        /// The matching child column in OUTBOXENTRYLOG is PROCESSINGRESULT.
        /// And the matching parent column in MESSAGEDATASTORAGE is MESSAGEDATAKEY.
        /// If the foreign key on the Child component is null then this property will return a null value.
        /// To create a new MessageDataStorage and link to it set this property to a new MessageDataStorage instance.
        /// To remove the link set this property to null.
        /// </summary>
        /// <returns>
        /// ProcessingResult a reference to a valid MessageDataStorage.
        /// </returns>
        public virtual IMessageDataStorage ProcessingResult
        {
            get
            {
                if (CanAutoLoad("PROCESSINGRESULT"))
                {
                    LoadByKey();
                }
                Result res;
                IComponent oNew = null;

                // create a new child if the FK is null
                if(_outboxEntryLogBaseData.PROCESSINGRESULT == NullDefault.LongDefault) 
                {
                    _outboxEntryLogBaseData.PROCESSINGRESULT = 1;
                    _outboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                }

                res = GetChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult", ref oNew, true);
                if(res[0].Code == 30)
                // A new guy was just created
                {
                    ((IMessageDataStorageBase)oNew).MessageDataKey = _outboxEntryLogBaseData.PROCESSINGRESULT;
                }
                else if (oNew != null)
                {
                    // Found one, we need to make sure our FK matches
                    _outboxEntryLogBaseData.PROCESSINGRESULT = ((IMessageDataStorageBase)oNew).MessageDataKey;
                    InternalOnPropertyChanged("PROCESSINGRESULT", _outboxEntryLogBaseData.PROCESSINGRESULT);
                }
                return (IMessageDataStorage)oNew;

            }
            set

            {
                if (CanAutoLoad("PROCESSINGRESULT"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if ((value == null && _outboxEntryLogBaseData.PROCESSINGRESULT != NullDefault.LongDefault) ||
                (value != null && _outboxEntryLogBaseData.PROCESSINGRESULT != ((IMessageDataStorageBase)value).MessageDataKey))
                {
                    _outboxEntryLogBaseData.SetDirty("PROCESSINGRESULT");
                    bRaiseOnPropertyChanged = true;
                }
                if (value == null || ((IMessageDataStorageBase)value).MessageDataKey == 0) // The value being set to is null or blank
                {
                    RemoveChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult");
                    _outboxEntryLogBaseData.PROCESSINGRESULT = 1;
                }
                else
                {
                    SetChild("Welririx.Core.Messaging.MessageDataStorage", "ProcessingResult", (IComponent)value);
                    // Set the FK since the property is getting set to a valid object (The FK will get checked if isDirty in SetValidata.
                    _outboxEntryLogBaseData.PROCESSINGRESULT = ((IMessageDataStorageBase)value).MessageDataKey;
                }
                _outboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("PROCESSINGRESULT", _outboxEntryLogBaseData.PROCESSINGRESULT);
                }

            }
        }
        #endregion Column: PROCESSINGRESULT

        #region Column: RESUBMITTEDBY
        /// <summary>
        /// This property provides direct access to the RESUBMITTEDBY column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// ReSubmittedBy
        /// </returns>
        public virtual string ReSubmittedBy
        {
            get
            {
                if (CanAutoLoad("RESUBMITTEDBY"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.RESUBMITTEDBY;

            }
            set
            {
                if (CanAutoLoad("RESUBMITTEDBY"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.RESUBMITTEDBY != value)
                {
                    _outboxEntryLogBaseData.SetDirty("RESUBMITTEDBY");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("RESUBMITTEDBY");
                    _outboxEntryLogBaseData.RESUBMITTEDBY = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("RESUBMITTEDBY");
                    _outboxEntryLogBaseData.RESUBMITTEDBY = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("RESUBMITTEDBY", _outboxEntryLogBaseData.RESUBMITTEDBY);
                }
            }

        }
        #endregion Column: RESUBMITTEDBY

        #region Column: RESUBMITTEDDATE
        /// <summary>
        /// This property provides direct access to the RESUBMITTEDDATE column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// ReSubmittedDate
        /// </returns>
        public virtual DateTime ReSubmittedDate
        {
            get
            {
                if (CanAutoLoad("RESUBMITTEDDATE"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.RESUBMITTEDDATE;

            }
            set
            {
                if (CanAutoLoad("RESUBMITTEDDATE"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.RESUBMITTEDDATE != value)
                {
                    _outboxEntryLogBaseData.SetDirty("RESUBMITTEDDATE");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("RESUBMITTEDDATE");
                    _outboxEntryLogBaseData.RESUBMITTEDDATE = NullDefault.DateTimeDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("RESUBMITTEDDATE");
                    _outboxEntryLogBaseData.RESUBMITTEDDATE = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("RESUBMITTEDDATE", _outboxEntryLogBaseData.RESUBMITTEDDATE);
                }
            }

        }
        #endregion Column: RESUBMITTEDDATE

        #region Column: STATUS
        /// <summary>
        /// This property provides direct access to the STATUS column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// Status
        /// </returns>
        public virtual OutboundMessageStatus Status
        {
            get
            {
                if (CanAutoLoad("STATUS"))
                {
                    LoadByKey();
                }

                return (OutboundMessageStatus)_outboxEntryLogBaseData.STATUS;

            }
            set
            {
                bool bRaiseOnPropertyChanged = false;
                if (CanAutoLoad("STATUS"))
                {
                    LoadByKey();
                }
                if (_outboxEntryLogBaseData.STATUS != (int)value)
                {
                    _outboxEntryLogBaseData.SetDirty("STATUS");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if ((OutboundMessageStatus)value == OutboundMessageStatus.Unknown)
                {
                    _outboxEntryLogBaseData.SetNull("STATUS");
                    _outboxEntryLogBaseData.STATUS = NullDefault.IntDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("STATUS");
                    _outboxEntryLogBaseData.STATUS = (int)value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("STATUS", _outboxEntryLogBaseData.STATUS);
                }

            }
        }
        #endregion Column: STATUS

        #region Column: C_TENANT_ID
        /// <summary>
        /// This property provides direct access to the C_TENANT_ID column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// TenantId
        /// </returns>
        public virtual string TenantId
        {
            get
            {
                if (CanAutoLoad("C_TENANT_ID"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.C_TENANT_ID;

            }
            set
            {
                if (CanAutoLoad("C_TENANT_ID"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.C_TENANT_ID != value)
                {
                    _outboxEntryLogBaseData.SetDirty("C_TENANT_ID");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("C_TENANT_ID");
                    _outboxEntryLogBaseData.C_TENANT_ID = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("C_TENANT_ID");
                    _outboxEntryLogBaseData.C_TENANT_ID = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_TENANT_ID", _outboxEntryLogBaseData.C_TENANT_ID);
                }
            }

        }
        #endregion Column: C_TENANT_ID

        #region Column: VERB
        /// <summary>
        /// This property provides direct access to the VERB column in the component's underlying
        /// data store.
        /// </summary>
        /// <returns>
        /// Verb
        /// </returns>
        public virtual string Verb
        {
            get
            {
                if (CanAutoLoad("VERB"))
                {
                    LoadByKey();
                }

                return _outboxEntryLogBaseData.VERB;

            }
            set
            {
                if (CanAutoLoad("VERB"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if (_outboxEntryLogBaseData.VERB != value)
                {
                    _outboxEntryLogBaseData.SetDirty("VERB");
                    bRaiseOnPropertyChanged = true;
                }
                //Component fields are only empty when the member variable is built using NullDefault Empty Value
                if (IsEmptyValue(value))
                {
                    _outboxEntryLogBaseData.SetNull("VERB");
                    _outboxEntryLogBaseData.VERB = NullDefault.StringDefault;
                }
                else
                {
                    _outboxEntryLogBaseData.SetNotNull("VERB");
                    _outboxEntryLogBaseData.VERB = value;
                }
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("VERB", _outboxEntryLogBaseData.VERB);
                }
            }

        }
        #endregion Column: VERB

        #region Column: C_XML
        /// <summary>
        /// This property provides access to the corresponding MessageDataStorage.
        /// The matching child column in OUTBOXENTRYLOG is C_XML.
        /// And the matching parent column in MESSAGEDATASTORAGE is MESSAGEDATAKEY.
        /// If the foreign key on the Child component is null then this property will return a null value.
        /// To create a new MessageDataStorage and link to it set this property to a new MessageDataStorage instance.
        /// To remove the link set this property to null.
        /// </summary>
        /// <returns>
        /// Xml a reference to a valid MessageDataStorage.
        /// </returns>
        public virtual IMessageDataStorage Xml
        {
            get
            {
                if (CanAutoLoad("C_XML"))
                {
                    LoadByKey();
                }
                Result res;
                IComponent oNew = null;

                // create a new child if the FK is null
                if(_outboxEntryLogBaseData.C_XML == NullDefault.LongDefault) 
                {
                    _outboxEntryLogBaseData.C_XML = 1;
                    _outboxEntryLogBaseData.SetNotNull("C_XML");
                }

                res = GetChild("Welririx.Core.Messaging.MessageDataStorage", "Xml", ref oNew, true);
                if(res[0].Code == 30)
                // A new guy was just created
                {
                    ((IMessageDataStorageBase)oNew).MessageDataKey = _outboxEntryLogBaseData.C_XML;
                }
                else if (oNew != null)
                {
                    // Found one, we need to make sure our FK matches
                    _outboxEntryLogBaseData.C_XML = ((IMessageDataStorageBase)oNew).MessageDataKey;
                    InternalOnPropertyChanged("C_XML", _outboxEntryLogBaseData.C_XML);
                }
                return (IMessageDataStorage)oNew;

            }
            set

            {
                if (CanAutoLoad("C_XML"))
                {
                    LoadByKey();
                }
                bool bRaiseOnPropertyChanged = false;
                if ((value == null && _outboxEntryLogBaseData.C_XML != NullDefault.LongDefault) ||
                (value != null && _outboxEntryLogBaseData.C_XML != ((IMessageDataStorageBase)value).MessageDataKey))
                {
                    _outboxEntryLogBaseData.SetDirty("C_XML");
                    bRaiseOnPropertyChanged = true;
                }
                if (value == null || ((IMessageDataStorageBase)value).MessageDataKey == 0) // The value being set to is null or blank
                {
                    RemoveChild("Welririx.Core.Messaging.MessageDataStorage", "Xml");
                    _outboxEntryLogBaseData.C_XML = 1;
                }
                else
                {
                    SetChild("Welririx.Core.Messaging.MessageDataStorage", "Xml", (IComponent)value);
                    // Set the FK since the property is getting set to a valid object (The FK will get checked if isDirty in SetValidata.
                    _outboxEntryLogBaseData.C_XML = ((IMessageDataStorageBase)value).MessageDataKey;
                }
                _outboxEntryLogBaseData.SetNotNull("C_XML");
                if (bRaiseOnPropertyChanged)
                {
                    InternalOnPropertyChanged("C_XML", _outboxEntryLogBaseData.C_XML);
                }

            }
        }
        #endregion Column: C_XML
        #endregion Input Properties

        #region Child Properties

        #region Child Property AssociatedInboxEntryLogs
        /// <summary>
        /// This property provides directly access to the child collection of AssociatedInboxEntryLogs InboxEntryLogs.
        /// The link type is OneToMany and is linked using the following column(s) in OUTBOXENTRYLOG and INBOXENTRYLOG respectively.
        /// 
        /// OUTBOXENTRYLOG.ORIGINATINGENTRYKEY=INBOXENTRYLOG.INBOXENTRYLOGKEY
        /// 
        /// AssociatedInboxEntryLogs is empty if the parent OutboxEntryLog has not been loaded.
        /// </summary>
        /// <returns>
        /// AssociatedInboxEntryLogs
        /// </returns>
        public virtual IInboxEntryLogCollection AssociatedInboxEntryLogs
        {
            // No data Source
            get
            {
                Result oResult;
                IComponent oNew ;
                oResult = GetChild("Welririx.Core.Messaging.InboxEntryLogCollection", "AssociatedInboxEntryLogs", out oNew);
                if(oResult[0].Code == 30)// New child
                {
                    ((IInboxEntryLogCollectionBase)oNew).OriginatingEntry = _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;
                }
                return(IInboxEntryLogCollection)oNew;
            }
        }
        #endregion Child Property AssociatedInboxEntryLogs

        #region Child Property OutboxHeaderLogs
        /// <summary>
        /// This property provides directly access to the child collection of OutboxHeaderLogs OutboxHeaderLogs.
        /// The link type is OneToMany and is linked using the following column(s) in OUTBOXENTRYLOG and OUTBOXHEADERLOG respectively.
        /// 
        /// OUTBOXENTRYLOG.OUTBOXENTRYLOGKEY=OUTBOXHEADERLOG.OUTBOXENTRYLOG
        /// 
        /// OutboxHeaderLogs is empty if the parent OutboxEntryLog has not been loaded.
        /// </summary>
        /// <returns>
        /// OutboxHeaderLogs
        /// </returns>
        public virtual IOutboxHeaderLogCollection OutboxHeaderLogs
        {
            // No data Source
            get
            {
                Result oResult;
                IComponent oNew ;
                oResult = GetChild("Welririx.Core.Messaging.OutboxHeaderLogCollection", "OutboxHeaderLogs", out oNew);
                if(oResult[0].Code == 30)// New child
                {
                    ((IOutboxHeaderLogCollectionBase)oNew).OutboxEntryLog = _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;
                }
                return(IOutboxHeaderLogCollection)oNew;
            }
        }
        #endregion Child Property OutboxHeaderLogs

        #endregion Child Properties

        /// <summary>
        /// This property provides a reference to the SystemLicense for this component.
        /// </summary>
        /// <returns>
        /// A string representing the System License for this Component.
        /// </returns>
        public override string SystemLicense
        {
            get 
            {
                return "Messaging";
            }
        }

        # region Component Methods

        /// <summary>
        /// This is an internal helper method that returns the data stored in OutboxEntryLogBaseData
        /// </summary>
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Hidden)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return this._outboxEntryLogBaseData;
            }
        }

        /// <summary>
        /// This method checks each non-nullable, non-identity column to see if it's got a valid value.
        /// </summary>
        /// <returns>
        /// The result of the check
        /// </returns>
        protected override Result CheckAllRequired()
        {
            Result res = Result.Success;
            res = base.CheckAllRequired();
            if (IsNull("OUTBOXENTRYLOGKEY") && this.ComponentStatus != ComponentProcessStatus.InsertProcess) // Toss this up if its not an insert
            {
                res = res.Add(new Welririx.Core.Result(849105461042231L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorRequired", "OutboxEntryLogKey", "OutboxEntryLog")));
            }
            if (IsNull("STATUS"))
            {
                res = res.Add(new Welririx.Core.Result(849105461042232L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorRequired", "Status", "OutboxEntryLog")));
            }
            return res;

        }

        protected override Result CheckChildrenInDatabase()
        {
            Result res = Result.Success;
            Result tmpRes = Result.Success;
            res = base.CheckChildrenInDatabase();
            if (OriginatingEntry != null)
            {
                tmpRes = ((IComponent)OriginatingEntry).CheckInDatabase();
                if(!tmpRes.IsSuccess)
                {
                    res=res.Add(new Welririx.Core.Result(849105461042234L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorInvalidRecord", "OriginatingEntry")));
                    res=res.Add(tmpRes);
                }
                else if (IsDirty("ORIGINATINGENTRYKEY") && !((IComponent)OriginatingEntry).IsEffective && ((IReadOnlyComponent)OriginatingEntry).IsLoaded)
                {
                    res=res.Add(new Welririx.Core.Result(2029L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorNotEffective", "OriginatingEntry")));
                }
                else
                {
                    OriginatingEntry=OriginatingEntry;
                }
            }
            if (ProcessingResult != null)
            {
                tmpRes = ((IComponent)ProcessingResult).CheckInDatabase();
                if(!tmpRes.IsSuccess)
                {
                    res=res.Add(new Welririx.Core.Result(849105461042235L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorInvalidRecord", "ProcessingResult")));
                    res=res.Add(tmpRes);
                }
                else if (IsDirty("PROCESSINGRESULT") && !((IComponent)ProcessingResult).IsEffective && ((IReadOnlyComponent)ProcessingResult).IsLoaded)
                {
                    res=res.Add(new Welririx.Core.Result(2029L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorNotEffective", "ProcessingResult")));
                }
                else
                {
                    ProcessingResult=ProcessingResult;
                }
            }
            if (Xml != null)
            {
                tmpRes = ((IComponent)Xml).CheckInDatabase();
                if(!tmpRes.IsSuccess)
                {
                    res=res.Add(new Welririx.Core.Result(849105461042236L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorInvalidRecord", "Xml")));
                    res=res.Add(tmpRes);
                }
                else if (IsDirty("C_XML") && !((IComponent)Xml).IsEffective && ((IReadOnlyComponent)Xml).IsLoaded)
                {
                    res=res.Add(new Welririx.Core.Result(2029L, ResultSeverity.Fatal, LoadLocalString("Component_ErrorNotEffective", "Xml")));
                }
                else
                {
                    Xml=Xml;
                }
            }
            return res;
        }

        public override object GetDataValue(string name)
        {
            object oData = null;
            switch(name.ToUpper())
            {
                case "ADDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.ADDBY;
                    break;
                case "ADDDTTM": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.ADDDTTM;
                    break;
                case "C_CREATED_DATE_TIME": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_CREATED_DATE_TIME;
                    break;
                case "IGNOREDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.IGNOREDBY;
                    break;
                case "IGNOREDDATE": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.IGNOREDDATE;
                    break;
                case "MODBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.MODBY;
                    break;
                case "MODDTTM": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.MODDTTM;
                    break;
                case "C_ID": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_ID;
                    break;
                case "MESSAGEMODIFIEDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.MESSAGEMODIFIEDBY;
                    break;
                case "MESSAGEMODIFIEDDATETIME": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME;
                    break;
                case "NOUN": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.NOUN;
                    break;
                case "ORIGINATINGENTRYKEY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.ORIGINATINGENTRYKEY;
                    break;
                case "OUTBOXENTRYLOGKEY": // Column name we don't want to make readonly
                    oData = _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY;
                    break;
                case "C_MESSAGE_PRIORITY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_MESSAGE_PRIORITY;
                    break;
                case "C_WAS_PROCESSED": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_WAS_PROCESSED;
                    break;
                case "PROCESSINGRESULT": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.PROCESSINGRESULT;
                    break;
                case "RESUBMITTEDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.RESUBMITTEDBY;
                    break;
                case "RESUBMITTEDDATE": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.RESUBMITTEDDATE;
                    break;
                case "STATUS": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.STATUS;
                    break;
                case "C_TENANT_ID": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_TENANT_ID;
                    break;
                case "VERB": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.VERB;
                    break;
                case "C_XML": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }

                    oData = _outboxEntryLogBaseData.C_XML;
                    break;
                default:
                    oData = base.GetDataValue(name);
                    break;
             }
            return oData;
        }

        /// <summary/>
        public static Result GetFKRelationships ( ref RelationPool oFKRelationships )
        {
            Result oRes = Result.Success;
            if(!oFKRelationships.ContainsKey("FK_OEL_IEL1"))
            {
                CRelation _FK_OEL_IEL1 = new CRelation();
                _FK_OEL_IEL1.Name = "FK_OEL_IEL";
                _FK_OEL_IEL1.FromProdFamAndTable = "Core.Messaging.OUTBOXENTRYLOG";
                _FK_OEL_IEL1.FromKey ="ORIGINATINGENTRYKEY";
                _FK_OEL_IEL1.ToProdFamAndTable = "Core.Messaging.INBOXENTRYLOG";
                _FK_OEL_IEL1.ToKey ="INBOXENTRYLOGKEY";
                _FK_OEL_IEL1.CommonID = "AssociatedOutboxEntryLogs";

                oFKRelationships.Add("FK_OEL_IEL1", _FK_OEL_IEL1);
            }
            if(!oFKRelationships.ContainsKey("FK_PRES_OEL1"))
            {
                CRelation _FK_PRES_OEL1 = new CRelation();
                _FK_PRES_OEL1.Name = "FK_PRES_OEL";
                _FK_PRES_OEL1.FromProdFamAndTable = "Core.Messaging.OUTBOXENTRYLOG";
                _FK_PRES_OEL1.FromKey ="PROCESSINGRESULT";
                _FK_PRES_OEL1.ToProdFamAndTable = "Core.Messaging.MessageDataStorage";
                _FK_PRES_OEL1.ToKey ="MESSAGEDATAKEY";
                _FK_PRES_OEL1.CommonID = "ProcessingResult";

                oFKRelationships.Add("FK_PRES_OEL1", _FK_PRES_OEL1);
            }
            if(!oFKRelationships.ContainsKey("FK_MDS_OEL1"))
            {
                CRelation _FK_MDS_OEL1 = new CRelation();
                _FK_MDS_OEL1.Name = "FK_MDS_OEL";
                _FK_MDS_OEL1.FromProdFamAndTable = "Core.Messaging.OUTBOXENTRYLOG";
                _FK_MDS_OEL1.FromKey ="C_XML";
                _FK_MDS_OEL1.ToProdFamAndTable = "Core.Messaging.MessageDataStorage";
                _FK_MDS_OEL1.ToKey ="MESSAGEDATAKEY";
                _FK_MDS_OEL1.CommonID = "Xml";

                oFKRelationships.Add("FK_MDS_OEL1", _FK_MDS_OEL1);
            }
            return oRes;
        }

        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            Result oRes = Result.Success;
            if (m_SchemaTable == null)
            {
                lock (m_SchemaTableSync)
                {
                    if (m_SchemaTable == null)
                    {
                        oTable = new SchemaTable();
                        oTable.Name = "OUTBOXENTRYLOG";
                        oTable.Owner = "Core_Messaging";
                        oTable.CommonID = "OutboxEntryLog";
                        oTable.ProductFamily = "Core.Messaging";
                        oTable.HasNullRec = true;
                        oTable.Moniker = "Welririx.Core.Messaging.OutboxEntryLog";
                        oTable.TableType = TableType.Child;

                        SchemaColumn _ADDBY1 = new SchemaColumn();
                        _ADDBY1.Name="ADDBY";
                        _ADDBY1.CommonID="AddedBy";
                        _ADDBY1.DataType="V";
                        _ADDBY1.ParentObject=oTable;
                        _ADDBY1.Length=30;
                        _ADDBY1.UseSearchOrder=(short)0;
                        _ADDBY1.ShowSearchOrder=(short)0;
                        _ADDBY1.DefaultValue="";
                        _ADDBY1.HasCheckConstraint=false;
                        oTable.Columns.Add("ADDBY", _ADDBY1);

                        SchemaColumn _ADDDTTM1 = new SchemaColumn();
                        _ADDDTTM1.Name="ADDDTTM";
                        _ADDDTTM1.CommonID="AddedDateTime";
                        _ADDDTTM1.DataType="T";
                        _ADDDTTM1.ParentObject=oTable;
                        _ADDDTTM1.Length=0;
                        _ADDDTTM1.UseSearchOrder=(short)0;
                        _ADDDTTM1.ShowSearchOrder=(short)0;
                        _ADDDTTM1.DefaultValue="GETDATE()";
                        _ADDDTTM1.HasCheckConstraint=false;
                        oTable.Columns.Add("ADDDTTM", _ADDDTTM1);

                        SchemaColumn _C_CREATED_DATE_TIME1 = new SchemaColumn();
                        _C_CREATED_DATE_TIME1.Name="C_CREATED_DATE_TIME";
                        _C_CREATED_DATE_TIME1.CommonID="CreatedDateTime";
                        _C_CREATED_DATE_TIME1.DataType="T";
                        _C_CREATED_DATE_TIME1.ParentObject=oTable;
                        _C_CREATED_DATE_TIME1.Length=0;
                        _C_CREATED_DATE_TIME1.UseSearchOrder=(short)0;
                        _C_CREATED_DATE_TIME1.ShowSearchOrder=(short)0;
                        _C_CREATED_DATE_TIME1.DefaultValue="GETDATE()";
                        _C_CREATED_DATE_TIME1.HasCheckConstraint=false;
                        oTable.Columns.Add("C_CREATED_DATE_TIME", _C_CREATED_DATE_TIME1);

                        SchemaColumn _IGNOREDBY1 = new SchemaColumn();
                        _IGNOREDBY1.Name="IGNOREDBY";
                        _IGNOREDBY1.CommonID="IgnoredBy";
                        _IGNOREDBY1.DataType="V";
                        _IGNOREDBY1.ParentObject=oTable;
                        _IGNOREDBY1.Length=30;
                        _IGNOREDBY1.UseSearchOrder=(short)0;
                        _IGNOREDBY1.ShowSearchOrder=(short)0;
                        _IGNOREDBY1.DefaultValue="";
                        _IGNOREDBY1.HasCheckConstraint=false;
                        oTable.Columns.Add("IGNOREDBY", _IGNOREDBY1);

                        SchemaColumn _IGNOREDDATE1 = new SchemaColumn();
                        _IGNOREDDATE1.Name="IGNOREDDATE";
                        _IGNOREDDATE1.CommonID="IgnoredDate";
                        _IGNOREDDATE1.DataType="T";
                        _IGNOREDDATE1.ParentObject=oTable;
                        _IGNOREDDATE1.Length=0;
                        _IGNOREDDATE1.UseSearchOrder=(short)0;
                        _IGNOREDDATE1.ShowSearchOrder=(short)0;
                        _IGNOREDDATE1.DefaultValue="";
                        _IGNOREDDATE1.HasCheckConstraint=false;
                        oTable.Columns.Add("IGNOREDDATE", _IGNOREDDATE1);

                        SchemaColumn _MODBY1 = new SchemaColumn();
                        _MODBY1.Name="MODBY";
                        _MODBY1.CommonID="LastModifiedBy";
                        _MODBY1.DataType="V";
                        _MODBY1.ParentObject=oTable;
                        _MODBY1.Length=30;
                        _MODBY1.UseSearchOrder=(short)0;
                        _MODBY1.ShowSearchOrder=(short)0;
                        _MODBY1.DefaultValue="";
                        _MODBY1.HasCheckConstraint=false;
                        oTable.Columns.Add("MODBY", _MODBY1);

                        SchemaColumn _MODDTTM1 = new SchemaColumn();
                        _MODDTTM1.Name="MODDTTM";
                        _MODDTTM1.CommonID="LastModifiedDateTime";
                        _MODDTTM1.DataType="T";
                        _MODDTTM1.ParentObject=oTable;
                        _MODDTTM1.Length=0;
                        _MODDTTM1.UseSearchOrder=(short)0;
                        _MODDTTM1.ShowSearchOrder=(short)0;
                        _MODDTTM1.DefaultValue="";
                        _MODDTTM1.HasCheckConstraint=false;
                        oTable.Columns.Add("MODDTTM", _MODDTTM1);

                        SchemaColumn _C_ID1 = new SchemaColumn();
                        _C_ID1.Name="C_ID";
                        _C_ID1.CommonID="MessageId";
                        _C_ID1.DataType="G";
                        _C_ID1.ParentObject=oTable;
                        _C_ID1.Length=0;
                        _C_ID1.UseSearchOrder=(short)0;
                        _C_ID1.ShowSearchOrder=(short)0;
                        _C_ID1.DefaultValue="";
                        _C_ID1.HasCheckConstraint=false;
                        oTable.Columns.Add("C_ID", _C_ID1);

                        SchemaColumn _MESSAGEMODIFIEDBY1 = new SchemaColumn();
                        _MESSAGEMODIFIEDBY1.Name="MESSAGEMODIFIEDBY";
                        _MESSAGEMODIFIEDBY1.CommonID="MessageModifiedBy";
                        _MESSAGEMODIFIEDBY1.DataType="V";
                        _MESSAGEMODIFIEDBY1.ParentObject=oTable;
                        _MESSAGEMODIFIEDBY1.Length=30;
                        _MESSAGEMODIFIEDBY1.UseSearchOrder=(short)0;
                        _MESSAGEMODIFIEDBY1.ShowSearchOrder=(short)0;
                        _MESSAGEMODIFIEDBY1.DefaultValue="";
                        _MESSAGEMODIFIEDBY1.HasCheckConstraint=false;
                        oTable.Columns.Add("MESSAGEMODIFIEDBY", _MESSAGEMODIFIEDBY1);

                        SchemaColumn _MESSAGEMODIFIEDDATETIME1 = new SchemaColumn();
                        _MESSAGEMODIFIEDDATETIME1.Name="MESSAGEMODIFIEDDATETIME";
                        _MESSAGEMODIFIEDDATETIME1.CommonID="MessageModifiedDateTime";
                        _MESSAGEMODIFIEDDATETIME1.DataType="T";
                        _MESSAGEMODIFIEDDATETIME1.ParentObject=oTable;
                        _MESSAGEMODIFIEDDATETIME1.Length=0;
                        _MESSAGEMODIFIEDDATETIME1.UseSearchOrder=(short)0;
                        _MESSAGEMODIFIEDDATETIME1.ShowSearchOrder=(short)0;
                        _MESSAGEMODIFIEDDATETIME1.DefaultValue="";
                        _MESSAGEMODIFIEDDATETIME1.HasCheckConstraint=false;
                        oTable.Columns.Add("MESSAGEMODIFIEDDATETIME", _MESSAGEMODIFIEDDATETIME1);

                        SchemaColumn _NOUN1 = new SchemaColumn();
                        _NOUN1.Name="NOUN";
                        _NOUN1.CommonID="Noun";
                        _NOUN1.DataType="V";
                        _NOUN1.ParentObject=oTable;
                        _NOUN1.Length=250;
                        _NOUN1.UseSearchOrder=(short)0;
                        _NOUN1.ShowSearchOrder=(short)0;
                        _NOUN1.DefaultValue="";
                        _NOUN1.HasCheckConstraint=false;
                        oTable.Columns.Add("NOUN", _NOUN1);

                        SchemaColumn _ORIGINATINGENTRYKEY1 = new SchemaColumn();
                        _ORIGINATINGENTRYKEY1.Name="ORIGINATINGENTRYKEY";
                        _ORIGINATINGENTRYKEY1.CommonID="OriginatingEntry";
                        _ORIGINATINGENTRYKEY1.DataType="G";
                        _ORIGINATINGENTRYKEY1.ParentObject=oTable;
                        _ORIGINATINGENTRYKEY1.Length=0;
                        _ORIGINATINGENTRYKEY1.UseSearchOrder=(short)0;
                        _ORIGINATINGENTRYKEY1.ShowSearchOrder=(short)0;
                        _ORIGINATINGENTRYKEY1.DefaultValue="1";
                        _ORIGINATINGENTRYKEY1.HasCheckConstraint=false;
                        //FKeyInformation
                        _ORIGINATINGENTRYKEY1.FKey="Core.Messaging.INBOXENTRYLOG";
                        _ORIGINATINGENTRYKEY1.FKeyAsCommonID="Core.Messaging.InboxEntryLog";
                        _ORIGINATINGENTRYKEY1.FKeyColName="INBOXENTRYLOGKEY";
                        oTable.Columns.Add("ORIGINATINGENTRYKEY", _ORIGINATINGENTRYKEY1);

                        SchemaColumn _OUTBOXENTRYLOGKEY1 = new SchemaColumn();
                        _OUTBOXENTRYLOGKEY1.Name="OUTBOXENTRYLOGKEY";
                        _OUTBOXENTRYLOGKEY1.CommonID="OutboxEntryLogKey";
                        _OUTBOXENTRYLOGKEY1.DataType="G";
                        _OUTBOXENTRYLOGKEY1.ParentObject=oTable;
                        _OUTBOXENTRYLOGKEY1.Length=0;
                        _OUTBOXENTRYLOGKEY1.UseSearchOrder=(short)0;
                        _OUTBOXENTRYLOGKEY1.ShowSearchOrder=(short)0;
                        _OUTBOXENTRYLOGKEY1.DefaultValue="";
                        _OUTBOXENTRYLOGKEY1.HasCheckConstraint=false;
                        _OUTBOXENTRYLOGKEY1.Key="PRIMARY";
                        _OUTBOXENTRYLOGKEY1.RefTable="ZEQ_OUTBOXENTRYLOG";
                        oTable.PrimaryKeyColl.Add("OUTBOXENTRYLOGKEY");
                        oTable.Columns.Add("OUTBOXENTRYLOGKEY", _OUTBOXENTRYLOGKEY1);

                        SchemaColumn _C_MESSAGE_PRIORITY1 = new SchemaColumn();
                        _C_MESSAGE_PRIORITY1.Name="C_MESSAGE_PRIORITY";
                        _C_MESSAGE_PRIORITY1.CommonID="Priority";
                        _C_MESSAGE_PRIORITY1.DataType="I";
                        _C_MESSAGE_PRIORITY1.ParentObject=oTable;
                        _C_MESSAGE_PRIORITY1.Length=0;
                        _C_MESSAGE_PRIORITY1.UseSearchOrder=(short)0;
                        _C_MESSAGE_PRIORITY1.ShowSearchOrder=(short)0;
                        _C_MESSAGE_PRIORITY1.DefaultValue="4";
                        _C_MESSAGE_PRIORITY1.HasCheckConstraint=false;
                        oTable.Columns.Add("C_MESSAGE_PRIORITY", _C_MESSAGE_PRIORITY1);

                        SchemaColumn _C_WAS_PROCESSED1 = new SchemaColumn();
                        _C_WAS_PROCESSED1.Name="C_WAS_PROCESSED";
                        _C_WAS_PROCESSED1.CommonID="Processed";
                        _C_WAS_PROCESSED1.DataType="I";
                        _C_WAS_PROCESSED1.ParentObject=oTable;
                        _C_WAS_PROCESSED1.Length=0;
                        _C_WAS_PROCESSED1.UseSearchOrder=(short)0;
                        _C_WAS_PROCESSED1.ShowSearchOrder=(short)0;
                        _C_WAS_PROCESSED1.DefaultValue="0";
                        _C_WAS_PROCESSED1.HasCheckConstraint=false;
                        oTable.Columns.Add("C_WAS_PROCESSED", _C_WAS_PROCESSED1);

                        SchemaColumn _PROCESSINGRESULT1 = new SchemaColumn();
                        _PROCESSINGRESULT1.Name="PROCESSINGRESULT";
                        _PROCESSINGRESULT1.CommonID="ProcessingResult";
                        _PROCESSINGRESULT1.DataType="G";
                        _PROCESSINGRESULT1.ParentObject=oTable;
                        _PROCESSINGRESULT1.Length=0;
                        _PROCESSINGRESULT1.UseSearchOrder=(short)0;
                        _PROCESSINGRESULT1.ShowSearchOrder=(short)0;
                        _PROCESSINGRESULT1.DefaultValue="1";
                        _PROCESSINGRESULT1.HasCheckConstraint=false;
                        //FKeyInformation
                        _PROCESSINGRESULT1.FKey="Core.Messaging.MessageDataStorage";
                        _PROCESSINGRESULT1.FKeyAsCommonID="Core.Messaging.MessageDataStorage";
                        _PROCESSINGRESULT1.FKeyColName="MESSAGEDATAKEY";
                        oTable.Columns.Add("PROCESSINGRESULT", _PROCESSINGRESULT1);

                        SchemaColumn _RESUBMITTEDBY1 = new SchemaColumn();
                        _RESUBMITTEDBY1.Name="RESUBMITTEDBY";
                        _RESUBMITTEDBY1.CommonID="ReSubmittedBy";
                        _RESUBMITTEDBY1.DataType="V";
                        _RESUBMITTEDBY1.ParentObject=oTable;
                        _RESUBMITTEDBY1.Length=30;
                        _RESUBMITTEDBY1.UseSearchOrder=(short)0;
                        _RESUBMITTEDBY1.ShowSearchOrder=(short)0;
                        _RESUBMITTEDBY1.DefaultValue="";
                        _RESUBMITTEDBY1.HasCheckConstraint=false;
                        oTable.Columns.Add("RESUBMITTEDBY", _RESUBMITTEDBY1);

                        SchemaColumn _RESUBMITTEDDATE1 = new SchemaColumn();
                        _RESUBMITTEDDATE1.Name="RESUBMITTEDDATE";
                        _RESUBMITTEDDATE1.CommonID="ReSubmittedDate";
                        _RESUBMITTEDDATE1.DataType="T";
                        _RESUBMITTEDDATE1.ParentObject=oTable;
                        _RESUBMITTEDDATE1.Length=0;
                        _RESUBMITTEDDATE1.UseSearchOrder=(short)0;
                        _RESUBMITTEDDATE1.ShowSearchOrder=(short)0;
                        _RESUBMITTEDDATE1.DefaultValue="";
                        _RESUBMITTEDDATE1.HasCheckConstraint=false;
                        oTable.Columns.Add("RESUBMITTEDDATE", _RESUBMITTEDDATE1);

                        SchemaColumn _STATUS1 = new SchemaColumn();
                        _STATUS1.Name="STATUS";
                        _STATUS1.CommonID="Status";
                        _STATUS1.DataType="I";
                        _STATUS1.ParentObject=oTable;
                        _STATUS1.Length=0;
                        _STATUS1.UseSearchOrder=(short)0;
                        _STATUS1.ShowSearchOrder=(short)0;
                        _STATUS1.DefaultValue="0";
                        _STATUS1.HasCheckConstraint=true;
                        oTable.Columns.Add("STATUS", _STATUS1);

                        SchemaColumn _C_TENANT_ID1 = new SchemaColumn();
                        _C_TENANT_ID1.Name="C_TENANT_ID";
                        _C_TENANT_ID1.CommonID="TenantId";
                        _C_TENANT_ID1.DataType="V";
                        _C_TENANT_ID1.ParentObject=oTable;
                        _C_TENANT_ID1.Length=250;
                        _C_TENANT_ID1.UseSearchOrder=(short)0;
                        _C_TENANT_ID1.ShowSearchOrder=(short)0;
                        _C_TENANT_ID1.DefaultValue="";
                        _C_TENANT_ID1.HasCheckConstraint=false;
                        oTable.Columns.Add("C_TENANT_ID", _C_TENANT_ID1);

                        SchemaColumn _VERB1 = new SchemaColumn();
                        _VERB1.Name="VERB";
                        _VERB1.CommonID="Verb";
                        _VERB1.DataType="V";
                        _VERB1.ParentObject=oTable;
                        _VERB1.Length=250;
                        _VERB1.UseSearchOrder=(short)0;
                        _VERB1.ShowSearchOrder=(short)0;
                        _VERB1.DefaultValue="";
                        _VERB1.HasCheckConstraint=false;
                        oTable.Columns.Add("VERB", _VERB1);

                        SchemaColumn _C_XML1 = new SchemaColumn();
                        _C_XML1.Name="C_XML";
                        _C_XML1.CommonID="Xml";
                        _C_XML1.DataType="G";
                        _C_XML1.ParentObject=oTable;
                        _C_XML1.Length=0;
                        _C_XML1.UseSearchOrder=(short)0;
                        _C_XML1.ShowSearchOrder=(short)0;
                        _C_XML1.DefaultValue="1";
                        _C_XML1.HasCheckConstraint=false;
                        //FKeyInformation
                        _C_XML1.FKey="Core.Messaging.MessageDataStorage";
                        _C_XML1.FKeyAsCommonID="Core.Messaging.MessageDataStorage";
                        _C_XML1.FKeyColName="MESSAGEDATAKEY";
                        oTable.Columns.Add("C_XML", _C_XML1);

                        // We're finished with building the Schema Table, let's set the local
                        // reference to the component's schema table.
                        m_SchemaTable = oTable;
                    }
                }
            }
            oTable = m_SchemaTable;
            return oRes;
        }

        public static String GetTableNameOfChildCollection(String sFKCommonID)
        {
            if (sFKCommonID.CompareTo("AssociatedInboxEntryLogs") == 0)
                return "Core.Messaging.InboxEntryLog";
            if (sFKCommonID.CompareTo("OutboxHeaderLogs") == 0)
                return "Core.Messaging.OutboxHeaderLog";
            return null;
        }
    
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
           Result oRes = Result.Success;
            oTable = null;
            oRes = GetSchemaTable(out oTable);
            if(oRes.IsSuccess)
            {
                oRes = this.AppendParentClassColumnsToSchema(ref oTable);
            }
            return oRes;
        }

        public override Result SetDataValue(string name, object value)
        {
            Result oRes = Result.Success;
            switch(name.ToUpper())
            {
                case "ADDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.ADDBY)
                        {
                            _outboxEntryLogBaseData.SetDirty("ADDBY");
                            _outboxEntryLogBaseData.ADDBY = (string)value;
                            this.InternalOnPropertyChanged("ADDBY", _outboxEntryLogBaseData.ADDBY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("ADDBY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("ADDBY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "ADDDTTM": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.ADDDTTM)
                        {
                            _outboxEntryLogBaseData.SetDirty("ADDDTTM");
                            _outboxEntryLogBaseData.ADDDTTM = (System.DateTime)value;
                            this.InternalOnPropertyChanged("ADDDTTM", _outboxEntryLogBaseData.ADDDTTM);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("ADDDTTM");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("ADDDTTM");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "C_CREATED_DATE_TIME": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.C_CREATED_DATE_TIME)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_CREATED_DATE_TIME");
                            _outboxEntryLogBaseData.C_CREATED_DATE_TIME = (System.DateTime)value;
                            this.InternalOnPropertyChanged("C_CREATED_DATE_TIME", _outboxEntryLogBaseData.C_CREATED_DATE_TIME);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_CREATED_DATE_TIME");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_CREATED_DATE_TIME");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "IGNOREDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.IGNOREDBY)
                        {
                            _outboxEntryLogBaseData.SetDirty("IGNOREDBY");
                            _outboxEntryLogBaseData.IGNOREDBY = (string)value;
                            this.InternalOnPropertyChanged("IGNOREDBY", _outboxEntryLogBaseData.IGNOREDBY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("IGNOREDBY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("IGNOREDBY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "IGNOREDDATE": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.IGNOREDDATE)
                        {
                            _outboxEntryLogBaseData.SetDirty("IGNOREDDATE");
                            _outboxEntryLogBaseData.IGNOREDDATE = (System.DateTime)value;
                            this.InternalOnPropertyChanged("IGNOREDDATE", _outboxEntryLogBaseData.IGNOREDDATE);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("IGNOREDDATE");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("IGNOREDDATE");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "MODBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.MODBY)
                        {
                            _outboxEntryLogBaseData.SetDirty("MODBY");
                            _outboxEntryLogBaseData.MODBY = (string)value;
                            this.InternalOnPropertyChanged("MODBY", _outboxEntryLogBaseData.MODBY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("MODBY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("MODBY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "MODDTTM": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.MODDTTM)
                        {
                            _outboxEntryLogBaseData.SetDirty("MODDTTM");
                            _outboxEntryLogBaseData.MODDTTM = (System.DateTime)value;
                            this.InternalOnPropertyChanged("MODDTTM", _outboxEntryLogBaseData.MODDTTM);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("MODDTTM");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("MODDTTM");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "C_ID": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int64)
                    {
                        if ((System.Int64)value != _outboxEntryLogBaseData.C_ID)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_ID");
                            _outboxEntryLogBaseData.C_ID = (System.Int64)value;
                            this.InternalOnPropertyChanged("C_ID", _outboxEntryLogBaseData.C_ID);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_ID");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_ID");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
                    }
                    break;
                case "MESSAGEMODIFIEDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.MESSAGEMODIFIEDBY)
                        {
                            _outboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDBY");
                            _outboxEntryLogBaseData.MESSAGEMODIFIEDBY = (string)value;
                            this.InternalOnPropertyChanged("MESSAGEMODIFIEDBY", _outboxEntryLogBaseData.MESSAGEMODIFIEDBY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDBY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDBY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "MESSAGEMODIFIEDDATETIME": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME)
                        {
                            _outboxEntryLogBaseData.SetDirty("MESSAGEMODIFIEDDATETIME");
                            _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = (System.DateTime)value;
                            this.InternalOnPropertyChanged("MESSAGEMODIFIEDDATETIME", _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("MESSAGEMODIFIEDDATETIME");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("MESSAGEMODIFIEDDATETIME");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "NOUN": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.NOUN)
                        {
                            _outboxEntryLogBaseData.SetDirty("NOUN");
                            _outboxEntryLogBaseData.NOUN = (string)value;
                            this.InternalOnPropertyChanged("NOUN", _outboxEntryLogBaseData.NOUN);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("NOUN");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("NOUN");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "ORIGINATINGENTRYKEY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int64)
                    {
                        if ((System.Int64)value != _outboxEntryLogBaseData.ORIGINATINGENTRYKEY)
                        {
                            _outboxEntryLogBaseData.SetDirty("ORIGINATINGENTRYKEY");
                            _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = (System.Int64)value;
                            this.InternalOnPropertyChanged("ORIGINATINGENTRYKEY", _outboxEntryLogBaseData.ORIGINATINGENTRYKEY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("ORIGINATINGENTRYKEY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("ORIGINATINGENTRYKEY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
                    }
                    break;
                case "OUTBOXENTRYLOGKEY": // Column name we don't want to make readonly
                    if (value is Int64)
                    {
                        if ((Int64)value != _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY)
                        {
                            _outboxEntryLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");
                            IsValid = false;
                            IsLoaded = false;
                            _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = (System.Int64)value;
                            // This notifies the parent component that something important has changed.
                            NotifyParent();
                            this.InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("OUTBOXENTRYLOGKEY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
                    }
                    break;
                case "C_MESSAGE_PRIORITY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int32)
                    {
                        if ((System.Int32)value != _outboxEntryLogBaseData.C_MESSAGE_PRIORITY)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_MESSAGE_PRIORITY");
                            _outboxEntryLogBaseData.C_MESSAGE_PRIORITY = (System.Int32)value;
                            this.InternalOnPropertyChanged("C_MESSAGE_PRIORITY", _outboxEntryLogBaseData.C_MESSAGE_PRIORITY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_MESSAGE_PRIORITY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_MESSAGE_PRIORITY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value)));
                    }
                    break;
                case "C_WAS_PROCESSED": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int32)
                    {
                        if ((System.Int32)value != _outboxEntryLogBaseData.C_WAS_PROCESSED)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_WAS_PROCESSED");
                            _outboxEntryLogBaseData.C_WAS_PROCESSED = (System.Int32)value;
                            this.InternalOnPropertyChanged("C_WAS_PROCESSED", _outboxEntryLogBaseData.C_WAS_PROCESSED);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_WAS_PROCESSED");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_WAS_PROCESSED");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value)));
                    }
                    break;
                case "PROCESSINGRESULT": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int64)
                    {
                        if ((System.Int64)value != _outboxEntryLogBaseData.PROCESSINGRESULT)
                        {
                            _outboxEntryLogBaseData.SetDirty("PROCESSINGRESULT");
                            _outboxEntryLogBaseData.PROCESSINGRESULT = (System.Int64)value;
                            this.InternalOnPropertyChanged("PROCESSINGRESULT", _outboxEntryLogBaseData.PROCESSINGRESULT);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("PROCESSINGRESULT");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("PROCESSINGRESULT");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
                    }
                    break;
                case "RESUBMITTEDBY": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.RESUBMITTEDBY)
                        {
                            _outboxEntryLogBaseData.SetDirty("RESUBMITTEDBY");
                            _outboxEntryLogBaseData.RESUBMITTEDBY = (string)value;
                            this.InternalOnPropertyChanged("RESUBMITTEDBY", _outboxEntryLogBaseData.RESUBMITTEDBY);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("RESUBMITTEDBY");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("RESUBMITTEDBY");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "RESUBMITTEDDATE": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is DateTime)
                    {
                        if ((System.DateTime)value != _outboxEntryLogBaseData.RESUBMITTEDDATE)
                        {
                            _outboxEntryLogBaseData.SetDirty("RESUBMITTEDDATE");
                            _outboxEntryLogBaseData.RESUBMITTEDDATE = (System.DateTime)value;
                            this.InternalOnPropertyChanged("RESUBMITTEDDATE", _outboxEntryLogBaseData.RESUBMITTEDDATE);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("RESUBMITTEDDATE");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("RESUBMITTEDDATE");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.DateTime", System.Convert.ToString(value)));
                    }
                    break;
                case "STATUS": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Welririx.Core.Messaging.OutboundMessageStatus)
                    {
                        this.SetProperty("Status", value);
                    }
                    else if (value is Int32)
                    {
                        if ((System.Int32)value != _outboxEntryLogBaseData.STATUS)
                        {
                            _outboxEntryLogBaseData.SetDirty("STATUS");
                            _outboxEntryLogBaseData.STATUS = (System.Int32)value;
                            this.InternalOnPropertyChanged("STATUS", _outboxEntryLogBaseData.STATUS);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("STATUS");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("STATUS");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int32", System.Convert.ToString(value)));
                    }
                    break;
                case "C_TENANT_ID": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.C_TENANT_ID)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_TENANT_ID");
                            _outboxEntryLogBaseData.C_TENANT_ID = (string)value;
                            this.InternalOnPropertyChanged("C_TENANT_ID", _outboxEntryLogBaseData.C_TENANT_ID);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_TENANT_ID");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_TENANT_ID");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "VERB": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is String)
                    {
                        if ((string)value != _outboxEntryLogBaseData.VERB)
                        {
                            _outboxEntryLogBaseData.SetDirty("VERB");
                            _outboxEntryLogBaseData.VERB = (string)value;
                            this.InternalOnPropertyChanged("VERB", _outboxEntryLogBaseData.VERB);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("VERB");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("VERB");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.String", System.Convert.ToString(value)));
                    }
                    break;
                case "C_XML": // Column name we don't want to make readonly
                    if (CanAutoLoad(name))
                    {
                        LoadByKey();
                    }
                    if (value is Int64)
                    {
                        if ((System.Int64)value != _outboxEntryLogBaseData.C_XML)
                        {
                            _outboxEntryLogBaseData.SetDirty("C_XML");
                            _outboxEntryLogBaseData.C_XML = (System.Int64)value;
                            this.InternalOnPropertyChanged("C_XML", _outboxEntryLogBaseData.C_XML);
                        }
                        //Component fields are only empty when the member variable is built using NullDefault Empty Value
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryLogBaseData.SetNull("C_XML");
                        }
                        else
                        {
                            _outboxEntryLogBaseData.SetNotNull("C_XML");
                        }
                    }
                    else
                    {
                        // invalid value
                        oRes = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
                    }
                    break;
                default:
                    oRes = base.SetDataValue(name, value);
                    break;

            }
            return oRes;

        }

        public override void SetDefaultValues()
        {
            _outboxEntryLogBaseData.ADDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.IGNOREDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.IGNOREDDATE = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.MODBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.C_ID = NullDefault.LongDefault;
            _outboxEntryLogBaseData.MESSAGEMODIFIEDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.MESSAGEMODIFIEDDATETIME = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.NOUN = NullDefault.StringDefault;
            _outboxEntryLogBaseData.ORIGINATINGENTRYKEY = NullDefault.LongDefault;
            _outboxEntryLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
            _outboxEntryLogBaseData.C_MESSAGE_PRIORITY = 4;
            _outboxEntryLogBaseData.C_WAS_PROCESSED = 0;
            _outboxEntryLogBaseData.PROCESSINGRESULT = NullDefault.LongDefault;
            _outboxEntryLogBaseData.RESUBMITTEDBY = NullDefault.StringDefault;
            _outboxEntryLogBaseData.RESUBMITTEDDATE = NullDefault.DateTimeDefault;
            _outboxEntryLogBaseData.STATUS = 0;
            _outboxEntryLogBaseData.C_TENANT_ID = NullDefault.StringDefault;
            _outboxEntryLogBaseData.VERB = NullDefault.StringDefault;
            _outboxEntryLogBaseData.C_XML = NullDefault.LongDefault;
            base.SetDefaultValues();
        }
        #endregion Component Methods
    }

}
