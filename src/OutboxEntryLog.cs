/*
 * Stores one outbox entry log record. Add and Update save its Xml component first, then its
 * ProcessingResult component, then its own row. Delete calls only the base delete. Each of these
 * runs inside a named transaction savepoint: it is committed when every step succeeds, and rolled
 * back when a step fails or throws. Header values are read through OutboxHeaderLogs. Ignore stamps
 * the time and user and then goes through Update, so it uses the same transactional path.
 */
using System;
using Welririx.Core.Data;
using Welririx.Core;
using Welririx.Core.Business;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace Welririx.Core.Messaging
{
	[Serializable()]
	public class OutboxEntryLog : OutboxEntryLogBase, IOutboxEntryLog
	{
        /// <summary>
        /// Each persistence method begins, commits and rolls back under its own one of these
        /// savepoint names.
        /// </summary>
        private const string AddSavePoint = "A_849105461042230_11";
        private const string DeleteSavePoint = "D_849105461042230_11";
        private const string UpdateSavePoint = "U_849105461042230_11";

		public OutboxEntryLog()
            : base()
        {
		}
		public OutboxEntryLog(SerializationInfo info, StreamingContext context)
			: base(info,context)
		{
		}

        public HeaderProperties HeaderProperties 
        {
            // Computed again on every read, and HeaderMessageId reads it each time.
            get { return OutboxHeaderLogs.GetProperties(this); }
        }

        public string HeaderMessageId
        {
            get { return HeaderProperties.MessageId; }
        }

		public override Result Add()
		{
			Result oRes = Result.Success;
            // Replaces the initial Success, so if the transaction cannot begin, the method returns
            // that failure without touching any data.
            oRes = BeginTransaction(AddSavePoint);

			if(oRes.IsSuccess)
			{
				try
				{
					this.ProcessCollectionsRecursively = true; 
					// Each step runs only if the accumulated result is still a success. A failure
					// saving Xml therefore skips ProcessingResult and the base insert, and the
					// record's own row is always written last.
					oRes += (this.Xml as IComponent).AddOrUpdate();
					if (oRes.IsSuccess)
						oRes += (this.ProcessingResult as IComponent).AddOrUpdate();
					if(oRes.IsSuccess)
						oRes += base.AddInternal();
					// On success the commit result replaces the accumulated one. On failure the
					// rollback result is appended to the errors already collected.
					if(oRes.IsSuccess)
                        oRes = CommitTransaction(AddSavePoint);
					else
                        oRes = oRes.Add(RollBackTransaction(AddSavePoint));
				}
				catch(Exception ooExcpt)
				{
                    // Any exception rolls back and adds error 2031. Update uses 2032 and Delete
                    // uses 2033 for the same case.
                    oRes = oRes.Add(RollBackTransaction(AddSavePoint));
					oRes = oRes.Add(new Result(2031, ResultSeverity.Error, ooExcpt));
				}
			}
			return oRes;
		}
		
		public override Result Delete()
		{
			Result oRes = Result.Success;
            oRes = BeginTransaction(DeleteSavePoint);
			
			if(oRes.IsSuccess)
			{
				try
				{
					this.ProcessCollectionsRecursively = true; 
					oRes = base.DeleteInternal();
					if(oRes.IsSuccess)
						oRes = CommitTransaction(DeleteSavePoint);
					else
						oRes = oRes.Add(RollBackTransaction(DeleteSavePoint));
				}
				catch(Exception ooExcpt)
				{
                    oRes = oRes.Add(RollBackTransaction(DeleteSavePoint));
					oRes = oRes.Add(new Result(2033, ResultSeverity.Error, ooExcpt));
				}
			}
			return oRes;
		}
		
		public override Result Update()
		{
			Result oRes = Result.Success;
            oRes = BeginTransaction(UpdateSavePoint);

			if(oRes.IsSuccess)
			{
				try
				{
					this.ProcessCollectionsRecursively = true;
					oRes += (this.Xml as IComponent).AddOrUpdate();
					if (oRes.IsSuccess)
						oRes += (this.ProcessingResult as IComponent).AddOrUpdate();
					if(oRes.IsSuccess)
						oRes += base.UpdateInternal();
					if(oRes.IsSuccess)
                        oRes = CommitTransaction(UpdateSavePoint);
					else
                        oRes = oRes.Add(RollBackTransaction(UpdateSavePoint));
				}
				catch(Exception ooExcpt)
				{
                    oRes = oRes.Add(RollBackTransaction(UpdateSavePoint));
					oRes = oRes.Add(new Result(2032, ResultSeverity.Error, ooExcpt));
				}
			}
			return oRes;
		}
        
        public Result DeleteAssociatedEntry()
        {
            IOutboxEntry oOutboxEntry = ServerApplication.NewComponent<IOutboxEntry>();
            // Only MessageId is set on a new entry component before deleting it.
            oOutboxEntry.MessageId = MessageId;

            return oOutboxEntry.Delete();
        }

        public Result Ignore()
        {
            // Uses local time. The result of Update, including any rollback, is what the caller
            // gets.
            IgnoredDate = DateTime.Now;
            IgnoredBy = UserInfo.UserName;

            return this.Update();
        }

        public Result LoadByMessageId(string messageId)
        {
            DBOperativeCollection oColl = new DBOperativeCollection();
            // Filters on the header logs: the key must equal "MessageId" and the value must equal
            // the given messageId.
            oColl.Add(new IDOperativeByCommonID("Core.Messaging", "OutboxEntryLog.OutboxHeaderLogs.HeaderKey",
                                                ComparisonOperator.Equal, "MessageId"));
            oColl.Add(new IDOperativeByCommonID("Core.Messaging", "OutboxEntryLog.OutboxHeaderLogs.HeaderValue",
                                                ComparisonOperator.Equal, messageId));

            return Load(oColl: oColl);
        }
	}
}
