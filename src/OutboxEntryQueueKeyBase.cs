using System;
using System.Xml.Serialization;
using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class OutboxEntryQueueKeyBase : Component, IOutboxEntryQueueKeyBase
	{
		protected static SchemaTable m_SchemaTable;
		private OutboxEntryQueueKeyBaseData _outboxEntryQueueKeyBaseData = new OutboxEntryQueueKeyBaseData();
		private static object m_SchemaTableSync = new Object();

		/// <summary>
		/// Initializes a new instance of the OutboxEntryQueueKeyBase class.
		/// </summary>
		public OutboxEntryQueueKeyBase() 
		{
			base.m_sTableName = "OUTBOXENTRYQUEUEKEY";
			
			KeyColumns.Add(new DBRef(this.m_sTableName, "QUEUEKEYID"));
			ParentLinkages.Add(new DBParentLinkage("QUEUEID", "QUEUEID", "OUTBOXENTRYQUEUE"));
			
			this.SetDefaultValues();
		}

		/// <summary>
		/// Initializes a new instance of the OutboxEntryQueueKeyBase class.
		/// </summary>
		public OutboxEntryQueueKeyBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
		{
			base.m_sTableName = "OUTBOXENTRYQUEUEKEY";
			
			KeyColumns.Add(new DBRef(base.m_sTableName, "QUEUEKEYID"));
			ParentLinkages.Add(new DBParentLinkage("QUEUEID", "QUEUEID", "OUTBOXENTRYQUEUE"));
			
			this.SetDefaultValues();
		}

	 
		/// <summary>
		/// The value for the Column column.
		/// </summary>
		public virtual string Column
		{
			get { if (CanAutoLoad("KEYCOLUMN")) { LoadByKey(); } return _outboxEntryQueueKeyBaseData.KEYCOLUMN; }
			set
		{
			if (CanAutoLoad("KEYCOLUMN")) { LoadByKey(); }
			bool checkevents=false;
			if( _outboxEntryQueueKeyBaseData.KEYCOLUMN != value)
			{
				_outboxEntryQueueKeyBaseData.SetDirty("KEYCOLUMN");
				checkevents=true;
			}
			if (IsEmptyValue(value)) {
				_outboxEntryQueueKeyBaseData.SetNull("KEYCOLUMN");
				_outboxEntryQueueKeyBaseData.KEYCOLUMN = NullDefault.StringDefault;
			} 
			else {
				_outboxEntryQueueKeyBaseData.SetNotNull("KEYCOLUMN");
				_outboxEntryQueueKeyBaseData.KEYCOLUMN = value;
			}
			if (checkevents) { InternalOnPropertyChanged("KEYCOLUMN", _outboxEntryQueueKeyBaseData.KEYCOLUMN); }
		}
	}
		/// <summary>
		/// The related value for the OutboxEntryQueue column.
		/// </summary>
		public virtual IOutboxEntryQueue OutboxEntryQueue
		{
			get
			{
				if (CanAutoLoad("QUEUEID")) { LoadByKey(); }
				Result retVal = null;
					IComponent oComponent = null;
					if(_outboxEntryQueueKeyBaseData.QUEUEID == Welririx.Core.Business.NullDefault.LongDefault)
					{
						_outboxEntryQueueKeyBaseData.QUEUEID = 1;
						_outboxEntryQueueKeyBaseData.SetNotNull("QUEUEID");
					}
					retVal = GetChild("Welririx.Core.Messaging.OutboxEntryQueue", "OutboxEntryQueue", ref oComponent, true);
					
					if (retVal[0].Code == (long)MessagingResultCodes.OUTBOXENTRYQUEUE_NULLRECORD) // If Null Record
					{
						((IOutboxEntryQueueBase)oComponent).QueueID = _outboxEntryQueueKeyBaseData.QUEUEID;
					}
					else if(oComponent!=null)
					{
						_outboxEntryQueueKeyBaseData.QUEUEID = ((IOutboxEntryQueueBase)oComponent).QueueID;
						base.InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueKeyBaseData.QUEUEID);
					}
					
					return (IOutboxEntryQueue)oComponent;

			}
			set
			{
				if (CanAutoLoad("QUEUEID")) { LoadByKey(); }
				bool checkevents = false; 
				if( (value==null && _outboxEntryQueueKeyBaseData.QUEUEID != NullDefault.LongDefault) || (value!=null && _outboxEntryQueueKeyBaseData.QUEUEID != ((IOutboxEntryQueueBase)value).QueueID) )
				{
					_outboxEntryQueueKeyBaseData.SetDirty("QUEUEID");
					checkevents=true;
				}
				if(value==null || ((IOutboxEntryQueueBase)value).QueueID==0)
				{
					RemoveChild("Welririx.Core.Messaging.OutboxEntryQueue", "OutboxEntryQueue");
					_outboxEntryQueueKeyBaseData.QUEUEID = 1;
				}
				else
				{
					SetChild("Welririx.Core.Messaging.OutboxEntryQueue", "OutboxEntryQueue", value);
					_outboxEntryQueueKeyBaseData.QUEUEID = ((IOutboxEntryQueueBase)value).QueueID;
				}
				_outboxEntryQueueKeyBaseData.SetNotNull("QUEUEID");
				if (checkevents) { InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueKeyBaseData.QUEUEID); }
			}
		}

	 
		/// <summary>
		/// The value for the PrimaryKey column.
		/// </summary>
		public virtual string PrimaryKey
		{
			get { if (CanAutoLoad("PRIMARYKEY")) { LoadByKey(); } return _outboxEntryQueueKeyBaseData.PRIMARYKEY; }
			set
		{
			if (CanAutoLoad("PRIMARYKEY")) { LoadByKey(); }
			bool checkevents=false;
			if( _outboxEntryQueueKeyBaseData.PRIMARYKEY != value)
			{
				_outboxEntryQueueKeyBaseData.SetDirty("PRIMARYKEY");
				checkevents=true;
			}
			if (IsEmptyValue(value)) {
				_outboxEntryQueueKeyBaseData.SetNull("PRIMARYKEY");
				_outboxEntryQueueKeyBaseData.PRIMARYKEY = NullDefault.StringDefault;
			} 
			else {
				_outboxEntryQueueKeyBaseData.SetNotNull("PRIMARYKEY");
				_outboxEntryQueueKeyBaseData.PRIMARYKEY = value;
			}
			if (checkevents) { InternalOnPropertyChanged("PRIMARYKEY", _outboxEntryQueueKeyBaseData.PRIMARYKEY); }
		}
	}
		/// <summary>
		/// The value for the QueueKeyID column.
		/// </summary>
		public virtual long QueueKeyID
		{
			get { return _outboxEntryQueueKeyBaseData.QUEUEKEYID; }
			set
		{
			bool checkParent = false;
			bool checkevents = false;
			if(_outboxEntryQueueKeyBaseData.QUEUEKEYID!=value)
			{
				_outboxEntryQueueKeyBaseData.SetDirty("QUEUEKEYID");
				checkevents = true;
				base.IsValid = false;
				base.IsLoaded = false;
				checkParent = true;
			}
			if (IsEmptyValue(value)) {
				_outboxEntryQueueKeyBaseData.SetNull("QUEUEKEYID");
				_outboxEntryQueueKeyBaseData.QUEUEKEYID = NullDefault.LongDefault;
			} 
			else {
				_outboxEntryQueueKeyBaseData.SetNotNull("QUEUEKEYID");
				_outboxEntryQueueKeyBaseData.QUEUEKEYID = value;
			}
			if (checkParent) { NotifyParent(); }
			if (checkevents) { InternalOnPropertyChanged("QUEUEKEYID", _outboxEntryQueueKeyBaseData.QUEUEKEYID); }
		}
	}


		/// <summary>
		/// Returns the license code for this component's product family. Should return an valid License code or blank.
		/// </summary>
		public override string SystemLicense
		{
			get { return "Messaging"; }
		} 

		/// <summary>
		/// Returns a reference to the underlying data for this object.
		/// </summary>
		[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Visible)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _outboxEntryQueueKeyBaseData; }
		} 
		protected override Result CheckAllRequired()
		{
			Result ret = Result.Success;
			Result subRes = Result.Success;
			ret = base.CheckAllRequired();
			if(IsNull("QUEUEKEYID") && ComponentStatus != ComponentProcessStatus.Existing)
			{
				ret = ret.Add(new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORREQUIRED , ResultSeverity.ValidationError, LoadLocalString("Component_ErrorRequired", new string[]{"QueueKeyID", "OutboxEntryQueueKey"} )));
			}
			return ret;
		}

		protected override Result CheckChildrenInDatabase()
		{
			Result ret = Result.Success;
			Result subRes = Result.Success;
			ret = base.CheckChildrenInDatabase();
			if(OutboxEntryQueue!=null)
			{
				subRes = OutboxEntryQueue.CheckInDatabase();
				if( !subRes.IsSuccess )
				{
					ret = ret.Add(new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDRECORD , ResultSeverity.ValidationError, LoadLocalString("Component_ErrorInvalidRecord", new string[] {"OutboxEntryQueue"})));
					ret = ret.Add(subRes);
				}
				else if( IsDirty("QUEUEID") && OutboxEntryQueue.IsEffective==false && ((IReadOnlyComponent)OutboxEntryQueue).IsLoaded )
				{
					ret = ret.Add(new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORNOTEFFECTIVE, ResultSeverity.ValidationError, LoadLocalString("Component_ErrorNotEffective", new string[] {"OutboxEntryQueue"} )));
				}
				else
					OutboxEntryQueue = OutboxEntryQueue;
			}
			return ret;
		}

		/// <summary>
		/// This method returns the value of the given property
		/// </summary>
		/// <param name="name">The column name (Property name)</param>
		public override object GetDataValue(string name)
		{
			object oRetVal = null;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.ADDDTTM;
					break;
				case "KEYCOLUMN":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.KEYCOLUMN;
					break;
				case "MODBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.MODBY;
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.MODDTTM;
					break;
				case "PRIMARYKEY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.PRIMARYKEY;
					break;
				case "QUEUEID":
					if (CanAutoLoad(name)) { LoadByKey(); }
					oRetVal = _outboxEntryQueueKeyBaseData.QUEUEID;
					break;
				case "QUEUEKEYID":
					oRetVal = _outboxEntryQueueKeyBaseData.QUEUEKEYID;
					break;
				default:
					oRetVal = base.GetDataValue(name);
					break;
			}
			return oRetVal;
		}

		/// <summary>
		/// Returns a CRelation collection that contains the Primary Key -> Parent relationships for this object.
		/// </summary>
		/// <param name="oFKRelationships">The Relation object to load data into.</param>
		/// <returns>A result code</returns>
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result ret = Result.Success;
			if(oFKRelationships.ContainsKey("FK_OEQK_OEQ1")==false) {
				CRelation oFKRelationship = new CRelation();
				oFKRelationship.Name="FK_OEQK_OEQ";
				oFKRelationship.FromProdFamAndTable="Core.Messaging.OUTBOXENTRYQUEUEKEY";
				oFKRelationship.FromKey="QUEUEID";
				oFKRelationship.ToProdFamAndTable="Core.Messaging.OUTBOXENTRYQUEUE";
				oFKRelationship.ToKey="QUEUEID";
				oFKRelationship.CommonID="OutboxEntryQueueKeys";
				oFKRelationships.Add("FK_OEQK_OEQ1", oFKRelationship);
			}
			return ret;
		}

		/// <summary>
		/// Returns a populated SchemaTable object, which contains the schema details for this object.
		/// </summary>
		/// <param name="oTable">out paramer, This will be set to the SchemaTable object</param>
		/// <returns>Result code</returns>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result ret = Result.Success;
			if (m_SchemaTable == null) { lock (m_SchemaTableSync) {
				if (m_SchemaTable == null) { // Double-Check Code
					oTable = new SchemaTable();
					oTable.Name = "OUTBOXENTRYQUEUEKEY";
					oTable.Owner = "Core_Messaging";
					oTable.CommonID = "OutboxEntryQueueKey";
					oTable.ProductFamily = "Core.Messaging";
					oTable.HasNullRec = true;
					oTable.Moniker = "Welririx.Core.Messaging.OutboxEntryQueueKey";
					oTable.TableType = TableType.InfoTable;
					
					SchemaColumn oADDBYColumn = new SchemaColumn();
					oADDBYColumn.Name = "ADDBY";
					oADDBYColumn.CommonID = "AddedBy";
					oADDBYColumn.DataType = "V";
					oADDBYColumn.ParentObject = oTable;
					oADDBYColumn.Length = 30;
					oADDBYColumn.UseSearchOrder = 0;
					oADDBYColumn.ShowSearchOrder = 0;
					oADDBYColumn.DefaultValue = "";
					oADDBYColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("ADDBY", oADDBYColumn);

					SchemaColumn oADDDTTMColumn = new SchemaColumn();
					oADDDTTMColumn.Name = "ADDDTTM";
					oADDDTTMColumn.CommonID = "AddedDateTime";
					oADDDTTMColumn.DataType = "T";
					oADDDTTMColumn.ParentObject = oTable;
					oADDDTTMColumn.Length = 0;
					oADDDTTMColumn.UseSearchOrder = 0;
					oADDDTTMColumn.ShowSearchOrder = 0;
					oADDDTTMColumn.DefaultValue = "GETDATE()";
					oADDDTTMColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("ADDDTTM", oADDDTTMColumn);

					SchemaColumn oKEYCOLUMNColumn = new SchemaColumn();
					oKEYCOLUMNColumn.Name = "KEYCOLUMN";
					oKEYCOLUMNColumn.CommonID = "Column";
					oKEYCOLUMNColumn.DataType = "V";
					oKEYCOLUMNColumn.ParentObject = oTable;
					oKEYCOLUMNColumn.Length = 150;
					oKEYCOLUMNColumn.UseSearchOrder = 0;
					oKEYCOLUMNColumn.ShowSearchOrder = 0;
					oKEYCOLUMNColumn.DefaultValue = "";
					oKEYCOLUMNColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("KEYCOLUMN", oKEYCOLUMNColumn);

					SchemaColumn oMODBYColumn = new SchemaColumn();
					oMODBYColumn.Name = "MODBY";
					oMODBYColumn.CommonID = "LastModifiedBy";
					oMODBYColumn.DataType = "V";
					oMODBYColumn.ParentObject = oTable;
					oMODBYColumn.Length = 30;
					oMODBYColumn.UseSearchOrder = 0;
					oMODBYColumn.ShowSearchOrder = 0;
					oMODBYColumn.DefaultValue = "";
					oMODBYColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("MODBY", oMODBYColumn);

					SchemaColumn oMODDTTMColumn = new SchemaColumn();
					oMODDTTMColumn.Name = "MODDTTM";
					oMODDTTMColumn.CommonID = "LastModifiedDateTime";
					oMODDTTMColumn.DataType = "T";
					oMODDTTMColumn.ParentObject = oTable;
					oMODDTTMColumn.Length = 0;
					oMODDTTMColumn.UseSearchOrder = 0;
					oMODDTTMColumn.ShowSearchOrder = 0;
					oMODDTTMColumn.DefaultValue = "";
					oMODDTTMColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("MODDTTM", oMODDTTMColumn);

					SchemaColumn oQUEUEIDColumn = new SchemaColumn();
					oQUEUEIDColumn.Name = "QUEUEID";
					oQUEUEIDColumn.CommonID = "OutboxEntryQueue";
					oQUEUEIDColumn.DataType = "G";
					oQUEUEIDColumn.ParentObject = oTable;
					oQUEUEIDColumn.Length = 0;
					oQUEUEIDColumn.UseSearchOrder = 0;
					oQUEUEIDColumn.ShowSearchOrder = 0;
					oQUEUEIDColumn.DefaultValue = "1";
					oQUEUEIDColumn.HasCheckConstraint = false;
					oQUEUEIDColumn.FKey = "Core.Messaging.OUTBOXENTRYQUEUE";
					oQUEUEIDColumn.FKeyAsCommonID = "Core.Messaging.OutboxEntryQueue";
					oQUEUEIDColumn.FKeyColName = "QUEUEID";
					
					oTable.Columns.Add("QUEUEID", oQUEUEIDColumn);

					SchemaColumn oPRIMARYKEYColumn = new SchemaColumn();
					oPRIMARYKEYColumn.Name = "PRIMARYKEY";
					oPRIMARYKEYColumn.CommonID = "PrimaryKey";
					oPRIMARYKEYColumn.DataType = "V";
					oPRIMARYKEYColumn.ParentObject = oTable;
					oPRIMARYKEYColumn.Length = 50;
					oPRIMARYKEYColumn.UseSearchOrder = 0;
					oPRIMARYKEYColumn.ShowSearchOrder = 0;
					oPRIMARYKEYColumn.DefaultValue = " ";
					oPRIMARYKEYColumn.HasCheckConstraint = false;
					
					oTable.Columns.Add("PRIMARYKEY", oPRIMARYKEYColumn);

					SchemaColumn oQUEUEKEYIDColumn = new SchemaColumn();
					oQUEUEKEYIDColumn.Name = "QUEUEKEYID";
					oQUEUEKEYIDColumn.CommonID = "QueueKeyID";
					oQUEUEKEYIDColumn.DataType = "G";
					oQUEUEKEYIDColumn.ParentObject = oTable;
					oQUEUEKEYIDColumn.Length = 0;
					oQUEUEKEYIDColumn.UseSearchOrder = 0;
					oQUEUEKEYIDColumn.ShowSearchOrder = 0;
					oQUEUEKEYIDColumn.DefaultValue = "";
					oQUEUEKEYIDColumn.HasCheckConstraint = false;
					oQUEUEKEYIDColumn.Key = "PRIMARY";
					oQUEUEKEYIDColumn.RefTable = "ZEQ_OUTBOXENTRYQUEUEKEY";
					
					oTable.PrimaryKeyColl.Add("QUEUEKEYID");
					oTable.Columns.Add("QUEUEKEYID", oQUEUEKEYIDColumn);
					m_SchemaTable = oTable;
		 		}} // Double-Check Code
			}
			oTable = m_SchemaTable;
			return ret;
		}

		/// <summary>
		/// Returns a custom string concatenation of CommonIDs.
		/// </summary>
		/// <param name="sFKCommonID">CommonID of Collaction to retrieve</param>
		/// <returns>A string value that represents a custom concatenation of CommonIDs.</returns>
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			string ret = null;
			return ret;
		}

		/// <summary>
		/// Returns a populated SchemaTable object, which contains the schema details for this object.
		/// </summary>
		/// <param name="oTable">out paramer, This will be set to the SchemaTable object</param>
		/// <returns>Result code</returns>
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result ret = Result.Success;
			oTable = null;
			ret = GetSchemaTable(out oTable);
			if(ret.IsSuccess)
				ret = AppendParentClassColumnsToSchema(ref oTable);
			return ret;
		}

		/// <summary>
		/// This method sets the value of the given property
		/// </summary>
		/// <param name="name">The column name (Property name)</param>
		/// <param name="value">The value to set the given property to</param>
		public override Result SetDataValue(string name, object value)
		{
			Result ret = Result.Success;
			switch(name.ToUpper())
			{
				case "ADDBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is String )
					{
						if( (string)value != _outboxEntryQueueKeyBaseData.ADDBY )
						{
							_outboxEntryQueueKeyBaseData.SetDirty("ADDBY");
							_outboxEntryQueueKeyBaseData.ADDBY = (string)value;
							base.InternalOnPropertyChanged("ADDBY", _outboxEntryQueueKeyBaseData.ADDBY);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("ADDBY");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("ADDBY");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value) }));
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is DateTime )
					{
						if( (DateTime)value != _outboxEntryQueueKeyBaseData.ADDDTTM)
						{
							_outboxEntryQueueKeyBaseData.SetDirty("ADDDTTM");
							_outboxEntryQueueKeyBaseData.ADDDTTM = (DateTime)value;
							base.InternalOnPropertyChanged("ADDDTTM", _outboxEntryQueueKeyBaseData.ADDDTTM);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("ADDDTTM");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("ADDDTTM");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", System.Convert.ToString(value) }));
					break;
				case "KEYCOLUMN":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is String )
					{
						if( (string)value != _outboxEntryQueueKeyBaseData.KEYCOLUMN )
						{
							_outboxEntryQueueKeyBaseData.SetDirty("KEYCOLUMN");
							_outboxEntryQueueKeyBaseData.KEYCOLUMN = (string)value;
							base.InternalOnPropertyChanged("KEYCOLUMN", _outboxEntryQueueKeyBaseData.KEYCOLUMN);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("KEYCOLUMN");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("KEYCOLUMN");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value) }));
					break;
				case "MODBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is String )
					{
						if( (string)value != _outboxEntryQueueKeyBaseData.MODBY )
						{
							_outboxEntryQueueKeyBaseData.SetDirty("MODBY");
							_outboxEntryQueueKeyBaseData.MODBY = (string)value;
							base.InternalOnPropertyChanged("MODBY", _outboxEntryQueueKeyBaseData.MODBY);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("MODBY");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("MODBY");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value) }));
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is DateTime )
					{
						if( (DateTime)value != _outboxEntryQueueKeyBaseData.MODDTTM)
						{
							_outboxEntryQueueKeyBaseData.SetDirty("MODDTTM");
							_outboxEntryQueueKeyBaseData.MODDTTM = (DateTime)value;
							base.InternalOnPropertyChanged("MODDTTM", _outboxEntryQueueKeyBaseData.MODDTTM);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("MODDTTM");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("MODDTTM");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", System.Convert.ToString(value) }));
					break;
				case "PRIMARYKEY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is String )
					{
						if( (string)value != _outboxEntryQueueKeyBaseData.PRIMARYKEY )
						{
							_outboxEntryQueueKeyBaseData.SetDirty("PRIMARYKEY");
							_outboxEntryQueueKeyBaseData.PRIMARYKEY = (string)value;
							base.InternalOnPropertyChanged("PRIMARYKEY", _outboxEntryQueueKeyBaseData.PRIMARYKEY);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("PRIMARYKEY");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("PRIMARYKEY");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value) }));
					break;
				case "QUEUEID":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if( value is long )
					{
						if( (long)value != _outboxEntryQueueKeyBaseData.QUEUEID )
						{
							_outboxEntryQueueKeyBaseData.SetDirty("QUEUEID");
							_outboxEntryQueueKeyBaseData.QUEUEID = (long)value;
							base.InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueKeyBaseData.QUEUEID);
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("QUEUEID");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("QUEUEID");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int64", System.Convert.ToString(value) }));
					break;
				case "QUEUEKEYID":
					if( value is long )
					{
						if((long)value != _outboxEntryQueueKeyBaseData.QUEUEKEYID)
						{
							_outboxEntryQueueKeyBaseData.SetDirty("QUEUEKEYID");
							base.IsValid = false;
							base.IsLoaded = false;
							_outboxEntryQueueKeyBaseData.QUEUEKEYID = (long)value;
							NotifyParent();
							base.InternalOnPropertyChanged("QUEUEKEYID", _outboxEntryQueueKeyBaseData.QUEUEKEYID);
							
						}
						if (IsEmptyValue(value)) {
							_outboxEntryQueueKeyBaseData.SetNull("QUEUEKEYID");
						}
						else {
							_outboxEntryQueueKeyBaseData.SetNotNull("QUEUEKEYID");
						}
					}
					else
						ret = new Result((long)JavaPort_OtherResultCodes.COMPONENT_ERRORINVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int64", System.Convert.ToString(value) }));
					break;
				default:
					ret = base.SetDataValue(name, value);
					break;
			}
			return ret;
		}

		/// <summary>
		/// Sets all the properties to their default values
		/// </summary>
		public override void SetDefaultValues()
		{
				_outboxEntryQueueKeyBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
				_outboxEntryQueueKeyBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
				_outboxEntryQueueKeyBaseData.KEYCOLUMN = Welririx.Core.Business.NullDefault.StringDefault;
				_outboxEntryQueueKeyBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
				_outboxEntryQueueKeyBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
				_outboxEntryQueueKeyBaseData.PRIMARYKEY = " ";
				_outboxEntryQueueKeyBaseData.QUEUEID = Welririx.Core.Business.NullDefault.LongDefault;
				_outboxEntryQueueKeyBaseData.QUEUEKEYID = Welririx.Core.Business.NullDefault.LongDefault;
			
			base.SetDefaultValues();
		}

		/// <summary>
		/// Represents the data stored in this component.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class OutboxEntryQueueKeyBaseData : ComponentData<OutboxEntryQueueKeyBase.OutboxEntryQueueKeyBaseData>
		{
			public string ADDBY;
			public DateTime ADDDTTM;
			public string KEYCOLUMN;
			public string MODBY;
			public DateTime MODDTTM;
			public string PRIMARYKEY;
			public long QUEUEID;
			public long QUEUEKEYID;

			public OutboxEntryQueueKeyBaseData() : base(8) {}
			
			/// <summary>
			/// Returns the index of a column.
			/// </summary>
			/// <param name="name">The Name of the column</param>
			public override int GetColumnIndex(string name)
			{
				int retVal = - 1;
				switch (name.ToUpper())
				{
					case "ADDBY":
						retVal = 0;
						break;
					case "ADDDTTM":
						retVal = 1;
						break;
					case "KEYCOLUMN":
						retVal = 2;
						break;
					case "MODBY":
						retVal = 3;
						break;
					case "MODDTTM":
						retVal = 4;
						break;
					case "PRIMARYKEY":
						retVal = 5;
						break;
					case "QUEUEID":
						retVal = 6;
						break;
					case "QUEUEKEYID":
						retVal = 7;
						break;
				}
				return retVal;
			}
			protected override void Copy(OutboxEntryQueueKeyBase.OutboxEntryQueueKeyBaseData from, OutboxEntryQueueKeyBase.OutboxEntryQueueKeyBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.KEYCOLUMN = from.KEYCOLUMN;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
				to.PRIMARYKEY = from.PRIMARYKEY;
				to.QUEUEID = from.QUEUEID;
				to.QUEUEKEYID = from.QUEUEKEYID;
			}
		}
	} //end of root class
} //end of namespace
