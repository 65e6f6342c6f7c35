/*
 * Static data-access helpers for messaging. They load inbox entries and outbox queue entries to
 * process, optionally filtered, save outbox entries to the export tables or the queue, and
 * resubmit or reprocess messages through stored procedures. Every save runs through
 * WrapInTransaction, which opens a uniquely named transaction on the current user, commits when
 * the wrapped code returns and rolls back when it throws. SaveToExportFromQueue calls
 * SaveToExport, so that transaction opens inside the outer one. Two helpers turn type pairs or
 * monikers into nested query operatives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.AccessControl;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.Messaging;
using Welririx.Core.Security;

namespace Welririx.Core.Messaging.Resources
{
    public sealed class MessageDataAccess
    {
        #region Import

        public static IInboxEntryLogCollection GetImportEntries()
        {
            return GetImportEntries(null);
        }

        public static IInboxEntryLogCollection GetImportEntries(KeyValuePair<string, string>[] enabledTypes)
        {
            var entries = ServerApplication.NewComponent<IInboxEntryLogCollection>();
            Result result;

            // A null or empty array loads every entry to process; otherwise only entries matching
            // the given key/value type pairs are loaded.
            if (enabledTypes == null || enabledTypes.Length == 0)
            {
                result = entries.LoadEntriesToProcess();
            }
            else
            {
                result = entries.LoadEntriesToProcessForType(enabledTypes);
            }

            result.Assert();
            return entries;
        }

        #endregion

        #region Export

        public static IOutboxEntryQueueCollection GetExportQueueEntries()
        {
            return GetExportQueueEntries(null);
        }

        public static IOutboxEntryQueueCollection GetExportQueueEntries(string[] monikers)
        {
            var entries = ServerApplication.NewComponent<IOutboxEntryQueueCollection>();
            Result result;

            // This has the same shape as GetImportEntries: null or empty monikers load all queued
            // entries, otherwise only those for the listed monikers.
            if (monikers == null || monikers.Length == 0)
            {
                result = entries.LoadQueuedEntriesToProcess();
            }
            else
            {
                result = entries.LoadQueuedEntriesToProcessForMoniker(monikers);
            }

            result.Assert();
            return entries;
        }

        public static void SaveToExportFromQueue(IOutboxEntry outboxEntry, IOutboxEntryQueue queue, IOutboxEntryLog entryLog)
        {
            // SaveToExport opens its own named transaction inside this one, and WrapInTransaction
            // rethrows. An exception there therefore skips the queue delete and also rolls this
            // outer transaction back.
            WrapInTransaction(() =>
            {
                var result = Result.Success;

                SaveToExport(outboxEntry, entryLog);

                // result is not reassigned before this check, so the delete runs whenever
                // SaveToExport returns without throwing.
                if (result.IsSuccess)
                {
                    result += queue.Delete();
                }

                result.Assert();
            }, "Failed to save the export message from the queue");
        }

        public static void SaveToExport(IOutboxEntry entry, IOutboxEntryLog entryLog)
        {
            WrapInTransaction(() =>
            {
                // The entry is added first, and the log and each of its header logs are then
                // stamped with the entry's MessageId.
                entry.Add().Assert();
                DisableBatchFlags(entryLog);

                entryLog.MessageId = entry.MessageId;
                entryLog.Xml.MessageData = entry.Xml;

                // Cast is lazy, so the outbox headers are enumerated afresh for every header log
                // in the loop below.
                var headers = entry.OutboxHeaders.Cast<IOutboxHeader>();

                foreach (IOutboxHeaderLog header in entryLog.OutboxHeaderLogs)
                {
                    header.OutboxId = entry.MessageId;

                    // Header logs are matched to outbox headers by HeaderKey. With duplicate keys
                    // the first match wins, and a header log with no match keeps its current
                    // HeaderId.
                    var exists = headers.FirstOrDefault(x => x.HeaderKey == header.HeaderKey);

                    if (exists != null)
                    {
                        header.HeaderId = exists.HeaderId;
                    }
                }

                entryLog.Update().Assert();
            }, "Failed to save the export message");
        }

        public static void SaveToQueue(IOutboxEntryQueue queue, IOutboxEntryLog log)
        {
            WrapInTransaction(() =>
            {
                var result = Result.Success;

                // The log is added before the queue row is linked to it. If that add fails, the
                // queue row is never added and the combined result fails the assert.
                result += log.Add();

                if (result.IsSuccess)
                {
                    queue.OutboxEntryLog = log;
                    result += queue.Add();
                }

                result.Assert();
            }, "Failed to save messages to the export queue");
        }

        #endregion

        #region Enqueue, Retry, Requeue, Re-engue

        public static int ReSubmit(IOutboxEntryLog entry)
        {
            // The stored procedure does the resubmission, keyed by the log key and recording the
            // user's name. The count from ExecSqlNonSelect is returned once its result has been
            // asserted.
            var stmt = new DBStmtAndAll("CORE_MESSAGING.usp_ReSubmitMessage")
            {
                StatementType = DBStatementType.StoredProcedure,
                Parameters =
                {
                    new DBParameter("@MessageId", entry.OutboxEntryLogKey) {Destination = DBParameter.ParameterDestination.Value},
                    new DBParameter("@ReSubmittedBy", entry.UserInfo.UserName) {Destination = DBParameter.ParameterDestination.Value}
                }
            };

            int num;
            var result = DataServices.ExecSqlNonSelect(entry.UserInfo.UsersDefaultProvider, stmt, out num);
            result.Assert();
            return num;
        }

        /// <summary>
        /// This mirrors ReSubmit for inbox logs, calling the reprocess procedure on the entry
        /// user's default provider.
        /// </summary>
        public static int ReProcess(IInboxEntryLog entry)
        {
            var stmt = new DBStmtAndAll("CORE_MESSAGING.usp_ReProcessMessage")
            {
                StatementType = DBStatementType.StoredProcedure,
                Parameters =
                {
                    new DBParameter("@MessageId", entry.InboxEntryLogKey) {Destination = DBParameter.ParameterDestination.Value},
                    new DBParameter("@ReProcessedBy", entry.UserInfo.UserName) {Destination = DBParameter.ParameterDestination.Value}
                }
            };

            int num;
            var result = DataServices.ExecSqlNonSelect(entry.UserInfo.UsersDefaultProvider, stmt, out num);
            result.Assert();
            return num;
        }

        #endregion

        #region Private

        static void DisableBatchFlags(IComponent comp)
        {
            // The three flags are OR-ed in, so any flags already set on the component stay set.
            comp.BatchFlags |= ComponentBatchFlags.FlagScheduledUserEvents
                               | ComponentBatchFlags.FlagImmediateUserEvents
                               | ComponentBatchFlags.FlagImmediateAdminEvents;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// This is used to wrap a code block in a named transaction.
        /// </summary>
        public static void WrapInTransaction(Action method)
        {
            WrapInTransaction(method, null);
        }

        /// <summary>
        /// This is used to wrap a code block in a named transaction.
        /// </summary>
        public static void WrapInTransaction(Action method, string failureMessage)
        {
            // A 32-character GUID in N format is cut to 22 characters, which gives each call,
            // nested ones included, its own transaction name.
            var transactionName = Guid.NewGuid().ToString("N").Substring(0, 22);
            var user = UserSecurityService.CurrentUser;
            Result result = user.BeginTransaction(transactionName);
            result.Assert();

            try
            {
                method();
                result = user.CommitTransaction(transactionName);
            }
            catch (Exception ex)
            {
                // If the rollback itself fails, the original exception is wrapped in a
                // ResultException carrying failureMessage, which is null when the one-argument
                // overload was used. Otherwise the original exception is rethrown unchanged.
                result = user.RollBackTransaction(transactionName);
                if (result.HasFailed)
                    throw new ResultException(new Result(-1L, ResultSeverity.Error, failureMessage, ex));
                throw; //The throw keeps the stack trace!
            }

            // The commit result is asserted after the try block, so a failed commit is reported
            // without any rollback attempt.
            result.Assert();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Each pair is read as a noun (Key) and a verb (Value). Only pairs with both parts
        /// non-blank add a nested group testing InboxEntryLog.Noun and InboxEntryLog.Verb. All such
        /// groups go into one outer nest, and the method returns null when no pair qualifies.
        /// enabledTypes must not be null, or the loop throws.
        /// </summary>
        internal static IDOperative[] CreateEnabledNounFilterOperatives(KeyValuePair<string, string>[] enabledTypes)
        {
            DBOperativeCollection opsGroup = new DBOperativeCollection();

            foreach (var enabledType in enabledTypes)
            {
                // For example, {("Order", "Create"), ("", "Update")} yields one group for
                // Order/Create, and the second pair is skipped.
                if (!String.IsNullOrWhiteSpace(enabledType.Key) &&
                    !String.IsNullOrWhiteSpace(enabledType.Value))
                {
                    var opsNoun = new DBOperativeCollection();

                    if (!String.IsNullOrWhiteSpace(enabledType.Key))
                    {
                        opsNoun.Add(new IDOperativeByCommonID(
                                        "CORE.MESSAGING",
                                        "InboxEntryLog.Noun",
                                        ComparisonOperator.Equals,
                                        enabledType.Key));
                    }

                    if (!String.IsNullOrWhiteSpace(enabledType.Value))
                    {
                        opsNoun.Add(new IDOperativeByCommonID(
                                        "CORE.MESSAGING",
                                        "InboxEntryLog.Verb",
                                        ComparisonOperator.Equals,
                                        enabledType.Value));
                    }

                    var opsNounNest = new IDOpNestCollection(opsNoun, Concatinator.And, Concatinator.Or);
                    opsGroup.Add(opsNounNest);
                }
            }

            if (opsGroup.Count > 0)
            {
                var opDocTypes = new IDOpNestCollection(opsGroup, Concatinator.Or, Concatinator.And);
                return new IDOperative[] { opDocTypes };
            }

            return null;
        }

        /// <summary>
        /// Each non-blank moniker adds an equality test on OutboxEntryQueue.Moniker. All the tests
        /// share one nest, which is returned as a one-element array, or null when no moniker is
        /// non-blank. A null array makes the loop throw.
        /// </summary>
        internal static IDOperative[] CreateEnabledMonikerFilterOperatives(string[] enabledMonikers)
        {
            var ops = new List<IDOperative>();
            var opsMonikers = new DBOperativeCollection();

            foreach (var enabledMoniker in enabledMonikers)
            {
                if (!String.IsNullOrWhiteSpace(enabledMoniker))
                {
                    opsMonikers.Add(new IDOperativeByCommonID(
                                        "CORE.MESSAGING",
                                        "OutboxEntryQueue.Moniker",
                                        ComparisonOperator.Equals,
                                        enabledMoniker));
                }
            }

            if (opsMonikers.Count > 0)
            {
                var opsMonikerNest = new IDOpNestCollection(opsMonikers, Concatinator.Or, Concatinator.And);
                ops.Add(opsMonikerNest);
                return ops.ToArray();
            }

            return null;
        }

        #endregion
    }
}
