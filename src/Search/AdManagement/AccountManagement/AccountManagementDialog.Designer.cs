using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement.AccountManagement
{
    partial class AccountManagementDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountManagementDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dgvAccounts = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.tsBtnAddAccount = new System.Windows.Forms.ToolStripButton();
            this.tsBtnDeleteAccount = new System.Windows.Forms.ToolStripButton();
            this.btnOpenAccount = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbUsingSandbox = new System.Windows.Forms.CheckBox();
            this.quickSearchCtrl = new QuickSearchCtrl();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
            this.panel2.SuspendLayout();
            this.sageToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dgvAccounts);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // dgvAccounts
            // 
            this.dgvAccounts.AllowUserToAddRows = false;
            this.dgvAccounts.AllowUserToDeleteRows = false;
            this.dgvAccounts.AllowUserToOrderColumns = true;
            this.dgvAccounts.AllowUserToResizeRows = false;
            this.dgvAccounts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            resources.ApplyResources(this.dgvAccounts, "dgvAccounts");
            this.dgvAccounts.FirstSelectRowIndex = -1;
            this.dgvAccounts.Name = "dgvAccounts";
            this.dgvAccounts.PreviousSelectedRow = null;
            this.dgvAccounts.ReadOnly = true;
            this.dgvAccounts.RowHeight = 22;
            this.dgvAccounts.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvAccounts_CellDoubleClick);
            this.dgvAccounts.SelectionChanged += new System.EventHandler(this.dgvAccounts_SelectionChanged);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Column2
            // 
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.quickSearchCtrl);
            this.panel2.Controls.Add(this.sageToolStrip1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // sageToolStrip1
            // 
            resources.ApplyResources(this.sageToolStrip1, "sageToolStrip1");
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnAddAccount,
            this.tsBtnDeleteAccount});
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.StyleName = "EditorToolStrip";
            // 
            // tsBtnAddAccount
            // 
            resources.ApplyResources(this.tsBtnAddAccount, "tsBtnAddAccount");
            this.tsBtnAddAccount.Image = global::GarveRel.Search.AdManagement.Properties.Resources.add_user;
            this.tsBtnAddAccount.Margin = new System.Windows.Forms.Padding(0);
            this.tsBtnAddAccount.Name = "tsBtnAddAccount";
            this.tsBtnAddAccount.Padding = new System.Windows.Forms.Padding(4);
            this.tsBtnAddAccount.Click += new System.EventHandler(this.tsBtnAddAccount_Click);
            // 
            // tsBtnDeleteAccount
            // 
            resources.ApplyResources(this.tsBtnDeleteAccount, "tsBtnDeleteAccount");
            this.tsBtnDeleteAccount.Image = global::GarveRel.Search.AdManagement.Properties.Resources.delete_user;
            this.tsBtnDeleteAccount.Margin = new System.Windows.Forms.Padding(0);
            this.tsBtnDeleteAccount.Name = "tsBtnDeleteAccount";
            this.tsBtnDeleteAccount.Padding = new System.Windows.Forms.Padding(4);
            this.tsBtnDeleteAccount.Click += new System.EventHandler(this.tsBtnDeleteAccount_Click);
            // 
            // btnOpenAccount
            // 
            resources.ApplyResources(this.btnOpenAccount, "btnOpenAccount");
            this.btnOpenAccount.Name = "btnOpenAccount";
            this.btnOpenAccount.UseVisualStyleBackColor = true;
            this.btnOpenAccount.Click += new System.EventHandler(this.btnOpenAccount_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbUsingSandbox
            // 
            resources.ApplyResources(this.cbUsingSandbox, "cbUsingSandbox");
            this.cbUsingSandbox.Name = "cbUsingSandbox";
            this.cbUsingSandbox.UseVisualStyleBackColor = true;
            // 
            // quickSearchCtrl
            // 
            this.quickSearchCtrl.BackColor = System.Drawing.Color.Transparent;
            this.quickSearchCtrl.Comment = null;
            resources.ApplyResources(this.quickSearchCtrl, "quickSearchCtrl");
            this.quickSearchCtrl.MaxInputLength = 1024;
            this.quickSearchCtrl.Name = "quickSearchCtrl";
            this.quickSearchCtrl.SearchText = "";
            // 
            // AccountManagementDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbUsingSandbox);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOpenAccount);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AccountManagementDialog";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnOpenAccount;
        private System.Windows.Forms.Button btnCancel;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip1;
        private QuickSearchCtrl quickSearchCtrl;
        private System.Windows.Forms.ToolStripButton tsBtnAddAccount;
        private System.Windows.Forms.ToolStripButton tsBtnDeleteAccount;
        private GarveRel.Search.Presentation.Controls.SageGridView dgvAccounts;
        private System.Windows.Forms.CheckBox cbUsingSandbox;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
