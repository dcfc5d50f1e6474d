/*
 * Holds serializable chart settings: a date-menu index, custom ranges, two choice strings and an
 * account id, with defaults set in the constructor. Reading LastDateRange fills an unset range,
 * then passes it through DashBoardUtils.FilterDateTime.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    [Serializable]
    public class ChartSourceObject
    {
        public ChartSourceObject()
        {
            DateMenuIndex = 0;
            CustomizeRanges = new List<DateTime[]>();
            AccountId = 0;
            FirstChoose = "Cost";
            SecChoose = null;
        }
        public int? DateMenuIndex { get; set; }

        private DateTime[] lastDateRange;
        public DateTime[] LastDateRange
        {
            get
            {
                // With no range stored, including after assigning null, the getter builds one from
                // midnight seven days ago to midnight yesterday; read on the 10th, it yields the
                // 3rd to the 9th.
                if (lastDateRange == null)
                {
                    DateTime weekAgo = DateTime.Now.AddDays(-7);
                    DateTime yesterday = DateTime.Now.AddDays(-1);
                    lastDateRange = new[]
                    {
                        new DateTime(weekAgo.Year, weekAgo.Month, weekAgo.Day),
                        new DateTime(yesterday.Year, yesterday.Month, yesterday.Day)
                    };
                }

                return DashBoardUtils.FilterDateTime(lastDateRange);
            }
            // The setter stores the array as given, so each read filters it afresh.
            set
            {
                lastDateRange = value;
            }
        }

        public List<DateTime[]> CustomizeRanges { get; set; }

        public string FirstChoose { get; set; }

        public string SecChoose { get; set; }

        public long AccountId { get; set; }
    }
}
