using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonBar : UserControl
    {
        private const int NORMAL_BAR_HEIGHT = 102;
        private const int SHRUNKEN_BAR_HEIGHT = 20;

        private bool _hasRegisterShrinkEvent = false; //用于标识 是否注册收缩时的点击功能区Group项的事件（只应注册一次）

        #region 构造函数...

        public RibbonBar()
        {
            InitializeComponent();

            InitRibbonBarLayout();

            InitShrink();
        }
        #endregion 构造函数...

        /// <summary>
        /// ribbon主题色
        /// </summary>
        private IRibbonTheme _ribbonTheme = SimpleRibbonTheme.Default;

        /// <summary>
        /// Ribbon主题 根级RibbonBar中调用SetRibbonTheme会设置值
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public IRibbonTheme RibbonTheme
        {
            get { return _ribbonTheme; }
            set { _ribbonTheme = value; }//根RibbonBar中调用SetRibbonTheme会设置值
        }

        #region 属性...
        /// <summary>
        /// 功能区布局...
        /// </summary>
        protected RibbonBarLayout RibbonBarLayout { get; set; }

        /// <summary>
        /// 功能区元素矩形
        /// </summary>
        private Rectangle RibbonItemsClientRectangle
        {
            get
            {
                if (!IsShrunken)
                {
                    return new Rectangle(0, 0, Width - shrinkButton.Width, Height);
                }
                else
                {
                    return new Rectangle(0, -82, Width, Height);
                }
            }
        }
        #endregion

        #region 功能区布局相关...

        /// <summary>
        /// 调整功能区布局...
        /// </summary>
        protected void AdjustRibbonLayout()
        {
            if (this.RibbonBarLayout != null)
            {
                SuspendLayout();
                RibbonBarLayout.AdjustPosition(this.RibbonItemsClientRectangle);
                ResumeLayout();

                this.Invalidate();
            }

        }

        /// <summary>
        /// 所有的RibbonGroup集合（如果RibbonBarLayout为null则返回null）
        /// </summary>
        private IEnumerable<RibbonGroup> AllRibbonGroups
        {
            get
            {
                return RibbonBarLayout == null || RibbonBarLayout.GroupLayoutList == null ? null : RibbonBarLayout.GroupLayoutList.Select(gl => gl.RibbonGroup);
            }
        }

        /// <summary>
        /// 初始化 功能区布局
        /// </summary>
        private void InitRibbonBarLayout()
        {
            //绑定
            RibbonBarLayout = new RibbonBarLayout(this.buttonMoveLeft, this.buttonMoveRight);
            SizeChanged += new EventHandler(RibbonBar_SizeChanged);
            VisibleChanged += new EventHandler(RibbonBar_VisibleChanged);
        }

        private void RibbonBar_SizeChanged(object sender, EventArgs e)
        {
            AdjustRibbonLayout();
        }

        /// <summary>
        /// Laid out again when shown: while its tab's page is hidden every button reads as not
        /// visible, so a layout then (the AO refresh of the account tab's ribbon) left every group empty.
        /// </summary>
        private void RibbonBar_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                AdjustRibbonLayout();
            }
        }
        #endregion 功能区布局相关...

        #region 收缩相关...
        private bool IsShrunken { get; set; }

        /// <summary>
        /// 初始化 收缩控件事件
        /// </summary>
        private void InitShrink()
        {
            this.shrinkButton.ShrinkClick += ShrinkButton_ShrinkClick;
        }

        /// <summary>
        /// 处理 收缩(true) 还是 展开(false)
        /// </summary>
        /// <param name="isShrunken"></param>
        private void DoShrink(bool isShrunken)
        {
            IsShrunken = isShrunken;

            this.Height = this.IsShrunken ? SHRUNKEN_BAR_HEIGHT : NORMAL_BAR_HEIGHT; //调整Ribbon高度...      

            Color groupHeaderTextColor = this.IsShrunken ? RibbonTheme.GetColor(RibbonColor.GroupBottomTextShrunkenColor) : RibbonTheme.GetColor(RibbonColor.GroupBottomTextNormalColor);
            SetRibbonGroupHeaderTextColor(groupHeaderTextColor); //调整RibbonGroup的显示状态...

            RegisterRibbonGroupsEvent(); //注册事件

            AdjustRibbonLayout(); //调整Ribbon布局...
        }

        /// <summary>
        /// 设置 ribbon组头文本颜色
        /// </summary>
        /// <param name="groupHeaderTextColor"></param>
        private void SetRibbonGroupHeaderTextColor(Color groupHeaderTextColor)
        {
            foreach (RibbonGroup ribbonGroup in AllRibbonGroups)
            {
                ribbonGroup.HeaderTextColor = groupHeaderTextColor;
            }
        }

        /// <summary>
        /// 注册 功能区组项 事件
        /// </summary>
        private void RegisterRibbonGroupsEvent()
        {
            if (!_hasRegisterShrinkEvent)
            {
                foreach (RibbonGroup ribbonGroup in AllRibbonGroups)
                {
                    ribbonGroup.MouseClick += new MouseEventHandler(RibbonGroup_MouseClick);
                }
                _hasRegisterShrinkEvent = true;
            }
        }

        /// <summary>
        /// 点击 收缩/展开 命令按钮...
        /// </summary>
        /// <param name="isShrunken"></param>
        private void ShrinkButton_ShrinkClick(bool isShrunken)
        {
            DoShrink(isShrunken);
        }

        /// <summary>
        /// 点击 功能区组项 事件（用于处理Ribbon为收缩状态时的展开效果）
        /// </summary>
        private void RibbonGroup_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left && IsShrunken)
            {
                DoShrink(false);
                this.shrinkButton.IsShrunken = false;
            }
        }
        #endregion


        protected override void OnPaint(PaintEventArgs e)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(ClientRectangle, Color.Black, Color.Black, LinearGradientMode.Vertical))
            {
                ColorBlend cb = new ColorBlend();
                cb.Colors = new Color[] { RibbonTheme.GetColor(RibbonColor.BarBackLinearColor_0), RibbonTheme.GetColor(RibbonColor.BarBackLinearColor_1) };
                cb.Positions = new float[] { 0, 1.0F };
                brush.InterpolationColors = cb;
                e.Graphics.FillRectangle(brush, ClientRectangle);
            }
        }

        private void RibbonBar_Load(object sender, EventArgs e)
        {
            buttonMoveLeft.RibbonBar = buttonMoveRight.RibbonBar = this;
            this.shrinkButton.RibbonBar = this;

            buttonMoveLeft.BringToFront();
            buttonMoveRight.BringToFront();
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private RibbonBarShiftButton buttonMoveLeft;
        private RibbonBarShiftButton buttonMoveRight;
        private RibbonBarShrinkButton shrinkButton;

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
            this.buttonMoveLeft = new RibbonBarShiftButton();
            this.buttonMoveRight = new RibbonBarShiftButton();
            this.shrinkButton = new RibbonBarShrinkButton();
            this.SuspendLayout();
            // 
            // buttonMoveLeft
            // 
            this.buttonMoveLeft.ArrowDirection = System.Windows.Forms.ArrowDirection.Left;
            this.buttonMoveLeft.BackColor = System.Drawing.Color.Transparent;
            this.buttonMoveLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonMoveLeft.Location = new System.Drawing.Point(0, 0);
            this.buttonMoveLeft.Name = "buttonMoveLeft";
            this.buttonMoveLeft.Size = new System.Drawing.Size(15, NORMAL_BAR_HEIGHT);
            this.buttonMoveLeft.TabIndex = 65;
            // 
            // buttonMoveRight
            // 
            this.buttonMoveRight.ArrowDirection = System.Windows.Forms.ArrowDirection.Right;
            this.buttonMoveRight.BackColor = System.Drawing.Color.Transparent;
            this.buttonMoveRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonMoveRight.Location = new System.Drawing.Point(797, 0);
            this.buttonMoveRight.Name = "buttonMoveRight";
            this.buttonMoveRight.Size = new System.Drawing.Size(15, NORMAL_BAR_HEIGHT);
            this.buttonMoveRight.TabIndex = 66;
            // 
            // shrinkButton
            // 
            this.shrinkButton.BackColor = System.Drawing.Color.Transparent;
            this.shrinkButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.shrinkButton.IsShrunken = false;
            this.shrinkButton.Location = new System.Drawing.Point(812, 0);
            this.shrinkButton.Name = "shrinkButton";
            this.shrinkButton.Size = new System.Drawing.Size(25, NORMAL_BAR_HEIGHT);
            this.shrinkButton.TabIndex = 67;
            // 
            // RibbonBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonMoveRight);
            this.Controls.Add(this.shrinkButton);
            this.Controls.Add(this.buttonMoveLeft);
            this.DoubleBuffered = true;
            this.Name = "RibbonBar";
            this.Size = new System.Drawing.Size(837, NORMAL_BAR_HEIGHT);
            this.Load += new System.EventHandler(this.RibbonBar_Load);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
