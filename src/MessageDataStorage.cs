#pragma warning disable 1591
using System;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;
using Welririx.Core.Logging;

namespace Welririx.Core.Messaging
{
#region MessageDataStorage class
    [Serializable]
	public class MessageDataStorage : MessageDataStorageBase, IMessageDataStorage
	{
		private const string AddSavePoint = "A_849108628005070_11";
		private const string DeleteSavePoint = "D_849108628005070_11";
		private const string UpdateSavePoint = "U_849108628005070_11";
        #region Parameterless Constructor
		public MessageDataStorage() : base() {}
        #endregion

        #region Serialization Constructor

		/// <exclude/>
		public MessageDataStorage(SerializationInfo info, StreamingContext context) : base(info, context) {}
        #endregion

		#region Transaction metods

  		/// <summary>
        /// Persists all of the MessageDataStorage record properties into the database,
        /// or updates the existing record if it already exists.
        /// </summary>
		/// <returns>Success if successful, otherwise an instance
		/// of Failure or PartialSuccess describing
		/// the warning or failure.</returns>
        public override Result Add()
        {
			Result result = Result.Success;

			result = BeginTransaction(AddSavePoint);
            if (result.IsSuccess)
            {
                try
                {
					result = AddInternal();
                	if (result.IsSuccess)
					{
						result = CommitTransaction(AddSavePoint);
					}
					else
					{
						result = result.Add(RollBackTransaction(AddSavePoint));
					}
				}
                catch (Exception e)
                {
					result = result.Add(RollBackTransaction(AddSavePoint));
					result = result.Add(new Result(2031, ResultSeverity.Error, e));
                }
        	}

			return result;
    	}

 		/// <summary>
        /// Deletes the existing record from the database based on unique properties.
        /// </summary>
		/// <returns>Success if successful, otherwise an instance
		/// of Failure or PartialSuccess describing
		/// the warning or failure.</returns>
        public override Result Delete()
        {
			Result result = Result.Success;

			result = BeginTransaction(DeleteSavePoint);
            if (result.IsSuccess)
            {
                try
                {
					result = DeleteInternal();
                	if (result.IsSuccess)
				    {
						result = CommitTransaction(DeleteSavePoint);
					}
					else
					{
						result = result.Add(RollBackTransaction(DeleteSavePoint));
					}
				}
                catch (Exception e)
                {
					result = result.Add(RollBackTransaction(DeleteSavePoint));
					result = result.Add(new Result(2033, ResultSeverity.Error, e));
                }
        	}

			return result;
    	}

 		/// <summary>
        /// Persists all of the current record properties into the database.
        /// </summary>
		/// <returns>Success if successful, otherwise an instance
		/// of Failure or PartialSuccess describing
		/// the warning or failure.</returns>
        public override Result Update()
        {
			Result result = Result.Success;

			result = BeginTransaction(UpdateSavePoint);
            if (result.IsSuccess)
            {
                try
                {
					result = UpdateInternal();
                	if (result.IsSuccess)
				    {
						result = CommitTransaction(UpdateSavePoint);
					}
					else
					{
						result = result.Add(RollBackTransaction(UpdateSavePoint));
					}
				}
                catch (Exception e)
                {
					result = result.Add(RollBackTransaction(UpdateSavePoint));
					result = result.Add(new Result(2032, ResultSeverity.Error, e));
                }
        	}

			return result;
    	}
		#endregion
	}
#endregion

#region MessageDataStorageCollectionBase class
    /// <summary>
    /// Base Collection class for MessageDataStorage that implements IXmlSerializable.
    /// </summary>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0","8.4.0.0")]
	public class MessageDataStorageCollectionBase : ComponentCollection, IMessageDataStorageCollectionBase
	{
        #region Class Level Members
        private MessageDataStorageBase.MessageDataStorageBaseData _messageDataStorageBaseData = new MessageDataStorageBase.MessageDataStorageBaseData();
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDataStorageCollectionBase"/> class.
        /// </summary>
        public MessageDataStorageCollectionBase(): base()
		{
			m_sTableName = "MessageDataStorage";
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "MESSAGEDATAKEY"));

            SetDefaultValues();
        }

        /// <exclude/>
		public MessageDataStorageCollectionBase(SerializationInfo info, StreamingContext context)
			               : base(info, context)
		{
			m_sTableName = "MessageDataStorage";
			this.KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "MESSAGEDATAKEY"));

            SetDefaultValues();
        }

        #endregion

		#region public properties

		#region ChildMoniker

		/// <summary>
        /// Gets the moniker of the child Component. 
		/// </summary>
		/// <value>The child Component moniker.</value>
		protected override string ChildMoniker
		{
		     get {return typeof(MessageDataStorage).FullName;}
		}
		#endregion

		#region MessageDataKey

		/// <summary>
        /// Gets or sets the <c>MESSAGEDATAKEY</c> property.
        /// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "3#")] 
		public virtual long MessageDataKey
		{
            get
			{
                return _messageDataStorageBaseData.MESSAGEDATAKEY;
            }
            set
			{
			    bool bNotify = false;
			    bool bNotifyChange = false;

				if (_messageDataStorageBaseData.MESSAGEDATAKEY != value)
				{
					_messageDataStorageBaseData.SetDirty("MESSAGEDATAKEY");
					bNotifyChange = true;
					IsValid = false;
					IsLoaded = false;
					bNotify = true;
				}

                if (IsEmptyValue(value))
                {
                    _messageDataStorageBaseData.SetNull("MESSAGEDATAKEY");
                    _messageDataStorageBaseData.MESSAGEDATAKEY = NullDefault.LongDefault;
				}
                else
				{
                    _messageDataStorageBaseData.SetNotNull("MESSAGEDATAKEY");
                    _messageDataStorageBaseData.MESSAGEDATAKEY = value;
				}

				if (bNotify)
				    NotifyParent();

				if (bNotifyChange)
                    InternalOnPropertyChanged("MESSAGEDATAKEY", _messageDataStorageBaseData.MESSAGEDATAKEY);
            }
        }
		#endregion

		#region SystemLicense

		/// <summary>
		/// Gets the System License name to which this Component belongs.
		/// </summary>
		/// <value>The name of the license.</value>
		public override string SystemLicense
		{
			get {return "Messaging";}
		}
		#endregion

		#region UnderlyingDataStore


        #region IComponentDataProvider Members

		/// <exclude/>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Administrator)]
		public override IComponentData UnderlyingDataStore
		{
			get {return _messageDataStorageBaseData;}
		}

		#endregion
		#endregion


		#endregion

		#region Public methods

        #region GetDataValue


        /// <summary>
        /// Gets the value of the specified field.
        /// </summary>
        /// <param name="name">The field name.</param>
        /// <returns>The value of the field.</returns>
        // ReSharper disable once InconsistentNaming
        public override object GetDataValue(String name)
        {
			object val = null;

			switch(name.ToUpper())
			{
			case "MESSAGEDATAKEY":
                    val = _messageDataStorageBaseData.MESSAGEDATAKEY;
				break;
			default:
				//Call the parent to return the value.
					val = base.GetDataValue(name);
				break;
			}

			return val;
		}
        #endregion

		#region GetSchemaTable

		/// <summary>
		/// Gets the SchemaTable of the underling data store.
		/// </summary>
		/// <param name="oTable">The schema table.</param>
		/// <returns>A Result indicating succes or failure.</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return MessageDataStorageBase.GetSchemaTable(out oTable);
		}

        /// <summary>
        /// Gets the schema table.
        /// </summary>
        /// <param name="oTable">The schema table.</param>
        /// <returns>A Result indicating succes or failure.</returns>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return MessageDataStorageBase.GetSchemaTable(out oTable);
		}
		#endregion

        #region SetDataValue
		/// <summary>
		/// Sets the value.
		/// </summary>
		/// <param name="name">The name.</param>
		/// <param name="value">The value.</param>
		/// <returns>Success if successful, otherwise an instance
		/// of Failure or PartialSuccess describing
		/// the warning or failure</returns>
		public override Result SetDataValue(String name, object value)
		{
			Result result = Result.Success;

            switch(name.ToUpper())
			{
			case "MESSAGEDATAKEY":
		        if(value is Int64)
				{ 
					if((Int64)value != _messageDataStorageBaseData.MESSAGEDATAKEY)
					{
						_messageDataStorageBaseData.SetDirty("MESSAGEDATAKEY");
		    	    	IsValid = false;
			    	    IsLoaded = false;
				    	_messageDataStorageBaseData.MESSAGEDATAKEY = (Int64)value;
						NotifyParent();
		                InternalOnPropertyChanged("MESSAGEDATAKEY", _messageDataStorageBaseData.MESSAGEDATAKEY);
		            }
		            if(IsEmptyValue(value))
                        _messageDataStorageBaseData.SetNull("MESSAGEDATAKEY");
					else
                        _messageDataStorageBaseData.SetNotNull("MESSAGEDATAKEY");
				}
				else
					result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)}));
                break;
			default:
				//Call the parent to set the value.
					result = base.SetDataValue(name, value);
				break;
			}

			return result;
		}
        #endregion

        #region SetDefaultValues
        /// <seealso cref="Welririx.Core.ComponentSchema.IComponentSchema.SetDefaultValues" />
        public override void SetDefaultValues()
        {
            _messageDataStorageBaseData.ADDBY = NullDefault.StringDefault;
            _messageDataStorageBaseData.ADDDTTM = NullDefault.DateTimeDefault;
            _messageDataStorageBaseData.MESSAGEDATA = NullDefault.StringDefault;
            _messageDataStorageBaseData.MESSAGEDATAKEY = NullDefault.LongDefault;
            _messageDataStorageBaseData.MODBY = NullDefault.StringDefault;
            _messageDataStorageBaseData.MODDTTM = NullDefault.DateTimeDefault;

			base.SetDefaultValues();
        }
        #endregion
        #endregion
	}
#endregion

#region MessageDataStorageCollection class
    [Serializable]
    public class MessageDataStorageCollection : MessageDataStorageCollectionBase, IMessageDataStorageCollection
    {
        #region Constructors
        public MessageDataStorageCollection() : base() { }
        public MessageDataStorageCollection(SerializationInfo info, StreamingContext context) : base(info, context) { }
        #endregion
    }
#endregion
}
#pragma warning restore 1591
