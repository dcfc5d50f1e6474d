namespace GarveRel.SEMObjects.Design.CommonEditorTool.Schedule
{
    /// <summary>
    /// The 24 hours of one day of a schedule, each selected (running) or not; all start
    /// unselected.
    /// </summary>
    public class DayEntity
    {
        public const int CountOfHoursOfDay = 24;

        private readonly bool[] hours = new bool[CountOfHoursOfDay];

        public bool IsHourSelected(int hour)
        {
            return hours[hour];
        }

        public void SetHourSelected(int hour, bool selected)
        {
            hours[hour] = selected;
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
