using GarveRel.PhoenixManagementObjects.Design.Properties;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class NavigateRefresh
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox refreshPictureBox;
        private System.Windows.Forms.Button refreshButton;
        private System.Windows.Forms.Label lblPrompt;

        private void InitializeComponent()
        {
            this.refreshPictureBox = new System.Windows.Forms.PictureBox();
            this.refreshButton = new System.Windows.Forms.Button();
            this.lblPrompt = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.refreshPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // refreshPictureBox
            // 
            this.refreshPictureBox.Location = new System.Drawing.Point(0, 0);
            this.refreshPictureBox.Name = "refreshPictureBox";
            this.refreshPictureBox.Size = new System.Drawing.Size(100, 26);
            this.refreshPictureBox.TabIndex = 0;
            this.refreshPictureBox.TabStop = false;
            // 
            // refreshButton
            // 
            this.refreshButton.Image = Resources._1319115604_refresh;
            this.refreshButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.refreshButton.Location = new System.Drawing.Point(207, 0);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(35, 29);
            this.refreshButton.TabIndex = 268;
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblPrompt.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPrompt.Location = new System.Drawing.Point(-2, 8);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Size = new System.Drawing.Size(203, 12);
            this.lblPrompt.TabIndex = 269;
            this.lblPrompt.Text = "21:12刷新成功，可于10分钟后再刷新";
            // 
            // NavigateRefresh
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.refreshButton);
            this.Controls.Add(this.refreshPictureBox);
            this.Name = "NavigateRefresh";
            this.Size = new System.Drawing.Size(264, 37);
            ((System.ComponentModel.ISupportInitialize)(this.refreshPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
