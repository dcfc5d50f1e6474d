/*
 * Acts as the front for report data: it checks which performance data is missing for an object and
 * date range, turns the missing span into one download request, and reads cached reports.
 * Missing-data checks go through DataPerfOrderManager, keyed by ID and performance type. Finished
 * reports come from ReportCacheManager, keyed by date range, object and performance type. When
 * CheckDownloadData finds gaps, it evicts the matching cached report before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using GarveRel.DataAccess;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.Report.PerfOrder;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.Beidou;
using DataPerfOrderManager = GarveRel.SEMObjectManagement.Report.PerfOrder.DataPerfOrderManager;

namespace GarveRel.SEMObjectManagement
{
    public class ReportFacade
    {
        private static ReportFacade _instance = null;

        private ReportFacade()
        {
        }

        /// <summary>
        /// Creates the one shared instance on first access. The constructor is private, so this
        /// property is the only way to obtain it.
        /// </summary>
        public static ReportFacade Facade
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ReportFacade();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Resolves the current object to the IDs its performance data is ordered by, under the
        /// current account, then defers to the ID-based overload.
        /// </summary>
        public bool IsNeedDownload(SEMObjectBase currentLevelObj, SEMObjectDetailType detailType, DateTime beginDate, DateTime endDate)
        {
            List<long> groupIds = BeidouUtility.GetPerfOrderIDs(SEMObjectManagementManager.Manager.CurrentAccount, currentLevelObj.ObjectDetailType, currentLevelObj.ID, (int)detailType == 50300);  // 新增地域定向数据
            return this.IsNeedDownload(groupIds, detailType,beginDate,endDate);   
        }
        /// <summary>
        /// 检查请求的数据是否都存在。如果有数据缺失，则会返回true。
        /// </summary>
        public bool IsNeedDownload(List<long> groupIds, SEMObjectDetailType detailType, DateTime beginDate, DateTime endDate)
        {
            // Detail type 53000 is checked against two performance types per ID, AccountRegion and
            // AdRegion. Every other type maps to its single corresponding performance type. For
            // example, three IDs at type 53000 give six keys.
            List<DataPerfOrderKey> keys = new List<DataPerfOrderKey>();
            foreach (long id in groupIds)
            {
                if ((int)detailType != 53000)
                {
                    var key = DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(detailType));
                    keys.Add(key);
                }
                else
                {
                    keys.Add(DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceType.AccountRegion));
                    keys.Add(DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceType.AdRegion));
                }
            }
            bool result = false;
            // Keys are grouped by performance type so each manager call sees only one type. Every
            // group is queried even after one reports a gap, and an empty ID list gives false.
            var groups = keys.GroupBy<DataPerfOrderKey, SEMObjectPerformanceType>(x => x.PerfType);
            foreach (var group in groups)
            {
                if (DataPerfOrderManager.Manager.IsNeedDownload(group.ToList<DataPerfOrderKey>(), beginDate, endDate))
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 检查下载数据的关键一步。在点击下载之前，会先检查请求的数据是否缺失。<br></br>
        /// 如果缺失，则只会返回最小集合，用于请求最小数据。
        /// </summary>
        public List<PerfCheckContent> CheckDownloadData(SEMObjectBase currentLevelObj, SEMObjectDetailType detailType, DateTime beginDate, DateTime endDate)
        {
            // Looks up IDs and builds keys the same way as IsNeedDownload, but pools the missing
            // ranges of every key instead of grouping them.
            List<long> groupIds = BeidouUtility.GetPerfOrderIDs(SEMObjectManagementManager.Manager.CurrentAccount, currentLevelObj.ObjectDetailType, currentLevelObj.ID, (int)detailType == 50300);  // 新增地域定向数据
            List<ReportDateRange> ranges = new List<ReportDateRange>();
            foreach (long id in groupIds)
            {
                List<DataPerfOrderKey> idKeys = new List<DataPerfOrderKey>();
                if ((int)detailType != 53000)
                {
                    idKeys.Add(DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(detailType)));
                }
                else
                {
                    idKeys.Add(DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceType.AccountRegion));
                    idKeys.Add(DataPerfOrderKey.CreateKey(id, SEMObjectPerformanceType.AdRegion));
                }
                foreach (DataPerfOrderKey key in idKeys)
                {
                    List < PerfCheckContent > missings= DataPerfOrderManager.Manager.CheckDownloadData(key, beginDate, endDate);
                    if (missings != null)
                    {
                        foreach (PerfCheckContent item in missings)
                        {
                            ranges.Add(new ReportDateRange(item.StartDate, item.EndDate));
                        }
                    }
                }
            }
            // The pooled ranges are reduced to one range through AllInOneRrange. When it returns
            // null the result stays empty; otherwise the result holds one entry of type All
            // covering that range.
            ReportDateRange range=DateRangeSet.CreateDateRangeSet(ranges).AllInOneRrange();
            var result = new List<PerfCheckContent>() ;
            if (range != null)
            {
                result.Add(new PerfCheckContent() { DownloadType = PerfDownloadType.All, StartDate = range.Begin, EndDate=range.End});
            }
            if (result != null && result.Count > 0)
            {
                // The cache entry is removed under the original dates and the performance type
                // mapped from detailType. This is the same key that the detail-type overload of
                // QueryDateRangeReport builds for this object.
                ReportQueryRange reportQueryRange = new ReportQueryRange(beginDate, endDate, currentLevelObj, SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(detailType));
                ReportCacheManager.Manager.RemoveReportCache(reportQueryRange);
            }
            return result;
        }

        /// <summary>
        /// Each manager is cleared and then re-initialized, in that order, so Init runs on an empty
        /// manager.
        /// </summary>
        public void ClearAllData()
        {
            DataPerfOrderManager.Manager.Clear();
            ReportCacheManager.Manager.Clear();

            DataPerfOrderManager.Manager.Init();
            ReportCacheManager.Manager.Init();
        }

        public bool QueryDateRangeReport(DateTime startTime, DateTime endTime, SEMObjectBase currLevelObj, SEMObjectPerformanceType perfType, out Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> report)
        {
            var queryRange = new ReportQueryRange(startTime, endTime, currLevelObj, perfType);
            return ReportCacheManager.Manager.QueryDateRangeReport(queryRange, out report);
        }

        /// <summary>
        /// Works like the overload above after mapping the detail type to its performance type. The
        /// return value and the out dictionary come straight from the cache manager.
        /// </summary>
        public bool QueryDateRangeReport(DateTime startTime, DateTime endTime, SEMObjectBase currLevelObj, SEMObjectDetailType detailType, out Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> report)
        {
            var queryRange = new ReportQueryRange(startTime, endTime, currLevelObj, SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(detailType));
            return ReportCacheManager.Manager.QueryDateRangeReport(queryRange, out report);
        }

        public SEMObjectSimplePerfBase GetSEMObjectReport(SEMObjectBase semObj, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict)
        {
            return ReportCacheManager.Manager.GetSEMObjectReport(semObj, reportDict);
        }

    }
}
