using System;
using System.Xml.Serialization;
//For serialization
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.CodeDom.Compiler;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Business;
using Welririx.Core.Attributes;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// Business Class for InboxEntryCollection
	/// </summary>
	[GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class InboxEntryCollectionBase : ComponentCollection, IInboxEntryCollectionBase
	{
        private InboxEntryBase.InboxEntryBaseData _inboxEntryBaseData = new InboxEntryBase.InboxEntryBaseData();

		public InboxEntryCollectionBase()
		{
			m_sTableName = "COR_INBOX_ENTRY";
			KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
			SetDefaultValues();
		}

        public InboxEntryCollectionBase(SerializationInfo info, StreamingContext context) : 
			base(info, context)
		{
			m_sTableName = "COR_INBOX_ENTRY";
			KeyColumns.Add(new DBRef(m_sTableName, "C_ID"));
			SetDefaultValues();
		}

        /// <summary>
        /// Gets a string representing the moniker of the child object
        /// </summary>
		protected override string ChildMoniker
		{
			get
			{
                return "Welririx.Core.Messaging.InboxEntry";
			}
		}

		/// <summary>
		/// Internal business property.
		///</summary>
		public virtual  long  MessageId
		{
			get { return _inboxEntryBaseData.C_ID;}
			
			set
			{
				bool modified = false;
				bool bChanged = false;

				if (_inboxEntryBaseData.C_ID != value)
				{
					_inboxEntryBaseData.SetDirty("C_ID");
					bChanged = true;
					IsValid = false;
					IsLoaded = false;
					modified = true;
				}

				if (IsEmptyValue(value))
				{
					_inboxEntryBaseData.SetNull("C_ID");
					_inboxEntryBaseData.C_ID = NullDefault.LongDefault;
				}
				else
				{
					_inboxEntryBaseData.SetNotNull("C_ID");
					_inboxEntryBaseData.C_ID = value;
				}


				if (modified)
					this.NotifyParent();

				if( bChanged )
					InternalOnPropertyChanged("C_ID", _inboxEntryBaseData.C_ID);

			}
		}

		/// <summary>
		/// Returns the license group that includes this Component.
		///</summary>
		public override string SystemLicense
		{
			get
			{
				return "Messaging";
			}
		}

		/// <summary>
		/// Returns underlying componentData store.
		///</summary>
		[ClientVisibility(ClientVisibility.VisibilityLevel.BusinessOnly)]
		public override IComponentData UnderlyingDataStore
		{
			get
			{
				return _inboxEntryBaseData;
			}
		}

		public override Object GetDataValue(string name)
		{
			Object oValue = null;

			switch(name.ToUpper())
			{
				case "C_ID":
					oValue = _inboxEntryBaseData.C_ID;
					break;
				default:
					oValue = base.GetDataValue(name);
					break;
			}
			return oValue;
		}

        public static new Result GetSchemaTable(out SchemaTable oTable)
		{
			return InboxEntryBase.GetSchemaTable(out oTable);
		}

		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return InboxEntryBase.GetSchemaTable(out oTable);
		}

		public override Result SetDataValue(string name, Object value)
		{
			Result res = Result.Success;

			switch(name.ToUpper())
			{
				case "C_ID":
					
					if(value is Int64)
					{
						if ((long)value != _inboxEntryBaseData.C_ID)
						{
							_inboxEntryBaseData.SetDirty("C_ID");
							IsValid = false;
							IsLoaded = false;
							_inboxEntryBaseData.C_ID = (long)value;
							this.NotifyParent();
							InternalOnPropertyChanged("C_ID", _inboxEntryBaseData.C_ID);

						}

						if (IsEmptyValue(value))
						{
							_inboxEntryBaseData.SetNull("C_ID");
						}
						else
						{
							_inboxEntryBaseData.SetNotNull("C_ID");
						}
					}
					else
					{
						res = new Result((long)ResultValue.COMPONENT_ERROR_INVALIDVALUE, ResultSeverity.ERROR, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", Convert.ToString(value)));
					}
					break;
				default:
					
					res = base.SetDataValue(name, value);
					break;
			}
			return res;
		}

		public override void SetDefaultValues()
		{
			_inboxEntryBaseData.ADDBY = NullDefault.StringDefault;
			_inboxEntryBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_inboxEntryBaseData.C_CREATED_DATE_TIME = NullDefault.DateTimeDefault;
			_inboxEntryBaseData.C_ID = 1;
			_inboxEntryBaseData.C_MESSAGE_PRIORITY = 1;
			_inboxEntryBaseData.C_TENANT_ID = " ";
			_inboxEntryBaseData.C_WAS_PROCESSED = 1;
			_inboxEntryBaseData.C_XML = " ";
			_inboxEntryBaseData.MODBY = NullDefault.StringDefault;
			_inboxEntryBaseData.MODDTTM = NullDefault.DateTimeDefault;

			base.SetDefaultValues();
		}
	}
}
