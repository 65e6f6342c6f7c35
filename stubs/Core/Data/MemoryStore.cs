// Stand-in for the suite's platform (host): the database, held in memory. One table a table
// name; a row is a copy of a component's data. Named transactions nest and roll back for real.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
    public static class MemoryStore
    {
        private static readonly object Sync = new object();
        private static Dictionary<string, List<IComponentData>> _tables = NewTables();
        private static Dictionary<string, long> _sequences = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
        private static readonly List<Savepoint> Savepoints = new List<Savepoint>();

        private class Savepoint
        {
            public string Name;
            public Dictionary<string, List<IComponentData>> Tables;
            public Dictionary<string, long> Sequences;
        }

        private static Dictionary<string, List<IComponentData>> NewTables()
        {
            return new Dictionary<string, List<IComponentData>>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The names of the tables that hold rows.</summary>
        public static string[] TableNames
        {
            get
            {
                lock (Sync)
                    return _tables.Where(t => t.Value.Count > 0).Select(t => t.Key).OrderBy(t => t).ToArray();
            }
        }

        /// <summary>Copies of the rows of a table, in the order they were added.</summary>
        public static IComponentData[] Rows(string table)
        {
            lock (Sync)
                return Table(table).Select(r => r.Clone()).ToArray();
        }

        /// <summary>Removes every row, sequence and open transaction.</summary>
        public static void Clear()
        {
            lock (Sync)
            {
                _tables = NewTables();
                _sequences = new Dictionary<string, long>(StringComparer.OrdinalIgnoreCase);
                Savepoints.Clear();
            }
        }

        internal static string TableName(string name)
        {
            // "SCHEMA.Table" as written in SQL names the table "Table".
            var dot = name.LastIndexOf('.');
            return dot >= 0 ? name.Substring(dot + 1) : name;
        }

        private static List<IComponentData> Table(string table)
        {
            List<IComponentData> rows;
            if (!_tables.TryGetValue(TableName(table), out rows))
            {
                rows = new List<IComponentData>();
                _tables.Add(TableName(table), rows);
            }
            return rows;
        }

        /// <summary>The next key of a table's identity column; tables with a null record start after it (1).</summary>
        internal static long NextKey(string table, bool hasNullRecord)
        {
            lock (Sync)
            {
                long last;
                if (!_sequences.TryGetValue(TableName(table), out last))
                    last = hasNullRecord ? 1 : 0;
                _sequences[TableName(table)] = ++last;
                return last;
            }
        }

        internal static void Insert(string table, IComponentData row)
        {
            lock (Sync)
                Table(table).Add(row.Clone());
        }

        /// <summary>Replaces the rows whose key columns equal the given row's; answers how many.</summary>
        internal static int Update(string table, string[] keys, IComponentData row)
        {
            lock (Sync)
            {
                var rows = Table(table);
                var count = 0;
                for (var i = 0; i < rows.Count; i++)
                {
                    if (SameKey(rows[i], row, keys))
                    {
                        rows[i] = row.Clone();
                        count++;
                    }
                }
                return count;
            }
        }

        internal static int Delete(string table, string[] keys, IComponentData row)
        {
            lock (Sync)
                return Table(table).RemoveAll(r => SameKey(r, row, keys));
        }

        /// <summary>A copy of the row whose key columns equal the given row's, or null.</summary>
        internal static IComponentData Find(string table, string[] keys, IComponentData row)
        {
            lock (Sync)
            {
                var found = Table(table).FirstOrDefault(r => SameKey(r, row, keys));
                return found == null ? null : found.Clone();
            }
        }

        /// <summary>Copies of the rows a filter accepts.</summary>
        internal static IComponentData[] Select(string table, Func<IComponentData, bool> filter)
        {
            IComponentData[] rows;
            lock (Sync)
                rows = Table(table).Select(r => r.Clone()).ToArray();
            return rows.Where(filter).ToArray();
        }

        /// <summary>Changes the rows a filter accepts and answers how many.</summary>
        internal static int Change(string table, Func<IComponentData, bool> filter, Action<IComponentData> change)
        {
            lock (Sync)
            {
                var rows = Table(table).Where(filter).ToArray();
                foreach (var row in rows)
                    change(row);
                return rows.Length;
            }
        }

        internal static int Remove(string table, Func<IComponentData, bool> filter)
        {
            lock (Sync)
                return Table(table).RemoveAll(r => filter(r));
        }

        private static bool SameKey(IComponentData left, IComponentData right, string[] keys)
        {
            return keys.Length > 0 && keys.All(k => Equals(left.GetValue(k), right.GetValue(k)));
        }

        internal static Result BeginTransaction(string name)
        {
            lock (Sync)
            {
                Savepoints.Add(new Savepoint
                {
                    Name = name,
                    Tables = _tables.ToDictionary(t => t.Key, t => t.Value.Select(r => r.Clone()).ToList(), StringComparer.OrdinalIgnoreCase),
                    Sequences = new Dictionary<string, long>(_sequences, StringComparer.OrdinalIgnoreCase)
                });
                return Result.Success;
            }
        }

        internal static Result CommitTransaction(string name)
        {
            lock (Sync)
            {
                var index = Savepoints.FindLastIndex(s => s.Name == name);
                if (index < 0)
                    return new Result("DataServices", 2040, ResultSeverity.Error, "No open transaction named '" + name + "'.");
                Savepoints.RemoveRange(index, Savepoints.Count - index);
                return Result.Success;
            }
        }

        internal static Result RollBackTransaction(string name)
        {
            lock (Sync)
            {
                var index = Savepoints.FindLastIndex(s => s.Name == name);
                if (index < 0)
                    return new Result("DataServices", 2041, ResultSeverity.Error, "No open transaction named '" + name + "'.");
                _tables = Savepoints[index].Tables;
                _sequences = Savepoints[index].Sequences;
                Savepoints.RemoveRange(index, Savepoints.Count - index);
                return Result.Success;
            }
        }
    }
}
