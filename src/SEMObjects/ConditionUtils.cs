/*
 * Splits a condition's date range into consecutive sub-ranges and builds a new condition of the
 * same kind for each piece. Each piece keeps the account and report file path of the original, and
 * workgroup conditions also keep their workgroup type. Two strategies exist: chunks of a fixed
 * number of days, and a split into two halves. Each split method runs its own CanSplit or
 * CanHalfSplit test first and returns a single condition covering the whole range when that test
 * fails, so callers need not check beforehand.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.SEMObjects
{
    public static class ConditionUtils
    {
        #region split method
        /// <summary>
        /// 如果天数大于0&&时间差大于天数则返回真
        /// </summary>
        public static Boolean CanSplit(int days, DateTime start, DateTime end)
        {
            if (days > 0)
            {
                // TimeSpan.Days counts whole days and truncates, so a range of 10 days 23 hours
                // counts as 10 and with days = 10 returns false; zero or negative days never
                // split.
                return (end - start).Days > days;
            }
            return false;
        }

        public static Boolean CanSplit(int days, DetailWorkCondition wICondition)
        {
            return CanSplit(days, wICondition.StartDate, wICondition.EndDate);
        }

        public static IEnumerable<DetailWorkCondition> SplitWIC(int days, DetailWorkCondition wICondition)
        {
            // These values are read once here and captured by the lambda, which builds every piece
            // from them.
            SEMAccountBase account = wICondition.Account;
            string pathReportFile = wICondition.PathReportFile;

            return Split<DetailWorkCondition>(days, wICondition.StartDate, wICondition.EndDate, (start, end) => new DetailWorkCondition(account, start, end, pathReportFile));
        }

        public static IEnumerable<WorkgroupCondition> SplitTC(int days, WorkgroupCondition tCondition)
        {
            SEMAccountBase account = tCondition.Account;
            WorkgroupType taskType = tCondition.WorkgroupType;
            string pathReportFile = tCondition.PathReportFile;

            return Split<WorkgroupCondition>(days, tCondition.StartDate, tCondition.EndDate, (start, end) => new WorkgroupCondition(taskType, account, start, end, pathReportFile));
        }

        static IEnumerable<T> Split<T>(int days, DateTime start, DateTime end, Func<DateTime, DateTime, T> createMethod)
        {
            if (!CanSplit(days, start, end))
            {
                // Not splittable: the result is one item spanning the original start and end
                // unchanged.
                return new T[] { createMethod(start, end) };
            }
            // Initial capacity only, the ceiling of whole days over days; e.g. 25 days with days =
            // 10 gives 3, and the list still grows if more pieces are added.
            List<T> result = new List<T>((int)Decimal.Ceiling((decimal)((end - start).Days) / (decimal)days));
            // The first piece ends days after start, so each full piece covers days + 1 calendar
            // dates inclusive. Trace Jan 1 to Jan 26 with days = 10: Jan 1–11, Jan 12–22, Jan
            // 23–26.
            DateTime tempDT = start.AddDays(days);
            while (start <= end)
            {
                result.Add(createMethod(start, tempDT));

                // The next piece starts the day after the previous one ends, so pieces never share
                // a date.
                start = tempDT.AddDays(1);// 下一天
                tempDT = start.AddDays(days);
                // The final piece is clamped so it never runs past end.
                if (tempDT > end)
                {
                    tempDT = end;
                }
            }
            return result;
        }
        #endregion

        #region half-split method
        //判断时间差是否大于0
        public static Boolean CanHalfSplit(DateTime start, DateTime end)
        {
            // Splittable only when at least one whole day separates start and end.
            return (end - start).Days > 0;
        }

        public static Boolean CanHalfSplit(DetailWorkCondition wICondition)
        {
            return CanHalfSplit(wICondition.StartDate, wICondition.EndDate);
        }

        public static IEnumerable<DetailWorkCondition> HalfSplitWIC(DetailWorkCondition wICondition)
        {
            SEMAccountBase account = wICondition.Account;
            string pathReportFile = wICondition.PathReportFile;

            return HalfSplit<DetailWorkCondition>(wICondition.StartDate, wICondition.EndDate, (start, end) => new DetailWorkCondition(account, start, end, pathReportFile));
        }

        public static IEnumerable<WorkgroupCondition> HalfSplitTC(WorkgroupCondition tCondition)
        {
            SEMAccountBase account = tCondition.Account;
            WorkgroupType taskType = tCondition.WorkgroupType;
            string pathReportFile = tCondition.PathReportFile;

            return HalfSplit<WorkgroupCondition>(tCondition.StartDate, tCondition.EndDate, (start, end) => new WorkgroupCondition(taskType, account, start, end, pathReportFile));
        }

        public static IEnumerable<T> HalfSplit<T>(DateTime start, DateTime end, Func<DateTime, DateTime, T> createMethod)
        {
            if (!CanHalfSplit(start, end))
            {
                return new T[] { createMethod(start, end) };
            }

            // Exactly one day apart: two single-day pieces, one for each date.
            if ((end - start).Days == 1)
            {
                return new T[] { createMethod(start, start), createMethod(end, end) };
            }

            // The ceiling puts the longer half first; e.g. Jan 1 to Jan 6 is 5 days, days = 3,
            // giving Jan 1–4 and Jan 5–6.
            int days = (int)(Decimal.Ceiling((decimal)((end - start).Days) / 2));
            return new T[] { createMethod(start, start.AddDays(days)), createMethod(start.AddDays(days + 1), end) };
        }
        #endregion
    }
}
