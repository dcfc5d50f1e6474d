namespace GarveRel.Search.AdManagement.Update
{
    partial class AutoUpdateContentCtl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoUpdateContentCtl));
            this.webBrowserUpdateInfo = new System.Windows.Forms.WebBrowser();
            this.lblNewVersion = new System.Windows.Forms.Label();
            this.lblLocalVersion = new System.Windows.Forms.Label();
            this.linkLblVersion = new System.Windows.Forms.LinkLabel();
            this.pnlTitle = new System.Windows.Forms.Panel();
            this.pnlTopSpace = new System.Windows.Forms.Panel();
            this.pnlViewDetail = new System.Windows.Forms.Panel();
            this.pnlWebBrowser = new System.Windows.Forms.Panel();
            this.pnlTitle.SuspendLayout();
            this.pnlViewDetail.SuspendLayout();
            this.SuspendLayout();
            // 
            // webBrowserUpdateInfo
            // 
            this.webBrowserUpdateInfo.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowserUpdateInfo, "webBrowserUpdateInfo");
            this.webBrowserUpdateInfo.IsWebBrowserContextMenuEnabled = false;
            this.webBrowserUpdateInfo.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserUpdateInfo.Name = "webBrowserUpdateInfo";
            this.webBrowserUpdateInfo.WebBrowserShortcutsEnabled = false;
            // 
            // lblNewVersion
            // 
            resources.ApplyResources(this.lblNewVersion, "lblNewVersion");
            this.lblNewVersion.Name = "lblNewVersion";
            // 
            // lblLocalVersion
            // 
            resources.ApplyResources(this.lblLocalVersion, "lblLocalVersion");
            this.lblLocalVersion.Name = "lblLocalVersion";
            // 
            // linkLblVersion
            // 
            resources.ApplyResources(this.linkLblVersion, "linkLblVersion");
            this.linkLblVersion.Name = "linkLblVersion";
            this.linkLblVersion.TabStop = true;
            this.linkLblVersion.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLblVersion_LinkClicked);
            // 
            // pnlTitle
            // 
            this.pnlTitle.Controls.Add(this.lblNewVersion);
            this.pnlTitle.Controls.Add(this.lblLocalVersion);
            resources.ApplyResources(this.pnlTitle, "pnlTitle");
            this.pnlTitle.Name = "pnlTitle";
            // 
            // pnlTopSpace
            // 
            resources.ApplyResources(this.pnlTopSpace, "pnlTopSpace");
            this.pnlTopSpace.Name = "pnlTopSpace";
            // 
            // pnlViewDetail
            // 
            this.pnlViewDetail.Controls.Add(this.linkLblVersion);
            resources.ApplyResources(this.pnlViewDetail, "pnlViewDetail");
            this.pnlViewDetail.Name = "pnlViewDetail";
            // 
            // pnlWebBrowser
            // 
            resources.ApplyResources(this.pnlWebBrowser, "pnlWebBrowser");
            this.pnlWebBrowser.Name = "pnlWebBrowser";
            // 
            // AutoUpdateContentCtl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowserUpdateInfo);
            this.Controls.Add(this.pnlTitle);
            this.Controls.Add(this.pnlTopSpace);
            this.Controls.Add(this.pnlViewDetail);
            this.Controls.Add(this.pnlWebBrowser);
            this.Name = "AutoUpdateContentCtl";
            this.pnlTitle.ResumeLayout(false);
            this.pnlTitle.PerformLayout();
            this.pnlViewDetail.ResumeLayout(false);
            this.pnlViewDetail.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser webBrowserUpdateInfo;
        private System.Windows.Forms.Label lblNewVersion;
        private System.Windows.Forms.Label lblLocalVersion;
        private System.Windows.Forms.LinkLabel linkLblVersion;
        private System.Windows.Forms.Panel pnlTitle;
        private System.Windows.Forms.Panel pnlViewDetail;
        private System.Windows.Forms.Panel pnlWebBrowser;
        private System.Windows.Forms.Panel pnlTopSpace;

    }
}
