/*
 * A ToolStrip renderer that paints ribbon-style menus: a white strip background, a themed
 * one-pixel border, an image margin in a configured colour, and themed item highlights.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonMenuItemRanderer : ToolStripProfessionalRenderer
    {
        public RibbonMenuItemRanderer()
        {
            _ribbonTheme = SimpleRibbonTheme.Default;
        }

        /// <summary>
        /// Starts as the default theme. SetRibbonTheme ignores null, so when set through that
        /// method the field keeps its last non-null value.
        /// </summary>
        public IRibbonTheme _ribbonTheme;

        public void SetRibbonTheme(IRibbonTheme ribbonTheme)
        {
            if (ribbonTheme != null)
            {
                _ribbonTheme = ribbonTheme;
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            // Disabled items get no background painted here.
            if (e.Item.Enabled)
            {
                RibbonPaintUtils.PaintRibbonMenuItemBackground(_ribbonTheme, e.Graphics, e.Item.ContentRectangle, e.Item.Selected);
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.White, e.AffectedBounds);
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            using (Pen pen = new Pen(_ribbonTheme.GetColor(RibbonColor.MenuBorderColor)))
            {
                Rectangle tRect = e.AffectedBounds;
                // Width and height are reduced by one because DrawRectangle with a one-pixel pen
                // draws one pixel past the right and bottom edges, which would fall outside the
                // bounds.
                Rectangle rect = new Rectangle(new Point(tRect.Left, e.AffectedBounds.Top), new Size(e.AffectedBounds.Width - 1, e.AffectedBounds.Height - 1));
                e.Graphics.DrawRectangle(pen, rect);
            }
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            using (Brush b = new SolidBrush(RibbonConfigUtils.TabBackLinearColor_2))
            {
                e.Graphics.FillRectangle(b, e.AffectedBounds);
            }
        }

    }
}
