/*
 * Works on weekly schedules by painting them onto a grid of 7 days by 24 hours, where each cell is
 * 0 or 1. Each ScheduleTypeSchedule covers the hours from startTime up to but not including
 * endTime on weekDay, whose numeric value minus one is the row. HasIntersectCollection paints the
 * current schedule and probes it with the recommended one. GetScheduleAfterRecommend paints the
 * current schedule and clears the recommended hours. It then hands the grid to BuildUpSchedule,
 * which turns each day's runs of 1s back into ranges.
 */
using System.Collections.Generic;
using System.Linq;

using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    public class ScheduleUtil
    {
        public static bool HasIntersectCollection(ScheduleTypeSchedule[] currectSchedule, ScheduleTypeSchedule[] recommendSchedule)
        {
            // A null or empty current schedule counts as no overlap.
            if (currectSchedule == null || currectSchedule.Length == 0)
            {
                return false;
            }
            int[,] scheduleTable = new int[7, 24];
            foreach (ScheduleTypeSchedule schedule in currectSchedule)
            {
                // weekDay must convert to 1 through 7, and the hours must stay within 0 to 24, or
                // indexing the grid throws.
                int currentDayIndex = (int)(schedule.weekDay) - 1;
                for (int pos = schedule.startTime; pos < schedule.endTime; pos++)
                {
                    scheduleTable[currentDayIndex, pos] = 1;
                }
            }

            foreach (ScheduleTypeSchedule schedule in recommendSchedule)
            {
                int currentDayIndex = (int)(schedule.weekDay) - 1;
                for (int pos = schedule.startTime; pos < schedule.endTime; pos++)
                {
                    // Returns at the first shared hour: for example, current Monday 8-12 and
                    // recommended Monday 11-14 overlap at hour 11.
                    if (scheduleTable[currentDayIndex, pos] == 1)
                        return true;
                }
            }
            return false;
        }

        public static ScheduleTypeSchedule[] GetScheduleAfterRecommend(ScheduleTypeSchedule[] currectSchedule, ScheduleTypeSchedule[] recommendSchedule)
        {
            if (currectSchedule == null || currectSchedule.Length == 0)
            {
                // Here empty input gives null, not an empty array.
                return null;
            }
            int[,] scheduleTable = new int[7, 24];
            foreach (ScheduleTypeSchedule schedule in currectSchedule)
            {
                int currentDayIndex = (int)(schedule.weekDay) - 1;
                for (int pos = schedule.startTime; pos < schedule.endTime; pos++)
                {
                    scheduleTable[currentDayIndex, pos] = 1;
                }
            }

            foreach (ScheduleTypeSchedule schedule in recommendSchedule)
            {
                int currentDayIndex = (int)(schedule.weekDay) - 1;
                for (int pos = schedule.startTime; pos < schedule.endTime; pos++)
                {
                    // Recommended hours are removed: for example, current Monday 8-18 minus a
                    // recommended 12-14 leaves Monday 8-12 and 14-18.
                    if (scheduleTable[currentDayIndex, pos] == 1)
                        scheduleTable[currentDayIndex, pos] = 0;
                }
            }
            return BuildUpSchedule(scheduleTable);
        }

        public static ScheduleTypeSchedule[] BuildUpSchedule(int[,] scheduleTable)
        {
            if (scheduleTable == null)
            {
                return null;
            }
            List<ScheduleTypeSchedule> scheduleList = new List<ScheduleTypeSchedule>();
            // Days are emitted in row order 0 to 6, and a grid of all zeros gives an empty array.
            for (int dayIndex = 0; dayIndex < 7; dayIndex++)
            {
                List<ScheduleTypeSchedule> singleDaySchedule = CreateScheduleForOneDay(dayIndex, scheduleTable);
                if (singleDaySchedule != null && singleDaySchedule.Count > 0)
                {
                    scheduleList.AddRange(singleDaySchedule);
                }
            }
            return scheduleList.ToArray();
        }

        /// <summary>
        /// Scans one row while keeping startPos to endPos as the open run. A 0 with no open run
        /// moves both markers forward. A 0 after a run emits that run and restarts after this hour.
        /// A 1 extends endPos, and at hour 23 it closes a run that reaches the end of the day. For
        /// example, 1s at hours 9, 10 and 11 give start 9 and end 12.
        /// </summary>
        private static List<ScheduleTypeSchedule> CreateScheduleForOneDay(int weekday, int[,] scheduleTable)
        {
            // The row index becomes the enum again by adding one, which reverses the subtraction
            // used when painting.
            ScheduleTypeScheduleWeekDay day = (ScheduleTypeScheduleWeekDay)(weekday + 1);
            List<ScheduleTypeSchedule> tempScheduleList = new List<ScheduleTypeSchedule>();
            int startPos = 0;
            int endPos = 0;
            for (int hour = 0; hour < 24; hour++)
            {
                if (scheduleTable[weekday, hour] == 0)
                {
                    if (startPos == endPos)
                    {
                        startPos++;
                        endPos++;
                        continue;
                    }

                    tempScheduleList.Add(CreateSingleSchedule(day, startPos, endPos));
                    endPos++;
                    startPos = endPos;

                }

                if (scheduleTable[weekday, hour] == 1)
                {
                    endPos++;
                    if (hour == 23)
                        tempScheduleList.Add(CreateSingleSchedule(day, startPos, endPos));

                }

            }
            return tempScheduleList;
        }

        private static ScheduleTypeSchedule CreateSingleSchedule(ScheduleTypeScheduleWeekDay day, int start, int end)
        {
            ScheduleTypeSchedule schedule = new ScheduleTypeSchedule()
            {
                weekDay = day,
                startTime = start,
                endTime = end,
            };
            return schedule;
        }
    }

}
