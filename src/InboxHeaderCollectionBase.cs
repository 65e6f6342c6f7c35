using System;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Logging;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Attributes;

namespace Welririx.Core.Messaging
{
/// <summary>
/// Base collection class that represents a collection of <see cref="InboxHeader"/> objects.
/// This is the auto generated <see cref="InboxHeaderCollectionBase"/> base collection class, that derives from ComponentCollection.
/// </summary>
[System.CodeDom.Compiler.GeneratedCodeAttribute("Contoso Solutions - Contoso Civic Suite Rev 8.4.0.0", "8.4.0.0")]
public class InboxHeaderCollectionBase : ComponentCollection, IInboxHeaderCollectionBase
{
	private InboxHeaderBase.InboxHeaderBaseData _inboxHeaderBaseData = new InboxHeaderBase.InboxHeaderBaseData();

	/// <summary>
	/// The InboxHeaderCollectionBase constructor initializes the table name and the key columns and sets the default values.
	/// </summary>
	public InboxHeaderCollectionBase() : base()
	{
		m_sTableName = "COR_INBOX_HEADERS";
		this.KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
		this.ParentLinkages.Add(new DBParentLinkage("C_INBOX_ID", "C_ID", "COR_INBOX_ENTRY"));
      SetDefaultValues();
	}

	/// <summary>
	/// Constructor that creates the collection object while preserving the object identity
	/// of any matching components from previous versions.
	/// </summary>
	/// <param name="info">A SerializationInfo structure that contains the information required to serialize the collection object.</param>
	/// <param name="context">A StreamingContext structure that contains the source and destination of the serialized stream associated with the collection.</param>
	public InboxHeaderCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
	{
		m_sTableName = "COR_INBOX_HEADERS";
		this.KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
		this.ParentLinkages.Add(new DBParentLinkage("C_INBOX_ID", "C_ID", "COR_INBOX_ENTRY"));
      SetDefaultValues();
	}

   /// <summary>
   /// This readonly property returns a string that is the Moniker of the child type.
   /// </summary>
   protected override string ChildMoniker
   {
      get
      {
         return "Welririx.Core.Messaging.InboxHeader";
      }
   }

	#region TableColumnProperties

	/// <summary>
	/// Returns or sets the value of column C_ID in the data store.
	/// </summary>
	/// <value> A long representing the value. </value>
	public virtual long HeaderId
	{
		get
		{
			return _inboxHeaderBaseData.C_ID;
		}
		set
		{
			bool notify = false;
			bool isDirty = false;

			if( _inboxHeaderBaseData.C_ID != value )
			{
				_inboxHeaderBaseData.SetDirty("C_ID");
				isDirty = true;
				IsValid = false;
				IsLoaded = false;
				notify = true;
			}

			if( Component.IsEmptyValue(value) )
			{
				_inboxHeaderBaseData.SetNull("C_ID");
				_inboxHeaderBaseData.C_ID = NullDefault.LongDefault;
			}
			else
			{
				_inboxHeaderBaseData.SetNotNull("C_ID");
				_inboxHeaderBaseData.C_ID = value;
			}

			if( notify )
			{
				// Must call this method after _inboxHeaderBaseData is updated
				NotifyParent();
			}

			if( isDirty )
			{
				// Must call this method after _inboxHeaderBaseData is updated
				InternalOnPropertyChanged( "C_ID", _inboxHeaderBaseData.C_ID );
			}
		}
	}

	/// <summary>
	/// Returns or sets the value of column C_INBOX_ID in the data store.
	/// </summary>
	/// <value> A long representing the value. </value>
	public virtual long InboxEntry
	{
		get
		{
			if (CanAutoLoad("C_INBOX_ID"))
			{
				LoadByKey();
			}
			return _inboxHeaderBaseData.C_INBOX_ID;
		}
		set
		{

			if( CanAutoLoad("C_INBOX_ID") )
			{
				LoadByKey();
			}
			bool isDirty = false;

			if( _inboxHeaderBaseData.C_INBOX_ID != value )
			{
				_inboxHeaderBaseData.SetDirty("C_INBOX_ID");
				isDirty = true;
			}

			if( Component.IsEmptyValue(value) )
			{
				_inboxHeaderBaseData.SetNull("C_INBOX_ID");
				_inboxHeaderBaseData.C_INBOX_ID = NullDefault.LongDefault;
			}
			else
			{
				_inboxHeaderBaseData.SetNotNull("C_INBOX_ID");
				_inboxHeaderBaseData.C_INBOX_ID = value;
			}

			if( isDirty )
			{
				// Must call this method after _inboxHeaderBaseData is updated
				InternalOnPropertyChanged( "C_INBOX_ID", _inboxHeaderBaseData.C_INBOX_ID );
			}
		}
	}

	#endregion TableColumnProperties

   /// <summary>
	/// The system module license that this component belongs to (Security, Work, Land, etc...).
	/// </summary>
	/// <value>The system module license string.</value>
   public override string SystemLicense
   {
      get
      {
         return "Messaging";
      }
   }

   /// <summary>
   /// Returns the underlying component data store.
   /// </summary>
   /// <value> An IComponentData type. </value>
   [ClientVisibility(Attributes.ClientVisibility.VisibilityLevel.JavaClient)]
   public override IComponentData UnderlyingDataStore
   {
      get
      {
         return _inboxHeaderBaseData;
      }
   }

   #region IComponent Members

	/// <summary>
	/// Gets an object data value for the specified data value.
	/// </summary>
	/// <param name="name">The text representation of the value to retrieve from the object.</param>
	/// <returns> An object. </returns>
	public override object GetDataValue( string name )
   {
      object val = null;
		switch (name.ToUpper())
		{
			case "C_ID":
				val = _inboxHeaderBaseData.C_ID;
				break;
			case "C_INBOX_ID":
				if( CanAutoLoad(name) )
				{
					LoadByKey();
				}
				val = _inboxHeaderBaseData.C_INBOX_ID;
				break;
			default:
				val = base.GetDataValue(name);
				break;
		}
		return val;
   }



	#endregion //IComponent Members

   #region ComponentCollection

   /// <summary>
   /// Gets the schema table.
   /// </summary>
   /// <param name="oTable">The o table.</param>
   /// <returns></returns>
   public static Result GetSchemaTable(out SchemaTable oTable)
   {
      return InboxHeaderBase.GetSchemaTable(out oTable);
   }

   /// <summary>
   /// Gets the component's schema table.
   /// </summary>
   /// <param name="oTable">The o table.</param>
   /// <returns></returns>
   protected override Result GetTheSchemaTable(out SchemaTable oTable)
   {
      oTable = null;
      return InboxHeaderBase.GetSchemaTable(out oTable);
   }

   /// <summary>
   /// Sets the value of the specified data column in the object.
   /// </summary>
   /// <param name="name">name of the field to set the value for.</param>
   /// <param name="value">value to set.</param>
   /// <returns></returns>
   public override Result SetDataValue(string name, object value)
   {
      Result res = Result.Success;
      switch (name.ToUpper())
      {
         case "C_ID":
					// Only assign Long values or derived child types
					if (value is Int64)
					{
						if ((long)value != _inboxHeaderBaseData.C_ID)
						{
							_inboxHeaderBaseData.SetDirty("C_ID");
							IsValid = false;
							IsLoaded = false;
							_inboxHeaderBaseData.C_ID = (long)value;

							// Must call this method after _inboxHeaderBaseData is updated
							NotifyParent();

							// Must call this method after _inboxHeaderBaseData is updated
							InternalOnPropertyChanged( "C_ID", _inboxHeaderBaseData.C_ID );
						}
						if (Component.IsEmptyValue(value))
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
						res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string []{name, "System.Int64", Convert.ToString( value )}));
					}
            break;
         case "C_INBOX_ID":
					if( CanAutoLoad(name) )
					{
						LoadByKey();
					}
					// Only assign Long values or derived child types
					if (value is Int64)
					{
					  if ((long)value != _inboxHeaderBaseData.C_INBOX_ID)
					  {
							_inboxHeaderBaseData.SetDirty("C_INBOX_ID");
						  _inboxHeaderBaseData.C_INBOX_ID = (long)value;

							// Must call this method after _inboxHeaderBaseData is updated
						  InternalOnPropertyChanged( "C_INBOX_ID", _inboxHeaderBaseData.C_INBOX_ID );
					  }
						if (Component.IsEmptyValue(value))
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
						res = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string []{name, "System.Int64", Convert.ToString( value )}));
					}
            break;
         default:
            res = base.SetDataValue(name, value);
            break;
      }
      return res;
   }

   #endregion

   /// <summary>
   /// Initializes column values to their database defaults.
   /// </summary>
   public override void SetDefaultValues()
   {
      _inboxHeaderBaseData.ADDBY = NullDefault.StringDefault;
      _inboxHeaderBaseData.ADDDTTM = NullDefault.DateTimeDefault;
      _inboxHeaderBaseData.C_HEADER_KEY = " ";
      _inboxHeaderBaseData.C_HEADER_VALUE = " ";
      _inboxHeaderBaseData.C_ID = 1;
      _inboxHeaderBaseData.C_INBOX_ID = NullDefault.LongDefault;
      _inboxHeaderBaseData.MODBY = NullDefault.StringDefault;
      _inboxHeaderBaseData.MODDTTM = NullDefault.DateTimeDefault;
      base.SetDefaultValues();
   }

}

} // namespace Welririx.Core.Messaging
