/*
 * Ad-level Beidou performance row. Its ad ID is stored in the shared MaterialID slot, and its
 * report key is that ID under its ad group ID.
 */
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// 创意
    /// </summary>
    public class PerfBeidouAd : PerfBeidouBase
    {
        #region 属性
        //因为该百度北斗api字段MaterialID和属性有些冲突

        /// <summary>
        /// 创意ID
        /// </summary>
        public long AdID { get { return MaterialID; } set { MaterialID = value; } }

        #endregion

        #region PerfBeidouBase 成员

        public override SEMObjectPerformanceType PerformanceType
        {
            get { return SEMObjectPerformanceType.PerfBeidouAd; }
        }

        public override ReportObjectKey ToReportKey()
        {
            // This is an ID key, so two rows match when both AdID and AdGroupID agree.
            return new BeidouReportObjectKey(this.AdID, this.AdGroupID);
        }

        #endregion
    }
}
