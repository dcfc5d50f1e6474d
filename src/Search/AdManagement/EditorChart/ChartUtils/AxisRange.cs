/*
 * Closed numeric interval for an axis, with a width (Diff) and an emptiness test.
 */
using System;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// 坐标轴显示范围
    /// </summary>
    public class AxisRange : ICloneable
    {
        public AxisRange()
        {
            // 由Min、Max、LengthPlot组成的表达式受除法运算分母为0的影响，必须保证MinX/MaxX/MinY/MaxY中至少有一个不为0.
            Min = 0;
            Max = 10;
        }

        public AxisRange(double min, double max)
        {
            SetRange(min, max);
        }

        public void SetRange(AxisRange other)
        {
            Min = other.Min;
            Max = other.Max;
        }

        /// <summary>
        /// Orders the bounds, so SetRange(8, 3) stores Min 3 and Max 8; the public Min and Max
        /// setters do no such check.
        /// </summary>
        public void SetRange(double min, double max)
        {
            if (min > max)
            {
                Min = max;
                Max = min;
            }
            else
            {
                Min = min;
                Max = max;
            }
        }

        public double Min { get; set; }

        public double Max { get; set; }

        public double Diff
        {
            get
            {
                return Max - Min;
            }
        }

        public bool IsNull
        {
            get
            {
                // True for a zero-width range, and also for any range where Max is below Min,
                // since Diff is then negative.
                return Diff < double.Epsilon;
            }
        }

        #region ICloneable 成员

        public object Clone()
        {
            // A shallow copy is independent here because the only state is two doubles.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
