namespace GarveRel.Search.AdManagement.AccountManagement
{
    partial class AdminAccountDialog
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdminAccountDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.quickSearchCtrl = new QuickSearchCtrl();
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.tsBtnAddAccount = new System.Windows.Forms.ToolStripButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.dgvAccounts = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.lblSelectedCount = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgvSelectedAccounts = new SelectedAccountsGridView();
            this.btnAddAccount = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.sageToolStrip1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedAccounts)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel6);
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Controls.Add(this.dgvAccounts);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.quickSearchCtrl);
            this.panel6.Controls.Add(this.sageToolStrip1);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            this.panel6.Paint += new System.Windows.Forms.PaintEventHandler(this.panel6_Paint);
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
            // sageToolStrip1
            // 
            resources.ApplyResources(this.sageToolStrip1, "sageToolStrip1");
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsBtnAddAccount});
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.StyleName = "EditorToolStrip";
            // 
            // tsBtnAddAccount
            // 
            resources.ApplyResources(this.tsBtnAddAccount, "tsBtnAddAccount");
            this.tsBtnAddAccount.Image = global::GarveRel.Search.AdManagement.Properties.Resources.choosed_user;
            this.tsBtnAddAccount.Margin = new System.Windows.Forms.Padding(0);
            this.tsBtnAddAccount.Name = "tsBtnAddAccount";
            this.tsBtnAddAccount.Padding = new System.Windows.Forms.Padding(4);
            this.tsBtnAddAccount.Click += new System.EventHandler(this.tsBtnAddAccount_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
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
            this.dgvAccounts.OffSetWidth = false;
            this.dgvAccounts.PreviousSelectedRow = null;
            this.dgvAccounts.ReadOnly = true;
            this.dgvAccounts.RowHeight = 22;
            this.dgvAccounts.StyleName = "EditorGridView";
            this.dgvAccounts.SelectionChanged += new System.EventHandler(this.dgvAccounts_SelectionChanged);
            // 
            // Column1
            // 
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
            this.panel2.Controls.Add(this.panel5);
            this.panel2.Controls.Add(this.dgvSelectedAccounts);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            this.panel2.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.lblSelectedCount);
            this.panel5.Controls.Add(this.label1);
            resources.ApplyResources(this.panel5, "panel5");
            this.panel5.Name = "panel5";
            this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
            // 
            // lblSelectedCount
            // 
            resources.ApplyResources(this.lblSelectedCount, "lblSelectedCount");
            this.lblSelectedCount.Name = "lblSelectedCount";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dgvSelectedAccounts
            // 
            this.dgvSelectedAccounts.AllowUserToAddRows = false;
            this.dgvSelectedAccounts.AllowUserToDeleteRows = false;
            this.dgvSelectedAccounts.AllowUserToOrderColumns = true;
            this.dgvSelectedAccounts.AllowUserToResizeRows = false;
            this.dgvSelectedAccounts.ColumnHeadersVisible = false;
            resources.ApplyResources(this.dgvSelectedAccounts, "dgvSelectedAccounts");
            this.dgvSelectedAccounts.FirstSelectRowIndex = -1;
            this.dgvSelectedAccounts.Name = "dgvSelectedAccounts";
            this.dgvSelectedAccounts.OffSetWidth = false;
            this.dgvSelectedAccounts.PreviousSelectedRow = null;
            this.dgvSelectedAccounts.ReadOnly = true;
            this.dgvSelectedAccounts.RowHeight = 30;
            this.dgvSelectedAccounts.StyleName = "EditorGridView";
            this.dgvSelectedAccounts.VirtualMode = true;
            // 
            // btnAddAccount
            // 
            resources.ApplyResources(this.btnAddAccount, "btnAddAccount");
            this.btnAddAccount.Name = "btnAddAccount";
            this.btnAddAccount.UseVisualStyleBackColor = true;
            this.btnAddAccount.Click += new System.EventHandler(this.btnAddAccount_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AdminAccountDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddAccount);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdminAccountDialog";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAccounts)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSelectedAccounts)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private SelectedAccountsGridView dgvSelectedAccounts;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnAddAccount;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRefresh;
        private GarveRel.Search.Presentation.Controls.SageGridView dgvAccounts;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel6;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip1;
        private System.Windows.Forms.ToolStripButton tsBtnAddAccount;
        private System.Windows.Forms.Label lblSelectedCount;
        private QuickSearchCtrl quickSearchCtrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
    }
}
