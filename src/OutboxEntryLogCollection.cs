/*
 * Holds a set of outbox entry logs. It loads members either by status or by a filter for failed
 * entries that have not been ignored, and it can mark the loaded members as ignored. Each query
 * builds DBOperativeCollection conditions addressed by common IDs and passes them to Load.
 * IgnoreOutboxEntryLogs acts on whatever was loaded before it is called.
 */
using System;
using Welririx.Core.Data;
using Welririx.Core;
using System.CodeDom.Compiler;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Welririx.Core.Messaging
{
	[Serializable()]
	public class OutboxEntryLogCollection : OutboxEntryLogCollectionBase, IOutboxEntryLogCollection
	{
		public OutboxEntryLogCollection()
			: base()
		{
		}

		public OutboxEntryLogCollection(SerializationInfo info, StreamingContext context)
			: base(info,context)
		{
		}
		
		public Result LoadOutboxEntryLogForStatus(OutboundMessageStatus status)
		{
			DBOperativeCollection oWhereColl = new DBOperativeCollection();
			oWhereColl.Add(new IDOperativeByCommonID("Core.Messaging","OutboxEntryLog.Status", Welririx.Core.Data.ComparisonOperator.Equal, status));
			Result oRes = this.Load(oColl:oWhereColl);

			return oRes;
		}

        public Result LoadFailedUnIgnoredOutboxLogEntries()
        {
            DBOperativeCollection oWhereColl = new DBOperativeCollection();
            DBOperativeCollection oSubWhereColl = new DBOperativeCollection();
            DBOperativeCollection oOrderByColl = new DBOperativeCollection();
            
            oSubWhereColl.Add(new IDOperativeByCommonID("Core.Messaging","OutboxEntryLog.IgnoredDate", Welririx.Core.Data.ComparisonOperator.IsNull, "null"));
        
            oSubWhereColl.Add(new IDOperativeByCommonID("Core.Messaging","OutboxEntryLog.IgnoredDate",
                Welririx.Core.Data.ComparisonOperator.LessThanOrEqual, UserInfo.UsersDefaultProvider.GetMinDateTime()));

            oWhereColl.Add(new IDOpNestCollection(oSubWhereColl, Concatinator.Or, Concatinator.And));

            // Status must be one of the four listed failure or waiting states.
            oWhereColl.Add(new IDOperativeByCommonID("Core.Messaging","OutboxEntryLog.Status", Welririx.Core.Data.ComparisonOperator.InList,
                new[] {OutboundMessageStatus.Failed, OutboundMessageStatus.FinallyFailed, 
                        OutboundMessageStatus.WcfServiceBusy, OutboundMessageStatus.WaitingForWcfService}));

            // Results come back oldest first by CreatedDateTime.
            oOrderByColl.Add(new IDOperativeByCommonID("Core.Messaging", "OutboxEntryLog.CreatedDateTime", OrderByDirection.Ascending));

            return Load(oOrderByColl:oOrderByColl, oWhereColl:oWhereColl);
        }

        public Result IgnoreOutboxEntryLogs()
        {
            Result oRes = Result.Success;
            
            Logging.Logger.Log.InfoFormat("Ignoring {0} outbox log entries", GetTotalCount());

            // Each member runs Ignore, which updates it in its own transaction.
            foreach (IOutboxEntryLog oOutboxLogEntry in this)
            {
                oOutboxLogEntry.Ignore();
            }

            return oRes;
        }
	}
}
