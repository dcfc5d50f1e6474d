/*
 * Lays out a white card 19 pixels high from left to right using a running x offset: an optional
 * icon, a text label capped so the card fits limitWidth, and a close mark. The card's width is the
 * final offset. A click on the close mark is raised again as closeImage_Click, with the card as
 * sender. Text reads and writes the inner label, and one ToolTip serves both the icon and the
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Filter
{
    /// <summary>
    /// One filter card of the filter strip: an optional status icon with its tip, the filter text
    /// cut to the width the strip allows, and a close mark that raises closeImage_Click with the
    /// card as sender.
    /// </summary>
    public class EditorLabel : UserControl
    {
        private const int CloseSize = 12;
        private const int IconSize = 16;
        private const int Gap = 3;

        private readonly PictureBox iconBox;
        private readonly Label textLabel;
        private readonly Label closeLabel;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Color borderColor = Color.FromArgb(183, 193, 208);

        public event EventHandler closeImage_Click;

        public EditorLabel(string text, float limitWidth)
            : this(null, null, text, limitWidth)
        {
        }

        /// <summary>
        /// A card with a status icon; the icon's tip says why the filter takes effect only in
        /// part or not at all.
        /// </summary>
        public EditorLabel(Image image, string imageTip, string text, float limitWidth)
        {
            this.BackColor = Color.White;
            this.Height = 19;
            this.Padding = new Padding(0);
            // x is the left edge of the next part, starting one gap in from the border.
            int x = Gap;

            if (image != null)
            {
                iconBox = new PictureBox();
                iconBox.Size = new Size(IconSize, IconSize);
                iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
                iconBox.Image = image;
                iconBox.Location = new Point(x, 1);
                if (!string.IsNullOrEmpty(imageTip))
                {
                    toolTip.SetToolTip(iconBox, imageTip);
                }
                Controls.Add(iconBox);
                x += IconSize + Gap;
            }

            textLabel = new Label();
            textLabel.AutoSize = false;
            textLabel.AutoEllipsis = true;
            textLabel.TextAlign = ContentAlignment.MiddleLeft;
            textLabel.Text = text ?? string.Empty;
            int textWidth = TextRenderer.MeasureText(textLabel.Text, textLabel.Font).Width;
            // The whole card (icon, text and close mark) stays within limitWidth.
            int maxTextWidth = (int)Math.Max(0, Math.Min(int.MaxValue / 2, limitWidth) - x - CloseSize - 2 * Gap);
            // Short text keeps its measured width, while longer text is cut and AutoEllipsis adds
            // an ellipsis. For example, with an icon and limitWidth 200, x is 22 and the cap is
            // 200 - 22 - 12 - 6 = 160. Text measuring 100 keeps 100, the close mark then sits at
            // 125, and the card ends up 140 wide.
            textLabel.Size = new Size(Math.Min(textWidth, maxTextWidth), this.Height - 2);
            textLabel.Location = new Point(x, 1);
            // The tip always holds the full text, even when the label shows it cut.
            toolTip.SetToolTip(textLabel, textLabel.Text);
            Controls.Add(textLabel);
            x += textLabel.Width + Gap;

            closeLabel = new Label();
            closeLabel.AutoSize = false;
            closeLabel.Text = "×";
            closeLabel.TextAlign = ContentAlignment.MiddleCenter;
            closeLabel.Size = new Size(CloseSize, this.Height - 2);
            closeLabel.Location = new Point(x, 1);
            closeLabel.Cursor = Cursors.Hand;
            closeLabel.Click += new EventHandler(CloseLabel_Click);
            Controls.Add(closeLabel);
            x += CloseSize + Gap;

            this.Width = x;
        }

        public override string Text
        {
            // Until the constructor creates textLabel, reads and writes go to the base Text
            // instead.
            get { return textLabel == null ? base.Text : textLabel.Text; }
            set { if (textLabel != null) textLabel.Text = value; else base.Text = value; }
        }

        private void CloseLabel_Click(object sender, EventArgs e)
        {
            EventHandler handler = closeImage_Click;
            if (handler != null)
            {
                // The card, not the close label, is passed as sender, so handlers can tell which
                // card to remove.
                handler(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The border is drawn after base painting so it lies on top.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, borderColor, ButtonBorderStyle.Solid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The ToolTip is a component outside Controls, so it is disposed here with the
                // card.
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
