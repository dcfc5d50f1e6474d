/*
 * Keyword-level Beidou performance row whose keyword text lives in the shared MaterialName slot.
 * Its report key is name-based, so rows match by keyword text under the same ad group ID.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 关键词
    /// </summary>
    public class PerfBeidouKeyword : PerfBeidouBase
    {
        #region 属性
        //MaterialName
        public string Keyword { get { return MaterialName; } set { MaterialName = value; } }

        #endregion

        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouKeyword; }
        }

        public override ReportObjectKey ToReportKey()
        {
            return new BeidouReportObjectKey(this.Keyword, this.AdGroupID);
        }

        #endregion
    }
}
