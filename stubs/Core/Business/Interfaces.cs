// Stand-in for the suite's platform (host): the interfaces of business components.
using System;
using System.Collections;
using Welririx.Core.AccessControl;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;

namespace Welririx.Core.Business
{
    public class PropertyChangedEventArgs : EventArgs
    {
        public PropertyChangedEventArgs(string propertyName, object value)
        {
            PropertyName = propertyName;
            Value = value;
        }

        public string PropertyName { get; }
        public object Value { get; }
    }

    public delegate void PropertyChangedEventHandler(object source, PropertyChangedEventArgs args);

    public interface IReadOnlyComponent
    {
        bool IsLoaded { get; }
        string MonikerName { get; }
        Result Load();
    }

    /// <summary>A component whose class the host extends at run time.</summary>
    public interface IEnhancedComponent : IComponent
    {
    }

    public interface INonValidateComponent
    {
    }

    public interface IStateManager
    {
    }

    public interface ITransactable
    {
        Result BeginTransaction(string name);
        Result CommitTransaction(string name);
        Result RollBackTransaction(string name);
    }

    /// <summary>A business component: one row of a table, with its children.</summary>
    public interface IComponent : IReadOnlyComponent, ITransactable
    {
        string ComponentName { get; }
        string TablesProductFamily { get; }
        object PrimaryKey { get; set; }
        IAccessUser UserInfo { get; set; }
        bool IsNullRec { get; }
        bool IsEffective { get; }
        bool IsValid { get; }
        bool IsReadOnly { get; }
        ComponentProcessStatus ComponentStatus { get; set; }
        ComponentBatchFlags BatchFlags { get; set; }
        bool ProcessCollectionsRecursively { get; set; }
        IComponentData UnderlyingDataStore { get; }
        Result Add();
        Result Update();
        Result Delete();
        Result AddOrUpdate();
        Result LoadByKey();
        Result LoadByID();
        Result Load<T>(Func<T, bool> predicate) where T : class;
        Result Load(DBOperativeCollection oColl);
        Result Load(DBOperativeCollection oSelectColl, DBOperativeCollection oWhereColl, DBOperativeCollection oOrderByColl = null);
        Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, MappingScope scope);
        Result CheckInDatabase();
        Result CheckRequiredIDs();
        object GetDataValue(string name);
        Result SetDataValue(string name, object value);
        object GetProperty(string name);
        T GetProperty<T>(string name);
        Result SetProperty(string name, object value);
        SchemaTable GetTheSchemaTable();
        string TableName { get; }
        CDBProvider GetProvider();
    }

    /// <summary>A collection of business components of one moniker.</summary>
    public interface IComponentCollection : IComponent, IEnumerable
    {
        string ChildListCompMoniker { get; }
        int Count { get; }
        int GetTotalCount();
        Result Add(IComponent component);
        Result SetOrderBy(string property, OrderByDirection direction);
        IComponent NewChild();
        Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, int startRow, int maxRows);
    }
}
