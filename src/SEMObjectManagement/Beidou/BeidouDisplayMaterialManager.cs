/*
 * Builds the list of display sites for a parent object from report data, caches it, then filters
 * and sorts it into a result chunk. DisplayObjectKey gives value equality over detail type, parent
 * id and date range, so it can key the cache. On a cache miss, GetDisplayMaterial fetches the
 * parent's order ids and keeps the Beidou report entries whose parent id is one of them. It wraps
 * each kept entry in a BeidouDisplaySite. The cache is cleared before the new list is stored, so
 * it holds one result set at a time. Filtering and sorting are applied after the cache, so cached
 * lists are stored unfiltered and unsorted.
 */
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Performance;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// 用于缓存内存报表中的展位列表数据的Key
    /// </summary>
    public class DisplayObjectKey
    {
        /// <summary>
        /// The four fields together are the key's identity: Equals compares all four, and ToString
        /// joins them for hashing.
        /// </summary>
        protected SEMObjectDetailType _type;
        protected long _parentID;
        protected DateTime _start;
        protected DateTime _end;
        public DisplayObjectKey(SEMObjectDetailType type, long parentId, DateTime start, DateTime end)
        {
            this._type = type;
            this._parentID = parentId;
            this._start = start;
            this._end = end;
        }

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            // Any object that is not a DisplayObjectKey becomes null here and compares unequal.
            DisplayObjectKey other = obj as DisplayObjectKey;
            if (other == null)
            {
                return false;
            }

            return this._type == other._type && this._parentID == other._parentID && this._start == other._start && this._end == other._end;
        }

        /// <summary>
        /// Keys that are equal under Equals print the same string, so they get the same hash, for
        /// example "BeidouAdGroup|42|start|end".
        /// </summary>
        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        public override string ToString()
        {
            return this._type + "|" + this._parentID + "|" + this._start + "|" + this._end;
        }
    }
    
    public class BeidouDisplayMaterialManager
    {
        /// <summary>
        /// Shared by every call; the Clear before Add keeps it at no more than one entry.
        /// </summary>
        static Dictionary<DisplayObjectKey, List<SEMObjectBase>> dicObjs = new Dictionary<DisplayObjectKey, List<SEMObjectBase>>();
        public static SEMObjectResultChunk<SEMObjectBase> GetDisplayMaterial(SEMObjectFilter filter,
            SEMObjectBase parent, DateTime start, DateTime end, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict)
        {
            List<SEMObjectBase> list = new List<SEMObjectBase>();

            DisplayObjectKey key = new DisplayObjectKey(filter.ObjectDetailType, parent.ID, start, end);

            if (dicObjs.ContainsKey(key))
            {
                list = dicObjs[key];
            }
            else
            {
                // Order ids belonging to the parent; a report row is kept only when its ParentID
                // is in this list.
                List<long> orderIds = BeidouUtility.GetPerfOrderIDs(SEMObjectManagementManager.Manager.CurrentAccount, parent.ObjectDetailType, parent.ID, false);

                foreach (var item in reportDict)
                {
                    BeidouReportObjectKey reportKey = item.Key as BeidouReportObjectKey;
                    // Rows whose key is not a BeidouReportObjectKey are skipped, and so are rows
                    // of the Display key type.
                    if (reportKey != null && reportKey.KeyType != ReportKeyType.Display && orderIds.Contains(reportKey.ParentID))
                    {
                        BeidouDisplaySite bs = new BeidouDisplaySite();
                        bs.Performance = item.Value;
                        // The row's ParentID is looked up as an ad group and becomes the site's
                        // parent, while the row's Name becomes the site URL.
                        bs.Parent = SEMObjectManagementManager.Manager.GetObject(reportKey.ParentID, SEMObjectDetailType.BeidouAdGroup);
                        bs.LocalStatus = SEMObjectStatus.Syncronized;
                        bs.URL = reportKey.Name;
                        list.Add(bs);
                    }
                }

                // Asking for a different key evicts the previous list, so alternating between two
                // parents rebuilds the list each time.
                dicObjs.Clear();
                dicObjs.Add(key, list);
            }

            Expression<Func<SEMObjectBase, bool>> searchPredict = filter.SearchPredict;
            if (searchPredict != null)
            {
                // Where and ToList build a new list, so the cached list itself is not narrowed by
                // the search.
                list = list.Where(searchPredict.Compile()).ToList();
            }

            string orderBy = string.Empty;
            if (filter != null)
            {
                orderBy = filter.OrderBy;
            }

            int SortedCount = list.Count;


                if (!string.IsNullOrEmpty(orderBy))//如果orderBy有值
                {
                    //然后判断排序的方向
                    string strOrder = "";
                    // OrderBy is expected as "column direction": "Name asc" sorts ascending, "Name
                    // desc" or any other second word sorts descending, and "Name" alone or three
                    // words leaves the order unchanged.
                    string[] strTemp = orderBy.Split(' ');//通过空格来判断哪个列名和相反的方向
                    if (strTemp.Count() == 2)
                    {
                        string colname = strTemp[0];
                        strOrder = strTemp[1];
                        if (strOrder.ToLower().Equals("asc"))
                        {
                            if (SortedCount > 0)
                            {
                                // Each element's sort value is read through
                                // DBHelper.GetSortByPropertyValue using the column name.
                                list = list.OrderBy(val => DBHelper.GetSortByPropertyValue(val, colname)).Skip(0).Take(SortedCount).ToList();

                            }
                            else
                            {
                                list = list.OrderBy(val => DBHelper.GetSortByPropertyValue(val, colname)).Skip(0).ToList();
                            }
                        }
                        else
                        {
                            if (SortedCount > 0)
                            {
                                list = list.OrderByDescending(val => DBHelper.GetSortByPropertyValue(val, colname)).Skip(0).Take(SortedCount).ToList();
                            }
                            else
                            {
                                list = list.OrderByDescending(val => DBHelper.GetSortByPropertyValue(val, colname)).Skip(0).ToList();
                            }
                        }

                    }


                }
                // Total and returned counts are both the final list size; when no search and no
                // sort apply, the chunk carries the cached list instance itself.
                return new SEMObjectResultChunk<SEMObjectBase>(list.Count, list.Count, list, null);
        }
    }
}
