namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    using System;

     /// <summary>
     /// Holds the date ranges used for the ranking data and the chart data, set separately.
     /// </summary>
     [Serializable]
    public class DashboardSetting
    {
        public DashboardSetting()
        {
        }

        /// <summary>
        /// Rank data start time
        /// </summary>
        public DateTime RankStartDateTime {get;set;}

        /// <summary>
        /// Rank data end time
        /// </summary>
        public DateTime RankEndDateTime { get; set; }

        /// <summary>
        /// chart data start time
        /// </summary>
        public DateTime ChartStartDateTime { get; set; }

        /// <summary>
        /// chart data end time
        /// </summary>
        public DateTime ChartEndDateTime { get; set; }
    }
}
