/*
 * A large ribbon split button divided vertically: the top 36 pixels are the command zone and the
 * rest is the menu zone. Painting draws the pressed or hover background split at that line,
 * lightens the zone under the cursor (or the menu zone while the menu is open), then draws the
 * image, text and triangle on top. CalcMouseHoverIndex uses the same rectangles, so the zone that
 * is highlighted is the zone a click acts on.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 大按钮 -- 分割/菜单
    /// <para>● 这个类继承自父类公开的属性、集合、方法和事件，而不继承父类的构造函数；而这个类可以重写从父类继承下来的方法和属性</para>
    /// <para>● 这个类的属性在设计器中可以显示出来(由于访问修饰符不能为Private)</para>
    /// </summary>
    public class RibbonSplitButtonLarge : RibbonSplitButtonBaseControl
    {
        /// <summary>
        /// The y coordinate where the menu zone starts, shared by painting and hit testing. At the
        /// default 50×75 size, rows 0 to 35 are the button and rows 36 to 74 are the menu.
        /// </summary>
        private const int _iMiddle = 36;

        private System.ComponentModel.IContainer components = null;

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
            this.Name = "RibbonSplitButtonLarge";
            this.Size = new System.Drawing.Size(50, 75);
            this.Load += new System.EventHandler(this.RibbonMenuButtonLarge_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonMenuButtonLarge_Paint);
            this.ResumeLayout(false);
        }

        public RibbonSplitButtonLarge()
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
            #region <1>绘制整体背景
            // A press or an open menu takes precedence over hover. With neither, no background is
            // drawn and the transparent back colour shows.
            if (IsMouseDown || IsMenuShowing)
            {
                RibbonPaintUtils.PaintWhenMouseDown(theme, e.Graphics, this.ClientRectangle, _iMiddle, true);
            }
            else if (IsMouseHover)
            {
                RibbonPaintUtils.PaintWhenMouseHover(theme, e.Graphics, this.ClientRectangle, _iMiddle, true);
            }
            #endregion

            #region <2>绘制当前鼠标停在的区域
            // Zone 1 is checked first, so while the menu is open but the cursor is over the
            // button, the button half is highlighted.
            if (MouseHoverIndex == 1)
            {
                Rectangle rectButton = new Rectangle(0, 0, this.Width, _iMiddle);
                RibbonPaintUtils.PaintSubtransparentWhiteTopRoundRect(e.Graphics, rectButton);
            }
            else if ((MouseHoverIndex == 2 || IsMenuShowing))
            {
                Rectangle rectMenu = new Rectangle(0, _iMiddle, this.Width, this.Height - _iMiddle);
                RibbonPaintUtils.PaintSubtransparentWhiteBottomRoundRect(e.Graphics, rectMenu);
            }
            #endregion

            #region <4>其他部分，如图标、文字、三角
            // Content is drawn last so that the translucent highlights sit beneath the image and
            // text.
            DrawImage(e.Graphics);
            DrawLineText(e.Graphics, RibbonConfigUtils.TextNormalFont);
            DrawTriangle(e.Graphics);
            #endregion
        }
        /// <summary>
        /// 计算鼠标停在的哪个区域
        /// </summary>
        /// <returns>返回1,鼠标停在了中间按钮上；返回2,鼠标停在了下拉菜单区；</returns>
        protected override int CalcMouseHoverIndex()
        {
            // MousePosition is in screen coordinates, so it is converted to client coordinates.
            // Rectangle.Contains excludes the bottom edge, so y = 36 falls in the menu zone. A
            // point outside the control returns 0.
            Point clientPoint = this.PointToClient(Control.MousePosition);
            Rectangle rectButton = new Rectangle(0, 0, this.Width, _iMiddle);
            Rectangle rectMenu = new Rectangle(0, _iMiddle, this.Width, this.Height - _iMiddle);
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
