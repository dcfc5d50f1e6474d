using System;
using GarveRel.SEMObjectManagement.Report.PerfOrder;
using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    /// <summary>
    /// The perf orders of the current account's dashboard performance (the days downloaded, PerfType
    /// Undefine at level 0 in the store), held as a DataPerfOrder. PrepareData reads them again from the store,
    /// after the orders changed or the account did.
    /// </summary>
    public sealed class DataPerfOrderManager
    {
        private static readonly DataPerfOrderManager manager = new DataPerfOrderManager();

        private readonly object syncRoot = new object();
        private DataPerfOrder currentDataPerfOrder;

        private DataPerfOrderManager()
        {
        }

        public static DataPerfOrderManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// The orders of the current account, read on first use.
        /// </summary>
        public DataPerfOrder CurrentDataPerfOrder
        {
            get
            {
                lock (this.syncRoot)
                {
                    if (this.currentDataPerfOrder == null)
                    {
                        PrepareData();
                    }
                    return this.currentDataPerfOrder;
                }
            }
        }

        /// <summary>
        /// Drops the orders held, so that they are read again from the store on next use (after
        /// the store was replaced).
        /// </summary>
        public void RemoveData()
        {
            lock (this.syncRoot)
            {
                this.currentDataPerfOrder = null;
            }
        }

        /// <summary>
        /// Reads the orders of the current account from its store; without an account no day is downloaded.
        /// </summary>
        public void PrepareData()
        {
            var order = new DataPerfOrder();
            order.PrepareAllPerfOrder(DataPerfOrderKey.CreateKey(0, SEMObjectPerformanceType.Undefine));
            lock (this.syncRoot)
            {
                this.currentDataPerfOrder = order;
            }
        }
    }
}
