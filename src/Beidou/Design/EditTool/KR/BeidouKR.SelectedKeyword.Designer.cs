namespace GarveRel.Beidou.Design.EditTool.KR
{
    partial class BeidouKRSelectedKeyword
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
            this.paneTitle = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.paneSearch = new System.Windows.Forms.Panel();
            this.txtSearch = new GarveRel.Beidou.Design.TextboxWithImage();
            this.paneClearSearch = new System.Windows.Forms.Panel();
            this.pictureBoxDelete = new System.Windows.Forms.PictureBox();
            this.pictureBoxExport = new System.Windows.Forms.PictureBox();
            this.lblClear = new System.Windows.Forms.Label();
            this.paneSelectedKeyword = new System.Windows.Forms.Panel();
            this.selectedKeywordGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.paneSearchCount = new System.Windows.Forms.Panel();
            this.lblSearchCount = new System.Windows.Forms.Label();
            this.paneTitle.SuspendLayout();
            this.paneSearch.SuspendLayout();
            this.paneClearSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExport)).BeginInit();
            this.paneSelectedKeyword.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.selectedKeywordGridView)).BeginInit();
            this.paneSearchCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneTitle
            // 
            this.paneTitle.Controls.Add(this.lblTitle);
            this.paneTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneTitle.Location = new System.Drawing.Point(0, 0);
            this.paneTitle.Name = "paneTitle";
            this.paneTitle.Size = new System.Drawing.Size(145, 29);
            this.paneTitle.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(5, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(59, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "已选择(0)";
            // 
            // paneSearch
            // 
            this.paneSearch.BackColor = System.Drawing.Color.White;
            this.paneSearch.Controls.Add(this.txtSearch);
            this.paneSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneSearch.Location = new System.Drawing.Point(0, 29);
            this.paneSearch.Name = "paneSearch";
            this.paneSearch.Size = new System.Drawing.Size(145, 32);
            this.paneSearch.TabIndex = 1;
            // 
            // txtSearch
            // 
            this.txtSearch.BackColor = System.Drawing.Color.White;
            this.txtSearch.Location = new System.Drawing.Point(10, 6);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Padding = new System.Windows.Forms.Padding(1);
            this.txtSearch.Size = new System.Drawing.Size(126, 20);
            this.txtSearch.TabIndex = 0;
            // 
            // paneClearSearch
            // 
            this.paneClearSearch.Controls.Add(this.pictureBoxDelete);
            this.paneClearSearch.Controls.Add(this.pictureBoxExport);
            this.paneClearSearch.Controls.Add(this.lblClear);
            this.paneClearSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneClearSearch.Location = new System.Drawing.Point(0, 61);
            this.paneClearSearch.Name = "paneClearSearch";
            this.paneClearSearch.Size = new System.Drawing.Size(145, 25);
            this.paneClearSearch.TabIndex = 2;
            // 
            // pictureBoxDelete
            // 
            this.pictureBoxDelete.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxDelete.Location = new System.Drawing.Point(123, 5);
            this.pictureBoxDelete.Name = "pictureBoxDelete";
            this.pictureBoxDelete.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxDelete.TabIndex = 2;
            this.pictureBoxDelete.TabStop = false;
            // 
            // pictureBoxExport
            // 
            this.pictureBoxExport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxExport.Location = new System.Drawing.Point(102, 6);
            this.pictureBoxExport.Name = "pictureBoxExport";
            this.pictureBoxExport.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxExport.TabIndex = 1;
            this.pictureBoxExport.TabStop = false;
            // 
            // lblClear
            // 
            this.lblClear.AutoSize = true;
            this.lblClear.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblClear.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblClear.ForeColor = System.Drawing.Color.Blue;
            this.lblClear.Location = new System.Drawing.Point(5, 8);
            this.lblClear.Name = "lblClear";
            this.lblClear.Size = new System.Drawing.Size(53, 12);
            this.lblClear.TabIndex = 0;
            this.lblClear.Text = "清空搜索";
            this.lblClear.Visible = false;
            // 
            // paneSelectedKeyword
            // 
            this.paneSelectedKeyword.Controls.Add(this.selectedKeywordGridView);
            this.paneSelectedKeyword.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneSelectedKeyword.Location = new System.Drawing.Point(0, 111);
            this.paneSelectedKeyword.Name = "paneSelectedKeyword";
            this.paneSelectedKeyword.Size = new System.Drawing.Size(145, 326);
            this.paneSelectedKeyword.TabIndex = 4;
            // 
            // selectedKeywordGridView
            // 
            this.selectedKeywordGridView.AllowUserToAddRows = false;
            this.selectedKeywordGridView.AllowUserToDeleteRows = false;
            this.selectedKeywordGridView.AllowUserToOrderColumns = true;
            this.selectedKeywordGridView.AllowUserToResizeRows = false;
            this.selectedKeywordGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.selectedKeywordGridView.FirstSelectRowIndex = -1;
            this.selectedKeywordGridView.GroupRowFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.selectedKeywordGridView.Location = new System.Drawing.Point(0, 0);
            this.selectedKeywordGridView.Name = "selectedKeywordGridView";
            this.selectedKeywordGridView.OffSetWidth = false;
            this.selectedKeywordGridView.PreviousSelectedRow = null;
            this.selectedKeywordGridView.RowHeight = 22;
            this.selectedKeywordGridView.Size = new System.Drawing.Size(145, 326);
            this.selectedKeywordGridView.StyleName = "BeidouGridView";
            this.selectedKeywordGridView.TabIndex = 0;
            this.selectedKeywordGridView.VirtualMode = true;
            // 
            // paneSearchCount
            // 
            this.paneSearchCount.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(233)))), ((int)(((byte)(212)))));
            this.paneSearchCount.Controls.Add(this.lblSearchCount);
            this.paneSearchCount.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneSearchCount.Location = new System.Drawing.Point(0, 86);
            this.paneSearchCount.Name = "paneSearchCount";
            this.paneSearchCount.Size = new System.Drawing.Size(145, 25);
            this.paneSearchCount.TabIndex = 3;
            // 
            // lblSearchCount
            // 
            this.lblSearchCount.AutoSize = true;
            this.lblSearchCount.Location = new System.Drawing.Point(5, 7);
            this.lblSearchCount.Name = "lblSearchCount";
            this.lblSearchCount.Size = new System.Drawing.Size(59, 12);
            this.lblSearchCount.TabIndex = 0;
            this.lblSearchCount.Text = "已选择(0)";
            // 
            // BeidouKRSelectedKeyword
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.paneSelectedKeyword);
            this.Controls.Add(this.paneSearchCount);
            this.Controls.Add(this.paneClearSearch);
            this.Controls.Add(this.paneSearch);
            this.Controls.Add(this.paneTitle);
            this.Name = "BeidouKRSelectedKeyword";
            this.Size = new System.Drawing.Size(145, 437);
            this.paneTitle.ResumeLayout(false);
            this.paneTitle.PerformLayout();
            this.paneSearch.ResumeLayout(false);
            this.paneClearSearch.ResumeLayout(false);
            this.paneClearSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExport)).EndInit();
            this.paneSelectedKeyword.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.selectedKeywordGridView)).EndInit();
            this.paneSearchCount.ResumeLayout(false);
            this.paneSearchCount.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel paneTitle;
        private System.Windows.Forms.Panel paneSearch;
        private System.Windows.Forms.Panel paneClearSearch;
        private System.Windows.Forms.Panel paneSelectedKeyword;
        private GarveRel.Beidou.Design.TextboxWithImage txtSearch;
        private GarveRel.Search.Presentation.Controls.SageGridView selectedKeywordGridView;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblClear;
        private System.Windows.Forms.PictureBox pictureBoxExport;
        private System.Windows.Forms.PictureBox pictureBoxDelete;
        private System.Windows.Forms.Panel paneSearchCount;
        private System.Windows.Forms.Label lblSearchCount;


    }
}
