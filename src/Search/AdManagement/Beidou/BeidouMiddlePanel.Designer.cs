namespace GarveRel.Search.AdManagement.Beidou
{
    partial class BeidouMiddlePanel
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.TSSearch = new GarveRel.Search.AdManagement.Filter.FilterToolStrip();
            this.SuspendLayout();
            // 
            // TSSearch
            // 
            this.TSSearch.AccessibleDescription = "TSSearch";
            this.TSSearch.AccessibleName = "TSSearch";
            this.TSSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TSSearch.Font = new System.Drawing.Font("Tahoma", 9F);
            this.TSSearch.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.TSSearch.Location = new System.Drawing.Point(0, 0);
            this.TSSearch.Name = "TSSearch";
            this.TSSearch.Padding = new System.Windows.Forms.Padding(0);
            this.TSSearch.ShowImageMargin = false;
            this.TSSearch.Size = new System.Drawing.Size(647, 35);
            this.TSSearch.StyleName = "FilterToolStrip";
            this.TSSearch.TabIndex = 1;
            this.TSSearch.Text = "SearchPane";
            // 
            // BeidouMiddlePanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.TSSearch);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MinimumSize = new System.Drawing.Size(100, 35);
            this.Name = "BeidouMiddlePanel";
            this.Size = new System.Drawing.Size(647, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
