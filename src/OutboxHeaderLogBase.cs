namespace Welririx.Core.Messaging
{
  using System;
  using System.CodeDom.Compiler;
  using System.Runtime.Serialization;
  using System.Xml.Serialization;
  using Welririx.Core;
  using Welririx.Core.Business;
  using Welririx.Core.Data;
  using A=Welririx.Core.Attributes;

  /// <summary>
  /// Base implementation for the <see cref="OutboxHeaderLog"/> class.  
  /// </summary>
  [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
  public abstract class OutboxHeaderLogBase : Welririx.Core.Business.Component, IOutboxHeaderLogBase
  {
    protected static SchemaTable m_SchemaTable;
    private static System.Object m_SchemaTableSync = new System.Object();
    private  OutboxHeaderLogBaseData _outboxHeaderLogBaseData = new OutboxHeaderLogBaseData();
    #region Constructors
    
    /// <summary>
    /// Initializes a new instance of the <see cref="OutboxHeaderLogBase"/> base class by default.
    /// </summary>
    public OutboxHeaderLogBase()
    {
      m_sTableName = "OUTBOXHEADERLOG";
      KeyColumns.Add(new DBRef(m_sTableName, "OUTBOXHEADERLOGKEY"));
      ParentLinkages.Add(new DBParentLinkage("OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));
      SetDefaultValues();
    }
    
    /// <summary>
    /// Initializes a new instance of the <see cref="OutboxHeaderLogBase"/> base class with respect to the serialization information and the serialization context .
    /// </summary>
    /// <param name="info">A serialization information</param>
    /// <param name="context">A serialization context</param>
    public OutboxHeaderLogBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {
      m_sTableName = "OUTBOXHEADERLOG";
      KeyColumns.Add(new DBRef(m_sTableName, "OUTBOXHEADERLOGKEY"));
      ParentLinkages.Add(new DBParentLinkage("OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));
      SetDefaultValues();
    }
    #endregion
    #region Class Properties
    
    [A::ClientVisibility(A::ClientVisibility.VisibilityLevel.Hidden)]
    public override IComponentData UnderlyingDataStore
    {
      get
      {
        return _outboxHeaderLogBaseData;
      }
    }
    
    /// <summary>
    /// Gets or sets <see cref="HeaderId"/>       
    /// </summary>
    public virtual long HeaderId
    {
      get
      {

        if (CanAutoLoad ("C_ID"))
          LoadByKey ();

        return _outboxHeaderLogBaseData.C_ID;
      }
      set
      {

        if (CanAutoLoad ("C_ID"))
          LoadByKey ();
        bool bValueChanged = false;
        if (_outboxHeaderLogBaseData.C_ID != value)
        {
          _outboxHeaderLogBaseData.SetDirty ("C_ID");
          bValueChanged = true;
        }
        if (IsEmptyValue (value))
        {
          _outboxHeaderLogBaseData.SetNull ("C_ID");
          _outboxHeaderLogBaseData.C_ID = NullDefault.LongDefault;
        }
        else
        {
          _outboxHeaderLogBaseData.SetNotNull ("C_ID");
          _outboxHeaderLogBaseData.C_ID = value;
        }
        if (bValueChanged)
          InternalOnPropertyChanged("C_ID", _outboxHeaderLogBaseData.C_ID);
      }
    }
    /// <summary>
    /// Gets or sets <see cref="HeaderKey"/>       
    /// </summary>
    public virtual string HeaderKey
    {
      get
      {

        if (CanAutoLoad ("C_HEADER_KEY"))
          LoadByKey ();

        return _outboxHeaderLogBaseData.C_HEADER_KEY;
      }
      set
      {

        if (CanAutoLoad ("C_HEADER_KEY"))
          LoadByKey ();
        bool bValueChanged = false;
        if (_outboxHeaderLogBaseData.C_HEADER_KEY != value)
        {
          _outboxHeaderLogBaseData.SetDirty ("C_HEADER_KEY");
          bValueChanged = true;
        }
        if (IsEmptyValue (value))
        {
          _outboxHeaderLogBaseData.SetNull ("C_HEADER_KEY");
          _outboxHeaderLogBaseData.C_HEADER_KEY = NullDefault.StringDefault;
        }
        else
        {
          _outboxHeaderLogBaseData.SetNotNull ("C_HEADER_KEY");
          _outboxHeaderLogBaseData.C_HEADER_KEY = value;
        }
        if (bValueChanged)
          InternalOnPropertyChanged("C_HEADER_KEY", _outboxHeaderLogBaseData.C_HEADER_KEY);
      }
    }
    /// <summary>
    /// Gets or sets <see cref="HeaderValue"/>       
    /// </summary>
    public virtual string HeaderValue
    {
      get
      {

        if (CanAutoLoad ("C_HEADER_VALUE"))
          LoadByKey ();

        return _outboxHeaderLogBaseData.C_HEADER_VALUE;
      }
      set
      {

        if (CanAutoLoad ("C_HEADER_VALUE"))
          LoadByKey ();
        bool bValueChanged = false;
        if (_outboxHeaderLogBaseData.C_HEADER_VALUE != value)
        {
          _outboxHeaderLogBaseData.SetDirty ("C_HEADER_VALUE");
          bValueChanged = true;
        }
        if (IsEmptyValue (value))
        {
          _outboxHeaderLogBaseData.SetNull ("C_HEADER_VALUE");
          _outboxHeaderLogBaseData.C_HEADER_VALUE = NullDefault.StringDefault;
        }
        else
        {
          _outboxHeaderLogBaseData.SetNotNull ("C_HEADER_VALUE");
          _outboxHeaderLogBaseData.C_HEADER_VALUE = value;
        }
        if (bValueChanged)
          InternalOnPropertyChanged("C_HEADER_VALUE", _outboxHeaderLogBaseData.C_HEADER_VALUE);
      }
    }
    /// <summary>
    /// Gets or sets <see cref="OutboxEntryLog"/> which represents the parent "OUTBOXENTRYLOG" with respect to 'OUTBOXENTRYLOGKEY' key column 
    /// </summary>
    public virtual IOutboxEntryLog OutboxEntryLog
    {
      get
      {

        if (CanAutoLoad ("OUTBOXENTRYLOGKEY"))
          LoadByKey ();
        Result res = null;
        Welririx.Core.Business.IComponent parentComponent = null;
        if (_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY == NullDefault.LongDefault)
        {
          _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = 1;
          _outboxHeaderLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
        }
        res = GetChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog", ref parentComponent, true);
        if (res[0].Code == 30)
        {
          ((IOutboxEntryLogBase)(IOutboxEntryLog)parentComponent).OutboxEntryLogKey = _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY;
        }
        else if (parentComponent != null)
        {
          _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = ((IOutboxEntryLogBase)(IOutboxEntryLog)parentComponent).OutboxEntryLogKey;
          InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY);
        }
        return (IOutboxEntryLog)parentComponent;
      }
      set
      {

        if (CanAutoLoad ("OUTBOXENTRYLOGKEY"))
          LoadByKey ();
        bool bValueChanged = false;
        if ((value == null && _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY != NullDefault.LongDefault) || 
          (value != null && _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY != ((IOutboxEntryLogBase)value).OutboxEntryLogKey))
        {
          _outboxHeaderLogBaseData.SetDirty ("OUTBOXENTRYLOGKEY");
          bValueChanged = true;
        }
        if (value == null || ((IOutboxEntryLogBase)value).OutboxEntryLogKey == 0)
        {
          RemoveChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog");
          _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = 1;
        }
        else
        {
          SetChild("Welririx.Core.Messaging.OutboxEntryLog", "OutboxEntryLog", (Welririx.Core.Business.IComponent) value);
          _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = ((IOutboxEntryLogBase)value).OutboxEntryLogKey;
        }
        _outboxHeaderLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
        if (bValueChanged)
          InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY);
      }
    }
    /// <summary>
    /// Gets or sets <see cref="OutboxHeaderLogKey"/>       
    /// </summary>
    public virtual long OutboxHeaderLogKey
    {
      get
      {

        return _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY;
      }
      set
      {

        bool bValueChanged = false;
        bool kValueChanged = false;
        if (_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY != value)
        {
          _outboxHeaderLogBaseData.SetDirty ("OUTBOXHEADERLOGKEY");
          kValueChanged = true;
          IsValid = false;
          IsLoaded = false;
          bValueChanged = true;
        }
        if (IsEmptyValue (value))
        {
          _outboxHeaderLogBaseData.SetNull ("OUTBOXHEADERLOGKEY");
          _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = NullDefault.LongDefault;
        }
        else
        {
          _outboxHeaderLogBaseData.SetNotNull ("OUTBOXHEADERLOGKEY");
          _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = value;
        }
        if (bValueChanged)
          NotifyParent ();
        if (kValueChanged)
          InternalOnPropertyChanged("OUTBOXHEADERLOGKEY", _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY);
      }
    }
    /// <summary>
    /// Gets or sets <see cref="OutboxId"/>       
    /// </summary>
    public virtual long OutboxId
    {
      get
      {

        if (CanAutoLoad ("C_OUTBOX_ID"))
          LoadByKey ();

        return _outboxHeaderLogBaseData.C_OUTBOX_ID;
      }
      set
      {

        if (CanAutoLoad ("C_OUTBOX_ID"))
          LoadByKey ();
        bool bValueChanged = false;
        if (_outboxHeaderLogBaseData.C_OUTBOX_ID != value)
        {
          _outboxHeaderLogBaseData.SetDirty ("C_OUTBOX_ID");
          bValueChanged = true;
        }
        if (IsEmptyValue (value))
        {
          _outboxHeaderLogBaseData.SetNull ("C_OUTBOX_ID");
          _outboxHeaderLogBaseData.C_OUTBOX_ID = NullDefault.LongDefault;
        }
        else
        {
          _outboxHeaderLogBaseData.SetNotNull ("C_OUTBOX_ID");
          _outboxHeaderLogBaseData.C_OUTBOX_ID = value;
        }
        if (bValueChanged)
          InternalOnPropertyChanged("C_OUTBOX_ID", _outboxHeaderLogBaseData.C_OUTBOX_ID);
      }
    }
    public override string SystemLicense
    {
      get
      {
        return @"Messaging";
      }
    }
    #endregion
    #region Schema and relationships Info
    /// <summary>
    /// retrieves the Foreign Key information
    /// </summary>
    /// <param name="oFKRelationships">RelationPool object containing the list of FK</param>
    /// <returns><see cref="Welririx.Core.Result"/></returns>
    public static Result GetFKRelationships (ref RelationPool oFKRelationships)
    {
      Result res = Result.Success;

      if (!oFKRelationships.ContainsKey("FK_OHL_OEL1"))
      {
        CRelation rel1 = new CRelation();
        rel1.Name = "FK_OHL_OEL";
        rel1.FromProdFamAndTable= "Core.Messaging.OUTBOXHEADERLOG";
        rel1.FromKey="OUTBOXENTRYLOGKEY";
        rel1.ToProdFamAndTable  = "Core.Messaging.OUTBOXENTRYLOG";
        rel1.ToKey= "OUTBOXENTRYLOGKEY";
        rel1.CommonID = "OutboxHeaderLogs";
        oFKRelationships.Add("FK_OHL_OEL1",rel1);
      }
      return res;
    }
    /// <summary>
    /// reads the schema table and sets the parameter's values based on the table structure
    /// </summary>
    /// <param name="oTable">Schemtable object containing schema info</param>
    /// <returns><see cref="Welririx.Core.Result"/></returns>
    public static Result GetSchemaTable (out SchemaTable oTable)
    {
      Result res = Result.Success;

      if (m_SchemaTable == null)
      {
        lock(m_SchemaTableSync)
        {
          if (m_SchemaTable == null)
          {
            oTable = new SchemaTable();
            oTable.Name="OUTBOXHEADERLOG";
            oTable.Owner="Core_Messaging";
            oTable.CommonID="OutboxHeaderLog";
            oTable.ProductFamily="Core.Messaging";
            oTable.HasNullRec = true;
            oTable.Moniker="Welririx.Core.Messaging.OutboxHeaderLog";
            oTable.TableType=TableType.Transaction;
            SchemaColumn ADDBY = new SchemaColumn();
            ADDBY.Name="ADDBY";
            ADDBY.CommonID="AddedBy";
            ADDBY.DataType="V";
            ADDBY.ParentObject=oTable;
            ADDBY.Length=30;
            ADDBY.UseSearchOrder=0;
            ADDBY.ShowSearchOrder=0;
            ADDBY.DefaultValue="";
            ADDBY.HasCheckConstraint = false;
            oTable.Columns.Add("ADDBY",ADDBY);
            SchemaColumn ADDDTTM = new SchemaColumn();
            ADDDTTM.Name="ADDDTTM";
            ADDDTTM.CommonID="AddedDateTime";
            ADDDTTM.DataType="T";
            ADDDTTM.ParentObject=oTable;
            ADDDTTM.Length=0;
            ADDDTTM.UseSearchOrder=0;
            ADDDTTM.ShowSearchOrder=0;
            ADDDTTM.DefaultValue="GETDATE()";
            ADDDTTM.HasCheckConstraint = false;
            oTable.Columns.Add("ADDDTTM",ADDDTTM);
            SchemaColumn C_ID = new SchemaColumn();
            C_ID.Name="C_ID";
            C_ID.CommonID="HeaderId";
            C_ID.DataType="G";
            C_ID.ParentObject=oTable;
            C_ID.Length=0;
            C_ID.UseSearchOrder=0;
            C_ID.ShowSearchOrder=0;
            C_ID.DefaultValue="1";
            C_ID.HasCheckConstraint = false;
            oTable.Columns.Add("C_ID",C_ID);
            SchemaColumn C_HEADER_KEY = new SchemaColumn();
            C_HEADER_KEY.Name="C_HEADER_KEY";
            C_HEADER_KEY.CommonID="HeaderKey";
            C_HEADER_KEY.DataType="V";
            C_HEADER_KEY.ParentObject=oTable;
            C_HEADER_KEY.Length=250;
            C_HEADER_KEY.UseSearchOrder=0;
            C_HEADER_KEY.ShowSearchOrder=0;
            C_HEADER_KEY.DefaultValue=" ";
            C_HEADER_KEY.HasCheckConstraint = false;
            oTable.Columns.Add("C_HEADER_KEY",C_HEADER_KEY);
            SchemaColumn C_HEADER_VALUE = new SchemaColumn();
            C_HEADER_VALUE.Name="C_HEADER_VALUE";
            C_HEADER_VALUE.CommonID="HeaderValue";
            C_HEADER_VALUE.DataType="V";
            C_HEADER_VALUE.ParentObject=oTable;
            C_HEADER_VALUE.Length=250;
            C_HEADER_VALUE.UseSearchOrder=0;
            C_HEADER_VALUE.ShowSearchOrder=0;
            C_HEADER_VALUE.DefaultValue=" ";
            C_HEADER_VALUE.HasCheckConstraint = false;
            oTable.Columns.Add("C_HEADER_VALUE",C_HEADER_VALUE);
            SchemaColumn MODBY = new SchemaColumn();
            MODBY.Name="MODBY";
            MODBY.CommonID="LastModifiedBy";
            MODBY.DataType="V";
            MODBY.ParentObject=oTable;
            MODBY.Length=30;
            MODBY.UseSearchOrder=0;
            MODBY.ShowSearchOrder=0;
            MODBY.DefaultValue="";
            MODBY.HasCheckConstraint = false;
            oTable.Columns.Add("MODBY",MODBY);
            SchemaColumn MODDTTM = new SchemaColumn();
            MODDTTM.Name="MODDTTM";
            MODDTTM.CommonID="LastModifiedDateTime";
            MODDTTM.DataType="T";
            MODDTTM.ParentObject=oTable;
            MODDTTM.Length=0;
            MODDTTM.UseSearchOrder=0;
            MODDTTM.ShowSearchOrder=0;
            MODDTTM.DefaultValue="";
            MODDTTM.HasCheckConstraint = false;
            oTable.Columns.Add("MODDTTM",MODDTTM);
            SchemaColumn OUTBOXENTRYLOGKEY = new SchemaColumn();
            OUTBOXENTRYLOGKEY.Name="OUTBOXENTRYLOGKEY";
            OUTBOXENTRYLOGKEY.CommonID="OutboxEntryLog";
            OUTBOXENTRYLOGKEY.DataType="G";
            OUTBOXENTRYLOGKEY.ParentObject=oTable;
            OUTBOXENTRYLOGKEY.Length=0;
            OUTBOXENTRYLOGKEY.UseSearchOrder=0;
            OUTBOXENTRYLOGKEY.ShowSearchOrder=0;
            OUTBOXENTRYLOGKEY.DefaultValue="1";
            OUTBOXENTRYLOGKEY.HasCheckConstraint = false;
            OUTBOXENTRYLOGKEY.FKey="Core.Messaging.OUTBOXENTRYLOG";
            OUTBOXENTRYLOGKEY.FKeyAsCommonID="Core.Messaging.OutboxEntryLog";
            OUTBOXENTRYLOGKEY.FKeyColName="OUTBOXENTRYLOGKEY";
            oTable.Columns.Add("OUTBOXENTRYLOGKEY",OUTBOXENTRYLOGKEY);
            SchemaColumn OUTBOXHEADERLOGKEY = new SchemaColumn();
            OUTBOXHEADERLOGKEY.Name="OUTBOXHEADERLOGKEY";
            OUTBOXHEADERLOGKEY.CommonID="OutboxHeaderLogKey";
            OUTBOXHEADERLOGKEY.DataType="G";
            OUTBOXHEADERLOGKEY.ParentObject=oTable;
            OUTBOXHEADERLOGKEY.Length=0;
            OUTBOXHEADERLOGKEY.UseSearchOrder=0;
            OUTBOXHEADERLOGKEY.ShowSearchOrder=0;
            OUTBOXHEADERLOGKEY.DefaultValue="";
            OUTBOXHEADERLOGKEY.HasCheckConstraint = false;
            OUTBOXHEADERLOGKEY.Key="PRIMARY";
            OUTBOXHEADERLOGKEY.RefTable="ZEQ_OUTBOXHEADERLOG";
            oTable.PrimaryKeyColl.Add("OUTBOXHEADERLOGKEY");
            oTable.Columns.Add("OUTBOXHEADERLOGKEY",OUTBOXHEADERLOGKEY);
            SchemaColumn C_OUTBOX_ID = new SchemaColumn();
            C_OUTBOX_ID.Name="C_OUTBOX_ID";
            C_OUTBOX_ID.CommonID="OutboxId";
            C_OUTBOX_ID.DataType="G";
            C_OUTBOX_ID.ParentObject=oTable;
            C_OUTBOX_ID.Length=0;
            C_OUTBOX_ID.UseSearchOrder=0;
            C_OUTBOX_ID.ShowSearchOrder=0;
            C_OUTBOX_ID.DefaultValue="0";
            C_OUTBOX_ID.HasCheckConstraint = false;
            oTable.Columns.Add("C_OUTBOX_ID",C_OUTBOX_ID);
            m_SchemaTable = oTable;
          }
        }
      }
      oTable = m_SchemaTable;
      return res;
    }
    /// <summary>
    /// returns the table Name of the child collection, if any. This is a utility function of GetChildrenOfInterest and doesn't need to be called directly
    /// </summary>
    /// <param name="sFKCommonID">string containing the FKCommonID</param>
    /// <returns>returns the table Name of the child collection, if any</returns>
    public static string GetTableNameOfChildCollection (string sFKCommonID)
    {
      
      return null;
    }
    /// <summary>
    /// prepares the Schema info for "OUTBOXHEADERLOG"
    /// </summary>
    /// <param name="oTable">parameter that would contain the SchemaTable info</param>
    protected override Result GetTheSchemaTable(out SchemaTable oTable)
    {
      Result res = Result.Success;
    
      oTable = null;
      res = GetSchemaTable(out oTable);
      if (res.IsSuccess)
        res = AppendParentClassColumnsToSchema(ref oTable);
      return res;
    }
    #endregion
    #region Callables
    /// <summary>
    /// sets the default values for the 
    /// <see cref="Welririx.Core.Messaging.OutboxHeaderLog"/> class properties.
    /// </summary>
    public override void SetDefaultValues ()
    {
      _outboxHeaderLogBaseData.ADDBY = NullDefault.StringDefault;
      _outboxHeaderLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
      _outboxHeaderLogBaseData.C_HEADER_KEY = @" ";
      _outboxHeaderLogBaseData.C_HEADER_VALUE = @" ";
      _outboxHeaderLogBaseData.C_ID = 1;
      _outboxHeaderLogBaseData.C_OUTBOX_ID = 0;
      _outboxHeaderLogBaseData.MODBY = NullDefault.StringDefault;
      _outboxHeaderLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
      _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
      _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = NullDefault.LongDefault;
      base.SetDefaultValues();
    }
    /// <summary>
    /// performs validatation and data checks on required properties. Any failed validations will be added to the returned Result object
    /// </summary>
    /// <returns>Result of validations. Result.SuccessCode if success</returns>
    protected override Result CheckAllRequired()
    {
      Result res = Result.Success;
      Result subRes = Result.Success;

      res = base.CheckAllRequired();
    
      // Validates the required property "OUTBOXHEADERLOGKEY" 
      if (IsNull("OUTBOXHEADERLOGKEY") && (ComponentStatus != ComponentProcessStatus.New))
        res = res.Add(new Result(849104161477041L, ResultSeverity.Warning, LoadLocalString("Component_ErrorRequired", new string[] { "OutboxHeaderLogKey", "OutboxHeaderLog" })));
    
      return res;
    }
    /// <summary>
    /// checks the existence of composing child component in the database by checking their primary key
    /// </summary>
    /// <returns>Result of validations. Result.SuccessCode if success</returns>
    protected override Result CheckChildrenInDatabase()
    {
      Result parentResult = Result.Success;
      Result checkResult = Result.Success;

      parentResult = base.CheckChildrenInDatabase();
      if (OutboxEntryLog != null)
      {
        checkResult = OutboxEntryLog.CheckInDatabase();
        if (!checkResult.IsSuccess)
        {
          parentResult = parentResult.Add(new Result(849104161477042L, ResultSeverity.Warning, LoadLocalString("Component_ErrorInvalidRecord", new string[] { "OutboxEntryLog" })));
          parentResult = parentResult.Add(checkResult);
        }
        else
        {
          if (IsDirty("OUTBOXENTRYLOGKEY") && !OutboxEntryLog.IsEffective && OutboxEntryLog.IsLoaded)
            parentResult = parentResult.Add(new Result(2029L, ResultSeverity.Warning, LoadLocalString("Component_ErrorNotEffective", new string[] { "OutboxEntryLog" })));
          else
            OutboxEntryLog = OutboxEntryLog;
        }
      }
      return parentResult;
    }
    /// <summary>
    /// gets the corresponding value of the column name from the underlying datastore
    /// </summary>
    /// <param name="name">column name to query</param>
    /// <returns>object containing the value of </returns>
    public override object GetDataValue (string name)
    {
      object value = null;
      switch(name.ToUpper())
      {
        case "ADDBY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.ADDBY;
          break;
        }
        case "ADDDTTM":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.ADDDTTM;
          break;
        }
        case "C_HEADER_KEY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.C_HEADER_KEY;
          break;
        }
        case "C_HEADER_VALUE":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.C_HEADER_VALUE;
          break;
        }
        case "C_ID":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.C_ID;
          break;
        }
        case "C_OUTBOX_ID":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.C_OUTBOX_ID;
          break;
        }
        case "MODBY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.MODBY;
          break;
        }
        case "MODDTTM":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.MODDTTM;
          break;
        }
        case "OUTBOXENTRYLOGKEY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          value = _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY;
          break;
        }
        case "OUTBOXHEADERLOGKEY":
        {
          
          value = _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY;
          break;
        }
        default:
        {
          value = base.GetDataValue(name);
          break;
        }
      }
      return value;
    }
    /// <summary>
    /// sets the value of the designated property/columnname 
    /// </summary>
    /// <param name="name">string containing the name of the property/column to change</param>
    /// <param name="value">object containing the value</param>
    public override Result SetDataValue (string name, object value)
    {
      Result res = Result.Success;
      
      switch(name.ToUpper())
      {
        case "ADDBY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.String)
          {
            if ((string)value != _outboxHeaderLogBaseData.ADDBY)
            {
              _outboxHeaderLogBaseData.SetDirty("ADDBY");
              _outboxHeaderLogBaseData.ADDBY = (string)value;
              InternalOnPropertyChanged("ADDBY", _outboxHeaderLogBaseData.ADDBY);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("ADDBY");
            else
              _outboxHeaderLogBaseData.SetNotNull ("ADDBY");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
          }
          break;
        }
        case "ADDDTTM":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.DateTime)
          {
            if ((System.DateTime)value != _outboxHeaderLogBaseData.ADDDTTM)
            {
              _outboxHeaderLogBaseData.SetDirty("ADDDTTM");
              _outboxHeaderLogBaseData.ADDDTTM = (System.DateTime)value;
              InternalOnPropertyChanged("ADDDTTM", _outboxHeaderLogBaseData.ADDDTTM);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("ADDDTTM");
            else
              _outboxHeaderLogBaseData.SetNotNull ("ADDDTTM");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.DateTime", System.Convert.ToString(value) }));
          }
          break;
        }
        case "C_HEADER_KEY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.String)
          {
            if ((string)value != _outboxHeaderLogBaseData.C_HEADER_KEY)
            {
              _outboxHeaderLogBaseData.SetDirty("C_HEADER_KEY");
              _outboxHeaderLogBaseData.C_HEADER_KEY = (string)value;
              InternalOnPropertyChanged("C_HEADER_KEY", _outboxHeaderLogBaseData.C_HEADER_KEY);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("C_HEADER_KEY");
            else
              _outboxHeaderLogBaseData.SetNotNull ("C_HEADER_KEY");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
          }
          break;
        }
        case "C_HEADER_VALUE":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.String)
          {
            if ((string)value != _outboxHeaderLogBaseData.C_HEADER_VALUE)
            {
              _outboxHeaderLogBaseData.SetDirty("C_HEADER_VALUE");
              _outboxHeaderLogBaseData.C_HEADER_VALUE = (string)value;
              InternalOnPropertyChanged("C_HEADER_VALUE", _outboxHeaderLogBaseData.C_HEADER_VALUE);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("C_HEADER_VALUE");
            else
              _outboxHeaderLogBaseData.SetNotNull ("C_HEADER_VALUE");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
          }
          break;
        }
        case "C_ID":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.Int64)
          {
            if ((System.Int64)value != _outboxHeaderLogBaseData.C_ID)
            {
              _outboxHeaderLogBaseData.SetDirty("C_ID");
              _outboxHeaderLogBaseData.C_ID = (System.Int64)value;
              InternalOnPropertyChanged("C_ID", _outboxHeaderLogBaseData.C_ID);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("C_ID");
            else
              _outboxHeaderLogBaseData.SetNotNull ("C_ID");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
          }
          break;
        }
        case "C_OUTBOX_ID":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.Int64)
          {
            if ((System.Int64)value != _outboxHeaderLogBaseData.C_OUTBOX_ID)
            {
              _outboxHeaderLogBaseData.SetDirty("C_OUTBOX_ID");
              _outboxHeaderLogBaseData.C_OUTBOX_ID = (System.Int64)value;
              InternalOnPropertyChanged("C_OUTBOX_ID", _outboxHeaderLogBaseData.C_OUTBOX_ID);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("C_OUTBOX_ID");
            else
              _outboxHeaderLogBaseData.SetNotNull ("C_OUTBOX_ID");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
          }
          break;
        }
        case "MODBY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.String)
          {
            if ((string)value != _outboxHeaderLogBaseData.MODBY)
            {
              _outboxHeaderLogBaseData.SetDirty("MODBY");
              _outboxHeaderLogBaseData.MODBY = (string)value;
              InternalOnPropertyChanged("MODBY", _outboxHeaderLogBaseData.MODBY);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("MODBY");
            else
              _outboxHeaderLogBaseData.SetNotNull ("MODBY");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.String", System.Convert.ToString(value) }));
          }
          break;
        }
        case "MODDTTM":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.DateTime)
          {
            if ((System.DateTime)value != _outboxHeaderLogBaseData.MODDTTM)
            {
              _outboxHeaderLogBaseData.SetDirty("MODDTTM");
              _outboxHeaderLogBaseData.MODDTTM = (System.DateTime)value;
              InternalOnPropertyChanged("MODDTTM", _outboxHeaderLogBaseData.MODDTTM);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("MODDTTM");
            else
              _outboxHeaderLogBaseData.SetNotNull ("MODDTTM");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.DateTime", System.Convert.ToString(value) }));
          }
          break;
        }
        case "OUTBOXENTRYLOGKEY":
        {
          
          if (CanAutoLoad (name))
            LoadByKey ();
          
          if(value is System.Int64)
          {
            if ((System.Int64)value != _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY)
            {
              _outboxHeaderLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");
              _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = (System.Int64)value;
              InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("OUTBOXENTRYLOGKEY");
            else
              _outboxHeaderLogBaseData.SetNotNull ("OUTBOXENTRYLOGKEY");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
          }
          break;
        }
        case "OUTBOXHEADERLOGKEY":
        {
          
          if(value is System.Int64)
          {
            if ((System.Int64)value != _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY)
            {
              _outboxHeaderLogBaseData.SetDirty("OUTBOXHEADERLOGKEY");
              IsValid = false;
              IsLoaded = false;
              _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = (System.Int64)value;
              NotifyParent();
              InternalOnPropertyChanged("OUTBOXHEADERLOGKEY", _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY);
            }
            if (IsEmptyValue (value))
              _outboxHeaderLogBaseData.SetNull ("OUTBOXHEADERLOGKEY");
            else
              _outboxHeaderLogBaseData.SetNotNull ("OUTBOXHEADERLOGKEY");
          }
          else
          {
            res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", System.Convert.ToString(value) }));
          }
          break;
        }
        default:
        {
          res = base.SetDataValue(name, value);
          break;
        }
      }
      return res;
    }
    #endregion
    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class OutboxHeaderLogBaseData : ComponentData<OutboxHeaderLogBase.OutboxHeaderLogBaseData>
    {
      public string ADDBY = null;
      public System.DateTime ADDDTTM;
      public string C_HEADER_KEY = null;
      public string C_HEADER_VALUE = null;
      public long C_ID = 0;
      public long C_OUTBOX_ID = 0;
      public string MODBY = null;
      public System.DateTime MODDTTM;
      public long OUTBOXENTRYLOGKEY = 0;
      public long OUTBOXHEADERLOGKEY = 0;
      
      /// <summary>
      /// calls the base constructor that will initialize the nullstate
      /// </summary>
      public OutboxHeaderLogBaseData() : base (10)
      {}
      
      public override int GetColumnIndex (string name)
      {
        int colIndex = -1;
        switch (name.ToUpper())
        {
          case "ADDBY" :
          {
            colIndex = 0;
            break;
          }
          case "ADDDTTM" :
          {
            colIndex = 1;
            break;
          }
          case "C_HEADER_KEY" :
          {
            colIndex = 2;
            break;
          }
          case "C_HEADER_VALUE" :
          {
            colIndex = 3;
            break;
          }
          case "C_ID" :
          {
            colIndex = 4;
            break;
          }
          case "C_OUTBOX_ID" :
          {
            colIndex = 5;
            break;
          }
          case "MODBY" :
          {
            colIndex = 6;
            break;
          }
          case "MODDTTM" :
          {
            colIndex = 7;
            break;
          }
          case "OUTBOXENTRYLOGKEY" :
          {
            colIndex = 8;
            break;
          }
          case "OUTBOXHEADERLOGKEY" :
          {
            colIndex = 9;
            break;
          }
        }
        return colIndex;
      }
      
      protected override void Copy (OutboxHeaderLogBase.OutboxHeaderLogBaseData from, OutboxHeaderLogBase.OutboxHeaderLogBaseData to)
      {
        to.ADDBY = from.ADDBY;
        to.ADDDTTM = from.ADDDTTM;
        to.C_HEADER_KEY = from.C_HEADER_KEY;
        to.C_HEADER_VALUE = from.C_HEADER_VALUE;
        to.C_ID = from.C_ID;
        to.C_OUTBOX_ID = from.C_OUTBOX_ID;
        to.MODBY = from.MODBY;
        to.MODDTTM = from.MODDTTM;
        to.OUTBOXENTRYLOGKEY = from.OUTBOXENTRYLOGKEY;
        to.OUTBOXHEADERLOGKEY = from.OUTBOXHEADERLOGKEY;
      }
    }
  }
}
