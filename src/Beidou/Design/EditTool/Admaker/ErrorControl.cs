/*
 * Paints an error message for the media library pane. The bigerror resource icon sits at the left,
 * vertically centred, followed by Text in dark red. The text is left-aligned, vertically centred
 * and wrapped, with an ellipsis when it does not fit.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    /// <summary>
    /// Message box drawn inside the media library pane when a page cannot be loaded: the error
    /// icon followed by Text, wrapped over the control's width.
    /// </summary>
    public class ErrorControl : UserControl
    {
        private readonly Color textColor = Color.FromArgb(204, 0, 0);

        public ErrorControl()
        {
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            this.Size = new Size(360, 60);
            this.BackColor = Color.White;
        }

        /// <summary>
        /// UserControl hides Text from the designer; this makes it browsable again and repaints on
        /// every change, because all drawing happens in OnPaint.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int textLeft = 8;
            Image icon = Properties.Resources.bigerror;
            if (icon != null)
            {
                e.Graphics.DrawImage(icon, 8, (this.Height - icon.Height) / 2, icon.Width, icon.Height);
                // A 32-pixel-wide icon puts the text at x 48, leaving 304 pixels on the default
                // 360-pixel width; without the icon the text starts at 8.
                textLeft += icon.Width + 8;
            }
            Rectangle textBounds = new Rectangle(textLeft, 0, System.Math.Max(this.Width - textLeft - 8, 0), this.Height);
            TextRenderer.DrawText(e.Graphics, this.Text, this.Font, textBounds, this.textColor,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }
    }
}
