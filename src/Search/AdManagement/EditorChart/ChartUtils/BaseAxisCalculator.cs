/*
 * Base for axis mappings between data values and pixel positions along a plot of length P.
 * Subclasses supply the range handling and the ValueToPos/PosToValue mapping, and this class
 * caches the tick list built from them. ChangeAxis empties the cache so that the next
 * AxisPosValueList read rebuilds it.
 */
using System;
using System.Collections.Generic;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// 坐标轴参数，当坐标范围改变时，重新计算坐标。
    /// </summary>
    public abstract class BaseAxisCalculator
    {
        private AxisRange _axisRange = new AxisRange();

        public AxisRange AxisRange { get { return _axisRange; } }

        /// <summary>
        /// Defaults to 100 pixels until SetPixelLength is called.
        /// </summary>
        protected double P = 100;  // 屏幕绘图区长度

        public void SetPixelLength(int pixelLength)
        {
            this.P = pixelLength;
        }

        public abstract void SetAxisRange(double min, double max);

        public abstract void AdjustAxis();

        public abstract void CalculateAxis();

        public virtual void StoreCalcArgs()
        {
        }

        public virtual void RestoreCalcArgs()
        {
        }

        public abstract double ValueToPos(double value);

        public abstract double PosToValue(double pos);

        protected void ChangeAxis()
        {
            _axisPosValueList.Clear();
        }

        protected List<KeyValuePair<int, double>> _axisPosValueList = new List<KeyValuePair<int, double>>();

        public List<KeyValuePair<int, double>> AxisPosValueList
        {
            get
            {
                if (_axisPosValueList.Count == 0)
                {
                    GeneratePosValueList();
                }
                return _axisPosValueList;
            }
        }

        public abstract void GeneratePosValueList();

        /// <summary>
        /// Appends without clearing, so it relies on the list being empty, as the AxisPosValueList
        /// getter ensures. With P = 400 and numTicks = 4 it adds pixels 0, 100, 200, 300 and 400,
        /// each paired with PosToValue of that pixel rounded to two decimals.
        /// </summary>
        protected void CommonGeneratePosValueList(int numTicks)
        {
            for (int i = 0; i <= numTicks; ++i)
            {
                double posValue = P / numTicks * i; //坐标间距
                double axisValue = PosToValue(posValue);
                //坐标名称，取2位小数
                axisValue = Math.Round(axisValue, 2);
                _axisPosValueList.Add(new KeyValuePair<int, double>((int)Math.Round(posValue), axisValue));
            }
        }
    }
}
