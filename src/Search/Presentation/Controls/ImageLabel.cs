using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Controls
{
    /// <summary>
    /// A small image followed by a text; the image changes while the pointer is over it, and a
    /// click raises ImageLabel_Click.
    /// </summary>
    public class ImageLabel : Control
    {
        private const int GAP = 3;

        private readonly Image image;
        private readonly Image imageMouseOver;
        private bool hovering;

        /// <summary>
        /// Raised when the label is clicked.
        /// </summary>
        public event EventHandler ImageLabel_Click;

        public ImageLabel(Image image, Image imageMouseOver, string text, string tooltipText)
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
            this.image = image;
            this.imageMouseOver = imageMouseOver ?? image;
            this.AccessibleDescription = tooltipText;
            this.Text = text;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Size text = TextRenderer.MeasureText(this.Text ?? string.Empty, this.Font);
            int imageWidth = this.image != null ? this.image.Width + GAP : 0;
            int imageHeight = this.image != null ? this.image.Height : 0;
            this.Size = new Size(imageWidth + text.Width, Math.Max(imageHeight, text.Height));
            this.Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.hovering = true;
            this.Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.hovering = false;
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.ImageLabel_Click != null)
            {
                this.ImageLabel_Click(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            Image shown = this.hovering ? this.imageMouseOver : this.image;
            if (shown != null)
            {
                e.Graphics.DrawImage(shown, new Rectangle(0, (this.Height - shown.Height) / 2, shown.Width, shown.Height));
                x = shown.Width + GAP;
            }
            Color fore = this.hovering ? Color.FromArgb(0, 102, 204) : this.ForeColor;
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font,
                new Rectangle(x, 0, Math.Max(0, this.Width - x), this.Height), fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}
