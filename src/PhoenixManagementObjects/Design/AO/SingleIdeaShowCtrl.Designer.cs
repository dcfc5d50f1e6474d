namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class SingleIdeaShowCtrl
    {
        /// <summary>
        /// 必需的设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleIdeaShowCtrl));
            this.pictCheckBox = new System.Windows.Forms.PictureBox();
            this.lblIdeaShowing = new GarveRel.Search.Presentation.Controls.CustomBoldLabel();
            this.lblViewDetail = new System.Windows.Forms.Label();
            this.pbUpdated = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated)).BeginInit();
            this.SuspendLayout();
            // 
            // pictCheckBox
            // 
            resources.ApplyResources(this.pictCheckBox, "pictCheckBox");
            this.pictCheckBox.Name = "pictCheckBox";
            this.pictCheckBox.TabStop = false;
            this.pictCheckBox.Click += new System.EventHandler(this.pictCheckBox_Click);
            // 
            // lblIdeaShowing
            // 
            this.lblIdeaShowing.AutoEllipsis = true;
            resources.ApplyResources(this.lblIdeaShowing, "lblIdeaShowing");
            this.lblIdeaShowing.Name = "lblIdeaShowing";
            // 
            // lblViewDetail
            // 
            resources.ApplyResources(this.lblViewDetail, "lblViewDetail");
            this.lblViewDetail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblViewDetail.ForeColor = System.Drawing.Color.Blue;
            this.lblViewDetail.Name = "lblViewDetail";
            this.lblViewDetail.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblViewDetail_Click);
            // 
            // pbUpdated
            // 
            resources.ApplyResources(this.pbUpdated, "pbUpdated");
            this.pbUpdated.Name = "pbUpdated";
            this.pbUpdated.TabStop = false;
            // 
            // SingleIdeaShowCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbUpdated);
            this.Controls.Add(this.lblViewDetail);
            this.Controls.Add(this.pictCheckBox);
            this.Controls.Add(this.lblIdeaShowing);
            this.Name = "SingleIdeaShowCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.pictCheckBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbUpdated)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarveRel.Search.Presentation.Controls.CustomBoldLabel lblIdeaShowing;
        private System.Windows.Forms.PictureBox pictCheckBox;
        private System.Windows.Forms.Label lblViewDetail;
        private System.Windows.Forms.PictureBox pbUpdated;
    }
}
