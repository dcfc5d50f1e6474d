/*
 * Display-network site row whose site text lives in the shared MaterialName slot. Its report key
 * is name-based, so rows match by that text under the same ad group ID.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 网盟站点
    /// </summary>
    public class PerfBeidouDisplaySite : PerfBeidouBase
    {
        #region 属性

        public string Site { get { return MaterialName; } set { MaterialName = value; } }

        #endregion

        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouDisplaySite; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.Site, this.AdGroupID);
        }

        #endregion
    }
}
