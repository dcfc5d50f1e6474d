namespace GarveRel.Search.AdManagement.Controls {
    partial class ExportSEMObjectPerfOption {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSEMObjectPerfOption));
            this.cbExportSEMObjectProperty = new System.Windows.Forms.CheckBox();
            this.rbtnExportEveryDay = new System.Windows.Forms.RadioButton();
            this.rbtnExportSummary = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // cbExportSEMObjectProperty
            // 
            resources.ApplyResources(this.cbExportSEMObjectProperty, "cbExportSEMObjectProperty");
            this.cbExportSEMObjectProperty.Name = "cbExportSEMObjectProperty";
            this.cbExportSEMObjectProperty.UseVisualStyleBackColor = true;
            // 
            // rbtnExportEveryDay
            // 
            resources.ApplyResources(this.rbtnExportEveryDay, "rbtnExportEveryDay");
            this.rbtnExportEveryDay.Name = "rbtnExportEveryDay";
            this.rbtnExportEveryDay.TabStop = true;
            this.rbtnExportEveryDay.UseVisualStyleBackColor = true;
            this.rbtnExportEveryDay.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbtnExportSummary
            // 
            resources.ApplyResources(this.rbtnExportSummary, "rbtnExportSummary");
            this.rbtnExportSummary.Checked = true;
            this.rbtnExportSummary.Name = "rbtnExportSummary";
            this.rbtnExportSummary.TabStop = true;
            this.rbtnExportSummary.UseVisualStyleBackColor = true;
            // 
            // ExportSEMObjectPerfOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.rbtnExportSummary);
            this.Controls.Add(this.rbtnExportEveryDay);
            this.Controls.Add(this.cbExportSEMObjectProperty);
            this.Name = "ExportSEMObjectPerfOption";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbExportSEMObjectProperty;
        private System.Windows.Forms.RadioButton rbtnExportEveryDay;
        private System.Windows.Forms.RadioButton rbtnExportSummary;
    }
}
