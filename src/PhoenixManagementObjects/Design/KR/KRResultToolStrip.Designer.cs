namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    partial class KRResultToolStrip
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private GarveRel.Search.Presentation.Controls.SageToolStrip toolStripKRResult;
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripKRResult = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // toolStripKRResult
            // 
            this.toolStripKRResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripKRResult.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripKRResult.Location = new System.Drawing.Point(0, 0);
            this.toolStripKRResult.Name = "toolStripKRResult";
            this.toolStripKRResult.Size = new System.Drawing.Size(250, 40);
            this.toolStripKRResult.TabIndex = 0;
            // 
            // KRResultToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.toolStripKRResult);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(1000, 40);
            this.MinimumSize = new System.Drawing.Size(250, 40);
            this.Name = "KRResultToolStrip";
            this.Size = new System.Drawing.Size(250, 40);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
