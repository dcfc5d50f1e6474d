/*
 * Trade-level Beidou performance row whose trade text lives in the shared MaterialName slot. Its
 * report key is name-based, so rows match by that text under the same ad group ID.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 行业
    /// </summary>
    public class PerfBeidouTrade : PerfBeidouBase
    {
        #region 属性
        
        public string Trade { get { return MaterialName; } set { MaterialName = value; } }

        #endregion

        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouTrade; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.Trade, this.AdGroupID);
        }


        #endregion
    }
}
