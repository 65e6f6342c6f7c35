using System;
using System.Data;
using System.Runtime.Serialization;
using System.Text;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
namespace Welririx.Core.Messaging {
    /// <summary>
    /// Defines the 'Messages' that are to be sent to an external system.
    /// These messages are not sent immediately when the application is run, 
    /// instead they are stored in the Outbox therefore they are not lost if the person doing the update has requested a rollback.  
    /// Later a separate process will pick these messages up and send them to  the target system.
    /// </summary>
    [Serializable]
    public class OutboxEntry : OutboxEntryBase, IOutboxEntry {
        #region SavePointNames
        /// <summary>
        /// These savepoint names are passed to the transaction calls, and each operation must begin
        /// and end with the same name.
        /// </summary>
        const string AddSavePoint = "A_849101801245361_11";
        const string DeleteSavePoint = "D_849101801245361_11";
        const string UpdateSavePoint = "U_849101801245361_11";
        #endregion

        /// <summary>
        /// No-args constructor.
        /// </summary>
        public OutboxEntry() {
        }
        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info">Serialization data</param>
        /// <param name="context">Serialization context</param>
        public OutboxEntry(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Gets the command line headers held in this entry.
        /// </summary>
        public HeaderProperties HeaderProperties {
            get {
                // A failed load of the entry log is ignored here, so the headers are read from
                // whatever state the log was left in.
                GetAssociatedEntryLog(out var entryLog);
                return OutboxHeaders.GetProperties(entryLog);
            }
        }

        /// <summary>
        /// Gets an indication of whether this business-object is read-only or browsable; not available for updates.
        /// </summary>
        /// <remarks>This component should not be used for Only selects and could never be updated directly.  
        /// Once the outbox entry has been inserted it should never be changed, it is essentially a queue.</remarks>
        public override bool IsReadOnly => true;

        /// <summary>
        /// Adds this Outbox entry to the Durable Message log (i.e. sends it).
        /// </summary>
        public override Result Add() {
            var addEntry = UserInfo.UsersDefaultProvider.SqlBuilder.CreateInsertBuilder<IOutboxEntry>()
                .SetValueFor("C_MESSAGE_PRIORITY", Priority)
                .SetValueFor("C_TENANT_ID", TenantId)
                .SetValueFor("C_WAS_PROCESSED", 0)
                .SetValueFor("C_XML", Encoding.UTF8.GetBytes(Xml), typeof(byte[]))
                .SetLiteralValueFor("C_CREATED_DATE_TIME", UserInfo.UsersDefaultProvider.Dialect.RenderCurrentDateFunction())
                .AssociateWith(this);

            // Once the insert has run, the generated key is converted to Int64 and stored in
            // MessageId on this entry.
            Action<object, object> messageBindDelegate = delegate (object entry, object key) { ((IOutboxEntry)entry).MessageId = Converter.ConvertToInt64(key); };
            addEntry.SetPkBindDelegate(messageBindDelegate);

            // The headers are added only after a successful insert, because they need the
            // MessageId that the key-bind delegate writes back.
            var result = addEntry.Execute(out _);
            if (result.IsSuccess) {
                foreach (IOutboxHeader header in OutboxHeaders) {
                    // Each header is pointed at this entry so that its foreign key picks up the
                    // new MessageId before the headers are saved.
                    header.OutboxEntry = this;  // set FK
                }
                result += OutboxHeaders.Add();
            }
            return result;
        }

        /// <summary>
        /// Deletes this Outbox entry.
        /// </summary>
        /// <returns>The success or failure <see cref="Result"/></returns>
        public override Result Delete() {
            var result = Result.Success;
            // Delete runs inside its own savepoint, so removing the headers and the entry either
            // both take effect or are both rolled back.
            result = BeginTransaction(DeleteSavePoint);
            if (result.IsSuccess) {
                try {
                    // Headers are deleted before the entry, which comes second, so no header is
                    // left pointing at a missing parent row.
                    result += OutboxHeaders.Delete(this);       // delete children first
                    if (result.IsSuccess) {
                        result += DataSrc.Delete(this, UserInfo.UserName);
                        if (result.IsSuccess) {
                            result += CommitTransaction(DeleteSavePoint);
                        } else {
                            result += RollBackTransaction(DeleteSavePoint);
                        }
                    } else {
                        result += RollBackTransaction(DeleteSavePoint);
                    }
                } catch (Exception exc) {
                    // Any exception rolls back to the savepoint and adds a system result carrying
                    // the exception, so the caller gets a failed Result rather than a thrown
                    // error.
                    result = result.Add(RollBackTransaction(DeleteSavePoint));
                    result = result.Add(new Result(2033, ResultSeverity.System, exc));
                }
            }
            return result;
        }

        /// <summary>
        /// This entity is read-only.  
        /// Once the outbox entry has been inserted it should never be changed, it is essentially a queue.
        /// </summary>
        /// <returns>This method should never get called.</returns>
        public override Result Update() {
            // Entries act as a queue and are never changed once inserted, so any update attempt
            // throws.
            throw new NotSupportedException("This operation is not supported for types of OutboxEntry");
        }

        /// <summary>
        /// Gets the Entry Log associated with this message.
        /// </summary>
        /// <param name="entryLog">The Entry Log associated with this message.</param>
        /// <returns>Result</returns>
        public Result GetAssociatedEntryLog(out IOutboxEntryLog entryLog) {
            entryLog = ServerApplication.NewComponent<IOutboxEntryLog>();
            entryLog.MessageId = MessageId;
            return entryLog.LoadByID();
        }

        /// <summary>
        /// This entity is browsable only.
        /// </summary>
        public override Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin,
            MappingScope scope) => base.Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.UsingDatabaseSchema);

    }
}
