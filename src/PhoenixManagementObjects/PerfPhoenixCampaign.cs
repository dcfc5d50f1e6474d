using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Performance record for one campaign, keyed by account and campaign.
    /// </summary>
    public class PerfPhoenixCampaign : PerfPhoenixBase
    {
        public String Campaign { get; set; }

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfPhoenixCampaign; }
        }

        public override PhoenixReportKey ToReportKey()
        {
            // Ad group, ad and keyword IDs are 0, so the key names the campaign alone.
            return new PhoenixReportKey(AccountID, CampaignID, 0, 0, 0);
        }
    }
}
