// Stand-in for the suite's platform (host): evaluates query operatives on components. A common
// ID "Entity.Property.Path" is read on the component by reflection, past its first part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
    internal static class Query
    {
        /// <summary>The components of a table's rows that the conditions accept, in order.</summary>
        internal static IEnumerable<Component> Run(Type type, string table, IAccessUser user, DBOperativeCollection where, DBOperativeCollection orderby, Func<IComponentData, bool> filter)
        {
            var components = MemoryStore.Select(table, filter ?? (r => true)).Select(row =>
            {
                var component = (Component)Activator.CreateInstance(type);
                component.UserInfo = user;
                component.Loaded(row);
                return component;
            }).Where(c => where == null || Matches(c, where)).ToList();
            IOrderedEnumerable<Component> ordered = null;
            foreach (var order in (orderby ?? new DBOperativeCollection()).OfType<IDOperativeByCommonID>())
            {
                var operative = order;
                Func<Component, object> key = c => Comparable(Values(c, operative.CommonID).FirstOrDefault());
                if (ordered == null)
                    ordered = operative.Direction == OrderByDirection.Ascending ? components.OrderBy(key, Comparer.Instance) : components.OrderByDescending(key, Comparer.Instance);
                else
                    ordered = operative.Direction == OrderByDirection.Ascending ? ordered.ThenBy(key, Comparer.Instance) : ordered.ThenByDescending(key, Comparer.Instance);
            }
            return ordered ?? (IEnumerable<Component>)components;
        }

        /// <summary>Joins the operatives left to right, each to the next by its own concatinator.</summary>
        internal static bool Matches(IComponent component, IList<IDOperative> operatives, Concatinator? inner = null)
        {
            bool? result = null;
            var join = Concatinator.And;
            foreach (var operative in operatives)
            {
                var byId = operative as IDOperativeByCommonID;
                if (byId != null && (byId.IsOrderBy || byId.IsSelect))
                    continue;
                var value = Evaluate(component, operative);
                result = result == null ? value : join == Concatinator.And ? result.Value && value : result.Value || value;
                join = inner ?? operative.Concatinator;
            }
            return result ?? true;
        }

        private static bool Evaluate(IComponent component, IDOperative operative)
        {
            var nest = operative as IDOpNestCollection;
            if (nest != null)
                return Matches(component, nest.Operatives, nest.Inner);
            var byId = (IDOperativeByCommonID)operative;
            var values = Values(component, byId.CommonID).ToList();
            if (values.Count == 0)
                values.Add(null);
            return values.Any(v => Compare(v, byId.Comparison, byId.Value));
        }

        /// <summary>The values at a path; a collection on the way gives the values of each of its components.</summary>
        internal static IEnumerable<object> Values(object target, string commonId)
        {
            var parts = commonId.Split('.');
            IEnumerable<object> current = new[] { target };
            // The common ID of another entity is read through the component's reference to it.
            var component = target as Component;
            if (component != null && !string.Equals(parts[0], component.ComponentName, StringComparison.OrdinalIgnoreCase))
            {
                var joined = component.GetType().GetProperties().FirstOrDefault(p => p.PropertyType.Name == parts[0] || p.PropertyType.Name == "I" + parts[0]);
                if (joined != null)
                    current = new[] { joined.GetValue(target) };
            }
            foreach (var part in parts.Skip(1))
                current = current.SelectMany(c => Step(c, part));
            return current;
        }

        private static IEnumerable<object> Step(object target, string name)
        {
            if (target == null)
                return new object[] { null };
            if (target is IEnumerable && !(target is string))
                return ((IEnumerable)target).Cast<object>().SelectMany(x => Step(x, name));
            var property = Component.FindProperty(target.GetType(), name);
            if (property != null)
                return new[] { property.GetValue(target) };
            var component = target as Component;
            if (component != null)
            {
                var column = component.Schema.Columns.GetByCommonID(name);
                if (column != null && component.UnderlyingDataStore.HasColumn(column.Name))
                    return new[] { component.UnderlyingDataStore.GetValue(column.Name) };
                if (component.UnderlyingDataStore.HasColumn(name))
                    return new[] { component.UnderlyingDataStore.GetValue(name) };
            }
            throw new ArgumentException(string.Format("'{0}' has no property '{1}'.", target.GetType().FullName, name));
        }

        internal static bool Compare(object actual, ComparisonOperator comparison, object expected)
        {
            // An enum column is stored as the character code its value names (65 for "A").
            if (actual is Enum && expected is string && ((string)expected).Length == 1)
                expected = (int)((string)expected)[0];
            switch (comparison)
            {
                case ComparisonOperator.IsNull:
                    return NullDefault.IsEmpty(actual) && !(actual is Enum) && !IsNumber(actual);
                case ComparisonOperator.IsNotNull:
                    return !Compare(actual, ComparisonOperator.IsNull, null);
                case ComparisonOperator.InList:
                    return ((IEnumerable)expected).Cast<object>().Any(x => Compare(actual, ComparisonOperator.Equals, x));
                case ComparisonOperator.Like:
                    // A pattern without a wildcard matches the values that start with it.
                    var like = Convert.ToString(expected, CultureInfo.InvariantCulture);
                    var pattern = "^" + Regex.Escape(like.Contains("%") ? like : like + "%").Replace("%", ".*").Replace("_", ".") + "$";
                    return Regex.IsMatch(Convert.ToString(Comparable(actual), CultureInfo.InvariantCulture) ?? "", pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            }
            var order = Comparer.Instance.Compare(Comparable(actual), Comparable(expected));
            switch (comparison)
            {
                case ComparisonOperator.Equals:
                    return order == 0;
                case ComparisonOperator.NotEquals:
                    return order != 0;
                case ComparisonOperator.GreaterThan:
                    return order > 0;
                case ComparisonOperator.GreaterThanOrEqual:
                    return order >= 0;
                case ComparisonOperator.LessThan:
                    return order < 0;
                case ComparisonOperator.LessThanOrEqual:
                    return order <= 0;
                default:
                    throw new NotSupportedException(comparison.ToString());
            }
        }

        private static bool IsNumber(object value)
        {
            return value is IConvertible && (value.GetType().IsPrimitive || value is decimal) && !(value is bool) && !(value is char);
        }

        /// <summary>Enums and numbers compare as numbers, text without regard to case.</summary>
        private static object Comparable(object value)
        {
            if (value is Enum || IsNumber(value))
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return value;
        }

        private class Comparer : IComparer<object>
        {
            public static readonly Comparer Instance = new Comparer();

            public int Compare(object x, object y)
            {
                x = Comparable(x);
                y = Comparable(y);
                if (x == null || y == null)
                    return x == null ? (y == null ? 0 : -1) : 1;
                if (x is decimal && !(y is decimal))
                {
                    decimal number;
                    if (decimal.TryParse(Convert.ToString(y, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                        y = number;
                }
                if (y is decimal && !(x is decimal))
                {
                    decimal number;
                    if (decimal.TryParse(Convert.ToString(x, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                        x = number;
                }
                if (x.GetType() == y.GetType() && x is IComparable)
                    return x is string ? string.Compare((string)x, (string)y, StringComparison.OrdinalIgnoreCase) : ((IComparable)x).CompareTo(y);
                return string.Compare(Convert.ToString(x, CultureInfo.InvariantCulture), Convert.ToString(y, CultureInfo.InvariantCulture), StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
