namespace GarveRel.Search.AdManagement.EditTool
{
    partial class FindDuplicateKeywordDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindDuplicateKeywordDialog));
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnFind = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbMatchTypeFalse = new System.Windows.Forms.RadioButton();
            this.rbMatchTypeTrue = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.rbAccount = new System.Windows.Forms.RadioButton();
            this.rbCampaign = new System.Windows.Forms.RadioButton();
            this.rbAdGroup = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.cboxDelete = new System.Windows.Forms.CheckBox();
            this.cboxPaused = new System.Windows.Forms.CheckBox();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnFind
            // 
            this.btnFind.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            resources.ApplyResources(this.btnFind, "btnFind");
            this.btnFind.Name = "btnFind";
            this.btnFind.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(2, 0);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbMatchTypeFalse);
            this.panel1.Controls.Add(this.rbMatchTypeTrue);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // rbMatchTypeFalse
            // 
            resources.ApplyResources(this.rbMatchTypeFalse, "rbMatchTypeFalse");
            this.rbMatchTypeFalse.Name = "rbMatchTypeFalse";
            this.rbMatchTypeFalse.UseVisualStyleBackColor = true;
            // 
            // rbMatchTypeTrue
            // 
            resources.ApplyResources(this.rbMatchTypeTrue, "rbMatchTypeTrue");
            this.rbMatchTypeTrue.Checked = true;
            this.rbMatchTypeTrue.Name = "rbMatchTypeTrue";
            this.rbMatchTypeTrue.TabStop = true;
            this.rbMatchTypeTrue.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbAccount);
            this.panel2.Controls.Add(this.rbCampaign);
            this.panel2.Controls.Add(this.rbAdGroup);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // rbAccount
            // 
            resources.ApplyResources(this.rbAccount, "rbAccount");
            this.rbAccount.Name = "rbAccount";
            this.rbAccount.UseVisualStyleBackColor = true;
            // 
            // rbCampaign
            // 
            resources.ApplyResources(this.rbCampaign, "rbCampaign");
            this.rbCampaign.Name = "rbCampaign";
            this.rbCampaign.UseVisualStyleBackColor = true;
            // 
            // rbAdGroup
            // 
            resources.ApplyResources(this.rbAdGroup, "rbAdGroup");
            this.rbAdGroup.Checked = true;
            this.rbAdGroup.Name = "rbAdGroup";
            this.rbAdGroup.TabStop = true;
            this.rbAdGroup.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cboxDelete
            // 
            resources.ApplyResources(this.cboxDelete, "cboxDelete");
            this.cboxDelete.Name = "cboxDelete";
            this.cboxDelete.UseVisualStyleBackColor = true;
            // 
            // cboxPaused
            // 
            resources.ApplyResources(this.cboxPaused, "cboxPaused");
            this.cboxPaused.Name = "cboxPaused";
            this.cboxPaused.UseVisualStyleBackColor = true;
            // 
            // FindDuplicateKeywordDialog
            // 
            this.AcceptButton = this.btnFind;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cboxPaused);
            this.Controls.Add(this.cboxDelete);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFind);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindDuplicateKeywordDialog";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private GarveRel.Search.Presentation.Controls.SageButton btnFind;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbMatchTypeFalse;
        private System.Windows.Forms.RadioButton rbMatchTypeTrue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.RadioButton rbAccount;
        private System.Windows.Forms.RadioButton rbCampaign;
        private System.Windows.Forms.RadioButton rbAdGroup;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cboxDelete;
        private System.Windows.Forms.CheckBox cboxPaused;
    }
}
