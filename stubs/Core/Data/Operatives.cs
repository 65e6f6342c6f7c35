// Stand-in for the suite's platform (host): the query operatives components are loaded by.
using System;
using System.Collections.Generic;

namespace Welririx.Core.Data
{
    public enum ComparisonOperator
    {
        Equals,
        Equal = Equals,
        NotEquals,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Like,
        InList,
        IsNull,
        Null = IsNull,
        IsNotNull
    }

    public enum Concatinator
    {
        And,
        Or
    }

    public enum OrderByDirection
    {
        Ascending,
        Descending
    }

    /// <summary>One condition, ordering or nest of a query.</summary>
    public interface IDOperative
    {
        /// <summary>How this operative joins the one after it.</summary>
        Concatinator Concatinator { get; }
    }

    /// <summary>
    /// A condition or ordering on a common ID "Entity.Property.Path" of a product family.
    /// </summary>
    public class IDOperativeByCommonID : IDOperative
    {
        public IDOperativeByCommonID(string productFamily, string commonId, ComparisonOperator comparison, object value)
        {
            ProductFamily = productFamily;
            CommonID = commonId;
            Comparison = comparison;
            Value = value;
        }

        public IDOperativeByCommonID(string productFamily, string commonId, ComparisonOperator comparison)
            : this(productFamily, commonId, comparison, null)
        {
        }

        /// <summary>Names the table (product family and common ID) a query selects from.</summary>
        public IDOperativeByCommonID(string productFamily, string commonId)
            : this(productFamily, commonId, ComparisonOperator.Equals, null)
        {
            IsSelect = true;
        }

        public IDOperativeByCommonID(string productFamily, string commonId, OrderByDirection direction)
            : this(productFamily, commonId, ComparisonOperator.Equals, null)
        {
            Direction = direction;
            IsOrderBy = true;
        }

        public string ProductFamily { get; }
        public string CommonID { get; }
        public ComparisonOperator Comparison { get; }
        public object Value { get; }
        public OrderByDirection Direction { get; }
        public bool IsOrderBy { get; }
        public bool IsSelect { get; }
        public Concatinator Concatinator { get; set; }
    }

    /// <summary>
    /// A group of operatives joined among themselves by <see cref="Inner"/>, and to the operative
    /// after the group by <see cref="Concatinator"/>.
    /// </summary>
    public class IDOpNestCollection : IDOperative
    {
        public IDOpNestCollection(DBOperativeCollection operatives, Concatinator inner, Concatinator outer)
        {
            Operatives = operatives;
            Inner = inner;
            Concatinator = outer;
        }

        public DBOperativeCollection Operatives { get; }
        public Concatinator Inner { get; }
        public Concatinator Concatinator { get; }
    }

    /// <summary>A condition on a property of the component a search is built for.</summary>
    public class SearchField
    {
        public SearchField(string property, ComparisonOperator comparison, string value)
        {
            Property = property;
            Comparison = comparison;
            Value = value;
        }

        public string Property { get; }
        public ComparisonOperator Comparison { get; }
        public string Value { get; }
    }

    public class SearchFieldCollection : List<SearchField>
    {
        /// <summary>The conditions as operatives on the component's table, joined by And.</summary>
        public DBOperativeCollection Build(Business.IComponent component)
        {
            var operatives = new DBOperativeCollection();
            foreach (var field in this)
                operatives.Add(new IDOperativeByCommonID(component.TablesProductFamily, component.ComponentName + "." + field.Property, field.Comparison, field.Value));
            return operatives;
        }
    }

    public class DBOperativeCollection : List<IDOperative>
    {
        public void Add(IDOperative[] operatives)
        {
            AddRange(operatives);
        }
    }
}
