// Stand-in for the suite's platform (host): a collection of components of one moniker, loaded
// from the in-memory store by conditions, or as the children of a parent through its linkages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Welririx.Core.Data;
using Welririx.Core.Data.Mapping;

namespace Welririx.Core.Business
{
    [Serializable]
    public abstract class ComponentCollection : Component, IComponentCollection
    {
        private readonly List<IComponent> _items = new List<IComponent>();
        private DBOperativeCollection _orderBy;

        protected ComponentCollection()
        {
        }

        protected ComponentCollection(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>The moniker of the components the collection holds.</summary>
        protected virtual string ChildMoniker
        {
            get { return null; }
        }

        public string ChildListCompMoniker
        {
            get { return ChildMoniker; }
        }

        public int Count
        {
            get
            {
                EnsureLoaded();
                return _items.Count;
            }
        }

        public IComponent this[int index]
        {
            get
            {
                EnsureLoaded();
                return _items[index];
            }
        }

        public int GetTotalCount()
        {
            return Count;
        }

        public IEnumerator GetEnumerator()
        {
            EnsureLoaded();
            return _items.ToList().GetEnumerator();
        }

        /// <summary>A child collection loads its parent's rows when first read.</summary>
        private void EnsureLoaded()
        {
            if (Parent != null && !IsLoaded && _items.Count == 0 && LinkValues().Any())
                Load();
        }

        /// <summary>The columns set on the collection itself (a parent's key, a filter), which its rows must match.</summary>
        private IEnumerable<KeyValuePair<string, object>> LinkValues()
        {
            var data = UnderlyingDataStore;
            return data.ColumnNames.Where(data.IsDirty)
                .Select(c => new KeyValuePair<string, object>(c, data.GetValue(c)))
                .Where(v => !NullDefault.IsEmpty(v.Value));
        }

        /// <summary>Adds a component to the collection, in memory.</summary>
        public virtual Result Add(IComponent comp)
        {
            _items.Add(comp);
            return Result.Success;
        }

        /// <summary>A new component of the collection's moniker, linked to the collection's parent.</summary>
        public IComponent NewChild()
        {
            var child = ServerApplication.NewComponent(ChildMoniker, UserInfo);
            foreach (var link in LinkValues())
                child.UnderlyingDataStore.SetValue(link.Key, link.Value);
            return child;
        }

        public void Remove(IComponent comp)
        {
            _items.Remove(comp);
        }

        public void Clear()
        {
            _items.Clear();
            IsLoaded = false;
        }

        /// <summary>Adds the components not stored yet and updates the changed ones.</summary>
        public override Result Add()
        {
            var result = Result.Success;
            foreach (var item in _items.ToArray())
                result += Save(item);
            return result;
        }

        public override Result Update()
        {
            return Add();
        }

        /// <summary>Deletes every component of the collection.</summary>
        public override Result Delete()
        {
            var result = Result.Success;
            foreach (IComponent item in this)
            {
                var deleted = item.Delete();
                if (!deleted.IsNoDataFound)
                    result += deleted;
            }
            _items.Clear();
            return result;
        }

        private static Result Save(IComponent item)
        {
            var component = item as Component;
            if (component != null && component.IsStored)
                return component.UnderlyingDataStore.HasChanges ? item.Update() : Result.Success;
            return item.Add();
        }

        /// <summary>Points each component at the parent through the linkages, then saves it.</summary>
        internal Result SaveItems(Component parent)
        {
            var result = Result.Success;
            foreach (var link in ParentLinkages.Where(l => string.Equals(l.ParentTable, parent.TableName, StringComparison.OrdinalIgnoreCase)))
            {
                if (!parent.UnderlyingDataStore.HasColumn(link.ParentColumn))
                    continue;
                var value = parent.UnderlyingDataStore.GetValue(link.ParentColumn);
                if (UnderlyingDataStore.HasColumn(link.ChildColumn))
                    UnderlyingDataStore.SetValue(link.ChildColumn, value);
                foreach (var item in _items)
                {
                    if (item.UnderlyingDataStore.HasColumn(link.ChildColumn) && !Equals(item.UnderlyingDataStore.GetValue(link.ChildColumn), value))
                        item.UnderlyingDataStore.SetValue(link.ChildColumn, value);
                }
            }
            foreach (var item in _items.ToArray())
                result += Save(item);
            return result;
        }

        /// <summary>The order of the rows that a load without its own order gives.</summary>
        public Result SetOrderBy(string property, OrderByDirection direction)
        {
            _orderBy = new DBOperativeCollection();
            _orderBy.Add(new IDOperativeByCommonID(TablesProductFamily, ComponentName + "." + property, direction));
            return Result.Success;
        }

        public override Result Load()
        {
            return Load(null, null, null, true, false, 0, 0);
        }

        public override Result LoadByKey()
        {
            return Load();
        }

        public override Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, MappingScope scope)
        {
            return Load(select, where, orderby, CheckNull, bRequiresJoin, 0, 0);
        }

        /// <summary>
        /// Loads the rows the conditions accept, among those matching the columns set on the
        /// collection, in the given order, from a start row and up to a number of rows (0: all).
        /// </summary>
        public virtual Result Load(DBOperativeCollection select, DBOperativeCollection where, DBOperativeCollection orderby, bool CheckNull, bool bRequiresJoin, int startRow, int maxRows)
        {
            _items.Clear();
            var prototype = ServerApplication.NewComponent(ChildMoniker, UserInfo) as Component;
            if (prototype == null)
                return new Result(2025L, ResultSeverity.Error, "Unknown child moniker " + ChildMoniker);
            var links = LinkValues().ToArray();
            Func<IComponentData, bool> linked = r => links.All(l => Equals(r.GetValue(l.Key), l.Value));
            var found = Query.Run(prototype.GetType(), prototype.TableName, UserInfo, where, orderby ?? _orderBy, linked).Skip(startRow);
            if (maxRows > 0)
                found = found.Take(maxRows);
            _items.AddRange(found);
            IsLoaded = true;
            return _items.Count == 0 ? Result.NoDataFound : Result.Success;
        }
    }
}
