using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.DataAccess.Core;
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
        /// Stores the objects (new rows, or the rows of their ids replaced) and keeps them as
        /// loaded.
        /// </summary>
        public void Insert(List<SEMObjectBase> semObjects)
        {
            InsertDB(semObjects);
        }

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
    }
}
