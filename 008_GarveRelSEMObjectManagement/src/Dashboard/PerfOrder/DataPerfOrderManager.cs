using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    /// <summary>
    /// The perf orders of the current account's dashboard performance (the days downloaded, see
    /// SEMObjectManagementManager.GetAllPerfOrder), held in memory. PrepareData reads them again from the store,
    /// after the orders changed or the account did.
    /// </summary>
    public sealed class DataPerfOrderManager
    {
        private static readonly DataPerfOrderManager manager = new DataPerfOrderManager();

        private readonly object syncRoot = new object();
        private DateRangeSet completePerfDateRangeSet = new DateRangeSet();
        private bool isPrepared;

        private DataPerfOrderManager()
        {
        }

        public static DataPerfOrderManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// The days of the current account whose performance has been downloaded (a copy).
        /// </summary>
        public DateRangeSet CompletePerfDateRangeSet
        {
            get
            {
                lock (this.syncRoot)
                {
                    if (!this.isPrepared)
                    {
                        PrepareData();
                    }
                    return new DateRangeSet(this.completePerfDateRangeSet);
                }
            }
        }

        /// <summary>
        /// Reads the orders of the current account from its store; without an account no day is downloaded.
        /// </summary>
        public void PrepareData()
        {
            SEMAccountBase account = SEMObjectManagementManager.Manager.CurrentAccount;
            IEnumerable<PerformanceOrderObject> orders = account == null ? null
                : SEMObjectManagementManager.Manager.GetAllPerfOrder(account);
            lock (this.syncRoot)
            {
                this.completePerfDateRangeSet = new DateRangeSet((orders ?? Enumerable.Empty<PerformanceOrderObject>()).Select(o => o.OrderDate));
                this.isPrepared = true;
            }
        }
    }
}
