/*
 * Places the data hint panel beside the vertical line at horPixel, 15 pixels to its right, or 15
 * pixels to its left when it would cross the chart area's right edge. It is centered vertically in
 * the plot area. Example: horPixel 400, width 120, right edge 500 gives 415+120=535>500, so left
 * becomes 265.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace GarveRel.PhoenixManagementObjects.Design.Chart
{
    public static class DataInfoPanelUtils
    {
        public static void LocateDataInfoPanel(BaseDataInfoPanel dataInfoPanel, ChartArea chartArea, int horPixel)
        {
            int width = dataInfoPanel.HintWidth;
            int height = dataInfoPanel.HintHeight;

            int left = horPixel + 15;
            int right = (int)MSChartUtils.GetRight(chartArea);

            int top = (int)MSChartUtils.GetTop(chartArea);
            int bottom = (int)MSChartUtils.GetBottom(chartArea);

            //如果越界了
            if (left + width > right)
            {
                left = horPixel - 15 - width;
            }

            //这里，将图例放置在中心位置
            int topSide = (bottom - height + top) / 2;

            dataInfoPanel.Bound = new Rectangle(left, topSide, width, height);
        }
    }
}
