/*
 * Turns chart axis view limits into pixel positions. For a Y axis that is not reversed, the view
 * maximum sits at the smaller pixel Y, so GetTop reads the maximum and GetBottom the minimum.
 * GetBound combines all four edges into one rectangle. TryGetFirstYValue looks up a point by its X
 * value.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarveRel.PhoenixManagementObjects.Design.Chart
{
    internal static class MSChartUtils
    {
        public static double GetMinPos(Axis axis)
        {
            return axis.ValueToPixelPosition(axis.ScaleView.ViewMinimum);
        }

        public static double GetMaxPos(Axis axis)
        {
            return axis.ValueToPixelPosition(axis.ScaleView.ViewMaximum);
        }

        public static double GetLeft(this ChartArea chartArea)
        {
            return GetMinPos(chartArea.AxisX);
        }

        public static double GetRight(this ChartArea chartArea)
        {
            return GetMaxPos(chartArea.AxisX);
        }

        public static double GetTop(this ChartArea chartArea)
        {
            return GetMaxPos(chartArea.AxisY);
        }

        public static double GetBottom(this ChartArea chartArea)
        {
            return GetMinPos(chartArea.AxisY);
        }

        public static Rectangle GetBound(ChartArea chartArea)
        {
            return Rectangle.FromLTRB((int) GetLeft(chartArea), (int) GetTop(chartArea), (int) GetRight(chartArea), (int) GetBottom(chartArea));
        }

        public static bool TryGetFirstYValue(Series series, double horValue, out double verValue)
        {
            foreach (var point in series.Points)
            {
                // Being within double.Epsilon means in practice only an exact X match is found;
                // the first matching point that has Y values wins.
                if (Math.Abs(horValue - point.XValue) <= double.Epsilon)
                {
                    if (point.YValues != null && point.YValues.Count() > 0)
                    {
                        verValue = point.YValues[0];
                        return true;
                    }
                }
            }
            // When no point matches, the out value is 0 and false is returned.
            verValue = 0;
            return false;
        }
    }
}
