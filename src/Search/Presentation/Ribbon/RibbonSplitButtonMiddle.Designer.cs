namespace GarveRel.Search.Presentation.Ribbon
{
    partial class RibbonSplitButtonMiddle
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DoubleBuffered = true;
            this.Name = "RibbonSplitButtonMiddle";
            this.Size = new System.Drawing.Size(120, 40);
            this.Load += new System.EventHandler(this.RibbonMenuButtonMiddle_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RibbonMenuButtonMiddle_Paint);
            this.ResumeLayout(false);
        }
    }
}
