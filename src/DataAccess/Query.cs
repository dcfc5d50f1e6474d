using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;

using GarveRel.DataAccess.Core;
using GarveRel.DataAccess.Entites;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Finds objects of the account: those loaded already, else from the store (and keeps them
    /// as loaded, so that one row gives one object).
    /// </summary>
    public class Query
    {
        private readonly DataService dataService;

        public Query(DataService dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// The object of the id and type, or null when the store has none.
        /// </summary>
        public SEMObjectBase GetObject(long id, SEMObjectDetailType detailType)
        {
            SEMObjectBase semObject = this.dataService.GetLoaded(detailType, id);
            if (semObject != null || this.dataService.Store == null)
            {
                return semObject;
            }
            semObject = this.dataService.Store.LoadById(detailType, id);
            return semObject == null ? null : this.dataService.Track(new[] { semObject })[0];
        }

        /// <summary>
        /// The children of the type under the parent that match the predicate (all of them
        /// without one); objects further down (a campaign's keywords, an account's ad groups) are
        /// those under each object between. A monitor folder's keywords are its monitors that watch
        /// a keyword (their MaterialId's); a folder read counts those of them not deleted.
        /// </summary>
        public List<SEMObjectBase> GetChildObjects(SEMObjectBase parent, SEMObjectDetailType childType, Expression<Func<SEMObjectBase, bool>> searchPredicate)
        {
            if (parent == null || this.dataService.Store == null)
            {
                return new List<SEMObjectBase>();
            }
            if (parent.ObjectDetailType == SEMObjectDetailType.PhoenixFolder && childType == SEMObjectDetailType.PhoenixKeyword)
            {
                List<SEMObjectBase> monitors = GetChildObjects(parent, SEMObjectDetailType.PhoenixMonitor, null).Where(m => ((PhoenixMonitor)m).MonitorObject != null).ToList();
                return searchPredicate == null ? monitors : monitors.Where(searchPredicate.Compile()).ToList();
            }
            SEMObjectTable table = SEMObjectTable.Get(childType);
            if (table != null && table.ParentType != parent.ObjectDetailType && IsAbove(parent.ObjectDetailType, table.ParentType))
            {
                return GetChildObjects(parent, table.ParentType, null).SelectMany(between => GetChildObjects(between, childType, searchPredicate)).ToList();
            }
            List<SEMObjectBase> children = this.dataService.Track(this.dataService.Store.LoadByParent(childType, parent.ID));
            using (new ChangeNotificationDisabler(this.dataService.ChangeService))
            foreach (SEMObjectBase child in children)
            {
                child.Parent = parent;
                PhoenixMonitor monitor = child as PhoenixMonitor;
                if (monitor != null && monitor.MonitorObject == null)
                {
                    monitor.MonitorObject = GetObject(monitor.MaterialId, SEMObjectDetailType.PhoenixKeyword);
                }
                PhoenixFolder folder = child as PhoenixFolder;
                if (folder != null)
                {
                    folder.MonitorCount = GetChildObjects(folder, SEMObjectDetailType.PhoenixKeyword, null).Count(m => m.LocalStatus != SEMObjectStatus.Deleted);
                }
            }
            return searchPredicate == null ? children : children.Where(searchPredicate.Compile()).ToList();
        }

        /// <summary>
        /// Whether the store keeps objects of the type under objects of the ancestor type, at any
        /// depth.
        /// </summary>
        private static bool IsAbove(SEMObjectDetailType ancestor, SEMObjectDetailType type)
        {
            for (SEMObjectTable table = SEMObjectTable.Get(type); table != null; table = SEMObjectTable.Get(table.ParentType))
            {
                if (table.ParentType == ancestor)
                {
                    return true;
                }
            }
            return false;
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByParentFromDB(SEMObjectBase parent, SEMObjectDetailType childType)
        {
            List<SEMObjectBase> children = GetChildObjects(parent, childType, null);
            return new SEMObjectCommandResult<SEMObjectBase>(children.Count, children);
        }

        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType objDetailType)
        {
            if (this.dataService.Store == null)
            {
                return new SEMObjectCommandResult<SEMObjectBase>(0, new List<SEMObjectBase>());
            }
            List<SEMObjectBase> list = this.dataService.Track(this.dataService.Store.Load(objDetailType, null, null));
            return new SEMObjectCommandResult<SEMObjectBase>(list.Count, list);
        }

        /// <summary>
        /// The backup copies (the server's state) of the objects, one page of perPageCount from
        /// page currentPageNum (1 first); perPageCount -1 gives all. TotalCount counts them all.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjectsBak(IEnumerable<SEMObjectBase> semObjects, SEMObjectDetailType type, int currentPageNum, int perPageCount)
        {
            var ids = new HashSet<long>(semObjects.Select(o => o.ID));
            return Page(LoadBak(type, null, null).Where(o => ids.Contains(o.ID)).ToList(), currentPageNum, perPageCount);
        }

        /// <summary>
        /// The backup copies of the parent's children of the type, paged as GetObjectsBak.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjectsBakByParent(SEMObjectBase parent, SEMObjectDetailType type, int currentPageNum, int perPageCount)
        {
            return Page(LoadBak(type, "ParentId = @parentId", new Dictionary<string, object> { { "@parentId", parent.ID } }), currentPageNum, perPageCount);
        }

        private List<SEMObjectBase> LoadBak(SEMObjectDetailType type, string condition, IDictionary<string, object> parameters)
        {
            return this.dataService.Store == null ? new List<SEMObjectBase>() : this.dataService.Store.LoadBak(type, condition, parameters);
        }

        private static SEMObjectCommandResult<SEMObjectBase> Page(List<SEMObjectBase> all, int currentPageNum, int perPageCount)
        {
            List<SEMObjectBase> page = perPageCount < 0 ? all
                : all.Skip(Math.Max(currentPageNum - 1, 0) * perPageCount).Take(perPageCount).ToList();
            return new SEMObjectCommandResult<SEMObjectBase>(all.Count, page.Count, page);
        }

        /// <summary>
        /// The parents of the objects, each once, in the order of their first child.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetObjectsParent(IEnumerable<SEMObjectBase> semObjs)
        {
            var parents = new List<SEMObjectBase>();
            if (semObjs == null)
            {
                return parents;
            }
            var seen = new HashSet<SEMObjectKey>();
            foreach (SEMObjectBase semObj in semObjs.Where(o => o != null))
            {
                SEMObjectBase parent = GetObject(semObj.ParentID, semObj.ParentObjectDetailType) ?? semObj.Parent;
                if (parent != null && seen.Add(new SEMObjectKey(parent)))
                {
                    parents.Add(parent);
                }
            }
            return parents;
        }

        /// <summary>
        /// The validation errors last set on the object (none when none were set, as the
        /// validation, which counts them, expects).
        /// </summary>
        public IEnumerable<SEMObjectValidationResult> GetObjectValidationErrors(SEMObjectBase semObject)
        {
            if (semObject == null)
            {
                return null;
            }
            lock (this.dataService.ValidationErrors)
            {
                IEnumerable<SEMObjectValidationResult> errors;
                return this.dataService.ValidationErrors.TryGetValue(new SEMObjectKey(semObject), out errors) ? errors : new SEMObjectValidationResult[0];
            }
        }

        /// <summary>
        /// The days of the account's dashboard performance that have been downloaded.
        /// </summary>
        public IEnumerable<PerformanceOrderObject> GetAllPerfOrder()
        {
            return ReadPerfOrders("PerfType = @PerfType", new Dictionary<string, object> { { "@PerfType", SEMObjectPerformanceType.Undefine } },
                () => new PerformanceOrderObject());
        }

        /// <summary>
        /// The days downloaded of the report of the type, for every object it covers.
        /// </summary>
        public IEnumerable<PerformanceOrderObject> GetAllPerfOrder(SEMObjectPerformanceType type)
        {
            return ReadPerfOrders("PerfType = @PerfType", new Dictionary<string, object> { { "@PerfType", type } },
                () => new ReportOrderObject());
        }

        /// <summary>
        /// The days downloaded of the report of the type for the object of the id.
        /// </summary>
        public IEnumerable<PerformanceOrderObject> GetAllPerfOrder(SEMObjectPerformanceType type, long id)
        {
            return ReadPerfOrders("PerfType = @PerfType AND LevelId = @LevelId",
                new Dictionary<string, object> { { "@PerfType", type }, { "@LevelId", id } }, () => new ReportOrderObject());
        }

        /// <summary>
        /// The days downloaded of the report of the type for the objects of the ids.
        /// </summary>
        public IEnumerable<PerformanceOrderObject> GetAllPerfOrder(SEMObjectPerformanceType type, List<long> ids)
        {
            var orders = new List<PerformanceOrderObject>();
            foreach (long id in ids ?? new List<long>())
            {
                orders.AddRange(GetAllPerfOrder(type, id));
            }
            return orders;
        }

        /// <summary>
        /// One page of the parent's children of the filter's detail type (the parent's child type without a
        /// filter) that match the filter's predicate: count of them from index start on, or all of them when count
        /// is not positive (-1 asks for all, whatever start). TotalCount counts all that match.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjects(SEMObjectBase parent, int start, int count, SEMObjectFilter filter)
        {
            return GetObjectWithReport(parent, start, count, filter, null);
        }

        /// <summary>
        /// GetObjects, with each object of the page given the performance that reportCallback finds for it.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjectWithReport(SEMObjectBase parent, int start, int count, SEMObjectFilter filter,
            Func<SEMObjectBase, SEMObjectSimplePerfBase> reportCallback)
        {
            if (parent == null)
            {
                return new SEMObjectCommandResult<SEMObjectBase>(0, 0, new List<SEMObjectBase>());
            }
            SEMObjectDetailType childType = filter != null ? filter.ObjectDetailType : parent.ChildObjectDetailType;
            List<SEMObjectBase> all = GetChildObjects(parent, childType, filter != null ? filter.SearchPredict : null);
            List<SEMObjectBase> page = (count > 0 ? all.Skip(Math.Max(start, 0)).Take(count) : all).ToList();
            if (reportCallback != null)
            {
                foreach (SEMObjectBase semObject in page)
                {
                    semObject.Performance = reportCallback(semObject);
                }
            }
            return new SEMObjectCommandResult<SEMObjectBase>(all.Count, page.Count, page);
        }

        /// <summary>
        /// A name for a new child of the type under the parent that none of its children of the type has: the
        /// type's text followed by the smallest number from 1 on that is free (names compared regardless of case).
        /// </summary>
        public string GetUniqueObjectname(SEMObjectBase parent, SEMObjectDetailType objectType)
        {
            var names = new HashSet<string>(GetChildObjects(parent, objectType, null).Where(o => o.Name != null).Select(o => o.Name),
                StringComparer.CurrentCultureIgnoreCase);
            string baseName = null;
            // A detail type may stand under several names (one value): the first that names an object type counts.
            foreach (string typeName in Enum.GetNames(typeof(SEMObjectDetailType)).Where(n => (SEMObjectDetailType)Enum.Parse(typeof(SEMObjectDetailType), n) == objectType))
            {
                bool isBeidou = typeName.StartsWith("Beidou", StringComparison.Ordinal);
                SEMObjectType type;
                if (baseName == null && Enum.TryParse(typeName.Substring(isBeidou ? 6 : typeName.StartsWith("Phoenix", StringComparison.Ordinal) ? 7 : 0), true, out type))
                {
                    baseName = isBeidou ? SEMObjectUtils.GetBeidouObjectTypeText(type) : SEMObjectUtils.GetObjectTypeText(type);
                }
            }
            if (string.IsNullOrEmpty(baseName))
            {
                baseName = objectType.ToString();
            }
            int number = 1;
            while (names.Contains(baseName + number))
            {
                number++;
            }
            return baseName + number;
        }

        /// <summary>
        /// The performance rows of the type stored for the days from startDate to endDate: page pageIndex (0
        /// first) of pageSize rows, or all of them when either is negative.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectPerfBase> GetPerformance(int pageIndex, int pageSize, SEMObjectPerformanceType type, DateTime startDate, DateTime endDate)
        {
            var all = new List<SEMObjectPerfBase>();
            if (this.dataService.Store != null)
            {
                PerfStore.Read(this.dataService.Store.ConnectionString, type, startDate, endDate, null, null, all.AddRange);
            }
            List<SEMObjectPerfBase> page = pageIndex < 0 || pageSize < 0 ? all : all.Skip(pageIndex * pageSize).Take(pageSize).ToList();
            return new SEMObjectCommandResult<SEMObjectPerfBase>(all.Count, page.Count, page);
        }

        /// <summary>
        /// Reads the Beidou performance rows of the type from start to end, handing them to pageLoaded in pages;
        /// isCanceled is called before each page (it throws to stop), progress after it.
        /// </summary>
        public void QueryReportDataFromDB_Beidou(SEMObjectPerformanceType type, DateTime start, DateTime end,
            Action isCanceled, Action<int, int, int> progress, Action<List<SEMObjectPerfBase>> pageLoaded)
        {
            if (this.dataService.Store == null)
            {
                return;
            }
            PerfStore.Read(this.dataService.Store.ConnectionString, type, start, end, isCanceled, progress, pageLoaded);
        }

        private List<PerformanceOrderObject> ReadPerfOrders(string condition, IDictionary<string, object> parameters, Func<PerformanceOrderObject> create)
        {
            var orders = new List<PerformanceOrderObject>();
            if (this.dataService.Store == null)
            {
                return orders;
            }
            using (IDataReader reader = SQLiteHelper.ExecuteReader(this.dataService.Store.ConnectionString,
                "SELECT OrderDate, RequestDate FROM PerformanceOrder WHERE " + condition + " ORDER BY OrderDate", parameters))
            {
                while (reader.Read())
                {
                    PerformanceOrderObject order = create();
                    order.OrderDate = (DateTime)reader["OrderDate"];
                    order.RequestDate = reader["RequestDate"] == DBNull.Value ? (DateTime?)null : (DateTime)reader["RequestDate"];
                    orders.Add(order);
                }
            }
            return orders;
        }
    }
}
