using Welririx.Core;
using Welririx.Core.Attributes;
using Welririx.Core.Business;
using Welririx.Core.Data;
using System;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Welririx.Core.Messaging
{
      [GeneratedCode("Sample Code Generator Rev 8.4.0.0", "8.4.0.0")]
   public abstract class MessageDataStorageBase : Component, IMessageDataStorageBase
   {
      [GeneratedCode("Sample Code Generator Rev 8.4.0.0", "8.4.0.0")]
      public class MessageDataStorageBaseData : ComponentData<MessageDataStorageBase.MessageDataStorageBaseData>
      {
         #region Properties
         
         public string ADDBY;
         public System.DateTime ADDDTTM;
         public string MESSAGEDATA;
         public long MESSAGEDATAKEY;
         public string MODBY;
         public System.DateTime MODDTTM;
         
         #endregion
         
         
         
         public MessageDataStorageBaseData() : base(6)
         {
            
         }
         
         
         public override int GetColumnIndex(string name)
         {
            switch (name.ToUpper())
            {
            
            case "ADDBY":
                    return 0;
            case "ADDDTTM":
                    return 1;
            case "MESSAGEDATA":
                    return 2;
            case "MESSAGEDATAKEY":
                    return 3;
            case "MODBY":
                    return 4;
            case "MODDTTM":
                    return 5;
            }
            return -1;
         }
      
         protected override void Copy(MessageDataStorageBase.MessageDataStorageBaseData from, MessageDataStorageBase.MessageDataStorageBaseData to)
         {
            
            to.ADDBY = from.ADDBY;
            to.ADDDTTM = from.ADDDTTM;
            to.MESSAGEDATA = from.MESSAGEDATA;
            to.MESSAGEDATAKEY = from.MESSAGEDATAKEY;
            to.MODBY = from.MODBY;
            to.MODDTTM = from.MODDTTM;
         }
      }
   
      protected static SchemaTable m_SchemaTable;
      private MessageDataStorageBaseData _messageDataStorageBaseData = new MessageDataStorageBaseData();
      public MessageDataStorageBase() : base()
      {
         // Setting the name of the table. The data access classes will use this property to
         // determine what table the Component object maps to.
         m_sTableName = "MessageDataStorage";
         // Set the key columns - primary key of the component determines unique instantiation
         KeyColumns.Add(new DBRef(m_sTableName, "MESSAGEDATAKEY"));
         
         SetDefaultValues();
      }
      
      /// <summary>
      /// constructor used for serialization of components.
      /// </summary>
      public MessageDataStorageBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
      {
         // Setting the name of the table. The data access classes will use this property to
         // determine what table the Component object maps to.
         m_sTableName = "MessageDataStorage";
         // Set the key columns - primary key of the component determines unique instantiation
         KeyColumns.Add(new DBRef(m_sTableName, "MESSAGEDATAKEY"));
         
         SetDefaultValues();
      }
      
          /// <summary>
          /// Gets or sets the character string.
          /// </summary>
          public virtual string MessageData
          {
              get
              {
                  if (CanAutoLoad("MESSAGEDATA"))
                  {
                      LoadByKey();
                  }
                  
                  return _messageDataStorageBaseData.MESSAGEDATA;
              }
              set
              {
                  if (CanAutoLoad("MESSAGEDATA"))
                  {
                      LoadByKey();
                  }
      
                  bool isDirty = false;
                  if (_messageDataStorageBaseData.MESSAGEDATA != value)
                  {
                      _messageDataStorageBaseData.SetDirty("MESSAGEDATA");
                      isDirty = true;
                  }
                  if (Component.IsEmptyValue(value))
                  {
                      _messageDataStorageBaseData.SetNull("MESSAGEDATA");
                      _messageDataStorageBaseData.MESSAGEDATA = NullDefault.StringDefault;         
                  }
                  else
                  {
                      _messageDataStorageBaseData.SetNotNull("MESSAGEDATA");
                      _messageDataStorageBaseData.MESSAGEDATA = value;
                  }
                  if (isDirty)
                  {
                      InternalOnPropertyChanged("MESSAGEDATA", _messageDataStorageBaseData.MESSAGEDATA);
                  }
              }
          }
      
          /// <summary>
          /// Gets or sets the 64-bit signed integer.
          /// </summary>
          public virtual long MessageDataKey
          {
              get
              {      
                  return _messageDataStorageBaseData.MESSAGEDATAKEY;
              }
              set
              {   
                  bool isDirty = false;
                  bool isNotifyParent = false;
                  if (_messageDataStorageBaseData.MESSAGEDATAKEY != value)
                  {
                      _messageDataStorageBaseData.SetDirty("MESSAGEDATAKEY");
                      isNotifyParent = true;
                      IsValid = false;
                      IsLoaded = false;
                      isDirty = true;
                  }
      
                  if (Component.IsEmptyValue(value))
                  {
                      _messageDataStorageBaseData.SetNull("MESSAGEDATAKEY");
                      _messageDataStorageBaseData.MESSAGEDATAKEY = NullDefault.LongDefault;
                  }
                  else
                  {
                      _messageDataStorageBaseData.SetNotNull("MESSAGEDATAKEY");
                      _messageDataStorageBaseData.MESSAGEDATAKEY = value;
                  }
      
                  if (isDirty)
                  {
                      NotifyParent();
                  }
                  if (isNotifyParent)
                  {
                      InternalOnPropertyChanged("MESSAGEDATAKEY", _messageDataStorageBaseData.MESSAGEDATAKEY);
                  }
              }
          }

          /// <summary>
          /// Gets the name of the license required by the component.
          /// </summary>
          public override string SystemLicense
          {
              get
              {
                  return "Messaging";
              }
          }

          /// <summary>
          /// Gets the underlying data store of the component.
          /// </summary>
          [ClientVisibility(ClientVisibility.VisibilityLevel.Hidden)]
          public override IComponentData UnderlyingDataStore
          {
              get
              {
                  return _messageDataStorageBaseData;
              }
          }
          #region Data and Operation Methods
       
      
          #region Public Static Data Access methods
      
          /// <summary>
          /// Enumerates all the FK relationships that the Component MessageDataStorage has
          /// </summary>
          /// <param name="oFKRelationships"> is a pool of Welririx.Core.Data.Relationships.</param>
          /// <returns>Result</returns>
          public static Result GetFKRelationships(ref Welririx.Core.Data.RelationPool oFKRelationships)
          {
             Result result = Result.Success;
             return result;
          }
      
          /// <summary>
          /// Returns Schema Table Information for the MessageDataStorage Component.
          /// </summary>
          /// <param name="oTable"> The output variable of type SchemaTable </param>
          /// <returns> The Result object reporting success of the operation</returns>
          public static Result GetSchemaTable(out Welririx.Core.Data.SchemaTable oTable )
          {
             Result result = Result.Success;
         
             if (m_SchemaTable == null)
             {
                lock(m_SchemaTableSync)
                {
                   if (m_SchemaTable == null)
                   {
                      oTable = new SchemaTable();
                      oTable.Name = "MessageDataStorage";
                      oTable.Owner ="Core_Messaging";
                      oTable.CommonID = "MessageDataStorage";
                      oTable.ProductFamily ="Core.Messaging";
                      oTable.HasNullRec = true;
                      oTable.Moniker="Welririx.Core.Messaging.MessageDataStorage";
                      oTable.TableType = TableType.Table;
                      SchemaColumn sc0;
                      sc0 = new SchemaColumn();
                      sc0.Name = "ADDBY";
                      sc0.CommonID = "AddedBy";
                      sc0.DataType = "V";
                      sc0.ParentObject = oTable;
                      sc0.Length = 30;
                      sc0.UseSearchOrder = 0;
                      sc0.ShowSearchOrder = 0;
                      sc0.DefaultValue = "";
                      sc0.HasCheckConstraint = false;
                      oTable.Columns.Add( "ADDBY", sc0);
                      SchemaColumn sc1;
                      sc1 = new SchemaColumn();
                      sc1.Name = "ADDDTTM";
                      sc1.CommonID = "AddedDateTime";
                      sc1.DataType = "T";
                      sc1.ParentObject = oTable;
                      sc1.Length = 0;
                      sc1.UseSearchOrder = 0;
                      sc1.ShowSearchOrder = 0;
                      sc1.DefaultValue = "GETDATE()";
                      sc1.HasCheckConstraint = false;
                      oTable.Columns.Add( "ADDDTTM", sc1);
                      SchemaColumn sc2;
                      sc2 = new SchemaColumn();
                      sc2.Name = "MODBY";
                      sc2.CommonID = "LastModifiedBy";
                      sc2.DataType = "V";
                      sc2.ParentObject = oTable;
                      sc2.Length = 30;
                      sc2.UseSearchOrder = 0;
                      sc2.ShowSearchOrder = 0;
                      sc2.DefaultValue = "";
                      sc2.HasCheckConstraint = false;
                      oTable.Columns.Add( "MODBY", sc2);
                      SchemaColumn sc3;
                      sc3 = new SchemaColumn();
                      sc3.Name = "MODDTTM";
                      sc3.CommonID = "LastModifiedDateTime";
                      sc3.DataType = "T";
                      sc3.ParentObject = oTable;
                      sc3.Length = 0;
                      sc3.UseSearchOrder = 0;
                      sc3.ShowSearchOrder = 0;
                      sc3.DefaultValue = "";
                      sc3.HasCheckConstraint = false;
                      oTable.Columns.Add( "MODDTTM", sc3);
                      SchemaColumn sc4;
                      sc4 = new SchemaColumn();
                      sc4.Name = "MESSAGEDATA";
                      sc4.CommonID = "MessageData";
                      sc4.DataType = "N";
                      sc4.ParentObject = oTable;
                      sc4.Length = 0;
                      sc4.UseSearchOrder = 0;
                      sc4.ShowSearchOrder = 0;
                      sc4.DefaultValue = "";
                      sc4.HasCheckConstraint = false;
                      oTable.Columns.Add( "MESSAGEDATA", sc4);
                      SchemaColumn sc5;
                      sc5 = new SchemaColumn();
                      sc5.Name = "MESSAGEDATAKEY";
                      sc5.CommonID = "MessageDataKey";
                      sc5.DataType = "G";
                      sc5.ParentObject = oTable;
                      sc5.Length = 0;
                      sc5.UseSearchOrder = 0;
                      sc5.ShowSearchOrder = 0;
                      sc5.DefaultValue = "";
                      sc5.HasCheckConstraint = false;
                      sc5.Key = "PRIMARY";
                      sc5.RefTable = "ZEQ_MessageDataStorage";
                      oTable.PrimaryKeyColl.Add( "MESSAGEDATAKEY");
                      oTable.Columns.Add( "MESSAGEDATAKEY", sc5);
                      m_SchemaTable = oTable;
                   }
                }
             }
             oTable = m_SchemaTable;
             return result;
          }
          private static object m_SchemaTableSync = new object();
      
           /// <summary>
           /// Returns the name of the table that represents the child_relationship
           /// child table
           /// </summary>
           /// <param name="sFKCommonID"> the common id of the FK relationship</param>
           /// <returns>table name</returns>
           public static string GetTableNameOfChildCollection(string sFKCommonID)
           {
               switch (sFKCommonID)
               {
                  default:
                       return null;
               }
           
           }
          #endregion
       
       
          /// <summary>
          /// Since access to MessageDataStorage is always through a derived Component, must implement a method 
          /// that returns the table info for the derived component. This implementation calls the static GetSchemaTable.
          /// </summary>
          /// <param name="oTable"> The output variable of type Welririx.Core.Data.SchemaTable </param>
          /// <returns> The Result object reporting success of the operation</returns>
          protected override Result GetTheSchemaTable(out Welririx.Core.Data.SchemaTable oTable )
          {
             Result result = Result.Success;
                 
             oTable = null;
             result = GetSchemaTable(out oTable );
             if (result.IsSuccess)
             {
                result = AppendParentClassColumnsToSchema(ref oTable);
             }    
             return result;
          }
             /// <summary>
             /// Called by the Component class to retrieve a named property 
             /// </summary>
         /// <param name="name"> The name of the property you wish to retrieve, only properties 
         /// in the schema can be requested </param>
         /// <returns> an object representing the data value of that field </returns> 
      
          public override object GetDataValue(string name)
          {
              object obj = null;
              switch (name.ToUpper())
              {
                  case "ADDBY": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      obj = _messageDataStorageBaseData.ADDBY;
                      break;
                  case "ADDDTTM": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      obj = _messageDataStorageBaseData.ADDDTTM;
                      break;
                  case "MESSAGEDATA": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      obj = _messageDataStorageBaseData.MESSAGEDATA;
                      break;
                  case "MESSAGEDATAKEY": 
                      obj = _messageDataStorageBaseData.MESSAGEDATAKEY;
                      break;
                  case "MODBY": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      obj = _messageDataStorageBaseData.MODBY;
                      break;
                  case "MODDTTM": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      obj = _messageDataStorageBaseData.MODDTTM;
                      break;
                  default: 
                      obj = base.GetDataValue (name);
                      break;
         }
         return obj;
         }
                 /// <summary>
                 /// Called by the Component class to set a named property 
                 /// </summary>
                 /// <param name="name"> The name of the property you wish to update, only properties in the schema can
                 /// be set </param>
                 /// <param name="value"> the updated value of the given property </param>
                 /// <returns> a Result object</returns> 
      
         public override Result SetDataValue(string name, object value)
         {
               Result result = Result.Success;
               switch (name.ToUpper())
               {
                  case "ADDBY": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      {
                          if (value is string)
                          {   
                              if ((string)value!= _messageDataStorageBaseData.ADDBY)
                              {
                                  _messageDataStorageBaseData.SetDirty("ADDBY");
                                  _messageDataStorageBaseData.ADDBY = (string)value;
                                  
                                  InternalOnPropertyChanged("ADDBY", _messageDataStorageBaseData.ADDBY);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("ADDBY");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("ADDBY");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
                  case "ADDDTTM": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      {
                          if (value is System.DateTime)
                          {   
                              if ((System.DateTime)value!= _messageDataStorageBaseData.ADDDTTM)
                              {
                                  _messageDataStorageBaseData.SetDirty("ADDDTTM");
                                  _messageDataStorageBaseData.ADDDTTM = (System.DateTime)value;
                                  
                                  InternalOnPropertyChanged("ADDDTTM", _messageDataStorageBaseData.ADDDTTM);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("ADDDTTM");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("ADDDTTM");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
                  case "MESSAGEDATA": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      {
                          if (value is string)
                          {   
                              if ((string)value!= _messageDataStorageBaseData.MESSAGEDATA)
                              {
                                  _messageDataStorageBaseData.SetDirty("MESSAGEDATA");
                                  _messageDataStorageBaseData.MESSAGEDATA = (string)value;
                                  
                                  InternalOnPropertyChanged("MESSAGEDATA", _messageDataStorageBaseData.MESSAGEDATA);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("MESSAGEDATA");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("MESSAGEDATA");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
                  case "MESSAGEDATAKEY": 
                      {
                          if (value is long)
                          {   
                              if ((long)value!= _messageDataStorageBaseData.MESSAGEDATAKEY)
                              {
                                  _messageDataStorageBaseData.SetDirty("MESSAGEDATAKEY");
                                      IsValid = false;
                                      IsLoaded = false;
                                  _messageDataStorageBaseData.MESSAGEDATAKEY = (long)value;
                                  NotifyParent();
                                  
                                  InternalOnPropertyChanged("MESSAGEDATAKEY", _messageDataStorageBaseData.MESSAGEDATAKEY);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("MESSAGEDATAKEY");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("MESSAGEDATAKEY");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.Int64", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
                  case "MODBY": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      {
                          if (value is string)
                          {   
                              if ((string)value!= _messageDataStorageBaseData.MODBY)
                              {
                                  _messageDataStorageBaseData.SetDirty("MODBY");
                                  _messageDataStorageBaseData.MODBY = (string)value;
                                  
                                  InternalOnPropertyChanged("MODBY", _messageDataStorageBaseData.MODBY);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("MODBY");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("MODBY");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.String", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
                  case "MODDTTM": 
                      if (CanAutoLoad(name))
                      {
                          LoadByKey();
                      }
                      
                      {
                          if (value is System.DateTime)
                          {   
                              if ((System.DateTime)value!= _messageDataStorageBaseData.MODDTTM)
                              {
                                  _messageDataStorageBaseData.SetDirty("MODDTTM");
                                  _messageDataStorageBaseData.MODDTTM = (System.DateTime)value;
                                  
                                  InternalOnPropertyChanged("MODDTTM", _messageDataStorageBaseData.MODDTTM);
                              }
                              if (Component.IsEmptyValue(value))
                              {
                                  _messageDataStorageBaseData.SetNull("MODDTTM");
                              }
                              else
                              {
                                  _messageDataStorageBaseData.SetNotNull("MODDTTM");
                              }
                           }
                           else
                           {
                                 result = new Result(28011L, ResultSeverity.Error, base.LoadLocalString("Component_ErrorInvalidValue", new string[] {name, "System.DateTime", System.Convert.ToString(value)}));
                           }
                      }
                      break;
      
      // In case the name doesn't match a property in the component, present it to the base
               default: 
                   result = base.SetDataValue(name, value);
                  break;
               }
         return result;
         }
      
      
         /// <summary>
         /// Set all the attribute properties to their default DBMS values (not C# default values)
         /// </summary>
         public override void SetDefaultValues()
         {
         _messageDataStorageBaseData.ADDBY = NullDefault.StringDefault;
         _messageDataStorageBaseData.ADDDTTM = NullDefault.DateTimeDefault;
         _messageDataStorageBaseData.MESSAGEDATA = NullDefault.StringDefault;
         _messageDataStorageBaseData.MESSAGEDATAKEY = NullDefault.LongDefault;
         _messageDataStorageBaseData.MODBY = NullDefault.StringDefault;
         _messageDataStorageBaseData.MODDTTM = NullDefault.DateTimeDefault;
            base.SetDefaultValues();
         }
         
         /// <summary>
         /// Check to ensure all 'Required' fields are non-null and valid
         /// </summary>
          protected override Result CheckAllRequired()
          { 
              Result result = Result.Success;
              result = base.CheckAllRequired();
              return result;
          }
      
         /// <summary>
         /// Check references to other Components to make sure they have a value in the
         /// database that corresponds to their current value in the Component.
         /// </summary>
          protected override Result CheckChildrenInDatabase()
          { 
              Result result = Result.Success;
              result = base.CheckChildrenInDatabase();
              return result;
          }
      #endregion
   }
}
