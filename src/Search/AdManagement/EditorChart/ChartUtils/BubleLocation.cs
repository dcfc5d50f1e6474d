/*
 * Four corner positions numbered 0 to 3, running counterclockwise from TopLeft.
 */
using System.Drawing.Drawing2D;
using GarveRel.Search.Presentation;

namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    public enum BubleLocation
    {
        TopLeft, BottomLeft, BottomRight, TopRight
    }
}
