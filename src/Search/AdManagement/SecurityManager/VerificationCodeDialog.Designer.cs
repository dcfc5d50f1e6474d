namespace GarveRel.Search.AdManagement.SecurityManager
{
    partial class VerificationCodeDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerificationCodeDialog));
            this.IntroduceLabel = new System.Windows.Forms.Label();
            this.AuthCodeText = new System.Windows.Forms.TextBox();
            this.ErrorMessageLabel = new System.Windows.Forms.Label();
            this.AuthCodeImage = new System.Windows.Forms.PictureBox();
            this.ChangeLinkLabel = new System.Windows.Forms.LinkLabel();
            this.VerifyButton = new System.Windows.Forms.Button();
            this.CancleButton = new System.Windows.Forms.Button();
            this.loadingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.AuthCodeImage)).BeginInit();
            this.SuspendLayout();
            // 
            // IntroduceLabel
            // 
            resources.ApplyResources(this.IntroduceLabel, "IntroduceLabel");
            this.IntroduceLabel.Name = "IntroduceLabel";
            // 
            // AuthCodeText
            // 
            resources.ApplyResources(this.AuthCodeText, "AuthCodeText");
            this.AuthCodeText.Name = "AuthCodeText";
            this.AuthCodeText.TextChanged += new System.EventHandler(this.AuthCodeText_TextChanged);
            // 
            // ErrorMessageLabel
            // 
            this.ErrorMessageLabel.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.ErrorMessageLabel, "ErrorMessageLabel");
            this.ErrorMessageLabel.Name = "ErrorMessageLabel";
            // 
            // AuthCodeImage
            // 
            resources.ApplyResources(this.AuthCodeImage, "AuthCodeImage");
            this.AuthCodeImage.Name = "AuthCodeImage";
            this.AuthCodeImage.TabStop = false;
            // 
            // ChangeLinkLabel
            // 
            resources.ApplyResources(this.ChangeLinkLabel, "ChangeLinkLabel");
            this.ChangeLinkLabel.Name = "ChangeLinkLabel";
            this.ChangeLinkLabel.TabStop = true;
            this.ChangeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChangeLinkLabel_LinkClicked);
            // 
            // VerifyButton
            // 
            resources.ApplyResources(this.VerifyButton, "VerifyButton");
            this.VerifyButton.Name = "VerifyButton";
            this.VerifyButton.UseVisualStyleBackColor = true;
            this.VerifyButton.Click += new System.EventHandler(this.VerifyButton_Click);
            // 
            // CancleButton
            // 
            resources.ApplyResources(this.CancleButton, "CancleButton");
            this.CancleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancleButton.Name = "CancleButton";
            this.CancleButton.UseVisualStyleBackColor = true;
            // 
            // loadingLabel
            // 
            resources.ApplyResources(this.loadingLabel, "loadingLabel");
            this.loadingLabel.Name = "loadingLabel";
            // 
            // VerificationCodeDialog
            // 
            this.AcceptButton = this.VerifyButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.loadingLabel);
            this.Controls.Add(this.CancleButton);
            this.Controls.Add(this.VerifyButton);
            this.Controls.Add(this.ChangeLinkLabel);
            this.Controls.Add(this.AuthCodeImage);
            this.Controls.Add(this.ErrorMessageLabel);
            this.Controls.Add(this.AuthCodeText);
            this.Controls.Add(this.IntroduceLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VerificationCodeDialog";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.AuthCodeImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label IntroduceLabel;
        private System.Windows.Forms.TextBox AuthCodeText;
        private System.Windows.Forms.Label ErrorMessageLabel;
        private System.Windows.Forms.PictureBox AuthCodeImage;
        private System.Windows.Forms.LinkLabel ChangeLinkLabel;
        private System.Windows.Forms.Button VerifyButton;
        private System.Windows.Forms.Button CancleButton;
        private System.Windows.Forms.Label loadingLabel;
    }
}
