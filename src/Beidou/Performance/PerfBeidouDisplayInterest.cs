/*
 * Display-network interest row whose interest text lives in the shared MaterialName slot. Its
 * report key is name-based, so rows match by that text under the same ad group ID.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 网盟兴趣
    /// </summary>
    public class PerfBeidouDisplayInterest : PerfBeidouBase
    {
        #region 属性

        public string Interest { get { return MaterialName; } set { MaterialName = value; } }

        #endregion

        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouDisplayInterest; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.Interest, this.AdGroupID);
        }

        #endregion
    }
}
