namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class AOFilterToolStrip
    {
        private System.ComponentModel.IContainer components = null;

        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip1;

        private void InitializeComponent()
        {
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // sageToolStrip1
            // 
            this.sageToolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sageToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.Size = new System.Drawing.Size(585, 35);
            this.sageToolStrip1.TabIndex = 0;
            this.sageToolStrip1.Text = "sageToolStrip1";
            // 
            // AOFilterToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sageToolStrip1);
            this.Name = "AOFilterToolStrip";
            this.Size = new System.Drawing.Size(585, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
