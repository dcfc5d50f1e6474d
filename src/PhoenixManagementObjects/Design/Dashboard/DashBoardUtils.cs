/*
 * Computes dashboard date ranges relative to the local current date and formats them as text. Each
 * Get method returns a two-element array of midnight dates, start then end, built from GetDate
 * offsets. The Convert methods turn such arrays into "start - end" strings, or return an empty
 * string when the range would not make sense yet. FilterDateTime normalises stored ranges for
 * DashBoardPerfSource.
 */
namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    using System;
    using System.Globalization;

    class DashBoardUtils
    {
        private const string SplitDateString = " - ";
        private const string DateFormat = "yyyy/MM/dd";

        /// <summary>
        /// 昨日
        /// </summary>
        public static DateTime[] GetYesterday()
        {
            DateTime[] targetDateTime = new DateTime[2];
            targetDateTime[0] = GetDate(-1);
            targetDateTime[1] = GetDate(-1);
            return targetDateTime;
        }

        /// <summary>
        /// 过去7天
        /// </summary>
        public static DateTime[] GetLast7Days()
        {
            DateTime[] targetDateTime = new DateTime[2];
            // The start is seven days back and the end is yesterday, so the range covers seven
            // whole days and excludes today.
            targetDateTime[0] = GetDate(0 - 7);
            targetDateTime[1] = GetDate(-1);
            return targetDateTime;
        }

        /// <summary>
        /// 本周
        /// </summary>
        public static DateTime[] GetThisWeek()
        {
            DayOfWeek day = DateTime.Now.DayOfWeek;
            int fromDays = 0;

            // Maps the weekday to its position in a Monday-first week, with Sunday as 7.
            switch (day)
            {
                case DayOfWeek.Monday:
                    fromDays = 1;
                    break;
                case DayOfWeek.Tuesday:
                    fromDays = 2;
                    break;
                case DayOfWeek.Wednesday:
                    fromDays = 3;
                    break;
                case DayOfWeek.Thursday:
                    fromDays = 4;
                    break;
                case DayOfWeek.Friday:
                    fromDays = 5;
                    break;
                case DayOfWeek.Saturday:
                    fromDays = 6;
                    break;
                case DayOfWeek.Sunday:
                    fromDays = 7;
                    break;
                default:
                    break;
            }

            DateTime[] targetDateTime = new DateTime[2];
            // The range starts on this week's Monday and ends yesterday. On a Wednesday fromDays
            // is 3, which gives Monday to Tuesday.
            targetDateTime[0] = GetDate(-fromDays + 1);
            targetDateTime[1] = GetDate(-1);
            return targetDateTime;
        }

        /// <summary>
        /// 上周
        /// </summary>
        public static DateTime[] GetLastWeek()
        {
            DayOfWeek day = DateTime.Now.DayOfWeek;
            int fromDays = 1;

            switch (day)
            {
                case DayOfWeek.Monday:
                    fromDays = 1;
                    break;
                case DayOfWeek.Tuesday:
                    fromDays = 2;
                    break;
                case DayOfWeek.Wednesday:
                    fromDays = 3;
                    break;
                case DayOfWeek.Thursday:
                    fromDays = 4;
                    break;
                case DayOfWeek.Friday:
                    fromDays = 5;
                    break;
                case DayOfWeek.Saturday:
                    fromDays = 6;
                    break;
                case DayOfWeek.Sunday:
                    fromDays = 7;
                    break;
                default:
                    break;
            }

            DateTime[] targetDateTime = new DateTime[2];
            // On a Wednesday fromDays is 3, so the start is 9 days back (last week's Monday) and
            // the end is 3 days back (last Sunday).
            targetDateTime[0] = GetDate(-fromDays - 6);
            targetDateTime[1] = GetDate(-fromDays);
            return targetDateTime;
        }

        /// <summary>
        /// 本月
        /// </summary>
        public static DateTime[] GetThisMonth()
        {
            int fromDays = DateTime.Now.Day * -1;

            DateTime[] targetDateTime = new DateTime[2];
            // On the 15th fromDays is -15, so the start is 14 days back (the 1st) and the end is
            // yesterday (the 14th).
            targetDateTime[0] = GetDate(fromDays + 1);
            targetDateTime[1] = GetDate(-1);
            return targetDateTime;
        }

        /// <summary>
        /// 上月
        /// </summary>
        public static DateTime[] GetLastMonth()
        {
            DateTime lastMonth = DateTime.Now.AddMonths(-1);
            int nowDay = DateTime.Now.Day * -1;
            DateTime[] targetDateTime = new DateTime[2];
            // Stepping back Day-1 days from the same day last month lands on that month's 1st.
            // AddMonths may clamp the day, so 31 March becomes the end of February, but the result
            // is still the 1st.
            targetDateTime[0] = lastMonth.AddDays(-lastMonth.Day + 1).Date;
            // Going back as many days as today's day number lands on the last day of the previous
            // month; for example, 15 March minus 15 days is the end of February.
            targetDateTime[1] = GetDate(nowDay);
            return targetDateTime;
        }

        /// <summary>
        /// 获取需要的日期
        /// </summary>
        /// <param name="addDays">天数正负</param>
        public static DateTime GetDate(int addDays)
        {
            DateTime now = DateTime.Now;
            // DateTime.Now is local time, and Date drops the time of day so that ranges compare by
            // calendar day.
            return now.AddDays(addDays).Date;
        }

        public static string ConvertToDateStr(DateTime dt)
        {
            // The invariant culture keeps the slashes as a literal '/' whatever the current
            // culture's date separator is.
            return dt.ToString(DashBoardUtils.DateFormat, DateTimeFormatInfo.InvariantInfo);
        }

        public static string ConvertToString(DateTime[] value)
        {
            // A null or shorter array gives an empty string, and any elements past the second are
            // ignored.
            if ((value != null) && (value.Length >= 2))
            {
                string startDateText = ConvertToDateStr(value[0]);
                string endDateText = ConvertToDateStr(value[1]);
                return (startDateText + SplitDateString + endDateText);
            }
            return string.Empty;
        }

        public static string ConvertThisMonthToStr(int minDay)
        {
            DateTime nowDate = DateTime.Now;
            // Returns empty while the day of the month is at most minDay, so no range text is
            // produced early in the month.
            if (nowDate.Day <= minDay)
            {
                return string.Empty;
            }
            return ConvertToString(DashBoardUtils.GetThisMonth());
        }

        public static string ConvertThisWeekToStr()
        {
            DayOfWeek day = DateTime.Now.DayOfWeek;

            // On a Monday GetThisWeek would start today and end yesterday, so an empty string is
            // returned instead.
            if (day == DayOfWeek.Monday)
            {
                return string.Empty;
            }
            return ConvertToString(DashBoardUtils.GetThisWeek());
        }

        public static DateTime[] FilterDateTime(DateTime[] range)
        {
            if (range == null)
            {
                return null;
            }
            // A non-null array with fewer than two elements is rejected, while a longer array is
            // cut down to its first two dates.
            if (range.Length < 2)
            {
                throw new Exception("Invalid Range Format");
            }
            DateTime[] targetDateTime = new DateTime[2];
            targetDateTime[0] = range[0].Date;
            targetDateTime[1] = range[1].Date;

            return targetDateTime;
        }
    }
}
