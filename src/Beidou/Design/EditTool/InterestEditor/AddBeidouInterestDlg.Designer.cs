namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    partial class AddBeidouInterestDlg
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

        private void InitializeComponent()
        {
            this.pnlChooseTarget = new System.Windows.Forms.Panel();
            this.cbxAdgroup = new System.Windows.Forms.ComboBox();
            this.cbxCampaign = new System.Windows.Forms.ComboBox();
            this.lblTarget = new System.Windows.Forms.Label();
            this.pnlChooseIntrst = new System.Windows.Forms.Panel();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnOk = new GarveRel.Search.Presentation.Controls.SageButton();
            this.pnlChooseTarget.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlChooseTarget
            // 
            this.pnlChooseTarget.Controls.Add(this.cbxAdgroup);
            this.pnlChooseTarget.Controls.Add(this.cbxCampaign);
            this.pnlChooseTarget.Controls.Add(this.lblTarget);
            this.pnlChooseTarget.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChooseTarget.Location = new System.Drawing.Point(0, 0);
            this.pnlChooseTarget.Name = "pnlChooseTarget";
            this.pnlChooseTarget.Size = new System.Drawing.Size(466, 48);
            this.pnlChooseTarget.TabIndex = 0;
            // 
            // cbxAdgroup
            // 
            this.cbxAdgroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxAdgroup.FormattingEnabled = true;
            this.cbxAdgroup.Location = new System.Drawing.Point(255, 17);
            this.cbxAdgroup.Name = "cbxAdgroup";
            this.cbxAdgroup.Size = new System.Drawing.Size(134, 20);
            this.cbxAdgroup.TabIndex = 1;
            // 
            // cbxCampaign
            // 
            this.cbxCampaign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCampaign.FormattingEnabled = true;
            this.cbxCampaign.Location = new System.Drawing.Point(92, 17);
            this.cbxCampaign.Name = "cbxCampaign";
            this.cbxCampaign.Size = new System.Drawing.Size(137, 20);
            this.cbxCampaign.TabIndex = 1;
            // 
            // lblTarget
            // 
            this.lblTarget.AutoSize = true;
            this.lblTarget.Location = new System.Drawing.Point(7, 20);
            this.lblTarget.Name = "lblTarget";
            this.lblTarget.Size = new System.Drawing.Size(89, 12);
            this.lblTarget.TabIndex = 0;
            this.lblTarget.Text = "请选择推广组：";
            // 
            // pnlChooseIntrst
            // 
            this.pnlChooseIntrst.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChooseIntrst.Location = new System.Drawing.Point(0, 48);
            this.pnlChooseIntrst.Name = "pnlChooseIntrst";
            this.pnlChooseIntrst.Padding = new System.Windows.Forms.Padding(5, 10, 5, 0);
            this.pnlChooseIntrst.Size = new System.Drawing.Size(466, 373);
            this.pnlChooseIntrst.TabIndex = 1;
            // 
            // pnlBtns
            // 
            this.pnlBtns.Controls.Add(this.btnCancel);
            this.pnlBtns.Controls.Add(this.btnOk);
            this.pnlBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBtns.Location = new System.Drawing.Point(0, 421);
            this.pnlBtns.Name = "pnlBtns";
            this.pnlBtns.Size = new System.Drawing.Size(466, 39);
            this.pnlBtns.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnCancel.Location = new System.Drawing.Point(394, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ExtraTextSize = new System.Drawing.Size(4, 0);
            this.btnOk.Location = new System.Drawing.Point(324, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(64, 25);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定";
            this.btnOk.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // AddBeidouInterestDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 460);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.pnlChooseIntrst);
            this.Controls.Add(this.pnlChooseTarget);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddBeidouInterestDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加兴趣";
            this.Load += new System.EventHandler(this.AddBeidouInterestDlg_Load);
            this.Shown += new System.EventHandler(this.AddBeidouInterestDlg_Shown);
            this.pnlChooseTarget.ResumeLayout(false);
            this.pnlChooseTarget.PerformLayout();
            this.pnlBtns.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlChooseTarget;
        private System.Windows.Forms.Panel pnlChooseIntrst;
        private System.Windows.Forms.Panel pnlBtns;
        private GarveRel.Search.Presentation.Controls.SageButton btnOk;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private System.Windows.Forms.ComboBox cbxAdgroup;
        private System.Windows.Forms.ComboBox cbxCampaign;
        private System.Windows.Forms.Label lblTarget;
    }
}
