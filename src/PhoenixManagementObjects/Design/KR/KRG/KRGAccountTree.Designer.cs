namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    partial class KRGAccountTree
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
            // KRGAccountTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "KRGAccountTree";
            this.Size = new System.Drawing.Size(240, 402);
            this.ResumeLayout(false);
        }
    }
}
