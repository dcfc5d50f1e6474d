/*
 * Converts between an array of weekly schedule records and a WeekEntity grid of per-day hour
 * selections, where scheduled hours appear as unselected. SchedulesToWeekEntity starts from a
 * fully selected week and clears the hours each record covers. WeekEntityToSchedules scans each
 * day for runs of unselected hours and hands each run to AppendSchedule. The two private switches
 * map weekdays to grid indexes, with Monday as 0 and Sunday as 6.
 */
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects.Design.CommonEditorTool.Schedule;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool.Schedule
{
    public class PhoenixScheduleUtility
    {
        /// <summary>
        /// Any value other than Mon through Sat, Sunday included, falls through to index 6.
        /// </summary>
        static int ScheduleWeekDayTypeToDayIndex(ScheduleTypeScheduleWeekDay scheduleType)
        {
            switch (scheduleType)
            {
                case ScheduleTypeScheduleWeekDay.Mon:
                    return 0;
                case ScheduleTypeScheduleWeekDay.Tue:
                    return 1;
                case ScheduleTypeScheduleWeekDay.Wed:
                    return 2;
                case ScheduleTypeScheduleWeekDay.Thu:
                    return 3;
                case ScheduleTypeScheduleWeekDay.Fri:
                    return 4;
                case ScheduleTypeScheduleWeekDay.Sat:
                    return 5;
                case ScheduleTypeScheduleWeekDay.Sun:
                default:
                    return 6;
            }
        }

        /// <summary>
        /// Indexes outside 0 to 5 all map to Sunday, so an out-of-range index still yields a
        /// weekday.
        /// </summary>
        static ScheduleTypeScheduleWeekDay DayIndexToScheduleWeekDayType(int dayIndex)
        {
            switch (dayIndex)
            {
                case 0:
                    return ScheduleTypeScheduleWeekDay.Mon;
                case 1:
                    return ScheduleTypeScheduleWeekDay.Tue;
                case 2:
                    return ScheduleTypeScheduleWeekDay.Wed;
                case 3:
                    return ScheduleTypeScheduleWeekDay.Thu;
                case 4:
                    return ScheduleTypeScheduleWeekDay.Fri;
                case 5:
                    return ScheduleTypeScheduleWeekDay.Sat;
                case 6:
                default:
                    return ScheduleTypeScheduleWeekDay.Sun;
            }
        }

        public static WeekEntity SchedulesToWeekEntity(ScheduleTypeSchedule[] schedules)
        {
            WeekEntity entity = new WeekEntity();

            // Selecting every hour first means only hours covered by some schedule end up
            // unselected.
            foreach (DayEntity day in entity.WeekDays)
            {
                day.SetAllHoursSelected(true);
            }

            // A null array returns a week with every hour selected.
            if (schedules != null)
            {
                foreach (ScheduleTypeSchedule schedule in schedules)
                {
                    int iDayIndex = ScheduleWeekDayTypeToDayIndex(schedule.weekDay);

                    DayEntity dayEntity = entity.WeekDays[iDayIndex];
                    // endTime is exclusive, so startTime 8 and endTime 11 clear hours 8, 9 and 10;
                    // if endTime is not greater than startTime, no hour changes.
                    for (int iHour = schedule.startTime; iHour < schedule.endTime; iHour++)
                    {
                        dayEntity.SetHourSelected(iHour, false);
                    }
                }
            }

            return entity;
        }

        public static ScheduleTypeSchedule[] WeekEntityToSchedules(WeekEntity weekEntity)
        {
            List<ScheduleTypeSchedule> schedules = new List<ScheduleTypeSchedule>();
            // weekEntity is dereferenced without a check, so it must not be null.
            for (int iDayIndex = 0; iDayIndex < WeekEntity.CountOfDaysOfWeek; iDayIndex++)
            {
                DayEntity day = weekEntity.WeekDays[iDayIndex];
                int startHourIndex = -1;
                int endHourIndex = -1;
                for (int hourIndex = 0; hourIndex < DayEntity.CountOfHoursOfDay; hourIndex++)
                {
                    bool isSelected = day.IsHourSelected(hourIndex);
                    bool isUnselected = !isSelected;
                    // Each unselected hour extends the current run, and the first one also opens
                    // it.
                    if (isUnselected)
                    {
                        if (startHourIndex == -1)
                        {
                            startHourIndex = hourIndex;
                        }
                        endHourIndex = hourIndex;
                    }

                    // A run closes at a selected hour or at the day's last hour, so a run reaching
                    // the end of the day is still emitted. For example, hours 8 to 10 unselected
                    // with hour 11 selected gives startHourIndex 8 and endHourIndex 10, flushed at
                    // hour 11.
                    if ((isUnselected == false) ||
                        (hourIndex == DayEntity.CountOfHoursOfDay - 1))
                    {
                        if (startHourIndex != -1 && endHourIndex != -1)
                        {
                            AppendSchedule(schedules, iDayIndex, startHourIndex, endHourIndex);
                            // Resetting both markers lets the next unselected hour on the same day
                            // open a new run.
                            startHourIndex = endHourIndex = -1;
                        }
                    }
                }
            }

            return schedules.ToArray();
        }


        static void AppendSchedule(List<ScheduleTypeSchedule> schedules, int dayIndex, int startHourIndex, int endHourIndex)
        {
            // The record's endTime is one past the inclusive endHourIndex, so hours 8 to 10 give
            // endTime 11, which SchedulesToWeekEntity reads back as exclusive.
            ScheduleTypeSchedule schedule = new ScheduleTypeSchedule()
            {
                weekDay = DayIndexToScheduleWeekDayType(dayIndex),
                startTime = startHourIndex,
                endTime = endHourIndex + 1
            };

            schedules.Add(schedule);
        }

    }

}
