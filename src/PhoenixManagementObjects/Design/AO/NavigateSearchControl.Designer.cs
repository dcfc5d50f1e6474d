using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class NavigateSearchControl
    {
        private System.ComponentModel.IContainer components;
        private CustomTextBox txtSearch;
        private SageButton btnQuery;

        private void InitializeComponent()
        {
            this.txtSearch = new CustomTextBox();
            this.btnQuery = new SageButton();
            this.SuspendLayout();
            // 
            // txtSearch
            // 
            this.txtSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSearch.Location = new System.Drawing.Point(4, 4);
            this.txtSearch.MaxLength = 100;
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(191, 14);
            this.txtSearch.TabIndex = 0;
            this.txtSearch.WordWrap = false;
            this.txtSearch.TextChanged += new System.EventHandler(this.searchText_TextChanged);
            this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchText_KeyDown);
            this.txtSearch.Leave += new System.EventHandler(this.searchText_Leave);
            this.txtSearch.Enter += new System.EventHandler(this.searchText_Enter);
            this.txtSearch.LostFocus += new System.EventHandler(this.searchText_LostFocus);
            // 
            // btnQuery
            // 
            this.btnQuery.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnQuery.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnQuery.Location = new System.Drawing.Point(199, 0);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(21, 20);
            this.btnQuery.StyleName = "QueryButton";
            this.btnQuery.TabIndex = 1;
            this.btnQuery.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // NavigateSearchControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtSearch);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "NavigateSearchControl";
            this.Size = new System.Drawing.Size(220, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
