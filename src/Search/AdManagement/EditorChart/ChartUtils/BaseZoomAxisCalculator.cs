/*
 * Adds zooming and panning to an axis mapping, where ScaleAxisRange is the visible part of the
 * full AxisRange. Subclasses implement ZoomIn/ZoomOut around a value and OffsetCalcOffsetArg for
 * panning. After panning, the visible range is read back from the pixel edges.
 */
using System.Linq;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    public abstract class BaseZoomAxisCalculator : BaseAxisCalculator
    {
        protected AxisRange _scaleRange = new AxisRange();

        public AxisRange ScaleAxisRange
        {
            get { return _scaleRange; }
        }

        public void ResetZoom()
        {
            _scaleRange.SetRange(this.AxisRange);
        }

        public abstract void ZoomIn(double Vx);

        public abstract void ZoomOut(double Vx);
        

        public void ZoomIn()
        {
            ZoomIn(this.CenterValue);
        }

        public void ZoomOut()
        {
            ZoomOut(this.CenterValue);
        }

        /// <summary>
        /// The value under the middle pixel (P / 2) in the current mapping, used as the default
        /// zoom centre.
        /// </summary>
        protected double CenterValue
        {
            get
            {
                // 根据当前比例计算中心点位置
                double posCenterEditor = this.P / 2;
                double valueCenterEditor = this.PosToValue(posCenterEditor);
                return valueCenterEditor;
            }
        }

        protected void CheckScaleRangeLimit()
        {
            bool changed = false;
            if (_scaleRange.Min < this.AxisRange.Min)
            {
                changed = true;
                _scaleRange.Min = this.AxisRange.Min;
            }
            if (_scaleRange.Max > this.AxisRange.Max)
            {
                changed = true;
                _scaleRange.Max = this.AxisRange.Max;
            }
            if (changed)
            {
                // Recalculates only when the visible range was clamped to the full range.
                CalculateAxis();
            }
        }

        protected void CalculateScaleRange()
        {
            _scaleRange.Min = PosToValue(0);
            _scaleRange.Max = PosToValue(P);
        }

        //计算最大、最小坐标位置偏移值
        public void GetOffsetRange(out double minOffset, out double maxOffset)
        {
            // Take a linear mapping that puts ScaleAxisRange.Min at pixel 0, with P 100, full
            // range 0 to 10 and visible range 2 to 6 (25 pixels per unit). Then minEditorPos is
            // -50 and maxEditorPos is 100, giving maxOffset 50 and minOffset -100.
            double minEditorPos = ValueToPos(this.AxisRange.Min);
            double maxEditorPos = ValueToPos(this.AxisRange.Max) - P;
            double minCalculationPos = ValueToPos(_scaleRange.Min);
            maxOffset = minCalculationPos - minEditorPos;
            minOffset = minCalculationPos - maxEditorPos;
        }
        //偏移
        public void SetOffsetPos(double offsetPos)
        {
            // Order matters: the subclass shifts its mapping first, and only then is the visible
            // range taken from pixels 0 and P.
            OffsetCalcOffsetArg(offsetPos);
            CalculateScaleRange();
        }

        protected abstract void OffsetCalcOffsetArg(double offset);

        //平均值
        public virtual void SetAvgValue(double valueAvg) { }
    }
}
