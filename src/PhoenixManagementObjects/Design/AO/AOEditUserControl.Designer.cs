namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class AOEditUserControl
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
            this.SuspendLayout();
            // 
            // AOEditUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AOEditUserControl";
            this.Size = new System.Drawing.Size(628, 439);
            this.ResumeLayout(false);
        }
    }
}
