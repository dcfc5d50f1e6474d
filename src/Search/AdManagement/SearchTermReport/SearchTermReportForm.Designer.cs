namespace GarveRel.Search.AdManagement.SearchTermReport
{
    partial class SearchTermReportForm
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SearchTermReportForm));
            this.paneTop = new System.Windows.Forms.Panel();
            this.paneColorline = new System.Windows.Forms.Panel();
            this.paneLeftTop = new System.Windows.Forms.Panel();
            this.paneLeftBottom = new System.Windows.Forms.Panel();
            this.btnExportAll = new System.Windows.Forms.Button();
            this.paneCentre = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // paneTop
            // 
            resources.ApplyResources(this.paneTop, "paneTop");
            this.paneTop.Name = "paneTop";
            // 
            // paneColorline
            // 
            resources.ApplyResources(this.paneColorline, "paneColorline");
            this.paneColorline.Name = "paneColorline";
            // 
            // paneLeftTop
            // 
            resources.ApplyResources(this.paneLeftTop, "paneLeftTop");
            this.paneLeftTop.Name = "paneLeftTop";
            // 
            // paneLeftBottom
            // 
            resources.ApplyResources(this.paneLeftBottom, "paneLeftBottom");
            this.paneLeftBottom.Name = "paneLeftBottom";
            // 
            // btnExportAll
            // 
            resources.ApplyResources(this.btnExportAll, "btnExportAll");
            this.btnExportAll.Name = "btnExportAll";
            this.btnExportAll.UseVisualStyleBackColor = true;
            this.btnExportAll.Click += new System.EventHandler(this.btnExportAll_Click);
            // 
            // paneCentre
            // 
            resources.ApplyResources(this.paneCentre, "paneCentre");
            this.paneCentre.Name = "paneCentre";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // SearchTermReportForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.paneCentre);
            this.Controls.Add(this.btnExportAll);
            this.Controls.Add(this.paneLeftBottom);
            this.Controls.Add(this.paneLeftTop);
            this.Controls.Add(this.paneColorline);
            this.Controls.Add(this.paneTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SearchTermReportForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SearchTermReportForm_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel paneTop;
        private System.Windows.Forms.Panel paneColorline;
        private System.Windows.Forms.Panel paneLeftTop;
        private System.Windows.Forms.Panel paneLeftBottom;
        private System.Windows.Forms.Button btnExportAll;
        private System.Windows.Forms.Panel paneCentre;
        private System.Windows.Forms.Button btnClose;
    }
}
