// Stand-in for the suite's platform (host): the schema descriptions the generated components carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welririx.Core.Data
{
    public enum TableType
    {
        Table,
        t_Reg_Table,
        InfoTable,
        Master,
        Child,
        Normal,
        Principal,
        Transaction,
        UserTable
    }

    /// <summary>The processing state of a component.</summary>
    public enum ComponentProcessStatus
    {
        New,
        NewlyAdded,
        Existing,
        Insert,
        InsertProcess,
        SpecialInsert,
        Delete,
        CORComponentPseudo
    }

    /// <summary>A key column of a table.</summary>
    public class DBRef
    {
        public DBRef(string table, string column)
        {
            Table = table;
            Column = column;
        }

        public string Table { get; }
        public string Column { get; }
    }

    /// <summary>How a child table points at its parent: the child column holds the parent column's value.</summary>
    public class DBParentLinkage
    {
        public DBParentLinkage(string childColumn, string parentColumn, string parentTable)
        {
            ChildColumn = childColumn;
            ParentColumn = parentColumn;
            ParentTable = parentTable;
        }

        public string ChildColumn { get; }
        public string ParentColumn { get; }
        public string ParentTable { get; }
    }

    public class SchemaColumn
    {
        public string Name { get; set; }
        public string CommonID { get; set; }
        public string DataType { get; set; }
        public SchemaTable ParentObject { get; set; }
        public short Length { get; set; }
        public short UseSearchOrder { get; set; }
        public short ShowSearchOrder { get; set; }
        public string DefaultValue { get; set; }
        public bool HasCheckConstraint { get; set; }
        public string Key { get; set; }
        public string RefTable { get; set; }
        public string FKey { get; set; }
        public string FKeyAsCommonID { get; set; }
        public string FKeyColName { get; set; }

        public bool IsPrimary
        {
            get { return Key == "PRIMARY"; }
        }

        /// <summary>G is a long, I an int, D a decimal, V and N text, T a date.</summary>
        public bool IsLong
        {
            get { return DataType == "G"; }
        }

        public bool IsInteger
        {
            get { return DataType == "I"; }
        }

        public bool IsDecimal
        {
            get { return DataType == "D"; }
        }

        public bool IsString
        {
            get { return DataType == "V" || DataType == "N"; }
        }
    }

    /// <summary>The columns of a table, in the order they were added, found by name.</summary>
    public class SchemaColumnCollection : IEnumerable<SchemaColumn>
    {
        private readonly Dictionary<string, SchemaColumn> _byName = new Dictionary<string, SchemaColumn>(StringComparer.OrdinalIgnoreCase);
        private readonly List<SchemaColumn> _columns = new List<SchemaColumn>();

        public void Add(string name, SchemaColumn column)
        {
            _byName.Add(name, column);
            _columns.Add(column);
        }

        public SchemaColumn GetByName(string name)
        {
            SchemaColumn column;
            return name != null && _byName.TryGetValue(name, out column) ? column : null;
        }

        public IEnumerator<SchemaColumn> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public SchemaColumn GetByCommonID(string commonId)
        {
            return _columns.FirstOrDefault(x => string.Equals(x.CommonID, commonId, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class SchemaTable
    {
        public SchemaTable()
        {
            Columns = new SchemaColumnCollection();
            PrimaryKeyColl = new List<string>();
        }

        public string Name { get; set; }
        public string Owner { get; set; }
        public string CommonID { get; set; }
        public string ProductFamily { get; set; }
        public bool HasNullRec { get; set; }
        public string Moniker { get; set; }
        public TableType TableType { get; set; }
        public SchemaColumnCollection Columns { get; private set; }
        public List<string> PrimaryKeyColl { get; private set; }
    }

    /// <summary>A foreign key relationship between two tables.</summary>
    public class CRelation
    {
        public string Name { get; set; }
        public string FromProdFamAndTable { get; set; }
        public string FromKey { get; set; }
        public string ToProdFamAndTable { get; set; }
        public string ToKey { get; set; }
        public string CommonID { get; set; }
    }

    public class RelationPool : Dictionary<string, CRelation>
    {
    }
}
