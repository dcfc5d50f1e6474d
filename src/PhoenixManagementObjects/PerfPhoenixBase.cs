using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// One row of a Phoenix performance report: the day, the objects it belongs to and the
    /// figures; each kind of row names the report key it adds up under.
    /// </summary>
    public abstract class PerfPhoenixBase : SEMObjectPerfBase
    {
        public DateTime Date { get; set; }
        public Int32 Distribution { get; set; }
        public Int64 AccountID { get; set; }
        public String Account { get; set; }
        public Int64 CampaignID { get; set; }
        public String Campaign { get; set; }
        public Int64 AdGroupID { get; set; }
        public String AdGroup { get; set; }
        public Int64? Clicks { get; set; }
        public Double? Cost { get; set; }
        public Int64? Impressions { get; set; }
        public Double? AvgCPC { get; set; }
        public Double? CTR { get; set; }
        public Double? AvgCPM { get; set; }
        public Double? AvgPosition { get; set; }
        public Int64? Conversion { get; set; }

        public abstract PhoenixReportKey ToReportKey();

        public override SEMObjectSimplePerfBase ConvertToSimplePerformance()
        {
            return new SEMObjectSimplePerfBase
            {
                Clicks = Clicks,
                Cost = Cost,
                Impressions = Impressions,
                AvgCPC = AvgCPC,
                CTR = CTR,
                AvgCPM = AvgCPM,
                AvgPosition = AvgPosition,
                Conversion = Conversion
            };
        }
    }
}
