/*
 * Works out named date ranges relative to today in the static constructor and keeps them in a
 * shared dictionary as two-element start and end arrays. Every computed range ends no later than
 * yesterday. AddDateRange throws when start is after end and silently skips any range that starts
 * before MinimumStartDate. InitDateRange is public and overwrites existing entries when it is
 * called again. Readers use TryGetDateRange, and SetCustomDateRange stores only the RecentlyUse
 * and CustomDateRange kinds.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    public class BeidouCommonDateRangeUtils
    {
        static BeidouCommonDateRangeUtils()
        {
            _BeidouCommonDateRange = new Dictionary<BeidouCommonDateRange, DateTime[]>();
            // Set to false here; nothing in this class reads or changes it.
            HasRecentUse = false;

            InitDateRange();
        }

        /// <summary>
        /// 用于标记是否有RecentUse
        /// </summary>
        public static bool HasRecentUse;

        private static Dictionary<BeidouCommonDateRange, DateTime[]> _BeidouCommonDateRange;
        public static void InitDateRange()
        {
            DateTime dtToday = DateTime.Today;

            // yesterday
            DateTime dtYesterday = dtToday.AddDays(-1);
            // A one-day range whose start and end are both yesterday.
            AddDateRange(BeidouCommonDateRange.Yesterday, dtYesterday, dtYesterday);

            // last 7 days
            AddDateRange(BeidouCommonDateRange.Last7Days, dtToday.AddDays(-7), dtYesterday);

            // last week
            int thisDayOfWeek = Convert.ToInt32(dtToday.DayOfWeek);
            // Sunday (0) is counted as 7, so a week runs Monday to Sunday. If today is a Wednesday
            // (3), the range ends on the Sunday 3 days back and starts 6 days before that. If
            // today is a Sunday, it ends on the Sunday 7 days back.
            if (thisDayOfWeek == 0)
            {
                thisDayOfWeek = 7;
            }
            DateTime lastWeekEnd = dtToday.AddDays(-thisDayOfWeek);
            DateTime lastWeekStart = lastWeekEnd.AddDays(-6);

            AddDateRange(BeidouCommonDateRange.LastWeek, lastWeekStart, lastWeekEnd);

            // this month
            DateTime thisMontyStart = new DateTime(dtToday.Year, dtToday.Month, 1);
            // On the 1st this month has no complete day yet, so ThisMonth is left out. Any entry
            // from an earlier call is removed.
            if (dtToday.Day != 1)
            {
                // 如果不是本月第一天。
                AddDateRange(BeidouCommonDateRange.ThisMonth, thisMontyStart, dtYesterday);
            }
            else
            {
                _BeidouCommonDateRange.Remove(BeidouCommonDateRange.ThisMonth);
            }

            // last month
            DateTime lastMonthStart = thisMontyStart.AddMonths(-1);
            // Runs from the 1st of the previous month to the day before this month's 1st;
            // AddMonths carries January back into December of the year before.
            DateTime lastMonthEnd = thisMontyStart.AddDays(-1);
            AddDateRange(BeidouCommonDateRange.LastMonth, lastMonthStart, lastMonthEnd);

            AddDateRange(BeidouCommonDateRange.MaxDateRange, BeidouPerformanceConstants.MinimumStartDate, dtYesterday);
        }

        private static void AddDateRange(BeidouCommonDateRange BeidouCommonDateRange, DateTime dtBegin, DateTime dtEnd)
        {
            // Throws an ArgumentException for a reversed range, including one passed in through
            // SetCustomDateRange.
            if (dtBegin > dtEnd)
            {
                throw new ArgumentException("日期范围出错!");
            }
            //如果开始日期小于能拿数据的最小日期，则不添加这个范围
            if(dtBegin < BeidouPerformanceConstants.MinimumStartDate)
            {
                return;
            }
            // Inserts a new kind or replaces the array of an existing kind.
            if (_BeidouCommonDateRange.ContainsKey(BeidouCommonDateRange))
            {
                _BeidouCommonDateRange[BeidouCommonDateRange] = new DateTime[] { dtBegin, dtEnd };
            }
            else
            {
                _BeidouCommonDateRange.Add(BeidouCommonDateRange, new DateTime[] { dtBegin, dtEnd });
            }
        }

        /// <summary>
        /// 判断是否能获取DateRange
        /// </summary>
        /// <param name="beidouCommonDateRange"></param>
        /// <param name="perfType"></param>
        /// <param name="dateRange"></param>
        /// <returns></returns>
        public static bool TryGetDateRange(BeidouCommonDateRange beidouCommonDateRange, SEMObjectDetailType perfType, out DateTime[] dateRange)
        {
            //如果是关键词在最大日期范围不能超过2011-06-23
            if (SEMObjectDetailType.BeidouQTWord == perfType)
            {
                // Only the BeidouQTWord detail type uses the keyword rule in GetDateRange; every
                // other detail type uses the account rule. Returns true exactly when the requested
                // kind is stored.
                dateRange = GetDateRange(beidouCommonDateRange, SEMObjectPerformanceType.PerfBeidouKeyword);
            }
            else
            {
                dateRange = GetDateRange(beidouCommonDateRange, SEMObjectPerformanceType.PerfBeidouAccount);
            }
            if (dateRange != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断是否能获取DateRange,不区分关键词性能模块，关键词性能模块的最大DateRange请调用带perfType的TryGetDateRange（）
        /// </summary>
        /// <param name="beidouCommonDateRange"></param>
        /// <param name="dateRange"></param>
        /// <returns></returns>
        public static bool TryGetDateRange(BeidouCommonDateRange beidouCommonDateRange, out DateTime[] dateRange)
        {            
            // Always uses the account rule, so MaxDateRange keeps its stored start here.
            dateRange = GetDateRange(beidouCommonDateRange, SEMObjectPerformanceType.PerfBeidouAccount);
            if (dateRange != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Returns the stored array itself, not a copy. For keyword MaxDateRange it returns a new
        /// array starting at the keyword start date, so the stored range is left as it was.
        /// </summary>
        private static DateTime[] GetDateRange(BeidouCommonDateRange beidouCommonDateRange, SEMObjectPerformanceType perfType)
        {
            if (_BeidouCommonDateRange.ContainsKey(beidouCommonDateRange))
            {
                DateTime[] dateRange = _BeidouCommonDateRange[beidouCommonDateRange];
                if (beidouCommonDateRange == BeidouCommonDateRange.MaxDateRange && SEMObjectPerformanceType.PerfBeidouKeyword == perfType)
                {
                    dateRange = new DateTime[] { BeidouPerformanceConstants.BeidouKeywordMinimumStartDate, dateRange[1] };
                }
                return dateRange;
            }
            return null;
        }

        public static bool ContainsDateRange(BeidouCommonDateRange BeidouCommonDateRange)
        {
            return _BeidouCommonDateRange.ContainsKey(BeidouCommonDateRange);
        }

        public static void SetCustomDateRange(BeidouCommonDateRange rangeType, DateTime[] dateRange)
        {
            // Silently ignores null arrays, arrays whose length is not two, and any kind other
            // than RecentlyUse or CustomDateRange.
            if (dateRange == null || dateRange.Length != 2
                || (rangeType != BeidouCommonDateRange.RecentlyUse && rangeType != BeidouCommonDateRange.CustomDateRange))
            {
                return;
            }
            AddDateRange(rangeType, dateRange[0], dateRange[1]);
        }
    }
}
