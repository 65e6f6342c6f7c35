/*
 * Persists one record through base.AddInternal, DeleteInternal or UpdateInternal, running each
 * inside a transaction. Each of Add, Delete and Update follows the same order: begin the
 * transaction, run the internal operation, then commit on success or roll back on failure. Each
 * operation has its own savepoint name, and the same name is passed to the begin, commit and
 * rollback calls of that operation. A thrown exception is caught, so callers get a Result instead.
 */
namespace Welririx.Core.Messaging
{
   using System;
   using System.ComponentModel;
   using System.Runtime.Serialization;
   using System.Security;
   using System.Xml.Serialization;

   using Welririx.Core;
   using Welririx.Core.Business;
   using Welririx.Core.Data;
   using Welririx.Core.Logging;

   using CoreX = Welririx.Core;

   /// <summary>
   /// OutboxEntryQueueKey Component.
   /// </summary>
   [Serializable]
   public class OutboxEntryQueueKey : OutboxEntryQueueKeyBase, IOutboxEntryQueueKey
    {
      /// <summary>
      /// These are savepoint names only; their text is used only to pair the begin, commit and
      /// rollback calls of one operation.
      /// </summary>
      private const string AddSavePoint = "A_849101885246690_11";
      private const string DeleteSavePoint = "D_849101885246690_11";
      private const string UpdateSavePoint = "U_849101885246690_11";
      /// <summary>
      /// Default Constructor.
      /// </summary>
      public OutboxEntryQueueKey()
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
	   public OutboxEntryQueueKey(SerializationInfo info, StreamingContext context) : base (info, context)
	   {}

    #region Transactable Methods

    public override Result Add()
    {
      Result oResult = Result.Success;

      // If starting the transaction fails, that result is returned unchanged and AddInternal is
      // never called.
      oResult = BeginTransaction(AddSavePoint);

      if (oResult.IsSuccess)
      {
        try
        {
          oResult = base.AddInternal();
          if (oResult.IsSuccess)
          {
            oResult = CommitTransaction(AddSavePoint);
          }
          else
          {
            // The failure from AddInternal is kept and the rollback outcome is added to it, so the
            // caller sees both.
            oResult = oResult.Add(RollBackTransaction(AddSavePoint));
          }
        }
        catch (Exception exc)
        {
          // The rollback outcome and an error carrying the exception (code 2031) are added to
          // whatever result was held when it was thrown, which may come from AddInternal or from
          // the commit.
          oResult = oResult.Add(RollBackTransaction(AddSavePoint));
          oResult = oResult.Add(new Result(2031L, ResultSeverity.Error, exc));
        }
      }

      return oResult;
    }

    public override Result Delete()
    {
      Result oResult = Result.Success;

      oResult = BeginTransaction(DeleteSavePoint);

      if (oResult.IsSuccess)
      {
        try
        {
          oResult = base.DeleteInternal();
          if (oResult.IsSuccess)
          {
            oResult = CommitTransaction(DeleteSavePoint);
          }
          else
          {
            oResult = oResult.Add(RollBackTransaction(DeleteSavePoint));
          }
        }
        catch (Exception exc)
        {
          oResult = oResult.Add(RollBackTransaction(DeleteSavePoint));
          // The same exception handling as Add, but with error code 2033.
          oResult = oResult.Add(new Result(2033L, ResultSeverity.Error, exc));
        }
      }

      return oResult;
    }

    public override Result Update()
    {
      Result oResult = Result.Success;

      oResult = BeginTransaction(UpdateSavePoint);

      if (oResult.IsSuccess)
      {
        try
        {
          oResult = base.UpdateInternal();
          if (oResult.IsSuccess)
          {
            oResult = CommitTransaction(UpdateSavePoint);
          }
          else
          {
            oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));
          }
        }
        catch (Exception exc)
        {
          oResult = oResult.Add(RollBackTransaction(UpdateSavePoint));
          // The same exception handling as Add, but with error code 2032.
          oResult = oResult.Add(new Result(2032L, ResultSeverity.Error, exc));
        }
      }

      return oResult;
    }
    #endregion

   }//end of class OutboxEntryQueueKey


}//end of namespace
