/*
 * Keeps an in-memory cache, one per object type, of Phoenix performance reports summed over date
 * ranges, plus a per-day account summary, and serves dashboard lookups from it. The query methods
 * check the cache under a lock. They call PhoenixReportLoader when an entry is missing, or when it
 * was built from data that DataPerfOrderManager now reports as complete, and merge each loaded
 * page through a callback. Each use stamps the range with a rising counter, and after a load
 * AdjustReportCache evicts the least recently stamped non-fixed ranges. A separate list per type
 * records ranges cached from incomplete data so they can be reloaded once complete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;

namespace GarveRel.SEMObjectManagement.Report
{
    public class PhoenixReportService
    {
        /// <summary>
        /// The constructor is private, so the only instance comes from Manager. The Init calls give
        /// each of the five types an empty usage table and an empty incomplete list; later code
        /// reads these with the indexer, which would throw for a type that was never added.
        /// </summary>
        private PhoenixReportService()
        {


            InitReportUsedStatus();
            InitIncompleteReportDateRange();
            InitIncompleteAccountDailyReportDateRange();
        }

        #region 成员

        private static PhoenixReportService _manager;
        private static object _lock = new object();
        public static PhoenixReportService Manager
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops
                // two threads that both saw null from each building an instance.
                if (_manager == null)
                {
                    lock (_lock)
                    {
                        if (_manager == null)
                        {
                            _manager = new PhoenixReportService();
                        }
                    }
                }
                return _manager;
            }
        }

        //是否正在加载报告
        private volatile bool _nowLoading;

        //缓存报告统计的起始时间 keywords
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> _keywordsDateRangeReport = new Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>>();

        //缓存报告统计的起始时间 ads
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> _adsDateRangeReport = new Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>>();

        //缓存报告统计的起始时间 adgroups
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> _adgroupsDateRangeReport = new Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>>();

        //缓存报告统计的起始时间 campaigns
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> _campaignsDateRangeReport = new Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>>();

        //缓存报告统计的起始时间 account
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> _accountDateRangeReport = new Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>>();

        //缓存账户日汇总报告
        private Dictionary<DateTime, SEMObjectSimplePerfBase> _accountDayReport = new Dictionary<DateTime, SEMObjectSimplePerfBase>();

        //不同对象类型不同时间范围的使用次数
        private Dictionary<SEMObjectPerformanceType, Dictionary<ReportDateRange, int>> _allReportDateRangeUsedCount = new Dictionary<SEMObjectPerformanceType, Dictionary<ReportDateRange, int>>();

        //最近使用的次数
        private int _latestUsedCountValue;

        //不同对象类型缓存的报告中，数据来源不全的时间范围
        private Dictionary<SEMObjectPerformanceType, List<ReportDateRange>> _incompleteReportDateRange = new Dictionary<SEMObjectPerformanceType, List<ReportDateRange>>();

        //账户日汇总报告缓存的数据来源不全的日期
        private List<DateTime> _accountDailyReportIncompleteDate = new List<DateTime>();

        #endregion
        #region 主体方法

        //获取dashboard对应某种对象类型的报告
        private Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> GetDateRangeReport(SEMObjectPerformanceType type)
        {
            // Only these five types have a cache; any other value throws ArgumentException, which
            // propagates out of QueryDateRangeReport.
            switch (type)
            {
                case SEMObjectPerformanceType.PerfPhoenixKeyword:
                    return _keywordsDateRangeReport;
                case SEMObjectPerformanceType.PerfPhoenixAd:
                    return _adsDateRangeReport;
                case SEMObjectPerformanceType.PerfPhoenixAdgroup:
                    return _adgroupsDateRangeReport;
                case SEMObjectPerformanceType.PerfPhoenixCampaign:
                    return _campaignsDateRangeReport;
                case SEMObjectPerformanceType.PerfPhoenixAccount:
                    return _accountDateRangeReport;
                default:
                    throw new ArgumentException("SEMObjectPerformanceType 参数出错");
            }
        }

        //刷新List缓存 使用频率
        private void RenewTypeDateRangeUsed(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            Dictionary<ReportDateRange, int> theTypeReport = _allReportDateRangeUsedCount[type];
            if (theTypeReport.ContainsKey(dateRange))
            {
                // Stores a fresh stamp instead of counting uses, so the value means how recently
                // the range was used: ranges used in the order A, B, A end with A=3 and B=2, and
                // eviction drops B first.
                theTypeReport[dateRange] = ++_latestUsedCountValue;
            }
            else
            {
                theTypeReport.Add(dateRange, ++_latestUsedCountValue);
            }
        }

        //删除对应类型的使用频率
        private void RemoveTypeDateRangeUsed(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            Dictionary<ReportDateRange, int> theTypeReport = _allReportDateRangeUsedCount[type];
            if (theTypeReport.ContainsKey(dateRange))
            {
                theTypeReport.Remove(dateRange);
            }
        }

        //初始化使用status 
        private void InitReportUsedStatus()
        {
            _latestUsedCountValue = 0;
            _allReportDateRangeUsedCount.Clear();
            // Same five types that GetDateRangeReport accepts, so every cache has a matching usage
            // table.
            foreach (SEMObjectPerformanceType type in new[] { SEMObjectPerformanceType.PerfPhoenixAccount, SEMObjectPerformanceType.PerfPhoenixCampaign, SEMObjectPerformanceType.PerfPhoenixAdgroup, SEMObjectPerformanceType.PerfPhoenixAd, SEMObjectPerformanceType.PerfPhoenixKeyword })
            {
                _allReportDateRangeUsedCount.Add(type, new Dictionary<ReportDateRange, int>());
            }
        }

        //初始化对应类型的缓存数据未做更新的时间范围
        private void InitIncompleteReportDateRange()
        {
            _incompleteReportDateRange.Clear();
            foreach (SEMObjectPerformanceType type in new[] { SEMObjectPerformanceType.PerfPhoenixAccount, SEMObjectPerformanceType.PerfPhoenixCampaign, SEMObjectPerformanceType.PerfPhoenixAdgroup, SEMObjectPerformanceType.PerfPhoenixAd, SEMObjectPerformanceType.PerfPhoenixKeyword })
            {
                _incompleteReportDateRange.Add(type, new List<ReportDateRange>());
            }
        }

        //删除未做更新的缓存报告的时间
        private void RemoveIncompleteReportDateRange(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            if (_incompleteReportDateRange[type].Contains(dateRange))
            {
                _incompleteReportDateRange[type].Remove(dateRange);
            }
        }

        //增加不完整的日期
        private void AddIncompleteReportDateRange(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            if (!_incompleteReportDateRange[type].Contains(dateRange))
            {
                _incompleteReportDateRange[type].Add(dateRange);
            }
        }

        //检查这个时间范围的数据是否对应的曲线图数据是否准确
        private static bool IsPerfOrderDateRangeComplete(ReportDateRange dateRange)
        {
            // True only when the complete-data set of the current perf order covers the range from
            // Begin to End.
            return DataPerfOrderManager.Manager.CurrentDataPerfOrder.CompletePerfDateRangeSet.IsContainDateTimeRange(dateRange.Begin, dateRange.End);
        }

        //判断是否触发报告缓存的时间范围更新 (相应对象类型、相应时间范围的缓存数据来源不全 且现在数据已完整时 才会触发更新)
        private bool IsDateRangeCacheReportNeedUpdate(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            List<ReportDateRange> dateRanges;
            // All three conditions must hold. A range that was never recorded as incomplete is
            // never reloaded by this check, and an incomplete one is reused as-is until the data
            // becomes complete.
            return _incompleteReportDateRange.TryGetValue(type, out dateRanges) && dateRanges.Contains(dateRange) && IsPerfOrderDateRangeComplete(dateRange);
        }

        //报告读取完成后 检查报告数据范围是否完整
        private void CheckReportDataComplete(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            // Runs after each successful load, so the mark reflects the data the newly cached
            // report was built from.
            if (IsPerfOrderDateRangeComplete(dateRange))
            {
                RemoveIncompleteReportDateRange(type, dateRange);
            }
            else
            {
                AddIncompleteReportDateRange(type, dateRange);
            }
        }



        //初始化不完整的账户日汇总报告缓存
        private void InitIncompleteAccountDailyReportDateRange()
        {
            _accountDailyReportIncompleteDate.Clear();
        }

        //账户日汇总报告缓存判断是否需要更新 (时间范围内有数据不全的日期 且现在数据已完整)
        private bool IsAccountDailyCacheReportNeedUpdate(ReportDateRange dateRange)
        {
            // A reload happens only if some recorded date falls inside the requested range and
            // that whole range is now complete; for example, a recorded yesterday inside a
            // last-7-days request triggers one reload once those 7 days are covered.
            if (_accountDailyReportIncompleteDate.Any(dt => dt >= dateRange.Begin && dt <= dateRange.End) && IsPerfOrderDateRangeComplete(dateRange))
            {
                return true;
            }
            return false;
        }

        //检查账户日汇总报告缓存是否完整 (当时间范围截止到昨天时 才记录为不完整)
        private void CheckAccountDailyCacheReportComplete(ReportDateRange dateRange)
        {
            if (IsPerfOrderDateRangeComplete(dateRange))
            {
                // Clears every recorded date inside the range, because the loaded days now come
                // from complete data.
                _accountDailyReportIncompleteDate.RemoveAll(dt => dt >= dateRange.Begin && dt <= dateRange.End);
            }
            else
            {
                // Only a range ending exactly yesterday records a date, and only yesterday itself.
                // An incomplete range ending on any other day records nothing, so it will not
                // trigger a later reload.
                DateTime yesterday = DateTime.Today.AddDays(-1);
                if (dateRange.End == yesterday && !_accountDailyReportIncompleteDate.Contains(yesterday))
                {
                    _accountDailyReportIncompleteDate.Add(yesterday);
                }
            }
        }

        //获取对应的日期范围的报告（是日期范围内的所有对象的各个指标总和）
        public bool QueryDateRangeReport(SEMObjectPerformanceType type, DateTime begin, DateTime end, out Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> report)
        {
            lock (this)
            {
                // Other threads wait on the lock until a load finishes, so this check turns away
                // only a query entered again on the same thread while a load is in progress.
                if (_nowLoading)
                {
                    report = null;
                    return false;
                }
                // A reversed range returns false with a null report instead of throwing.
                if (!(begin <= end))
                {
                    report = null;
                    return false;
                }
                Dictionary<ReportDateRange, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>> theTypeDateRangeResultsCache = GetDateRangeReport(type);
                ReportDateRange requestDateRange = new ReportDateRange(begin, end);
                // A cached entry is served only when it is not stale, and serving it refreshes its
                // usage stamp.
                if (theTypeDateRangeResultsCache.ContainsKey(requestDateRange) && !IsDateRangeCacheReportNeedUpdate(type, requestDateRange))
                {
                    RenewTypeDateRangeUsed(type, requestDateRange);
                    report = theTypeDateRangeResultsCache[requestDateRange];
                    return true;
                }
                try
                {
                    _nowLoading = true;
                    var newLoadReportDict = new Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase>();
                    // Pages are merged into a new dictionary, so a failed load returns false and
                    // leaves any existing cache entry and its stamp as they were.
                    if (PhoenixReportLoader.LoadeDateRangeReport(type, requestDateRange, (rawReport) => OnPageRawReportLoaded(type, newLoadReportDict, rawReport), true))
                    {
                        // The stamp is renewed before AdjustReportCache so the new range holds the
                        // highest stamp and cannot be the one evicted; the report itself is stored
                        // after eviction.
                        RenewTypeDateRangeUsed(type, requestDateRange);
                        AdjustReportCache(type);
                        CheckReportDataComplete(type, requestDateRange);
                        // Replacing covers a stale entry that was reloaded because its data is now
                        // complete.
                        if (theTypeDateRangeResultsCache.ContainsKey(requestDateRange))
                        {
                            theTypeDateRangeResultsCache[requestDateRange] = newLoadReportDict;
                        }
                        else
                        {
                            theTypeDateRangeResultsCache.Add(requestDateRange, newLoadReportDict);
                        } 
                        report = newLoadReportDict;
                        return true;
                    }
                    report = null;
                    return false;
                }
                finally
                {
                    // Reset in finally, so a loader exception does not leave later queries
                    // refused.
                    _nowLoading = false;
                }
            }
        }


        //加载账户日报告
        public bool QueryAccountReport(DateTime begin, DateTime end, out Dictionary<DateTime, SEMObjectSimplePerfBase> dailyReport)
        {
            lock (this)
            {
                if (_nowLoading)
                {
                    dailyReport = null;
                    return false;
                }
                if (!(begin <= end))
                {
                    dailyReport = null;
                    return false;
                }
                var requestDateRage = new ReportDateRange(begin, end);
                // Builds a set from the dates already cached so the request can be checked for
                // full coverage; any missing day reloads the whole requested range.
                var cachedDateSet = new DateRangeSet(_accountDayReport.Keys);
                if (!cachedDateSet.IsContainDateTimeRange(begin, end) || IsAccountDailyCacheReportNeedUpdate(requestDateRage))
                {
                    try
                    {
                        _nowLoading = true;
                        // Pages are written straight into _accountDayReport by the callback, and
                        // the account-type cache used by QueryDateRangeReport is not touched.
                        PhoenixReportLoader.LoadeDateRangeReport(SEMObjectPerformanceType.PerfPhoenixAccount,
                                                                 requestDateRage, OnPageAccountDailyRawReportLoaded, false);

                        CheckAccountDailyCacheReportComplete(requestDateRage);
                    }
                    finally
                    {
                        _nowLoading = false;
                    }
                }

                // Returns the whole shared day table, not a copy, so callers also see days outside
                // begin..end.
                dailyReport = _accountDayReport;
                return true;
            }
        }


        //获取dashboard中展现的报告

        public static SEMObjectSimplePerfBase GetSEMObjectReport(SEMObjectBase semObj, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict)
        {
            // A null report table gives a null result for every object.
            if (reportDict == null)
            {
                return null;
            }
            switch (semObj.ObjectDetailType)
            {
                case SEMObjectDetailType.PhoenixMonitor:

                    return GetPhoenixMonitorReport(semObj, reportDict);

                case SEMObjectDetailType.PhoenixFolder:

                    return GetPhoenixFolderReport(semObj, reportDict);

                default:

                    return GetPhoenixObjectReport(semObj, reportDict);
            }
        }

        /// <summary>
        /// A folder's report is the sum, through CollectSimpleReport, of the reports of its child
        /// monitors. Children without a report are skipped, and a folder with no children, or none
        /// that have a report, gives null.
        /// </summary>
        private static SEMObjectSimplePerfBase GetPhoenixFolderReport(SEMObjectBase semObj, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict)
        {
            if (semObj.Children != null && semObj.Children.Count > 0)
            {
                var reportList = new List<SEMObjectSimplePerfBase>();
                foreach (var child in semObj.Children)
                {
                    var temp = GetPhoenixMonitorReport(child, reportDict);
                    if (temp != null)
                    {
                        reportList.Add(temp);
                    }
                }
                if (reportList.Count > 0)
                {
                    return PhoenixReportLoader.CollectSimpleReport(reportList);
                }
            }
            return null;
        }

        private static SEMObjectSimplePerfBase GetPhoenixMonitorReport(SEMObjectBase semObj, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict)
        {
            // A monitor's report is the report of the object it watches; a monitor with no watched
            // object gives null.
            var monitor = semObj as PhoenixMonitor;
            var theObj = monitor.MonitorObject;
            if (theObj == null)
            {
                return null;
            }
            return GetPhoenixObjectReport(theObj, reportDict);
        }

        private static SEMObjectSimplePerfBase GetPhoenixObjectReport(SEMObjectBase semObj,Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reportDict)
        {
            // The key is derived from the object itself, so any object whose key is absent from
            // the table gets null.
            PhoenixReportKey reportKey = PhoenixReportKey.CreateReportKey(semObj);
            if (reportDict.ContainsKey(reportKey))
            {
                return reportDict[reportKey];
            }
            return null;
        }
        #endregion

        #region 部分报告数据加载进来的回调方法
        /// <summary>
        /// Captured by the lambda in QueryDateRangeReport; each page is merged into that query's
        /// own dictionary, so concurrent pages never touch the live cache.
        /// </summary>
        private void OnPageRawReportLoaded(SEMObjectPerformanceType type, Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> newLoadReportDict, List<PerfPhoenixBase> rawReport)
        {
            if (newLoadReportDict != null)
            {
                PhoenixReportLoader.PartialReportLoaded(newLoadReportDict, rawReport);
            }
        }

        private void OnPageAccountDailyRawReportLoaded(List<PerfPhoenixBase> rawReport)
        {
            foreach (var p in rawReport)
            {
                // A date that appears again, whether from an earlier query or a later page, is
                // overwritten, so the last value loaded wins.
                if (_accountDayReport.ContainsKey(p.Date))
                {
                    _accountDayReport[p.Date] = p.ConvertToSimplePerformance();
                }
                else
                {
                    _accountDayReport.Add(p.Date, p.ConvertToSimplePerformance());
                }
            }
        }
        #endregion


        #region 数据统计缓存管理

        //调整缓存 （每类数据统计除固定期数外最多5个DateRange）
        private void AdjustReportCache( SEMObjectPerformanceType type)
        {
            // Eviction uses recency stamps. With non-fixed ranges stamped 3, 7, 9, 12, 15 and 20,
            // the count of six exceeds five, so the range stamped 3 is removed and the other five
            // stay.
            Dictionary<ReportDateRange, int> dict = _allReportDateRangeUsedCount[type];
            List<ReportDateRange> fixedDateRangeList = GetFixedDateRangeList();
            // Fixed periods are excluded from the count and are never evicted here, so a type can
            // hold up to five of them on top of five other ranges.
            var useDict = dict.Where(pair => !fixedDateRangeList.Contains(pair.Key)).ToList();
            while (useDict.Count > 5)
            {
                int lowestUseCount = useDict.Min(pair => pair.Value);
                // On equal stamps the first pair in enumeration order is evicted.
                var lowestKV = useDict.Where(pair => pair.Value == lowestUseCount).First();
                var lowestDateRange = lowestKV.Key;
                RemoveDateRangeReportCache(type, lowestDateRange);
                useDict.Remove(lowestKV);
            }
        }

        //删除对应数据类型的对应缓存 （并删除对应的使用记录）
        private void RemoveDateRangeReportCache(SEMObjectPerformanceType type, ReportDateRange dateRange)
        {
            // The report, its usage stamp and its incomplete mark are removed together so the
            // three tables stay in step.
            var dict = GetDateRangeReport(type);
            if (dict.ContainsKey(dateRange))
            {
                dict.Remove(dateRange);
            }
            RemoveTypeDateRangeUsed(type, dateRange);
            RemoveIncompleteReportDateRange(type, dateRange);
        }

        //获得固定期数列表
        private List<CommonDateRange> GetFixedCommonDateRangeList()
        {
            return new List<CommonDateRange> { CommonDateRange.Yesterday, CommonDateRange.Last7Days, CommonDateRange.LastWeek, CommonDateRange.ThisMonth, CommonDateRange.LastMonth };
        }

        /// <summary>
        /// Recomputed on each call after InitDateRange, so the fixed periods follow the current
        /// date; a period that TryGetDateRange cannot resolve is left off the list and becomes
        /// evictable.
        /// </summary>
        private List<ReportDateRange> GetFixedDateRangeList()
        {
            var fixedDateRangeList = new List<ReportDateRange>();
            CommonDateRangeUtils.InitDateRange();
            var dateRange = new DateTime[2];
            foreach (var commonDateRange in GetFixedCommonDateRangeList())
            {
                if (CommonDateRangeUtils.TryGetDateRange(commonDateRange, out dateRange))
                {
                    fixedDateRangeList.Add(new ReportDateRange(dateRange[0], dateRange[1]));
                }
            }
            return fixedDateRangeList;
        }




        //关闭工具后 缓存清除
        public void RemoveAllCache()
        {
            // Also resets the usage counter to zero and empties every incomplete record, which
            // returns the service to its state after construction.
            _keywordsDateRangeReport.Clear();
            _adsDateRangeReport.Clear();
            _adgroupsDateRangeReport.Clear();
            _campaignsDateRangeReport.Clear();
            _accountDateRangeReport.Clear();
            _accountDayReport.Clear();
            InitReportUsedStatus();
            InitIncompleteReportDateRange();
            InitIncompleteAccountDailyReportDateRange();
        }
        #endregion


    }
}
