using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Performance record for one ad group, keyed by account, campaign and ad group.
    /// </summary>
    public class PerfPhoenixAdgroup : PerfPhoenixBase
    {
        public String Campaign { get; set; }
        public String AdGroup { get; set; }

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfPhoenixAdgroup; }
        }

        public override PhoenixReportKey ToReportKey()
        {
            // Ad and keyword IDs are 0, so the key names the ad group alone.
            return new PhoenixReportKey(AccountID, CampaignID, AdGroupID, 0, 0);
        }
    }
}
