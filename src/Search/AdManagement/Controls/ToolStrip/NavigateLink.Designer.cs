namespace GarveRel.Search.AdManagement.Controls.ToolStrip
{
    partial class NavigateLink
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
            this.linklbl1 = new System.Windows.Forms.LinkLabel();
            this.lblArrow = new System.Windows.Forms.Label();
            this.lblNavi1 = new System.Windows.Forms.Label();
            this.lblNavi2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linklbl1
            // 
            this.linklbl1.AutoSize = true;
            this.linklbl1.Location = new System.Drawing.Point(4, 4);
            this.linklbl1.Name = "linklbl1";
            this.linklbl1.Size = new System.Drawing.Size(101, 12);
            this.linklbl1.TabIndex = 0;
            this.linklbl1.TabStop = true;
            this.linklbl1.Text = "navigate level 1";
            // 
            // lblArrow
            // 
            this.lblArrow.AutoSize = true;
            this.lblArrow.Location = new System.Drawing.Point(114, 4);
            this.lblArrow.Name = "lblArrow";
            this.lblArrow.Size = new System.Drawing.Size(11, 12);
            this.lblArrow.TabIndex = 1;
            this.lblArrow.Text = ">";
            // 
            // lblNavi1
            // 
            this.lblNavi1.AutoSize = true;
            this.lblNavi1.Location = new System.Drawing.Point(4, 4);
            this.lblNavi1.Name = "lblNavi1";
            this.lblNavi1.Size = new System.Drawing.Size(53, 12);
            this.lblNavi1.TabIndex = 3;
            this.lblNavi1.Text = "lblNavi1";
            // 
            // lblNavi2
            // 
            this.lblNavi2.AutoSize = true;
            this.lblNavi2.Location = new System.Drawing.Point(130, 4);
            this.lblNavi2.Name = "lblNavi2";
            this.lblNavi2.Size = new System.Drawing.Size(53, 12);
            this.lblNavi2.TabIndex = 4;
            this.lblNavi2.Text = "lblNavi2";
            // 
            // NavigateLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblNavi2);
            this.Controls.Add(this.lblNavi1);
            this.Controls.Add(this.lblArrow);
            this.Controls.Add(this.linklbl1);
            this.Name = "NavigateLink";
            this.Size = new System.Drawing.Size(239, 20);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linklbl1;
        private System.Windows.Forms.Label lblArrow;
        private System.Windows.Forms.Label lblNavi1;
        private System.Windows.Forms.Label lblNavi2;
    }
}
