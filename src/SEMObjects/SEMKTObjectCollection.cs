/*
 * Wraps a private List<T> and forwards every IList<T> member to it, limiting T to SEMObjectBase
 * and adding an AddRange that tolerates null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Represents a collection of SEMObject.
    /// </summary>
    public class SEMKTObjectCollection<T> : IList<T> where T : SEMObjectBase
    {
        /// <summary>
        /// The only state; every member reads or writes this list.
        /// </summary>
        List<T> innerList = new List<T>();

        #region for AddRange method
        public virtual void AddRange(IEnumerable<T> collection)
        {
            // A null collection is ignored rather than throwing; the method is virtual so
            // subclasses may extend it.
            if (collection != null)
            {
                innerList.AddRange(collection);
            }
        }
        #endregion

        #region IList<T> 成员

        public int IndexOf(T item)
        {
            // IndexOf, Contains and Remove use the list's default equality for T, so any Equals
            // override on the items applies.
            return innerList.IndexOf(item);
        }

        public void Insert(int index, T item)
        {
            innerList.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            innerList.RemoveAt(index);
        }

        public T this[int index]
        {
            get
            {
                return innerList[index];
            }
            set
            {
                innerList[index] = value;
            }
        }
        #endregion

        #region ICollection<T> 成员

        public void Add(T item)
        {
            innerList.Add(item);
        }

        public void Clear()
        {
            innerList.Clear();
        }

        public bool Contains(T item)
        {
            return innerList.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            innerList.CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return innerList.Count; }
        }

        public bool IsReadOnly
        {
            // Reports the wrapped list's value, which for List<T> is false.
            get { return ((ICollection<T>)innerList).IsReadOnly; }
        }

        public bool Remove(T item)
        {
            return innerList.Remove(item);
        }
        #endregion

        #region IEnumerable<T> 成员

        public IEnumerator<T> GetEnumerator()
        {
            // Hands out the list's own enumerator, so changing the collection during a foreach
            // throws.
            return innerList.GetEnumerator();
        }

        #endregion

        #region IEnumerable 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator routes to the generic one.
            return GetEnumerator();
        }

        #endregion
    }
}
