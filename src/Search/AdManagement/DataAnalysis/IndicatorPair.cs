/*
 * Holds the two indicators of a two-dimension analysis as a mutable pair; the copy constructor
 * builds a separate pair, so later changes to either pair's properties do not reach the other, and
 * passing null to it throws.
 */
namespace GarveRel.Search.AdManagement.DataAnalysis
{
    /// <summary>
    /// 由两个指标组成的指标组合: 二维分析中横轴(第一个)与纵轴(第二个)的指标
    /// </summary>
    public class IndicatorPair
    {
        public IndicatorPair(IndicatorType indicatorFirst, IndicatorType indicatorSecond)
        {
            IndicatorFirst = indicatorFirst;
            IndicatorSecond = indicatorSecond;
        }

        /// <summary>
        /// 复制一个指标组合
        /// </summary>
        public IndicatorPair(IndicatorPair other)
            : this(other.IndicatorFirst, other.IndicatorSecond)
        {
        }

        /// <summary>
        /// 第一个指标(横轴)
        /// </summary>
        public IndicatorType IndicatorFirst { get; set; }

        /// <summary>
        /// 第二个指标(纵轴)
        /// </summary>
        public IndicatorType IndicatorSecond { get; set; }
    }
}
