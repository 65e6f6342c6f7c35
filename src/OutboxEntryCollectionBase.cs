using System;
using System.Runtime.Serialization;
using System.Xml.Schema;
using Welririx.Core.AccessControl;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
namespace Welririx.Core.Messaging
{
    ///<summary>
    ///	Business-object collection of OutboxEntry.
    ///</summary>
    [System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class OutboxEntryCollectionBase : ComponentCollection, IOutboxEntryCollectionBase
    {
        /// <summary>
        /// Business-object data store.
        /// </summary>
        private OutboxEntryBase.OutboxEntryBaseData _outboxEntryBaseData = new OutboxEntryBase.OutboxEntryBaseData();

        #region  Constructors
        /// <summary>
        /// No-args constructor.
        /// </summary>
        public OutboxEntryCollectionBase()
        {
            m_sTableName = "COR_OUTBOX_ENTRY";
            KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
            SetDefaultValues();
        }
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">Serialization context</param>
        public OutboxEntryCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            m_sTableName = "COR_OUTBOX_ENTRY";
            KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
            SetDefaultValues();
        }
        #endregion

        /// <summary>
        /// Gets or sets the moniker(s) of the kind(s) of component(s) contained by this collection.
        /// </summary>
        /// <remarks>This is used during child-object creation.</remarks>
        protected override string ChildMoniker => "Welririx.Core.Messaging.OutboxEntry";

        /// <summary>
        /// Gets or sets the unique identifier for each message added to the outbox [Not Null] [PK]
        /// </summary>
        /// <seealso cref="Welririx.Core.Messaging.IOutboxEntryBase.MessageId"/>
        public virtual long MessageId
        {
            get
            {
                return _outboxEntryBaseData.C_ID;
            }
            set
            {
                bool bContextChanged = false;
                bool bPropChanged = false;
                if (_outboxEntryBaseData.C_ID != value)
                {
                    _outboxEntryBaseData.SetDirty("C_ID");
                    bPropChanged = true;
                    IsValid = false;
                    IsLoaded = false;
                    bContextChanged = true;
                }
                if (IsEmptyValue(value))
                {
                    _outboxEntryBaseData.SetNull("C_ID");
                    _outboxEntryBaseData.C_ID = NullDefault.LongDefault;
                }
                else
                {
                    _outboxEntryBaseData.SetNotNull("C_ID");
                    _outboxEntryBaseData.C_ID = value;
                }
                if (bContextChanged)
                {
                    NotifyParent();
                }
                if (bPropChanged)
                {
                    InternalOnPropertyChanged("C_ID", _outboxEntryBaseData.C_ID);
                }
            }
        }

        /// <summary>
        /// Gets the system license name this component belongs to.
        /// </summary>
        public override string SystemLicense => "Messaging";

        /// <summary>
        /// Gets business-object-collection's underlying data-store.
        /// </summary>
        [ClientVisibility(ClientVisibility.VisibilityLevel.AssemblyPrivate)]
        public override IComponentData UnderlyingDataStore => _outboxEntryBaseData;

        /// <summary>
        /// Gets corresponding business-object-collection data-value address.
        /// </summary>
        /// <param name="name">Column-name for underlying business-object-collection data-value.</param>
        /// <returns>Any data-value.</returns>
        /// <seealso cref="Welririx.Core.Business.Component.GetDataValue"/>
        /// <seealso cref="Welririx.Core.Serialization.ISerializableData"/>
        public override object GetDataValue(string name)
        {
            var oResult = new object();

            switch (name.ToUpper())
            {
                case "C_ID":
                    oResult = _outboxEntryBaseData.C_ID;
                    break;
                default:
                    oResult = base.GetDataValue(name);
                    break;
            }
            return oResult;
        }

        /// <summary>
        /// Gets table-schema information.
        /// </summary>
        /// <remarks>Please note that [retVal].Columns[0] holds the column names, paired with their respective ordinals;
        /// [retVal].Columns[1] holds actual data types.</remarks>
        /// <seealso cref="Welririx.Core.Business.Component.GetSchemaTable"/>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return OutboxEntryBase.GetSchemaTable(out oTable);
        }
        /// <summary>
        /// Gets the schema for this object. See <see cref="SchemaTable"/>.
        /// </summary>
        /// <param name="oTable">The SchemaTable to be returned.</param>
        /// <returns>Result</returns>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return OutboxEntryBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Sets business-object-collection data-value by corresponding column-name.
        /// </summary>
        /// <param name="name">Corresponding column-name.</param>
        /// <param name="value">Intended data-value.</param>
        /// <returns>Indication of success or failure.</returns>
        /// <seealso cref="Welririx.Core.Business.Component.SetDataValue"/>
        /// <seealso cref="Welririx.Core.Serialization.ISerializableData"/>
        public override Result SetDataValue(string name, object value)
        {
            Result oResult = Result.Success;

            switch (name.ToUpper())
            {
                case "C_ID":
                    if (value is System.Int64)
                    {
                        if ((System.Int64)value != _outboxEntryBaseData.C_ID)
                        {
                            _outboxEntryBaseData.SetDirty("C_ID");
                            IsValid = false;
                            IsLoaded = false;
                            _outboxEntryBaseData.C_ID = (System.Int64)value;
                            NotifyParent();
                            InternalOnPropertyChanged("C_ID", _outboxEntryBaseData.C_ID);
                        }
                        if (IsEmptyValue(value))
                        {
                            _outboxEntryBaseData.SetNull("C_ID");
                        }
                        else
                        {
                            _outboxEntryBaseData.SetNotNull("C_ID");
                        }
                    }
                    else
                    {
                        oResult = new Result(28011, ResultSeverity.System, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", Convert.ToString(value)));
                    }
                    break;
                default:
                    oResult = base.SetDataValue(name, value);
                    break;
            }
            return oResult;
        }
        /// <summary>
        /// Initializes this component's field values to default.
        /// </summary>
        /// <seealso cref="Welririx.Core.Business.Component.SetDefaultValues()"/>
        public override void SetDefaultValues()
        {
            _outboxEntryBaseData.ADDBY = NullDefault.StringDefault;
            _outboxEntryBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _outboxEntryBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
            _outboxEntryBaseData.C_ID = 1L;
            _outboxEntryBaseData.C_MESSAGE_PRIORITY = 1;
            _outboxEntryBaseData.C_TENANT_ID = " ";
            _outboxEntryBaseData.C_WAS_PROCESSED = 1;
            _outboxEntryBaseData.C_XML = " ";
            _outboxEntryBaseData.MODBY = NullDefault.StringDefault;
            _outboxEntryBaseData.MODDTTM = NullDefault.DateTimeDefault;
            base.SetDefaultValues();
        }

    }
}
