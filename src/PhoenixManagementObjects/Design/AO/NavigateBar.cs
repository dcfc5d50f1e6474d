/*
 * Builds a navigation strip for the Phoenix client: a CustomToolStrip filling the control hosts a
 * NavigateLink on the left and a NavigateRefresh on the right, each wrapped in a
 * ToolStripControlHost. The constructor runs InitializeComponent before InitializeControl, because
 * the second configures the strip that the first creates. SetNavigate and DoRefresh pass straight
 * through to the hosted controls. The strip's paint hook draws a shaded four-line top border and a
 * one-line bottom border in the colors declared at the top.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

using GarveRel.PhoenixManagementObjects.AO;
using GarveRel.PhoenixManagementObjects.AO.Online;
using System.Data.SqlTypes;

using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;

using GarveRel.Search;
using GarveRel.Shared;

using GarveRel.SEMObjects;

using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;
using EditorControlLib;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// phoenix专属的导航条控件
    /// </summary>
    public class NavigateBar : SageUserControl
    {
        private static Color CUSTOMIZE_FILTER_COLOR = Color.FromArgb(206, 227, 250);
        /// <summary>
        /// Bottom border color, drawn on the last pixel row of the control.
        /// </summary>
        private static Color CUSROMIZE_FILTER_BORDER = Color.FromArgb(104, 128, 151);
        /// <summary>
        /// BORDER1 through BORDER4 shade the top four pixel rows, from the darkest at row 0 to the
        /// lightest at row 3.
        /// </summary>
        private static Color CUSROMIZE_FILTER_BORDER1 = Color.FromArgb(121, 146, 168);
        private static Color CUSROMIZE_FILTER_BORDER2 = Color.FromArgb(149, 162, 181);
        private static Color CUSROMIZE_FILTER_BORDER3 = Color.FromArgb(188, 197, 209);
        private static Color CUSROMIZE_FILTER_BORDER4 = Color.FromArgb(214, 221, 227);

        /// <summary>
        /// Sits on the left of the strip and receives the idea passed to SetNavigate.
        /// </summary>
        private NavigateLink navigateLink;
        private ToolStripControlHost navigateLinkHost;
        /// <summary>
        /// Sits on the right of the strip; DoRefresh forwards to it.
        /// </summary>
        private NavigateRefresh navigateRefresh;
        private ToolStripControlHost navigateRefreshHost;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblNavi;
        private CustomToolStrip navigateToolStrip;

        /// <summary>
        /// 构造函数
        /// </summary>
        public NavigateBar()
        {
            InitializeComponent();

            // Must follow InitializeComponent, since it uses navigateToolStrip, which that method
            // creates.
            InitializeControl();
        }

        /// <summary>
        /// 初始化控件
        /// </summary>
        private void InitializeControl()
        {
            navigateToolStrip.StyleName = "NavigateToolStrip";
            // Gives the strip the delegate it calls to draw this control's border lines.
            navigateToolStrip.drawPhoenixStyle = DrawPhoenixToolStyle;

            navigateLink = new NavigateLink();
            navigateLinkHost = new ToolStripControlHost(navigateLink);
            navigateLinkHost.Alignment = ToolStripItemAlignment.Left;
            // The 6-pixel left, top and bottom margins inset the link from the strip's edges,
            // while the refresh host below has no margin.
            navigateLinkHost.Margin = new System.Windows.Forms.Padding(6, 6, 0, 6);

            navigateRefresh = new NavigateRefresh();
            navigateRefreshHost = new ToolStripControlHost(navigateRefresh);
            navigateRefreshHost.Alignment = ToolStripItemAlignment.Right;
            navigateRefreshHost.Margin = new System.Windows.Forms.Padding(0);

            // Clearing first leaves the strip holding only these two hosts, in the order link then
            // refresh.
            navigateToolStrip.Items.Clear();
            navigateToolStrip.Items.Add(navigateLinkHost);
            navigateToolStrip.Items.Add(navigateRefreshHost);
        }

        /// <summary>
        /// 执行刷新
        /// </summary>
        public void DoRefresh()
        {
            navigateRefresh.DoRefresh();
        }

        /// <summary>
        /// 展示导航信息
        /// </summary>
        /// <param name="idea">要导航的创意对象</param>
        public void SetNavigate(AOIdeaBase idea)
        {
            // The idea argument is passed on so the path is set from it.
            navigateLink.SetNavigate(idea);
        }

        /// <summary>
        /// 画PhoenixClient工具条的背景
        /// </summary>
        /// <param name="e">绘制图形对象</param>
        private void DrawPhoenixToolStyle(PaintEventArgs e)
        {
            //画上边记录框
            e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER1), 0, 0, this.Width, 0);
            // Rows 1 to 3 continue the shading begun at row 0, so the top border is four pixels
            // deep, and each line spans this control's full width.
            e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER2), 0, 1, this.Width, 1);
            e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER3), 0, 2, this.Width, 2);
            e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER4), 0, 3, this.Width, 3);
            //画下边记录框
            e.Graphics.DrawLine(new Pen(CUSROMIZE_FILTER_BORDER), 0, this.Height - 1, this.Width, this.Height - 1);
        }

        /// <summary>
        /// 释放所使用的资源
        /// </summary>
        /// <param name="disposing">是否释放托管资源</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose; base.Dispose then
            // releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblNavi = new System.Windows.Forms.Label();
            this.navigateToolStrip = new CustomToolStrip();
            this.SuspendLayout();
            // 
            // lblNavi
            // 
            this.lblNavi.AutoSize = true;
            this.lblNavi.Location = new System.Drawing.Point(20, 12);
            this.lblNavi.Name = "lblNavi";
            this.lblNavi.Size = new System.Drawing.Size(59, 12);
            this.lblNavi.TabIndex = 0;
            this.lblNavi.Text = "计划>单元";
            // 
            // navigateToolStrip
            // 
            this.navigateToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigateToolStrip.Location = new System.Drawing.Point(0, 0);
            this.navigateToolStrip.Name = "navigateToolStrip";
            this.navigateToolStrip.Size = new System.Drawing.Size(595, 35);
            this.navigateToolStrip.TabIndex = 1;
            this.navigateToolStrip.Text = "customToolStrip1";
            // 
            // NavigateBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.navigateToolStrip);
            this.Controls.Add(this.lblNavi);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NavigateBar";
            this.Size = new System.Drawing.Size(595, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
