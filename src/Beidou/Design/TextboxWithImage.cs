/*
 * Builds a bordered one-line text box from a borderless TextBox and a PictureBox, drawing the
 * border itself in OnPaint. SetConfig positions the image and sets showImage. LayoutParts then
 * sizes the text box to fill the space left of the image, or the full inner width when no image is
 * shown. Size changes re-run LayoutParts. Text changes and image clicks are raised as
 * parameterless events, which may have no subscribers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design
{
    /// <summary>
    /// A flat one-line text box with a clickable image inside its border (the search or clear
    /// button of the tree and keyword panes). SetConfig places the image; TextBox_TextChanged
    /// fires on each text change and ImageClick when the image is clicked.
    /// </summary>
    public class TextboxWithImage : UserControl
    {
        private readonly TextBox textBox;
        private readonly PictureBox pictureBox;
        /// <summary>
        /// Border colour used while enabled; a disabled control draws SystemColors.ControlDark
        /// instead.
        /// </summary>
        private Color borderColor = Color.FromArgb(171, 173, 179);
        /// <summary>
        /// True only when SetConfig got showImage and a non-null image; LayoutParts uses it to
        /// decide where the text box ends.
        /// </summary>
        private bool showImage;

        public event Action TextBox_TextChanged;

        public event Action ImageClick;

        public TextboxWithImage()
        {
            this.textBox = new TextBox();
            this.pictureBox = new PictureBox();
            this.SuspendLayout();
            this.textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox.Name = "textBox";
            this.textBox.TextChanged += (sender, e) => { if (this.TextBox_TextChanged != null) this.TextBox_TextChanged(); };
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox.Cursor = Cursors.Hand;
            this.pictureBox.Visible = false;
            this.pictureBox.Click += (sender, e) => this.RaiseImageClick();
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.textBox);
            this.BackColor = Color.White;
            this.Padding = new Padding(1);
            this.Size = new Size(150, 20);
            // Without ResizeRedraw only the newly exposed area would repaint, leaving the old
            // border line inside the control after a resize.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.ResumeLayout(false);
            this.LayoutParts();
        }

        /// <summary>
        /// Shows (or hides) the image. imageLocation is the point of the image's top-right corner in
        /// the control, e.g. (Width, (Height - 14) / 2) puts it at the right edge, centred.
        /// </summary>
        public void SetConfig(bool showImage, Image image, Point imageLocation)
        {
            this.showImage = showImage && image != null;
            this.pictureBox.Image = image;
            if (image != null)
            {
                // The right edge is clamped inside the padding, then the image width is
                // subtracted. Example: Width 150, Padding 1, image 14 wide, X 150 gives min(150,
                // 149) - 14 = 135, so the image spans 135 to 149.
                int x = Math.Min(imageLocation.X, this.Width - this.Padding.Right) - image.Width;
                // Bounds come from the current Width and are not recomputed in OnSizeChanged, so
                // the image keeps this position after later resizes.
                this.pictureBox.Bounds = new Rectangle(Math.Max(x, this.Padding.Left), Math.Max(imageLocation.Y, 0), image.Width, Math.Min(image.Height, this.Height));
            }
            this.pictureBox.Visible = this.showImage;
            this.LayoutParts();
        }

        public string GetText()
        {
            return this.textBox.Text;
        }

        public void SetText(string text)
        {
            this.textBox.Text = text;
        }

        public override Color BackColor
        {
            get { return base.BackColor; }
            set
            {
                base.BackColor = value;
                // The base constructor can set BackColor before the child controls exist, so
                // children are only recoloured once they are created.
                if (this.textBox != null)
                {
                    this.textBox.BackColor = value;
                    this.pictureBox.BackColor = value;
                }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            this.LayoutParts();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            this.Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus is handed to the inner text box so that keystrokes reach it rather than the
            // container.
            this.textBox.Focus();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(this.Enabled ? this.borderColor : SystemColors.ControlDark))
            {
                // The width and height are reduced by one because DrawRectangle includes its far
                // edge. Padding(1) keeps the child controls off this one-pixel frame.
                e.Graphics.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
            }
        }

        private void LayoutParts()
        {
            // Guards calls made before the constructor body has created the text box.
            if (this.textBox == null)
            {
                return;
            }
            int left = this.Padding.Left + 2;
            // With the image at left 135, the text box ends at 133, leaving a 2-pixel gap.
            int right = this.showImage ? this.pictureBox.Left - 2 : this.Width - this.Padding.Right - 2;
            // The text box is centred vertically, one pixel lower, but never above the top
            // padding.
            int top = Math.Max((this.Height - this.textBox.PreferredHeight) / 2 + 1, this.Padding.Top);
            this.textBox.Bounds = new Rectangle(left, top, Math.Max(right - left, 1), this.textBox.PreferredHeight);
        }

        private void RaiseImageClick()
        {
            if (this.ImageClick != null)
            {
                this.ImageClick();
            }
        }
    }
}
