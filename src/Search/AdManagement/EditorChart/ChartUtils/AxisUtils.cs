/*
 * Thins out axis tick lists of (pixel position, value) pairs so that adjacent ticks do not repeat
 * the same label.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// 坐标轴工具函数类
    /// </summary>
    public static class AxisUtils
    {
        public static List<KeyValuePair<int, double>> AdjustAxisValueToInteger(List<KeyValuePair<int, double>> originAxisList, Func<double, double> funcValueToPos)
        {
            List<KeyValuePair<int, double>> ret = new List<KeyValuePair<int, double>>();
            foreach (var item in originAxisList)
            {
                // Math.Round defaults to round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4.
                // The position is then recomputed from the rounded value and truncated to int.
                double numValue = Math.Round(item.Value);
                int posIndexValue = (int)funcValueToPos(numValue);

                //范围重叠时去除重复数据
                if (ret.Count > 0)
                {
                    var lastitem = ret.Last();
                    // Only the last kept tick is compared: values 1.2, 1.4 and 2.6 become ticks 1
                    // and 3, while equal values that are not adjacent both remain.
                    if (Math.Abs(lastitem.Value - numValue) <= double.Epsilon)
                    {
                        continue;
                    }
                }
                ret.Add(new KeyValuePair<int, double>(posIndexValue, numValue));
            }
            return ret;
        }

        /// <summary>
        /// Keeps the first tick and each tick whose value, rounded to decimals, differs from the
        /// previous input tick; kept items retain their unrounded value. With decimals 1, the
        /// values 1.02, 1.04 and 1.16 keep 1.02 and 1.16.
        /// </summary>
        public static List<KeyValuePair<int, double>> AdjustAxisValueIgnoreSame(List<KeyValuePair<int, double>> originAxisList, int decimals)
        {
            List<KeyValuePair<int, double>> ret = new List<KeyValuePair<int, double>>();
            bool firstFrag = true;
            double lastItemValue = 0;
            foreach (var item in originAxisList)
            {
                if (firstFrag)
                {
                    firstFrag = false;
                    ret.Add(item);
                }
                else
                {
                    if (Math.Abs(Math.Round(item.Value, decimals) - lastItemValue) > double.Epsilon)
                    {
                        ret.Add(item);
                    }
                }
                lastItemValue = Math.Round(item.Value, decimals);
            }
            return ret;
        }
    }
}
