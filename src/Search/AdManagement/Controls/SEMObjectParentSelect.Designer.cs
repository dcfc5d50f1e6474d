namespace GarveRel.Search.AdManagement.Controls
{
    partial class SEMObjectParentSelect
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SEMObjectParentSelect));
            this.campaignLable = new System.Windows.Forms.Label();
            this.adGroupLabel = new System.Windows.Forms.Label();
            this.campaignComboBox = new System.Windows.Forms.ComboBox();
            this.adgroupComboBox = new System.Windows.Forms.ComboBox();
            this.panelCampaign = new System.Windows.Forms.Panel();
            this.panelAdgroup = new System.Windows.Forms.Panel();
            this.panelCampaign.SuspendLayout();
            this.panelAdgroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // campaignLable
            // 
            resources.ApplyResources(this.campaignLable, "campaignLable");
            this.campaignLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.campaignLable.Name = "campaignLable";
            // 
            // adGroupLabel
            // 
            resources.ApplyResources(this.adGroupLabel, "adGroupLabel");
            this.adGroupLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.adGroupLabel.Name = "adGroupLabel";
            // 
            // campaignComboBox
            // 
            resources.ApplyResources(this.campaignComboBox, "campaignComboBox");
            this.campaignComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.campaignComboBox.FormattingEnabled = true;
            this.campaignComboBox.Name = "campaignComboBox";
            this.campaignComboBox.Tag = "Campaign";
            this.campaignComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // adgroupComboBox
            // 
            resources.ApplyResources(this.adgroupComboBox, "adgroupComboBox");
            this.adgroupComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.adgroupComboBox.FormattingEnabled = true;
            this.adgroupComboBox.Name = "adgroupComboBox";
            this.adgroupComboBox.Tag = "AdGroup";
            this.adgroupComboBox.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // panelCampaign
            // 
            resources.ApplyResources(this.panelCampaign, "panelCampaign");
            this.panelCampaign.Controls.Add(this.campaignLable);
            this.panelCampaign.Controls.Add(this.campaignComboBox);
            this.panelCampaign.Name = "panelCampaign";
            // 
            // panelAdgroup
            // 
            resources.ApplyResources(this.panelAdgroup, "panelAdgroup");
            this.panelAdgroup.Controls.Add(this.adGroupLabel);
            this.panelAdgroup.Controls.Add(this.adgroupComboBox);
            this.panelAdgroup.Name = "panelAdgroup";
            // 
            // SEMObjectParentSelect
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.panelAdgroup);
            this.Controls.Add(this.panelCampaign);
            this.Name = "SEMObjectParentSelect";
            this.panelCampaign.ResumeLayout(false);
            this.panelAdgroup.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label campaignLable;
        private System.Windows.Forms.Label adGroupLabel;
        private System.Windows.Forms.ComboBox campaignComboBox;
        private System.Windows.Forms.ComboBox adgroupComboBox;
        private System.Windows.Forms.Panel panelCampaign;
        private System.Windows.Forms.Panel panelAdgroup;
    }
}
