namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    partial class KRGComboBox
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlParent = new System.Windows.Forms.Panel();
            this.cbAdgroup = new GarveRel.Search.Presentation.EditorControl.EditorDropdownList();
            this.cbCampaign = new GarveRel.Search.Presentation.EditorControl.EditorDropdownList();
            this.pnlParent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlParent
            // 
            this.pnlParent.Controls.Add(this.cbCampaign);
            this.pnlParent.Controls.Add(this.cbAdgroup);
            this.pnlParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlParent.Location = new System.Drawing.Point(0, 0);
            this.pnlParent.Name = "pnlParent";
            this.pnlParent.Size = new System.Drawing.Size(390, 66);
            this.pnlParent.TabIndex = 10;
            // 
            // cbAdgroup
            // 
            this.cbAdgroup.DisableItemIndexs = null;
            this.cbAdgroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAdgroup.FormattingEnabled = true;
            this.cbAdgroup.ItemFont = new System.Drawing.Font("宋体", 9F);
            this.cbAdgroup.Location = new System.Drawing.Point(204, 23);
            this.cbAdgroup.Name = "cbAdgroup";
            this.cbAdgroup.Size = new System.Drawing.Size(160, 22);
            this.cbAdgroup.TabIndex = 12;
            // 
            // cbCampaign
            // 
            this.cbCampaign.DisableItemIndexs = null;
            this.cbCampaign.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCampaign.FormattingEnabled = true;
            this.cbCampaign.ItemFont = new System.Drawing.Font("宋体", 9F);
            this.cbCampaign.Location = new System.Drawing.Point(17, 23);
            this.cbCampaign.Name = "cbCampaign";
            this.cbCampaign.Size = new System.Drawing.Size(160, 22);
            this.cbCampaign.TabIndex = 13;
            // 
            // KRGComboBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlParent);
            this.Name = "KRGComboBox";
            this.Size = new System.Drawing.Size(390, 66);
            this.pnlParent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlParent;
        private GarveRel.Search.Presentation.EditorControl.EditorDropdownList cbCampaign;
        private GarveRel.Search.Presentation.EditorControl.EditorDropdownList cbAdgroup;
    }
}
