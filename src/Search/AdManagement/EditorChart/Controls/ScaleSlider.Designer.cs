namespace GarveRel.Search.AdManagement.EditorChart.Controls
{
    partial class ScaleSlider
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (_movableBarBrush != null)
            {
                _movableBarBrush.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ScaleSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.DoubleBuffered = true;
            this.Name = "ScaleSlider";
            this.Size = new System.Drawing.Size(399, 60);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
