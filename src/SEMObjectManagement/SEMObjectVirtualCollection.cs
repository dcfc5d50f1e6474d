/*
 * Wraps a lazily loaded in-memory list of the SEM objects under a parent, fetched through a
 * management service found via the parent's component site. The first access through Count, the
 * indexer, Add or Remove loads the whole result once under a lock. When the filter names no
 * OrderBy, the load applies a default ordering, and the list is then kept. Clear drops the list,
 * so the next access tries to load again. Enumeration walks indices through the indexer, so it
 * sees the live list rather than a snapshot. The params constructor supplies the list up front, so
 * no load is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using System.ComponentModel;

namespace GarveRel.SEMObjectManagement
{
    public sealed class SEMObjectVirtualCollection<T> :  IDisposable ,IEnumerable<T> where T : SEMObjectBase
    {
        /// <summary>
        /// Above this total count the default ordering is skipped. With 250000 results the list
        /// keeps the order the service returned, while with 200000 it is sorted.
        /// </summary>
        private const int MaxCountForDefaultSort = 200000;

        /// <summary>
        /// Null means the list is not loaded yet. It stays null when no service is found, so every
        /// later access retries the load.
        /// </summary>
        private List<SEMObjectBase> resChunkList = null;
        private SEMObjectFilter filter = null;

        public SEMObjectVirtualCollection(SEMObjectBase parent, SEMObjectFilter filter)
            : this(parent,filter,0)
        {
        }

        public SEMObjectVirtualCollection(SEMObjectBase parent, SEMObjectFilter filter, int maximumInMemoryCount)
        {
            this.Parent = parent;

            this.filter = filter;
         
        }

        /// <summary>
        /// The given objects become the list directly, with Parent and filter left null, so no
        /// service lookup or load happens while this list is present.
        /// </summary>
        public SEMObjectVirtualCollection( params T[] result)
        {
            this.Parent = null;
            this.resChunkList = result.Cast<SEMObjectBase>().ToList();
        }

        public SEMObjectBase Parent
        {
            get;
            private set;
        }

        public bool ShowStatistics { get; set; }

        public DistributionTypes ShowType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        private List<SEMObjectBase> ResInternalChunklList
        {
            get
            {
                EnsureResInternalList();

                return this.resChunkList;
            }
        }

        /// <summary>
        /// The outer null test avoids taking the lock once the list is loaded. The inner test stops
        /// a thread that waited on the lock from loading a second time.
        /// </summary>
        private void EnsureResInternalList()
        {
            if (this.resChunkList == null)
            {
                lock (this)
                {
                    if (this.resChunkList == null)
                    {
                        LoadResElementChunk(0);
                    }
                }
            }
        }

        private void LoadResElementChunk(int chunkIndex)
        {
            // The service is null when Parent is null or has no site, and in that case nothing is
            // loaded.
            ISEMObjectManagementExt me = GetService<ISEMObjectManagementExt>();

              if (me != null)
              {
                  // With ShowStatistics set, the call uses the overload that also takes ShowType
                  // and the date range. Otherwise only the parent, range and filter are passed.
                  using (SEMObjectResultChunk<SEMObjectBase> chunk = ShowStatistics ? me.GetObjects(
                     Parent, 0, -1, filter,ShowType,StartDate,EndDate) : me.GetObjects(Parent, 0, -1, filter))
                  {
                      // A null chunk yields an empty list, so a loaded but empty collection
                      // reports a Count of 0.
                      IEnumerable<SEMObjectBase> result = chunk != null ? chunk.Result : new List<SEMObjectBase>();

                      // Default ordering applies only when the filter gives no OrderBy and the
                      // total is within MaxCountForDefaultSort. Detail types not listed below keep
                      // the service order.
                      if (chunk != null && chunk.TotalCount <= MaxCountForDefaultSort && string.IsNullOrEmpty(filter.OrderBy))
                      {
                          switch (filter.ObjectDetailType)
                          {
                              case SEMObjectDetailType.PhoenixCampaign:
                                  // The second OrderBy re-sorts the whole sequence on the deleted
                                  // flag. Because LINQ ordering is stable, the name order survives
                                  // inside each group, so A (deleted), B and C come out as B, C,
                                  // A.
                                  result = chunk.Result.OrderBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.Deleted ? 1 : 0);
                                  break;
                              case SEMObjectDetailType.PhoenixAdGroup:
                                  // Ad groups sort by parent name and then their own name, with
                                  // deleted ones again moved to the end.
                                  result = chunk.Result.OrderBy(c => c.Parent.Name).ThenBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.Deleted ? 1 : 0);
                                  break;
                              case SEMObjectDetailType.BeidouCampaign:
                              case SEMObjectDetailType.BeidouAdGroup:
                              case SEMObjectDetailType.BeidouAd:
                              case SEMObjectDetailType.BeidouImageAd:
                              case SEMObjectDetailType.BeidouWordAd:
                              case SEMObjectDetailType.BeidouSite:
                              case SEMObjectDetailType.BeidouExcludeSite:
                              case SEMObjectDetailType.BeidouExcludePeople:
                              case SEMObjectDetailType.BeidouExcludeIp:
                                  // Beidou objects sort by grandparent name, parent name and then
                                  // their own name, so these types must have two levels of
                                  // parents.
                                  result = chunk.Result.OrderBy(c => c.Parent.Parent.Name).ThenBy(c => c.Parent.Name).ThenBy(c => c.Name).OrderBy(c => c.LocalStatus == SEMObjectStatus.Deleted ? 1 : 0);
                                  break;
                          }
                      }

                      // ToList runs the deferred ordering before the using block disposes the
                      // chunk, so the kept list never reads from a disposed chunk.
                      resChunkList = result.ToList();
                  }
              }


        }

        /// <summary>
        /// Adding goes through the lazy property, so adding to an unloaded collection first loads
        /// the existing objects and appends the new ones after them.
        /// </summary>
        public void Add( T[] items)
        {
              this.ResInternalChunklList.AddRange(items);
        }

        /// <summary>
        /// List.Remove drops the first equal element for each item and ignores items that are not
        /// present.
        /// </summary>
        public void Remove(HashSet<T> items)
        {
            foreach (var c in items)
            {
                this.ResInternalChunklList.Remove(c);
            }
        }

        /// <summary>
        /// IndexOf reads the field directly, so an unloaded collection returns -1 without
        /// triggering a load.
        /// </summary>
        public int IndexOf(T item)
        {
            return resChunkList != null ? this.resChunkList.IndexOf(item) : -1;
        }

        /// <summary>
        /// Reading Count triggers the load. An index at or past the end returns null instead of
        /// throwing.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return this.Count > index ? (T)this.resChunkList[index] : null;
            }
        }

        /// <summary>
        /// Reading the property loads the list, and the list is null only if no service was found.
        /// </summary>
        public int Count
        {
            get
            {
                if (this.ResInternalChunklList == null)
                    return 0;

                return this.resChunkList.Count;
            }
        }

        /// <summary>
        /// Clear does nothing when the list is not loaded. After clearing, Parent is null, so a
        /// later access finds no service, the list stays null and Count returns 0.
        /// </summary>
        public void Clear()
        {
            if (this.resChunkList != null)
            {
                this.resChunkList.Clear(); 

                this.resChunkList = null;
                this.Parent = null;
                GC.Collect();
            }
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return new InternalEnumerator<T>(this);
        }

        #endregion

        /// <summary>
        /// The enumerator holds only a position and reads each element through the indexer, so
        /// additions or removals during a walk change what it yields.
        /// </summary>
        class InternalEnumerator<S> : IEnumerator<S> where S : SEMObjectBase
        {
            private int index = -1;
            private SEMObjectVirtualCollection<S> collection = null;

            public InternalEnumerator(SEMObjectVirtualCollection<S> collection)
            {
                this.collection = collection;
            }

            #region IEnumerator<S> Members

            public S Current
            {
                get { return this.collection[index]; }
            }

            #endregion

            #region IDisposable Members

            void IDisposable.Dispose()
            {
                
            }

            #endregion

            #region IEnumerator Members

            object System.Collections.IEnumerator.Current
            {
                get { return this.Current; }
            }

            /// <summary>
            /// MoveNext advances and then compares with the current Count, so the walk ends if the
            /// list shrinks. Starting at -1 makes the first call land on index 0.
            /// </summary>
            bool System.Collections.IEnumerator.MoveNext()
            {
                this.index ++;

                return this.index < this.collection.Count;
            }

            void System.Collections.IEnumerator.Reset()
            {
                this.index = -1;
            }

            #endregion
        }

        #region System.Collections.IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            
        }

        #endregion

        /// <summary>
        /// Services are resolved through the parent's Site, with Parent used as an IComponent. The
        /// result is null when Parent or its Site is absent or the site does not provide the
        /// service.
        /// </summary>
        private S GetService<S>() where S : class
        {
            S service = default(S);

            IComponent comp = this.Parent;
            if (comp != null && comp.Site != null)
            {
                service = (S)comp.Site.GetService(typeof(S));
            }

            return service;
        }
    }
}
