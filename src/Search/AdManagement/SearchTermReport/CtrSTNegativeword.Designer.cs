namespace GarveRel.Search.AdManagement.SearchTermReport
{
    partial class CtrSTNegativeword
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrSTNegativeword));
            this.linkSet = new System.Windows.Forms.LinkLabel();
            this.paneText = new System.Windows.Forms.Panel();
            this.textKeyword = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.linkExport = new System.Windows.Forms.LinkLabel();
            this.paneOperator = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.paneTitle = new System.Windows.Forms.Panel();
            this.paneText.SuspendLayout();
            this.paneOperator.SuspendLayout();
            this.paneTitle.SuspendLayout();
            this.SuspendLayout();
            //
            // linkSet
            //
            resources.ApplyResources(this.linkSet, "linkSet");
            this.linkSet.DisabledLinkColor = System.Drawing.Color.FromArgb(133, 133, 133);
            this.linkSet.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkSet.Name = "linkSet";
            this.linkSet.TabStop = true;
            this.linkSet.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSet_LinkClicked);
            //
            // paneText
            //
            this.paneText.Controls.Add(this.textKeyword);
            resources.ApplyResources(this.paneText, "paneText");
            this.paneText.Name = "paneText";
            //
            // textKeyword
            //
            resources.ApplyResources(this.textKeyword, "textKeyword");
            this.textKeyword.Name = "textKeyword";
            this.textKeyword.TextChanged += new System.EventHandler(this.textKeyword_TextChanged);
            //
            // linkExport
            //
            resources.ApplyResources(this.linkExport, "linkExport");
            this.linkExport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkExport.Name = "linkExport";
            this.linkExport.TabStop = true;
            this.linkExport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkExport_LinkClicked);
            //
            // paneOperator
            //
            this.paneOperator.Controls.Add(this.linkExport);
            this.paneOperator.Controls.Add(this.linkSet);
            resources.ApplyResources(this.paneOperator, "paneOperator");
            this.paneOperator.Name = "paneOperator";
            //
            // lblTitle
            //
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            //
            // paneTitle
            //
            this.paneTitle.Controls.Add(this.lblTitle);
            resources.ApplyResources(this.paneTitle, "paneTitle");
            this.paneTitle.Name = "paneTitle";
            //
            // CtrSTNegativeword
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.paneText);
            this.Controls.Add(this.paneOperator);
            this.Controls.Add(this.paneTitle);
            this.Name = "CtrSTNegativeword";
            resources.ApplyResources(this, "$this");
            this.paneText.ResumeLayout(false);
            this.paneText.PerformLayout();
            this.paneOperator.ResumeLayout(false);
            this.paneOperator.PerformLayout();
            this.paneTitle.ResumeLayout(false);
            this.paneTitle.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.LinkLabel linkSet;
        private System.Windows.Forms.Panel paneText;
        private GarveRel.Search.Presentation.Controls.CustomTextBox textKeyword;
        private System.Windows.Forms.LinkLabel linkExport;
        private System.Windows.Forms.Panel paneOperator;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Panel paneTitle;
    }
}
