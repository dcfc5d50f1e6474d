namespace GarveRel.SEMObjects.Design.CommonEditorTool.Schedule
{
    using System;

    /// <summary>
    /// The 24 hours of one day of a schedule, each selected (running) or not; all start
    /// unselected.
    /// </summary>
    public class DayEntity
    {
        public const int CountOfHoursOfDay = 24;

        private readonly bool[] hours = new bool[CountOfHoursOfDay];

        /// <summary>
        /// The date this day stands for, where the schedule is of dates rather than weekdays.
        /// </summary>
        public DateTime DateTime { get; set; }

        public bool IsHourSelected(int hour)
        {
            return hours[hour];
        }

        public void SetHourSelected(int hour, bool selected)
        {
            hours[hour] = selected;
        }

        public bool IsAllHoursSelected()
        {
            for (int i = 0; i < CountOfHoursOfDay; i++)
            {
                if (!hours[i])
                {
                    return false;
                }
            }
            return true;
        }

        public void SetAllHoursSelected(bool selected)
        {
            for (int i = 0; i < CountOfHoursOfDay; i++)
            {
                hours[i] = selected;
            }
        }
    }
}
