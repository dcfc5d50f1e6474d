using System;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// A zoomable axis that is not uniform: the average value (SetAvgValue) sits in the middle of
    /// the axis, the values below it fill the first half and the values above it the second, so
    /// that points crowded on one side of the average are spread out. Zooming scales this
    /// mapping around a fixed value; dragging shifts it, always within the full range.
    /// </summary>
    public class NonuniformAxisCalculator : BaseZoomAxisCalculator
    {
        private const double ZoomStep = 2;
        private const double MaxZoom = 64;
        private const double MinTickSpacing = 60;

        private double _avgValue = double.NaN;
        private double _zoom = 1;
        private double _offset;

        private double _storedZoom = 1;
        private double _storedOffset;

        public override void SetAxisRange(double min, double max)
        {
            AxisRange.SetRange(min, max);
            _zoom = 1;
            _offset = 0;
            ResetZoom();
            ChangeAxis();
        }

        public override void SetAvgValue(double valueAvg)
        {
            _avgValue = valueAvg;
            ChangeAxis();
        }

        /// <summary>
        /// The middle value: the average when it lies inside the range, else the range's middle.
        /// </summary>
        private double MiddleValue
        {
            get
            {
                if (double.IsNaN(_avgValue) || _avgValue <= AxisRange.Min || _avgValue >= AxisRange.Max)
                {
                    return (AxisRange.Min + AxisRange.Max) / 2;
                }
                return _avgValue;
            }
        }

        public override void AdjustAxis()
        {
            // An empty range (all values equal) is widened so the single value sits mid-axis.
            if (AxisRange.IsNull)
            {
                double value = AxisRange.Min;
                double half = Math.Abs(value) > double.Epsilon ? Math.Abs(value) : 5;
                AxisRange.SetRange(value - half, value + half);
            }
        }

        public override void CalculateAxis()
        {
            AdjustAxis();
            LimitOffset();
            CalculateScaleRange();
            ChangeAxis();
        }

        public override void StoreCalcArgs()
        {
            _storedZoom = _zoom;
            _storedOffset = _offset;
        }

        public override void RestoreCalcArgs()
        {
            _zoom = _storedZoom;
            _offset = _storedOffset;
            CalculateScaleRange();
            ChangeAxis();
        }

        /// <summary>
        /// The unzoomed position of a value: 0..P/2 below the middle value, P/2..P above it.
        /// </summary>
        private double RawPos(double value)
        {
            double middle = MiddleValue;
            double half = P / 2;
            if (value <= middle)
            {
                double span = middle - AxisRange.Min;
                return span > double.Epsilon ? (value - AxisRange.Min) / span * half : half;
            }
            else
            {
                double span = AxisRange.Max - middle;
                return span > double.Epsilon ? half + (value - middle) / span * half : half;
            }
        }

        private double RawValue(double pos)
        {
            double middle = MiddleValue;
            double half = P / 2;
            if (half <= 0)
            {
                return middle;
            }
            if (pos <= half)
            {
                return AxisRange.Min + pos / half * (middle - AxisRange.Min);
            }
            return middle + (pos - half) / half * (AxisRange.Max - middle);
        }

        public override double ValueToPos(double value)
        {
            return RawPos(value) * _zoom + _offset;
        }

        public override double PosToValue(double pos)
        {
            return RawValue((pos - _offset) / _zoom);
        }

        /// <summary>
        /// Keeps the zoomed axis covering the plot: the full range never leaves a gap at either end.
        /// </summary>
        private void LimitOffset()
        {
            double minOffset = P - P * _zoom;
            _offset = Math.Max(minOffset, Math.Min(0, _offset));
        }

        private void SetZoom(double zoom, double fixedValue)
        {
            double pos = ValueToPos(fixedValue);
            double raw = RawPos(fixedValue);
            _zoom = zoom;
            _offset = pos - raw * _zoom;
            LimitOffset();
            CalculateScaleRange();
            ChangeAxis();
        }

        public override void ZoomIn(double Vx)
        {
            SetZoom(Math.Min(MaxZoom, _zoom * ZoomStep), Vx);
        }

        public override void ZoomOut(double Vx)
        {
            SetZoom(Math.Max(1, _zoom / ZoomStep), Vx);
        }

        protected override void OffsetCalcOffsetArg(double offset)
        {
            _offset += offset;
            LimitOffset();
            ChangeAxis();
        }

        public override void GeneratePosValueList()
        {
            CommonGeneratePosValueList(Math.Max(1, (int)Math.Floor(P / MinTickSpacing)));
        }
    }
}
