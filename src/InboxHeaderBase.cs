using System;
using System.Xml;
using System.Runtime.Serialization;

namespace Welririx.Core.Messaging
{
	// Disabling declaration "was hidden" warning, because users can tell it
	// is an intentional override in this case.
	#pragma warning disable 108

	/// <summary>
	/// This is the non-DB specific base class for the InboxHeader class.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class InboxHeaderBase : Welririx.Core.Business.Component, Welririx.Core.Messaging.IInboxHeaderBase, Welririx.Core.Business.IComponent, Welririx.Core.Business.INonValidateComponent, Welririx.Core.Business.IReadOnlyComponent, System.IDisposable, System.Xml.Serialization.IXmlSerializable, Welririx.Core.Business.ITransactable, Welririx.Core.Business.IStateManager
	{
		#region Constructors
		/// <summary>
		/// Instantiates a InboxHeaderBase
		/// </summary>
		public InboxHeaderBase() : base()
		{
			m_sTableName = "COR_INBOX_HEADERS";
			KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "C_ID"));
						ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("C_INBOX_ID", "C_ID", "COR_INBOX_ENTRY"));
			SetDefaultValues();
		}

		/// <summary>
		/// Instantiates a InboxHeaderBase by the xml serialization constructor
		/// </summary>
		public InboxHeaderBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			m_sTableName = "COR_INBOX_HEADERS";
			KeyColumns.Add(new Welririx.Core.Data.DBRef(m_sTableName, "C_ID"));
						ParentLinkages.Add(new Welririx.Core.Data.DBParentLinkage("C_INBOX_ID", "C_ID", "COR_INBOX_ENTRY"));
			SetDefaultValues();
		}

		/// <summary>
		/// Common static object used in determining the schema of a SchemaTable
		/// </summary>
		protected static Welririx.Core.Data.SchemaTable m_SchemaTable;

		/// <summary>
		/// Synchronizes the creation of the SchemaTable
		/// </summary>
		private static object m_SchemaTableSync = new object();

		/// <summary>
		/// The data owned by this component
		/// </summary>
		private InboxHeaderBaseData _inboxHeaderBaseData = new InboxHeaderBaseData();
		#endregion

		#region Properties

#region HeaderId
/// <summary>
/// The HeaderId
/// </summary>
		public virtual long HeaderId 
		{
			get
			{
				return _inboxHeaderBaseData.C_ID;
			}
			set
			{				
				bool bChanged = false;
				bool bRootChanged = false;

				if (_inboxHeaderBaseData.C_ID != value)
				{
					_inboxHeaderBaseData.SetDirty("C_ID");
					bRootChanged = true;
					IsValid = false;
					IsLoaded = false;
                    bChanged = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_inboxHeaderBaseData.SetNull("C_ID");
					_inboxHeaderBaseData.C_ID = Welririx.Core.Business.NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderBaseData.SetNotNull("C_ID");
					_inboxHeaderBaseData.C_ID = value;
				}

				if (bChanged)
				{
					NotifyParent();
				}

				if (bRootChanged)
				{
					InternalOnPropertyChanged("C_ID", _inboxHeaderBaseData.C_ID);
				}
			}
		}
#endregion
#region HeaderKey
/// <summary>
/// The HeaderKey
/// </summary>
		public virtual string HeaderKey 
		{
			get
			{
				if(CanAutoLoad("C_HEADER_KEY"))
				{
					LoadByKey();
				}
				return _inboxHeaderBaseData.C_HEADER_KEY;
			}
			set
			{
				if(CanAutoLoad("C_HEADER_KEY"))
				{
					LoadByKey();
				}

				bool bChanged = false;

				if (_inboxHeaderBaseData.C_HEADER_KEY != value)
				{
					_inboxHeaderBaseData.SetDirty("C_HEADER_KEY");
					bChanged = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_inboxHeaderBaseData.SetNull("C_HEADER_KEY");
					_inboxHeaderBaseData.C_HEADER_KEY = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					_inboxHeaderBaseData.SetNotNull("C_HEADER_KEY");
					_inboxHeaderBaseData.C_HEADER_KEY = value;
				}

				if (bChanged)
				{
					InternalOnPropertyChanged("C_HEADER_KEY", _inboxHeaderBaseData.C_HEADER_KEY);
				}
			}
		}
#endregion
#region HeaderValue
/// <summary>
/// The HeaderValue
/// </summary>
		public virtual string HeaderValue 
		{
			get
			{
				if(CanAutoLoad("C_HEADER_VALUE"))
				{
					LoadByKey();
				}
				return _inboxHeaderBaseData.C_HEADER_VALUE;
			}
			set
			{
				if(CanAutoLoad("C_HEADER_VALUE"))
				{
					LoadByKey();
				}

				bool bChanged = false;

				if (_inboxHeaderBaseData.C_HEADER_VALUE != value)
				{
					_inboxHeaderBaseData.SetDirty("C_HEADER_VALUE");
					bChanged = true;
				}
				if (Welririx.Core.Business.Component.IsEmptyValue(value))
				{
					_inboxHeaderBaseData.SetNull("C_HEADER_VALUE");
					_inboxHeaderBaseData.C_HEADER_VALUE = Welririx.Core.Business.NullDefault.StringDefault;
				}
				else
				{
					_inboxHeaderBaseData.SetNotNull("C_HEADER_VALUE");
					_inboxHeaderBaseData.C_HEADER_VALUE = value;
				}

				if (bChanged)
				{
					InternalOnPropertyChanged("C_HEADER_VALUE", _inboxHeaderBaseData.C_HEADER_VALUE);
				}
			}
		}
#endregion
#region InboxEntry
/// <summary>
/// The actual child as a <see cref="Welririx.Core.Messaging.IInboxEntry"/> type
/// </summary>
		public virtual Welririx.Core.Messaging.IInboxEntry InboxEntry
		{
			get	
			{		
				if(CanAutoLoad("C_INBOX_ID"))
				{
					LoadByKey();
				}

				Welririx.Core.Result rslt = null;
				Welririx.Core.Business.IComponent cmpnt = null;

				if (_inboxHeaderBaseData.C_INBOX_ID == Welririx.Core.Business.NullDefault.LongDefault)
				{
					_inboxHeaderBaseData.C_INBOX_ID = 1;
					_inboxHeaderBaseData.SetNotNull("C_INBOX_ID");
				}				

				rslt = GetChild(@"Welririx.Core.Messaging.InboxEntry", @"InboxEntry", ref cmpnt, true);
				if (rslt[0].Code == 30)
				{
					((Welririx.Core.Messaging.IInboxEntryBase)((Welririx.Core.Messaging.IInboxEntry)cmpnt)).MessageId = _inboxHeaderBaseData.C_INBOX_ID;
				}
				// It should be the real object
				else if (cmpnt != null)
				{
					_inboxHeaderBaseData.C_INBOX_ID = ((Welririx.Core.Messaging.IInboxEntryBase)((Welririx.Core.Messaging.IInboxEntry)cmpnt)).MessageId;
					InternalOnPropertyChanged("C_INBOX_ID", _inboxHeaderBaseData.C_INBOX_ID);
				}

				return (Welririx.Core.Messaging.IInboxEntry)cmpnt;
			}
			set
			{
				if(CanAutoLoad("C_INBOX_ID"))
				{
					LoadByKey();
				}

				bool bChanged = false;

				if (value == null && _inboxHeaderBaseData.C_INBOX_ID != Welririx.Core.Business.NullDefault.LongDefault ||
					value != null && _inboxHeaderBaseData.C_INBOX_ID != ((Welririx.Core.Messaging.IInboxEntryBase)value).MessageId)
				{
					_inboxHeaderBaseData.SetDirty("C_INBOX_ID");
					bChanged = true;
				}

				if (value == null || ((Welririx.Core.Messaging.IInboxEntryBase)value).MessageId == 0)
				{
					RemoveChild("Welririx.Core.Messaging.InboxEntry", "InboxEntry");
					_inboxHeaderBaseData.C_INBOX_ID = 1;
				}
				else
				{
					SetChild("Welririx.Core.Messaging.InboxEntry", "InboxEntry", (Welririx.Core.Business.IComponent)value);
					_inboxHeaderBaseData.C_INBOX_ID = ((Welririx.Core.Messaging.IInboxEntryBase)value).MessageId;
				}

				_inboxHeaderBaseData.SetNotNull("C_INBOX_ID");

				if (bChanged)
				{
					InternalOnPropertyChanged("C_INBOX_ID", _inboxHeaderBaseData.C_INBOX_ID);
				}
			}
		}
#endregion
		#endregion

		#region Overrides
		/// <summary>
		/// The license with which you are allowed to create InboxHeader's
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				return "Messaging";
			}
		}

		/// <summary>
		/// Underlying data store
        /// </summary>
[Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Low)]
		public override Welririx.Core.Business.IComponentData UnderlyingDataStore
		{
			get {return _inboxHeaderBaseData;}
		}

		/// <summary>
		/// Check the required fields that can not be null
		/// </summary>
		/// <returns></returns>
		protected override Welririx.Core.Result CheckAllRequired()
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;

			result = base.CheckAllRequired();

			if (IsNull("C_ID") && ComponentStatus != Welririx.Core.Data.ComponentProcessStatus.Insert)
			{
				result = result.Add(new Welririx.Core.Result(849102257746816, Welririx.Core.ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", new string[] { "HeaderId", "InboxHeader" })));
			}

			return result;
		}

		/// <summary>
		/// Checks that the children that need to be found in the DB are actually in it.
        /// </summary>
        /// <returns></returns>
		protected override Result CheckChildrenInDatabase()
		{
			Result result = Result.Success;
			Result cmpResult = Result.Success;

			result = base.CheckChildrenInDatabase();

			if (InboxEntry != null)
			{
				cmpResult = InboxEntry.CheckInDatabase();
				if (!cmpResult.IsSuccess)
				{
					result = result.Add(new Welririx.Core.Result(849102257746817, Welririx.Core.ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", new string[] { "InboxEntry" })));
					result = result.Add(cmpResult);
				}
				else if (IsDirty("C_INBOX_ID") && !InboxEntry.IsEffective && ((Welririx.Core.Business.IReadOnlyComponent)InboxEntry).IsLoaded)
				{
					result = result.Add(new Welririx.Core.Result(2029, Welririx.Core.ResultSeverity.Error, LoadLocalString("Component_ErrorNotEffective", new string[] { "InboxEntry" })));
				}
				else
				{
					InboxEntry = InboxEntry;
				}
			}
			return result;
		}

		/// <summary>
		/// Returns the value of the given property.
		/// Throws an Exception containing the error message, if retrieving the value fails.
		/// </summary>
		/// <param name="name">The name of the property</param>
		/// <returns>The value of the given property</returns>
		/// <exception cref="System.Exception">When name is invalid
		/// </exception>
		public override object GetDataValue(string name)
		{
			object result = null;

			switch (name.ToUpper())
			{
				case "ADDBY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.ADDBY;
						break;
					}
				case "ADDDTTM":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.ADDDTTM;
						break;
					}
				case "C_HEADER_KEY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.C_HEADER_KEY;
						break;
					}
				case "C_HEADER_VALUE":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.C_HEADER_VALUE;
						break;
					}
				case "C_ID":
					{
						result = _inboxHeaderBaseData.C_ID;
						break;
					}
				case "C_INBOX_ID":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.C_INBOX_ID;
						break;
					}
				case "MODBY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.MODBY;
						break;
					}
				case "MODDTTM":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						result = _inboxHeaderBaseData.MODDTTM;
						break;
					}
				default:
					{
						result = base.GetDataValue(name);
						break;
					}
			}			
			return result;
		}			

		/// <summary>
		/// Gets the ordered array of foreign key relationships for the InboxHeader entity
		/// </summary>
		/// <param name="oFKRelationships">The array to put the relationships in.</param>
		public static new Welririx.Core.Result GetFKRelationships(ref Welririx.Core.Data.RelationPool oFKRelationships)
		{		
			Welririx.Core.Result result = Welririx.Core.Result.Success;
			
			if (!oFKRelationships.ContainsKey("FK_IH_IE1"))
			{
				Welririx.Core.Data.CRelation relation1 = new Welririx.Core.Data.CRelation();
				relation1.Name = "FK_IH_IE";
				relation1.FromProdFamAndTable = "Core.Messaging.COR_INBOX_HEADERS";
				relation1.FromKey = "C_INBOX_ID";
				relation1.ToProdFamAndTable = "Core.Messaging.COR_INBOX_ENTRY";
				relation1.ToKey = "C_ID";
				relation1.CommonID = "InboxHeaders";			

				oFKRelationships.Add("FK_IH_IE1", relation1);
			}
			
			return result;
		}

		/// <summary>
		/// Gets the SchemaTable for this component.
		/// </summary>
		public static new Welririx.Core.Result GetSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;						

			if (m_SchemaTable == null)
			{
				lock (m_SchemaTableSync)
				{
					// Have to check again in case the thread block
					if (m_SchemaTable == null)
					{	
                        oTable = new Welririx.Core.Data.SchemaTable();
                        oTable.Name = "COR_INBOX_HEADERS";													
						oTable.Owner = "Core_Messaging";
						oTable.CommonID = "InboxHeader";
						oTable.ProductFamily = "Core.Messaging";
						oTable.HasNullRec = true;
						oTable.Moniker = "Welririx.Core.Messaging.InboxHeader";
						oTable.TableType = Welririx.Core.Data.TableType.Normal;
					
						Welririx.Core.Data.SchemaColumn scADDBY = new Welririx.Core.Data.SchemaColumn();
						scADDBY.Name = "ADDBY";
						scADDBY.CommonID = "AddedBy";
						scADDBY.DataType = "V";
						scADDBY.ParentObject = oTable;
						scADDBY.Length = (short)30; 
						scADDBY.UseSearchOrder = (short)0; 
						scADDBY.ShowSearchOrder = (short)0; 
						scADDBY.DefaultValue = "";
						scADDBY.HasCheckConstraint = false;							
						oTable.Columns.Add("ADDBY", scADDBY);

						Welririx.Core.Data.SchemaColumn scADDDTTM = new Welririx.Core.Data.SchemaColumn();
						scADDDTTM.Name = "ADDDTTM";
						scADDDTTM.CommonID = "AddedDateTime";
						scADDDTTM.DataType = "T";
						scADDDTTM.ParentObject = oTable;
						scADDDTTM.Length = (short)0; 
						scADDDTTM.UseSearchOrder = (short)0; 
						scADDDTTM.ShowSearchOrder = (short)0; 
						scADDDTTM.DefaultValue = "GETDATE()";
						scADDDTTM.HasCheckConstraint = false;							
						oTable.Columns.Add("ADDDTTM", scADDDTTM);

						Welririx.Core.Data.SchemaColumn scC_ID = new Welririx.Core.Data.SchemaColumn();
						scC_ID.Name = "C_ID";
						scC_ID.CommonID = "HeaderId";
						scC_ID.DataType = "G";
						scC_ID.ParentObject = oTable;
						scC_ID.Length = (short)0; 
						scC_ID.UseSearchOrder = (short)0; 
						scC_ID.ShowSearchOrder = (short)0; 
						scC_ID.DefaultValue = "1";
						scC_ID.HasCheckConstraint = false;							
						scC_ID.Key = "PRIMARY"; 
						scC_ID.RefTable = "ZEQ_COR_INBOX_HEADERS";
						oTable.PrimaryKeyColl.Add("C_ID");
						oTable.Columns.Add("C_ID", scC_ID);

						Welririx.Core.Data.SchemaColumn scC_HEADER_KEY = new Welririx.Core.Data.SchemaColumn();
						scC_HEADER_KEY.Name = "C_HEADER_KEY";
						scC_HEADER_KEY.CommonID = "HeaderKey";
						scC_HEADER_KEY.DataType = "V";
						scC_HEADER_KEY.ParentObject = oTable;
						scC_HEADER_KEY.Length = (short)250; 
						scC_HEADER_KEY.UseSearchOrder = (short)0; 
						scC_HEADER_KEY.ShowSearchOrder = (short)0; 
						scC_HEADER_KEY.DefaultValue = " ";
						scC_HEADER_KEY.HasCheckConstraint = false;							
						oTable.Columns.Add("C_HEADER_KEY", scC_HEADER_KEY);

						Welririx.Core.Data.SchemaColumn scC_HEADER_VALUE = new Welririx.Core.Data.SchemaColumn();
						scC_HEADER_VALUE.Name = "C_HEADER_VALUE";
						scC_HEADER_VALUE.CommonID = "HeaderValue";
						scC_HEADER_VALUE.DataType = "V";
						scC_HEADER_VALUE.ParentObject = oTable;
						scC_HEADER_VALUE.Length = (short)250; 
						scC_HEADER_VALUE.UseSearchOrder = (short)0; 
						scC_HEADER_VALUE.ShowSearchOrder = (short)0; 
						scC_HEADER_VALUE.DefaultValue = " ";
						scC_HEADER_VALUE.HasCheckConstraint = false;							
						oTable.Columns.Add("C_HEADER_VALUE", scC_HEADER_VALUE);

						Welririx.Core.Data.SchemaColumn scC_INBOX_ID = new Welririx.Core.Data.SchemaColumn();
						scC_INBOX_ID.Name = "C_INBOX_ID";
						scC_INBOX_ID.CommonID = "InboxEntry";
						scC_INBOX_ID.DataType = "G";
						scC_INBOX_ID.ParentObject = oTable;
						scC_INBOX_ID.Length = (short)0; 
						scC_INBOX_ID.UseSearchOrder = (short)0; 
						scC_INBOX_ID.ShowSearchOrder = (short)0; 
						scC_INBOX_ID.DefaultValue = "1";
						scC_INBOX_ID.HasCheckConstraint = false;							
						scC_INBOX_ID.FKey = "Core.Messaging.COR_INBOX_ENTRY"; 
						scC_INBOX_ID.FKeyAsCommonID = "Core.Messaging.InboxEntry"; 
						scC_INBOX_ID.FKeyColName = "C_ID";
						oTable.Columns.Add("C_INBOX_ID", scC_INBOX_ID);

						Welririx.Core.Data.SchemaColumn scMODBY = new Welririx.Core.Data.SchemaColumn();
						scMODBY.Name = "MODBY";
						scMODBY.CommonID = "LastModifiedBy";
						scMODBY.DataType = "V";
						scMODBY.ParentObject = oTable;
						scMODBY.Length = (short)30; 
						scMODBY.UseSearchOrder = (short)0; 
						scMODBY.ShowSearchOrder = (short)0; 
						scMODBY.DefaultValue = "";
						scMODBY.HasCheckConstraint = false;							
						oTable.Columns.Add("MODBY", scMODBY);

						Welririx.Core.Data.SchemaColumn scMODDTTM = new Welririx.Core.Data.SchemaColumn();
						scMODDTTM.Name = "MODDTTM";
						scMODDTTM.CommonID = "LastModifiedDateTime";
						scMODDTTM.DataType = "T";
						scMODDTTM.ParentObject = oTable;
						scMODDTTM.Length = (short)0; 
						scMODDTTM.UseSearchOrder = (short)0; 
						scMODDTTM.ShowSearchOrder = (short)0; 
						scMODDTTM.DefaultValue = "";
						scMODDTTM.HasCheckConstraint = false;							
						oTable.Columns.Add("MODDTTM", scMODDTTM);

                        m_SchemaTable = oTable;
					}
				}
			}
			oTable = m_SchemaTable;
			
			return result;
		}

		/// <summary>
		/// Gets the TableName of the Child Collection based on the FK CommonID
		/// </summary>
		/// <param name="sFKCommonID">The FK Common ID to search.</param>
		/// <returns>The name of the Collection</returns>
		public static new System.String GetTableNameOfChildCollection(System.String sFKCommonID)
		{
			switch (sFKCommonID)
			{
				default:
					{
						return null;
					}
			}
		}

		/// <summary>
		/// Gets the SchemaTable for this component.
		/// </summary>
		/// <param name="oTable">The SchemaTable to return</param>
		/// <returns>The results of the operation</returns>
		protected override Welririx.Core.Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable)
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;
			
			oTable = null;
			result = GetSchemaTable(out oTable);
			if (result.IsSuccess)
			{
				result = AppendParentClassColumnsToSchema(ref oTable);
			}
			
			return result;
		}

		/// <summary>
		/// Sets the value of the given property.Throws an Exception containing the error message,if setting the value fails.
		/// </summary>
		/// <param name="name">The Name of the property</param>
		/// <param name="value">The value of the property</param>
		/// <returns>Result of setting the Data Value</returns>
		/// <exception cref="System.Exception">When name is invalid
		/// When the value is invalid ( wrong data type, invalid data ), value not null when DBNull is true
		/// </exception>
		public override Welririx.Core.Result SetDataValue(string name, object value)
		{
			Welririx.Core.Result result = Welririx.Core.Result.Success;
			string strValue = name.ToUpper();
			switch (strValue)
			{
				case "ADDBY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is String)
						{
							if ((String)value != _inboxHeaderBaseData.ADDBY)
							{
								_inboxHeaderBaseData.SetDirty("ADDBY");
								_inboxHeaderBaseData.ADDBY = (String)value;
								InternalOnPropertyChanged("ADDBY", _inboxHeaderBaseData.ADDBY);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("ADDBY");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("ADDBY");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
						}
						break;
					}
				case "ADDDTTM":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is System.DateTime)
						{
							if ((System.DateTime)value != _inboxHeaderBaseData.ADDDTTM)
							{
								_inboxHeaderBaseData.SetDirty("ADDDTTM");
								_inboxHeaderBaseData.ADDDTTM = (System.DateTime)value;
								InternalOnPropertyChanged("ADDDTTM", _inboxHeaderBaseData.ADDDTTM);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("ADDDTTM");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("ADDDTTM");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.DateTime", System.Convert.ToString(value) }));
						}
						break;
					}
				case "C_HEADER_KEY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is String)
						{
							if ((String)value != _inboxHeaderBaseData.C_HEADER_KEY)
							{
								_inboxHeaderBaseData.SetDirty("C_HEADER_KEY");
								_inboxHeaderBaseData.C_HEADER_KEY = (String)value;
								InternalOnPropertyChanged("C_HEADER_KEY", _inboxHeaderBaseData.C_HEADER_KEY);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("C_HEADER_KEY");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("C_HEADER_KEY");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
						}
						break;
					}
				case "C_HEADER_VALUE":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is String)
						{
							if ((String)value != _inboxHeaderBaseData.C_HEADER_VALUE)
							{
								_inboxHeaderBaseData.SetDirty("C_HEADER_VALUE");
								_inboxHeaderBaseData.C_HEADER_VALUE = (String)value;
								InternalOnPropertyChanged("C_HEADER_VALUE", _inboxHeaderBaseData.C_HEADER_VALUE);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("C_HEADER_VALUE");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("C_HEADER_VALUE");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
						}
						break;
					}
				case "C_ID":
					{
						if (value is long)
						{
							if ((long)value != _inboxHeaderBaseData.C_ID)
							{
								_inboxHeaderBaseData.SetDirty("C_ID");
								IsValid = false;
								IsLoaded = false;
								_inboxHeaderBaseData.C_ID = (long)value;
                                NotifyParent();
								InternalOnPropertyChanged("C_ID", _inboxHeaderBaseData.C_ID);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("C_ID");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("C_ID");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
						}
						break;
					}
				case "C_INBOX_ID":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is long)
						{
							if ((long)value != _inboxHeaderBaseData.C_INBOX_ID)
							{
								_inboxHeaderBaseData.SetDirty("C_INBOX_ID");
								_inboxHeaderBaseData.C_INBOX_ID = (long)value;
								InternalOnPropertyChanged("C_INBOX_ID", _inboxHeaderBaseData.C_INBOX_ID);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("C_INBOX_ID");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("C_INBOX_ID");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
						}
						break;
					}
				case "MODBY":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is String)
						{
							if ((String)value != _inboxHeaderBaseData.MODBY)
							{
								_inboxHeaderBaseData.SetDirty("MODBY");
								_inboxHeaderBaseData.MODBY = (String)value;
								InternalOnPropertyChanged("MODBY", _inboxHeaderBaseData.MODBY);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("MODBY");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("MODBY");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
						}
						break;
					}
				case "MODDTTM":
					{
						if(CanAutoLoad(name))
						{
							LoadByKey();
						}
						if (value is System.DateTime)
						{
							if ((System.DateTime)value != _inboxHeaderBaseData.MODDTTM)
							{
								_inboxHeaderBaseData.SetDirty("MODDTTM");
								_inboxHeaderBaseData.MODDTTM = (System.DateTime)value;
								InternalOnPropertyChanged("MODDTTM", _inboxHeaderBaseData.MODDTTM);
							}
							if (Welririx.Core.Business.Component.IsEmptyValue(value))
							{
								_inboxHeaderBaseData.SetNull("MODDTTM");
							}
							else
							{
							   _inboxHeaderBaseData.SetNotNull("MODDTTM");
							}

						}
						else
						{
							result = new Welririx.Core.Result(28011, Welririx.Core.ResultSeverity.SystemError, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.DateTime", System.Convert.ToString(value) }));
						}
						break;
					}
				default:
					{
						result = base.SetDataValue(name, value);
						break;
					}
			}
			return result;
		}

		/// <summary>
		/// Applies the current default values to the data elements owned by this component.
		/// </summary>
		public override void SetDefaultValues()
		{
			_inboxHeaderBaseData.ADDBY = Welririx.Core.Business.NullDefault.StringDefault;
			_inboxHeaderBaseData.ADDDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			_inboxHeaderBaseData.C_HEADER_KEY = " ";
			_inboxHeaderBaseData.C_HEADER_VALUE = " ";
			_inboxHeaderBaseData.C_ID = 1;
			_inboxHeaderBaseData.C_INBOX_ID = Welririx.Core.Business.NullDefault.LongDefault;
			_inboxHeaderBaseData.MODBY = Welririx.Core.Business.NullDefault.StringDefault;
			_inboxHeaderBaseData.MODDTTM = Welririx.Core.Business.NullDefault.DateTimeDefault;
			base.SetDefaultValues();
		}
		#endregion
	/// <summary>
	/// This is the Data Store specific to this entity.  It extends an interface that all 
	/// DB specific Data Stores will need to implement.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class InboxHeaderBaseData : Welririx.Core.Business.ComponentData<InboxHeaderBaseData>
	{
		#region Fields
		/// <summary>
		/// ADDBY
		/// </summary>
		public string ADDBY;
		/// <summary>
		/// ADDDTTM
		/// </summary>
		public System.DateTime ADDDTTM;
		/// <summary>
		/// C_HEADER_KEY
		/// </summary>
		public string C_HEADER_KEY;
		/// <summary>
		/// C_HEADER_VALUE
		/// </summary>
		public string C_HEADER_VALUE;
		/// <summary>
		/// C_ID
		/// </summary>
		public long C_ID;
		/// <summary>
		/// C_INBOX_ID
		/// </summary>
		public long C_INBOX_ID;
		/// <summary>
		/// MODBY
		/// </summary>
		public string MODBY;
		/// <summary>
		/// MODDTTM
		/// </summary>
		public System.DateTime MODDTTM;
		#endregion
		public InboxHeaderBaseData() : base(8)
		{}
		
		/// <summary>
		/// Gets the zero based index for the given column.
		/// </summary>
		/// <param name="name">the given column name</param>
		public override int GetColumnIndex(string name)
		{
			int result = -1;
			switch (name.ToUpper())
			{
				case "ADDBY":
				{
					result = 0;
                    break;
				}
				case "ADDDTTM":
				{
					result = 1;
                    break;
				}
				case "C_HEADER_KEY":
				{
					result = 2;
                    break;
				}
				case "C_HEADER_VALUE":
				{
					result = 3;
                    break;
				}
				case "C_ID":
				{
					result = 4;
                    break;
				}
				case "C_INBOX_ID":
				{
					result = 5;
                    break;
				}
				case "MODBY":
				{
					result = 6;
                    break;
				}
				case "MODDTTM":
				{
					result = 7;
                    break;
				}
			}
			return result;
		}		
		
		/// <summary>
		/// Copies all data from one <see cref="Welririx.Core.Messaging.InboxHeaderBase.InboxHeaderBaseData"/> to another.
		/// </summary>
		/// <param name="from">from a <see cref="Welririx.Core.Messaging.InboxHeaderBase.InboxHeaderBaseData"/></param>
		/// <param name="to">to a <see cref="Welririx.Core.Messaging.InboxHeaderBase.InboxHeaderBaseData"/></param>
		protected override void Copy(InboxHeaderBaseData from, InboxHeaderBaseData to)
		{
			to.ADDBY = from.ADDBY;
			to.ADDDTTM = from.ADDDTTM;
			to.C_HEADER_KEY = from.C_HEADER_KEY;
			to.C_HEADER_VALUE = from.C_HEADER_VALUE;
			to.C_ID = from.C_ID;
			to.C_INBOX_ID = from.C_INBOX_ID;
			to.MODBY = from.MODBY;
			to.MODDTTM = from.MODDTTM;
		}
	}
	}
}
