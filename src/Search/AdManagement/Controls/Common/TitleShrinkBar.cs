/*
 * Draws a clickable header strip entirely in OnPaint: a top border line, an optional 16-pixel
 * icon, the header text trimmed with an ellipsis, and an arrow chosen from two images by
 * IsArrowDown. Each setter stores its value and invalidates, so the next paint shows the change;
 * the arrow images arrive only through SetArrowImages. A click is passed on as ClickBar, and the
 * bar never changes IsArrowDown by itself, so the owner has to set it after toggling the section.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Controls.Common
{
    /// <summary>
    /// The title bar of a folding section of the side panel: a small icon, the section's header
    /// and an arrow that points down while the section is open. Clicking the bar raises
    /// ClickBar; the owner opens or closes the section and sets IsArrowDown.
    /// </summary>
    public class TitleShrinkBar : UserControl
    {
        private string header = string.Empty;
        private bool isArrowDown;
        private Image smallImage;
        private Image arrowDownImage;
        private Image arrowUpImage;

        public event EventHandler ClickBar;

        public TitleShrinkBar()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering keeps the hand-drawn
            // content from flickering, and ResizeRedraw repaints on every resize because the text
            // width and arrow position depend on Width.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
            this.Height = 35;
            this.Cursor = Cursors.Hand;
            this.BorderColor = Color.FromArgb(183, 193, 208);
            this.BackColor = Color.FromArgb(233, 238, 245);
        }

        [DefaultValue("")]
        public string Header
        {
            get { return header; }
            // Null becomes empty, so OnPaint always has a string to draw.
            set { header = value ?? string.Empty; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool IsArrowDown
        {
            get { return isArrowDown; }
            set { isArrowDown = value; Invalidate(); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image SmallImage
        {
            get { return smallImage; }
            set { smallImage = value; Invalidate(); }
        }

        /// <summary>
        /// The line drawn above the bar.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color BorderColor { get; set; }

        /// <summary>
        /// Either image may be null; OnPaint then draws no arrow for that state and gives its room
        /// to the text.
        /// </summary>
        public void SetArrowImages(Image arrowDown, Image arrowUp)
        {
            this.arrowDownImage = arrowDown;
            this.arrowUpImage = arrowUp;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            using (Pen pen = new Pen(BorderColor))
            {
                g.DrawLine(pen, 0, 0, Width, 0);
            }
            // Layout runs left to right: an 8-pixel margin, then the icon and a 6-pixel gap, so
            // with an icon the text starts at x 30.
            int x = 8;
            if (smallImage != null)
            {
                g.DrawImage(smallImage, x, (Height - 16) / 2, 16, 16);
                x += 16 + 6;
            }
            // The arrow reserves its own width plus 8 on the right; on a 200-pixel bar with an
            // icon and a 12-pixel arrow the text gets 200 - 30 - 20 = 150 pixels, and on very
            // narrow bars the width is clamped at zero.
            Image arrow = isArrowDown ? arrowDownImage : arrowUpImage;
            int arrowWidth = arrow == null ? 0 : arrow.Width + 8;
            Rectangle textBounds = new Rectangle(x, 0, Math.Max(0, Width - x - arrowWidth), Height);
            TextRenderer.DrawText(g, header, Font, textBounds, ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            if (arrow != null)
            {
                // Centred vertically and placed 8 pixels from the right edge, matching the space
                // reserved for the text.
                g.DrawImage(arrow, Width - arrow.Width - 8, (Height - arrow.Height) / 2, arrow.Width, arrow.Height);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Copied to a local first, so a handler removed between the null check and the call
            // cannot cause a call on null.
            EventHandler handler = ClickBar;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
