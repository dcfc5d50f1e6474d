using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.EditorControl
{
    /// <summary>
    /// Shows a control in a popup with a one-pixel border beside an anchor control, a screen
    /// rectangle or at a screen point; the popup closes on a click outside it or by RemovePopup.
    /// </summary>
    public static class PopupMenuTool
    {
        private static readonly Dictionary<Control, ToolStripDropDown> popups = new Dictionary<Control, ToolStripDropDown>();

        public static void CreatePopup(Control content, Control anchor, PopupLocation location, PopupAlignment alignment, Color borderColor)
        {
            CreatePopup(content, anchor, location, alignment, borderColor, Point.Empty);
        }

        /// <summary>
        /// Opens content beside anchor, moved by offset.
        /// </summary>
        public static void CreatePopup(Control content, Control anchor, PopupLocation location, PopupAlignment alignment, Color borderColor, Point offset)
        {
            Rectangle bounds = anchor.RectangleToScreen(anchor.ClientRectangle);
            Show(content, GetLocation(bounds, content.Size, location, alignment, offset), borderColor);
        }

        /// <summary>
        /// Opens content beside a rectangle in screen coordinates.
        /// </summary>
        public static void CreatePopup(Control content, Rectangle anchorBounds, PopupLocation location, PopupAlignment alignment, Color borderColor)
        {
            Show(content, GetLocation(anchorBounds, content.Size, location, alignment, Point.Empty), borderColor);
        }

        /// <summary>
        /// Opens content with its top-left corner at a screen point.
        /// </summary>
        public static void CreatePopup(Control content, Point location, Color borderColor)
        {
            Show(content, location, borderColor);
        }

        /// <summary>
        /// Closes the popup showing content, if any.
        /// </summary>
        public static void RemovePopup(Control content)
        {
            ToolStripDropDown popup;
            if (content != null && popups.TryGetValue(content, out popup))
            {
                popup.Close();
            }
        }

        private static Point GetLocation(Rectangle anchor, Size size, PopupLocation location, PopupAlignment alignment, Point offset)
        {
            int x;
            int y;
            if (alignment == PopupAlignment.SpecifiedMenuHeight)
            {
                x = anchor.Left;
                y = anchor.Top;
            }
            else if (location == PopupLocation.Left)
            {
                x = anchor.Left - size.Width;
                y = alignment == PopupAlignment.Top || alignment == PopupAlignment.TopLeft ? anchor.Top : anchor.Bottom - size.Height;
            }
            else
            {
                y = anchor.Bottom;
                if (location == PopupLocation.BelowLeft || location == PopupLocation.BottomLeft || location == PopupLocation.LeftBottom
                    || alignment == PopupAlignment.Right)
                {
                    x = anchor.Right - size.Width;
                }
                else
                {
                    x = anchor.Left;
                }
            }
            x += offset.X;
            y += offset.Y;

            // The popup stays on the screen of its anchor.
            Rectangle area = Screen.FromRectangle(anchor).WorkingArea;
            x = System.Math.Max(area.Left, System.Math.Min(x, area.Right - size.Width));
            y = System.Math.Max(area.Top, System.Math.Min(y, area.Bottom - size.Height));
            return new Point(x, y);
        }

        private static void Show(Control content, Point screenLocation, Color borderColor)
        {
            RemovePopup(content);

            ToolStripControlHost host = new ToolStripControlHost(content);
            host.Margin = Padding.Empty;
            host.Padding = Padding.Empty;
            host.AutoSize = false;
            host.Size = content.Size;

            ToolStripDropDown popup = new ToolStripDropDown();
            popup.Padding = new Padding(1);
            popup.AutoClose = true;
            popup.Items.Add(host);
            popup.Paint += delegate(object sender, PaintEventArgs e)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    Rectangle border = popup.ClientRectangle;
                    e.Graphics.DrawRectangle(pen, border.X, border.Y, border.Width - 1, border.Height - 1);
                }
            };
            popup.Closed += delegate
            {
                ToolStripDropDown current;
                if (popups.TryGetValue(content, out current) && current == popup)
                {
                    popups.Remove(content);
                }
                // The content is taken back out of the popup before it is disposed, so the same
                // control can be shown again.
                popup.Items.Remove(host);
                content.Parent = null;
                popup.Dispose();
            };
            popups[content] = popup;
            popup.Show(screenLocation);
            content.Focus();
        }
    }
}
