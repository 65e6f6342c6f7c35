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

        /// <summary>"G" marks a generated (identity) key.</summary>
        public bool IsIdentity
        {
            get { return DataType == "G"; }
        }
    }

    public class SchemaColumnCollection : Dictionary<string, SchemaColumn>
    {
        public SchemaColumnCollection() : base(StringComparer.OrdinalIgnoreCase)
        {
        }

        public SchemaColumn GetByName(string name)
        {
            SchemaColumn column;
            return name != null && TryGetValue(name, out column) ? column : null;
        }

        public SchemaColumn GetByCommonID(string commonId)
        {
            return Values.FirstOrDefault(x => string.Equals(x.CommonID, commonId, StringComparison.OrdinalIgnoreCase));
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
