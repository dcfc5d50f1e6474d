namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    partial class HandImportDialog
    {
        /// <summary>
        /// 设计器所需的组件容器
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 释放所有使用中的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HandImportDialog));
            this.textInputPanel = new System.Windows.Forms.Panel();
            this.selectedkwCountLbl = new System.Windows.Forms.Label();
            this.keywordTextBox = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.categorySelPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.okButton = new GarveRel.Search.Presentation.Controls.SageButton();
            this.cancelBtn = new GarveRel.Search.Presentation.Controls.SageButton();
            this.textInputPanel.SuspendLayout();
            this.categorySelPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // textInputPanel
            // 
            this.textInputPanel.AccessibleDescription = null;
            this.textInputPanel.AccessibleName = null;
            resources.ApplyResources(this.textInputPanel, "textInputPanel");
            this.textInputPanel.BackColor = System.Drawing.Color.White;
            this.textInputPanel.BackgroundImage = null;
            this.textInputPanel.Controls.Add(this.selectedkwCountLbl);
            this.textInputPanel.Controls.Add(this.keywordTextBox);
            this.textInputPanel.Controls.Add(this.label1);
            this.textInputPanel.Font = null;
            this.textInputPanel.Name = "textInputPanel";
            // 
            // selectedkwCountLbl
            // 
            this.selectedkwCountLbl.AccessibleDescription = null;
            this.selectedkwCountLbl.AccessibleName = null;
            resources.ApplyResources(this.selectedkwCountLbl, "selectedkwCountLbl");
            this.selectedkwCountLbl.Font = null;
            this.selectedkwCountLbl.Name = "selectedkwCountLbl";
            // 
            // keywordTextBox
            // 
            this.keywordTextBox.AccessibleDescription = null;
            this.keywordTextBox.AccessibleName = null;
            resources.ApplyResources(this.keywordTextBox, "keywordTextBox");
            this.keywordTextBox.BackgroundImage = null;
            this.keywordTextBox.Font = null;
            this.keywordTextBox.Name = "keywordTextBox";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // categorySelPanel
            // 
            this.categorySelPanel.AccessibleDescription = null;
            this.categorySelPanel.AccessibleName = null;
            resources.ApplyResources(this.categorySelPanel, "categorySelPanel");
            this.categorySelPanel.BackColor = System.Drawing.Color.White;
            this.categorySelPanel.BackgroundImage = null;
            this.categorySelPanel.Controls.Add(this.label2);
            this.categorySelPanel.Font = null;
            this.categorySelPanel.Name = "categorySelPanel";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Font = null;
            this.label2.Name = "label2";
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = null;
            this.okButton.AccessibleName = null;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.BackgroundImage = null;
            this.okButton.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.okButton.Name = "okButton";
            this.okButton.TextFont = new System.Drawing.Font("SimSun", 9F);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.AccessibleDescription = null;
            this.cancelBtn.AccessibleName = null;
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.BackgroundImage = null;
            this.cancelBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.TextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // HandImportDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.categorySelPanel);
            this.Controls.Add(this.textInputPanel);
            this.DoubleBuffered = true;
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HandImportDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.textInputPanel.ResumeLayout(false);
            this.textInputPanel.PerformLayout();
            this.categorySelPanel.ResumeLayout(false);
            this.categorySelPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Panel textInputPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label selectedkwCountLbl;
        private GarveRel.Search.Presentation.Controls.CustomTextBox keywordTextBox;
        private System.Windows.Forms.Panel categorySelPanel;
        private GarveRel.Search.Presentation.Controls.SageButton okButton;
        private GarveRel.Search.Presentation.Controls.SageButton cancelBtn;
        private System.Windows.Forms.Label label2;
    }
}
