using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Beidou.Design
{
    partial class BatchAddTradeForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlAccountTree = new System.Windows.Forms.Panel();
            this.accountTreeWithSearchButton1 = new AccountTreeWithSearchButton();
            this.pnlTrade = new System.Windows.Forms.Panel();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.lblGroupCount = new System.Windows.Forms.Label();
            this.lblTradeCount = new System.Windows.Forms.Label();
            this.pnlAccountTree.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(19, 19);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(173, 12);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "请选择要添加到的推广组和行业";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Font = new System.Drawing.Font("宋体", 9F);
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(578, 524);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F);
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(664, 524);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnlAccountTree
            // 
            this.pnlAccountTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAccountTree.Controls.Add(this.accountTreeWithSearchButton1);
            this.pnlAccountTree.Location = new System.Drawing.Point(21, 51);
            this.pnlAccountTree.Name = "pnlAccountTree";
            this.pnlAccountTree.Size = new System.Drawing.Size(201, 417);
            this.pnlAccountTree.TabIndex = 5;
            // 
            // accountTreeWithSearchButton1
            // 
            this.accountTreeWithSearchButton1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accountTreeWithSearchButton1.Location = new System.Drawing.Point(0, 0);
            this.accountTreeWithSearchButton1.Margin = new System.Windows.Forms.Padding(0);
            this.accountTreeWithSearchButton1.Name = "accountTreeWithSearchButton1";
            this.accountTreeWithSearchButton1.Size = new System.Drawing.Size(199, 415);
            this.accountTreeWithSearchButton1.TabIndex = 2;
            // 
            // pnlTrade
            // 
            this.pnlTrade.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlTrade.Location = new System.Drawing.Point(234, 51);
            this.pnlTrade.Name = "pnlTrade";
            this.pnlTrade.Size = new System.Drawing.Size(504, 390);
            this.pnlTrade.TabIndex = 6;
            // 
            // chkReplace
            // 
            this.chkReplace.AutoSize = true;
            this.chkReplace.Location = new System.Drawing.Point(234, 450);
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.Size = new System.Drawing.Size(228, 16);
            this.chkReplace.TabIndex = 7;
            this.chkReplace.Text = "用这些行业替换目标推广组的现有行业";
            this.chkReplace.UseVisualStyleBackColor = true;
            // 
            // lblGroupCount
            // 
            this.lblGroupCount.AutoSize = true;
            this.lblGroupCount.Location = new System.Drawing.Point(21, 480);
            this.lblGroupCount.Name = "lblGroupCount";
            this.lblGroupCount.Size = new System.Drawing.Size(107, 12);
            this.lblGroupCount.TabIndex = 8;
            this.lblGroupCount.Text = "已选择：0个推广组";
            // 
            // lblTradeCount
            // 
            this.lblTradeCount.AutoSize = true;
            this.lblTradeCount.Location = new System.Drawing.Point(667, 453);
            this.lblTradeCount.Name = "lblTradeCount";
            this.lblTradeCount.Size = new System.Drawing.Size(71, 12);
            this.lblTradeCount.TabIndex = 9;
            this.lblTradeCount.Text = "0×0=0/5000";
            // 
            // BatchAddTradeForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(756, 572);
            this.Controls.Add(this.lblTradeCount);
            this.Controls.Add(this.lblGroupCount);
            this.Controls.Add(this.chkReplace);
            this.Controls.Add(this.pnlTrade);
            this.Controls.Add(this.pnlAccountTree);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BatchAddTradeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "批量添加行业";
            this.pnlAccountTree.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel pnlAccountTree;
        private AccountTreeWithSearchButton accountTreeWithSearchButton1;
        private System.Windows.Forms.Panel pnlTrade;
        private System.Windows.Forms.CheckBox chkReplace;
        private System.Windows.Forms.Label lblGroupCount;
        private System.Windows.Forms.Label lblTradeCount;
    }
}
