using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.DataAccess.Core;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// Removes objects from the account's store.
    /// </summary>
    public class Delete
    {
        private readonly DataService dataService;

        public Delete(DataService dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// Deletes the objects with everything below them from the store, and forgets them and
        /// their validation errors. Null stands for all the account's objects (a whole-account
        /// download): its campaigns and, when isIncludedFolders, its monitor folders; the account's
        /// own row and its performance stay. For a list isIncludedFolders adds nothing to delete.
        /// </summary>
        public void DeleteAllData(IEnumerable<SEMObjectBase> semObjects, bool isIncludedFolders)
        {
            if (semObjects == null)
            {
                semObjects = SEMObjectTable.GetChildTables(this.dataService.Account.ObjectDetailType)
                    .Where(t => isIncludedFolders || t.DetailType != SEMObjectDetailType.PhoenixFolder)
                    .SelectMany(t => this.dataService.Store.LoadByParent(t.DetailType, this.dataService.Account.ID));
            }
            List<SEMObjectBase> list = semObjects.Where(o => o != null).ToList();
            if (list.Count == 0)
            {
                return;
            }
            try
            {
                this.dataService.Store.Delete(list, true);
            }
            catch (Exception)
            {
                ServiceDataManager.IsUpdateDBFailed = true;
                throw;
            }
            this.dataService.Forget(list);
            CleanBatchObjectsValidationErrors(list);
        }

        /// <summary>
        /// Forgets the validation errors of the objects.
        /// </summary>
        public void CleanBatchObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null)
            {
                return;
            }
            lock (this.dataService.ValidationErrors)
            {
                foreach (SEMObjectBase semObj in semObjs.Where(o => o != null))
                {
                    this.dataService.ValidationErrors.Remove(new SEMObjectKey(semObj));
                }
            }
        }

        /// <summary>
        /// Forgets the performance downloaded for the days before the deadline: their orders go,
        /// so those days count as not downloaded.
        /// </summary>
        public void DeletePerformance(DateTime deadline)
        {
            SQLiteHelper.ExecuteNonQuery(this.dataService.Store.ConnectionString,
                "DELETE FROM PerformanceOrder WHERE OrderDate < @deadline", new Dictionary<string, object> { { "@deadline", deadline } });
        }

        /// <summary>
        /// Removes the account's monitor folders: the store keeps their monitors, which go.
        /// </summary>
        public void ClearFolders()
        {
            SEMObjectTable table = SEMObjectTable.Get(SEMObjectDetailType.PhoenixMonitor);
            if (table == null)
            {
                return;
            }
            this.dataService.Forget(this.dataService.Store.Load(table.DetailType, null, null));
            SQLiteHelper.ExecuteNonQuery(this.dataService.Store.ConnectionString, "DELETE FROM [" + table.Name + "]", new Dictionary<string, object>());
        }

        /// <summary>
        /// Removes the monitors that watch the objects (their MaterialId is the object's id) from
        /// the store, and forgets them.
        /// </summary>
        public void DeleteMonitors(IEnumerable<SEMObjectBase> semObjects)
        {
            SEMObjectTable table = SEMObjectTable.Get(SEMObjectDetailType.PhoenixMonitor);
            if (table == null || semObjects == null)
            {
                return;
            }
            var monitors = new List<SEMObjectBase>();
            foreach (SEMObjectBase semObject in semObjects.Where(o => o != null))
            {
                monitors.AddRange(this.dataService.Store.Load(table.DetailType, "MaterialId = @materialId",
                    new Dictionary<string, object> { { "@materialId", semObject.ID } }));
            }
            if (monitors.Count == 0)
            {
                return;
            }
            this.dataService.Store.Delete(monitors, false);
            this.dataService.Forget(monitors);
        }

        /// <summary>
        /// Drops the temporary performance table. The store keeps none (the downloaded performance is in
        /// PerfData and PerformanceOrder, which stay), so there is nothing to drop.
        /// </summary>
        public void DropTableTmpPerf()
        {
        }
    }
}
