using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Welririx.Core;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;

using Welririx.Core.Business;

namespace Welririx.Core.Messaging
{
	/// <summary>
	/// Business Class for InboxEntry
	/// </summary>
	///
	[Serializable]
	public class InboxEntry : InboxEntryBase, IInboxEntry
	{
        /// <summary>
        /// Savepoint names that scope this entry's transactions. Only the delete one is used here,
        /// because Add and Update throw before opening a transaction.
        /// </summary>
        private const String AddSavePoint = "A_849102294517499_11";
        private const string DeleteSavePoint = "D_849102294517499_11";
        private const String UpdateSavePoint = "U_849102294517499_11";

		/// <summary>
		/// Default Constructor
		/// </summary>
		public InboxEntry(): base()
		{
		}

        /// <summary>
        /// Constructor for internal serialization. Shouldn't be called from code.
        /// </summary>
		public InboxEntry(SerializationInfo info, StreamingContext context): base(info, context)
		{

        }

        /// <summary>
        /// Header Properties for an InboxEntry.  Returns the KVP collection of properties in an 
        /// InboxEntryHeaders Blob. This properties are set when an inbox entry is being created in the 
        /// service API writer to create an inbox entry extended with KVP properties.
        /// 
        /// This was added to persist entries like part number for Service Request Part Added and Part Deleted events.
        /// </summary>
        public HeaderProperties HeaderProperties
        {
            get
            {
                // No null check is made on the LoadByKey result, so the headers are read from
                // whatever the log holds even when no log matched this MessageId.
                IInboxEntryLog inboxEntryLog;
                GetAssociatedEntryLog(out inboxEntryLog);
                return InboxHeaders.GetProperties(inboxEntryLog);
            }
        }

        /// <summary>
        /// NOTE: Implemented for use on a form/client side supression.
        /// Used for custom scenario where the resumbmit action is available for an inbox entry listed
        /// on the forms UI.
        /// 
        /// When the form is rendered, this is checked to find out if the entry is readonly
        /// which subsequently renders any UI controls are disabled.
        /// 
        /// This is not suitable/effective on an API/server side scenario.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                // This is always true, so the forms UI disables its controls for every inbox
                // entry. Server code is still stopped only by the throwing Add and Update.
                return true;
            }       
        }

        /// <summary>
        /// Method not supported on InboxEntry's
        /// </summary>
        /// <returns>N/A throws as not supported.</returns>
        public override Result Add()
        {
            // Callers get a NotSupportedException here rather than a failed Result. The message
            // text names OutboxEntry even though this is an InboxEntry.
            throw new NotSupportedException("This operation is not supported for types of OutboxEntry");
        }

        /// <summary>
        /// Deletes the current InboxMessage and the related InboxMessageLog
        /// </summary>
        public override Result Delete()
        {
            Result oResult = Result.Success;

            // Both deletes run under one savepoint so that the headers and the entry are removed
            // together or not at all.
            oResult = BeginTransaction(InboxEntry.DeleteSavePoint);

            // If the transaction could not be opened, nothing is deleted and that failure is
            // returned.
            if (oResult.IsSuccess)
            {
                try
                {
                    // Delete the entry log first
                    oResult += InboxHeaders.Delete(this);

                    if (oResult.IsSuccess)
                    {
                        oResult += DataSrc.Delete(this, UserInfo.UserName);

                        if (oResult.IsSuccess)
                        {
                            // The commit happens only when both deletes succeeded. If the header
                            // delete failed, the savepoint is rolled back in the outer else.
                            oResult += CommitTransaction(InboxEntry.DeleteSavePoint);
                        }
                        else
                        {
                            oResult += oResult.Add(RollBackTransaction(InboxEntry.DeleteSavePoint));
                        }
                    }
                    else
                    {
                        oResult = oResult.Add(RollBackTransaction(InboxEntry.DeleteSavePoint));
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from either delete rolls back to the savepoint and appends
                    // result 2033 carrying the exception. It is not rethrown.
                    oResult = oResult.Add(RollBackTransaction(InboxEntry.DeleteSavePoint));
                    oResult = oResult.Add(new Result(2033L, ResultSeverity.ERROR, ex));
                }
            }

            return oResult;
        }

        /// <summary>
        /// Method not supported on InboxEntry's
        /// </summary>
        /// <returns>N/A throws as not supported.</returns>
        public override Result Update()
        {
            throw new NotSupportedException("This operation is not supported for types of OutboxEntry");
        }

        /// <summary>
        /// From an Inbox entry (child), return the associated live inbox log
        /// </summary>
        /// <param name="entryLog">Inbox entry log</param>
        public Result GetAssociatedEntryLog(out IInboxEntryLog entryLog)
        {
            // Create a new live entry log and set this entry message id so that we can load it
            entryLog = ServerApplication.NewComponent<IInboxEntryLog>();
            // Only MessageId is copied across, so the log is found by that key alone.
            entryLog.MessageId = MessageId;
            return entryLog.LoadByKey();
        }

        /// <summary>
        /// Overrides Load() to use the USER mapping scope for InboxEntry's loading iframework mappings. This is done so that from a client UI
        /// perspective, this property displays 'value names' e.g. "insert", "update" where as a UI user wants to see this, the default UI mapping 
        /// scope displays values as defaulted to on the mappings table e.g. 10,20, etc.
        /// 
        /// Given we know user wants to see as well as understand values better through mappings, we use the USER scope which will by default locale 
        /// language context.
        /// </summary>
        public override Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, MappingScope scope)
        {
            // The caller's scope argument is ignored and USER is always passed. Stored codes such
            // as 10 or 20 therefore come back as their mapped value names in the user's locale.
            return base.Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.USER);
        }
    }
}
