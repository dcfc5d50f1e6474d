/*
 * A middle-size ribbon split button divided horizontally: the rightmost 50 pixels are the menu
 * zone and everything to their left is the command zone. Painting draws the pressed or hover
 * background split at that boundary, lightens the zone under the cursor (or the menu zone while
 * the menu is open), then draws the image, text and triangle. CalcMouseHoverIndex uses the same
 * rectangles, so highlighting and click handling agree.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 中按钮 -- 下拉菜单
    /// </summary>
    public partial class RibbonSplitButtonMiddle : RibbonSplitButtonBaseControl
    {
        /// <summary>
        /// Width of the right-hand menu zone. At a width of 120, columns 0 to 69 are the button and
        /// columns 70 to 119 are the menu.
        /// </summary>
        private const int _iRight = 50;
        
        public RibbonSplitButtonMiddle()
            : base(false, new Padding(1, 10, 51, 10))
        {
            InitializeComponent();
        }
        private void RibbonMenuButtonMiddle_Load(object sender, EventArgs e)
        {

        }

        private void RibbonMenuButtonMiddle_Paint(object sender, PaintEventArgs e)
        {
            IRibbonTheme theme = GetRibbonTheme();
            if (IsMouseDown || IsMenuShowing)
            {
                RibbonPaintUtils.PaintWhenMouseDown(theme, e.Graphics, this.ClientRectangle, _iRight, false);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintWhenMouseHover(theme, e.Graphics, this.ClientRectangle, _iRight, false);
            }
            #region <2>绘制当前鼠标停在的区域
            if (MouseHoverIndex == 1)
            {
                // The left rectangle is as tall as the control and ends where the menu zone
                // begins.
                Rectangle rectButton = new Rectangle(0, 0, this.Width - _iRight, this.Height);
                RibbonPaintUtils.PaintSubtransparentWhiteLeftRoundRect(e.Graphics, rectButton);
            }
            else if ((MouseHoverIndex == 2 || IsMenuShowing))
            {
                Rectangle rectMenu = new Rectangle(this.Width - _iRight, 0, _iRight, this.Height);
                RibbonPaintUtils.PaintSubtransparentWhiteRightRoundRect(e.Graphics, rectMenu);
            }
            #endregion

            DrawImage(e.Graphics);
            DrawLineText(e.Graphics, RibbonConfigUtils.TextMiddleFont);
            DrawTriangle(e.Graphics);
        }
        /// <summary>
        /// 计算鼠标停在的哪个区域
        /// </summary>
        /// <returns>返回1,鼠标停在了中间按钮上；返回2,鼠标停在了下拉菜单区；</returns>
        protected override int CalcMouseHoverIndex()
        {
            Point clientPoint = this.PointToClient(Control.MousePosition);
            Rectangle rectButton = new Rectangle(0, 0, this.Width - _iRight, this.Height);
            // If Width is below 50, the button rectangle has a negative width and contains no
            // point. At a width of 40, the menu rectangle starts at x = -10 and covers the whole
            // control, so every hover returns 2.
            Rectangle rectMenu = new Rectangle(this.Width - _iRight, 0, _iRight, this.Height);
            if (rectButton.Contains(clientPoint))
            {
                return 1;
            }
            else if (rectMenu.Contains(clientPoint))
            {
                return 2;
            }
            else
            {
                return 0;
            }
        }
    }
}
