using System;
using System.Collections.Generic;
using System.Linq;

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
    }
}
