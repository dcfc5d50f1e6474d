/*
 * Draws a large ribbon button on a transparent, double-buffered surface. The base class is given
 * true and the padding, and each paint first fills the background by state, then draws the image
 * and the label in TextNormalFont. Pressed or checked wins over hover; with neither, no background
 * is painted and the parent shows through.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 大按钮 -- 图标在上，文字（最多两行）在下
    /// </summary>
    public class RibbonButtonLarge : RibbonButtonBaseControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Top padding of 38 leaves room for the 32-pixel image drawn 2 pixels below the top.
        /// </summary>
        public RibbonButtonLarge()
            : base(true, new Padding(1, 38, 1, 10))
        {
            InitializeComponent();
        }

        private void RibbonButtonLarge_Load(object sender, EventArgs e)
        {

        }

        private void RibbonButtonLarge_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            // A checked button keeps the pressed look, so a group of them reads as radio buttons.
            if (IsMouseDown || IsChecked)
            {
                RibbonPaintUtils.PaintWhenMouseDown(theme, e.Graphics, this.ClientRectangle, 0, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintWhenMouseHover(theme, e.Graphics, this.ClientRectangle, 0, false);
            }

            // The image and text come after the state background, so the fill does not cover them.
            DrawImage(e.Graphics);
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup: a default size of 50 by 75, and the Paint handler that draws the whole
        /// button.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonButtonLarge";
            this.Size = new System.Drawing.Size(50, 75);
            this.Load += new System.EventHandler(this.RibbonButtonLarge_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonButtonLarge_Paint);
            this.ResumeLayout(false);
        }
    }
}
