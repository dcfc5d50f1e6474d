/*
 * Turns suggestion data into typed values: numeric keyword match codes become KeywordTypeMatchType
 * values, a millisecond timestamp string becomes a DateTime, and a bracketed schedule string
 * becomes ScheduleTypeSchedule entries. ParseSuggestSchedule first has SplitSchedule cut out the
 * bracket contents, then passes each piece to ParseSingleSchedule; all members are static and
 * share no state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.PhoenixManagementObjects;
using com.phoenix.v2;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects.AO.Online;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AODownloadUtil
    {
        private const char LeftSplit = '[';
        private const char RightSplit = ']';
        /// <summary>
        /// Separates the start and end tokens inside one bracketed entry; ParseSingleSchedule also
        /// splits on spaces and drops empty tokens.
        /// </summary>
        private const char ColonSplit = ',';
        

        public static KeywordTypeMatchType ConvertToKeywordMatchType(int matchType)
        {
            // Only 15, 31 and 63 are recognised; any other code, zero and negatives included,
            // falls back to ExactMatch rather than failing.
            switch (matchType)
            {
                case 15:
                    return KeywordTypeMatchType.ExactMatch; // 词精确
                case 31:
                    return KeywordTypeMatchType.PhraseMatch; // 词短语
                case 63:
                    return KeywordTypeMatchType.AbroadMatch; // 词扩展
                default:
                    return KeywordTypeMatchType.ExactMatch; // 词精确
            }
        }

        public static ScheduleTypeSchedule[] ParseSuggestSchedule(string strSchedule)
        {
            var scheduleList = new List<ScheduleTypeSchedule>();

            var splitStrList = SplitSchedule(strSchedule);
            if (splitStrList != null && splitStrList.Count > 0)
            {
                ScheduleTypeSchedule schedule;
                foreach(string str in splitStrList)
                {
                    schedule = ParseSingleSchedule(str);
                    scheduleList.Add(schedule);
                }
            }

            return scheduleList.ToArray();
        }

        public static DateTime ConvertUnixTimeStampToDateTime(string timeStamp)
        {
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));

            // Appending four zeros multiplies by 10,000, turning milliseconds into 100-nanosecond
            // ticks: "1500" becomes 15,000,000 ticks, 1.5 seconds after the epoch; non-numeric
            // text throws FormatException.
            long result = long.Parse(timeStamp + "0000");

            TimeSpan timespan = new TimeSpan(result);

            DateTime dt = startTime.Add(timespan);

            return dt;
        }

        private static List<string> SplitSchedule(string strSchedule)
        {
            var splitStrList = new List<string>();
            int start = 0;
            int end = 0;
            start = strSchedule.IndexOf(LeftSplit);
            // A doubled '[' acts as an escape: start moves right and is checked again. For "[[100,
            // 112][200, 218]]" start goes from 0 to 1, end is 10 and "100, 112" is taken; the
            // search from 10 finds 11, giving "200, 218", then no '[' remains and the loop ends.
            while (start >= 0 && end >= 0)
            {
                //转义左方括号
                if (strSchedule[start + 1] == LeftSplit)
                {
                    start++;
                    continue;
                }
                //非转义左方括号
                end = strSchedule.IndexOf(RightSplit, start);
                if (end > 0)
                {
                    //跳过左方括号
                    splitStrList.Add(strSchedule.Substring(start + 1, end - start - 1));
                }
                //查找一个除转义左方括号以外的左方括号
                start = strSchedule.IndexOf(LeftSplit, end);
            }

            return splitStrList;
        }

        private static ScheduleTypeSchedule ParseSingleSchedule(string input)
        {
            var splitStrArray = input.Split(new char[] { ColonSplit, ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // The first character of the first token is the weekday, and the next two characters
            // of each token give startTime and endTime: "100, 112" yields weekDay 1, startTime 0,
            // endTime 12, and the second token's first character is ignored. A token shorter than
            // three characters makes Substring throw.
            int weekday = int.Parse(splitStrArray[0].Substring(0, 1));

            int start = int.Parse(splitStrArray[0].Substring(1, 2));
            int end = int.Parse(splitStrArray[1].Substring(1, 2));

            var scheduleType = new ScheduleTypeSchedule()
            {
                endTime = end,
                startTime = start,
                weekDay = (ScheduleTypeScheduleWeekDay)weekday
            };

            return scheduleType;
        }
    }
}
