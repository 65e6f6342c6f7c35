/*
 * Holds the column values of an OUTBOXHEADERLOG row in an embedded data object: the key
 * OUTBOXHEADERLOGKEY and the parent link OUTBOXENTRYLOGKEY. It exposes them both as typed
 * properties and by column name. Both constructors register the table name, the key column and the
 * linkage to the OUTBOXENTRYLOG parent, then apply default values. A write compares the new value
 * with the stored one, marks the column dirty when they differ, records whether it is null, and
 * raises change notifications afterwards. Changing the row key also clears IsValid and IsLoaded
 * and notifies the parent.
 */
using System;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;


namespace Welririx.Core.Messaging
{
	#region OutboxHeaderLogCollectionBase class

	// Class to provide access to a collection of OUTBOXHEADERLOG

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
	public class OutboxHeaderLogCollectionBase : ComponentCollection, IOutboxHeaderLogCollectionBase
	{

		// Declaration of embedded rowdata
		private OutboxHeaderLogBase.OutboxHeaderLogBaseData _outboxHeaderLogBaseData = new OutboxHeaderLogBase.OutboxHeaderLogBaseData();

		public OutboxHeaderLogCollectionBase()
			: base()
		{
			m_sTableName = "OUTBOXHEADERLOG";
			KeyColumns.Add(new DBRef(this.m_sTableName, "OUTBOXHEADERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));

			SetDefaultValues();
		}

		public OutboxHeaderLogCollectionBase(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The serialization constructor repeats the same setup because it does not chain to
			// the parameterless one.
			m_sTableName = "OUTBOXHEADERLOG";
			KeyColumns.Add(new DBRef(this.m_sTableName, "OUTBOXHEADERLOGKEY"));
			ParentLinkages.Add(new DBParentLinkage("OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOGKEY", "OUTBOXENTRYLOG"));

			SetDefaultValues();

		}


		protected override string ChildMoniker
		{
			// The base collection receives the full name of OutboxHeaderLog as its child moniker.
			get { return typeof(OutboxHeaderLog).FullName; }

		}

		public virtual long OutboxEntryLog
		{
			get
			{
				// When CanAutoLoad allows it, the row is loaded by its key before the parent key
				// is read, so this getter can reach the data store.
				if (CanAutoLoad("OUTBOXENTRYLOGKEY"))
				{
					LoadByKey();
				}

				return _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY;
			}
			set
			{
				if (CanAutoLoad("OUTBOXENTRYLOGKEY"))
				{
					LoadByKey();
				}
				bool raisePropertyChanged = false;

				if (_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY != value)
				{
					// The dirty flag is set before the new value is stored. An equal value leaves
					// the column clean and raises no change event.
					_outboxHeaderLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");

					raisePropertyChanged = true;
				}

				// An empty value marks the column null and stores NullDefault.LongDefault instead
				// of the value passed.
				if (IsEmptyValue(value))
				{
					_outboxHeaderLogBaseData.SetNull("OUTBOXENTRYLOGKEY");

					_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
				}
				else
				{
					_outboxHeaderLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");

					_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = value;
				}

				if (raisePropertyChanged)
				{
					InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY);
				}
			}
		}


		public virtual long OutboxHeaderLogKey
		{
			get
			{
				return _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY;
			}
			set
			{
				bool raisePropertyChanged = false;
				bool raiseOutboxHeaderLogKeyChanged = false;

				if (_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY != value)
				{
					_outboxHeaderLogBaseData.SetDirty("OUTBOXHEADERLOGKEY");

					raiseOutboxHeaderLogKeyChanged = true;

					// A different row key clears IsValid and IsLoaded. Unlike the parent key, this
					// property never auto-loads.
					IsValid = false;
					IsLoaded = false;

					raisePropertyChanged = true;
				}

				if (IsEmptyValue(value))
				{
					_outboxHeaderLogBaseData.SetNull("OUTBOXHEADERLOGKEY");

					_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = NullDefault.LongDefault;
				}
				else
				{
					_outboxHeaderLogBaseData.SetNotNull("OUTBOXHEADERLOGKEY");

					_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = value;
				}

				if (raisePropertyChanged)
				{
					// The parent is notified before the OUTBOXHEADERLOGKEY change event is raised.
					NotifyParent();
				}

				if(raiseOutboxHeaderLogKeyChanged)
				{
					InternalOnPropertyChanged("OUTBOXHEADERLOGKEY", _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY);
				}
			}
		}

		public override string SystemLicense
		{
			get
			{
				return "Messaging";
			}
		}

		[ClientVisibility(ClientVisibility.VisibilityLevel.Entity)]
		public override IComponentData UnderlyingDataStore
		{
			get { return _outboxHeaderLogBaseData; }
		}

		public override object GetDataValue(string name)
		{
			object oValue = null;

			// Column names are matched case-insensitively through ToUpper, so "outboxentrylogkey"
			// reaches the first case. Unknown names fall through to the base class.
			switch (name.ToUpper())
			{
				case "OUTBOXENTRYLOGKEY":
				{
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}
					oValue = _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY;
					break;
				}
				case "OUTBOXHEADERLOGKEY":
				{
					oValue = _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY;
					break;
				}
				default:
				{
					oValue = base.GetDataValue(name);
					break;
				}
			}

			return oValue;
		}

		/// <summary>
		/// Gives static access to the same schema that GetTheSchemaTable returns; both take it from
		/// OutboxHeaderLogBase.
		/// </summary>
		public static Result GetSchemaTable(out SchemaTable oTable)
		{
			return OutboxHeaderLogBase.GetSchemaTable(out oTable);
		}
		protected override Result GetTheSchemaTable(out SchemaTable oTable)
		{
			oTable = null;
			return OutboxHeaderLogBase.GetSchemaTable(out oTable);
		}

		public override Result SetDataValue(string name, object value)
		{
			Result result = Result.Success;

			switch (name.ToUpper())
			{
				case "OUTBOXENTRYLOGKEY":
				{
					if (CanAutoLoad(name))
					{
						LoadByKey();
					}

					// Only a boxed long is accepted. A boxed int such as 5 fails this test and
					// produces an OrbComponentInvalidDataType error result naming the column, the
					// expected type and the value.
					if (value is System.Int64)
					{ 
						if ((long)value != _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY)
						{
							_outboxHeaderLogBaseData.SetDirty("OUTBOXENTRYLOGKEY");

							_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = (long)value;
							InternalOnPropertyChanged("OUTBOXENTRYLOGKEY", _outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY);
						}

						// Unlike the OutboxEntryLog setter, an empty value here only sets the null
						// flag, and the field keeps the value that was passed.
						if (IsEmptyValue(value))
						{
							_outboxHeaderLogBaseData.SetNull("OUTBOXENTRYLOGKEY");
						}
						else
						{
							_outboxHeaderLogBaseData.SetNotNull("OUTBOXENTRYLOGKEY");
						}
						}
					else
					{
						result = new Result((long)ResultCode.OrbComponentInvalidDataType, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
					}
					break;
				}

				case "OUTBOXHEADERLOGKEY":
				{

					if (value is System.Int64)
					{ 
						if ((long)value != _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY)
						{
							_outboxHeaderLogBaseData.SetDirty("OUTBOXHEADERLOGKEY");

							// The order matches the OutboxHeaderLogKey setter: invalidate, store,
							// notify the parent, then raise the change event.
							IsValid = false;
							IsLoaded = false;

							_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = (long)value;

							NotifyParent();
							InternalOnPropertyChanged("OUTBOXHEADERLOGKEY", _outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY);
						}

						if (IsEmptyValue(value))
						{
							_outboxHeaderLogBaseData.SetNull("OUTBOXHEADERLOGKEY");
						}
						else
						{
							_outboxHeaderLogBaseData.SetNotNull("OUTBOXHEADERLOGKEY");
						}
						}
					else
					{
						result = new Result((long)ResultCode.OrbComponentInvalidDataType, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, "System.Int64", System.Convert.ToString(value)));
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

		public override void SetDefaultValues()
		{
			_outboxHeaderLogBaseData.ADDBY = NullDefault.StringDefault;
			_outboxHeaderLogBaseData.ADDDTTM = NullDefault.DateTimeDefault;
			_outboxHeaderLogBaseData.C_HEADER_KEY = Convert.ToString(" ");
			_outboxHeaderLogBaseData.C_HEADER_VALUE = Convert.ToString(" ");
			_outboxHeaderLogBaseData.C_ID = Convert.ToInt64(1);
			_outboxHeaderLogBaseData.C_OUTBOX_ID = Convert.ToInt64(0);
			_outboxHeaderLogBaseData.MODBY = NullDefault.StringDefault;
			_outboxHeaderLogBaseData.MODDTTM = NullDefault.DateTimeDefault;
			_outboxHeaderLogBaseData.OUTBOXENTRYLOGKEY = NullDefault.LongDefault;
			_outboxHeaderLogBaseData.OUTBOXHEADERLOGKEY = NullDefault.LongDefault;

			// Base defaults are applied after this row's own columns are set.
			base.SetDefaultValues();
		}
	}
	#endregion OutboxHeaderLogCollectionBase class

}
