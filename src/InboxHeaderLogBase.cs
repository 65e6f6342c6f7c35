using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Attributes;

namespace Welririx.Core.Messaging
{
    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class InboxHeaderLogBase : Component, IInboxHeaderLogBase
	{
		#region Constructors
		
		public InboxHeaderLogBase() : base()
		{
			m_sTableName = "INBOXHEADERLOG";
			KeyColumns.Add(new DBRef(m_sTableName, "INBOXHEADERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("INBOXENTRYLOGKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));
			SetDefaultValues();
		}
		
		public InboxHeaderLogBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context): base(info, context)
		{
			m_sTableName = "INBOXHEADERLOG";
			KeyColumns.Add(new DBRef(m_sTableName, "INBOXHEADERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("INBOXENTRYLOGKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));
			SetDefaultValues();
		}
		#endregion
		
		#region  Collections 
		protected static SchemaTable m_SchemaTable;
		private static object m_SchemaTableSync = new object();
		private InboxHeaderLogBaseData _inboxHeaderLogBaseData = new InboxHeaderLogBaseData();
		#endregion

		#region Properties

		public virtual Int64 HeaderId
		{
			get
			{
				if (CanAutoLoad("C_ID"))
				{
					LoadByKey();
				}
				return _inboxHeaderLogBaseData.C_ID;
			}
			set
			{
				if (CanAutoLoad("C_ID"))
				{
					LoadByKey();
				}
				bool changed = false;
				if (_inboxHeaderLogBaseData.C_ID != value)
				{
					_inboxHeaderLogBaseData.SetDirty("C_ID");
					changed = true;
				}
				if (IsEmptyValue(value))
 				{
					_inboxHeaderLogBaseData.SetNull("C_ID");
					_inboxHeaderLogBaseData.C_ID = NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("C_ID");
					_inboxHeaderLogBaseData.C_ID = value;
				}
				if (changed)
				{
					InternalOnPropertyChanged("C_ID", _inboxHeaderLogBaseData.C_ID);
				}
			}
		}

		public virtual String HeaderKey
		{
			get
			{
				if (CanAutoLoad("C_HEADER_KEY"))
				{
					LoadByKey();
				}
				return _inboxHeaderLogBaseData.C_HEADER_KEY;
			}
			set
			{
				if (CanAutoLoad("C_HEADER_KEY"))
				{
					LoadByKey();
				}
				bool changed = false;
				if (_inboxHeaderLogBaseData.C_HEADER_KEY != value)
				{
					_inboxHeaderLogBaseData.SetDirty("C_HEADER_KEY");
					changed = true;
				}
				if (IsEmptyValue(value))
 				{
					_inboxHeaderLogBaseData.SetNull("C_HEADER_KEY");
					_inboxHeaderLogBaseData.C_HEADER_KEY = NullDefault.StringDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("C_HEADER_KEY");
					_inboxHeaderLogBaseData.C_HEADER_KEY = value;
				}
				if (changed)
				{
					InternalOnPropertyChanged("C_HEADER_KEY", _inboxHeaderLogBaseData.C_HEADER_KEY);
				}
			}
		}

		public virtual String HeaderValue
		{
			get
			{
				if (CanAutoLoad("C_HEADER_VALUE"))
				{
					LoadByKey();
				}
				return _inboxHeaderLogBaseData.C_HEADER_VALUE;
			}
			set
			{
				if (CanAutoLoad("C_HEADER_VALUE"))
				{
					LoadByKey();
				}
				bool changed = false;
				if (_inboxHeaderLogBaseData.C_HEADER_VALUE != value)
				{
					_inboxHeaderLogBaseData.SetDirty("C_HEADER_VALUE");
					changed = true;
				}
				if (IsEmptyValue(value))
 				{
					_inboxHeaderLogBaseData.SetNull("C_HEADER_VALUE");
					_inboxHeaderLogBaseData.C_HEADER_VALUE = NullDefault.StringDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("C_HEADER_VALUE");
					_inboxHeaderLogBaseData.C_HEADER_VALUE = value;
				}
				if (changed)
				{
					InternalOnPropertyChanged("C_HEADER_VALUE", _inboxHeaderLogBaseData.C_HEADER_VALUE);
				}
			}
		}

		public virtual IInboxEntryLog InboxEntryLog
		{
			get
			{
				if (CanAutoLoad("INBOXENTRYLOGKEY"))
				{
					LoadByKey();
				}
				Result oResult = null;
				IComponent oChild = null;
				if (_inboxHeaderLogBaseData.INBOXENTRYLOGKEY == NullDefault.LongDefault)
				{
					_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = 1;
					_inboxHeaderLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
				}
				oResult = GetChild("Welririx.Core.Messaging.InboxEntryLog", "InboxEntryLog", ref oChild, true);
				if (oResult[0].Code == 30)
				{
					((IInboxEntryLogBase)oChild).InboxEntryLogKey = _inboxHeaderLogBaseData.INBOXENTRYLOGKEY;
				}
				else if (oChild != null)
				{
					_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = ((IInboxEntryLogBase)oChild).InboxEntryLogKey;
					InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxHeaderLogBaseData.INBOXENTRYLOGKEY);
 				}
                return (IInboxEntryLog)oChild;
			}
			set
			{
				if (CanAutoLoad("INBOXENTRYLOGKEY"))
				{
					LoadByKey();
				}
				bool changed = false;
				if (((value == null) && (_inboxHeaderLogBaseData.INBOXENTRYLOGKEY != NullDefault.LongDefault)) || ((value != null) && (_inboxHeaderLogBaseData.INBOXENTRYLOGKEY != ((IInboxEntryLogBase)value).InboxEntryLogKey)))
				{
					_inboxHeaderLogBaseData.SetDirty("INBOXENTRYLOGKEY");
					changed = true;
				}
				if ((value == null) || (((IInboxEntryLogBase)value).InboxEntryLogKey == 0))
				{
					RemoveChild("Welririx.Core.Messaging.InboxEntryLog", "InboxEntryLog");
					_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = 1;
				}
				else
				{
					SetChild("Welririx.Core.Messaging.InboxEntryLog", "InboxEntryLog", (IComponent) value);
					_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = ((IInboxEntryLogBase)value).InboxEntryLogKey;
				}
				_inboxHeaderLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
				if (changed)
				{
					InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxHeaderLogBaseData.INBOXENTRYLOGKEY);
				}
			}
		}

		public virtual Int64 InboxHeaderLogKey
		{
			get { return _inboxHeaderLogBaseData.INBOXHEADERLOGKEY; }
			set
			{
				bool key = false;
				bool fire = false;
				if (_inboxHeaderLogBaseData.INBOXHEADERLOGKEY != value)
				{
					_inboxHeaderLogBaseData.SetDirty("INBOXHEADERLOGKEY");
					fire = true;
					IsValid = false;
					IsLoaded = false;
					key = true;
				}
				if (IsEmptyValue(value))
 				{
					_inboxHeaderLogBaseData.SetNull("INBOXHEADERLOGKEY");
					_inboxHeaderLogBaseData.INBOXHEADERLOGKEY = NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("INBOXHEADERLOGKEY");
					_inboxHeaderLogBaseData.INBOXHEADERLOGKEY = value;
				}
				if (key)
				{
					NotifyParent();
				}
				if (fire)
				{
					InternalOnPropertyChanged("INBOXHEADERLOGKEY", _inboxHeaderLogBaseData.INBOXHEADERLOGKEY);
				}
			}
		}

		public virtual Int64 InboxId
		{
			get
			{
				if (CanAutoLoad("C_INBOX_ID"))
				{
					LoadByKey();
				}
				return _inboxHeaderLogBaseData.C_INBOX_ID;
			}
			set
			{
				if (CanAutoLoad("C_INBOX_ID"))
				{
					LoadByKey();
				}
				bool changed = false;
				if (_inboxHeaderLogBaseData.C_INBOX_ID != value)
				{
					_inboxHeaderLogBaseData.SetDirty("C_INBOX_ID");
					changed = true;
				}
				if (IsEmptyValue(value))
 				{
					_inboxHeaderLogBaseData.SetNull("C_INBOX_ID");
					_inboxHeaderLogBaseData.C_INBOX_ID = NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("C_INBOX_ID");
					_inboxHeaderLogBaseData.C_INBOX_ID = value;
				}
				if (changed)
				{
					InternalOnPropertyChanged("C_INBOX_ID", _inboxHeaderLogBaseData.C_INBOX_ID);
				}
			}
		}

		public override String SystemLicense { get { return "Messaging"; } }

		[ClientVisibility(ClientVisibility.VisibilityLevel.RestrictedClientVisibility)]
		public override IComponentData UnderlyingDataStore { get { return _inboxHeaderLogBaseData; } }
		#endregion
		
		#region GetValue and SetValue
		protected override Result CheckAllRequired()
		{
			Result oResult = Result.Success;
			Result oExceptionResult = Result.Success;
			oResult = base.CheckAllRequired();
			if (IsNull("INBOXHEADERLOGKEY") && (this.ComponentStatus != ComponentProcessStatus.NewlyAdded))
			{
				oResult = oResult.Add(new Result(849101706557513L, ResultSeverity.Critical, LoadLocalString("Component_ErrorRequired", new string[]{"InboxHeaderLogKey","InboxHeaderLog"})));
			}
			return oResult;
		}
		
		protected override Result CheckChildrenInDatabase()
		{
			Result oResult = Result.Success;
			Result oExceptionResult = Result.Success;
			oResult = base.CheckChildrenInDatabase();
			if (InboxEntryLog != null)
			{
				oExceptionResult = ((IComponent)InboxEntryLog).CheckInDatabase();
				if ( !oExceptionResult.IsSuccess)
				{
					oResult = oResult.Add(new Result(849101706557514L, ResultSeverity.Critical, LoadLocalString("Component_ErrorInvalidRecord", new string[]{"InboxEntryLog"})));
					oResult = oResult.Add(oExceptionResult);
				}
				else if (IsDirty("INBOXENTRYLOGKEY") && (!((IComponent)InboxEntryLog).IsEffective) && (((IReadOnlyComponent)InboxEntryLog).IsLoaded))
				{
					oResult = oResult.Add(new Result(2029L, ResultSeverity.Critical, LoadLocalString("Component_ErrorNotEffective", new string[]{"InboxEntryLog"})));
				}
				else
				{
					InboxEntryLog = InboxEntryLog;
				}
			}
			return oResult;
		}
		
		public override object GetDataValue(string name)
		{
			object oValue = null;
			
			switch(name.ToUpper())
			{
			case "ADDBY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.ADDBY;
				break;
			case "ADDDTTM":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.ADDDTTM;
				break;
			case "C_HEADER_KEY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.C_HEADER_KEY;
				break;
			case "C_HEADER_VALUE":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.C_HEADER_VALUE;
				break;
			case "C_ID":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.C_ID;
				break;
			case "C_INBOX_ID":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.C_INBOX_ID;
				break;
			case "INBOXENTRYLOGKEY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.INBOXENTRYLOGKEY;
				break;
			case "INBOXHEADERLOGKEY":
				oValue = _inboxHeaderLogBaseData.INBOXHEADERLOGKEY;
				break;
			case "MODBY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.MODBY;
				break;
			case "MODDTTM":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				oValue = _inboxHeaderLogBaseData.MODDTTM;
				break;
			default:
				oValue = base.GetDataValue(name);
				break;
			}
			return oValue;
		}
		#endregion

		#region GetFKRelationships and GetSchemaTable
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;
			if ( !oFKRelationships.ContainsKey("FK_IHL_IEL1"))
			{
				CRelation oRelation = new CRelation();
				oRelation.Name = "FK_IHL_IEL";
				oRelation.FromProdFamAndTable = "Core.Messaging.INBOXHEADERLOG";
				oRelation.FromKey = "INBOXENTRYLOGKEY";
				oRelation.ToProdFamAndTable = "Core.Messaging.INBOXENTRYLOG";
				oRelation.ToKey = "INBOXENTRYLOGKEY";
				oRelation.CommonID = "InboxHeaderLogs";
				oFKRelationships.Add("FK_IHL_IEL1", oRelation);
			}
			return oResult;
		}
		
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					if (m_SchemaTable == null)
					{
						oTable = new SchemaTable();
						oTable.Name = "INBOXHEADERLOG";
						oTable.Owner = "Core_Messaging";
						oTable.CommonID = "InboxHeaderLog";
						oTable.ProductFamily = "Core.Messaging";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.Messaging.InboxHeaderLog";
						oTable.TableType = TableType.Master;
						SchemaColumn oColumn;
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDBY";
						oColumn.CommonID = "AddedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "ADDDTTM";
						oColumn.CommonID = "AddedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"GETDATE()";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("ADDDTTM", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "C_ID";
						oColumn.CommonID = "HeaderId";
						oColumn.DataType = "G";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"1";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("C_ID", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "C_HEADER_KEY";
						oColumn.CommonID = "HeaderKey";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 250;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @" ";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("C_HEADER_KEY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "C_HEADER_VALUE";
						oColumn.CommonID = "HeaderValue";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 250;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @" ";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("C_HEADER_VALUE", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "INBOXENTRYLOGKEY";
						oColumn.CommonID = "InboxEntryLog";
						oColumn.DataType = "G";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"1";
						oColumn.HasCheckConstraint = false;
						oColumn.FKey = "Core.Messaging.INBOXENTRYLOG";
						oColumn.FKeyAsCommonID = "Core.Messaging.InboxEntryLog";
						oColumn.FKeyColName = "INBOXENTRYLOGKEY";
						oTable.Columns.Add("INBOXENTRYLOGKEY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "INBOXHEADERLOGKEY";
						oColumn.CommonID = "InboxHeaderLogKey";
						oColumn.DataType = "G";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"";
						oColumn.HasCheckConstraint = false;
						oColumn.Key = "PRIMARY";
						oColumn.RefTable = "ZEQ_INBOXHEADERLOG";
						oTable.PrimaryKeyColl.Add("INBOXHEADERLOGKEY");
						oTable.Columns.Add("INBOXHEADERLOGKEY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "C_INBOX_ID";
						oColumn.CommonID = "InboxId";
						oColumn.DataType = "G";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"0";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("C_INBOX_ID", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODBY";
						oColumn.CommonID = "LastModifiedBy";
						oColumn.DataType = "V";
						oColumn.ParentObject = oTable;
						oColumn.Length = 30;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODBY", oColumn);
						oColumn = new SchemaColumn();
						oColumn.Name = "MODDTTM";
						oColumn.CommonID = "LastModifiedDateTime";
						oColumn.DataType = "T";
						oColumn.ParentObject = oTable;
						oColumn.Length = 0;
						oColumn.UseSearchOrder = 0;
						oColumn.ShowSearchOrder = 0;
						oColumn.DefaultValue = @"";
						oColumn.HasCheckConstraint = false;
						oTable.Columns.Add("MODDTTM", oColumn);
						m_SchemaTable = oTable;
					}
				}
			}
			oTable = m_SchemaTable;
			return oResult;
		}
		
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			return null;
		}
		
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;
			oTable = null;
			oResult = GetSchemaTable(out oTable);
			if (oResult.IsSuccess)
			{
				oResult = AppendParentClassColumnsToSchema(ref oTable);
			}
			return oResult;
		}
		#endregion
		
		#region SetValue
		public override Result SetDataValue(string name, object value)
		{
			Result oResult = Result.Success;
			switch(name.ToUpper())
			{
			case "ADDBY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is String)
				{
					if ((String)value != _inboxHeaderLogBaseData.ADDBY)
					{
						_inboxHeaderLogBaseData.SetDirty("ADDBY");
						_inboxHeaderLogBaseData.ADDBY = (String)value;
						InternalOnPropertyChanged("ADDBY", _inboxHeaderLogBaseData.ADDBY);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("ADDBY");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("ADDBY");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
				}
				break;
			case "ADDDTTM":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is DateTime)
				{
					if ((DateTime)value != _inboxHeaderLogBaseData.ADDDTTM)
					{
						_inboxHeaderLogBaseData.SetDirty("ADDDTTM");
						_inboxHeaderLogBaseData.ADDDTTM = (DateTime)value;
						InternalOnPropertyChanged("ADDDTTM", _inboxHeaderLogBaseData.ADDDTTM);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("ADDDTTM");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("ADDDTTM");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)}));
				}
				break;
			case "C_HEADER_KEY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is String)
				{
					if ((String)value != _inboxHeaderLogBaseData.C_HEADER_KEY)
					{
						_inboxHeaderLogBaseData.SetDirty("C_HEADER_KEY");
						_inboxHeaderLogBaseData.C_HEADER_KEY = (String)value;
						InternalOnPropertyChanged("C_HEADER_KEY", _inboxHeaderLogBaseData.C_HEADER_KEY);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("C_HEADER_KEY");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("C_HEADER_KEY");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
				}
				break;
			case "C_HEADER_VALUE":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is String)
				{
					if ((String)value != _inboxHeaderLogBaseData.C_HEADER_VALUE)
					{
						_inboxHeaderLogBaseData.SetDirty("C_HEADER_VALUE");
						_inboxHeaderLogBaseData.C_HEADER_VALUE = (String)value;
						InternalOnPropertyChanged("C_HEADER_VALUE", _inboxHeaderLogBaseData.C_HEADER_VALUE);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("C_HEADER_VALUE");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("C_HEADER_VALUE");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
				}
				break;
			case "C_ID":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is Int64)
				{
					if ((Int64)value != _inboxHeaderLogBaseData.C_ID)
					{
						_inboxHeaderLogBaseData.SetDirty("C_ID");
						_inboxHeaderLogBaseData.C_ID = (Int64)value;
						InternalOnPropertyChanged("C_ID", _inboxHeaderLogBaseData.C_ID);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("C_ID");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("C_ID");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)}));
				}
				break;
			case "C_INBOX_ID":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is Int64)
				{
					if ((Int64)value != _inboxHeaderLogBaseData.C_INBOX_ID)
					{
						_inboxHeaderLogBaseData.SetDirty("C_INBOX_ID");
						_inboxHeaderLogBaseData.C_INBOX_ID = (Int64)value;
						InternalOnPropertyChanged("C_INBOX_ID", _inboxHeaderLogBaseData.C_INBOX_ID);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("C_INBOX_ID");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("C_INBOX_ID");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)}));
				}
				break;
			case "INBOXENTRYLOGKEY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is Int64)
				{
					if ((Int64)value != _inboxHeaderLogBaseData.INBOXENTRYLOGKEY)
					{
						_inboxHeaderLogBaseData.SetDirty("INBOXENTRYLOGKEY");
						_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = (Int64)value;
						InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxHeaderLogBaseData.INBOXENTRYLOGKEY);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("INBOXENTRYLOGKEY");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)}));
				}
				break;
			case "INBOXHEADERLOGKEY":
				if ((value) is Int64)
				{
					if ((Int64)value != _inboxHeaderLogBaseData.INBOXHEADERLOGKEY)
					{
						_inboxHeaderLogBaseData.SetDirty("INBOXHEADERLOGKEY");
						IsValid = false;
						IsLoaded = false;
						_inboxHeaderLogBaseData.INBOXHEADERLOGKEY = (Int64)value;
						NotifyParent();
						InternalOnPropertyChanged("INBOXHEADERLOGKEY", _inboxHeaderLogBaseData.INBOXHEADERLOGKEY);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("INBOXHEADERLOGKEY");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("INBOXHEADERLOGKEY");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)}));
				}
				break;
			case "MODBY":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is String)
				{
					if ((String)value != _inboxHeaderLogBaseData.MODBY)
					{
						_inboxHeaderLogBaseData.SetDirty("MODBY");
						_inboxHeaderLogBaseData.MODBY = (String)value;
						InternalOnPropertyChanged("MODBY", _inboxHeaderLogBaseData.MODBY);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("MODBY");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("MODBY");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.String", Convert.ToString(value)}));
				}
				break;
			case "MODDTTM":
				if (CanAutoLoad(name))
				{
					LoadByKey();
				}
				if ((value) is DateTime)
				{
					if ((DateTime)value != _inboxHeaderLogBaseData.MODDTTM)
					{
						_inboxHeaderLogBaseData.SetDirty("MODDTTM");
						_inboxHeaderLogBaseData.MODDTTM = (DateTime)value;
						InternalOnPropertyChanged("MODDTTM", _inboxHeaderLogBaseData.MODDTTM);
					}
				if (IsEmptyValue(value))
 				{
						_inboxHeaderLogBaseData.SetNull("MODDTTM");
					}
					else
					{
						_inboxHeaderLogBaseData.SetNotNull("MODDTTM");
					}
				}
				else
				{
					oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.DateTime", Convert.ToString(value)}));
				}
				break;
			default:
				oResult = base.SetDataValue(name, value);
				break;
			}
			return oResult;
		}
		
		#region SetDefaults
		public override void SetDefaultValues()
		{
			_inboxHeaderLogBaseData.ADDBY = NullDefault.StringDefault;
			_inboxHeaderLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_inboxHeaderLogBaseData.C_HEADER_KEY = @" ";
			_inboxHeaderLogBaseData.C_HEADER_VALUE = @" ";
			_inboxHeaderLogBaseData.C_ID = 1;
			_inboxHeaderLogBaseData.C_INBOX_ID = 0;
			_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = NullDefault.LongDefault;
			_inboxHeaderLogBaseData.INBOXHEADERLOGKEY = NullDefault.LongDefault;
			_inboxHeaderLogBaseData.MODBY = NullDefault.StringDefault;
			_inboxHeaderLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
			base.SetDefaultValues();
		}
		#endregion
		#endregion
		
		[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class InboxHeaderLogBaseData : ComponentData<InboxHeaderLogBaseData>
		{		
			#region Attributes
			public String ADDBY;
			public DateTime ADDDTTM;
			public String C_HEADER_KEY;
			public String C_HEADER_VALUE;
			public Int64 C_ID;
			public Int64 C_INBOX_ID;
			public Int64 INBOXENTRYLOGKEY;
			public Int64 INBOXHEADERLOGKEY;
			public String MODBY;
			public DateTime MODDTTM;
			#endregion
			
			#region Constructors
			public InboxHeaderLogBaseData() : base(10)
			{
			}
			#endregion
			
			protected override void Copy(InboxHeaderLogBaseData from, InboxHeaderLogBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.C_HEADER_KEY = from.C_HEADER_KEY;
				to.C_HEADER_VALUE = from.C_HEADER_VALUE;
				to.C_ID = from.C_ID;
				to.C_INBOX_ID = from.C_INBOX_ID;
				to.INBOXENTRYLOGKEY = from.INBOXENTRYLOGKEY;
				to.INBOXHEADERLOGKEY = from.INBOXHEADERLOGKEY;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}

			public override int GetColumnIndex(string name)
			{
				int index = -1;
				switch(name.ToUpper())
				{
				case "ADDBY":
				index = 0;
					break;					
				
				case "ADDDTTM":
				index = 1;
					break;					
				
				case "C_HEADER_KEY":
				index = 2;
					break;					
				
				case "C_HEADER_VALUE":
				index = 3;
					break;					
				
				case "C_ID":
				index = 4;
					break;					
				
				case "C_INBOX_ID":
				index = 5;
					break;					
				
				case "INBOXENTRYLOGKEY":
				index = 6;
					break;					
				
				case "INBOXHEADERLOGKEY":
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
		}
	}
}
