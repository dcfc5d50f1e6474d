namespace GarveRel.Search.AdManagement.SearchTermReport
{
    partial class STReportTargetSelectDialog
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlLeftTop;
        private System.Windows.Forms.Panel pnlLeftButtom;
        private System.Windows.Forms.Panel pnlRightTop;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTargetType;
        private System.Windows.Forms.Label lblRemove;
        private QuickSearchCtrl ctrSearch;
        private GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall rbs_addToSelected;
        private System.Windows.Forms.Label lblSelectedCount;
        private System.Windows.Forms.Panel pnlRightButtom;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Panel pnlObjTree;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(STReportTargetSelectDialog));
            this.pnlLeftTop = new System.Windows.Forms.Panel();
            this.lblSelectedCount = new System.Windows.Forms.Label();
            this.lblRemove = new System.Windows.Forms.Label();
            this.lblTargetType = new System.Windows.Forms.Label();
            this.pnlLeftButtom = new System.Windows.Forms.Panel();
            this.pnlRightTop = new System.Windows.Forms.Panel();
            this.rbs_addToSelected = new GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlRightButtom = new System.Windows.Forms.Panel();
            this.pnlObjTree = new System.Windows.Forms.Panel();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.ctrSearch = new QuickSearchCtrl();
            this.pnlLeftTop.SuspendLayout();
            this.pnlRightTop.SuspendLayout();
            this.pnlRightButtom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeftTop
            // 
            this.pnlLeftTop.BackColor = System.Drawing.Color.White;
            this.pnlLeftTop.Controls.Add(this.lblSelectedCount);
            this.pnlLeftTop.Controls.Add(this.lblRemove);
            this.pnlLeftTop.Controls.Add(this.lblTargetType);
            resources.ApplyResources(this.pnlLeftTop, "pnlLeftTop");
            this.pnlLeftTop.Name = "pnlLeftTop";
            // 
            // lblSelectedCount
            // 
            resources.ApplyResources(this.lblSelectedCount, "lblSelectedCount");
            this.lblSelectedCount.Name = "lblSelectedCount";
            // 
            // lblRemove
            // 
            resources.ApplyResources(this.lblRemove, "lblRemove");
            this.lblRemove.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblRemove.ForeColor = System.Drawing.Color.Blue;
            this.lblRemove.Name = "lblRemove";
            this.lblRemove.Click += new System.EventHandler(this.lblRemove_Click);
            // 
            // lblTargetType
            // 
            resources.ApplyResources(this.lblTargetType, "lblTargetType");
            this.lblTargetType.Name = "lblTargetType";
            // 
            // pnlLeftButtom
            // 
            resources.ApplyResources(this.pnlLeftButtom, "pnlLeftButtom");
            this.pnlLeftButtom.Name = "pnlLeftButtom";
            // 
            // pnlRightTop
            // 
            this.pnlRightTop.Controls.Add(this.rbs_addToSelected);
            this.pnlRightTop.Controls.Add(this.ctrSearch);
            resources.ApplyResources(this.pnlRightTop, "pnlRightTop");
            this.pnlRightTop.Name = "pnlRightTop";
            // 
            // rbs_addToSelected
            // 
            this.rbs_addToSelected.BackColor = System.Drawing.Color.Transparent;
            this.rbs_addToSelected.Image = null;
            this.rbs_addToSelected.IsChecked = false;
            this.rbs_addToSelected.LineText = "添加到已选";
            this.rbs_addToSelected.LineTextColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rbs_addToSelected, "rbs_addToSelected");
            this.rbs_addToSelected.Name = "rbs_addToSelected";
            this.rbs_addToSelected.ToolTipButtonKey = 0;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlRightButtom
            // 
            this.pnlRightButtom.Controls.Add(this.pnlMain);
            this.pnlRightButtom.Controls.Add(this.pnlObjTree);
            resources.ApplyResources(this.pnlRightButtom, "pnlRightButtom");
            this.pnlRightButtom.Name = "pnlRightButtom";
            // 
            // pnlObjTree
            // 
            resources.ApplyResources(this.pnlObjTree, "pnlObjTree");
            this.pnlObjTree.Name = "pnlObjTree";
            // 
            // pnlMain
            // 
            resources.ApplyResources(this.pnlMain, "pnlMain");
            this.pnlMain.Name = "pnlMain";
            // 
            // ctrSearch
            // 
            this.ctrSearch.BackColor = System.Drawing.Color.Transparent;
            this.ctrSearch.Comment = null;
            resources.ApplyResources(this.ctrSearch, "ctrSearch");
            this.ctrSearch.MaxInputLength = 1024;
            this.ctrSearch.Name = "ctrSearch";
            this.ctrSearch.SearchText = "";
            // 
            // STReportTargetSelectDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.pnlRightButtom);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlRightTop);
            this.Controls.Add(this.pnlLeftButtom);
            this.Controls.Add(this.pnlLeftTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "STReportTargetSelectDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.pnlLeftTop.ResumeLayout(false);
            this.pnlLeftTop.PerformLayout();
            this.pnlRightTop.ResumeLayout(false);
            this.pnlRightButtom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
