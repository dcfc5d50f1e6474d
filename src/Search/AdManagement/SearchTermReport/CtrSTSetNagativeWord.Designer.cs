namespace GarveRel.Search.AdManagement.SearchTermReport
{
    partial class CtrSTSetNagativeword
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrSTSetNagativeword));
            this.lblTitle = new System.Windows.Forms.Label();
            this.linkCancel = new System.Windows.Forms.LinkLabel();
            this.paneTopPadding = new System.Windows.Forms.Panel();
            this.rBtnNegative = new System.Windows.Forms.RadioButton();
            this.btnSet = new System.Windows.Forms.Button();
            this.rBtnExactNegative = new System.Windows.Forms.RadioButton();
            this.cbCampaign = new GarveRel.Search.AdManagement.SearchTermReport.IComboBox();
            this.cbAdgroup = new GarveRel.Search.AdManagement.SearchTermReport.IComboBox();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // linkCancel
            // 
            resources.ApplyResources(this.linkCancel, "linkCancel");
            this.linkCancel.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkCancel.Name = "linkCancel";
            this.linkCancel.TabStop = true;
            this.linkCancel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCancel_LinkClicked);
            // 
            // paneTopPadding
            // 
            resources.ApplyResources(this.paneTopPadding, "paneTopPadding");
            this.paneTopPadding.Name = "paneTopPadding";
            // 
            // rBtnNegative
            // 
            resources.ApplyResources(this.rBtnNegative, "rBtnNegative");
            this.rBtnNegative.Checked = true;
            this.rBtnNegative.Name = "rBtnNegative";
            this.rBtnNegative.TabStop = true;
            this.rBtnNegative.UseVisualStyleBackColor = true;
            this.rBtnNegative.CheckedChanged += new System.EventHandler(this.rBtnNegative_CheckedChanged);
            // 
            // btnSet
            // 
            resources.ApplyResources(this.btnSet, "btnSet");
            this.btnSet.Name = "btnSet";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // rBtnExactNegative
            // 
            resources.ApplyResources(this.rBtnExactNegative, "rBtnExactNegative");
            this.rBtnExactNegative.Name = "rBtnExactNegative";
            this.rBtnExactNegative.UseVisualStyleBackColor = true;
            this.rBtnExactNegative.CheckedChanged += new System.EventHandler(this.rBtnExactNegative_CheckedChanged);
            // 
            // cbCampaign
            // 
            this.cbCampaign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCampaign.FormattingEnabled = true;
            resources.ApplyResources(this.cbCampaign, "cbCampaign");
            this.cbCampaign.Name = "cbCampaign";
            // 
            // cbAdgroup
            // 
            this.cbAdgroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdgroup.FormattingEnabled = true;
            resources.ApplyResources(this.cbAdgroup, "cbAdgroup");
            this.cbAdgroup.Name = "cbAdgroup";
            // 
            // CtrSTSetNagativeword
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbAdgroup);
            this.Controls.Add(this.cbCampaign);
            this.Controls.Add(this.rBtnExactNegative);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.rBtnNegative);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.linkCancel);
            this.Controls.Add(this.paneTopPadding);
            this.Name = "CtrSTSetNagativeword";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.LinkLabel linkCancel;
        private System.Windows.Forms.Panel paneTopPadding;
        private System.Windows.Forms.RadioButton rBtnNegative;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.RadioButton rBtnExactNegative;
        private Search.AdManagement.SearchTermReport.IComboBox cbCampaign;
        private Search.AdManagement.SearchTermReport.IComboBox cbAdgroup;
    }
}
