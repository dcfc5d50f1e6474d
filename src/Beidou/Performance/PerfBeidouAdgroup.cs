/*
 * Ad-group-level Beidou performance row, reported as PerfBeidouAdGroup and keyed by its ad group
 * ID under its campaign ID, so rows compare by ID rather than by name.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 推广单元
    /// </summary>
    public class PerfBeidouAdgroup : PerfBeidouBase
    {
        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouAdGroup; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.AdGroupID, this.CampaignID);
        }
        #endregion
    }
}
