namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class KeywordEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordEditor));
            this.lblKeyword = new System.Windows.Forms.Label();
            this.lblKeywordName = new System.Windows.Forms.Label();
            this.lblPrice = new System.Windows.Forms.Label();
            this.txtPrice = new PhoenixTextInputEditor();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblPause = new System.Windows.Forms.Label();
            this.lblMatch = new System.Windows.Forms.Label();
            this.cbPause = new System.Windows.Forms.ComboBox();
            this.cbMatch = new System.Windows.Forms.ComboBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblStateValue = new System.Windows.Forms.Label();
            this.lblTarget = new System.Windows.Forms.Label();
            this.lblPlan = new System.Windows.Forms.Label();
            this.lblPlanName = new System.Windows.Forms.Label();
            this.lblUnit = new System.Windows.Forms.Label();
            this.lblUnitName = new System.Windows.Forms.Label();
            this.lblModify = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblKeyword
            // 
            this.lblKeyword.AccessibleDescription = null;
            this.lblKeyword.AccessibleName = null;
            resources.ApplyResources(this.lblKeyword, "lblKeyword");
            this.lblKeyword.Font = null;
            this.lblKeyword.ForeColor = System.Drawing.Color.DimGray;
            this.lblKeyword.Name = "lblKeyword";
            // 
            // lblKeywordName
            // 
            this.lblKeywordName.AccessibleDescription = null;
            this.lblKeywordName.AccessibleName = null;
            resources.ApplyResources(this.lblKeywordName, "lblKeywordName");
            this.lblKeywordName.Font = null;
            this.lblKeywordName.Name = "lblKeywordName";
            // 
            // lblPrice
            // 
            this.lblPrice.AccessibleDescription = null;
            this.lblPrice.AccessibleName = null;
            resources.ApplyResources(this.lblPrice, "lblPrice");
            this.lblPrice.Font = null;
            this.lblPrice.ForeColor = System.Drawing.Color.DimGray;
            this.lblPrice.Name = "lblPrice";
            // 
            // txtPrice
            // 
            this.txtPrice.AccessibleDescription = null;
            this.txtPrice.AccessibleName = null;
            this.txtPrice.AllowNullValue = false;
            resources.ApplyResources(this.txtPrice, "txtPrice");
            this.txtPrice.BackgroundImage = null;
            this.txtPrice.DefaultMultiDisplayText = null;
            this.txtPrice.DefaultSingleDisplayText = null;
            this.txtPrice.Font = null;
            this.txtPrice.ForeColor = System.Drawing.Color.Black;
            this.txtPrice.GetMultiDefaultValueFunc = null;
            this.txtPrice.GetMultiDefaultValueLeaveFunc = null;
            this.txtPrice.GetSignDefaultValueFunc = null;
            this.txtPrice.MaxByteLength = 0;
            this.txtPrice.MaxDouble = null;
            this.txtPrice.MinDouble = null;
            this.txtPrice.Name = "txtPrice";
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panel1.BackgroundImage = null;
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // lblPause
            // 
            this.lblPause.AccessibleDescription = null;
            this.lblPause.AccessibleName = null;
            resources.ApplyResources(this.lblPause, "lblPause");
            this.lblPause.Font = null;
            this.lblPause.ForeColor = System.Drawing.Color.DimGray;
            this.lblPause.Name = "lblPause";
            // 
            // lblMatch
            // 
            this.lblMatch.AccessibleDescription = null;
            this.lblMatch.AccessibleName = null;
            resources.ApplyResources(this.lblMatch, "lblMatch");
            this.lblMatch.Font = null;
            this.lblMatch.ForeColor = System.Drawing.Color.DimGray;
            this.lblMatch.Name = "lblMatch";
            // 
            // cbPause
            // 
            this.cbPause.AccessibleDescription = null;
            this.cbPause.AccessibleName = null;
            resources.ApplyResources(this.cbPause, "cbPause");
            this.cbPause.BackgroundImage = null;
            this.cbPause.Font = null;
            this.cbPause.FormattingEnabled = true;
            this.cbPause.Name = "cbPause";
            // 
            // cbMatch
            // 
            this.cbMatch.AccessibleDescription = null;
            this.cbMatch.AccessibleName = null;
            resources.ApplyResources(this.cbMatch, "cbMatch");
            this.cbMatch.BackgroundImage = null;
            this.cbMatch.Font = null;
            this.cbMatch.FormattingEnabled = true;
            this.cbMatch.Name = "cbMatch";
            // 
            // panel2
            // 
            this.panel2.AccessibleDescription = null;
            this.panel2.AccessibleName = null;
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackColor = System.Drawing.SystemColors.ButtonShadow;
            this.panel2.BackgroundImage = null;
            this.panel2.Font = null;
            this.panel2.Name = "panel2";
            // 
            // lblStatus
            // 
            this.lblStatus.AccessibleDescription = null;
            this.lblStatus.AccessibleName = null;
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Font = null;
            this.lblStatus.ForeColor = System.Drawing.Color.DimGray;
            this.lblStatus.Name = "lblStatus";
            // 
            // lblStateValue
            // 
            this.lblStateValue.AccessibleDescription = null;
            this.lblStateValue.AccessibleName = null;
            resources.ApplyResources(this.lblStateValue, "lblStateValue");
            this.lblStateValue.Font = null;
            this.lblStateValue.ForeColor = System.Drawing.Color.DimGray;
            this.lblStateValue.Name = "lblStateValue";
            // 
            // lblTarget
            // 
            this.lblTarget.AccessibleDescription = null;
            this.lblTarget.AccessibleName = null;
            resources.ApplyResources(this.lblTarget, "lblTarget");
            this.lblTarget.Font = null;
            this.lblTarget.ForeColor = System.Drawing.Color.DimGray;
            this.lblTarget.Name = "lblTarget";
            // 
            // lblPlan
            // 
            this.lblPlan.AccessibleDescription = null;
            this.lblPlan.AccessibleName = null;
            resources.ApplyResources(this.lblPlan, "lblPlan");
            this.lblPlan.Font = null;
            this.lblPlan.ForeColor = System.Drawing.Color.DimGray;
            this.lblPlan.Name = "lblPlan";
            // 
            // lblPlanName
            // 
            this.lblPlanName.AccessibleDescription = null;
            this.lblPlanName.AccessibleName = null;
            resources.ApplyResources(this.lblPlanName, "lblPlanName");
            this.lblPlanName.Font = null;
            this.lblPlanName.Name = "lblPlanName";
            // 
            // lblUnit
            // 
            this.lblUnit.AccessibleDescription = null;
            this.lblUnit.AccessibleName = null;
            resources.ApplyResources(this.lblUnit, "lblUnit");
            this.lblUnit.Font = null;
            this.lblUnit.ForeColor = System.Drawing.Color.DimGray;
            this.lblUnit.Name = "lblUnit";
            // 
            // lblUnitName
            // 
            this.lblUnitName.AccessibleDescription = null;
            this.lblUnitName.AccessibleName = null;
            resources.ApplyResources(this.lblUnitName, "lblUnitName");
            this.lblUnitName.Font = null;
            this.lblUnitName.Name = "lblUnitName";
            // 
            // lblModify
            // 
            this.lblModify.AccessibleDescription = null;
            this.lblModify.AccessibleName = null;
            resources.ApplyResources(this.lblModify, "lblModify");
            this.lblModify.Font = null;
            this.lblModify.ForeColor = System.Drawing.Color.Blue;
            this.lblModify.Name = "lblModify";
            // 
            // KeywordEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblModify);
            this.Controls.Add(this.lblUnitName);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.lblPlanName);
            this.Controls.Add(this.lblPlan);
            this.Controls.Add(this.lblTarget);
            this.Controls.Add(this.lblStateValue);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cbMatch);
            this.Controls.Add(this.cbPause);
            this.Controls.Add(this.lblMatch);
            this.Controls.Add(this.lblPause);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.txtPrice);
            this.Controls.Add(this.lblPrice);
            this.Controls.Add(this.lblKeywordName);
            this.Controls.Add(this.lblKeyword);
            this.Font = null;
            this.Name = "KeywordEditor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblKeyword;
        private System.Windows.Forms.Label lblKeywordName;
        private System.Windows.Forms.Label lblPrice;
        private PhoenixTextInputEditor txtPrice;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblPause;
        private System.Windows.Forms.Label lblMatch;
        private System.Windows.Forms.ComboBox cbPause;
        private System.Windows.Forms.ComboBox cbMatch;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label lblStateValue;
        private System.Windows.Forms.Label lblTarget;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.Label lblPlanName;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Label lblUnitName;
        private System.Windows.Forms.Label lblModify;
    }
}
