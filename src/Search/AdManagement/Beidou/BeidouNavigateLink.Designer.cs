namespace GarveRel.Search.AdManagement.Beidou
{
    partial class BeidouNavigateLink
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
            if (disposing)
            {
                UnsubscribeCultureChangedEvent();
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
            this.linklbl1 = new System.Windows.Forms.LinkLabel();
            this.lblCampaignArrow = new System.Windows.Forms.Label();
            this.lblNavi1 = new System.Windows.Forms.Label();
            this.lblNavi2 = new System.Windows.Forms.Label();
            this.lblAdgroupArrow = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // linklbl1
            // 
            this.linklbl1.AutoSize = true;
            this.linklbl1.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linklbl1.Location = new System.Drawing.Point(79, 3);
            this.linklbl1.Name = "linklbl1";
            this.linklbl1.Size = new System.Drawing.Size(101, 12);
            this.linklbl1.TabIndex = 0;
            this.linklbl1.TabStop = true;
            this.linklbl1.Text = "navigate level 1";
            // 
            // lblCampaignArrow
            // 
            this.lblCampaignArrow.AutoSize = true;
            this.lblCampaignArrow.Location = new System.Drawing.Point(3, 3);
            this.lblCampaignArrow.Name = "lblCampaignArrow";
            this.lblCampaignArrow.Size = new System.Drawing.Size(11, 12);
            this.lblCampaignArrow.TabIndex = 1;
            this.lblCampaignArrow.Text = ">";
            // 
            // lblNavi1
            // 
            this.lblNavi1.AutoSize = true;
            this.lblNavi1.Location = new System.Drawing.Point(20, 3);
            this.lblNavi1.Name = "lblNavi1";
            this.lblNavi1.Size = new System.Drawing.Size(53, 12);
            this.lblNavi1.TabIndex = 3;
            this.lblNavi1.Text = "lblNavi1";
            // 
            // lblNavi2
            // 
            this.lblNavi2.AutoSize = true;
            this.lblNavi2.Location = new System.Drawing.Point(204, 3);
            this.lblNavi2.Name = "lblNavi2";
            this.lblNavi2.Size = new System.Drawing.Size(53, 12);
            this.lblNavi2.TabIndex = 4;
            this.lblNavi2.Text = "lblNavi2";
            // 
            // lblAdgroupArrow
            // 
            this.lblAdgroupArrow.AutoSize = true;
            this.lblAdgroupArrow.Location = new System.Drawing.Point(186, 3);
            this.lblAdgroupArrow.Name = "lblAdgroupArrow";
            this.lblAdgroupArrow.Size = new System.Drawing.Size(11, 12);
            this.lblAdgroupArrow.TabIndex = 1;
            this.lblAdgroupArrow.Text = ">";
            // 
            // BeidouNavigateLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblNavi2);
            this.Controls.Add(this.lblNavi1);
            this.Controls.Add(this.lblAdgroupArrow);
            this.Controls.Add(this.lblCampaignArrow);
            this.Controls.Add(this.linklbl1);
            this.Name = "BeidouNavigateLink";
            this.Size = new System.Drawing.Size(284, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.LinkLabel linklbl1;
        private System.Windows.Forms.Label lblCampaignArrow;
        private System.Windows.Forms.Label lblNavi1;
        private System.Windows.Forms.Label lblNavi2;
        private System.Windows.Forms.Label lblAdgroupArrow;

    }
}
