namespace GarveRel.Search.AdManagement.Import
{
    partial class ImportDestination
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDestination));
            this.selectRadioButton = new System.Windows.Forms.RadioButton();
            this.includeRadioButton = new System.Windows.Forms.RadioButton();
            this.panelParent = new System.Windows.Forms.Panel();
            this.parentSelect = new GarveRel.Search.AdManagement.Controls.SEMObjectParentSelect();
            this.panelParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectRadioButton
            // 
            resources.ApplyResources(this.selectRadioButton, "selectRadioButton");
            this.selectRadioButton.Checked = true;
            this.selectRadioButton.Name = "selectRadioButton";
            this.selectRadioButton.TabStop = true;
            this.selectRadioButton.UseVisualStyleBackColor = true;
            // 
            // includeRadioButton
            // 
            resources.ApplyResources(this.includeRadioButton, "includeRadioButton");
            this.includeRadioButton.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.includeRadioButton.Name = "includeRadioButton";
            this.includeRadioButton.UseVisualStyleBackColor = true;
            this.includeRadioButton.CheckedChanged += new System.EventHandler(this.selectRadioButton_CheckedChanged);
            // 
            // panelParent
            // 
            resources.ApplyResources(this.panelParent, "panelParent");
            this.panelParent.Controls.Add(this.selectRadioButton);
            this.panelParent.Controls.Add(this.includeRadioButton);
            this.panelParent.Controls.Add(this.parentSelect);
            this.panelParent.Name = "panelParent";
            // 
            // parentSelect
            // 
            resources.ApplyResources(this.parentSelect, "parentSelect");
            this.parentSelect.Name = "parentSelect";
            this.parentSelect.SelectedParent = null;
            // 
            // ImportDestination
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelParent);
            this.Name = "ImportDestination";
            this.panelParent.ResumeLayout(false);
            this.panelParent.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.RadioButton selectRadioButton;
        private GarveRel.Search.AdManagement.Controls.SEMObjectParentSelect parentSelect;
        private System.Windows.Forms.RadioButton includeRadioButton;
        private System.Windows.Forms.Panel panelParent;
    }
}
