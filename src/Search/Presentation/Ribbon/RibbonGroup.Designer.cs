using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GarveRel.Search.Presentation.Ribbon
{
    /// <summary>
    /// 功能区组。
    /// </summary>
    public class RibbonGroup : UserControl
    {
        private const int BOTTOM_AREA_HEIGHT = 14; //组底部区域（显示标题栏）的高度
        private StringFormat _stringFormat;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除所有正在使用的资源。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RibbonGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonGroup";
            this.Load += new System.EventHandler(this.RibbonGroup_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonGroup_Paint);
            this.ResumeLayout(false);

        }

        #endregion

        #region 构造函数
        public RibbonGroup()
        {
            InitializeComponent();
            Header = "组";
            HeaderTextColor = GetRibbonTheme().GetColor(RibbonColor.GroupBottomTextNormalColor);
            Font = new Font("宋体", 9);

            _stringFormat = new StringFormat();
            _stringFormat.Alignment = StringAlignment.Center;
            _stringFormat.LineAlignment = StringAlignment.Center;
        }
        #endregion

        /// <summary>
        /// 获取Ribbon主题
        /// </summary>
        /// <returns></returns>
        private IRibbonTheme GetRibbonTheme()
        {
            return RibbonThemeUtility.GetRibbonTheme(this);
        }

        #region 事件

        private void RibbonGroup_Load(object sender, EventArgs e)
        {

        }

        #region 内容绘制...

        /// <summary>
        /// 绘制 预设方案(圆角矩形)
        /// </summary>
        /// <param name="g"></param>
        private void Paint_Scheme_RoundRect(Graphics g)
        {
            Rectangle contentRectangle = new Rectangle(0, 0, Width, Height - BOTTOM_AREA_HEIGHT);
            Rectangle footerRectangle = new Rectangle(0, Height - BOTTOM_AREA_HEIGHT, Width, BOTTOM_AREA_HEIGHT);

            using (Brush topBackBrush = new SolidBrush(Color.FromArgb(50, 255, 255, 255)))
            {
                // 绘制顶部...
                RibbonGraphicsUtils.DrawTopRoundRect(g, null, topBackBrush, contentRectangle, 4);
            }

            using (Brush footerBackBrush = new SolidBrush(Color.FromArgb(20, 0, 0, 50)))
            {
                //绘制底部...
                RibbonGraphicsUtils.DrawBottomRoundRect(g, null, footerBackBrush, footerRectangle, 4);

                //绘制组名
                if (!String.IsNullOrEmpty(Header))
                {
                    g.DrawString(this.Header, this.Font, Brushes.Black, footerRectangle, _stringFormat);
                }
            }

            //绘制边框...
            {
                Rectangle borderDrawRectangle = new Rectangle(0, 0, Width - 1, Height - 1);
                using (Pen borderPen = new Pen(Color.FromArgb(50, 0, 0, 50), 1))
                {
                    RibbonGraphicsUtils.DrawRoundRect(g, borderPen, null, borderDrawRectangle, 4);
                }
            }
        }

        /// <summary>
        /// 绘制 预设方案(分割线)
        /// </summary>
        /// <param name="g"></param>
        private void Paint_Scheme_SeparateLine(Graphics g)
        {
            //绘制组名
            Rectangle nameRect = new Rectangle(0, Height - BOTTOM_AREA_HEIGHT, Width - 3, BOTTOM_AREA_HEIGHT);

            //分割线(是纯色)
            Rectangle separateLineRect = new Rectangle(Width - 3, 0, 3, Height);

            #region 绘制分割线...
            using (LinearGradientBrush brush = new LinearGradientBrush(separateLineRect, Color.Black, Color.White, LinearGradientMode.Vertical))
            {
                ColorBlend cb = new ColorBlend();
                IRibbonTheme ribbonTheme = GetRibbonTheme();
                cb.Colors = new Color[] { ribbonTheme.GetColor(RibbonColor.GroupSeparateLineLinearColor_0), ribbonTheme.GetColor(RibbonColor.GroupSeparateLineLinearColor_1) };
                cb.Positions = new float[] { 0F, 1.0F };
                brush.InterpolationColors = cb;

                Rectangle innerSepatateLineRect = new Rectangle(separateLineRect.Left + 1, separateLineRect.Top + 1, separateLineRect.Width - 2, separateLineRect.Height - 2);
                g.FillRectangle(brush, innerSepatateLineRect);

                using (Pen borderPen = new Pen(ribbonTheme.GetColor(RibbonColor.GroupSeparateLineBorderColor)))
                {
                    g.DrawRectangle(borderPen, separateLineRect);
                }
            }
            #endregion

            #region 绘制组名...
            using (SolidBrush brush = new SolidBrush(this.HeaderTextColor))
            {
                //绘制组名
                if (!String.IsNullOrEmpty(Header))
                {
                    g.DrawString(this.Header, this.Font, brush, nameRect, RibbonConfigUtils.TextNormalStringFormat);
                }
            }
            #endregion
        }
        #endregion


        private void RibbonGroup_Paint(object sender, PaintEventArgs e)
        {
            Paint_Scheme_SeparateLine(e.Graphics);
        }

        #endregion

        #region 属性...
        /// <summary>
        /// 组名
        /// </summary>
        public string Header { get; set; }

        /// <summary>
        /// 组名字体
        /// </summary>
        public Font Font { get; set; }

        /// <summary>
        /// 组名颜色
        /// </summary>
        public Color HeaderTextColor { get; set; }
        #endregion
    }
}
