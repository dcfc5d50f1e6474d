/*
 * Holds one in-memory keyword performance report for the selected date range and answers lookups
 * for single objects from it. SwitchCurrentDateRange first makes sure performance data exists for
 * the dates. It then loads the report into the shared cache and records the range under its
 * CommonDateRange. QueryReport and IsReportAvailable read that cache, and InitReport empties it.
 * One static instance is shared through Manager.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.Report;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.SEMObjects;

namespace GarveRel.Search.AdManagement.DataAnalysis
{
    public class KeywordReportManager
    {
        /// <summary>
        /// Report rows keyed by the key built from each object; null until a report is loaded, and
        /// null again after InitReport.
        /// </summary>
        Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> _currentReportCache;

        public static KeywordReportManager Manager
        {
            get { return _manager; }
        }
        private static KeywordReportManager _manager = new KeywordReportManager();
        /// <summary>
        /// Last begin and end dates stored for each date-range choice, as a two-element array with
        /// begin first.
        /// </summary>
        private Dictionary<CommonDateRange, DateTime[]> _dictDateTimeRange = new Dictionary<CommonDateRange, DateTime[]>();

        public KeywordReportManager()
        {
            
        }

        /// <summary>
        /// Adds the pair or replaces the earlier one, so each range has at most one entry.
        /// </summary>
        private void SetDateTimeRange(CommonDateRange commonDateRange, DateTime begin, DateTime end)
        {
            if (_dictDateTimeRange.ContainsKey(commonDateRange))
            {
                _dictDateTimeRange[commonDateRange] = new DateTime[] { begin, end };
            }
            else
            {
                _dictDateTimeRange.Add(commonDateRange, new DateTime[] { begin, end });
            }
        }

        private void PrepareDateTimeRange(CommonDateRange commonDateRange)
        {
            DateTime[] dateTimes = CommonDateRangeUtils.GetDateRange(commonDateRange);
            SetDateTimeRange(commonDateRange, dateTimes[0], dateTimes[1]);
        }

        /// <summary>
        /// Returns the stored array itself rather than a copy, or null if the range was never
        /// recorded.
        /// </summary>
        public DateTime[] GetDateTimeRange(CommonDateRange commonDateRange)
        {
            if (_dictDateTimeRange.ContainsKey(commonDateRange))
            {
                return _dictDateTimeRange[commonDateRange];
            }
            return null;
        }

        public void InitReport()
        {
            _currentReportCache = null;
        }

        /// <summary>
        /// Returns false without touching the cache when the data cannot be made available. Because
        /// the cache field is passed as an out argument, a failed query still replaces it with
        /// whatever the service assigns. The range is recorded only after a successful query.
        /// </summary>
        public bool SwitchCurrentDateRange(CommonDateRange dateRange, DateTime begin, DateTime end)
        {
            if (!EnsureReportDownloaded(begin, end))
            {
                return false;
            }
            if (PhoenixReportService.Manager.QueryDateRangeReport(SEMObjectPerformanceType.PerfPhoenixKeyword, begin, end, out _currentReportCache))
            {
                SetDateTimeRange(dateRange, begin, end);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails only when a download is needed and the performance data could not be ensured;
        /// otherwise it reports success.
        /// </summary>
        private static bool EnsureReportDownloaded(DateTime begin, DateTime end)
        {
            if (DataPerfOrderFacade.IsNeedDownload(begin, end))
            {
                if (!PerformanceUtils.EnsurePerformanceExist(begin,end))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With no loaded report this yields false and a null result; otherwise it looks up the
        /// object's key.
        /// </summary>
        public bool QueryReport(SEMObjectBase semObj, out SEMObjectSimplePerfBase simplePerf)
        {
            if (_currentReportCache != null)
            {
                PhoenixReportKey key = PhoenixReportKey.CreateReportKey(semObj);
                return _currentReportCache.TryGetValue(key, out simplePerf);
            }
            simplePerf = null;
            return false;
        }

        public bool IsReportAvailable(SEMObjectBase semObj)
        {
            if (_currentReportCache == null)
            {
                return false;
            }

            PhoenixReportKey key = PhoenixReportKey.CreateReportKey(semObj);
            if (_currentReportCache.ContainsKey(key))
            {
                // A row with null Impressions counts as unavailable, as does a row with zero
                // impressions.
                if (_currentReportCache[key].Impressions != null)
                {
                    return _currentReportCache[key].Impressions.Value > 0;
                }
            }
            return false;
        }
    }
}
