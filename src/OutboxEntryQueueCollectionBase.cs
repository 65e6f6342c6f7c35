using System;
using System.Runtime.Serialization;
using System.CodeDom.Compiler;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Messaging.Resources;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// A generated component base class representing a collection of OutboxEntryQueue
	/// components.
	/// </summary>
	[GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class OutboxEntryQueueCollectionBase : ComponentCollection, IOutboxEntryQueueCollectionBase
	{
		#region PUBLIC CONSTRUCTORS
		/// <summary>
		/// The constructor ensures that the proper Component Moniker, label and key
		/// columns are available to the object.
		/// </summary>
		public OutboxEntryQueueCollectionBase()
		{
			m_sTableName = "OUTBOXENTRYQUEUE";
			KeyColumns.Add(new DBRef(m_sTableName, "QUEUEID"));

			SetDefaultValues();
		}

		/// <summary>
		/// Designed for .NET serialization. This method will be called in the
		/// target component. All the elements that were contained in the GetObjectData()
		/// of the source component will be available in the SerializationInfo.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public OutboxEntryQueueCollectionBase(SerializationInfo info
            , StreamingContext context) : base(info, context)
		{
			m_sTableName = "OUTBOXENTRYQUEUE";
			KeyColumns.Add(new DBRef(m_sTableName, "QUEUEID"));

			SetDefaultValues();
		}
		#endregion

		#region PRIVATE VARIABLES

		private OutboxEntryQueueBase.OutboxEntryQueueBaseData _outboxEntryQueueBaseData = new OutboxEntryQueueBase.OutboxEntryQueueBaseData();

		#endregion //Private Variables

		#region PROTECTED PROPERTIES

		protected override string ChildMoniker 
		{
			get 
			{
				return "Welririx.Core.Messaging.OutboxEntryQueue";
			}
		}

		#endregion //Protected Properties

        #region PUBLIC PROPERTIES
		/// <summary>
		/// QueueID is a column specific property.  Setting this property
		/// will alter the state of the underlying data store.  This will
		/// also indicate that this Component is NOT valid and that not
		/// all required data is avaliable for use at this time.  This
		/// column has an SQLType of NUMeric.
		/// </summary>
		public virtual Int64 QueueID
		{
			set 
			{
				bool bCollectionChanged = false;
				bool bPropertyChanged   = false;
				
				if (_outboxEntryQueueBaseData.QUEUEID != value)
				{
					_outboxEntryQueueBaseData.SetDirty("QUEUEID");
					bPropertyChanged = true;
					
					 
					IsValid = false;
					IsLoaded = false;
					
																
					bCollectionChanged = true;
				}
				if (Component.IsEmptyValue(value))
				{
					_outboxEntryQueueBaseData.SetNull("QUEUEID");
					_outboxEntryQueueBaseData.QUEUEID = NullDefault.LongDefault ;
				}
				else
				{
					_outboxEntryQueueBaseData.SetNotNull("QUEUEID");
					_outboxEntryQueueBaseData.QUEUEID = value;
				}
				if (bCollectionChanged) 
				{
					NotifyParent();
																				}
				if (bPropertyChanged)
				{
					InternalOnPropertyChanged("QUEUEID",
						_outboxEntryQueueBaseData.QUEUEID);
				}
				
			}
			get 
			{
				return _outboxEntryQueueBaseData.QUEUEID;
			}
		}

        /// <summary>
        /// The license key of the component, used when you want to be able 
        /// to serialize a component, but don't want it accessible to those 
        /// without the right license. 
        /// </summary>
        public override string SystemLicense
        {
            get
            {
                return "Messaging";
            }
        }

        #endregion //Public Properties

 		#region UnderlyingDataStore Property

		/// <summary>
		/// Direct access to underlying <see cref="Welririx.Core.Business.IComponentData"/> object for advanced users.
		/// This reference could be directly casted to the concrete data store class 
		/// (for example, as AccountStore rather than just IAccountData) in order to 
		/// gain further data access.  AccountStore in this case always represents 
		/// the underlying tables in the database that map to these fields.
		/// </summary>
		[ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.Protected)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _outboxEntryQueueBaseData;
			}
		}

		#endregion

		#region GetDataValue Method
		/// <summary>
		/// Used to obtain the value of a column within a component.
		/// </summary>
        /// <param name="name">A string representation of the column name to
		/// be fetched.</param>
        /// <returns>An object containing the data value of
		/// the specified column.</returns>
		public override object GetDataValue(string name)
		{
			object result = null;

			switch (name.ToUpper())
			{
				case "QUEUEID": 
				{ 
					result =  _outboxEntryQueueBaseData.QUEUEID;
					break;
				}
				default: 
				{
				    result =  base.GetDataValue(name);
					break;
				}
			}
			return result;
		}
		#endregion

		#region GetSchemaTable
        /// <summary>
        /// This public/shared method allows you to obtain schema information describing
        /// a component.  This schema information can be used to artifact new setsMD reports,
        /// import routines or similar processes.
        /// </summary>
        /// <param name="oTable">Out parameter:  SchemaTable object reference.  

		/// This reference can then be used to </param>
        /// <returns>An object of type Result; use this to determine the result of the operation.</returns> 
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return OutboxEntryQueueBase.GetSchemaTable(out oTable);

		}

		/// <summary>
		/// Gets the schema table describing the components of this collection.
		/// </summary>
        /// <param name="oTable">Out parameter:  SchemaTable object reference.  
		/// This reference can then be used to </param>
        /// <returns>An object of type Result; use this to determine the result of the operation.</returns> 

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return OutboxEntryQueueBase.GetSchemaTable(out oTable);
		}
		#endregion
        
        #region SetDataValue

		/// <summary>
		/// Sets a data value in the collection.
		/// </summary>
		/// <param name="name">string:  column name to be updated.</param>
		/// <param name="value">string:  value to set the column to.</param>
        /// <returns>An object of type Result; use this to determine the result of the operation.</returns> 
		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;

			switch(name.ToUpper())
			{
				case "QUEUEID":
				{				
					if (value is Int64) 
					{
						if ((long) value != _outboxEntryQueueBaseData.QUEUEID)
						{							
											
							_outboxEntryQueueBaseData.SetDirty("QUEUEID");					
							
							IsValid = false;
							IsLoaded = false;
							
														
							_outboxEntryQueueBaseData.QUEUEID = (Int64) value;
							NotifyParent();

							InternalOnPropertyChanged("QUEUEID",
								_outboxEntryQueueBaseData.QUEUEID);
						}	
						if (Component.IsEmptyValue(value)) 
						{
							_outboxEntryQueueBaseData.SetNull("QUEUEID");
						}
						else
						{
							_outboxEntryQueueBaseData.SetNotNull("QUEUEID");
						}
					}
					else
					{
                        result = new Result(28011, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", new string[] { name, "System.Int64", Convert.ToString(value) }));  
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
        
        #endregion
		#region SetDefaultValues
		/// <summary>
		/// Sets member variables to their default values.  Allows users of Components
		/// to have a uniform method to reset all values to work with them locally.
		/// </summary>
		public override void SetDefaultValues()
		{
			
			_outboxEntryQueueBaseData.ADDBY = NullDefault.StringDefault;
			
			 _outboxEntryQueueBaseData.ADDDTTM = NullDefault.DateTimeDefault ;
			
			_outboxEntryQueueBaseData.MODBY = NullDefault.StringDefault;
			
			 _outboxEntryQueueBaseData.MODDTTM = NullDefault.DateTimeDefault ;
			
			_outboxEntryQueueBaseData.MONIKER = NullDefault.StringDefault;
			
			_outboxEntryQueueBaseData.MSGTRIGGER = 0;
			
			 _outboxEntryQueueBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault ;
			
			 _outboxEntryQueueBaseData.QUEUEID = NullDefault.LongDefault ;

			base.SetDefaultValues();
		}
		#endregion
	}
}
