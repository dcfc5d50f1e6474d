namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class CompIdeaShowCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompIdeaShowCtrl));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblShrink = new System.Windows.Forms.Label();
            this.lblIdeaShowing = new GarveRel.Search.Presentation.Controls.CustomBoldLabel();
            this.pictCheckedBox = new System.Windows.Forms.PictureBox();
            this.pnlIdeaList = new System.Windows.Forms.Panel();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckedBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.AccessibleDescription = null;
            this.pnlHeader.AccessibleName = null;
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.BackgroundImage = null;
            this.pnlHeader.Controls.Add(this.lblShrink);
            this.pnlHeader.Controls.Add(this.lblIdeaShowing);
            this.pnlHeader.Controls.Add(this.pictCheckedBox);
            this.pnlHeader.Font = null;
            this.pnlHeader.Name = "pnlHeader";
            // 
            // lblShrink
            // 
            this.lblShrink.AccessibleDescription = null;
            this.lblShrink.AccessibleName = null;
            resources.ApplyResources(this.lblShrink, "lblShrink");
            this.lblShrink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblShrink.Font = null;
            this.lblShrink.ForeColor = System.Drawing.Color.Blue;
            this.lblShrink.Name = "lblShrink";
            this.lblShrink.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblShrink_Click);
            // 
            // lblIdeaShowing
            // 
            this.lblIdeaShowing.AccessibleDescription = null;
            this.lblIdeaShowing.AccessibleName = null;
            resources.ApplyResources(this.lblIdeaShowing, "lblIdeaShowing");
            this.lblIdeaShowing.Font = null;
            this.lblIdeaShowing.Name = "lblIdeaShowing";
            // 
            // pictCheckedBox
            // 
            this.pictCheckedBox.AccessibleDescription = null;
            this.pictCheckedBox.AccessibleName = null;
            resources.ApplyResources(this.pictCheckedBox, "pictCheckedBox");
            this.pictCheckedBox.BackgroundImage = null;
            this.pictCheckedBox.Font = null;
            this.pictCheckedBox.ImageLocation = null;
            this.pictCheckedBox.Name = "pictCheckedBox";
            this.pictCheckedBox.TabStop = false;
            this.pictCheckedBox.Click += new System.EventHandler(this.pictCheckedBox_Click);
            // 
            // pnlIdeaList
            // 
            this.pnlIdeaList.AccessibleDescription = null;
            this.pnlIdeaList.AccessibleName = null;
            resources.ApplyResources(this.pnlIdeaList, "pnlIdeaList");
            this.pnlIdeaList.BackgroundImage = null;
            this.pnlIdeaList.Font = null;
            this.pnlIdeaList.Name = "pnlIdeaList";
            // 
            // CompIdeaShowCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlIdeaList);
            this.Controls.Add(this.pnlHeader);
            this.Font = null;
            this.Name = "CompIdeaShowCtrl";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckedBox)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblShrink;
        private GarveRel.Search.Presentation.Controls.CustomBoldLabel lblIdeaShowing;
        private System.Windows.Forms.PictureBox pictCheckedBox;
        private System.Windows.Forms.Panel pnlIdeaList;
    }
}
