using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.Beidou;
using GarveRel.DataAccess.Core;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Adds objects to the account's store.
    /// </summary>
    public class Add
    {
        private readonly DataService dataService;

        public Add(DataService dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// Stores new objects and keeps them as loaded.
        /// </summary>
        public void Insert(List<SEMObjectBase> semObjects)
        {
            InsertDB(semObjects);
        }

        /// <summary>
        /// Stores objects (each not yet loaded under an id of its own, GiveFreeIds) and keeps them as loaded.
        /// </summary>
        public void InsertDB(IEnumerable<SEMObjectBase> semObjects)
        {
            if (semObjects == null)
            {
                return;
            }
            List<SEMObjectBase> list = semObjects.Where(o => o != null).ToList();
            if (list.Count == 0)
            {
                return;
            }
            try
            {
                this.dataService.Store.GiveFreeIds(list.Where(o => this.dataService.GetLoaded(o.ObjectDetailType, o.ID) != o));
                this.dataService.Store.Save(list);
            }
            catch (Exception)
            {
                ServiceDataManager.IsUpdateDBFailed = true;
                throw;
            }
            this.dataService.Track(list);
        }

        /// <summary>
        /// Records the days of the account's dashboard performance as downloaded: each key of
        /// requests is a day, its value the time it was requested.
        /// </summary>
        public void CreatePerfOrders(Dictionary<DateTime, DateTime> requests)
        {
            if (requests == null || requests.Count == 0)
            {
                return;
            }
            SQLiteHelper.ExecuteBatch(this.dataService.Store.ConnectionString,
                "INSERT OR REPLACE INTO PerformanceOrder (OrderDate, RequestDate, PerfType, LevelId) VALUES (@OrderDate, @RequestDate, @PerfType, 0)",
                requests.Select(r => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    { "@OrderDate", r.Key }, { "@RequestDate", r.Value }, { "@PerfType", SEMObjectPerformanceType.Undefine }
                }).ToList());
        }

        /// <summary>
        /// Stores the performance rows read from the report files of the results (each a tab-separated report
        /// with a header row, as the report jobs download it) and records the days of requests as downloaded.
        /// A result without a file adds no rows.
        /// </summary>
        public void CreatePerf(SEMAccountBase account, IEnumerable<ReportResult> results, Dictionary<DateTime, DateTime> requests)
        {
            var perfs = new List<SEMObjectPerfBase>();
            foreach (ReportResult result in results ?? Enumerable.Empty<ReportResult>())
            {
                perfs.AddRange(PhoenixReportFile.Read(result));
            }
            PerfStore.Save(this.dataService.Store.ConnectionString, perfs);
            CreatePerfOrders(requests);
        }

        /// <summary>
        /// Stores the performance rows (those of the same report, day and object replaced) and records the
        /// days of requests as downloaded.
        /// </summary>
        public void CreatePerf(List<PerfPhoenixBase> perfList, Dictionary<DateTime, DateTime> requests)
        {
            PerfStore.Save(this.dataService.Store.ConnectionString, perfList == null ? null : perfList.Cast<SEMObjectPerfBase>());
            CreatePerfOrders(requests);
        }

        /// <summary>
        /// Stores the Beidou performance rows of a report of the type and records its days (the keys of
        /// perfOrder, requested at their values) as downloaded for each level object of materialIds, or for the
        /// whole account (level 0) without them.
        /// </summary>
        public void BeidouCreatePerf(List<PerfBeidouBase> perfList, List<long> materialIds, Dictionary<DateTime, DateTime> perfOrder, SEMObjectPerformanceType perfType)
        {
            PerfStore.Save(this.dataService.Store.ConnectionString, perfList == null ? null : perfList.Cast<SEMObjectPerfBase>());
            if (perfOrder == null || perfOrder.Count == 0)
            {
                return;
            }
            List<long> levels = materialIds ?? new List<long> { 0L };
            SQLiteHelper.ExecuteBatch(this.dataService.Store.ConnectionString,
                "INSERT OR REPLACE INTO PerformanceOrder (OrderDate, RequestDate, PerfType, LevelId) VALUES (@OrderDate, @RequestDate, @PerfType, @LevelId)",
                levels.SelectMany(level => perfOrder.Select(r => (IDictionary<string, object>)new Dictionary<string, object>
                {
                    { "@OrderDate", r.Key }, { "@RequestDate", r.Value }, { "@PerfType", perfType }, { "@LevelId", level }
                })).ToList());
        }
    }
}
