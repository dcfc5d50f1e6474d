namespace GarveRel.Search.AdManagement.Controls {
    partial class ExportAccountMonitorOption {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAccountMonitorOption));
            this.cbExportKeywordProperties = new System.Windows.Forms.CheckBox();
            this.cbExportStatistics = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbExportKeywordProperties
            // 
            resources.ApplyResources(this.cbExportKeywordProperties, "cbExportKeywordProperties");
            this.cbExportKeywordProperties.Name = "cbExportKeywordProperties";
            this.cbExportKeywordProperties.UseVisualStyleBackColor = true;
            // 
            // cbExportStatistics
            // 
            resources.ApplyResources(this.cbExportStatistics, "cbExportStatistics");
            this.cbExportStatistics.Name = "cbExportAccountStructure";
            this.cbExportStatistics.UseVisualStyleBackColor = true;
            // 
            // ExportAccountMonitorOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbExportKeywordProperties);
            this.Controls.Add(this.cbExportStatistics);
            this.Name = "ExportAccountMonitorOption";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbExportKeywordProperties;
        private System.Windows.Forms.CheckBox cbExportStatistics;
    }
}
