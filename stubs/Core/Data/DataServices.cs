// Stand-in for the suite's platform (host): statements run against the in-memory store. It runs
// the two stored procedures the module calls, the plain "UPDATE t SET c = NULL | @p, ...
// WHERE c = @p" and "DELETE FROM t WHERE c = @p" statements it issues, and the two SELECTs of
// the inventory formatters (a transaction's lot serials, a part's next deleted marker); any other
// statement fails.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
    public enum DBStatementType
    {
        Text,
        StoredProcedure
    }

    public class DBParameter
    {
        public enum ParameterDestination
        {
            Value,
            Output
        }

        public DBParameter(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
        public ParameterDestination Destination { get; set; }
    }

    public class DBParameterCollection : List<DBParameter>
    {
        public object this[string name]
        {
            get
            {
                var parameter = this.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
                if (parameter == null)
                    throw new ArgumentException("Missing parameter " + name);
                return parameter.Value;
            }
        }
    }

    public class DBStmtAndAll
    {
        public DBStmtAndAll(string statement)
            : this(statement, new DBParameterCollection())
        {
        }

        public DBStmtAndAll(string statement, DBParameterCollection parameters)
        {
            Statement = statement;
            Parameters = parameters ?? new DBParameterCollection();
        }

        public string Statement { get; }
        public DBStatementType StatementType { get; set; }
        public DBParameterCollection Parameters { get; }
    }

    public static class DataServices
    {
        private const int ReadyToProcess = 1;
        private const int AwaitingTransmission = 3;

        private static readonly Regex UpdateWhere = new Regex(@"^\s*UPDATE\s+(?<table>[\w.]+)\s+SET\s+(?<sets>\w+\s*=\s*(NULL|@\w+)(\s*,\s*\w+\s*=\s*(NULL|@\w+))*)\s+WHERE\s+(?<column>\w+)\s*=\s*(?<param>@\w+)\s*$", RegexOptions.IgnoreCase);
        private const string LotSerials = "SELECT DISTINCT LOT.SERNO FROM INVENTORY.PRTLTTN LOTTRN, INVENTORY.PRTLOT LOT WHERE LOTTRN.STKLOTKEY = LOT.STKLOTKEY AND LOTTRN.TRNNO = @transactionNumber AND LOT.SERNO IS NOT NULL";
        private static readonly Regex NextDeleted = new Regex(@"^select max\(Deleted\)\+1 MaxDeleted from Inventory\.PRTCAT where PRTNO = '(?<part>([^']|'')*)'$", RegexOptions.IgnoreCase);
        private static readonly Regex DeleteWhere = new Regex(@"^\s*DELETE\s+FROM\s+(?<table>[\w.]+)\s+WHERE\s+(?<column>\w+)\s*=\s*(?<param>@\w+)\s*$", RegexOptions.IgnoreCase);

        /// <summary>Runs a statement that selects nothing; answers the rows it changed.</summary>
        public static Result ExecSqlNonSelect(CDBProvider provider, DBStmtAndAll statement, out int rowsAffected)
        {
            rowsAffected = 0;
            try
            {
                if (statement.StatementType == DBStatementType.StoredProcedure)
                    return RunProcedure(statement, out rowsAffected);
                var update = UpdateWhere.Match(statement.Statement);
                if (update.Success)
                {
                    var value = statement.Parameters[update.Groups["param"].Value];
                    var column = update.Groups["column"].Value;
                    var sets = update.Groups["sets"].Value.Split(',').Select(s => s.Split('=')).ToArray();
                    rowsAffected = MemoryStore.Change(update.Groups["table"].Value, r => Same(r.GetValue(column), value), r =>
                    {
                        foreach (var set in sets)
                        {
                            var source = set[1].Trim();
                            if (source.StartsWith("@"))
                                r.SetValue(set[0].Trim(), statement.Parameters[source]);
                            else
                                r.SetNullValue(set[0].Trim());
                        }
                    });
                    return Result.Success;
                }
                var delete = DeleteWhere.Match(statement.Statement);
                if (delete.Success)
                {
                    var value = statement.Parameters[delete.Groups["param"].Value];
                    var column = delete.Groups["column"].Value;
                    rowsAffected = MemoryStore.Remove(delete.Groups["table"].Value, r => Same(r.GetValue(column), value));
                    return Result.Success;
                }
            }
            catch (Exception ex)
            {
                return new Result("DataServices", 2043, ResultSeverity.Error, "The statement failed: " + statement.Statement, ex);
            }
            return new Result("DataServices", 2044, ResultSeverity.Error, "The statement is not supported: " + statement.Statement);
        }

        public static Result ExecSQLNonSelect(CDBProvider provider, string statement, DBParameterCollection parameters)
        {
            int rowsAffected;
            return ExecSqlNonSelect(provider, new DBStmtAndAll(statement, parameters), out rowsAffected);
        }

        /// <summary>
        /// Selects rows: the distinct serials of a transaction's lots (a lot row stands for its lot
        /// transaction), or one above a part number's highest deleted marker (NULL without rows).
        /// </summary>
        public static Result ExecSQL(CDBProvider provider, string statement, DBParameterCollection parameters, out System.Data.DataSet data)
        {
            data = new System.Data.DataSet();
            var table = data.Tables.Add();
            try
            {
                if (statement == LotSerials)
                {
                    var number = parameters["@transactionNumber"];
                    table.Columns.Add("SERNO", typeof(string));
                    foreach (var serial in MemoryStore.Select("PRTLOT", r => Same(r.GetValue("TRNNO"), number) && !NullDefault.IsEmpty(r.GetValue("SERNO"))).Select(r => r.GetValue("SERNO")).Distinct())
                        table.Rows.Add(serial);
                    return Result.Success;
                }
                var deleted = NextDeleted.Match(statement);
                if (deleted.Success)
                {
                    var part = deleted.Groups["part"].Value.Replace("''", "'");
                    var markers = MemoryStore.Select("PRTCAT", r => Same(r.GetValue("PRTNO"), part)).Select(r => Convert.ToInt32(r.GetValue("Deleted"))).ToArray();
                    table.Columns.Add("MaxDeleted", typeof(int));
                    table.Rows.Add(markers.Length == 0 ? (object)DBNull.Value : markers.Max() + 1);
                    return Result.Success;
                }
            }
            catch (Exception ex)
            {
                return new Result("DataServices", 2043, ResultSeverity.Error, "The statement failed: " + statement, ex);
            }
            return new Result("DataServices", 2044, ResultSeverity.Error, "The statement is not supported: " + statement);
        }

        /// <summary>
        /// Runs a function in a named transaction and checks its answer; a check or function that
        /// throws rolls the transaction back and the exception goes on. The store nests every
        /// transaction, so joining an open one needs nothing more.
        /// </summary>
        public static T WrapInTransaction<T>(Func<T> function, Action<T> check, bool joinOpenTransaction)
        {
            var name = "T_" + Guid.NewGuid().ToString("N");
            MemoryStore.BeginTransaction(name).Assert();
            try
            {
                var answer = function();
                check(answer);
                MemoryStore.CommitTransaction(name).Assert();
                return answer;
            }
            catch
            {
                MemoryStore.RollBackTransaction(name);
                throw;
            }
        }

        private static Result RunProcedure(DBStmtAndAll statement, out int rowsAffected)
        {
            var key = statement.Parameters["@MessageId"];
            switch (MemoryStore.TableName(statement.Statement).ToUpperInvariant())
            {
                case "USP_RESUBMITMESSAGE":
                    {
                        // The log goes back to awaiting transmission, which the export queue
                        // (for a queued component) or the transport picks up again.
                        var by = statement.Parameters["@ReSubmittedBy"];
                        rowsAffected = MemoryStore.Change("OUTBOXENTRYLOG", r => Same(r.GetValue("OUTBOXENTRYLOGKEY"), key), r =>
                        {
                            r.SetValue("STATUS", AwaitingTransmission);
                            r.SetValue("RESUBMITTEDBY", by);
                            r.SetValue("RESUBMITTEDDATE", DateTime.Now);
                        });
                        return Result.Success;
                    }
                case "USP_REPROCESSMESSAGE":
                    {
                        // The log goes back to ready to process, which the next import picks up.
                        var by = statement.Parameters["@ReProcessedBy"];
                        rowsAffected = MemoryStore.Change("INBOXENTRYLOG", r => Same(r.GetValue("INBOXENTRYLOGKEY"), key), r =>
                        {
                            r.SetValue("STATUS", ReadyToProcess);
                            r.SetValue("C_WAS_PROCESSED", 0);
                            r.SetValue("REPROCESSEDBY", by);
                            r.SetValue("REPROCESSEDDATE", DateTime.Now);
                        });
                        return Result.Success;
                    }
                default:
                    rowsAffected = 0;
                    return new Result("DataServices", 2045, ResultSeverity.Error, "Unknown stored procedure " + statement.Statement);
            }
        }

        private static bool Same(object stored, object value)
        {
            return stored != null && value != null && Convert.ToString(stored) == Convert.ToString(value);
        }
    }
}
