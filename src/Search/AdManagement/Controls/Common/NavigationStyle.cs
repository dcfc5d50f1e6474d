/*
 * Installs custom border painting on a FilterToolStrip by assigning a lambda to its
 * drawPhoenixStyle field. Both styles draw horizontal lines across the strip's width. The lambda
 * reads the width from the strip each time it runs, so the lines follow resizing.
 */
using System.Windows.Forms;
using System.Drawing;
using GarveRel.Search.AdManagement.Filter;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.AdManagement.Controls.Common
{
    public static class NavigationStyle
    {
        private static Color CUSTOMIZE_FILTER_COLOR = Color.FromArgb(206, 227, 250);
        private static Color CUSROMIZE_FILTER_BORDER = Color.FromArgb(104, 128, 151);
        private static Color CUSROMIZE_FILTER_BORDER1 = Color.FromArgb(121, 146, 168);
        private static Color CUSROMIZE_FILTER_BORDER2 = Color.FromArgb(149, 162, 181);
        private static Color CUSROMIZE_FILTER_BORDER3 = Color.FromArgb(188, 197, 209);
        private static Color CUSROMIZE_FILTER_BORDER4 = Color.FromArgb(214, 221, 227);
        private static Color BEIDOU_CUSROMIZE_FILTER_BORDER=ColorTranslator.FromHtml("#CEDAE7");
        private static Color BEIDOU_CUSROMIZE_FILTER_BORDER1=ColorTranslator.FromHtml("#A1B8D3");
        private static Color BEIDOU_CUSROMIZE_FILTER_BORDER2 = ColorTranslator.FromHtml("#A1B8D3");
        private static Color BEIDOU_CUSROMIZE_FILTER_BORDER4 = ColorTranslator.FromHtml("#CFD6DF");
        
        public static void SetNavigationStyle(FilterToolStrip filterToolStrip)
        {
            // Four lines in stepped colors fill pixel rows 0 through 3 at the top, and one line
            // marks the bottom row at Height - 1.
            filterToolStrip.drawPhoenixStyle = (e) =>
            {
                e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER1), 0, 0, filterToolStrip.Width, 0);
                e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER2), 0, 1, filterToolStrip.Width, 1);
                e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER3), 0, 2, filterToolStrip.Width, 2);
                e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER4), 0, 3, filterToolStrip.Width, 3);

                e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER), 0, filterToolStrip.Height - 1, filterToolStrip.Width, filterToolStrip.Height - 1);
            };
        }

        /// <summary>
        /// The lambda captures isContainUPLine, so the choice is fixed when the style is set.
        /// Calling either method again replaces the earlier drawing, because the field is assigned
        /// rather than combined.
        /// </summary>
        public static void SetBeidouNavigationStyle(FilterToolStrip filterToolStrip, bool isContainUPLine)
        {
            filterToolStrip.drawPhoenixStyle = (e) =>
            {
                if (isContainUPLine)
                {
                    e.Graphics.DrawLine(new Pen(BEIDOU_CUSROMIZE_FILTER_BORDER1), 0, 0, filterToolStrip.Width, 0);
                    e.Graphics.DrawLine(new Pen(BEIDOU_CUSROMIZE_FILTER_BORDER4), 0, 1, filterToolStrip.Width, 1);
                }
                // The bottom line is always drawn, whether or not the top lines are. It sits at
                // row Height - 1 so it stays inside the strip.
                e.Graphics.DrawLine(new Pen(BEIDOU_CUSROMIZE_FILTER_BORDER), 0, filterToolStrip.Height - 1, filterToolStrip.Width, filterToolStrip.Height - 1);
            };
        }
    }
}
