/*
 * Draws a small ribbon button with the small-size paint helpers. The base class is given false and
 * the padding, and each paint fills the background by state, pressed or checked before hover, then
 * draws the label in TextNormalFont and the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 小按钮 -- 图标在左，一行文字在右
    /// </summary>
    public class RibbonButtonSmall : RibbonButtonBaseControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Left padding of 22 leaves room for the 16-pixel image drawn 3 pixels from the left.
        /// </summary>
        public RibbonButtonSmall()
            : base(false, new Padding(22, 3, 3, 3))
        {
            InitializeComponent();
        }

        private void RibbonButtonSmall_Load(object sender, EventArgs e)
        {

        }

        private void RibbonButtonSmall_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            // Checked counts as pressed here too, so a checked small button stays highlighted
            // without the mouse over it.
            if (IsMouseDown || IsChecked)
            {
                RibbonPaintUtils.PaintSmallWhenMouseDown(theme, e.Graphics, this.ClientRectangle, 0, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintSmallWhenMouseHover(theme, e.Graphics, this.ClientRectangle, 0, false);
            }

            // Both are drawn after the background. The label goes first and the image over it, the
            // reverse of the large button's order.
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
            DrawImage(e.Graphics);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonButtonSmall";
            this.Size = new System.Drawing.Size(100, 22);
            this.Load += new System.EventHandler(this.RibbonButtonSmall_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonButtonSmall_Paint);
            this.ResumeLayout(false);
        }
    }
}
