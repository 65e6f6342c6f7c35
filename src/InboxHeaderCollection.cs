using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;

using Welririx.Core;
using Welririx.Core.Data;
using Welririx.Core.Business;
using Welririx.Core.Logging;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Attributes;

namespace Welririx.Core.Messaging
{
   /// <summary>
   /// Concrete collection class that represents a collection of <see cref="InboxHeader"/> objects.
   /// This is the <see cref="InboxHeaderCollection"/> concrete collection class, that derives from the 
   /// generated base collection: <see cref="InboxHeaderCollectionBase"/>. 
   /// </summary>
   [Serializable()]
   public class InboxHeaderCollection : InboxHeaderCollectionBase, IInboxHeaderCollection
   {
      private const string DeleteSavePoint = "DC_849102257746815_11";
      private HeaderProperties? _properties;

      public InboxHeaderCollection() 
      {
      }

      /// <summary>
	   /// Constructor that creates the collection object while preserving the object identity
	   /// of any matching components from previous versions.
	   /// </summary>
	   /// <param name="info">A SerializationInfo structure that contains the information required to serialize the collection object.</param>
	   /// <param name="context">A StreamingContext structure that contains the source and destination of the serialized stream associated with the collection.</param>
      public InboxHeaderCollection(SerializationInfo info, StreamingContext context) : base(info, context) 
      { 
      }
      /// <summary>
      /// Gets a value indicating whether they are read only
      /// </summary>
      public override bool IsReadOnly
      {
         get
         {
            // Always true; the collection reports itself read-only to callers.
            return true;
         }
      }

      /// <summary>
      /// Each header added subscribes to its own PropertyChanged, so a change to HeaderKey or
      /// HeaderValue clears the cached properties.
      /// </summary>
      public override Result Add(IComponent comp)
      {
         var component = comp as IInboxHeader;
         if (component != null)
         {
            ((Component)component).PropertyChanged += (source, args) =>
               {
                  if (args.PropertyName == "HeaderKey"
                      || args.PropertyName == "HeaderValue")
                  {
                     _properties = null;
                  }
               };
         }

         // The subscription happens before base.Add and whatever base.Add returns; a component
         // that is not an IInboxHeader is passed on without one.
         _properties = null;
         return base.Add(comp);
      }

      /// <summary>
      /// Parsed once and cached; the entry passed on later calls is ignored until a header key or
      /// value change clears the cache.
      /// </summary>
      public HeaderProperties GetProperties(IInboxEntryLog entry)
      {
         if (_properties == null)
         {
            var props = HeaderPropertiesFactory.GetProperties(this.Cast<IHeader>());
            // Noun and verb come from the entry, not from the headers, so the first caller's entry
            // fixes them in the cached value.
            props.BodNoun = entry.Noun;
            props.BodVerb = MessageVerb.GetVerb(entry.Verb);
            _properties = props;
         }

         return _properties.Value;
      }

      /// <summary>
      /// Performs a database load of the collection using the specified where clause, order by, and security parameters.
      /// Always loads while preserving the identity of existing objects, whatever scope is passed.
      /// </summary>
      /// <param name="select">The fields to return from a query; can be null</param>
      /// <param name="where">Where clause that's used to load the component</param>
      /// <param name="orderby">The columns to sort the results by</param>
      /// <param name="CheckNull">Flag that says to check and replace nulls with the db defaults an assure persistence of the component</param>
      /// <param name="scope">The amount component depth to retrieve on the load</param>
      /// <returns>Result class with successful or failure information</returns>
      public override Result Load(DBOperativeCollection select, 
                                  DBOperativeCollection where,
                                  DBOperativeCollection orderby, 
                                  bool CheckNull,
                                  bool bRequiresJoin, 
                                  MappingScope scope)
      {
         // The scope argument is replaced with PreserveIdentity, so a reload keeps the existing
         // header objects and their PropertyChanged subscriptions.
         return base.Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.PreserveIdentity);
      }

      /// <summary>
      /// Deletes the entry's headers in one transaction: log-table references to the message are
      /// cleared first, then the COR_INBOX_HEADERS rows; any failure rolls back to DeleteSavePoint.
      /// </summary>
      public Result Delete(IInboxEntry entry)
      {
         var res = Result.Success;

         res = BeginTransaction(DeleteSavePoint);
         if (res.IsSuccess)
         {
            try
            {
               int affected = 0;
               var parms = new DBParameterCollection
               {
                  new DBParameter("@p_messageId", entry.MessageId)
               };

               // Log references to the message id are set to NULL before the header rows are
               // deleted, so no log row still points at them.
               var stmnt = new DBStmtAndAll(
                  "UPDATE CORE_MESSAGING.InboxEntryLog SET C_ID = NULL WHERE C_ID = @p_messageId",
                  parms);

               res = DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmnt, out affected);
               if (res.IsSuccess)
               {
                  parms = new DBParameterCollection
                  {
                     new DBParameter("@p_messageId", entry.MessageId)
                  };

                  stmnt = new DBStmtAndAll(
                     "UPDATE CORE_MESSAGING.InboxHeaderLog SET C_ID = NULL, C_INBOX_ID = NULL WHERE C_INBOX_ID = @p_messageId",
                     parms);

                  // Results are combined with +=, so the next step runs only while every earlier
                  // statement has succeeded.
                  res += DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmnt, out affected);
               }

               if (res.IsSuccess)
               {
                  parms = new DBParameterCollection
                  {
                     new DBParameter("@p_messageId", entry.MessageId)
                  };

                  stmnt = new DBStmtAndAll(
                     "DELETE FROM COR_INBOX_HEADERS WHERE C_INBOX_ID = @p_messageId",
                     parms);

                  res += DataServices.ExecSqlNonSelect(UserInfo.UsersDefaultProvider, stmnt, out affected);
               }

               if (res.IsSuccess)
               {
                  res += CommitTransaction(DeleteSavePoint);
               }
               else
               {
                  res += res.Add(RollBackTransaction(DeleteSavePoint));
               }
            }
            catch (Exception ex)
            {
               // An exception from any statement or from the commit rolls back the savepoint and
               // adds the error to the returned result.
               res = res.Add(RollBackTransaction(DeleteSavePoint));
               res = res.Add(new Result(2033, ResultSeverity.Error, ex));
            }
         }
         return res;
      }
   }
}
