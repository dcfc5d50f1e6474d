using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using GarveRel.Search.Presentation.EditorControl;

namespace GarveRel.Search.Presentation.Ribbon
{
    public class RibbonBarShiftButton : UserControl
    {
        private MouseEventStrategy _mouseEventStrategy = new MouseEventStrategy();

        public RibbonBarShiftButton()
        {
            InitializeComponent();
            ArrowDirection = ArrowDirection.Left;
            InitMouseEventStrategy();
        }

        /// <summary>
        /// 内存功能区...
        /// </summary>
        public RibbonBar RibbonBar { get; set; }

        private IRibbonTheme GetRibbonTheme()
        {
            if (RibbonBar == null)
            {
                return SimpleRibbonTheme.Default;
            }
            else
            {
                return RibbonBar.RibbonTheme;
            }
        }

        #region Properties
        /// <summary>
        /// 箭头方向
        /// </summary>
        public ArrowDirection ArrowDirection { get; set; }
        #endregion

        #region Initialize

        /// <summary>
        /// 初始化 鼠标事件策略
        /// </summary>
        private void InitMouseEventStrategy()
        {
            _mouseEventStrategy.AddControlMouseEvent(this);
            _mouseEventStrategy.MouseHoverStateChangeAction = new Action<bool>(isHover => Invalidate());
            _mouseEventStrategy.MouseLeftButtonDown = (sender, e) => Invalidate();
            _mouseEventStrategy.MouseLeftButtonUp = (sender, e) => Invalidate();
        }
        #endregion

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            var g = e.Graphics;
            IRibbonTheme ribbonTheme = GetRibbonTheme();

            //首先绘制背景...
            if (_mouseEventStrategy.IsMouseDown)
            {
                var previousSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                RibbonPaintUtils.PaintWhenMouseDown(ribbonTheme, g, ClientRectangle, 0, false);
                g.SmoothingMode = previousSmoothingMode;
            }
            else if (_mouseEventStrategy.IsMouseHover)
            {
                var previousSmoothingMode = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                RibbonPaintUtils.PaintWhenMouseHover(ribbonTheme, g, ClientRectangle, 0, false);
                g.SmoothingMode = previousSmoothingMode;
            }
            else
            {
                int top = 2;
                int height = Height - top * 2;
                Rectangle separator1Rectangle = new Rectangle(0, top, 1, height);
                Rectangle separator2Rectangle = new Rectangle(Width - 1, top, 1, height);

                DrawSplitArea(ribbonTheme, g, separator1Rectangle);

                DrawSplitArea(ribbonTheme, g, separator2Rectangle);
            }

            #region paint arrows...
            RibbonPaintUtils.PaintSmallTriangle(g, ClientRectangle,
                HorizontalAlignment.Center, System.Windows.Forms.VisualStyles.VerticalAlignment.Center,
                3, 6, new Padding(0), Color.FromArgb(34, 34, 34), ArrowDirection);
            #endregion
        }

        /// <summary>
        /// (是纯色)
        /// </summary>
        /// <param name="g"></param>
        /// <param name="rect"></param>
        private static void DrawSplitArea(IRibbonTheme ribbonTheme, Graphics g, Rectangle rect)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, Color.Black, Color.White, LinearGradientMode.Vertical))
            {
                ColorBlend cb = new ColorBlend();
                cb.Colors = new Color[] { ribbonTheme.GetColor(RibbonColor.GroupSeparateLineLinearColor_0), ribbonTheme.GetColor(RibbonColor.GroupSeparateLineLinearColor_1) };
                cb.Positions = new float[] { 0F, 1.0F };
                brush.InterpolationColors = cb;

                g.FillRectangle(brush, rect);
            }
        }

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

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
            this.SuspendLayout();
            // 
            // RibbonBarShiftButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonBarShiftButton";
            this.Size = new System.Drawing.Size(15, 102);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
