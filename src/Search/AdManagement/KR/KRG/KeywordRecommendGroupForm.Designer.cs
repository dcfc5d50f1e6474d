namespace GarveRel.Search.AdManagement.KR.KRG
{
    partial class KeywordRecommendGroupForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlKRGResult;
        private System.Windows.Forms.Panel pnlAccountTxt;
        private System.Windows.Forms.Panel pnlCampaignAdGroup;
        private System.Windows.Forms.Panel pnlKeywordsShow;
        private System.Windows.Forms.Label lblTip;
        private System.Windows.Forms.Panel pnlKeywordsControl;
        private System.Windows.Forms.Label lblCampaingAdGroup;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.Panel pnlAccountControl;
        private System.Windows.Forms.Panel pnlSaveKeyword;
        private System.Windows.Forms.Button btnAddMoreWords;
        private System.Windows.Forms.Panel pnlSeperator2;
        private System.Windows.Forms.Panel pnlSeperator1;
        private System.Windows.Forms.Panel pnlKeywordControlParent;
        private System.Windows.Forms.Panel pnlAccountParent;
        private System.Windows.Forms.Panel pnlAccountTreeParent;
        private System.Windows.Forms.Panel pnlGridView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordRecommendGroupForm));
            this.pnlKRGResult = new System.Windows.Forms.Panel();
            this.pnlGridView = new System.Windows.Forms.Panel();
            this.pnlAccountTxt = new System.Windows.Forms.Panel();
            this.pnlAccountTreeParent = new System.Windows.Forms.Panel();
            this.pnlCampaignAdGroup = new System.Windows.Forms.Panel();
            this.pnlSeperator2 = new System.Windows.Forms.Panel();
            this.lblCampaingAdGroup = new System.Windows.Forms.Label();
            this.pnlKeywordsShow = new System.Windows.Forms.Panel();
            this.pnlSeperator1 = new System.Windows.Forms.Panel();
            this.lblKeywords = new System.Windows.Forms.Label();
            this.lblTip = new System.Windows.Forms.Label();
            this.pnlKeywordsControl = new System.Windows.Forms.Panel();
            this.pnlKeywordControlParent = new System.Windows.Forms.Panel();
            this.pnlAccountControl = new System.Windows.Forms.Panel();
            this.pnlAccountParent = new System.Windows.Forms.Panel();
            this.pnlSaveKeyword = new System.Windows.Forms.Panel();
            this.btnAddMoreWords = new System.Windows.Forms.Button();
            this.pnlKRGResult.SuspendLayout();
            this.pnlAccountTxt.SuspendLayout();
            this.pnlCampaignAdGroup.SuspendLayout();
            this.pnlKeywordsShow.SuspendLayout();
            this.pnlKeywordsControl.SuspendLayout();
            this.pnlAccountControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlKRGResult
            // 
            this.pnlKRGResult.AccessibleDescription = null;
            this.pnlKRGResult.AccessibleName = null;
            resources.ApplyResources(this.pnlKRGResult, "pnlKRGResult");
            this.pnlKRGResult.BackgroundImage = null;
            this.pnlKRGResult.Controls.Add(this.pnlGridView);
            this.pnlKRGResult.Font = null;
            this.pnlKRGResult.Name = "pnlKRGResult";
            // 
            // pnlGridView
            // 
            this.pnlGridView.AccessibleDescription = null;
            this.pnlGridView.AccessibleName = null;
            resources.ApplyResources(this.pnlGridView, "pnlGridView");
            this.pnlGridView.BackgroundImage = null;
            this.pnlGridView.Font = null;
            this.pnlGridView.Name = "pnlGridView";
            // 
            // pnlAccountTxt
            // 
            this.pnlAccountTxt.AccessibleDescription = null;
            this.pnlAccountTxt.AccessibleName = null;
            resources.ApplyResources(this.pnlAccountTxt, "pnlAccountTxt");
            this.pnlAccountTxt.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlAccountTxt.BackgroundImage = null;
            this.pnlAccountTxt.Controls.Add(this.pnlAccountTreeParent);
            this.pnlAccountTxt.Font = null;
            this.pnlAccountTxt.Name = "pnlAccountTxt";
            // 
            // pnlAccountTreeParent
            // 
            this.pnlAccountTreeParent.AccessibleDescription = null;
            this.pnlAccountTreeParent.AccessibleName = null;
            resources.ApplyResources(this.pnlAccountTreeParent, "pnlAccountTreeParent");
            this.pnlAccountTreeParent.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlAccountTreeParent.BackgroundImage = null;
            this.pnlAccountTreeParent.Font = null;
            this.pnlAccountTreeParent.Name = "pnlAccountTreeParent";
            // 
            // pnlCampaignAdGroup
            // 
            this.pnlCampaignAdGroup.AccessibleDescription = null;
            this.pnlCampaignAdGroup.AccessibleName = null;
            resources.ApplyResources(this.pnlCampaignAdGroup, "pnlCampaignAdGroup");
            this.pnlCampaignAdGroup.BackgroundImage = null;
            this.pnlCampaignAdGroup.Controls.Add(this.pnlSeperator2);
            this.pnlCampaignAdGroup.Controls.Add(this.lblCampaingAdGroup);
            this.pnlCampaignAdGroup.Font = null;
            this.pnlCampaignAdGroup.Name = "pnlCampaignAdGroup";
            // 
            // pnlSeperator2
            // 
            this.pnlSeperator2.AccessibleDescription = null;
            this.pnlSeperator2.AccessibleName = null;
            resources.ApplyResources(this.pnlSeperator2, "pnlSeperator2");
            this.pnlSeperator2.BackgroundImage = null;
            this.pnlSeperator2.Font = null;
            this.pnlSeperator2.Name = "pnlSeperator2";
            // 
            // lblCampaingAdGroup
            // 
            this.lblCampaingAdGroup.AccessibleDescription = null;
            this.lblCampaingAdGroup.AccessibleName = null;
            resources.ApplyResources(this.lblCampaingAdGroup, "lblCampaingAdGroup");
            this.lblCampaingAdGroup.Name = "lblCampaingAdGroup";
            // 
            // pnlKeywordsShow
            // 
            this.pnlKeywordsShow.AccessibleDescription = null;
            this.pnlKeywordsShow.AccessibleName = null;
            resources.ApplyResources(this.pnlKeywordsShow, "pnlKeywordsShow");
            this.pnlKeywordsShow.BackgroundImage = null;
            this.pnlKeywordsShow.Controls.Add(this.pnlSeperator1);
            this.pnlKeywordsShow.Controls.Add(this.lblKeywords);
            this.pnlKeywordsShow.Font = null;
            this.pnlKeywordsShow.Name = "pnlKeywordsShow";
            // 
            // pnlSeperator1
            // 
            this.pnlSeperator1.AccessibleDescription = null;
            this.pnlSeperator1.AccessibleName = null;
            resources.ApplyResources(this.pnlSeperator1, "pnlSeperator1");
            this.pnlSeperator1.BackgroundImage = null;
            this.pnlSeperator1.Font = null;
            this.pnlSeperator1.Name = "pnlSeperator1";
            // 
            // lblKeywords
            // 
            this.lblKeywords.AccessibleDescription = null;
            this.lblKeywords.AccessibleName = null;
            resources.ApplyResources(this.lblKeywords, "lblKeywords");
            this.lblKeywords.Name = "lblKeywords";
            // 
            // lblTip
            // 
            this.lblTip.AccessibleDescription = null;
            this.lblTip.AccessibleName = null;
            resources.ApplyResources(this.lblTip, "lblTip");
            this.lblTip.Font = null;
            this.lblTip.Name = "lblTip";
            // 
            // pnlKeywordsControl
            // 
            this.pnlKeywordsControl.AccessibleDescription = null;
            this.pnlKeywordsControl.AccessibleName = null;
            resources.ApplyResources(this.pnlKeywordsControl, "pnlKeywordsControl");
            this.pnlKeywordsControl.BackgroundImage = null;
            this.pnlKeywordsControl.Controls.Add(this.pnlKeywordControlParent);
            this.pnlKeywordsControl.Font = null;
            this.pnlKeywordsControl.Name = "pnlKeywordsControl";
            // 
            // pnlKeywordControlParent
            // 
            this.pnlKeywordControlParent.AccessibleDescription = null;
            this.pnlKeywordControlParent.AccessibleName = null;
            resources.ApplyResources(this.pnlKeywordControlParent, "pnlKeywordControlParent");
            this.pnlKeywordControlParent.BackgroundImage = null;
            this.pnlKeywordControlParent.Font = null;
            this.pnlKeywordControlParent.Name = "pnlKeywordControlParent";
            // 
            // pnlAccountControl
            // 
            this.pnlAccountControl.AccessibleDescription = null;
            this.pnlAccountControl.AccessibleName = null;
            resources.ApplyResources(this.pnlAccountControl, "pnlAccountControl");
            this.pnlAccountControl.BackgroundImage = null;
            this.pnlAccountControl.Controls.Add(this.pnlAccountParent);
            this.pnlAccountControl.Font = null;
            this.pnlAccountControl.Name = "pnlAccountControl";
            // 
            // pnlAccountParent
            // 
            this.pnlAccountParent.AccessibleDescription = null;
            this.pnlAccountParent.AccessibleName = null;
            resources.ApplyResources(this.pnlAccountParent, "pnlAccountParent");
            this.pnlAccountParent.BackgroundImage = null;
            this.pnlAccountParent.Font = null;
            this.pnlAccountParent.Name = "pnlAccountParent";
            // 
            // pnlSaveKeyword
            // 
            this.pnlSaveKeyword.AccessibleDescription = null;
            this.pnlSaveKeyword.AccessibleName = null;
            resources.ApplyResources(this.pnlSaveKeyword, "pnlSaveKeyword");
            this.pnlSaveKeyword.BackgroundImage = null;
            this.pnlSaveKeyword.Font = null;
            this.pnlSaveKeyword.Name = "pnlSaveKeyword";
            // 
            // btnAddMoreWords
            // 
            this.btnAddMoreWords.AccessibleDescription = null;
            this.btnAddMoreWords.AccessibleName = null;
            resources.ApplyResources(this.btnAddMoreWords, "btnAddMoreWords");
            this.btnAddMoreWords.BackgroundImage = null;
            this.btnAddMoreWords.Font = null;
            this.btnAddMoreWords.Name = "btnAddMoreWords";
            this.btnAddMoreWords.UseVisualStyleBackColor = true;
            this.btnAddMoreWords.Click += new System.EventHandler(this.btnAddMoreWords_Click);
            // 
            // KeywordRecommendGroupForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.btnAddMoreWords);
            this.Controls.Add(this.pnlSaveKeyword);
            this.Controls.Add(this.pnlAccountControl);
            this.Controls.Add(this.pnlKeywordsControl);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.pnlKeywordsShow);
            this.Controls.Add(this.pnlCampaignAdGroup);
            this.Controls.Add(this.pnlAccountTxt);
            this.Controls.Add(this.pnlKRGResult);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "KeywordRecommendGroupForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.KeywordRecommendGroupForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.KeywordRecommendGroupForm_FormClosing);
            this.pnlKRGResult.ResumeLayout(false);
            this.pnlAccountTxt.ResumeLayout(false);
            this.pnlCampaignAdGroup.ResumeLayout(false);
            this.pnlCampaignAdGroup.PerformLayout();
            this.pnlKeywordsShow.ResumeLayout(false);
            this.pnlKeywordsShow.PerformLayout();
            this.pnlKeywordsControl.ResumeLayout(false);
            this.pnlAccountControl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
