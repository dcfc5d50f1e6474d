using System;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// A linear axis whose ticks fall on round numbers (1, 2 or 5 times a power of ten), about
    /// one tick per MinTickSpacing pixels. Values map linearly from the range onto 0..P.
    /// </summary>
    public class SimpleRoundNumberAxisCalculator : BaseAxisCalculator
    {
        /// <summary>
        /// The smallest gap between two ticks, in pixels.
        /// </summary>
        private const double MinTickSpacing = 50;

        private double _tickStep = 1;

        public override void SetAxisRange(double min, double max)
        {
            AxisRange.SetRange(min, max);
            ChangeAxis();
        }

        public override void AdjustAxis()
        {
            // An empty range gets one unit so that the mapping never divides by zero.
            if (AxisRange.IsNull)
            {
                AxisRange.SetRange(AxisRange.Min, AxisRange.Min + 1);
            }
        }

        public override void CalculateAxis()
        {
            AdjustAxis();
            _tickStep = GetRoundStep(AxisRange.Diff / Math.Max(1, Math.Floor(P / MinTickSpacing)));
            ChangeAxis();
        }

        /// <summary>
        /// The smallest of 1, 2, 5 × 10^n that is not below the raw step.
        /// </summary>
        private static double GetRoundStep(double rawStep)
        {
            if (rawStep <= 0 || double.IsNaN(rawStep) || double.IsInfinity(rawStep))
            {
                return 1;
            }
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rawStep)));
            double normalized = rawStep / magnitude;
            double step = normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10;
            return step * magnitude;
        }

        public override double ValueToPos(double value)
        {
            if (AxisRange.IsNull)
            {
                return 0;
            }
            return (value - AxisRange.Min) / AxisRange.Diff * P;
        }

        public override double PosToValue(double pos)
        {
            if (P <= 0)
            {
                return AxisRange.Min;
            }
            return AxisRange.Min + pos / P * AxisRange.Diff;
        }

        public override void GeneratePosValueList()
        {
            double first = Math.Ceiling(AxisRange.Min / _tickStep) * _tickStep;
            for (double value = first; value <= AxisRange.Max + _tickStep * 1e-9; value += _tickStep)
            {
                double rounded = Math.Round(value, 10);
                _axisPosValueList.Add(new System.Collections.Generic.KeyValuePair<int, double>(
                    (int)Math.Round(ValueToPos(rounded)), rounded));
            }
        }
    }
}
