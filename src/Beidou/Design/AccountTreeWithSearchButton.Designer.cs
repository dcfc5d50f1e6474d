namespace GarveRel.Beidou.Design
{
    partial class AccountTreeWithSearchButton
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
            this.components = new System.ComponentModel.Container();
            this.paneSearch = new System.Windows.Forms.Panel();
            this.txtSearch = new GarveRel.Beidou.Design.TextboxWithImage();
            this.paneTree = new System.Windows.Forms.Panel();
            this.lblNoResult = new System.Windows.Forms.Label();
            this.accountTree = new GarveRel.Search.Presentation.Controls.ThreeStateTreeView();
            this.paneSearch.SuspendLayout();
            this.paneTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneSearch
            // 
            this.paneSearch.BackColor = System.Drawing.Color.White;
            this.paneSearch.Controls.Add(this.txtSearch);
            this.paneSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneSearch.Location = new System.Drawing.Point(0, 0);
            this.paneSearch.Name = "paneSearch";
            this.paneSearch.Size = new System.Drawing.Size(200, 40);
            this.paneSearch.TabIndex = 0;
            this.paneSearch.Paint += new System.Windows.Forms.PaintEventHandler(this.paneSearch_Paint);
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.Location = new System.Drawing.Point(10, 10);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.Size = new System.Drawing.Size(180, 20);
            this.txtSearch.TabIndex = 0;
            // 
            // paneTree
            // 
            this.paneTree.Controls.Add(this.lblNoResult);
            this.paneTree.Controls.Add(this.accountTree);
            this.paneTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paneTree.Location = new System.Drawing.Point(0, 40);
            this.paneTree.Name = "paneTree";
            this.paneTree.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.paneTree.Size = new System.Drawing.Size(200, 171);
            this.paneTree.TabIndex = 1;
            // 
            // lblNoResult
            // 
            this.lblNoResult.BackColor = System.Drawing.Color.White;
            this.lblNoResult.Location = new System.Drawing.Point(45, 67);
            this.lblNoResult.Name = "lblNoResult";
            this.lblNoResult.Size = new System.Drawing.Size(106, 34);
            this.lblNoResult.TabIndex = 1;
            this.lblNoResult.Text = "推广组行为未设置关注指定关键词";
            this.lblNoResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNoResult.Visible = false;
            // 
            // accountTree
            // 
            this.accountTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.accountTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountTree.Location = new System.Drawing.Point(0, 1);
            this.accountTree.Name = "accountTree";
            this.accountTree.ReadOnly = false;
            this.accountTree.Size = new System.Drawing.Size(200, 170);
            this.accountTree.TabIndex = 0;
            // 
            // AccountTreeWithSearchButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paneTree);
            this.Controls.Add(this.paneSearch);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AccountTreeWithSearchButton";
            this.Size = new System.Drawing.Size(200, 211);
            this.paneSearch.ResumeLayout(false);
            this.paneTree.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel paneSearch;
        private System.Windows.Forms.Panel paneTree;
        private TextboxWithImage txtSearch;
        private GarveRel.Search.Presentation.Controls.ThreeStateTreeView accountTree;
        private System.Windows.Forms.Label lblNoResult;
    }
}
