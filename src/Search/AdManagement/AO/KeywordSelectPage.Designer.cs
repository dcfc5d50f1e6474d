namespace GarveRel.Search.AdManagement.AO
{
    partial class KeywordSelectPage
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeywordSelectPage));
            this.pnlMain = new System.Windows.Forms.Panel();
            this.keywordsGridView = new GarveRel.PhoenixManagementObjects.Design.AO.KeywordsFilterCtrl();
            this.keywordSearch = new GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils.QuickSearchCtrl();
            this.lblSelectedKeywords = new System.Windows.Forms.Label();
            this.lblKeywordsTotal = new System.Windows.Forms.Label();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.keywordsGridView);
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // keywordsGridView
            // 
            resources.ApplyResources(this.keywordsGridView, "keywordsGridView");
            this.keywordsGridView.Name = "keywordsGridView";
            // 
            // keywordSearch
            // 
            this.keywordSearch.BackColor = System.Drawing.Color.Transparent;
            this.keywordSearch.Comment = "";
            resources.ApplyResources(this.keywordSearch, "keywordSearch");
            this.keywordSearch.MaxInputLength = 1024;
            this.keywordSearch.Name = "keywordSearch";
            this.keywordSearch.SearchButtonText = "搜索";
            // 
            // lblSelectedKeywords
            // 
            resources.ApplyResources(this.lblSelectedKeywords, "lblSelectedKeywords");
            this.lblSelectedKeywords.Name = "lblSelectedKeywords";
            // 
            // lblKeywordsTotal
            // 
            resources.ApplyResources(this.lblKeywordsTotal, "lblKeywordsTotal");
            this.lblKeywordsTotal.Name = "lblKeywordsTotal";
            // 
            // KeywordSelectPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblKeywordsTotal);
            this.Controls.Add(this.lblSelectedKeywords);
            this.Controls.Add(this.keywordSearch);
            this.Controls.Add(this.pnlMain);
            this.DoubleBuffered = true;
            this.Name = "KeywordSelectPage";
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlMain;
        private GarveRel.PhoenixManagementObjects.Design.AO.KeywordsFilterCtrl keywordsGridView;
        private GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils.QuickSearchCtrl keywordSearch;
        private System.Windows.Forms.Label lblSelectedKeywords;
        private System.Windows.Forms.Label lblKeywordsTotal;

    }
}
