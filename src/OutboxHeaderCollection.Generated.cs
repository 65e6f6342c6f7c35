using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Security.Permissions;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Logging=Welririx.Core.Logging;

namespace Welririx.Core.Messaging
{
	#region OutboxHeaderCollectionBase
	/// <summary>
	/// Technical pain in the ass, use OutboxHeaderCollection instead.
	/// </summary>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0","8.4.0.0")]
	public class OutboxHeaderCollectionBase : ComponentCollection, IOutboxHeaderCollectionBase
	{

		#region Private Fields
		private OutboxHeaderBase.OutboxHeaderBaseData _outboxHeaderBaseData = new OutboxHeaderBase.OutboxHeaderBaseData();
		#endregion
    /// <summary>
		/// Constructor
		/// </summary>
		/// <remarks>Creates an OutboxHeaderCollectionBase object </remarks>
		public OutboxHeaderCollectionBase()
		{
            m_sTableName = "COR_OUTBOX_HEADERS";
			KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
			//Create the parent linkages
			ParentLinkages.Add(new DBParentLinkage("C_OUTBOX_ID", "C_ID", "COR_OUTBOX_ENTRY"));
			//Set default Values
			SetDefaultValues();
		}

		/// <summary>
		/// Deserialization constructor
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		public OutboxHeaderCollectionBase(SerializationInfo info, StreamingContext context) : base(info, context)
		{
            m_sTableName = "COR_OUTBOX_HEADERS";
			KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
			//Create the parent linkages
			ParentLinkages.Add(new DBParentLinkage("C_OUTBOX_ID", "C_ID", "COR_OUTBOX_ENTRY"));
			
			//Set default Values
			SetDefaultValues();
		
		}
        
		#region Protected and Private properties

		/// <summary>
		/// The Moniker property returns a String indicating what the Moniker (or type of object)
		/// this Data Generation should create when it creates a child.  This information is obtained
		/// from the parent object.
		/// </summary>
		protected override string ChildMoniker
		{
			get
			{
				return "Welririx.Core.Messaging.OutboxHeader";
			}
		}
		#endregion
		#region Public Properties

		/// <summary>
		/// Headerid - Gets or sets the backing _C_ID field
		/// </summary>
		public virtual long HeaderId 
		{ 
			get 
			{ 
				return (_outboxHeaderBaseData.C_ID);
			} 
			set 
			{ 
				bool propChanged = false;
				bool dirtyOccurred = false;
				
				// Check if they are actually changing the value
				if (_outboxHeaderBaseData.C_ID != value)
				{
					_outboxHeaderBaseData.SetDirty("C_ID");
					dirtyOccurred = true;					
					IsValid = false;
					IsLoaded = false;
					propChanged = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_outboxHeaderBaseData.SetNull("C_ID");
					_outboxHeaderBaseData.C_ID = NullDefault.LongDefault;					
				}
				else
				{
					_outboxHeaderBaseData.SetNotNull("C_ID");
					_outboxHeaderBaseData.C_ID = value;
				}
				if (propChanged)
				{
					NotifyParent();
				}
				if (dirtyOccurred)
				{
					InternalOnPropertyChanged("C_ID", _outboxHeaderBaseData.C_ID);
				}
			} 
		} 
		
		
		/// <summary>
		/// OutboxEntry - Gets or sets the backing _C_OUTBOX_ID field
		/// </summary>
		public virtual long OutboxEntry 
		{ 
			get 
			{ 
				if(CanAutoLoad("C_OUTBOX_ID")) LoadByKey();
				return (_outboxHeaderBaseData.C_OUTBOX_ID);
			} 
			set 
			{ 
				if(CanAutoLoad("C_OUTBOX_ID")) LoadByKey();
				bool dirtyOccurred = false;
				
				// Check if they are actually changing the value
				if (_outboxHeaderBaseData.C_OUTBOX_ID != value)
				{
					_outboxHeaderBaseData.SetDirty("C_OUTBOX_ID");
					dirtyOccurred = true;					
				}
				if (Component.IsEmptyValue(value))
				{
					_outboxHeaderBaseData.SetNull("C_OUTBOX_ID");
					_outboxHeaderBaseData.C_OUTBOX_ID = NullDefault.LongDefault;					
				}
				else
				{
					_outboxHeaderBaseData.SetNotNull("C_OUTBOX_ID");
					_outboxHeaderBaseData.C_OUTBOX_ID = value;
				}
				if (dirtyOccurred)
				{
					InternalOnPropertyChanged("C_OUTBOX_ID", _outboxHeaderBaseData.C_OUTBOX_ID);
				}
			} 
		} 
		
		/// <summary>
		/// Gets the System License need for this component
		/// </summary>
		public override string SystemLicense
		{
			get
			{
				return "Messaging";
			}
		}

        /// <summary>
        /// Gets the underlying data store of this component.
        /// </summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.Core)]
        public override IComponentData UnderlyingDataStore
        {
            get { return _outboxHeaderBaseData; }
        }
		#endregion
		#region Public Methods
		/// <summary>
		/// Gets the value of the property or field in the object represented by the column provided.
		/// </summary>
		/// <param name="name">The name of the property or field.</param>
		/// <returns>A <see cref="System.Object"/> that represents the value of the property or field.</returns>
		/// <remarks>
		/// <para>
		/// This function will allow you to get the value of any property in the component or any
		/// column in the database.
		/// </para>
		/// <para>
		/// <note>Ordinary invalid arguments exceptions are thrown for the following conditions: </note></para>
		/// <list type="bullet">
		/// <item><description>name is a <see langword="null"/> reference (<see langword="Nothing"/> in Visual Basic).</description></item>
		/// <item><description>name is an empty string("").</description></item>
		/// <item><description>name is set to a property or field that does not exist in the component.</description></item>
		/// </list>
		/// </remarks>
		/// 
		public override object GetDataValue(string name)
		{
			object retVal = null;
			switch (name.ToUpper())
			{
				case "C_ID":
					retVal = _outboxHeaderBaseData.C_ID;
					break;
				case "C_OUTBOX_ID":
					if(CanAutoLoad(name)) LoadByKey();
					retVal = _outboxHeaderBaseData.C_OUTBOX_ID;
					break;
				default:
					retVal = base.GetDataValue(name);
					break;
			}
			return (retVal);
		}


        ///<summary>
        ///        Gets the TER SchemaTable for this component
        ///</summary>
        ///<remarks>
        ///<para>
        ///Retrieves the SchemaTable for the OutboxHeaderCollection
        ///</para>
        ///</remarks>
		public static Result GetSchemaTable(out SchemaTable oTable)
        {
		   return OutboxHeaderBase.GetSchemaTable(out oTable);
        }

        ///<summary>
        ///        Gets the TER SchemaTable for this component
        ///</summary>
        ///<remarks>
        ///<para>
        ///Retrieves the SchemaTable for the OutboxHeaderCollection
        ///</para>
        ///</remarks>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return OutboxHeaderBase.GetSchemaTable(out oTable);
        }

		/// <summary>
		/// Sets the value of the property or field in the object represented by the column provided.
		/// </summary>
		/// <param name="name">The name of the property or field.</param>
		/// <param name="value">The new value of the property or field.</param>
		/// <remarks>
		/// <para>
		/// This function allows you to set the value of any property or column in the
		/// underlying database.  The function returns an instance of a <see cref="Core.Result"/>
		/// object that is SUCCESS if the value is set and FAILURE or WARNING if no value is set.
		/// </para>
		/// <para>
		/// When a value is set, the OutboxHeaderCollection is flagged as being dirty
		/// and therefore needs to be stored or otherwise dealt with to ensure that data is not lost.
		/// </para>
		/// </remarks>
		/// <seealso cref="Welririx.Core.Attributes.DataAccessAttribute" />
		/// <seealso cref="Welririx.Core.Attributes.PropertyFieldAttribute" />
		public override Result SetDataValue(string name, object value)
		{
            Result result = Result.Success;
			switch (name.ToUpper())
			{
				case "C_ID":
                    if(value is long) 
                    {
					    if ((long)value != _outboxHeaderBaseData.C_ID) 
                        {
						    _outboxHeaderBaseData.SetDirty("C_ID");
						    IsValid = false;
						    IsLoaded = false;                   
						    _outboxHeaderBaseData.C_ID = (long)value;
						    NotifyParent();
						    InternalOnPropertyChanged("C_ID", _outboxHeaderBaseData.C_ID);
					    }
					    if (Component.IsEmptyValue(value))
					    {
						    _outboxHeaderBaseData.SetNull("C_ID");						
					    }
					    else
					    {
						    _outboxHeaderBaseData.SetNotNull("C_ID");		
					    }
                    }
                    else
                    {
    					result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", Convert.ToString(value) }));
                    }	
				    break;
				case "C_OUTBOX_ID":
					if(CanAutoLoad(name)) LoadByKey();
					if (value is long)
					{
						if ((long)value != _outboxHeaderBaseData.C_OUTBOX_ID) 
						{
							_outboxHeaderBaseData.SetDirty("C_OUTBOX_ID");							
							_outboxHeaderBaseData.C_OUTBOX_ID = (long)value;
							InternalOnPropertyChanged("C_OUTBOX_ID", _outboxHeaderBaseData.C_OUTBOX_ID);
						}
						if (Component.IsEmptyValue(value))
						{
							_outboxHeaderBaseData.SetNull("C_OUTBOX_ID");						
						}
						else
						{
							_outboxHeaderBaseData.SetNotNull("C_OUTBOX_ID");		
						}
					}
					else
					{
						result = new Result(28011L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[]{name, "System.Int64", Convert.ToString(value)})); 
					}
					break;
				default:
					result = base.SetDataValue(name, value);	
					break;
			}
			
			return (result);
		}
		
		/// <summary>
		/// Sets the default values for this component.
		/// </summary>
		/// <remarks>
		/// <para>
		/// By default, the following values are set for OutboxHeaderCollection:
		/// </para> 
		/// <list type="bullet">
		/// <item><description>"ADDBY" to NullDefault.StringDefault</description></item>
		/// <item><description>"ADDDTTM" to NullDefault.DateTimeDefault</description></item>
		/// <item><description>"C_HEADER_KEY" to " "</description></item>
		/// <item><description>"C_HEADER_VALUE" to " "</description></item>
		/// <item><description>"C_ID" to 1</description></item>
		/// <item><description>"C_OUTBOX_ID" to NullDefault.LongDefault</description></item>
		/// <item><description>"MODBY" to NullDefault.StringDefault</description></item>
		/// <item><description>"MODDTTM" to NullDefault.DateTimeDefault</description></item>
		/// </list>
		/// <note>This function is part of an effort to standardize the default values
		/// assumed by a DataObject. If you wish to override these defaults, place your override
		/// code in the OutboxHeaderCollection class, override this function and invoke base.SetDefaultValue()
		/// (or add overriden code) AFTER the function you wish to override 
		/// (otherwise they could be undone by the calling of base.Component.SetDefaultValues().</note>
		/// <note type="note">DataAccessAttribute is a required attribute on all properties</note>
		/// </remarks>
		/// <seealso cref="Welririx.Core.Attributes.DataAccessAttribute" />
		public override void SetDefaultValues()
		{				
			_outboxHeaderBaseData.ADDBY = NullDefault.StringDefault;
			_outboxHeaderBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_outboxHeaderBaseData.C_HEADER_KEY = " ";
			_outboxHeaderBaseData.C_HEADER_VALUE = " ";
			_outboxHeaderBaseData.C_ID = 1;
			_outboxHeaderBaseData.C_OUTBOX_ID = NullDefault.LongDefault;
			_outboxHeaderBaseData.MODBY = NullDefault.StringDefault;
			_outboxHeaderBaseData.MODDTTM = NullDefault.DateTimeDefault;
			//Call the Set default values of the base class
			base.SetDefaultValues();		
		}
		#endregion

	}
	#endregion
}
