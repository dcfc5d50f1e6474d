namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class DownloadAOInfoView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadAOInfoView));
            this.label1 = new System.Windows.Forms.Label();
            this.lblCancel = new System.Windows.Forms.Label();
            this.pictMark = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // lblCancel
            // 
            this.lblCancel.AccessibleDescription = null;
            this.lblCancel.AccessibleName = null;
            resources.ApplyResources(this.lblCancel, "lblCancel");
            this.lblCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCancel.Font = null;
            this.lblCancel.ForeColor = System.Drawing.Color.Blue;
            this.lblCancel.Name = "lblCancel";
            this.lblCancel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblCancel_Click);
            // 
            // pictMark
            // 
            this.pictMark.AccessibleDescription = null;
            this.pictMark.AccessibleName = null;
            resources.ApplyResources(this.pictMark, "pictMark");
            this.pictMark.BackgroundImage = null;
            this.pictMark.Font = null;
            this.pictMark.ImageLocation = null;
            this.pictMark.Name = "pictMark";
            this.pictMark.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.KR_Loading;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // DownloadAOInfoView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictMark);
            this.Controls.Add(this.lblCancel);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "DownloadAOInfoView";
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lblCancel;
        private System.Windows.Forms.PictureBox pictMark;
    }
}
