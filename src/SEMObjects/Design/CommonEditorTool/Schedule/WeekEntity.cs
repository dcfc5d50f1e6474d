/*
 * Holds one schedule week as a fixed array of seven DayEntity objects. All seven are created up
 * front, so no slot is ever null, and WeekDays returns that same array so that callers edit the
 * days in place.
 */
namespace GarveRel.SEMObjects.Design.CommonEditorTool.Schedule
{
    /// <summary>
    /// A week of a schedule: seven days, Monday first.
    /// </summary>
    public class WeekEntity
    {
        public const int CountOfDaysOfWeek = 7;

        private readonly DayEntity[] weekDays;

        public WeekEntity()
        {
            weekDays = new DayEntity[CountOfDaysOfWeek];
            for (int i = 0; i < CountOfDaysOfWeek; i++)
            {
                weekDays[i] = new DayEntity();
            }
        }

        public DayEntity[] WeekDays
        {
            get { return weekDays; }
        }
    }
}
