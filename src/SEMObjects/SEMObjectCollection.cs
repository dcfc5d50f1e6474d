using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Children of one object (its Parent), of one detail type (ElementType). The elements are
    /// fetched from the management service of the parent's site the first time they are read.
    /// Every change is announced: CollectionChanging/CollectionChanged for one element,
    /// CollectionBatchChanging/CollectionBatchChanged for AddRange and Clear; the parent turns
    /// these into store and change-service calls. Between BeginUpdate and EndUpdate nothing is
    /// announced.
    /// </summary>
    public class SEMObjectCollection<T> : ISEMObjectList<T> where T : SEMObjectBase
    {
        private readonly object syncRoot = new object();
        private SEMObjectBase parent;
        private SEMObjectDetailType? elementType;
        /// <summary>
        /// Null until the elements are loaded.
        /// </summary>
        private List<T> items;
        /// <summary>
        /// True for the collection of a leaf object: it never loads anything.
        /// </summary>
        private bool isEmptyCollection;
        private int updateCount;

        public event CollectionChangeEventHandler CollectionChanging;
        public event CollectionChangeEventHandler CollectionChanged;
        public event CollectionBatchChangeEventHandler CollectionBatchChanging;
        public event CollectionBatchChangeEventHandler CollectionBatchChanged;

        public SEMObjectCollection(SEMObjectBase parent)
        {
            this.parent = parent;
        }

        /// <summary>
        /// A collection that starts empty and never loads from the store, for objects that have
        /// no children.
        /// </summary>
        public static SEMObjectCollection<T> GetEmptyCollection(SEMObjectBase parent)
        {
            SEMObjectCollection<T> collection = new SEMObjectCollection<T>(parent);
            collection.isEmptyCollection = true;
            collection.items = new List<T>();
            return collection;
        }

        /// <summary>
        /// The owner of the elements. Elements added while it is set get it as their Parent; a
        /// collection detached from its owner (Parent null) no longer re-parents anything.
        /// </summary>
        public SEMObjectBase Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>
        /// Detail type of the elements, used to load them; by default the parent's child type.
        /// </summary>
        public SEMObjectDetailType ElementType
        {
            get
            {
                if (elementType.HasValue)
                {
                    return elementType.Value;
                }
                return parent != null ? parent.ChildObjectDetailType : SEMObjectDetailType.Unknown;
            }
            set { elementType = value; }
        }

        private List<T> Items
        {
            get
            {
                EnsureLoaded();
                return items;
            }
        }

        private ISEMObjectManagement GetManagementService()
        {
            if (parent == null || parent.Site == null)
            {
                return null;
            }
            return parent.Site.GetService(typeof(ISEMObjectManagement)) as ISEMObjectManagement;
        }

        private void EnsureLoaded()
        {
            if (items != null)
            {
                return;
            }

            lock (syncRoot)
            {
                if (items != null)
                {
                    return;
                }

                List<T> loaded = new List<T>();
                ISEMObjectManagement management = isEmptyCollection ? null : GetManagementService();
                if (management != null)
                {
                    // Start 0 and count -1 fetch every element in one chunk.
                    using (SEMObjectResultChunk<SEMObjectBase> chunk = management.GetObjects(parent, ElementType, 0, -1))
                    {
                        if (chunk != null)
                        {
                            foreach (SEMObjectBase semObject in chunk.Result)
                            {
                                T element = semObject as T;
                                if (element != null)
                                {
                                    element.Parent = parent;
                                    loaded.Add(element);
                                }
                            }
                        }
                    }
                }
                items = loaded;
            }
        }

        private bool Notifying
        {
            get { return updateCount == 0; }
        }

        private void Attach(T item)
        {
            if (parent != null && item != null)
            {
                item.Parent = parent;
            }
        }

        protected virtual void OnCollectionChanging(CollectionChangeEventArgs e)
        {
            CollectionChangeEventHandler handler = CollectionChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnCollectionChanged(CollectionChangeEventArgs e)
        {
            CollectionChangeEventHandler handler = CollectionChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnCollectionBatchChanging(CollectionBatchChangeEventArgs e)
        {
            CollectionBatchChangeEventHandler handler = CollectionBatchChanging;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnCollectionBatchChanged(CollectionBatchChangeEventArgs e)
        {
            CollectionBatchChangeEventHandler handler = CollectionBatchChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Adds all elements as one batch change. A null or empty sequence changes nothing.
        /// </summary>
        public virtual void AddRange(IEnumerable<T> collection)
        {
            if (collection == null)
            {
                return;
            }

            List<T> added = collection.ToList();
            if (added.Count == 0)
            {
                return;
            }

            List<T> list = Items;
            bool notify = Notifying;
            if (notify)
            {
                OnCollectionBatchChanging(new CollectionBatchChangeEventArgs(CollectionChangeAction.Add, added));
            }
            foreach (T item in added)
            {
                Attach(item);
            }
            // Loading the elements may already have fetched the new ones from the store.
            var held = new HashSet<T>(list);
            list.AddRange(added.Where(held.Add));
            if (notify)
            {
                OnCollectionBatchChanged(new CollectionBatchChangeEventArgs(CollectionChangeAction.Add, added));
            }
        }

        /// <summary>
        /// Drops the loaded elements without announcing anything, so the next read fetches them
        /// again from the store. A collection that has no store to load from keeps its elements.
        /// </summary>
        public void Reload()
        {
            lock (syncRoot)
            {
                if (!isEmptyCollection && GetManagementService() != null)
                {
                    items = null;
                }
            }
        }

        /// <summary>
        /// A new collection with the same parent and element type holding the elements, cloned
        /// each with Clone(deepClone). Nothing is announced.
        /// </summary>
        public SEMObjectCollection<T> Clone(bool deepClone)
        {
            SEMObjectCollection<T> clone = new SEMObjectCollection<T>(parent);
            clone.elementType = elementType;
            clone.isEmptyCollection = isEmptyCollection;
            clone.items = Items.Select(item => (T)item.Clone(deepClone)).ToList();
            return clone;
        }

        #region ISEMObjectList<T>

        /// <summary>
        /// Stops announcing changes until the matching EndUpdate; calls nest.
        /// </summary>
        public void BeginUpdate()
        {
            lock (syncRoot)
            {
                updateCount++;
            }
        }

        public void EndUpdate()
        {
            lock (syncRoot)
            {
                if (updateCount > 0)
                {
                    updateCount--;
                }
            }
        }

        #endregion

        #region IList<T>

        public int IndexOf(T item)
        {
            return Items.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            List<T> list = Items;
            bool notify = Notifying;
            if (notify)
            {
                OnCollectionChanging(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
            }
            Attach(item);
            list.Insert(index, item);
            if (notify)
            {
                OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, item));
            }
        }

        public void RemoveAt(int index)
        {
            Remove(Items[index]);
        }

        /// <summary>
        /// Setting an element announces the removal of the old one and the addition of the new.
        /// </summary>
        public T this[int index]
        {
            get { return Items[index]; }
            set
            {
                List<T> list = Items;
                T old = list[index];
                bool notify = Notifying;
                if (notify)
                {
                    OnCollectionChanging(new CollectionChangeEventArgs(CollectionChangeAction.Remove, old));
                    OnCollectionChanging(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
                }
                Attach(value);
                list[index] = value;
                if (notify)
                {
                    OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, old));
                    OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Add, value));
                }
            }
        }

        #endregion

        #region ICollection<T>

        public void Add(T item)
        {
            Insert(Items.Count, item);
        }

        /// <summary>
        /// Removes all elements as one batch change; an empty collection announces nothing.
        /// </summary>
        public void Clear()
        {
            List<T> list = Items;
            if (list.Count == 0)
            {
                return;
            }

            List<T> removed = list.ToList();
            bool notify = Notifying;
            if (notify)
            {
                OnCollectionBatchChanging(new CollectionBatchChangeEventArgs(CollectionChangeAction.Remove, removed));
            }
            list.Clear();
            if (notify)
            {
                OnCollectionBatchChanged(new CollectionBatchChangeEventArgs(CollectionChangeAction.Remove, removed));
            }
        }

        public bool Contains(T item)
        {
            return Items.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            Items.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false, announcing nothing, when the item is not in the collection.
        /// </summary>
        public bool Remove(T item)
        {
            List<T> list = Items;
            int index = list.IndexOf(item);
            if (index < 0)
            {
                return false;
            }

            bool notify = Notifying;
            if (notify)
            {
                OnCollectionChanging(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
            }
            list.RemoveAt(index);
            if (notify)
            {
                OnCollectionChanged(new CollectionChangeEventArgs(CollectionChangeAction.Remove, item));
            }
            return true;
        }

        #endregion

        #region IEnumerable<T>

        public IEnumerator<T> GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
