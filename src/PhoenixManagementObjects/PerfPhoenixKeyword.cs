/*
 * Keyword-level performance row. Its report key is built from account, campaign, ad group and
 * keyword ID, with zero in the ad slot.
 */
using System;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects
{
    public class PerfPhoenixKeyword : PerfPhoenixBase
    {
        public Int64 KeywordID { get; set; }
        public String Keyword { get; set; }

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfPhoenixKeyword; }
        }

        public override PhoenixReportKey ToReportKey()
        {
            return new PhoenixReportKey(AccountID, CampaignID, AdGroupID, 0, KeywordID);
        }
    }
}
