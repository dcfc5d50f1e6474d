/*
 * Large drop-down menu button that paints its own face. The base class tracks mouse and menu
 * state, and the Paint handler reads it to pick a pressed or hover background from the ribbon
 * theme. It then draws the image, one line of text and the triangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 大按钮 -- 下拉菜单，按下即弹出菜单，文字下方画三角
    /// </summary>
    public class RibbonMenuButtonLarge : RibbonMenuButtonBaseControl
    {
        private System.ComponentModel.IContainer components = null;

        public RibbonMenuButtonLarge()
            : base(true, new Padding(1, 38, 1, 10))
        {
            InitializeComponent();
        }

        private void RibbonMenuButtonLarge_Load(object sender, EventArgs e)
        {

        }

        private void RibbonMenuButtonLarge_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            // While the menu is open the button keeps its pressed look.
            if (IsMouseDown || IsMenuShowing)
            {
                RibbonPaintUtils.PaintWhenMouseDown(theme, e.Graphics, this.ClientRectangle, 0, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintWhenMouseHover(theme, e.Graphics, this.ClientRectangle, 0, false);
            }

            // These are drawn after the background so they sit on top. With neither pressed nor
            // hover state, no background is painted and the transparent BackColor shows the
            // parent.
            DrawImage(e.Graphics);
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
            DrawTriangle(e.Graphics);
        }

        protected override void Dispose(bool disposing)
        {
            // Nothing here assigns components, so it can still be null.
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
            this.Name = "RibbonMenuButtonLarge";
            this.Size = new System.Drawing.Size(50, 75);
            this.Load += new System.EventHandler(this.RibbonMenuButtonLarge_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonMenuButtonLarge_Paint);
            this.ResumeLayout(false);
        }
    }
}
