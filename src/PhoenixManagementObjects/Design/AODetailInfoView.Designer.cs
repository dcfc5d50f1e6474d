namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class AODetailInfoView
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AODetailInfoView));
            this.lblNoAOShowing = new System.Windows.Forms.Label();
            this.lblIdea1ViewDetail = new System.Windows.Forms.Label();
            this.lblIdea2ViewDetail = new System.Windows.Forms.Label();
            this.lblViewAll = new System.Windows.Forms.Label();
            this.lblIdea2 = new GarveRel.Search.Presentation.Controls.CustomBoldLabel();
            this.lblIdea1 = new GarveRel.Search.Presentation.Controls.CustomBoldLabel();
            this.pictIdea1 = new System.Windows.Forms.PictureBox();
            this.pbUpdated1 = new System.Windows.Forms.PictureBox();
            this.pbUpdated2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictIdea1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblNoAOShowing
            // 
            resources.ApplyResources(this.lblNoAOShowing, "lblNoAOShowing");
            this.lblNoAOShowing.Name = "lblNoAOShowing";
            // 
            // lblIdea1ViewDetail
            // 
            resources.ApplyResources(this.lblIdea1ViewDetail, "lblIdea1ViewDetail");
            this.lblIdea1ViewDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblIdea1ViewDetail.ForeColor = System.Drawing.Color.Blue;
            this.lblIdea1ViewDetail.Name = "lblIdea1ViewDetail";
            // 
            // lblIdea2ViewDetail
            // 
            resources.ApplyResources(this.lblIdea2ViewDetail, "lblIdea2ViewDetail");
            this.lblIdea2ViewDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblIdea2ViewDetail.ForeColor = System.Drawing.Color.Blue;
            this.lblIdea2ViewDetail.Name = "lblIdea2ViewDetail";
            // 
            // lblViewAll
            // 
            resources.ApplyResources(this.lblViewAll, "lblViewAll");
            this.lblViewAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewAll.ForeColor = System.Drawing.Color.Blue;
            this.lblViewAll.Name = "lblViewAll";
            // 
            // lblIdea2
            // 
            resources.ApplyResources(this.lblIdea2, "lblIdea2");
            this.lblIdea2.Name = "lblIdea2";
            // 
            // lblIdea1
            // 
            resources.ApplyResources(this.lblIdea1, "lblIdea1");
            this.lblIdea1.Name = "lblIdea1";
            // 
            // pictIdea1
            // 
            resources.ApplyResources(this.pictIdea1, "pictIdea1");
            this.pictIdea1.Name = "pictIdea1";
            this.pictIdea1.TabStop = false;
            // 
            // pbUpdated1
            // 
            resources.ApplyResources(this.pbUpdated1, "pbUpdated1");
            this.pbUpdated1.Name = "pbUpdated1";
            this.pbUpdated1.TabStop = false;
            // 
            // pbUpdated2
            // 
            resources.ApplyResources(this.pbUpdated2, "pbUpdated2");
            this.pbUpdated2.Name = "pbUpdated2";
            this.pbUpdated2.TabStop = false;
            // 
            // AODetailInfoView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbUpdated2);
            this.Controls.Add(this.pbUpdated1);
            this.Controls.Add(this.pictIdea1);
            this.Controls.Add(this.lblViewAll);
            this.Controls.Add(this.lblIdea2ViewDetail);
            this.Controls.Add(this.lblIdea1ViewDetail);
            this.Controls.Add(this.lblIdea2);
            this.Controls.Add(this.lblIdea1);
            this.Controls.Add(this.lblNoAOShowing);
            this.Name = "AODetailInfoView";
            ((System.ComponentModel.ISupportInitialize)(this.pictIdea1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNoAOShowing;
        private GarveRel.Search.Presentation.Controls.CustomBoldLabel lblIdea1;
        private GarveRel.Search.Presentation.Controls.CustomBoldLabel lblIdea2;
        private System.Windows.Forms.Label lblIdea1ViewDetail;
        private System.Windows.Forms.Label lblIdea2ViewDetail;
        private System.Windows.Forms.Label lblViewAll;
        private System.Windows.Forms.PictureBox pictIdea1;
        private System.Windows.Forms.PictureBox pbUpdated1;
        private System.Windows.Forms.PictureBox pbUpdated2;
    }
}
