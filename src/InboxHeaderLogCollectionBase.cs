using System;
using System.CodeDom.Compiler;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
    /// <summary>
    /// InboxHeaderLogCollectionBase component collection
    /// </summary>
    [GeneratedCode("Dorveren Global Solutions - Dorveren Public Sector Rev 8.4.0.0", "8.4.0.0")]
    public class InboxHeaderLogCollectionBase : ComponentCollection, IInboxHeaderLogCollectionBase
    {
         /// <summary> 
        ///  Data store component for internal use
        /// </summary>
        private InboxHeaderLogBase.InboxHeaderLogBaseData _inboxHeaderLogBaseData = new InboxHeaderLogBase.InboxHeaderLogBaseData();

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
		public InboxHeaderLogCollectionBase() 
        {
            m_sTableName = "INBOXHEADERLOG";

            this.KeyColumns.Add(new DBRef(m_sTableName, "INBOXHEADERLOGKEY"));	

            this.ParentLinkages.Add(new DBParentLinkage("INBOXENTRYLOGKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));

            SetDefaultValues();
        }
		
		 /// <summary>
        ///  Initializes a new instance from a serialized representation.
        /// </summary>
        /// <param name="info">Serialized object information</param>
        /// <param name="context">Streaming Context </param>
		public InboxHeaderLogCollectionBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{ 
           m_sTableName = "INBOXHEADERLOG";

           this.KeyColumns.Add(new DBRef(m_sTableName, "INBOXHEADERLOGKEY"));	

           this.ParentLinkages.Add(new DBParentLinkage("INBOXENTRYLOGKEY", "INBOXENTRYLOGKEY", "INBOXENTRYLOG"));

           SetDefaultValues();
		}

        protected override string ChildMoniker
        {
            get { return "Welririx.Core.Messaging.InboxHeaderLog"; }
        }

        /// <summary>
        /// Property INBOXENTRYLOGKEY
        /// </summary>
        public virtual System.Int64 InboxEntryLog
        {
            get
            {
                if (CanAutoLoad("INBOXENTRYLOGKEY"))
                {
                        LoadByKey();
                }
				return _inboxHeaderLogBaseData.INBOXENTRYLOGKEY;
            }
            set
            {
                if (CanAutoLoad("INBOXENTRYLOGKEY"))
                {
                    LoadByKey();
                }

                bool hadChanged = false;
                if (_inboxHeaderLogBaseData.INBOXENTRYLOGKEY != value)
                {
                    _inboxHeaderLogBaseData.SetDirty("INBOXENTRYLOGKEY");
				    hadChanged = true;
                }

				if (Component.IsEmptyValue(value))
				{
				    _inboxHeaderLogBaseData.SetNull("INBOXENTRYLOGKEY");
				    _inboxHeaderLogBaseData.INBOXENTRYLOGKEY = NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("INBOXENTRYLOGKEY");
					_inboxHeaderLogBaseData.INBOXENTRYLOGKEY = value;
				}

                if (hadChanged)
                {
                            InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxHeaderLogBaseData.INBOXENTRYLOGKEY);
                }
            }
        }
        /// <summary>
        /// Property INBOXHEADERLOGKEY
        /// </summary>
        public virtual System.Int64 InboxHeaderLogKey
        {
            get
            {
				return _inboxHeaderLogBaseData.INBOXHEADERLOGKEY;
            }
            set
            {
				bool hadChanged = false;
				bool keyHadChanged = false;

				if (_inboxHeaderLogBaseData.INBOXHEADERLOGKEY != value)
				{
					_inboxHeaderLogBaseData.SetDirty("INBOXHEADERLOGKEY");
					keyHadChanged = true;
					IsValid = false;
					IsLoaded = false;
					hadChanged = true;
				}

				if (Component.IsEmptyValue(value))
				{
				    _inboxHeaderLogBaseData.SetNull("INBOXHEADERLOGKEY");
				    _inboxHeaderLogBaseData.INBOXHEADERLOGKEY = NullDefault.LongDefault;
				}
				else
				{
					_inboxHeaderLogBaseData.SetNotNull("INBOXHEADERLOGKEY");
					_inboxHeaderLogBaseData.INBOXHEADERLOGKEY = value;
				}

				if (hadChanged)
				{
					NotifyParent();
				}

				if (keyHadChanged)
				{
					InternalOnPropertyChanged("INBOXHEADERLOGKEY", _inboxHeaderLogBaseData.INBOXHEADERLOGKEY);
				}
            }
        }


        /// <summary>
        ///  Gets the system license associated with the component
        /// </summary>
        /// <returns>
        ///  License
        /// </returns>
        public override string SystemLicense
        {
            get
            {
                return "Messaging";
            }
        }

        /// <summary>
        ///  Gets the underlying data store associated with this component
        /// </summary>
        /// <returns>
        ///  Component collection data
        /// </returns>
        [Welririx.Core.Attributes.ClientVisibility(Welririx.Core.Attributes.ClientVisibility.VisibilityLevel.None)]
        public override IComponentData UnderlyingDataStore
        {
            get
            {
                return _inboxHeaderLogBaseData;
            }
        }

        /// <summary>
        /// Gets the value of a data field.
        /// </summary>
        /// <param name="name">Data field name</param>
        /// <returns>Value for the associated name.</returns>
        public override object GetDataValue(string name)
        {
            object result = null;

            switch (name.ToUpper())
            {
                case "INBOXENTRYLOGKEY":
                    if (CanAutoLoad(name)) { LoadByKey(); }

                    result = _inboxHeaderLogBaseData.INBOXENTRYLOGKEY;
                    break;
                case "INBOXHEADERLOGKEY":

                    result = _inboxHeaderLogBaseData.INBOXHEADERLOGKEY;
                    break;
                default:
                    result = base.GetDataValue(name);
                    break;
                }

                return result;
        }

        /// <summary>
        /// Retrieves the database schema for this component
        /// </summary>
        /// <returns>The schema table containing the data.</returns>
        public static Result GetSchemaTable(out SchemaTable oTable)
        {
            return InboxHeaderLogBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Returns the table for the component's schema.
        /// </summary>
        /// <param name="oTable">The SchemaTable which will contain the column definitions.</param>
        /// <returns>Result code</returns>
        protected override Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return InboxHeaderLogBase.GetSchemaTable(out oTable);
        }

        /// <summary>
        /// Sets a value for the data field.
        /// </summary>
        /// <param name="name">Data field name</param>
        /// <param name="value">Value to be set</param>
        /// <returns>A Result object containing status information.</returns>
        public override Result SetDataValue(string name, object value)
        {
            Result result = Result.Success;

	        switch (name.ToUpper())
	        {
                case "INBOXENTRYLOGKEY":
                if (CanAutoLoad(name)) { LoadByKey(); }

                    if (value is System.Int64)
                    {

                        if ((System.Int64)value != _inboxHeaderLogBaseData.INBOXENTRYLOGKEY)
                        {
                            _inboxHeaderLogBaseData.SetDirty("INBOXENTRYLOGKEY");
                            _inboxHeaderLogBaseData.INBOXENTRYLOGKEY = (System.Int64)value;
                            InternalOnPropertyChanged("INBOXENTRYLOGKEY", _inboxHeaderLogBaseData.INBOXENTRYLOGKEY);

                        }
                        if (Component.IsEmptyValue(value))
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
                        result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{name,"System.Int64",Convert.ToString(value)}));
                    }
                    break;
                case "INBOXHEADERLOGKEY":
                    if (value is System.Int64)
                    {

                        if ((System.Int64)value != _inboxHeaderLogBaseData.INBOXHEADERLOGKEY)
                        {
						    _inboxHeaderLogBaseData.SetDirty("INBOXHEADERLOGKEY");
						    IsValid = false;
						    IsLoaded = false;
                            _inboxHeaderLogBaseData.INBOXHEADERLOGKEY = (System.Int64)value;
                            NotifyParent();
                            InternalOnPropertyChanged("INBOXHEADERLOGKEY", _inboxHeaderLogBaseData.INBOXHEADERLOGKEY);

                        }
                        if (Component.IsEmptyValue(value))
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
                        result = new Result(28011, ResultSeverity.Error, this.LoadLocalString("Component_ErrorInvalidValue", new string[]{name,"System.Int64",Convert.ToString(value)}));
                    }
                    break;
                default:
                    result = base.SetDataValue(name, value);
                    break;
            }

             return result;
        }

        /// <summary>
        ///  Sets defaults for all properties.
        /// </summary>
        public override void SetDefaultValues()
        { 
           _inboxHeaderLogBaseData.ADDBY =  NullDefault.StringDefault;
           _inboxHeaderLogBaseData.ADDDTTM =  NullDefault.DateTimeDefault;
           _inboxHeaderLogBaseData.C_HEADER_KEY =  " ";
           _inboxHeaderLogBaseData.C_HEADER_VALUE =  " ";
           _inboxHeaderLogBaseData.C_ID =  1;
           _inboxHeaderLogBaseData.C_INBOX_ID =  0;
           _inboxHeaderLogBaseData.INBOXENTRYLOGKEY =  NullDefault.LongDefault;
           _inboxHeaderLogBaseData.INBOXHEADERLOGKEY =  NullDefault.LongDefault;
           _inboxHeaderLogBaseData.MODBY =  NullDefault.StringDefault;
           _inboxHeaderLogBaseData.MODDTTM =  NullDefault.DateTimeDefault;
           base.SetDefaultValues();

        }


    }
}
