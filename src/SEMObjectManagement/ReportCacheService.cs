/*
 * Caches performance reports per queried date range, and each range holds one aggregated report
 * per object key. QueryDateRangeReport stamps the range as used and returns the cached dictionary
 * if there is one. Otherwise it loads raw rows from the database through a callback that groups
 * them by key and merges them with the subclass's CollectSimpleReport. Stamping a range that is
 * not yet tracked first calls AdjustReportCache, which may evict ranges for size and for recency
 * before the new range is added. Subclasses supply the key mapping and the aggregation.
 */
using GarveRel.DataAccess;
using GarveRel.SEMObjects;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement
{
    public abstract class ReportCacheService
    {
        /// <summary>
        /// These limits are read by AdjustReportCache, and subclasses may overwrite them in their
        /// constructors.
        /// </summary>
        protected int MAX_COUNT = 5;

        protected int MAX_LINE_COUNT = 10000;

        /// <summary>
        /// Every use stamps a range with the next value of this counter, so the stored numbers
        /// record recency, not how often a range was used.
        /// </summary>
        private int _latestUsedCountValue = 0;

        private Dictionary<ReportQueryRange, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase>> _reportDict = new Dictionary<ReportQueryRange, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase>>();
        private Dictionary<ReportQueryRange, int> _allReportDateRangeUsedCount = new Dictionary<ReportQueryRange, int>();

        protected ReportCacheService()
        {
        }

        /// <summary>
        /// Total cached entries across all ranges, recomputed on every read.
        /// </summary>
        protected int CurrentLineCount
        {
            get
            { return _reportDict.Values.Sum(x => x.Values.Count); }
        }

        private Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> GetDateRangeReport(ReportQueryRange key)
        {
            Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> report = null;
            if (_reportDict.TryGetValue(key, out report) && report != null)
            {
                return report;
            }
            return null;
        }

        private void IncrementTypeDateRangeUsed(ReportQueryRange dateRange)
        {
            if (_allReportDateRangeUsedCount.ContainsKey(dateRange))
            {
                // A known range just gets a fresh stamp and triggers no eviction.
                _allReportDateRangeUsedCount[dateRange] = ++_latestUsedCountValue;
            }
            else
            {
                // Eviction runs before the new range is counted, and the requested range is not
                // yet in either dictionary, so it cannot be the one removed.
                AdjustReportCache(dateRange);
                _allReportDateRangeUsedCount.Add(dateRange, ++_latestUsedCountValue);
            }
        }

        private void RemoveTypeDateRangeUsed(ReportQueryRange dateRange)
        {
            if (_allReportDateRangeUsedCount.ContainsKey(dateRange))
            {
                _allReportDateRangeUsedCount.Remove(dateRange);
            }
        }

        public virtual bool QueryDateRangeReport(ReportQueryRange key, out Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> report)
        {
            // A reversed range returns false with a null report and is neither stamped nor loaded.
            if (key.StartTime > key.EndTime)
            {
                report = null;
                return false;
            }

            report = GetDateRangeReport(key);
            // The range is stamped on hits and misses alike, before any load happens.
            IncrementTypeDateRangeUsed(key);
            if (report != null)
            {
                return true;
            }

            var newLoadReportDict = new Dictionary<ReportObjectKey, SEMObjectSimplePerfBase>();

            // The callback may run more than once, and each call's rows are merged into the same
            // new dictionary. The range enters the cache only after the load returns.
            LoadeDateRangeReport(key, rawReport =>
            {
                OnPageRawReportLoaded(key.PerfType, newLoadReportDict, rawReport);
            });

            _reportDict.Add(key, newLoadReportDict);
            report = newLoadReportDict;

            return true;
        }

        protected abstract SEMObjectSimplePerfBase CollectSimpleReport(IEnumerable<SEMObjectSimplePerfBase> g);

        public virtual SEMObjectSimplePerfBase GetSEMObjectReport(SEMObjectBase semObj, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> reportDict)
        {
            ReportObjectKey key = ToReportKey(semObj);

            if (reportDict.ContainsKey(key))
            {
                return reportDict[key];
            }

            return null;
        }

        protected abstract ReportObjectKey ToReportKey(SEMObjectPerfBase semObj);

        protected virtual ReportObjectKey ToReportKey(SEMObjectBase semObj)
        {
            ReportObjectKey key = new ReportObjectKey(semObj.ID, semObj.ParentID);
            return key;
        }

        protected virtual void OnPageRawReportLoaded(SEMObjectPerformanceType type, Dictionary<ReportObjectKey, SEMObjectSimplePerfBase> newLoadReportDict, List<SEMObjectPerfBase> rawReports)
        {
            if (newLoadReportDict != null)
            {
                // Rows are grouped by the subclass's key and each group is collapsed into one
                // report. That report is merged with any report an earlier call left under the
                // same key. Example: a first call giving a key 10 clicks and a later call giving
                // it 5 leaves one entry with 15 clicks.
                IEnumerable<IGrouping<ReportObjectKey, SEMObjectPerfBase>> dateGroupedReports = rawReports.GroupBy(r => ToReportKey(r));

                foreach (var group in dateGroupedReports)
                {
                    SEMObjectSimplePerfBase newPerfRep = CollectSimpleReport(group.Select(r => r.ConvertToSimplePerformance()));

                    SEMObjectSimplePerfBase latestPerfRep = null;

                    if (newLoadReportDict.TryGetValue(group.Key, out latestPerfRep))
                    {
                        newLoadReportDict[group.Key] = CollectSimpleReport(new SEMObjectSimplePerfBase[] { latestPerfRep, newPerfRep });
                    }
                    else
                    {
                        newLoadReportDict.Add(group.Key, newPerfRep);
                    }
                }
            }
        }

        protected virtual void AdjustReportCache(ReportQueryRange dateRange)
        {
            // Size eviction removes the range with the most entries per unit of stamp, using
            // integer division. Example: 20000 entries with stamp 4 score 5000 and 30000 with
            // stamp 10 score 3000, so the first is removed. A score of 0 is never chosen, because
            // it must exceed the starting MaxPerUse of 0.
            if (CurrentLineCount >= MAX_LINE_COUNT)
            {
                int MaxPerUse = 0;
                ReportQueryRange toDeleResport = null;

                foreach (var pair in _reportDict)
                {
                    int useCount = 1;

                    // A range with no stamp, or a stamp of 0, is divided by 1.
                    if (!_allReportDateRangeUsedCount.TryGetValue(pair.Key, out useCount) || useCount == 0)
                    {
                        useCount = 1;
                    }

                    int percent = pair.Value.Values.Count / useCount;

                    if (MaxPerUse < percent)
                    {
                        MaxPerUse = percent;
                        toDeleResport = pair.Key;
                    }
                }

                if (toDeleResport != null)
                {
                    RemoveDateRangeReportCache(toDeleResport);
                }
            }

            // Count eviction then removes the range with the lowest stamp, which is the least
            // recently used. Both checks can fire in one call, removing two ranges.
            if (_allReportDateRangeUsedCount.Count() >= MAX_COUNT)
            {
                int lowestUseCount = _allReportDateRangeUsedCount.Min(pair => pair.Value);
                ReportQueryRange toDeleCol = _allReportDateRangeUsedCount.Where(pair => pair.Value == lowestUseCount).First().Key;
                RemoveDateRangeReportCache(toDeleCol);
            }
        }

        /// <summary>
        /// Drops both the data and the stamp, and an unknown range changes nothing.
        /// </summary>
        public void RemoveDateRangeReportCache(ReportQueryRange dateRange)
        {
            if (_reportDict.ContainsKey(dateRange))
            {
                _reportDict.Remove(dateRange);
            }
            RemoveTypeDateRangeUsed(dateRange);
        }

        public void Clear()
        {
            _reportDict.Clear();
        }

        /// <summary>
        /// This method returns nothing, and rows reach the caller only through
        /// pageDataLoadedAction, which is handed to the database query.
        /// </summary>
        public void LoadeDateRangeReport(ReportQueryRange dateRange, Action<List<SEMObjectPerfBase>> pageDataLoadedAction)
        {
            var account = SEMObjectManagementManager.Manager.CurrentAccount;
            var services = SEMObjectServicesContainer.GeneralServiceContainer;
            var qs = new QueryService(account, services);
            var dataService = DataServiceFactroy.CreateDataService(account, services);
            dataService.Query.QueryReportDataFromDB_Beidou(dateRange.PerfType,
                dateRange.StartTime,
                dateRange.EndTime,
                null,
                null,
                pageDataLoadedAction);
        }
    }
}
