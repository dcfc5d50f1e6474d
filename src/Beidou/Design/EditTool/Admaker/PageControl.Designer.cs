namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    partial class PageControl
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
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.linkThirdPage = new System.Windows.Forms.LinkLabel();
            this.linkSecondPage = new System.Windows.Forms.LinkLabel();
            this.linkFirstPage = new System.Windows.Forms.LinkLabel();
            this.lkbNextPage = new System.Windows.Forms.LinkLabel();
            this.lkbLastPage = new System.Windows.Forms.LinkLabel();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContainer
            // 
            this.pnlContainer.AccessibleDescription = "pnlContainer";
            this.pnlContainer.AccessibleName = "pnlContainer";
            this.pnlContainer.BackColor = System.Drawing.Color.White;
            this.pnlContainer.Controls.Add(this.linkThirdPage);
            this.pnlContainer.Controls.Add(this.linkSecondPage);
            this.pnlContainer.Controls.Add(this.linkFirstPage);
            this.pnlContainer.Controls.Add(this.lkbNextPage);
            this.pnlContainer.Controls.Add(this.lkbLastPage);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(1, 1);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Size = new System.Drawing.Size(189, 24);
            this.pnlContainer.TabIndex = 0;
            // 
            // linkThirdPage
            // 
            this.linkThirdPage.AccessibleDescription = "linkThirdPage";
            this.linkThirdPage.AccessibleName = "linkThirdPage";
            this.linkThirdPage.AutoSize = true;
            this.linkThirdPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkThirdPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkThirdPage.Location = new System.Drawing.Point(111, 6);
            this.linkThirdPage.Name = "linkThirdPage";
            this.linkThirdPage.Size = new System.Drawing.Size(11, 12);
            this.linkThirdPage.TabIndex = 4;
            this.linkThirdPage.TabStop = true;
            this.linkThirdPage.Text = "3";
            this.linkThirdPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkThirdPage_LinkClicked);
            // 
            // linkSecondPage
            // 
            this.linkSecondPage.AccessibleDescription = "linkSecondPage";
            this.linkSecondPage.AccessibleName = "linkSecondPage";
            this.linkSecondPage.AutoSize = true;
            this.linkSecondPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkSecondPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkSecondPage.Location = new System.Drawing.Point(90, 6);
            this.linkSecondPage.Name = "linkSecondPage";
            this.linkSecondPage.Size = new System.Drawing.Size(11, 12);
            this.linkSecondPage.TabIndex = 3;
            this.linkSecondPage.TabStop = true;
            this.linkSecondPage.Text = "2";
            this.linkSecondPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSecondPage_LinkClicked);
            // 
            // linkFirstPage
            // 
            this.linkFirstPage.AccessibleDescription = "linkFirstPage";
            this.linkFirstPage.AccessibleName = "linkFirstPage";
            this.linkFirstPage.AutoSize = true;
            this.linkFirstPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkFirstPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkFirstPage.Location = new System.Drawing.Point(69, 6);
            this.linkFirstPage.Name = "linkFirstPage";
            this.linkFirstPage.Size = new System.Drawing.Size(11, 12);
            this.linkFirstPage.TabIndex = 2;
            this.linkFirstPage.TabStop = true;
            this.linkFirstPage.Text = "1";
            this.linkFirstPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFirstPage_LinkClicked);
            // 
            // lkbNextPage
            // 
            this.lkbNextPage.AccessibleDescription = "lkbNextPage";
            this.lkbNextPage.AccessibleName = "lkbNextPage";
            this.lkbNextPage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lkbNextPage.AutoSize = true;
            this.lkbNextPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lkbNextPage.Location = new System.Drawing.Point(133, 6);
            this.lkbNextPage.Name = "lkbNextPage";
            this.lkbNextPage.Size = new System.Drawing.Size(53, 12);
            this.lkbNextPage.TabIndex = 1;
            this.lkbNextPage.TabStop = true;
            this.lkbNextPage.Text = "下一页 >";
            this.lkbNextPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbNextPage_LinkClicked);
            // 
            // lkbLastPage
            // 
            this.lkbLastPage.AccessibleDescription = "lkbLastPage";
            this.lkbLastPage.AccessibleName = "lkbLastPage";
            this.lkbLastPage.AutoSize = true;
            this.lkbLastPage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lkbLastPage.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.lkbLastPage.Location = new System.Drawing.Point(4, 6);
            this.lkbLastPage.Name = "lkbLastPage";
            this.lkbLastPage.Size = new System.Drawing.Size(53, 12);
            this.lkbLastPage.TabIndex = 0;
            this.lkbLastPage.TabStop = true;
            this.lkbLastPage.Text = "< 上一页";
            this.lkbLastPage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbLastPage_LinkClicked);
            // 
            // PageControl
            // 
            this.AccessibleDescription = "PageControl";
            this.AccessibleName = "PageControl";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContainer);
            this.Name = "PageControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(191, 26);
            this.pnlContainer.ResumeLayout(false);
            this.pnlContainer.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlContainer;
        private System.Windows.Forms.LinkLabel lkbNextPage;
        private System.Windows.Forms.LinkLabel lkbLastPage;
        private System.Windows.Forms.LinkLabel linkFirstPage;
        private System.Windows.Forms.LinkLabel linkThirdPage;
        private System.Windows.Forms.LinkLabel linkSecondPage;
    }
}
