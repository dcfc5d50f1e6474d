/*
 * A small ribbon menu button that paints itself. It shows a pressed look while the mouse is down
 * or its menu is open, a hover look when only hovered, and no background at rest. It then draws a
 * right-aligned triangle, the text and the image on top. Its state flags and drawing helpers come
 * from the base class.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonMenuButtonSmall : RibbonMenuButtonBaseControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The default form passes false and fixed padding to the base; the second constructor lets
        /// callers supply both.
        /// </summary>
        public RibbonMenuButtonSmall()
            : base(false, new Padding(22, 3, 14, 3))
            
        {
            InitializeComponent();
            
        }
        public RibbonMenuButtonSmall(bool bLarge, Padding margin)
            : base(bLarge, margin)
        {
            InitializeComponent();
        }
        private void RibbonMenuButtonSmall_Load(object sender, EventArgs e)
        {

        }

        
        /// <summary>
        /// The background is drawn first so that the triangle, text and image are painted over it.
        /// </summary>
        private void RibbonMenuButtonSmall_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            if (IsMouseDown || IsMenuShowing)
            {
                RibbonPaintUtils.PaintSmallWhenMouseDown(theme, e.Graphics, this.ClientRectangle, 0, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintSmallWhenMouseHover(theme, e.Graphics, this.ClientRectangle, 0, false);
            }

            Color foreColor = GetForeColor();
            RibbonPaintUtils.PaintSmallTriangle(e.Graphics, this.ClientRectangle, HorizontalAlignment.Right, System.Windows.Forms.VisualStyles.VerticalAlignment.Center, 5, new Padding(5, 5, 5, 5), foreColor);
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
            // 
            // RibbonMenuButtonSmall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonMenuButtonSmall";
            this.Size = new System.Drawing.Size(115, 20);
            this.Load += new System.EventHandler(this.RibbonMenuButtonSmall_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonMenuButtonSmall_Paint);
            this.ResumeLayout(false);

        }
    }
}
