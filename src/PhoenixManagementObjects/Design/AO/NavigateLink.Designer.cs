namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class NavigateLink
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigateLink));
            this.lblPackage = new System.Windows.Forms.Label();
            this.lblFirstArrow = new System.Windows.Forms.Label();
            this.lblAccount = new System.Windows.Forms.Label();
            this.lblIdea = new System.Windows.Forms.Label();
            this.lblSecondArrow = new System.Windows.Forms.Label();
            this.accountPictureBox = new System.Windows.Forms.PictureBox();
            this.lblPackageLink = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.accountPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPackage
            // 
            this.lblPackage.AutoSize = true;
            this.lblPackage.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPackage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblPackage.Location = new System.Drawing.Point(101, 3);
            this.lblPackage.Name = "lblPackage";
            this.lblPackage.Size = new System.Drawing.Size(52, 14);
            this.lblPackage.TabIndex = 0;
            this.lblPackage.Text = "package";
            // 
            // lblFirstArrow
            // 
            this.lblFirstArrow.AutoSize = true;
            this.lblFirstArrow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFirstArrow.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblFirstArrow.Location = new System.Drawing.Point(79, 3);
            this.lblFirstArrow.Name = "lblFirstArrow";
            this.lblFirstArrow.Size = new System.Drawing.Size(16, 14);
            this.lblFirstArrow.TabIndex = 1;
            this.lblFirstArrow.Text = ">";
            // 
            // lblAccount
            // 
            this.lblAccount.AutoSize = true;
            this.lblAccount.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccount.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAccount.Location = new System.Drawing.Point(27, 3);
            this.lblAccount.Name = "lblAccount";
            this.lblAccount.Size = new System.Drawing.Size(47, 14);
            this.lblAccount.TabIndex = 3;
            this.lblAccount.Text = "lblNavi1";
            // 
            // lblIdea
            // 
            this.lblIdea.AutoSize = true;
            this.lblIdea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIdea.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblIdea.Location = new System.Drawing.Point(179, 3);
            this.lblIdea.Name = "lblIdea";
            this.lblIdea.Size = new System.Drawing.Size(47, 14);
            this.lblIdea.TabIndex = 4;
            this.lblIdea.Text = "lblNavi2";
            // 
            // lblSecondArrow
            // 
            this.lblSecondArrow.AutoSize = true;
            this.lblSecondArrow.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecondArrow.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.lblSecondArrow.Location = new System.Drawing.Point(157, 3);
            this.lblSecondArrow.Name = "lblSecondArrow";
            this.lblSecondArrow.Size = new System.Drawing.Size(16, 14);
            this.lblSecondArrow.TabIndex = 1;
            this.lblSecondArrow.Text = ">";
            // 
            // accountPictureBox
            // 
            this.accountPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("accountPictureBox.Image")));
            this.accountPictureBox.Location = new System.Drawing.Point(5, 1);
            this.accountPictureBox.Name = "accountPictureBox";
            this.accountPictureBox.Size = new System.Drawing.Size(16, 16);
            this.accountPictureBox.TabIndex = 6;
            this.accountPictureBox.TabStop = false;
            // 
            // lblPackageLink
            // 
            this.lblPackageLink.AutoSize = true;
            this.lblPackageLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblPackageLink.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lblPackageLink.ForeColor = System.Drawing.Color.Blue;
            this.lblPackageLink.Location = new System.Drawing.Point(260, 3);
            this.lblPackageLink.Name = "lblPackageLink";
            this.lblPackageLink.Size = new System.Drawing.Size(38, 14);
            this.lblPackageLink.TabIndex = 7;
            this.lblPackageLink.Text = "label1";
            this.lblPackageLink.MouseClick += new System.Windows.Forms.MouseEventHandler(this.PackageLinkLabel_Clicked);
            // 
            // NavigateLink
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblPackageLink);
            this.Controls.Add(this.accountPictureBox);
            this.Controls.Add(this.lblIdea);
            this.Controls.Add(this.lblAccount);
            this.Controls.Add(this.lblSecondArrow);
            this.Controls.Add(this.lblFirstArrow);
            this.Controls.Add(this.lblPackage);
            this.Name = "NavigateLink";
            this.Size = new System.Drawing.Size(355, 25);
            ((System.ComponentModel.ISupportInitialize)(this.accountPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblPackage;
        private System.Windows.Forms.Label lblFirstArrow;
        private System.Windows.Forms.Label lblAccount;
        private System.Windows.Forms.Label lblIdea;
        private System.Windows.Forms.Label lblSecondArrow;
        private System.Windows.Forms.PictureBox accountPictureBox;
        private System.Windows.Forms.Label lblPackageLink;
    }
}
