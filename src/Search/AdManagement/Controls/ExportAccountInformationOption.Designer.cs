namespace GarveRel.Search.AdManagement.Controls {
    partial class ExportAccountInformationOption {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAccountInformationOption));
            this.cbExportAllExtendInfo = new System.Windows.Forms.CheckBox();
            this.cbExportAccountStructure = new System.Windows.Forms.CheckBox();
            this.cbExportChildrenNumber = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbExportAllExtendInfo
            // 
            this.cbExportAllExtendInfo.AccessibleDescription = null;
            this.cbExportAllExtendInfo.AccessibleName = null;
            resources.ApplyResources(this.cbExportAllExtendInfo, "cbExportAllExtendInfo");
            this.cbExportAllExtendInfo.BackgroundImage = null;
            this.cbExportAllExtendInfo.Font = null;
            this.cbExportAllExtendInfo.Name = "cbExportAllExtendInfo";
            this.cbExportAllExtendInfo.UseVisualStyleBackColor = true;
            // 
            // cbExportAccountStructure
            // 
            this.cbExportAccountStructure.AccessibleDescription = null;
            this.cbExportAccountStructure.AccessibleName = null;
            resources.ApplyResources(this.cbExportAccountStructure, "cbExportAccountStructure");
            this.cbExportAccountStructure.BackgroundImage = null;
            this.cbExportAccountStructure.Font = null;
            this.cbExportAccountStructure.Name = "cbExportAccountStructure";
            this.cbExportAccountStructure.UseVisualStyleBackColor = true;
            this.cbExportAccountStructure.CheckedChanged += new System.EventHandler(this.cbExportAccountStructure_CheckedChanged);
            // 
            // cbExportChildrenNumber
            // 
            this.cbExportChildrenNumber.AccessibleDescription = null;
            this.cbExportChildrenNumber.AccessibleName = null;
            resources.ApplyResources(this.cbExportChildrenNumber, "cbExportChildrenNumber");
            this.cbExportChildrenNumber.BackgroundImage = null;
            this.cbExportChildrenNumber.Font = null;
            this.cbExportChildrenNumber.Name = "cbExportChildrenNumber";
            this.cbExportChildrenNumber.UseVisualStyleBackColor = true;
            // 
            // ExportAccountInformationOption
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cbExportChildrenNumber);
            this.Controls.Add(this.cbExportAccountStructure);
            this.Controls.Add(this.cbExportAllExtendInfo);
            this.Font = null;
            this.Name = "ExportAccountInformationOption";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbExportAccountStructure;
        private System.Windows.Forms.CheckBox cbExportAllExtendInfo;
        private System.Windows.Forms.CheckBox cbExportChildrenNumber;
    }
}
