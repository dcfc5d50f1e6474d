namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    partial class QueryInfo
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
            this.queryInfoText = new System.Windows.Forms.Label();
            this.queryInfoImg = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.queryInfoImg)).BeginInit();
            this.SuspendLayout();
            // 
            // queryInfoText
            // 
            this.queryInfoText.AutoSize = true;
            this.queryInfoText.Location = new System.Drawing.Point(50, 63);
            this.queryInfoText.Name = "queryInfoText";
            this.queryInfoText.Size = new System.Drawing.Size(41, 12);
            this.queryInfoText.TabIndex = 1;
            this.queryInfoText.Text = "label1";
            // 
            // queryInfoImg
            // 
            this.queryInfoImg.Image = global::GarveRel.PhoenixManagementObjects.Design.Properties.Resources.KR_Loading;
            this.queryInfoImg.Location = new System.Drawing.Point(32, 60);
            this.queryInfoImg.Name = "queryInfoImg";
            this.queryInfoImg.Size = new System.Drawing.Size(16, 16);
            this.queryInfoImg.TabIndex = 0;
            this.queryInfoImg.TabStop = false;
            // 
            // QueryInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.queryInfoText);
            this.Controls.Add(this.queryInfoImg);
            this.Name = "QueryInfo";
            ((System.ComponentModel.ISupportInitialize)(this.queryInfoImg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox queryInfoImg;
        private System.Windows.Forms.Label queryInfoText;
    }
}
