// Stand-in for the suite's platform (host): the base of business components. A component is one
// row of its table in the in-memory store, with its child collections and references.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;
using Welririx.Core.Security;

namespace Welririx.Core.Business
{
    /// <summary>Writes deletes of components to the store.</summary>
    public class ComponentDataSource
    {
        public Result Delete(IComponent component, string userName)
        {
            return ((Component)component).DeleteRow();
        }
    }

    [Serializable]
    public abstract class Component : IComponent, INonValidateComponent, IDisposable, IXmlSerializable, IStateManager
    {
        private static readonly ConcurrentDictionary<Type, SchemaTable> Schemas = new ConcurrentDictionary<Type, SchemaTable>();

        protected string m_sTableName;
        private readonly List<DBRef> _keyColumns = new List<DBRef>();
        private readonly List<DBParentLinkage> _parentLinkages = new List<DBParentLinkage>();
        private readonly Dictionary<string, IComponent> _children = new Dictionary<string, IComponent>(StringComparer.OrdinalIgnoreCase);
        private bool _isLoaded;
        private bool _autoLoadTried;
        private bool _loading;

        /// <summary>The component that holds this one as a child collection.</summary>
        internal Component Parent;

        protected Component()
        {
            UserInfo = UserSecurityService.CurrentUser;
            ComponentStatus = ComponentProcessStatus.New;
        }

        protected Component(SerializationInfo info, StreamingContext context)
            : this()
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public List<DBRef> KeyColumns
        {
            get { return _keyColumns; }
        }

        public List<DBParentLinkage> ParentLinkages
        {
            get { return _parentLinkages; }
        }

        public abstract IComponentData UnderlyingDataStore { get; }

        public virtual string SystemLicense
        {
            get { return ""; }
        }

        public virtual bool IsReadOnly
        {
            get { return false; }
        }

        public IAccessUser UserInfo { get; set; }

        public string MonikerName
        {
            get { return GetType().FullName; }
        }

        public string TableName
        {
            get { return m_sTableName; }
        }

        public virtual string ComponentName
        {
            get { return Schema.CommonID; }
        }

        public virtual string TablesProductFamily
        {
            get { return Schema.ProductFamily; }
        }

        /// <summary>The value of the key column; the values joined by commas for a key of several columns.</summary>
        public object PrimaryKey
        {
            get
            {
                var keys = KeyValues();
                return keys.Length == 1 ? keys[0] : string.Join(",", keys.Select(Converter.CastToString));
            }
            set
            {
                UnderlyingDataStore.SetValue(KeyColumns.Single().Column, value);
                IsLoaded = false;
            }
        }

        public bool IsLoaded
        {
            get { return _isLoaded; }
            set
            {
                _isLoaded = value;
                if (!value)
                    _autoLoadTried = false;
            }
        }

        public bool IsValid { get; set; }

        /// <summary>Whether this is the null record (key 1) of a table that has one.</summary>
        public bool IsNullRec
        {
            get
            {
                var keys = KeyValues();
                return Schema.HasNullRec && keys.Length > 0 && keys.All(IsOne);
            }
        }

        public virtual bool IsEffective
        {
            get { return true; }
        }

        public ComponentProcessStatus ComponentStatus { get; set; }

        public ComponentBatchFlags BatchFlags { get; set; }

        public bool ProcessCollectionsRecursively { get; set; }

        /// <summary>The database provider of the component's user.</summary>
        public CDBProvider GetProvider()
        {
            return UserInfo.GetProvider();
        }

        protected ComponentDataSource DataSrc
        {
            get { return new ComponentDataSource(); }
        }

        #region Schema

        /// <summary>The generated schema of the class, or one made from its data columns.</summary>
        internal SchemaTable Schema
        {
            get { return Schemas.GetOrAdd(GetType(), t => MakeSchema()); }
        }

        /// <summary>Whether the table keeps a null record under key 1, so that added keys start at 2.</summary>
        protected virtual bool HasNullRecord
        {
            get { return false; }
        }

        /// <summary>The sequence that numbers the table's identity keys; tables may share one.</summary>
        protected virtual string KeySequence
        {
            get { return m_sTableName; }
        }

        private SchemaTable MakeSchema()
        {
            SchemaTable table;
            GetTheSchemaTable(out table);
            if (table != null)
                return table;
            table = new SchemaTable
            {
                Name = m_sTableName,
                CommonID = GetType().Name,
                Moniker = GetType().FullName,
                ProductFamily = ProductFamilyOf(GetType()),
                HasNullRec = HasNullRecord
            };
            var data = UnderlyingDataStore;
            foreach (var column in data.ColumnNames)
            {
                var isKey = KeyColumns.Any(k => string.Equals(k.Column, column, StringComparison.OrdinalIgnoreCase));
                var type = data.ColumnType(column);
                table.Columns.Add(column, new SchemaColumn
                {
                    Name = column,
                    CommonID = column,
                    ParentObject = table,
                    DataType = DataTypeOf(type),
                    Key = isKey ? "PRIMARY" : null
                });
                if (isKey)
                    table.PrimaryKeyColl.Add(column);
            }
            return table;
        }

        internal static string ProductFamilyOf(Type type)
        {
            var name = type.Namespace ?? "";
            return name.StartsWith("Welririx.", StringComparison.Ordinal) ? name.Substring("Welririx.".Length) : name;
        }

        private static string DataTypeOf(Type type)
        {
            if (type == typeof(string))
                return "V";
            if (type == typeof(DateTime))
                return "T";
            if (type == typeof(long))
                return "G";
            if (type == typeof(int) || type == typeof(short) || type.IsEnum)
                return "I";
            if (type == typeof(bool))
                return "B";
            return "D";
        }

        protected virtual Result GetTheSchemaTable(out SchemaTable oTable)
        {
            oTable = null;
            return Result.Success;
        }

        public SchemaTable GetTheSchemaTable()
        {
            return Schema;
        }

        protected Result AppendParentClassColumnsToSchema(ref SchemaTable oTable)
        {
            return Result.Success;
        }

        #endregion

        #region Values

        public virtual void SetDefaultValues()
        {
        }

        protected static bool IsEmptyValue(object value)
        {
            return NullDefault.IsEmpty(value);
        }

        public bool IsNull(string column)
        {
            return UnderlyingDataStore.IsNull(column);
        }

        public bool IsDirty(string column)
        {
            return UnderlyingDataStore.IsDirty(column);
        }

        public virtual object GetDataValue(string name)
        {
            if (UnderlyingDataStore.HasColumn(name))
                return UnderlyingDataStore.GetValue(name);
            var property = FindProperty(GetType(), name);
            return property == null ? null : property.GetValue(this);
        }

        public virtual Result SetDataValue(string name, object value)
        {
            if (UnderlyingDataStore.HasColumn(name))
            {
                UnderlyingDataStore.SetValue(name, value);
                return Result.Success;
            }
            return SetProperty(name, value);
        }

        public T GetProperty<T>(string name)
        {
            return (T)Converter.ConvertToType(GetProperty(name), typeof(T));
        }

        /// <summary>A property by name; a dotted name goes through the components on the way.</summary>
        public object GetProperty(string name)
        {
            var dot = name.IndexOf('.');
            if (dot > 0)
            {
                var owner = GetProperty(name.Substring(0, dot)) as IComponent;
                return owner == null ? null : owner.GetProperty(name.Substring(dot + 1));
            }
            var property = FindProperty(GetType(), name);
            if (property == null)
                throw new ArgumentException(string.Format("'{0}' has no property '{1}'.", MonikerName, name));
            return property.GetValue(this);
        }

        /// <summary>Sets a property by name (dotted: of a component on the way), converting the value to its type.</summary>
        public Result SetProperty(string name, object value)
        {
            var dot = name.IndexOf('.');
            if (dot > 0)
            {
                var owner = GetProperty(name.Substring(0, dot)) as IComponent;
                if (owner == null)
                    return new Result((long)ResultValue.COMPONENT_ERROR_INVALIDVALUE, ResultSeverity.Error, string.Format("'{0}' has no component '{1}'.", MonikerName, name.Substring(0, dot)));
                return owner.SetProperty(name.Substring(dot + 1), value);
            }
            var property = FindProperty(GetType(), name);
            if (property == null && UnderlyingDataStore.HasColumn(name))
            {
                UnderlyingDataStore.SetValue(name, value);
                return Result.Success;
            }
            if (property == null || !property.CanWrite)
                return new Result((long)ResultValue.COMPONENT_ERROR_INVALIDVALUE, ResultSeverity.Error, string.Format("'{0}' has no settable property '{1}'.", MonikerName, name));
            try
            {
                property.SetValue(this, property.PropertyType.IsInstanceOfType(value) ? value : Converter.ConvertToType(value, property.PropertyType));
                return Result.Success;
            }
            catch (Exception ex)
            {
                return new Result((long)ResultValue.COMPONENT_ERROR_INVALIDVALUE, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidValue", name, property.PropertyType.FullName, Convert.ToString(value, CultureInfo.InvariantCulture)), ex);
            }
        }

        /// <summary>The public property of that name, taking the most derived where one hides another.</summary>
        internal static PropertyInfo FindProperty(Type type, string name)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase) && p.GetIndexParameters().Length == 0)
                .OrderByDescending(p => Depth(p.DeclaringType))
                .FirstOrDefault();
        }

        private static int Depth(Type type)
        {
            var depth = 0;
            for (; type != null; type = type.BaseType)
                depth++;
            return depth;
        }

        public string LoadLocalString(string name, params string[] args)
        {
            return Strings.LoadLocalString(name, args);
        }

        protected void InternalOnPropertyChanged(string column, object value)
        {
            var handler = PropertyChanged;
            if (handler == null)
                return;
            var schemaColumn = Schema.Columns.GetByName(column);
            handler(this, new PropertyChangedEventArgs(schemaColumn != null && schemaColumn.CommonID != null ? schemaColumn.CommonID : column, value));
        }

        protected void NotifyParent()
        {
        }

        internal string[] KeyNames()
        {
            return KeyColumns.Select(k => k.Column).ToArray();
        }

        internal object[] KeyValues()
        {
            var data = UnderlyingDataStore;
            return KeyColumns.Where(k => data.HasColumn(k.Column)).Select(k => data.GetValue(k.Column)).ToArray();
        }

        private static bool IsOne(object value)
        {
            return value is IConvertible && !(value is string) && Convert.ToDecimal(value, CultureInfo.InvariantCulture) == 1;
        }

        protected bool HasKey
        {
            get
            {
                var keys = KeyValues();
                return keys.Length > 0 && !keys.Any(NullDefault.IsEmpty);
            }
        }

        #endregion

        #region Loading

        /// <summary>Whether reading a column should first load the row: once, when the key is set and nothing is loaded.</summary>
        protected bool CanAutoLoad(string column)
        {
            if (_loading || _isLoaded || _autoLoadTried || this is ComponentCollection || !HasKey || IsNullRec)
                return false;
            _autoLoadTried = true;
            return true;
        }

        public virtual Result Load()
        {
            return LoadByKey();
        }

        public Result LoadByID()
        {
            return LoadByKey();
        }

        /// <summary>
        /// Loads the row of the key; with no key set, the first row that has the values set on
        /// this component.
        /// </summary>
        public virtual Result LoadByKey()
        {
            if (IsNullRec)
            {
                IsLoaded = true;
                return Result.Success;
            }
            IComponentData row;
            if (HasKey)
            {
                row = MemoryStore.Find(m_sTableName, KeyNames(), UnderlyingDataStore);
            }
            else
            {
                var data = UnderlyingDataStore;
                var set = data.ColumnNames.Where(c => data.IsDirty(c)).ToArray();
                row = set.Length == 0 ? null : MemoryStore.Select(m_sTableName, r => set.All(c => Equals(r.GetValue(c), data.GetValue(c)))).FirstOrDefault();
            }
            if (row == null)
                return Result.NoDataFound;
            Loaded(row);
            return Result.Success;
        }

        public Result Load(DBOperativeCollection oColl)
        {
            return Load(null, oColl, null, true, false, MappingScope.Default);
        }

        public Result Load(DBOperativeCollection oSelectColl = null, DBOperativeCollection oWhereColl = null, DBOperativeCollection oOrderByColl = null)
        {
            return Load(oSelectColl, oWhereColl, oOrderByColl, true, false, MappingScope.Default);
        }

        public Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin)
        {
            return Load(select, where, orderby, CheckNull, bRequiresJoin, MappingScope.Default);
        }

        /// <summary>Loads the first row that the conditions accept, in the given order.</summary>
        public virtual Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, MappingScope scope)
        {
            if (where == null || where.Count == 0)
                return LoadByKey();
            var found = Query.Run(GetType(), m_sTableName, UserInfo, where, orderby, null).FirstOrDefault();
            if (found == null)
                return Result.NoDataFound;
            Loaded(found.UnderlyingDataStore);
            return Result.Success;
        }

        /// <summary>Loads the first row of this table whose component the predicate accepts.</summary>
        public Result Load<T>(Func<T, bool> predicate) where T : class
        {
            var found = Query.Run(GetType(), m_sTableName, UserInfo, null, null, null).FirstOrDefault(c => predicate(c as T));
            if (found == null)
                return Result.NoDataFound;
            Loaded(found.UnderlyingDataStore);
            return Result.Success;
        }

        internal void Loaded(IComponentData row)
        {
            _loading = true;
            try
            {
                UnderlyingDataStore.CopyFrom(row);
            }
            finally
            {
                _loading = false;
            }
            _children.Clear();
            IsLoaded = true;
            IsValid = true;
            ComponentStatus = ComponentProcessStatus.Existing;
        }

        internal bool IsStored
        {
            get { return HasKey && MemoryStore.Find(m_sTableName, KeyNames(), UnderlyingDataStore) != null; }
        }

        #endregion

        #region Children

        /// <summary>
        /// Gets a child collection; code 30 tells that it was made now, for the caller to link it.
        /// </summary>
        protected Result GetChild(string moniker, string commonId, out IComponent comp)
        {
            if (_children.TryGetValue(commonId, out comp))
                return Result.Success;
            comp = ServerApplication.NewComponent(moniker, UserInfo);
            var child = comp as Component;
            if (child != null)
                child.Parent = this;
            _children[commonId] = comp;
            return new Result((long)ResultValue.COMPONENT_NEW_CHILD, ResultSeverity.Info, "New child " + commonId);
        }

        /// <summary>
        /// Gets a referenced component; code 30 tells that it was made now, for the caller to give
        /// it the key this component holds.
        /// </summary>
        protected Result GetChild(string moniker, string commonId, ref IComponent comp, bool useCache)
        {
            IComponent cached;
            if (_children.TryGetValue(commonId, out cached))
            {
                comp = cached;
                return Result.Success;
            }
            comp = ServerApplication.NewComponent(moniker, UserInfo);
            _children[commonId] = comp;
            return new Result((long)ResultValue.COMPONENT_NEW_CHILD, ResultSeverity.Info, "New child " + commonId);
        }

        /// <summary>The child or reference cached under a common ID, if any.</summary>
        internal IComponent CachedChild(string commonId)
        {
            IComponent child;
            return _children.TryGetValue(commonId, out child) ? child : null;
        }

        protected void SetChild(string moniker, string commonId, IComponent comp)
        {
            _children[commonId] = comp;
        }

        protected void RemoveChild(string moniker, string commonId)
        {
            _children.Remove(commonId);
        }

        private Result SaveChildCollections()
        {
            var result = Result.Success;
            foreach (var collection in _children.Values.OfType<ComponentCollection>().ToArray())
                result += collection.SaveItems(this);
            return result;
        }

        #endregion

        #region Checks

        protected virtual Result CheckAllRequired()
        {
            return Result.Success;
        }

        protected virtual Result CheckChildrenInDatabase()
        {
            return Result.Success;
        }

        /// <summary>Whether the referenced row exists: the null record and an unset key always do.</summary>
        public Result CheckInDatabase()
        {
            if (IsNullRec || !HasKey || IsStored)
                return Result.Success;
            return new Result(2028L, ResultSeverity.Error, LoadLocalString("Component_ErrorInvalidRecord", ComponentName));
        }

        public Result CheckRequiredIDs()
        {
            return HasKey ? Result.Success : new Result(2027L, ResultSeverity.Error, LoadLocalString("Component_ErrorRequired", string.Join(",", KeyNames()), ComponentName));
        }

        #endregion

        #region Writing

        public virtual Result Add()
        {
            return InTransaction(AddInternal);
        }

        public virtual Result Update()
        {
            return InTransaction(UpdateInternal);
        }

        public virtual Result Delete()
        {
            return InTransaction(DeleteInternal);
        }

        private Result InTransaction(Func<Result> action)
        {
            var name = "C_" + Guid.NewGuid().ToString("N");
            var result = BeginTransaction(name);
            if (result.HasFailed)
                return result;
            try
            {
                result = action();
            }
            catch (Exception ex)
            {
                result = new Result(2030L, ResultSeverity.Error, ex);
            }
            return result.IsSuccess ? result + CommitTransaction(name) : result + RollBackTransaction(name);
        }

        /// <summary>Adds the row when this is new or the null record, otherwise updates it.</summary>
        public Result AddOrUpdate()
        {
            if (IsNullRec && !UnderlyingDataStore.HasChanges)
                return Result.Success;
            if (!IsNullRec && IsStored)
                return UnderlyingDataStore.HasChanges ? Update() : Result.Success;
            return Add();
        }

        protected Result AddInternal()
        {
            var result = CheckChildrenInDatabase();
            result += CheckAllRequired();
            if (result.HasFailed)
                return result;
            object key;
            result += InsertRow(UnderlyingDataStore, out key);
            if (result.HasFailed)
                return result;
            UnderlyingDataStore.ClearDirty();
            IsLoaded = true;
            IsValid = true;
            ComponentStatus = ComponentProcessStatus.NewlyAdded;
            if (ProcessCollectionsRecursively)
                result += SaveChildCollections();
            return result;
        }

        protected Result UpdateInternal()
        {
            var result = CheckChildrenInDatabase();
            result += CheckAllRequired();
            if (result.HasFailed)
                return result;
            var data = UnderlyingDataStore;
            var stored = HasKey ? MemoryStore.Find(m_sTableName, KeyNames(), data) : null;
            if (stored == null)
                return result + new Result((long)ResultValue.NO_DATA_FOUND, ResultSeverity.Error, string.Format("No '{0}' with key '{1}' to update.", ComponentName, PrimaryKey));
            if (!IsLoaded)
            {
                // Columns this component never read nor wrote keep their stored values.
                foreach (var column in data.ColumnNames.Where(c => !data.IsDirty(c)))
                    data.SetValue(column, stored.GetValue(column));
            }
            Stamp(data, "MODBY", "MODDTTM");
            MemoryStore.Update(m_sTableName, KeyNames(), data);
            data.ClearDirty();
            IsLoaded = true;
            ComponentStatus = ComponentProcessStatus.Existing;
            if (ProcessCollectionsRecursively)
                result += SaveChildCollections();
            return result;
        }

        protected Result DeleteInternal()
        {
            return DeleteRow();
        }

        internal Result DeleteRow()
        {
            if (!HasKey)
                return Result.NoDataFound;
            var count = MemoryStore.Delete(m_sTableName, KeyNames(), UnderlyingDataStore);
            IsLoaded = false;
            _autoLoadTried = true;
            ComponentStatus = ComponentProcessStatus.Delete;
            return count == 0 ? Result.NoDataFound : Result.Success;
        }

        /// <summary>A fresh data object with this class's defaults.</summary>
        internal IComponentData NewData()
        {
            return ((Component)Activator.CreateInstance(GetType())).UnderlyingDataStore;
        }

        /// <summary>
        /// Inserts a row of this component's table: gives an unset identity key the next value,
        /// stamps who added it and when, and fills GETDATE() defaults.
        /// </summary>
        internal Result InsertRow(IComponentData data, out object key)
        {
            key = null;
            var schema = Schema;
            foreach (var keyColumn in KeyColumns)
            {
                var value = data.GetValue(keyColumn.Column);
                var type = data.ColumnType(keyColumn.Column);
                if ((type == typeof(long) || type == typeof(int)) && (NullDefault.IsEmpty(value) || schema.HasNullRec && IsOne(value)))
                    data.SetValue(keyColumn.Column, MemoryStore.NextKey(KeySequence, schema.HasNullRec));
                key = data.GetValue(keyColumn.Column);
            }
            if (KeyColumns.Count > 0 && MemoryStore.Find(m_sTableName, KeyNames(), data) != null)
                return new Result(2026L, ResultSeverity.Error, string.Format("A '{0}' with key '{1}' exists already.", ComponentName, key));
            foreach (var column in schema.Columns.Where(c => c.DefaultValue == SqlDialect.CurrentDateFunction && data.HasColumn(c.Name)))
            {
                if (NullDefault.IsEmpty(data.GetValue(column.Name)))
                    data.SetValue(column.Name, DateTime.Now);
            }
            Stamp(data, "ADDBY", "ADDDTTM");
            MemoryStore.Insert(m_sTableName, data);
            return Result.Success;
        }

        private void Stamp(IComponentData data, string byColumn, string dateColumn)
        {
            if (data.HasColumn(byColumn))
                data.SetValue(byColumn, UserInfo == null ? null : UserInfo.UserName);
            if (data.HasColumn(dateColumn))
                data.SetValue(dateColumn, DateTime.Now);
        }

        #endregion

        #region Transactions

        public Result BeginTransaction(string name)
        {
            return UserInfo.BeginTransaction(name);
        }

        public Result CommitTransaction(string name)
        {
            return UserInfo.CommitTransaction(name);
        }

        public Result RollBackTransaction(string name)
        {
            return UserInfo.RollBackTransaction(name);
        }

        #endregion

        #region IXmlSerializable, IDisposable

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            var data = UnderlyingDataStore;
            if (reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }
            reader.ReadStartElement();
            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                var column = reader.LocalName;
                var text = reader.ReadElementContentAsString();
                if (data.HasColumn(column))
                    data.SetValue(column, text);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            var data = UnderlyingDataStore;
            foreach (var column in data.ColumnNames)
                writer.WriteElementString(column, Converter.CastToString(data.GetValue(column)));
        }

        public void Dispose()
        {
        }

        #endregion

        public override string ToString()
        {
            return MonikerName + "[" + Converter.CastToString(PrimaryKey) + "]";
        }
    }
}
