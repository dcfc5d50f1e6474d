/*
 * Paints a panel over the base class's dark fill: a white date line, then three lines that each
 * join a label and a number, each in its own colour. AdjustHintSize measures the same text to
 * report the size the panel needs. The 20-pixel date row and the margins appear in both methods,
 * so a layout change must be made in both.
 */
namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Drawing;
    using System.Windows.Forms;
    using GarveRel.PhoenixManagementObjects.Design.Chart;
    using GarveRel.Search.Presentation.CommonGraphicsUtils;

    class DataInfoPanel:BaseDataInfoPanel
    {
        const int LINE_COUNT = 3;
        const int LINE_SPACEING = 0;

        public DataInfoPanel() 
        {
            EdgeMargin = new Padding(6, 6, 6, 4);
        }

        protected override void OnPaint(Graphics g, Font font)
        {
            base.OnPaint(g, font);

            // Only the base fill is drawn unless all three lists hold exactly LINE_COUNT entries.
            if (TextStar == null 
                || TextStar.Count != LINE_COUNT 
                || ValueStar == null 
                || ValueStar.Count != LINE_COUNT 
                || ColorStar == null 
                || ColorStar.Count != LINE_COUNT)
            {
                return;
            }

            float x = Bound.Left + EdgeMargin.Left;
            float y = Bound.Top + EdgeMargin.Top;
            g.DrawString(DateTimeText, font, Brushes.White, x, y);
            // A fixed step past the date row, matching the 20 added to HintHeight in
            // AdjustHintSize.
            y += 20;

            var lines = GetAllLines();
            var hs = StringGraphicsUtils.GetAllHeight(g, font, lines);

            for (int i = 0; i < LINE_COUNT; i++)
            {
                using (var b = new SolidBrush(ColorStar[i]))
                {
                    g.DrawString(lines[i], font, b, x, y);
                }

                // Each line advances by its own measured height, so lines of different heights
                // don't overlap.
                y += hs[i];
            }
        }

        string DateTimeText
        {
            get { return DateTime.ToString("yyyy-MM-dd"); }
        }

        public List<string> TextStar { get; set; }

        public DateTime DateTime { get; set; }

        public List<int> ValueStar { get; set; }

        public List<Color> ColorStar { get; set; }

        List<string> GetAllLines()
        {
            var list = new List<string>();
            for (int i = 0; i < LINE_COUNT; i++)
            {
                // For example, the label "Clicks: " with the value 12 gives "Clicks: 12".
                var s = TextStar[i] + ValueStar[i].ToString();
                list.Add(s);
            }
            return list;
        }

        /// <summary>
        /// Unlike OnPaint, this method checks no lists, so TextStar and ValueStar need at least
        /// three entries. With margins 6,6,6,4, the width is the widest of the four strings plus
        /// 12. The height is the three line heights plus 20 plus 10.
        /// </summary>
        public override void AdjustHintSize(Graphics g, Font font)
        {
            var lines = GetAllLines();
            var nowLines = new List<string>();
            nowLines.AddRange(lines);
            nowLines.Add(DateTimeText);

            HintWidth = StringGraphicsUtils.GetAllWidth(g, font, nowLines).Max() + EdgeMargin.Left + EdgeMargin.Right;

            HintHeight = StringGraphicsUtils.GetAllHeight(g, font, lines).Sum() + 20 + EdgeMargin.Top + EdgeMargin.Bottom;
        }
    }
}
