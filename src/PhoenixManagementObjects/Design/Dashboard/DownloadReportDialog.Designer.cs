namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    partial class DownloadReportDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadReportDialog));
            this.downloadProgress = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.lblCurrentInfo = new System.Windows.Forms.Label();
            this.cancelButton = new GarveRel.Search.Presentation.Controls.SageButton();
            this.SuspendLayout();
            // 
            // downloadProgress
            // 
            this.downloadProgress.AccessibleDescription = null;
            this.downloadProgress.AccessibleName = null;
            resources.ApplyResources(this.downloadProgress, "downloadProgress");
            this.downloadProgress.BackColor = System.Drawing.Color.Transparent;
            this.downloadProgress.BackgroundImage = null;
            this.downloadProgress.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            this.downloadProgress.Font = null;
            this.downloadProgress.Name = "downloadProgress";
            // 
            // lblCurrentInfo
            // 
            this.lblCurrentInfo.AccessibleDescription = null;
            this.lblCurrentInfo.AccessibleName = null;
            resources.ApplyResources(this.lblCurrentInfo, "lblCurrentInfo");
            this.lblCurrentInfo.Font = null;
            this.lblCurrentInfo.Name = "lblCurrentInfo";
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleDescription = null;
            this.cancelButton.AccessibleName = null;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.BackgroundImage = null;
            this.cancelButton.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.cancelButton.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // DownloadReportDialog
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.lblCurrentInfo);
            this.Controls.Add(this.downloadProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = null;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadReportDialog";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DownloadReportDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadReportDialog_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion

        private GarveRel.Search.Presentation.Controls.SageProgressBar downloadProgress;
        private System.Windows.Forms.Label lblCurrentInfo;
        private GarveRel.Search.Presentation.Controls.SageButton cancelButton;
    }
}
