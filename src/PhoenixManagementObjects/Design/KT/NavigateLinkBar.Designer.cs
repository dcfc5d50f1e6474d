namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    partial class NavigateLinkBar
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
            this.categoryNavLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // categoryNavLabel
            // 
            this.categoryNavLabel.AutoSize = true;
            this.categoryNavLabel.ForeColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.categoryNavLabel.Location = new System.Drawing.Point(5, 10);
            this.categoryNavLabel.Name = "categoryNavLabel";
            this.categoryNavLabel.Size = new System.Drawing.Size(0, 12);
            this.categoryNavLabel.TabIndex = 0;
            // 
            // NavigateLinkBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.categoryNavLabel);
            this.Name = "NavigateLinkBar";
            this.Size = new System.Drawing.Size(357, 40);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label categoryNavLabel;
    }
}
