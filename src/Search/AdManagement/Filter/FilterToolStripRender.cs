/*
 * Draws tool strip separators using the inherited ToolStripStyle, taking the menu separator colour
 * for context and drop-down menus and the strip's own separator colour elsewhere. Image margin and
 * item text rendering go straight to the base renderer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Styles;

namespace GarveRel.Search.AdManagement.Filter
{
    public sealed class FilterToolStripRender : SageToolStripRenderer
    {
        public bool ShowImageMargin { get; set; }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            base.OnRenderImageMargin(e);
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            base.OnRenderItemText(e);
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            Rectangle bounds = item.Bounds;
            if (e.ToolStrip is ContextMenuStrip || e.ToolStrip is ToolStripDropDownMenu)
            {
                MenuStyle menuStyle = this.ToolStripStyle.MenuStyle;
                SeparatorColor separatorColor = menuStyle.SeparatorColor;
                // When the separator colour is empty nothing is drawn, since the base separator
                // rendering is not called on any path.
                if (!separatorColor.IsEmpty)
                {
                    // The line sits at mid-height and runs from x 0 to three pixels short of the
                    // item's right edge; an item with Right 120 and Height 7 gives width 117 and y
                    // 3.
                    int y = bounds.Height / 2;
                    int left = 0;
                    int width = bounds.Right - 3;
                    GraphicsUtils.RenderHorizontalSeparator(e.Graphics, left, width, y, this.ToolStripStyle.MenuStyle.SeparatorColor);
                    return;
                }
            }
            else
            {
                ToolStripStyle toolStripStyle = this.ToolStripStyle;
 
                if (!toolStripStyle.SeparatorColor.IsEmpty)
                {
                    if (e.Vertical)
                    {
                        // Vertical separators sit one pixel left of centre, clamped at 0, and are
                        // shortened by the item's top and bottom padding; a width of 6 gives x 2.
                        int x = Math.Max(0, bounds.Width / 2 - 1);
                        int y = item.Padding.Top + 1;
                        int height = bounds.Height - item.Padding.Bottom - 1;
                        GraphicsUtils.RenderVerticalSeparator(e.Graphics, x, y, height, this.ToolStripStyle.SeparatorColor);
                        return;
                    }
                    // Horizontal separators follow the same pattern: y is just above mid-height,
                    // and the left and right padding shorten the line.
                    int horizontalY = Math.Max(0, bounds.Height / 2 - 1);
                    int horizontalLeft = item.Padding.Left + 1;
                    int horizontalWidth = bounds.Width - item.Padding.Right - 1;
                    GraphicsUtils.RenderHorizontalSeparator(e.Graphics, horizontalLeft, horizontalWidth, horizontalY, this.ToolStripStyle.SeparatorColor);
                }
            }
        }
    }
}
