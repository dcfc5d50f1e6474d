using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    /// <summary>
    /// The perf orders of the current account's reports, one DataPerfOrder a key (report type and level
    /// object), read from the store on first use and kept until they are refreshed or cleared.
    /// </summary>
    public sealed class DataPerfOrderManager
    {
        private static readonly DataPerfOrderManager manager = new DataPerfOrderManager();

        private readonly object syncRoot = new object();
        private Dictionary<DataPerfOrderKey, DataPerfOrder> orders = new Dictionary<DataPerfOrderKey, DataPerfOrder>();

        private DataPerfOrderManager()
        {
        }

        public static DataPerfOrderManager Manager
        {
            get { return manager; }
        }

        /// <summary>
        /// True when some day from beginDate to endDate is not complete for one of the keys.
        /// </summary>
        public bool IsNeedDownload(List<DataPerfOrderKey> keys, DateTime beginDate, DateTime endDate)
        {
            return (keys ?? new List<DataPerfOrderKey>()).Any(key => !Get(key).IsContainData(beginDate.Date, endDate.Date, PerfDateRangeSetType.Complete));
        }

        /// <summary>
        /// The spans of days from beginDate to endDate still to download for the key.
        /// </summary>
        public List<PerfCheckContent> CheckDownloadData(DataPerfOrderKey key, DateTime beginDate, DateTime endDate)
        {
            return Get(key).CheckDownloadData(beginDate, endDate);
        }

        /// <summary>
        /// Reads the orders of the keys again from the store (after their reports were downloaded or removed).
        /// </summary>
        public void RefreshPerfData(List<DataPerfOrderKey> keys)
        {
            foreach (DataPerfOrderKey key in keys ?? new List<DataPerfOrderKey>())
            {
                var order = new DataPerfOrder();
                order.PrepareAllPerfOrder(key);
                lock (this.syncRoot)
                {
                    this.orders[key] = order;
                }
            }
        }

        /// <summary>
        /// Forgets every order held (another account's come next).
        /// </summary>
        public void Clear()
        {
            lock (this.syncRoot)
            {
                this.orders.Clear();
            }
        }

        /// <summary>
        /// Starts again with no order held; each is read when first asked for.
        /// </summary>
        public void Init()
        {
            lock (this.syncRoot)
            {
                this.orders = new Dictionary<DataPerfOrderKey, DataPerfOrder>();
            }
        }

        private DataPerfOrder Get(DataPerfOrderKey key)
        {
            lock (this.syncRoot)
            {
                DataPerfOrder order;
                if (this.orders.TryGetValue(key, out order))
                {
                    return order;
                }
            }
            var prepared = new DataPerfOrder();
            prepared.PrepareAllPerfOrder(key);
            lock (this.syncRoot)
            {
                this.orders[key] = prepared;
            }
            return prepared;
        }
    }
}
