namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class DownloadAOFailedView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadAOFailedView));
            this.label1 = new System.Windows.Forms.Label();
            this.lblGetAO = new System.Windows.Forms.Label();
            this.pictMark = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).BeginInit();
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
            // lblGetAO
            // 
            this.lblGetAO.AccessibleDescription = null;
            this.lblGetAO.AccessibleName = null;
            resources.ApplyResources(this.lblGetAO, "lblGetAO");
            this.lblGetAO.Font = null;
            this.lblGetAO.ForeColor = System.Drawing.Color.Blue;
            this.lblGetAO.Name = "lblGetAO";
            this.lblGetAO.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblGetAO_Click);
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
            // DownloadAOFailedView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictMark);
            this.Controls.Add(this.lblGetAO);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "DownloadAOFailedView";
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGetAO;
        private System.Windows.Forms.PictureBox pictMark;
    }
}
