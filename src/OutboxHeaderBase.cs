namespace Welririx.Core.Messaging
{
	#region System Namespaces
	using System;


	#endregion

	#region Welririx Namespaces
	using Attributes = Welririx.Core.Attributes;
	using Welririx.Core;
	using Welririx.Core.Data;
	using Welririx.Core.AccessControl;
	using Welririx.Core.Business;
	#endregion

	#region OutboxHeaderBase
	/// <summary> 
	/// <font color="red">The OutboxHeaderBase File is overwritten each time generation is run.</font><br></br><br></br>
	/// Used By Both the Client and Server.
	/// 
	/// <para>
	/// <code>
	/// ' To obtain a new valid reference to a business object you must employ the NewComponent() function provided
	/// ' retrieve an un-initialized (Client CBO or Server DBO) OutboxHeaderBase reference
	/// Dim clsOutboxHeaderBase As Welririx.Core.Messaging.OutboxHeaderBase = Welririx.Core.Business.Util.NewComponent("OutboxHeader", "Core.Messaging", "8.4.0.0")
	/// </code>
	/// </para>
	/// 
	/// <para>
	/// <code>
	/// // To obtain a new valid reference to a business object you must employ the NewComponent() function provided
	/// // retrieve an un-initialized (Client CBO or Server DBO) OutboxHeaderBase reference
	/// Welririx.Core.Messaging.OutboxHeaderBase clsOutboxHeaderBase = (Welririx.Core.Messaging.OutboxHeaderBase)Welririx.Core.Business.Util.NewComponent("OutboxHeader", "Core.Messaging", "8.4.0.0");
	/// </code>
	/// </para>
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public abstract class OutboxHeaderBase : Component, IOutboxHeaderBase
	{
		#region class OutboxHeaderBaseData
		/// <summary> 
		/// Used to store the state data for OutboxHeaderBase object.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
		public class OutboxHeaderBaseData : ComponentData<OutboxHeaderBaseData>
		{
			#region Member Variables
			/// <summary> This is the underling data value for ADDBY </summary>
			public string ADDBY;
			/// <summary> This is the underling data value for ADDDTTM </summary>
			public System.DateTime ADDDTTM;
			/// <summary> This is the underling data value for C_HEADER_KEY </summary>
			public string C_HEADER_KEY;
			/// <summary> This is the underling data value for C_HEADER_VALUE </summary>
			public string C_HEADER_VALUE;
			/// <summary> This is the underling data value for C_ID </summary>
			public long C_ID;
			/// <summary> This is the underling data value for C_OUTBOX_ID </summary>
			public long C_OUTBOX_ID;
			/// <summary> This is the underling data value for MODBY </summary>
			public string MODBY;
			/// <summary> This is the underling data value for MODDTTM </summary>
			public System.DateTime MODDTTM;
			#endregion

			#region Constructors
			/// <summary> Default constructor for OutboxHeaderBase Data Class.
			/// </summary>
			public OutboxHeaderBaseData():base(8)
			{
			}
			#endregion

			#region GetColumnIndex
			/// <summary>
			/// Returns the Ordinal position of the field.
			/// <para>NOTE: Zero is the first field/column index in Array</para>
			/// </summary>
			/// <param name="name">The name of the column in the component.</param>
			/// <returns>The index of the specified column.</returns>
			/// <remarks>This function is used heavily by the Run Time Engine to 'Set' 
			/// the value of a specific Component </remarks>
			public override int GetColumnIndex(string name)
			{
				int iOrdinal = -1;
				switch (name.ToUpper())
				{
					case "ADDBY":
						iOrdinal = 0;
						break;
					case "ADDDTTM":
						iOrdinal = 1;
						break;
					case "C_HEADER_KEY":
						iOrdinal = 2;
						break;
					case "C_HEADER_VALUE":
						iOrdinal = 3;
						break;
					case "C_ID":
						iOrdinal = 4;
						break;
					case "C_OUTBOX_ID":
						iOrdinal = 5;
						break;
					case "MODBY":
						iOrdinal = 6;
						break;
					case "MODDTTM":
						iOrdinal = 7;
						break;
				}
				return iOrdinal;
			}
			#endregion

			#region Copy
			/// <summary>
			/// Used to copy state data into another OutboxHeaderBaseData instance.
			/// This is a fairly complex "Deep Copy", but the benefit we gain is
			/// we are able to update objects existing in the client context
			/// when they come back from the web service.
			/// </summary>
			/// <param name="from">The data object that should be copied from.</param>
			/// <param name="to">The data object that should copied to.</param>
			protected override void Copy(OutboxHeaderBaseData from, OutboxHeaderBaseData to)
			{
				to.ADDBY = from.ADDBY;
				to.ADDDTTM = from.ADDDTTM;
				to.C_HEADER_KEY = from.C_HEADER_KEY;
				to.C_HEADER_VALUE = from.C_HEADER_VALUE;
				to.C_ID = from.C_ID;
				to.C_OUTBOX_ID = from.C_OUTBOX_ID;
				to.MODBY = from.MODBY;
				to.MODDTTM = from.MODDTTM;
			}
			#endregion
		}
		#endregion

		#region Instance Variables

		private OutboxHeaderBaseData _outboxHeaderBaseData = new OutboxHeaderBaseData();
		protected static SchemaTable m_SchemaTable;
		private static System.Object m_SchemaTableSync = new System.Object();
		#endregion
		#region Constructors
		/// <summary>
		/// Default OutboxHeaderBase Constructor.
		/// This constructor should not be called by developers, instead
		/// the NewComponent() method should be employed.
		/// </summary>
		public OutboxHeaderBase() {
			this.m_sTableName = "COR_OUTBOX_HEADERS";
			this.KeyColumns.Add(new DBRef( this.m_sTableName, "C_ID"));
			this.ParentLinkages.Add(new DBParentLinkage( "C_OUTBOX_ID", "C_ID", "COR_OUTBOX_ENTRY") );
			this.SetDefaultValues();
		}
		#endregion

		#region Special Constructors
		/// <summary>
		/// OutboxHeaderBase Constructor for Serialization
		/// Deserialize the Component across the Client Server boundry.
		/// </summary>
		/// <param name="info">Place to retireve the data from.</param>
		/// <param name="context">Place to retireve the context from.</param>
		public OutboxHeaderBase(System.Runtime.Serialization.SerializationInfo info,
			System.Runtime.Serialization.StreamingContext context) : base(info, context) {
			this.m_sTableName = "COR_OUTBOX_HEADERS";
			this.KeyColumns.Add(new DBRef( this.m_sTableName, "C_ID"));
			this.ParentLinkages.Add(new DBParentLinkage( "C_OUTBOX_ID", "C_ID", "COR_OUTBOX_ENTRY") );
			this.SetDefaultValues();
		}
		#endregion

		#region GetDataValue
		/// <summary>
		/// Provides access to underlying data of Component.
		/// This function is used heavily by the Run Time Engine to 'get' 
		/// the value of a specific Component Property 
		/// (i.e., GetDataValue&lt;name&gt;, where &lt;name&gt; is the same as the property name).
		/// </summary>
		/// <param name="name">The property name of the value to retrieve.</param>
		/// <returns>The value of the specified column.</returns>
		/// <remarks>It is recommended that properties be used over the use of 
		/// this method, as this method returns data in the native type, 
		/// where as the properties return data as a strongly typed value.</remarks>
		public override object GetDataValue(string name) {
			object o;
			switch (name.ToUpper()) {
				case "ADDBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.ADDBY;
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.ADDDTTM;
					break;
				case "C_HEADER_KEY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.C_HEADER_KEY;
					break;
				case "C_HEADER_VALUE":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.C_HEADER_VALUE;
					break;
				case "C_ID":
					o = this._outboxHeaderBaseData.C_ID;
					break;
				case "C_OUTBOX_ID":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.C_OUTBOX_ID;
					break;
				case "MODBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.MODBY;
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					o = this._outboxHeaderBaseData.MODDTTM;
					break;
				default:
					o = base.GetDataValue(name);
					break;
			}
			return o;
		}
		#endregion

		#region SetDataValue
		/// <summary>
		/// Provides access to underlying data of Component.
		/// This function is used heavily by the Run Time Engine to 'set' 
		/// the value of a specific Component Property 
		/// (i.e., SetDataValue&lt;name&gt;, where &lt;name&gt; is the same as the property name).
		/// </summary>
		/// <param name="name">The name of the property value to set.</param>
		/// <param name="value">The value to set the column to.</param>
		/// <returns>Status flag reflecting success or failure reason.</returns>
		/// <remarks>It is recommended that properties be used over the use of 
		/// this method, as this method accepts data in the native type, 
		/// where as the properties accept data as a strongly typed value.</remarks>
		public override Result SetDataValue(string name, object value) {
			Result oResult = Result.Success ;
			switch(name.ToUpper()) {
				case "ADDBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.String) {
						if ( (string)value != this._outboxHeaderBaseData.ADDBY) {
							this._outboxHeaderBaseData.SetDirty("ADDBY");
							this._outboxHeaderBaseData.ADDBY = (string)value;
							InternalOnPropertyChanged("ADDBY", this._outboxHeaderBaseData.ADDBY);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("ADDBY");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("ADDBY");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "ADDDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.DateTime) {
						if ( (System.DateTime)value != this._outboxHeaderBaseData.ADDDTTM) {
							this._outboxHeaderBaseData.SetDirty("ADDDTTM");
							this._outboxHeaderBaseData.ADDDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("ADDDTTM", this._outboxHeaderBaseData.ADDDTTM);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("ADDDTTM");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("ADDDTTM");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				case "C_HEADER_KEY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.String) {
						if ( (string)value != this._outboxHeaderBaseData.C_HEADER_KEY) {
							this._outboxHeaderBaseData.SetDirty("C_HEADER_KEY");
							this._outboxHeaderBaseData.C_HEADER_KEY = (string)value;
							InternalOnPropertyChanged("C_HEADER_KEY", this._outboxHeaderBaseData.C_HEADER_KEY);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("C_HEADER_KEY");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("C_HEADER_KEY");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "C_HEADER_VALUE":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.String) {
						if ( (string)value != this._outboxHeaderBaseData.C_HEADER_VALUE) {
							this._outboxHeaderBaseData.SetDirty("C_HEADER_VALUE");
							this._outboxHeaderBaseData.C_HEADER_VALUE = (string)value;
							InternalOnPropertyChanged("C_HEADER_VALUE", this._outboxHeaderBaseData.C_HEADER_VALUE);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("C_HEADER_VALUE");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("C_HEADER_VALUE");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "C_ID":
					if (value is System.Int64) {
						if ( (long)value != this._outboxHeaderBaseData.C_ID) {
							this._outboxHeaderBaseData.SetDirty("C_ID");
							IsValid = false;
							IsLoaded = false;
							this._outboxHeaderBaseData.C_ID = (long)value;
							this.NotifyParent();
							InternalOnPropertyChanged("C_ID", this._outboxHeaderBaseData.C_ID);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("C_ID");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("C_ID");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.Int64", Convert.ToString(value)}));
					}
					break;
				case "C_OUTBOX_ID":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.Int64) {
						if ( (long)value != this._outboxHeaderBaseData.C_OUTBOX_ID) {
							this._outboxHeaderBaseData.SetDirty("C_OUTBOX_ID");
							this._outboxHeaderBaseData.C_OUTBOX_ID = (long)value;
							InternalOnPropertyChanged("C_OUTBOX_ID", this._outboxHeaderBaseData.C_OUTBOX_ID);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("C_OUTBOX_ID");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("C_OUTBOX_ID");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.Int64", Convert.ToString(value)}));
					}
					break;
				case "MODBY":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.String) {
						if ( (string)value != this._outboxHeaderBaseData.MODBY) {
							this._outboxHeaderBaseData.SetDirty("MODBY");
							this._outboxHeaderBaseData.MODBY = (string)value;
							InternalOnPropertyChanged("MODBY", this._outboxHeaderBaseData.MODBY);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("MODBY");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("MODBY");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.String", Convert.ToString(value)}));
					}
					break;
				case "MODDTTM":
					if (CanAutoLoad(name)) { LoadByKey(); }
					if (value is System.DateTime) {
						if ( (System.DateTime)value != this._outboxHeaderBaseData.MODDTTM) {
							this._outboxHeaderBaseData.SetDirty("MODDTTM");
							this._outboxHeaderBaseData.MODDTTM = (System.DateTime)value;
							InternalOnPropertyChanged("MODDTTM", this._outboxHeaderBaseData.MODDTTM);
						}
						if (IsEmptyValue(value)) {
							this._outboxHeaderBaseData.SetNull("MODDTTM");  
						} else {
							this._outboxHeaderBaseData.SetNotNull("MODDTTM");  
						}
					} else {
						oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[3] { name, "System.DateTime", Convert.ToString(value)}));
					}
					break;
				default:
					oResult = base.SetDataValue(name, value);
					break;
			}
			return oResult;
		}
		#endregion

		#region Default Values
		/// <summary>
		/// Sets the default values of the properties to what is specified in the schema.
		/// If no default value is specified for a particular field, then a 
		/// DEFAULT of NULL is applied.
		/// </summary> 
		public override void SetDefaultValues()
		{
			this._outboxHeaderBaseData.ADDBY = NullDefault.StringDefault;
			this._outboxHeaderBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			this._outboxHeaderBaseData.C_HEADER_KEY = " ";
			this._outboxHeaderBaseData.C_HEADER_VALUE = " ";
			this._outboxHeaderBaseData.C_ID = 1L;
			this._outboxHeaderBaseData.C_OUTBOX_ID = NullDefault.LongDefault;
			this._outboxHeaderBaseData.MODBY = NullDefault.StringDefault;
			this._outboxHeaderBaseData.MODDTTM = NullDefault.DateTimeDefault;
			base.SetDefaultValues();
		}
		#endregion
		#region SchemaTable Methods
		/// <summary>
		/// Used to retrieve the schema for the database tables that we are mapping this component to.
		/// This function returns a SchemaTable object that contains ColumnCollection.
		/// A Column object contains name and data type avalible to be retrieved from respective properties.
		/// </summary>
		/// <param name="oTable">SchemaTable filled out with the correct SchemaColumn information.</param>
		/// <remarks>The only constraint that needs to be met is that the data type name needs to match the
		/// respective data man type name exactly.</remarks>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			Result oResult = Result.Success;

			if (null == m_SchemaTable)
			{
				lock (m_SchemaTableSync)
				{
					if (null == m_SchemaTable)
					{
					oTable = new SchemaTable();
					oTable.Name = "COR_OUTBOX_HEADERS";
					oTable.Owner = "Core_Messaging";
					oTable.CommonID = "OutboxHeader";
					oTable.ProductFamily = "Core.Messaging";
					oTable.HasNullRec = true;
					oTable.Moniker = "Welririx.Core.Messaging.OutboxHeader";
					oTable.TableType = TableType.UserTable;

					SchemaColumn oADDBY = new SchemaColumn();
					oADDBY.Name = "ADDBY";
					oADDBY.CommonID = "AddedBy";
					oADDBY.DataType = "V";
					oADDBY.ParentObject = oTable;
					oADDBY.Length = 30;
					oADDBY.UseSearchOrder = 0;
					oADDBY.ShowSearchOrder = 0;
					oADDBY.DefaultValue = @"";
					oADDBY.HasCheckConstraint = false;
					oTable.Columns.Add("ADDBY", oADDBY);
					SchemaColumn oADDDTTM = new SchemaColumn();
					oADDDTTM.Name = "ADDDTTM";
					oADDDTTM.CommonID = "AddedDateTime";
					oADDDTTM.DataType = "T";
					oADDDTTM.ParentObject = oTable;
					oADDDTTM.Length = 0;
					oADDDTTM.UseSearchOrder = 0;
					oADDDTTM.ShowSearchOrder = 0;
					oADDDTTM.DefaultValue = @"GETDATE()";
					oADDDTTM.HasCheckConstraint = false;
					oTable.Columns.Add("ADDDTTM", oADDDTTM);
					SchemaColumn oC_ID = new SchemaColumn();
					oC_ID.Name = "C_ID";
					oC_ID.CommonID = "HeaderId";
					oC_ID.DataType = "G";
					oC_ID.ParentObject = oTable;
					oC_ID.Length = 0;
					oC_ID.UseSearchOrder = 0;
					oC_ID.ShowSearchOrder = 0;
					oC_ID.DefaultValue = "1";
					oC_ID.HasCheckConstraint = false;
					oC_ID.Key = "PRIMARY";
					oC_ID.RefTable = "ZEQ_COR_OUTBOX_HEADERS";
					oTable.PrimaryKeyColl.Add("C_ID");
					oTable.Columns.Add("C_ID", oC_ID);
					SchemaColumn oC_HEADER_KEY = new SchemaColumn();
					oC_HEADER_KEY.Name = "C_HEADER_KEY";
					oC_HEADER_KEY.CommonID = "HeaderKey";
					oC_HEADER_KEY.DataType = "V";
					oC_HEADER_KEY.ParentObject = oTable;
					oC_HEADER_KEY.Length = 250;
					oC_HEADER_KEY.UseSearchOrder = 0;
					oC_HEADER_KEY.ShowSearchOrder = 0;
					oC_HEADER_KEY.DefaultValue = @" ";
					oC_HEADER_KEY.HasCheckConstraint = false;
					oTable.Columns.Add("C_HEADER_KEY", oC_HEADER_KEY);
					SchemaColumn oC_HEADER_VALUE = new SchemaColumn();
					oC_HEADER_VALUE.Name = "C_HEADER_VALUE";
					oC_HEADER_VALUE.CommonID = "HeaderValue";
					oC_HEADER_VALUE.DataType = "V";
					oC_HEADER_VALUE.ParentObject = oTable;
					oC_HEADER_VALUE.Length = 250;
					oC_HEADER_VALUE.UseSearchOrder = 0;
					oC_HEADER_VALUE.ShowSearchOrder = 0;
					oC_HEADER_VALUE.DefaultValue = @" ";
					oC_HEADER_VALUE.HasCheckConstraint = false;
					oTable.Columns.Add("C_HEADER_VALUE", oC_HEADER_VALUE);
					SchemaColumn oMODBY = new SchemaColumn();
					oMODBY.Name = "MODBY";
					oMODBY.CommonID = "LastModifiedBy";
					oMODBY.DataType = "V";
					oMODBY.ParentObject = oTable;
					oMODBY.Length = 30;
					oMODBY.UseSearchOrder = 0;
					oMODBY.ShowSearchOrder = 0;
					oMODBY.DefaultValue = @"";
					oMODBY.HasCheckConstraint = false;
					oTable.Columns.Add("MODBY", oMODBY);
					SchemaColumn oMODDTTM = new SchemaColumn();
					oMODDTTM.Name = "MODDTTM";
					oMODDTTM.CommonID = "LastModifiedDateTime";
					oMODDTTM.DataType = "T";
					oMODDTTM.ParentObject = oTable;
					oMODDTTM.Length = 0;
					oMODDTTM.UseSearchOrder = 0;
					oMODDTTM.ShowSearchOrder = 0;
					oMODDTTM.DefaultValue = @"";
					oMODDTTM.HasCheckConstraint = false;
					oTable.Columns.Add("MODDTTM", oMODDTTM);
					SchemaColumn oC_OUTBOX_ID = new SchemaColumn();
					oC_OUTBOX_ID.Name = "C_OUTBOX_ID";
					oC_OUTBOX_ID.CommonID = "OutboxEntry";
					oC_OUTBOX_ID.DataType = "G";
					oC_OUTBOX_ID.ParentObject = oTable;
					oC_OUTBOX_ID.Length = 0;
					oC_OUTBOX_ID.UseSearchOrder = 0;
					oC_OUTBOX_ID.ShowSearchOrder = 0;
					oC_OUTBOX_ID.DefaultValue = "1";
					oC_OUTBOX_ID.HasCheckConstraint = false;
					oC_OUTBOX_ID.FKey = "Core.Messaging.COR_OUTBOX_ENTRY";
					oC_OUTBOX_ID.FKeyAsCommonID = "Core.Messaging.OutboxEntry";
					oC_OUTBOX_ID.FKeyColName = "C_ID";
					oTable.Columns.Add("C_OUTBOX_ID", oC_OUTBOX_ID);
					m_SchemaTable = oTable;
				}
				}
			}
			oTable = m_SchemaTable;
			return oResult;
		}
		/// <summary>
		/// Used to retrieve the schema for the the database tables that we are mapping this component to. It
		/// includes the appened parent classes schema table data. 
		/// </summary>
		/// This function returns a reference to a SchemaTable object that contains both ColumnCollection
		/// and SchemaTable which contains schematic data for the component itself. The method also appends
		/// the SchemaTable data from it's parent class to the SchemaTable data.
		/// <param name="oTable">SchemaTable filled out with the correct SchemaColumn information with appended parent class schema data.</param>
		/// <remarks>This method is the same as the other GetSchemaTable only that it appends the data to the
		/// existing class and membervariables from it's parents.  When only the called was needed the
		/// prior function should be used for greater performance.</remarks>
		protected override Result GetTheSchemaTable( out SchemaTable oTable )
		{
			Result oResult = Result.Success;
			oTable = null;
			oResult = GetSchemaTable(out oTable);
			if(oResult.IsSuccess)
				oResult = AppendParentClassColumnsToSchema(ref oTable);
			return oResult;
		}
		#endregion
		#region Relationships
		/// <summary>
		/// Returns the FK's that require this dataobject for constructing the FK's relationships
		/// with other tables and mapping these relationships with the table's corresponding business component. 
		/// </summary>
		/// <remarks>When a dataobject is required to construct the FK relationships of other business components 
		/// this method is called. An example of a component's dataobject is that of "Person Address" which 
		/// requires a "Person" and "Address" dataobject to construct the relationship. This method creates these
		/// relationship and returns the RelationPool by reference.
		/// </remarks>
		/// <param name="oFKRelationships">
		/// Reference to the RelationPool this relationship is to be constructed in.
		/// </param>
		public static Result GetFKRelationships(ref RelationPool oFKRelationships)
		{
			Result oResult = Result.Success;
			if(!oFKRelationships.ContainsKey("FK_OH_OE1"))
			{
				CRelation oRelation = new CRelation();
				oRelation.Name = "FK_OH_OE";
				oRelation.FromProdFamAndTable = "Core.Messaging.COR_OUTBOX_HEADERS";
				oRelation.FromKey = "C_OUTBOX_ID";
				oRelation.ToProdFamAndTable = "Core.Messaging.COR_OUTBOX_ENTRY";
				oRelation.ToKey = "C_ID";
				oRelation.CommonID = "OutboxHeaders";
				oFKRelationships.Add("FK_OH_OE1", oRelation);
			}
			return oResult;
		}
		/// <summary>
		/// Given an FK CommonID this method returns the table name corresponding to the FK common id.
		/// </summary>
		/// <remarks>
		/// Mainly used to find out the tablename of a child table based on the CommonID specified.
		/// </remarks>
		/// <param name="sFKCommonID">
		/// The CommonID of the child table's dataobject.
		/// </param>
		public static string GetTableNameOfChildCollection(string sFKCommonID)
		{
			string sTableName = null;
			return sTableName;
		}
		#endregion
		#region Properties
		/// <summary>
		/// Specifies the HeaderId for the COR_OUTBOX_HEADERS object. 
		/// </summary>
		public virtual long HeaderId {
			get {
				return this._outboxHeaderBaseData.C_ID;
			}
			set {
				bool bParentNotified = false;
				bool bItemSet = false;

				if (this._outboxHeaderBaseData.C_ID != value) {
					this._outboxHeaderBaseData.SetDirty( "C_ID" );
						bItemSet = true;
					IsValid = false;
					IsLoaded = false;
					
					bParentNotified = true;
				}
				if (IsEmptyValue(value)) {
					this._outboxHeaderBaseData.SetNull("C_ID");  
					this._outboxHeaderBaseData.C_ID = NullDefault.LongDefault;
				} else {
					this._outboxHeaderBaseData.SetNotNull("C_ID");  
					this._outboxHeaderBaseData.C_ID = (long)value;			
				}
				if (bParentNotified) {
					NotifyParent();
				}
				if (bItemSet) {
					InternalOnPropertyChanged("C_ID", this._outboxHeaderBaseData.C_ID);
				}
			}
		}
		/// <summary>
		/// Specifies the HeaderKey for the COR_OUTBOX_HEADERS object. 
		/// </summary>
		public virtual string HeaderKey {
			get {
				if (CanAutoLoad("C_HEADER_KEY")) { LoadByKey(); }
				return this._outboxHeaderBaseData.C_HEADER_KEY;
			}
			set {
				if (CanAutoLoad("C_HEADER_KEY")) { LoadByKey(); }
				bool bItemSet = false;

				if (this._outboxHeaderBaseData.C_HEADER_KEY != value) {
					this._outboxHeaderBaseData.SetDirty( "C_HEADER_KEY" );
						bItemSet = true;
				}
				if (IsEmptyValue(value)) {
					this._outboxHeaderBaseData.SetNull("C_HEADER_KEY");  
					this._outboxHeaderBaseData.C_HEADER_KEY = NullDefault.StringDefault;
				} else {
					this._outboxHeaderBaseData.SetNotNull("C_HEADER_KEY");  
					this._outboxHeaderBaseData.C_HEADER_KEY = (string)value;			
				}
				if (bItemSet) {
					InternalOnPropertyChanged("C_HEADER_KEY", this._outboxHeaderBaseData.C_HEADER_KEY);
				}
			}
		}
		/// <summary>
		/// Specifies the HeaderValue for the COR_OUTBOX_HEADERS object. 
		/// </summary>
		public virtual string HeaderValue {
			get {
				if (CanAutoLoad("C_HEADER_VALUE")) { LoadByKey(); }
				return this._outboxHeaderBaseData.C_HEADER_VALUE;
			}
			set {
				if (CanAutoLoad("C_HEADER_VALUE")) { LoadByKey(); }
				bool bItemSet = false;

				if (this._outboxHeaderBaseData.C_HEADER_VALUE != value) {
					this._outboxHeaderBaseData.SetDirty( "C_HEADER_VALUE" );
						bItemSet = true;
				}
				if (IsEmptyValue(value)) {
					this._outboxHeaderBaseData.SetNull("C_HEADER_VALUE");  
					this._outboxHeaderBaseData.C_HEADER_VALUE = NullDefault.StringDefault;
				} else {
					this._outboxHeaderBaseData.SetNotNull("C_HEADER_VALUE");  
					this._outboxHeaderBaseData.C_HEADER_VALUE = (string)value;			
				}
				if (bItemSet) {
					InternalOnPropertyChanged("C_HEADER_VALUE", this._outboxHeaderBaseData.C_HEADER_VALUE);
				}
			}
		}
		/// <summary>
		/// Specifies the OutboxEntry for the COR_OUTBOX_HEADERS object. 
		/// </summary>
		public virtual IOutboxEntry OutboxEntry {
			get {
				if (CanAutoLoad("C_OUTBOX_ID")) { LoadByKey(); }
				Result oResult = null;
				IComponent oChild = null;
				if (this._outboxHeaderBaseData.C_OUTBOX_ID == NullDefault.LongDefault) {
					this._outboxHeaderBaseData.C_OUTBOX_ID = 1;
					this._outboxHeaderBaseData.SetNotNull("C_OUTBOX_ID"); 
				}
				oResult = GetChild("Welririx.Core.Messaging.OutboxEntry", "OutboxEntry", ref oChild, true);
				if (oResult[0].Code == (long)30) {
					((IOutboxEntryBase)oChild).MessageId = this._outboxHeaderBaseData.C_OUTBOX_ID;
				} else if (oChild != null) {
					this._outboxHeaderBaseData.C_OUTBOX_ID = ((IOutboxEntryBase)oChild).MessageId;
					InternalOnPropertyChanged("C_OUTBOX_ID", this._outboxHeaderBaseData.C_OUTBOX_ID);
				}
				return (IOutboxEntry)oChild;
			}
			set {
				if (CanAutoLoad("C_OUTBOX_ID")) { LoadByKey(); }
				bool bItemSet = false;

				if (((value == null) 
					&& (this._outboxHeaderBaseData.C_OUTBOX_ID != NullDefault.LongDefault)) 
					|| ((value != null) 
						&& (this._outboxHeaderBaseData.C_OUTBOX_ID != ((IOutboxEntryBase)value).MessageId ))) {
					this._outboxHeaderBaseData.SetDirty("C_OUTBOX_ID");
					bItemSet = true;
				}
				if ((value == null) || (((IOutboxEntryBase)value).MessageId == 0)) {
					this.RemoveChild("Welririx.Core.Messaging.OutboxEntry", "OutboxEntry");
					this._outboxHeaderBaseData.C_OUTBOX_ID = 1;
				} else {
					this.SetChild("Welririx.Core.Messaging.OutboxEntry", "OutboxEntry", (IComponent)value);
					this._outboxHeaderBaseData.C_OUTBOX_ID = ((IOutboxEntryBase)value).MessageId;
				}
				this._outboxHeaderBaseData.SetNotNull("C_OUTBOX_ID"); 
				if (bItemSet) {
					InternalOnPropertyChanged("C_OUTBOX_ID", this._outboxHeaderBaseData.C_OUTBOX_ID);
				}
			}
		}
		/// <summary>
		/// Specifies the system license required by the component.
		/// </summary>
		public override string SystemLicense {
			get {
				return "Messaging";
			}
		}
		/// <summary>
		/// Provides access to the underlying data store of the component.
		/// </summary>
		[Attributes.ClientVisibility(Attributes.ClientVisibility.VisibilityLevel.DeveloperOnly)]
		public override IComponentData UnderlyingDataStore {
			get {
				return this._outboxHeaderBaseData;
			}
		}
		#endregion
		#region Validation
		/// <summary>
		/// CheckAllRequired verifies that all the required properties (columns) for
		/// this component are set.
		/// </summary>
		/// <remarks>Required properties are populated from the database Schema.
		/// You can add your own required logic in the Component manually,
		/// please be sure to call base.CheckAllRequired().
		/// </remarks>
		/// <returns>Status flag reflecting success or failure reason.</returns>
		protected override Result CheckAllRequired() {
			Result oResult = Result.Success	;
			oResult = base.CheckAllRequired();
			if (IsNull("C_ID") && (ComponentStatus != ComponentProcessStatus.Delete))  {
				oResult = oResult.Add(new Result(849101143258922L, ResultSeverity.ValidationError, base.LoadLocalString("Component_ErrorRequired", new string[2] {  "HeaderId", "OutboxHeader" })));
			}
			return oResult;
		}
		/// <summary>
		/// Verifies that all child objects, if loaded, are actually defined in the database.
		/// </summary>
		protected override Result CheckChildrenInDatabase() {
			Result oResult = Result.Success ;
			Result oChildResult = Result.Success ;
			oResult = base.CheckChildrenInDatabase();
			if (this.OutboxEntry != null) {
				oChildResult = this.OutboxEntry.CheckInDatabase();
				if (!oChildResult.IsSuccess) {
					oResult = oResult.Add(new Result(849101143258923L, ResultSeverity.ValidationError, base.LoadLocalString("Component_ErrorInvalidRecord", new string[1] { "OutboxEntry" })));
					oResult = oResult.Add(oChildResult);
				} else if (this.IsDirty("C_OUTBOX_ID") && (this.OutboxEntry.IsEffective == false) && (this.OutboxEntry.IsLoaded == true)) { 
						oResult = oResult.Add(new Result(2029, ResultSeverity.ValidationError, base.LoadLocalString("Component_ErrorNotEffective", new string[1] { "OutboxEntry" })));
				} else {
					this.OutboxEntry = this.OutboxEntry; //Setting add state 
				}
			}
			return oResult;
		}
		#endregion
	}
	#endregion
}
