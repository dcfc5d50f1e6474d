 namespace GarveRel.Search.AdManagement.Controls
{
     partial class QuickSearchControl
     {
         /// <summary>
         /// 必需的设计器变量。
         /// </summary>
         private System.ComponentModel.IContainer components = null;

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
             // QuickSearchControl
             // 
             this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
             this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
             this.Controls.Add(this.btnQuery);
             this.Controls.Add(this.txtSearch);
             this.ForeColor = System.Drawing.Color.Transparent;
             this.Margin = new System.Windows.Forms.Padding(0);
             this.Name = "QuickSearchControl";
             this.Size = new System.Drawing.Size(220, 20);
             this.ResumeLayout(false);
             this.PerformLayout();

         }

         #endregion

         private GarveRel.Search.Presentation.Controls.CustomTextBox txtSearch;
         private GarveRel.Search.Presentation.Controls.SageButton btnQuery;

     }
 }
