/*
 * Holds the performance data a dashboard chart needs for one account: five named numeric series,
 * the chart date range, and the costs for the two most recent days. The date range is stored
 * exactly as given and only normalised when read, through DashBoardUtils.FilterDateTime.
 */
namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable]
    public class DashBoardPerfSource
    {
        private DateTime[] chartDateRange;

        public DashBoardPerfSource()
        {
            //Charts - Initialization
            this.ChartPerfData = new Dictionary<string, List<double>>();
            // The five series keys start with empty lists, so callers can append values by key
            // without first checking that the key exists.
            this.ChartPerfData.Add("Impressions", new List<double>());
            this.ChartPerfData.Add("Clicks", new List<double>());
            this.ChartPerfData.Add("CTR", new List<double>());
            this.ChartPerfData.Add("Conversion", new List<double>());
            this.ChartPerfData.Add("Cost", new List<double>());
            this.IsValidData = true;
            this.IsNullPerfAccount = false;
        }

        public bool IsValidData { get; set; }

        public bool IsNullPerfAccount { get; set; }

        public long AccountId { get; set; }
   
        //Charts - DateRanges
        public DateTime[] ChartDateRange
        {
            get
            {
                // Each read returns a new two-element array with the times stripped. Null stays
                // null, and a stored array shorter than two throws here rather than in the setter.
                return DashBoardUtils.FilterDateTime(this.chartDateRange);
            }
            set
            {
                this.chartDateRange = value;
            }
        }

        public Dictionary<string, List<double>> ChartPerfData { get; set; }

        [DefaultValue(null)]
        public double? YesterdayCost { get; set; }

        [DefaultValue(null)]
        public double? BeforeYesterdayCost { get; set; }

        public DateTime Yesterday { get; set; }
    }
}
