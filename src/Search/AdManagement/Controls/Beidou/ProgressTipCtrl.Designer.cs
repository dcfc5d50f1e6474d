namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    partial class ProgressTipCtrl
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.progressBar = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.lblPercent = new System.Windows.Forms.Label();
            this.picBoxClose = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.picBoxStatus = new System.Windows.Forms.PictureBox();
            this.progressBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BarColor = System.Drawing.Color.FromArgb(0, 211, 40);
            this.progressBar.Controls.Add(this.lblPercent);
            this.progressBar.Location = new System.Drawing.Point(10, 26);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(181, 15);
            this.progressBar.TabIndex = 0;
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(78, 2);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(17, 12);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "0%";
            // 
            // picBoxClose
            // 
            this.picBoxClose.BackColor = System.Drawing.Color.Transparent;
            this.picBoxClose.Image = global::GarveRel.Search.AdManagement.Properties.Resources.progress_close;
            this.picBoxClose.Location = new System.Drawing.Point(181, 4);
            this.picBoxClose.Name = "picBoxClose";
            this.picBoxClose.Size = new System.Drawing.Size(10, 10);
            this.picBoxClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picBoxClose.TabIndex = 2;
            this.picBoxClose.TabStop = false;
            this.picBoxClose.MouseLeave += new System.EventHandler(this.picBoxClose_MouseLeave);
            this.picBoxClose.Click += new System.EventHandler(this.btnCancel_Click);
            this.picBoxClose.MouseEnter += new System.EventHandler(this.picBoxClose_MouseEnter);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.lblAccount);
            this.flowLayoutPanel1.Controls.Add(this.lblMsg);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(28, 5);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(150, 15);
            this.flowLayoutPanel1.TabIndex = 3;
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAccount.Location = new System.Drawing.Point(3, 0);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(77, 12);
            this.lblAccount.TabIndex = 4;
            this.lblAccount.Text = "012345678901";
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(86, 0);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(59, 12);
            this.lblMsg.TabIndex = 5;
            this.lblMsg.Text = "下载中...";
            // 
            // picBoxStatus
            // 
            this.picBoxStatus.BackColor = System.Drawing.Color.Transparent;
            this.picBoxStatus.Image = global::GarveRel.Search.AdManagement.Properties.Resources.progress_success;
            this.picBoxStatus.Location = new System.Drawing.Point(10, 4);
            this.picBoxStatus.Name = "picBoxStatus";
            this.picBoxStatus.Size = new System.Drawing.Size(16, 16);
            this.picBoxStatus.TabIndex = 4;
            this.picBoxStatus.TabStop = false;
            // 
            // ProgressTipCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picBoxStatus);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.picBoxClose);
            this.Controls.Add(this.progressBar);
            this.Name = "ProgressTipCtrl";
            this.Size = new System.Drawing.Size(207, 52);
            this.progressBar.ResumeLayout(false);
            this.progressBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxClose)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private GarveRel.Search.Presentation.Controls.SageProgressBar progressBar;
        private System.Windows.Forms.Label lblPercent;
        private System.Windows.Forms.PictureBox picBoxClose;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.PictureBox picBoxStatus;
    }
}
