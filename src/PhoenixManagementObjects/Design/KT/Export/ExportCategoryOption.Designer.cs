namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    partial class ExportCategoryOption
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportCategoryOption));
            this.exportInfoLbl = new System.Windows.Forms.Label();
            this.exportToFileRatioBtn = new System.Windows.Forms.RadioButton();
            this.exportToAccountRadioBtn = new System.Windows.Forms.RadioButton();
            this.accountComboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // exportInfoLbl
            // 
            this.exportInfoLbl.AccessibleDescription = null;
            this.exportInfoLbl.AccessibleName = null;
            resources.ApplyResources(this.exportInfoLbl, "exportInfoLbl");
            this.exportInfoLbl.Font = null;
            this.exportInfoLbl.Name = "exportInfoLbl";
            // 
            // exportToFileRatioBtn
            // 
            this.exportToFileRatioBtn.AccessibleDescription = null;
            this.exportToFileRatioBtn.AccessibleName = null;
            resources.ApplyResources(this.exportToFileRatioBtn, "exportToFileRatioBtn");
            this.exportToFileRatioBtn.BackgroundImage = null;
            this.exportToFileRatioBtn.Font = null;
            this.exportToFileRatioBtn.Name = "exportToFileRatioBtn";
            this.exportToFileRatioBtn.TabStop = true;
            this.exportToFileRatioBtn.UseVisualStyleBackColor = true;
            // 
            // exportToAccountRadioBtn
            // 
            this.exportToAccountRadioBtn.AccessibleDescription = null;
            this.exportToAccountRadioBtn.AccessibleName = null;
            resources.ApplyResources(this.exportToAccountRadioBtn, "exportToAccountRadioBtn");
            this.exportToAccountRadioBtn.BackgroundImage = null;
            this.exportToAccountRadioBtn.Font = null;
            this.exportToAccountRadioBtn.Name = "exportToAccountRadioBtn";
            this.exportToAccountRadioBtn.TabStop = true;
            this.exportToAccountRadioBtn.UseVisualStyleBackColor = true;
            // 
            // accountComboBox
            // 
            this.accountComboBox.AccessibleDescription = null;
            this.accountComboBox.AccessibleName = null;
            resources.ApplyResources(this.accountComboBox, "accountComboBox");
            this.accountComboBox.BackgroundImage = null;
            this.accountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.accountComboBox.Font = null;
            this.accountComboBox.FormattingEnabled = true;
            this.accountComboBox.Name = "accountComboBox";
            // 
            // ExportCategoryOption
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.accountComboBox);
            this.Controls.Add(this.exportToAccountRadioBtn);
            this.Controls.Add(this.exportToFileRatioBtn);
            this.Controls.Add(this.exportInfoLbl);
            this.Font = null;
            this.Name = "ExportCategoryOption";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label exportInfoLbl;
        private System.Windows.Forms.RadioButton exportToFileRatioBtn;
        private System.Windows.Forms.RadioButton exportToAccountRadioBtn;
        private System.Windows.Forms.ComboBox accountComboBox;
    }
}
