namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    partial class ToolStripQuickSearchControl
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
            this.txtSearch = new GarveRel.Search.Presentation.Controls.CustomTextBox();
            this.btnQuery = new GarveRel.Search.Presentation.Controls.SageButton();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                        | System.Windows.Forms.AnchorStyles.Left) 
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BackColor = System.Drawing.SystemColors.Window;
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearch.Location = new System.Drawing.Point(2, 3);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(0);
            this.txtSearch.MaximumSize = new System.Drawing.Size(156, 14);
            this.txtSearch.MaxLength = 100;
            this.txtSearch.MinimumSize = new System.Drawing.Size(156, 14);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(156, 14);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.WordWrap = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.searchText_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
            this.txtSearch.Leave += new System.EventHandler(this.searchText_Leave);
            this.txtSearch.Enter += new System.EventHandler(this.searchText_Enter);
            this.txtSearch.LostFocus += new System.EventHandler(this.searchText_LostFocus);
            this.txtSearch.GotFocus += new System.EventHandler(this.txtSearch_GotFocus);
            // 
            // btnQuery
            // 
            this.btnQuery.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnQuery.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnQuery.Location = new System.Drawing.Point(159, 0);
            this.btnQuery.Margin = new System.Windows.Forms.Padding(0);
            this.btnQuery.MaximumSize = new System.Drawing.Size(21, 20);
            this.btnQuery.MinimumSize = new System.Drawing.Size(21, 20);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(21, 20);
            this.btnQuery.StyleName = "QueryButton";
            this.btnQuery.TabIndex = 1;
            this.btnQuery.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.MouseLeave += new System.EventHandler(this.btnQuery_MouseLeave);
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            this.btnQuery.MouseHover += new System.EventHandler(this.btnQuery_MouseHover);
            // 
            // ToolStripQuickSearchControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtSearch);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(180, 20);
            this.MinimumSize = new System.Drawing.Size(180, 20);
            this.Name = "ToolStripQuickSearchControl";
            this.Size = new System.Drawing.Size(180, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarveRel.Search.Presentation.Controls.CustomTextBox txtSearch;
        private Search.Presentation.Controls.SageButton btnQuery;
    }
}
