/*
 * Wraps the add, delete and update of one inbox header log row in a transaction that each
 * operation marks with its own savepoint name, and exposes the row's header key and value as
 * read-only properties. Each operation begins the transaction and then calls the matching internal
 * routine from the base class. It commits on success and rolls back when that routine returns a
 * failure or throws. Rollback and error results are merged into the running result through
 * Result.Add rather than replacing it.
 */
using System;

namespace Welririx.Core.Messaging
{    
    /// <summary>
    /// InboxHeaderLog component
    /// </summary>
    [Serializable]
    public class InboxHeaderLog : InboxHeaderLogBase, IInboxHeaderLog
    {
        /// <summary>
        /// Every transaction call inside an operation passes that operation's savepoint, so the
        /// begin, commit and rollback of one Add all name the same savepoint.
        /// </summary>
        private const string AddSavePoint = "A_849101706557512_11";
        private const string DeleteSavePoint = "D_849101706557512_11";
        private const string UpdateSavePoint = "U_849101706557512_11";

        /// <summary>
        /// Default empty constructor
        /// </summary>
        public InboxHeaderLog()
        {
        }

        /// <summary>
        /// Initializes an instance from a serialized representations
        /// </summary>
        /// <param name="info">Serialized object information</param>
        /// <param name="context">Streaming Context </param>
        public InboxHeaderLog(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) 
        { 
        }
       
        /// <summary>
        /// Adds a new row to the underlying data store
        /// </summary>
        /// <returns>Result status object</returns>		
        public override Result Add()
        {
            Result result = Result.Success;

            // If beginning the transaction fails, that result is returned unchanged and
            // AddInternal is never called.
            result = BeginTransaction(AddSavePoint);

            if (result.IsSuccess)
            {
                try
                {
                    result = AddInternal();

                    if (result.IsSuccess)
                    {
                        // The commit result replaces the success from AddInternal; an exception
                        // thrown by the commit lands in the catch below and triggers a rollback.
                        result = CommitTransaction(AddSavePoint);
                    }
                    else
                    {
                        // The rollback result is combined with the failing AddInternal result
                        // instead of overwriting it.
                        result = result.Add(RollBackTransaction(AddSavePoint));
                    }
                }
                catch (Exception e)
                {
                    // Here result holds the last value assigned before the throw, which is the
                    // successful begin result or the AddInternal result; the rollback result and
                    // error 2031 wrapping the exception are then added to it.
                    result = result.Add(RollBackTransaction(AddSavePoint));
                    result = result.Add(new Result(2031, Welririx.Core.ResultSeverity.Error, e));
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes the object from the underlying data store
        /// </summary>
        /// <returns>Result status object</returns>
        public override Result Delete()
        {
            Result result = Result.Success;

            result = BeginTransaction(DeleteSavePoint);

            if (result.IsSuccess)
            {
                try
                {
                    // Follows the same begin, commit or roll back pattern as Add, using the delete
                    // savepoint and error 2033 for exceptions.
                    result = DeleteInternal();

                    if (result.IsSuccess)
                    {
                        result = CommitTransaction(DeleteSavePoint);
                    }
                    else
                    {
                        result = result.Add(RollBackTransaction(DeleteSavePoint));
                    }
                }
                catch (Exception e)
                {
                    result = result.Add(RollBackTransaction(DeleteSavePoint));
                    result = result.Add(new Result(2033, Welririx.Core.ResultSeverity.Error, e));
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the underlying data store with the data from the object
        /// </summary>
        /// <returns>Result status object</returns>
        public override Result Update()
        {
            Result result = Result.Success;

            result = BeginTransaction(UpdateSavePoint);

            if (result.IsSuccess)
            {
                try
                {
                    // Follows the same pattern as Add, using the update savepoint and error 2032
                    // for exceptions.
                    result = UpdateInternal();

                    if (result.IsSuccess)
                    {
                        result = CommitTransaction(UpdateSavePoint);
                    }
                    else
                    {
                        result = result.Add(RollBackTransaction(UpdateSavePoint));
                    }
                }
                catch (Exception e)
                {
                    result = result.Add(RollBackTransaction(UpdateSavePoint));
                    result = result.Add(new Result(2032, Welririx.Core.ResultSeverity.Error, e));
                }
            }

            return result;
        }

        /// <summary>
        /// Read-only alias for HeaderKey; assigning a key still goes through HeaderKey.
        /// </summary>
        public string Key
        {
            get
            {
                return this.HeaderKey;
            }
        }
        /// <summary>
        /// Read-only alias for HeaderValue.
        /// </summary>
        public string Value
        {
            get
            {
                return this.HeaderValue;
            }
        }
    }

    // End of InboxHeaderLog class
}
