/*
 * Base class for ribbon split buttons whose surface has two zones: a command zone (index 1) and a
 * drop-down zone (index 2). Subclasses define the zones by overriding CalcMouseHoverIndex. This
 * class recomputes the index on hover entry, mouse move, click and menu check. It repaints and
 * changes the tooltip when the index changes, and resets the index to 0 when the mouse leaves. A
 * click runs PerformButtonClick only in zone 1, and DoCheckMenu opens the menu only in zone 2.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 分割按钮的基类
    /// </summary>
    public class RibbonSplitButtonBaseControl : RibbonMenuButtonBaseControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>记录当前鼠标停留的Index位置，1为中间按钮，2为下拉菜单按钮</summary>
        private int _iMouseHoverIndex = 0;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        /// <summary>
        /// This constructor skips InitializeComponent, so components stays null, and Dispose checks
        /// for that.
        /// </summary>
        public RibbonSplitButtonBaseControl()
        { }
        public RibbonSplitButtonBaseControl(bool bLarge, Padding margin)
            : base(bLarge, margin)
        {
            InitializeComponent();
        }
        /// <summary>
        /// 记录当前鼠标停留的Index位置，1为中间按钮，2为下拉菜单按钮
        /// </summary>
        protected int MouseHoverIndex
        {
            get
            {
                return _iMouseHoverIndex;
            }
            set
            {
                _iMouseHoverIndex = value;
            }
        }
        /// <summary>
        /// 鼠标悬停状态变化
        /// </summary>
        /// <param name="bMouseHover"></param>
        protected override void MouseHoverStateChanged(bool bMouseHover)
        {
            if (bMouseHover)
            {
                //鼠标移入时,首先要设置当前鼠标停留的Rectangle
                SetMouseHoverIndex();
                ShowToolTip();
            }
            else
            {
                //鼠标移出时,要清空当前鼠标停留的Rectangle
                MouseHoverIndex = 0;
                RemoveToolTip();
            }
            this.Invalidate(true);
        }
        /// <summary>
        /// 计算鼠标移动到RibbonMenuButton的哪个部位，1为中间按钮，2为下拉菜单按钮
        /// </summary>
        /// <returns>返回1，表示鼠标移动至中间按钮；返回2，表示鼠标移动至下拉菜单按钮；返回0，表示都没有；注意：子类必须要重写此方法</returns>
        protected virtual int CalcMouseHoverIndex()
        {
            return 0;//注意：子类必须要重写此方法
        }
        /// <summary>
        /// 设置鼠标停留的Rectangle
        /// </summary>
        private void SetMouseHoverIndex()
        {
            MouseHoverIndex = CalcMouseHoverIndex();
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Repaints and swaps the tooltip only when the cursor crosses into a different zone.
            // Moving within zone 1 causes no repaint, while crossing into zone 2 repaints and
            // shows the menu tooltip.
            int iMouseHoverIndexOld = _iMouseHoverIndex;
            //更新_iMouseHoverIndex属性值
            SetMouseHoverIndex();
            if (iMouseHoverIndexOld != _iMouseHoverIndex)
            {
                this.Invalidate(this.ClientRectangle);
                ShowToolTip();
            }
        }
        protected override void DoControlClick()
        {
            RemoveToolTip();
            // The zone is recomputed from the cursor position at click time rather than taken from
            // the last stored value.
            SetMouseHoverIndex();
            if (MouseHoverIndex == 1)
            {
                PerformButtonClick();
            }
            else if (MouseHoverIndex == 2)
            {//菜单无须做任何事
            }
        }
        /// <summary>
        /// 显示ToolTip,注意：子类要实现显示具体的ToolTip
        /// </summary>
        protected override void ShowToolTip()
        {
            // Any existing tooltip is removed first so that at most one shows. Index 0 leaves
            // none.
            RemoveToolTip();
            switch (MouseHoverIndex)
            {
                case 1:
                    ShowButtonToolTip();
                    break;
                case 2:
                    ShowMenuToolTip();
                    break;
                default:
                    break;
            }
        }
        protected override void DoCheckMenu()
        {
            SetMouseHoverIndex();
            if (MouseHoverIndex == 2) { ShowMenu(); }
        }

    }
}
