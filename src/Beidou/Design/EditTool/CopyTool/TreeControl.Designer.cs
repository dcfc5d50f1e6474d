namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    partial class TreeControl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnlSearch = new System.Windows.Forms.Panel();
            this.pnlTree = new System.Windows.Forms.Panel();
            this.lblNonePrompt = new System.Windows.Forms.Label();
            this.treeCampaign = new GarveRel.Search.Presentation.Controls.ThreeStateTreeView();
            this.txtSearch = new TextboxWithImage();
            this.panel1.SuspendLayout();
            this.pnlSearch.SuspendLayout();
            this.pnlTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 29);
            this.panel1.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(8, 8);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(131, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "请选择要复制的计划/组";
            // 
            // pnlSearch
            // 
            this.pnlSearch.BackColor = System.Drawing.Color.White;
            this.pnlSearch.Controls.Add(this.txtSearch);
            this.pnlSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSearch.Location = new System.Drawing.Point(0, 29);
            this.pnlSearch.Name = "pnlSearch";
            this.pnlSearch.Size = new System.Drawing.Size(200, 29);
            this.pnlSearch.TabIndex = 1;
            this.pnlSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSearch_Paint);
            // 
            // pnlTree
            // 
            this.pnlTree.BackColor = System.Drawing.Color.White;
            this.pnlTree.Controls.Add(this.lblNonePrompt);
            this.pnlTree.Controls.Add(this.treeCampaign);
            this.pnlTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTree.Location = new System.Drawing.Point(0, 58);
            this.pnlTree.Name = "pnlTree";
            this.pnlTree.Size = new System.Drawing.Size(200, 142);
            this.pnlTree.TabIndex = 2;
            // 
            // lblNonePrompt
            // 
            this.lblNonePrompt.AccessibleDescription = "lblNonePrompt";
            this.lblNonePrompt.AccessibleName = "lblNonePrompt";
            this.lblNonePrompt.AutoSize = true;
            this.lblNonePrompt.Font = new System.Drawing.Font("宋体", 9F);
            this.lblNonePrompt.ForeColor = System.Drawing.Color.DimGray;
            this.lblNonePrompt.Location = new System.Drawing.Point(26, 68);
            this.lblNonePrompt.Name = "lblNonePrompt";
            this.lblNonePrompt.Size = new System.Drawing.Size(101, 12);
            this.lblNonePrompt.TabIndex = 1;
            this.lblNonePrompt.Text = "本账户没有此物料";
            // 
            // treeCampaign
            // 
            this.treeCampaign.AccessibleDescription = "treeCampaign";
            this.treeCampaign.AccessibleName = "treeCampaign";
            this.treeCampaign.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeCampaign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeCampaign.Location = new System.Drawing.Point(0, 0);
            this.treeCampaign.Name = "treeCampaign";
            this.treeCampaign.ReadOnly = false;
            this.treeCampaign.Size = new System.Drawing.Size(200, 142);
            this.treeCampaign.TabIndex = 0;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.Location = new System.Drawing.Point(25, 5);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.Size = new System.Drawing.Size(152, 18);
            this.txtSearch.TabIndex = 0;
            // 
            // TreeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTree);
            this.Controls.Add(this.pnlSearch);
            this.Controls.Add(this.panel1);
            this.Name = "TreeControl";
            this.Size = new System.Drawing.Size(200, 200);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlSearch.ResumeLayout(false);
            this.pnlTree.ResumeLayout(false);
            this.pnlTree.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel pnlSearch;
        private System.Windows.Forms.Panel pnlTree;
        private System.Windows.Forms.Label lblNonePrompt;
        private GarveRel.Search.Presentation.Controls.ThreeStateTreeView treeCampaign;
        private TextboxWithImage txtSearch;
    }
}
