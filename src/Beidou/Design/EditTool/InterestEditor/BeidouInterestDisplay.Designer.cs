namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    partial class BeidouInterestDisplay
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
            this.paneTitle = new System.Windows.Forms.Panel();
            this.lblExclude = new System.Windows.Forms.Label();
            this.lblSelected = new System.Windows.Forms.Label();
            this.panelInterestTitle = new System.Windows.Forms.Panel();
            this.lblInterest = new System.Windows.Forms.Label();
            this.panelInterest = new System.Windows.Forms.Panel();
            this.panelGroupTitle = new System.Windows.Forms.Panel();
            this.lblInterestGroup = new System.Windows.Forms.Label();
            this.panelGroup = new System.Windows.Forms.Panel();
            this.selectedInterestGroupGridView1 = new SelectedInterestGroupGridView();
            this.selectedInterestGridView1 = new SelectedInterestGridView();
            this.paneTitle.SuspendLayout();
            this.panelInterestTitle.SuspendLayout();
            this.panelInterest.SuspendLayout();
            this.panelGroupTitle.SuspendLayout();
            this.panelGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneTitle
            // 
            this.paneTitle.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.paneTitle.Controls.Add(this.lblExclude);
            this.paneTitle.Controls.Add(this.lblSelected);
            this.paneTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneTitle.Location = new System.Drawing.Point(0, 0);
            this.paneTitle.Name = "paneTitle";
            this.paneTitle.Size = new System.Drawing.Size(205, 26);
            this.paneTitle.TabIndex = 0;
            // 
            // lblExclude
            // 
            this.lblExclude.AutoSize = true;
            this.lblExclude.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblExclude.ForeColor = System.Drawing.Color.Blue;
            this.lblExclude.Location = new System.Drawing.Point(145, 8);
            this.lblExclude.Name = "lblExclude";
            this.lblExclude.Size = new System.Drawing.Size(53, 12);
            this.lblExclude.TabIndex = 1;
            this.lblExclude.Text = "全部移除";
            this.lblExclude.Click += new System.EventHandler(this.lblExclude_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(10, 8);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(41, 12);
            this.lblSelected.TabIndex = 0;
            this.lblSelected.Text = "已选择";
            // 
            // panelInterestTitle
            // 
            this.panelInterestTitle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelInterestTitle.Controls.Add(this.lblInterest);
            this.panelInterestTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInterestTitle.Location = new System.Drawing.Point(0, 26);
            this.panelInterestTitle.Name = "panelInterestTitle";
            this.panelInterestTitle.Size = new System.Drawing.Size(205, 26);
            this.panelInterestTitle.TabIndex = 1;
            // 
            // lblInterest
            // 
            this.lblInterest.AutoSize = true;
            this.lblInterest.Location = new System.Drawing.Point(10, 8);
            this.lblInterest.Name = "lblInterest";
            this.lblInterest.Size = new System.Drawing.Size(41, 12);
            this.lblInterest.TabIndex = 0;
            this.lblInterest.Text = "兴趣点";
            // 
            // panelInterest
            // 
            this.panelInterest.Controls.Add(this.selectedInterestGridView1);
            this.panelInterest.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelInterest.Location = new System.Drawing.Point(0, 52);
            this.panelInterest.Name = "panelInterest";
            this.panelInterest.Size = new System.Drawing.Size(205, 103);
            this.panelInterest.TabIndex = 2;
            // 
            // panelGroupTitle
            // 
            this.panelGroupTitle.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panelGroupTitle.Controls.Add(this.lblInterestGroup);
            this.panelGroupTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelGroupTitle.Location = new System.Drawing.Point(0, 155);
            this.panelGroupTitle.Name = "panelGroupTitle";
            this.panelGroupTitle.Size = new System.Drawing.Size(205, 26);
            this.panelGroupTitle.TabIndex = 3;
            // 
            // lblInterestGroup
            // 
            this.lblInterestGroup.AutoSize = true;
            this.lblInterestGroup.Location = new System.Drawing.Point(10, 8);
            this.lblInterestGroup.Name = "lblInterestGroup";
            this.lblInterestGroup.Size = new System.Drawing.Size(53, 12);
            this.lblInterestGroup.TabIndex = 0;
            this.lblInterestGroup.Text = "兴趣组合";
            // 
            // panelGroup
            // 
            this.panelGroup.Controls.Add(this.selectedInterestGroupGridView1);
            this.panelGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelGroup.Location = new System.Drawing.Point(0, 181);
            this.panelGroup.Name = "panelGroup";
            this.panelGroup.Size = new System.Drawing.Size(205, 70);
            this.panelGroup.TabIndex = 4;
            // 
            // selectedInterestGroupGridView1
            // 
            this.selectedInterestGroupGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedInterestGroupGridView1.Location = new System.Drawing.Point(0, 0);
            this.selectedInterestGroupGridView1.Name = "selectedInterestGroupGridView1";
            this.selectedInterestGroupGridView1.Size = new System.Drawing.Size(205, 70);
            this.selectedInterestGroupGridView1.TabIndex = 0;
            // 
            // selectedInterestGridView1
            // 
            ((System.Windows.Forms.Control)this.selectedInterestGridView1).Dock = System.Windows.Forms.DockStyle.Fill;
            ((System.Windows.Forms.Control)this.selectedInterestGridView1).Location = new System.Drawing.Point(0, 0);
            ((System.Windows.Forms.Control)this.selectedInterestGridView1).Name = "selectedInterestGridView1";
            ((System.Windows.Forms.Control)this.selectedInterestGridView1).Size = new System.Drawing.Size(205, 103);
            ((System.Windows.Forms.Control)this.selectedInterestGridView1).TabIndex = 0;
            // 
            // BeidouInterestDisplay
            // 
            this.Controls.Add(this.panelGroup);
            this.Controls.Add(this.panelGroupTitle);
            this.Controls.Add(this.panelInterest);
            this.Controls.Add(this.panelInterestTitle);
            this.Controls.Add(this.paneTitle);
            this.Name = "BeidouInterestDisplay";
            this.Size = new System.Drawing.Size(205, 251);
            this.paneTitle.ResumeLayout(false);
            this.paneTitle.PerformLayout();
            this.panelInterestTitle.ResumeLayout(false);
            this.panelInterestTitle.PerformLayout();
            this.panelInterest.ResumeLayout(false);
            this.panelGroupTitle.ResumeLayout(false);
            this.panelGroupTitle.PerformLayout();
            this.panelGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel paneTitle;
        private System.Windows.Forms.Label lblSelected;
        private System.Windows.Forms.Panel panelInterestTitle;
        private System.Windows.Forms.Label lblInterest;
        private System.Windows.Forms.Panel panelInterest;
        private System.Windows.Forms.Panel panelGroupTitle;
        private System.Windows.Forms.Label lblInterestGroup;
        private System.Windows.Forms.Panel panelGroup;
        private SelectedInterestGridView selectedInterestGridView1;
        private SelectedInterestGroupGridView selectedInterestGroupGridView1;
        private System.Windows.Forms.Label lblExclude;
    }
}
