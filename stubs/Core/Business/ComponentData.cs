// Stand-in for the suite's platform (host): the data of a component, one public field a column.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Welririx.Core.Business
{
    /// <summary>The values a column takes when it is null.</summary>
    public static class NullDefault
    {
        public const long LongDefault = 0;
        public const int IntDefault = 0;
        public const short ShortDefault = 0;
        public const double DoubleDefault = 0;
        public const decimal DecimalDefault = 0;
        public const bool BoolDefault = false;
        public const string StringDefault = "";
        public static readonly DateTime DateTimeDefault = DateTime.MinValue;

        /// <summary>The null value of a column type.</summary>
        public static object For(Type type)
        {
            if (type == typeof(string))
                return StringDefault;
            if (type == typeof(DateTime))
                return DateTimeDefault;
            return type.IsValueType ? Activator.CreateInstance(type) : null;
        }

        /// <summary>Whether a value is null, empty or its type's null value.</summary>
        public static bool IsEmpty(object value)
        {
            if (value == null || value is DBNull)
                return true;
            if (value is string text)
                return text.Length == 0;
            if (value is DateTime date)
                return date == DateTimeDefault;
            if (value is bool)
                return false;
            if (value is Enum || value is IConvertible && value.GetType().IsPrimitive || value is decimal)
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture) == 0;
            return false;
        }
    }

    [Flags]
    public enum ComponentBatchFlags
    {
        None = 0,
        FlagScheduledUserEvents = 1,
        FlagImmediateUserEvents = 2,
        FlagImmediateAdminEvents = 4
    }

    /// <summary>The columns and values of one component, as a row of its table.</summary>
    public interface IComponentData
    {
        string[] ColumnNames { get; }
        bool HasColumn(string column);
        Type ColumnType(string column);
        object GetValue(string column);
        /// <summary>Sets a column, converting the value to the column's type.</summary>
        void SetValue(string column, object value);
        void SetNullValue(string column);
        bool IsNull(string column);
        bool IsDirty(string column);
        bool HasChanges { get; }
        void SetDirty(string column);
        void SetNull(string column);
        void SetNotNull(string column);
        void ClearDirty();
        IComponentData Clone();
        void CopyFrom(IComponentData source);
    }

    /// <summary>Which columns of a row are null, and which changed since it was loaded or saved.</summary>
    public abstract class ColumnStates
    {
        private HashSet<string> _nulls = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private HashSet<string> _dirty = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Records that a column was set, to a null value or not.</summary>
        protected void Changed(string column, bool isNull)
        {
            if (isNull)
                _nulls.Add(column);
            else
                _nulls.Remove(column);
            _dirty.Add(column);
        }

        /// <summary>Takes another row's null columns, and its changes too or none.</summary>
        protected void CopyStates(ColumnStates source, bool withChanges)
        {
            _nulls = new HashSet<string>(source._nulls, StringComparer.OrdinalIgnoreCase);
            _dirty = withChanges ? new HashSet<string>(source._dirty, StringComparer.OrdinalIgnoreCase) : new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        }

        public bool IsNull(string column)
        {
            return _nulls.Contains(column);
        }

        public bool IsDirty(string column)
        {
            return _dirty.Contains(column);
        }

        public bool HasChanges
        {
            get { return _dirty.Count > 0; }
        }

        public void SetDirty(string column)
        {
            _dirty.Add(column);
        }

        public void SetNull(string column)
        {
            _nulls.Add(column);
        }

        public void SetNotNull(string column)
        {
            _nulls.Remove(column);
        }

        public void ClearDirty()
        {
            _dirty.Clear();
        }
    }

    /// <summary>Base of the generated data classes.</summary>
    public abstract class ComponentData<T> : ColumnStates, IComponentData where T : ComponentData<T>, new()
    {
        private static readonly Dictionary<string, FieldInfo> Fields = typeof(T)
            .GetFields(BindingFlags.Public | BindingFlags.Instance)
            .ToDictionary(f => f.Name, f => f, StringComparer.OrdinalIgnoreCase);


        protected ComponentData(int columnCount)
        {
        }

        protected abstract void Copy(T from, T to);

        public virtual int GetColumnIndex(string name)
        {
            return Array.IndexOf(ColumnNames, name);
        }

        public string[] ColumnNames
        {
            get { return Fields.Keys.ToArray(); }
        }

        public bool HasColumn(string column)
        {
            return column != null && Fields.ContainsKey(column);
        }

        public Type ColumnType(string column)
        {
            return Field(column).FieldType;
        }

        public object GetValue(string column)
        {
            return Field(column).GetValue(this);
        }

        public void SetValue(string column, object value)
        {
            var field = Field(column);
            field.SetValue(this, ConvertValue(value, field.FieldType));
            Changed(column, NullDefault.IsEmpty(value));
        }

        public void SetNullValue(string column)
        {
            var field = Field(column);
            field.SetValue(this, NullDefault.For(field.FieldType));
            Changed(column, true);
        }

        public IComponentData Clone()
        {
            var copy = new T();
            Copy((T)this, copy);
            copy.CopyStates(this, true);
            return copy;
        }

        public void CopyFrom(IComponentData source)
        {
            var from = (T)source;
            Copy(from, (T)this);
            CopyStates(from, false);
        }

        private static FieldInfo Field(string column)
        {
            FieldInfo field;
            if (column == null || !Fields.TryGetValue(column, out field))
                throw new ArgumentException(string.Format("'{0}' is not a column of {1}.", column, typeof(T).Name));
            return field;
        }

        internal static object ConvertValue(object value, Type type)
        {
            if (value == null || value is DBNull)
                return NullDefault.For(type);
            if (type == typeof(string) && value is byte[] bytes)
                return Encoding.UTF8.GetString(bytes);
            return Converter.ConvertToType(value, type);
        }
    }
}
