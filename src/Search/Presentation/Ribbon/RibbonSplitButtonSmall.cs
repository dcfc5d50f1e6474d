/*
 * Draws a small ribbon split button: the right strip, _iRight pixels wide, is the menu part and
 * the rest is the button part. The base class keeps the mouse and menu flags and asks
 * CalcMouseHoverIndex which part the cursor is over. The Paint handler uses that index and those
 * flags to draw in layers: the state background first, then a translucent highlight over one part,
 * then the arrow, the text and the image on top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 小按钮 -- 分割/菜单：左边是按钮，右边窄条是下拉菜单
    /// </summary>
    public class RibbonSplitButtonSmall : RibbonSplitButtonBaseControl
    {
        /// <summary>
        /// Width in pixels of the drop-down area on the right edge; the right padding of 14 keeps
        /// the text out of it.
        /// </summary>
        private const int _iRight = 14;

        private System.ComponentModel.IContainer components = null;

        public RibbonSplitButtonSmall()
            : base(false, new Padding(22, 3, _iRight, 3))
        {
            InitializeComponent();
        }

        private void RibbonSplitButtonSmall_Load(object sender, EventArgs e)
        {

        }

        private void RibbonSplitButtonSmall_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            // Pressed or open menu wins over hover, so an open menu keeps the pressed look even
            // after the cursor leaves the control.
            if (IsMouseDown || IsMenuShowing)
            {
                RibbonPaintUtils.PaintSmallWhenMouseDown(theme, e.Graphics, this.ClientRectangle, _iRight, true);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintSmallWhenMouseHover(theme, e.Graphics, this.ClientRectangle, _iRight, true);
            }

            // Only one part is highlighted. If the cursor is on the button part while the menu is
            // open, index 1 wins and the strip is not highlighted.
            if (MouseHoverIndex == 1)
            {
                // At the default width of 115 the button part spans x 0 to 100, and the strip
                // starts at x 101 and is 14 wide.
                Rectangle rectButton = new Rectangle(0, 0, this.Width - _iRight, this.Height);
                RibbonPaintUtils.PaintSubtransparentWhiteLeftRoundRect(e.Graphics, rectButton);
            }
            else if (MouseHoverIndex == 2 || IsMenuShowing)
            {
                Rectangle rectMenu = new Rectangle(this.Width - _iRight, 0, _iRight, this.Height);
                RibbonPaintUtils.PaintSubtransparentWhiteRightRoundRect(e.Graphics, rectMenu);
            }

            Color foreColor = GetForeColor();
            // The arrow goes at the right edge, vertically centred, so it sits inside the menu
            // strip.
            RibbonPaintUtils.PaintSmallTriangle(e.Graphics, this.ClientRectangle, HorizontalAlignment.Right, System.Windows.Forms.VisualStyles.VerticalAlignment.Center, 5, new Padding(5, 5, 5, 5), foreColor);
            // Text and image come last so the highlights never cover them.
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
            DrawImage(e.Graphics);
        }

        /// <summary>
        /// 计算鼠标停在的哪个区域
        /// </summary>
        /// <returns>返回1,鼠标停在了左边按钮上；返回2,鼠标停在了右边下拉菜单区；</returns>
        protected override int CalcMouseHoverIndex()
        {
            // Control.MousePosition is in screen coordinates, so it is turned into client
            // coordinates before the rectangles are tested. Reading the live cursor lets the base
            // class call this at any time, not only inside a mouse event.
            Point clientPoint = this.PointToClient(Control.MousePosition);
            Rectangle rectButton = new Rectangle(0, 0, this.Width - _iRight, this.Height);
            Rectangle rectMenu = new Rectangle(this.Width - _iRight, 0, _iRight, this.Height);
            if (rectButton.Contains(clientPoint))
            {
                return 1;
            }
            else if (rectMenu.Contains(clientPoint))
            {
                return 2;
            }
            // Zero means the cursor is over neither part, for example after it has left the
            // control.
            return 0;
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
            this.Name = "RibbonSplitButtonSmall";
            this.Size = new System.Drawing.Size(115, 22);
            this.Load += new System.EventHandler(this.RibbonSplitButtonSmall_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonSplitButtonSmall_Paint);
            this.ResumeLayout(false);
        }
    }
}
