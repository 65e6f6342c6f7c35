namespace Welririx.Core.Messaging
{
   using System;
   using System.Runtime.Serialization;
   using System.Security;
   using System.Xml.Serialization;

   using Welririx.Core;
   using Welririx.Core.Attributes;
   using Welririx.Core.Business;
   using Welririx.Core.Data;
   using Welririx.Core.Logging;

   using CoreX = Welririx.Core;

  /// <summary>
  /// OutboxEntryQueueKeyCollectionBase Component.
  /// </summary>
  [System.CodeDom.Compiler.GeneratedCodeAttribute("Component Generator Rev 8.4.0.0", "8.4.0.0")]
  public class OutboxEntryQueueKeyCollectionBase : ComponentCollection, IOutboxEntryQueueKeyCollectionBase
  {
      private OutboxEntryQueueKeyBase.OutboxEntryQueueKeyBaseData _outboxEntryQueueKeyBaseData = new OutboxEntryQueueKeyBase.OutboxEntryQueueKeyBaseData();
    
      /// <summary>
      /// Default Constructor.
      /// </summary>
      public OutboxEntryQueueKeyCollectionBase()
      {
         m_sTableName = "OUTBOXENTRYQUEUEKEY";
        KeyColumns.Add(new DBRef(m_sTableName, "QUEUEKEYID"));
        ParentLinkages.Add(new DBParentLinkage("QUEUEID", "QUEUEID", "OUTBOXENTRYQUEUE"));
	      SetDefaultValues();
      }

      /// <summary>
      /// Deserialization Constructor.
      /// </summary>
      /// <param name="info">
      /// A <see cref="SerializationInfo" /> object.  
      /// </param> 
      /// <param name="context">
      /// A <see cref="StreamingContext" /> object.  
      /// </param> 
	   public OutboxEntryQueueKeyCollectionBase(SerializationInfo info, StreamingContext context) : base (info, context)
	   {
         m_sTableName = "OUTBOXENTRYQUEUEKEY";
        KeyColumns.Add(new DBRef(m_sTableName, "QUEUEKEYID"));
        ParentLinkages.Add(new DBParentLinkage("QUEUEID", "QUEUEID", "OUTBOXENTRYQUEUE"));
	      SetDefaultValues();
	   }

      override protected string ChildMoniker
      {
         get
         {
            return "Welririx.Core.Messaging.OutboxEntryQueueKey";
         }
      }//end of function ChildMoniker


    #region Public Properties

    /// <summary>
    /// The OutboxEntryQueue property.
    /// </summary>
    /// <value>
    /// A <see cref="System.Int64">Int64</see> value.
    /// </value> 
    public virtual long OutboxEntryQueue
    {
        get
        {
					if (CanAutoLoad("QUEUEID") == true)
					{
						this.LoadByKey();
					}

            return _outboxEntryQueueKeyBaseData.QUEUEID;
        }
        set
        {
					if (CanAutoLoad("QUEUEID") == true)
					{
						this.LoadByKey();
					}

          bool bPropChanged = false;

            if (_outboxEntryQueueKeyBaseData.QUEUEID != value)
            {
                _outboxEntryQueueKeyBaseData.SetDirty("QUEUEID");

                bPropChanged = true;
            }

            if (Component.IsEmptyValue(value))
            {
                _outboxEntryQueueKeyBaseData.SetNull("QUEUEID");

              _outboxEntryQueueKeyBaseData.QUEUEID = NullDefault.LongDefault;
            }
            else
            {
                _outboxEntryQueueKeyBaseData.SetNotNull("QUEUEID");

                _outboxEntryQueueKeyBaseData.QUEUEID = value;
            }
					if (bPropChanged == true)
					{
						InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueKeyBaseData.QUEUEID);
					}
        }
    }//end of Public Property OutboxEntryQueue

    /// <summary>
    /// The QueueKeyID key property.
    /// </summary>
    /// <value>
    /// A <see cref="System.Int64">Int64</see> value.
    /// </value> 
    public virtual long QueueKeyID
    {
        get
        {
            return _outboxEntryQueueKeyBaseData.QUEUEKEYID;
        }
        set
        {
            bool bCollUpdateReq = false;
            bool bPropChanged = false;
            if (_outboxEntryQueueKeyBaseData.QUEUEKEYID != value)
            {
                _outboxEntryQueueKeyBaseData.SetDirty("QUEUEKEYID");
                
                bPropChanged = true;
                
                IsValid = false;
                IsLoaded = false;
                bCollUpdateReq = true;
            }

            if (Component.IsEmptyValue(value))
            {
                _outboxEntryQueueKeyBaseData.SetNull("QUEUEKEYID");

					//protect a primary key from being set to null
					_outboxEntryQueueKeyBaseData.QUEUEKEYID = NullDefault.LongDefault;
            }
            else
            {
                _outboxEntryQueueKeyBaseData.SetNotNull("QUEUEKEYID");

                _outboxEntryQueueKeyBaseData.QUEUEKEYID = value;
            }

            if (bCollUpdateReq == true)
                NotifyParent();
            if (bPropChanged == true)
            {
                InternalOnPropertyChanged("QUEUEKEYID", _outboxEntryQueueKeyBaseData.QUEUEKEYID);
            }
        }
    }//end of Public Property QueueKeyID

    #endregion

    #region Public Overrides

    #region System_ Properties

    /// <summary>
    /// The SystemLicense property.
    /// </summary>
    /// <value cref="System.String">
    /// A read-only <see cref="System.String">String</see> value of the license group.
    /// </value>
    override public string SystemLicense
    {
        get
        {
            return   "Messaging";
        }
    }//end of property SystemLicense

    /// <summary>
    /// The UnderlyingDataStore property.
    /// </summary>
    /// <value cref="Welririx.Core.Business.Component">
    /// A read-only <see cref="Welririx.Core.Business.Component">Component</see> value that inherits IComponentData.
    /// </value> 
		[ClientVisibility(ClientVisibility.VisibilityLevel.Protected)]
    public override IComponentData UnderlyingDataStore
    {
        get
        {
            return _outboxEntryQueueKeyBaseData;
        }
    }//end of property UnderlyingDataStore
    #endregion

    #region Functions

    public override object GetDataValue(string name)
    {
        object value = null;

        switch (name.ToUpper())
        {
            case "QUEUEID": //Database Mapping: QUEUEID
					if (CanAutoLoad(name) == true)
					{
						this.LoadByKey();
					}
                value = _outboxEntryQueueKeyBaseData.QUEUEID;
                break;
            case "QUEUEKEYID": //Database Mapping: QUEUEKEYID
                value = _outboxEntryQueueKeyBaseData.QUEUEKEYID;
                break;
            default:
                value = base.GetDataValue(name);
                break;
        }

        return value;
    }//end of function GetDataValue

    public static Result GetSchemaTable(out SchemaTable oTable)
    {
		return OutboxEntryQueueKeyBase.GetSchemaTable(out oTable);
    }//end of function GetSchemaTable
    
	/// <summary>
	/// Returns the logical schema of the CI.
	/// </summary>
	/// <param name="oTable">A <see cref="SchemaTable"/> object.</param>
	/// <returns>A <see cref="Result">Result</see> object.</returns>
	protected override Result GetTheSchemaTable(out SchemaTable oTable)
	{
		oTable = null;
		return GetSchemaTable(out oTable);
	}//end of function GetTheSchemaTable

    //componentize assignments
    public override Result SetDataValue(string name, object value)
    {
        Result oResult = Result.Success;

        switch (name.ToUpper())
        {
            case "QUEUEID": //Database Mapping: QUEUEID
					if (CanAutoLoad(name) == true)
					{
						this.LoadByKey();
					}

                if (value is Int64)
                {
                    if ((Int64)value != _outboxEntryQueueKeyBaseData.QUEUEID)
                    {
                        _outboxEntryQueueKeyBaseData.SetDirty("QUEUEID");
                        _outboxEntryQueueKeyBaseData.QUEUEID = (long)value;
                        InternalOnPropertyChanged("QUEUEID", _outboxEntryQueueKeyBaseData.QUEUEID);
                    }
                    if (Component.IsEmptyValue(value))
                    {
                        _outboxEntryQueueKeyBaseData.SetNull("QUEUEID");
                    }
                    else
                    {
                        _outboxEntryQueueKeyBaseData.SetNotNull("QUEUEID");
                    }
                }
                else
                {
                    oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", Convert.ToString(value) }));
                }
                break;
            case "QUEUEKEYID": //Database Mapping: QUEUEKEYID
                if (value is Int64)
                {
                    if ((Int64)value != _outboxEntryQueueKeyBaseData.QUEUEKEYID)
                    {
                        _outboxEntryQueueKeyBaseData.SetDirty("QUEUEKEYID");
                        IsValid = false;
                        IsLoaded = false;
                        _outboxEntryQueueKeyBaseData.QUEUEKEYID = (long)value;
                        NotifyParent();
                        InternalOnPropertyChanged("QUEUEKEYID", _outboxEntryQueueKeyBaseData.QUEUEKEYID);
                    }
                    if (Component.IsEmptyValue(value))
                    {
                        _outboxEntryQueueKeyBaseData.SetNull("QUEUEKEYID");
                    }
                    else
                    {
                        _outboxEntryQueueKeyBaseData.SetNotNull("QUEUEKEYID");
                    }
                }
                else
                {
                    oResult = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", Convert.ToString(value) }));
                }
                break;
            default:
                oResult = base.SetDataValue(name, value);
                break;
        }
        return oResult;
    }//end of function SetDataValue

    /// <summary>
    /// Sets the default values for this component.
    /// </summary>
    public override void SetDefaultValues()
    {
        _outboxEntryQueueKeyBaseData.ADDBY = CoreX.Business.NullDefault.StringDefault;
        _outboxEntryQueueKeyBaseData.ADDDTTM = CoreX.Business.NullDefault.DateTimeDefault;
        _outboxEntryQueueKeyBaseData.KEYCOLUMN = CoreX.Business.NullDefault.StringDefault;
        _outboxEntryQueueKeyBaseData.MODBY = CoreX.Business.NullDefault.StringDefault;
        _outboxEntryQueueKeyBaseData.MODDTTM = CoreX.Business.NullDefault.DateTimeDefault;
        _outboxEntryQueueKeyBaseData.PRIMARYKEY = " ";
        _outboxEntryQueueKeyBaseData.QUEUEID = CoreX.Business.NullDefault.LongDefault;
        _outboxEntryQueueKeyBaseData.QUEUEKEYID = CoreX.Business.NullDefault.LongDefault;
        base.SetDefaultValues();
    }//end of SetDefaultValues

    #endregion

    #endregion

   }//end of class OutboxEntryQueueKeyCollectionBase

   /// <summary>
   /// A collection of OutboxEntryQueueKey objects.
   /// </summary>
   /// <remarks>
   /// The OutboxEntryQueueKeyCollection allows you to access and work with a collection of components.
   /// The OutboxEntryQueueKey component is contained by the OutboxEntryQueueKeyCollection component.  
   /// The OutboxEntryQueueKeyCollection inherits component traits that allow for a generic use, 
   /// such as setting a filter on the collection so that only a subset of the data 
   /// stored in the database is brought into the memory cache.
   /// </remarks>
   [Serializable]
   public class OutboxEntryQueueKeyCollection : OutboxEntryQueueKeyCollectionBase, IOutboxEntryQueueKeyCollection
   {
	/// <summary>
	/// Default Constructor.
	/// </summary>
	public OutboxEntryQueueKeyCollection() : base()
	{}

	/// <summary>
	/// Deserialization Constructor.
	/// </summary>
	/// <param name="info"> 
	/// A <see cref="SerializationInfo" /> object.  
	/// </param> 
	/// <param name="context"> 
	/// A <see cref="StreamingContext" /> object.  
      /// </param> 
	public OutboxEntryQueueKeyCollection(SerializationInfo info, StreamingContext context) : base (info, context)
      {}

   }//end of class OutboxEntryQueueKeyCollection

}//end of namespace
