/*
 * Draws a hover panel that shows a date line followed by coloured text lines, and sizes the panel
 * to fit them. AdjustHintSize measures the same texts plus a fixed 20-unit date row, and OnPaint
 * draws them in that layout inside the base class's bound and margins.
 */
namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using GarveRel.Search.Presentation.CommonGraphicsUtils;
    using GarveRel.PhoenixManagementObjects.Design.Chart;

    internal class DataInfoPanel : GarveRel.PhoenixManagementObjects.Design.Chart.BaseDataInfoPanel
    {
        private const int LINE_SPACEING = 0;

        public DataInfoPanel()
        {
        }

        protected override void OnPaint(Graphics g, Font font)
        {
            base.OnPaint(g, font);
            // Drawing is skipped unless every text line has a matching colour.
            if ((this.AllText != null) && (this.AllColor != null) && (this.AllText.Count == this.AllColor.Count))
            {
                float lineLeft;
                float lineTop;
                lineLeft = base.Bound.Left + base.EdgeMargin.Left;
                lineTop = base.Bound.Top + base.EdgeMargin.Top;
                g.DrawString(this.DateTimeText, font, Brushes.White, lineLeft, lineTop);
                // The date line gets a fixed 20-unit row, matching the 20 added to the content
                // height in AdjustHintSize.
                lineTop += 20f;
                List<int> allHeight = StringGraphicsUtils.GetAllHeight(g, font, this.AllText);
                for (int i = 0; i < this.AllText.Count; i++)
                {
                    using (Brush brush = new SolidBrush(this.AllColor[i]))
                    {
                        g.DrawString(this.AllText[i], font, brush, lineLeft, lineTop);
                    }
                    // Each line moves down by its own measured height, so lines of different
                    // heights stack without overlapping.
                    lineTop += allHeight[i];
                }
            }
        }

        public DateTime DateTime { get; set; }

        private string DateTimeText =>
            this.DateTime.ToString("yyyy-MM-dd");

        public List<string> AllText { get; set; }

        public List<System.Drawing.Color> AllColor { get; set; }

        public override void AdjustHintSize(Graphics g, Font font)
        {
            List<string> allText = new List<string>();
            allText.AddRange(this.AllText);
            allText.Add(this.DateTimeText);
            // The width is the widest of all the text lines and the date text, plus the left and
            // right margins.
            base.HintWidth = StringGraphicsUtils.GetAllWidth(g, font, allText).Max<int>() + base.EdgeMargin.Left + base.EdgeMargin.Right;
            int contentHeight = StringGraphicsUtils.GetAllHeight(g, font, this.AllText).Sum() + 20;
            int count = this.AllText.Count;
            base.HintHeight = contentHeight + base.EdgeMargin.Top + base.EdgeMargin.Bottom;
        }
    }
}
