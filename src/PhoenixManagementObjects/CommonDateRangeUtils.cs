/*
 * Keeps a process-wide table of named report date ranges, each stored as a two-element array
 * {begin, end} of whole dates. The static constructor fills the table once from DateTime.Today,
 * and the table changes only when InitDateRange is called again: with no argument the ranges end
 * at yesterday, and with an argument they end at the given last day. Every write goes through
 * AddDateRange, which checks the order of the dates and the minimum start date. The read methods
 * look entries up by key and return null when a range was never stored or was removed.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects
{
    public class CommonDateRangeUtils
    {
        /// <summary>
        /// Maps each range kind to an array of exactly two dates, begin then end. Entries are
        /// replaced with new arrays rather than edited in place.
        /// </summary>
        private static Dictionary<CommonDateRange, DateTime[]> _commonDateRange = null;

        /// <summary>
        /// The dictionary must exist before InitDateRange runs, because AddDateRange and Remove
        /// write into it.
        /// </summary>
        static CommonDateRangeUtils()
        {
            _commonDateRange = new Dictionary<CommonDateRange, DateTime[]>();
            InitDateRange();
        }

        /// <summary>
        /// Rebuilds the ranges so that each one ends no later than yesterday. Last7Days runs from
        /// today minus 7 through yesterday, which is seven days inclusive.
        /// </summary>
        public static void InitDateRange()
        {
            DateTime dtToday = DateTime.Today;

            //昨天
            DateTime dtLastDay = dtToday.AddDays(-1);
            AddDateRange(CommonDateRange.Yesterday, dtLastDay, dtLastDay);

            //过去7天
            AddDateRange(CommonDateRange.Last7Days, dtToday.AddDays(-7), dtLastDay);

            //上周
            int iDays = Convert.ToInt32(dtToday.DayOfWeek);
            // DayOfWeek gives Sunday as 0 and Monday as 1. Counting Sunday as 7 makes LastWeek end
            // on the Sunday before today. On a Wednesday iDays is 3, so the range is the Monday
            // through Sunday that ends three days ago. On a Sunday the range ends seven days ago,
            // not today.
            if (iDays == 0)
            {
                iDays = 7;
            }
            DateTime dtLastWeekEnd = dtToday.AddDays(-iDays);
            DateTime dtLastWeekBegin = dtLastWeekEnd.AddDays(-6);
            AddDateRange(CommonDateRange.LastWeek, dtLastWeekBegin, dtLastWeekEnd);

            //本月
            DateTime dtCurrentMonthBegin = new DateTime(dtToday.Year, dtToday.Month, 1);
            // On the first of the month there are no finished days yet, so ThisMonth is left out;
            // any earlier entry is removed.
            if (dtToday.Day != 1) //今天不是本月的第一天
            {
                AddDateRange(CommonDateRange.ThisMonth, dtCurrentMonthBegin, dtLastDay);
            }
            else
            {
                _commonDateRange.Remove(CommonDateRange.ThisMonth);
            }

            //上月
            DateTime dtPreMonthBegin = dtCurrentMonthBegin.AddMonths(-1);
            // The day before the first of this month is the last day of the previous month,
            // whatever its length. AddMonths(-1) on the first of January gives the first of
            // December of the previous year.
            DateTime dtPreMonthEnd = dtCurrentMonthBegin.AddDays(-1);
            AddDateRange(CommonDateRange.LastMonth, dtPreMonthBegin, dtPreMonthEnd);

            //最长
            AddDateRange(CommonDateRange.MaxDateRange,
                PhoenixPerformanceConstants.MinimumStartDate, dtLastDay);
        }

        /// <summary>
        /// Rebuilds the ranges against a caller-supplied last day instead of yesterday, while
        /// LastWeek and ThisMonth still depend on where today falls in the calendar. Yesterday
        /// becomes the single day lastDay, and Last7Days runs from lastDay minus 6 to lastDay.
        /// LastMonth is not written here, so it keeps the value from an earlier call.
        /// </summary>
        public static void InitDateRange(DateTime lastDay)
        {
            DateTime dtToday = DateTime.Today;
            DateTime dtLastDay = lastDay;
            AddDateRange(CommonDateRange.Yesterday, dtLastDay, dtLastDay);
            AddDateRange(CommonDateRange.Last7Days, dtLastDay.AddDays(-6), dtLastDay);

            //上周
            int iDays = Convert.ToInt32(dtToday.DayOfWeek);
            // As in the parameterless version, Sunday counts as 7, so weeks run Monday to Sunday.
            if (iDays == 0)
            {
                iDays = 7;
            }
            DateTime dtLastWeekEnd = dtToday.AddDays(-iDays); ;
            DateTime dtLastWeekBegin = dtLastWeekEnd.AddDays(-6);
            // The end of last week is capped at lastDay. If lastDay is before the Monday of last
            // week, begin is later than end and AddDateRange throws ArgumentException.
            AddDateRange(CommonDateRange.LastWeek, dtLastWeekBegin, dtLastWeekEnd > dtLastDay ? dtLastDay : dtLastWeekEnd);

            //本月
            DateTime dtCurrentMonthBegin = new DateTime(dtToday.Year, dtToday.Month, 1);
            // ThisMonth is stored only when today is not the 1st and lastDay is on or after the
            // first of the current month. Otherwise the range would be empty or reversed, so any
            // earlier entry is removed.
            if (dtToday.Day != 1 &&
                dtLastDay >= dtCurrentMonthBegin) //今天不是本月的第一天
            {
                AddDateRange(CommonDateRange.ThisMonth, dtCurrentMonthBegin, dtLastDay);
            }
            else
            {
                _commonDateRange.Remove(CommonDateRange.ThisMonth);
            }

            //最长
            AddDateRange(CommonDateRange.MaxDateRange,
                PhoenixPerformanceConstants.MinimumStartDate, dtLastDay);
        }

        /// <summary>
        /// This is the only method that writes to the table. Reversed input throws
        /// ArgumentException. A begin before MinimumStartDate returns without writing, so an entry
        /// left by an earlier call for that key stays in place. Otherwise the key is inserted or
        /// its array is replaced.
        /// </summary>
        private static void AddDateRange(CommonDateRange commonDateRange,
            DateTime dtBegin, DateTime dtEnd)
        {
            if (dtBegin > dtEnd)
            {
                throw new ArgumentException("日期范围出错!");
            }

            if (dtBegin < PhoenixPerformanceConstants.MinimumStartDate)
            {
                return;
            }

            if (_commonDateRange.ContainsKey(commonDateRange)) //包含该Key
            {
                _commonDateRange[commonDateRange]
                    = new DateTime[]{dtBegin, dtEnd};
            }
            else
            {
                _commonDateRange.Add(commonDateRange,
                    new DateTime[]{dtBegin, dtEnd});
            }
        }

        /// <summary>
        /// When the key is missing, dateRange is set to null and the method returns false.
        /// </summary>
        public static bool TryGetDateRange(CommonDateRange commonDateRange,
            out DateTime[] dateRange)
        {
            dateRange = GetDateRange(commonDateRange);
            return dateRange != null;
        }

        /// <summary>
        /// Returns the array held in the table itself, so writing into the returned array changes
        /// the cached range for every later caller.
        /// </summary>
        public static DateTime[] GetDateRange(CommonDateRange commonDateRange)
        {
            if (_commonDateRange.ContainsKey(commonDateRange))
            {
                return _commonDateRange[commonDateRange];
            }
            return null;
        }

        public static bool ContainsDateRange(CommonDateRange commonDateRange)
        {
            return _commonDateRange.ContainsKey(commonDateRange);
        }
    }
}
