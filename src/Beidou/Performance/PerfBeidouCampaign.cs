/*
 * Campaign-level Beidou performance row, reported as PerfBeidouCampaign and keyed by its campaign
 * ID under its account ID, so equality compares those two IDs.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 计划
    /// </summary>
    public class PerfBeidouCampaign : PerfBeidouBase
    {
        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouCampaign; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.CampaignID, this.AccountID);
        }


        #endregion
    }
}
