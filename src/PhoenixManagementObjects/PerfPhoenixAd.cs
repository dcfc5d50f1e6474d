/*
 * Ad-level performance row holding the ad text fields and ID. It reports the PerfPhoenixAd type
 * and builds its report key from account, campaign, ad group and ad, with zero in the keyword
 * slot.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PerfPhoenixAd : PerfPhoenixBase
    {
        public Int64 AdID { get; set; }
        public String Title { get; set; }
        public String Description1 { get; set; }
        public String Description2 { get; set; }
        public String ShowUrl { get; set; }

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfPhoenixAd; }
        }

        public override PhoenixReportKey ToReportKey()
        {
            return new PhoenixReportKey(AccountID, CampaignID, AdGroupID, AdID, 0);
        }
    }
}
