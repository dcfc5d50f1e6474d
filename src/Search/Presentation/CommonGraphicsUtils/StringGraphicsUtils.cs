using System;
using System.Collections.Generic;
using System.Drawing;

namespace GarveRel.Search.Presentation.CommonGraphicsUtils
{
    /// <summary>
    /// Measures lines of text drawn with one font, for sizing the hint panels of the charts.
    /// </summary>
    public static class StringGraphicsUtils
    {
        /// <summary>
        /// The height in pixels of each line, rounded up, in the order given.
        /// </summary>
        public static List<int> GetAllHeight(Graphics g, Font font, IEnumerable<string> lines)
        {
            List<int> heights = new List<int>();
            foreach (string line in lines)
            {
                heights.Add((int)Math.Ceiling(g.MeasureString(line, font).Height));
            }
            return heights;
        }

        /// <summary>
        /// The width in pixels of each line, rounded up, in the order given.
        /// </summary>
        public static List<int> GetAllWidth(Graphics g, Font font, IEnumerable<string> lines)
        {
            List<int> widths = new List<int>();
            foreach (string line in lines)
            {
                widths.Add((int)Math.Ceiling(g.MeasureString(line, font).Width));
            }
            return widths;
        }
    }
}
