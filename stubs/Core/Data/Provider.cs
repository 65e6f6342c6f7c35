// Stand-in for the suite's platform (host): the database provider of a user, with the insert
// builder the module uses, working on the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core.Business;

namespace Welririx.Core.Data
{
    public class CDBProvider
    {
        public CDBProvider()
        {
            SqlBuilder = new SqlBuilder();
            Dialect = new SqlDialect();
        }

        public SqlBuilder SqlBuilder { get; }
        public SqlDialect Dialect { get; }

        /// <summary>The smallest date the database holds.</summary>
        public DateTime GetMinDateTime()
        {
            return new DateTime(1753, 1, 1);
        }
    }

    public class SqlDialect
    {
        public const string CurrentDateFunction = "GETDATE()";

        public string RenderCurrentDateFunction()
        {
            return CurrentDateFunction;
        }
    }

    public class SqlBuilder
    {
        /// <summary>An insert into the table of the class that implements T.</summary>
        public InsertBuilder<T> CreateInsertBuilder<T>() where T : class
        {
            return new InsertBuilder<T>();
        }
    }

    /// <summary>
    /// Collects rows of values, each closed by the component it is associated with, and inserts
    /// them into that component's table.
    /// </summary>
    public class InsertBuilder<T> where T : class
    {
        private readonly List<KeyValuePair<Dictionary<string, object>, object>> _rows = new List<KeyValuePair<Dictionary<string, object>, object>>();
        private Dictionary<string, object> _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private Action<object, object> _bindKey;

        public InsertBuilder<T> SetValueFor(string column, object value)
        {
            _values[column] = value;
            return this;
        }

        public InsertBuilder<T> SetValueFor(string column, object value, Type type)
        {
            _values[column] = value;
            return this;
        }

        public InsertBuilder<T> SetLiteralValueFor(string column, string literal)
        {
            if (literal != SqlDialect.CurrentDateFunction)
                throw new NotSupportedException("Unknown literal '" + literal + "'.");
            _values[column] = DateTime.Now;
            return this;
        }

        public InsertBuilder<T> AssociateWith(object component)
        {
            _rows.Add(new KeyValuePair<Dictionary<string, object>, object>(_values, component));
            _values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            return this;
        }

        public void SetPkBindDelegate(Action<object, object> bindKey)
        {
            _bindKey = bindKey;
        }

        public Result Execute(out int rowsAffected)
        {
            rowsAffected = 0;
            var result = Result.Success;
            foreach (var row in _rows)
            {
                var component = row.Value as Component;
                if (component == null)
                    return new Result("DataServices", 2042, ResultSeverity.Error, "An inserted row must be associated with a component.");
                var data = component.NewData();
                foreach (var value in row.Key)
                    data.SetValue(value.Key, value.Value);
                object key;
                result += component.InsertRow(data, out key);
                if (result.HasFailed)
                    return result;
                rowsAffected++;
                if (_bindKey != null)
                    _bindKey(component, key);
            }
            return result;
        }
    }
}
