/*
 * Rectangle of the plot area given by its four edges. Width and Height are derived and not
 * normalised, so FromLTRB(10, 20, 110, 70) gives Width 100 and Height 50, and swapped edges give
 * negative sizes.
 */
namespace GarveRel.Search.AdManagement.EditorChart.ChartUtils
{
    /// <summary>
    /// 坐标系绘图区
    /// </summary>
    public class CoordinateArea
    {
        public double Left;
        
        public double Top;
        
        public double Right;
        
        public double Bottom;

        public CoordinateArea()
        {
        }

        public static CoordinateArea FromLTRB(double left, double top, double right, double bottom)
        {
            return new CoordinateArea()
                {
                    Left = left,
                    Top = top,
                    Right = right,
                    Bottom = bottom
                };
        }

        public double Width
        {
            get { return Right - Left; }
        }

        public double Height
        {
            get { return Bottom - Top; }
        }
    }
}
