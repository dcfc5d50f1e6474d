using System.Collections.Generic;

using GarveRel.SEMObjects;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// Holds the report cache of the reports ReportFacade serves (the Beidou reports:
    /// BeidouReportCacheService) and passes the facade's calls to it. Init starts a new, empty
    /// cache; Clear empties the one held.
    /// </summary>
    public sealed class ReportCacheManager
    {
        private static readonly ReportCacheManager manager = new ReportCacheManager();
        private readonly object syncRoot = new object();
        private ReportCacheService cacheService = new BeidouReportCacheService();

        private ReportCacheManager()
        {
        }

        public static ReportCacheManager Manager
        {
            get { return manager; }
        }

        private ReportCacheService CacheService
        {
            get
            {
                lock (syncRoot)
                {
                    return cacheService;
                }
            }
        }

        public void Init()
        {
            lock (syncRoot)
            {
                cacheService = new BeidouReportCacheService();
            }
        }

        public void Clear()
        {
            this.CacheService.Clear();
        }

        /// <summary>
        /// Drops the cached report of the range, so that its next query reads fresh data.
        /// </summary>
        public void RemoveReportCache(ReportQueryRange queryRange)
        {
            this.CacheService.RemoveDateRangeReportCache(queryRange);
        }

        public bool QueryDateRangeReport(ReportQueryRange queryRange, out Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> report)
        {
            return this.CacheService.QueryDateRangeReport(queryRange, out report);
        }

        public SEMObjectSimplePerfBase GetSEMObjectReport(SEMObjectBase semObj, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict)
        {
            return this.CacheService.GetSEMObjectReport(semObj, reportDict);
        }
    }
}
