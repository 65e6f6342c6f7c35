// Stand-in for the suite's platform (host): the base of the plain component classes that stand
// in for the suite's business modules. Their columns are their simple public properties, held in
// a PropertyData row of the in-memory store.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Welririx.Core.Data;

namespace Welririx.Core.Business
{
    /// <summary>A row whose columns are the simple properties a component class declares.</summary>
    public class PropertyData : ColumnStates, IComponentData
    {
        private readonly Dictionary<string, Type> _types;
        private readonly Dictionary<string, string> _aliases;
        private Dictionary<string, object> _values;

        public PropertyData(Type componentType)
        {
            _types = componentType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(StandInComponent) && p.CanWrite && IsSimple(p.PropertyType))
                .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First().PropertyType, StringComparer.OrdinalIgnoreCase);
            _values = _types.ToDictionary(t => t.Key, t => NullDefault.For(t.Value), StringComparer.OrdinalIgnoreCase);
            foreach (var column in _types.Keys)
                SetNull(column);
            // A property whose database column has another name answers to that name too.
            _aliases = componentType.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new { p.Name, Column = p.GetCustomAttribute<ColumnAttribute>() })
                .Where(p => p.Column != null && _types.ContainsKey(p.Name))
                .ToDictionary(p => p.Column.Name, p => p.Name, StringComparer.OrdinalIgnoreCase);
        }

        private string Name(string column)
        {
            string name;
            return column != null && _aliases.TryGetValue(column, out name) ? name : column;
        }

        private PropertyData(PropertyData source)
        {
            _types = source._types;
            _aliases = source._aliases;
            _values = new Dictionary<string, object>(source._values, StringComparer.OrdinalIgnoreCase);
            CopyStates(source, true);
        }

        private static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
        }

        public string[] ColumnNames
        {
            get { return _types.Keys.ToArray(); }
        }

        public bool HasColumn(string column)
        {
            return column != null && _types.ContainsKey(Name(column));
        }

        public Type ColumnType(string column)
        {
            return _types[Name(column)];
        }

        public object GetValue(string column)
        {
            return _values[Name(column)];
        }

        public void SetValue(string column, object value)
        {
            column = Name(column);
            _values[column] = value == null ? NullDefault.For(_types[column]) : Converter.ConvertToType(value, _types[column]);
            Changed(column, NullDefault.IsEmpty(value));
        }

        public void SetNullValue(string column)
        {
            column = Name(column);
            _values[column] = NullDefault.For(_types[column]);
            Changed(column, true);
        }

        public IComponentData Clone()
        {
            return new PropertyData(this);
        }

        public void CopyFrom(IComponentData source)
        {
            var from = (PropertyData)source;
            _values = new Dictionary<string, object>(from._values, StringComparer.OrdinalIgnoreCase);
            CopyStates(from, false);
        }
    }

    /// <summary>
    /// A component of one table and key column, whose properties read and write its row and load
    /// it first when its key is set.
    /// </summary>
    [Serializable]
    public abstract class StandInComponent : Component
    {
        private readonly PropertyData _data;
        private readonly Dictionary<string, string> _references = new Dictionary<string, string>();
        private readonly HashSet<string> _handedIn = new HashSet<string>();

        protected StandInComponent(string table, string keyColumn)
        {
            m_sTableName = table;
            KeyColumns.Add(new DBRef(table, keyColumn));
            _data = new PropertyData(GetType());
        }

        public override IComponentData UnderlyingDataStore
        {
            get { return _data; }
        }

        protected T Get<T>([CallerMemberName] string name = null)
        {
            if (CanAutoLoad(name))
                LoadByKey();
            return (T)_data.GetValue(name);
        }

        protected void Set(object value, [CallerMemberName] string name = null)
        {
            if (CanAutoLoad(name))
                LoadByKey();
            if (!Equals(_data.GetValue(name), value))
            {
                _data.SetValue(name, value);
                InternalOnPropertyChanged(name, value);
            }
        }

        /// <summary>
        /// The component of a moniker that a key column holds, made once and loaded when first
        /// read; changing its key points the column at another record when this one is saved.
        /// </summary>
        protected T GetReference<T>(string moniker, string keyColumn, [CallerMemberName] string name = null) where T : class
        {
            if (CanAutoLoad(name))
                LoadByKey();
            IComponent component = null;
            if (GetChild(moniker, name, ref component, true)[0].Code == (long)ResultValue.COMPONENT_NEW_CHILD)
            {
                _references[name] = keyColumn;
                _handedIn.Remove(name);
                var key = _data.GetValue(keyColumn);
                if (!NullDefault.IsEmpty(key))
                    component.PrimaryKey = key;
            }
            return component as T;
        }

        /// <summary>Points a key column at a component, or clears it.</summary>
        protected void SetReference(IComponent component, string keyColumn, [CallerMemberName] string name = null)
        {
            if (component == null)
            {
                RemoveChild(null, name);
                Set(null, keyColumn);
            }
            else
            {
                SetChild(null, name, component);
                _references[name] = keyColumn;
                _handedIn.Add(name);
                Set(component.PrimaryKey, keyColumn);
            }
        }

        /// <summary>
        /// Saves the referenced components otherwise changed, but for those handed in, which the
        /// caller looked up; then points the key columns at the referenced components.
        /// </summary>
        protected override Result CheckChildrenInDatabase()
        {
            var result = Result.Success;
            foreach (var reference in _references)
            {
                var component = CachedChild(reference.Key);
                if (component == null)
                    continue;
                if (!KeyChanged(component) && !_handedIn.Contains(reference.Key) && component.UnderlyingDataStore.HasChanges)
                    result += component.AddOrUpdate();
            }
            PointReferences();
            return result;
        }

        /// <summary>Whether a referenced component's key was set since it was loaded or saved.</summary>
        private static bool KeyChanged(IComponent component)
        {
            return ((Component)component).KeyNames().Any(component.UnderlyingDataStore.IsDirty);
        }

        /// <summary>
        /// Points the key columns at the referenced components that have a key, and clears those
        /// whose component's key was changed to empty.
        /// </summary>
        private void PointReferences()
        {
            foreach (var reference in _references)
            {
                var component = CachedChild(reference.Key);
                if (component == null)
                    continue;
                if (NullDefault.IsEmpty(component.PrimaryKey))
                {
                    if (KeyChanged(component) && !NullDefault.IsEmpty(_data.GetValue(reference.Value)))
                        _data.SetNullValue(reference.Value);
                }
                else if (!Equals(Converter.ConvertToType(component.PrimaryKey, _data.ColumnType(reference.Value)), _data.GetValue(reference.Value)))
                    _data.SetValue(reference.Value, component.PrimaryKey);
            }
        }

        /// <summary>Without a key, loads the row that has the values set, references included.</summary>
        public override Result LoadByKey()
        {
            if (!HasKey)
                PointReferences();
            return base.LoadByKey();
        }

        /// <summary>The child collection of a moniker, linked to this component's key.</summary>
        protected T GetChildren<T>(string collectionMoniker, string commonId) where T : class
        {
            IComponent collection;
            if (GetChild(collectionMoniker, commonId, out collection)[0].Code == (long)ResultValue.COMPONENT_NEW_CHILD)
            {
                var link = ((Component)collection).ParentLinkages.Single();
                collection.UnderlyingDataStore.SetValue(link.ChildColumn, PrimaryKey);
            }
            return collection as T;
        }
    }

    /// <summary>
    /// The children of one moniker, whose parent key column holds their parent's key.
    /// </summary>
    [Serializable]
    public class StandInCollection<T> : ComponentCollection where T : StandInComponent, new()
    {
        private readonly PropertyData _data = new PropertyData(typeof(T));

        public StandInCollection()
        {
            var prototype = new T();
            m_sTableName = prototype.TableName;
            KeyColumns.AddRange(prototype.KeyColumns);
        }

        /// <summary>A collection of children, linked to their parent's table through a column.</summary>
        protected StandInCollection(string parentKeyColumn, string parentTable, string parentColumn)
            : this()
        {
            ParentLinkages.Add(new DBParentLinkage(parentKeyColumn, parentColumn, parentTable));
        }

        protected override string ChildMoniker
        {
            get { return typeof(T).FullName; }
        }

        public override IComponentData UnderlyingDataStore
        {
            get { return _data; }
        }
    }
}
