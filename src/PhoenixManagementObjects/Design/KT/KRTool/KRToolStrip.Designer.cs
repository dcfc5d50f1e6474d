namespace GarveRel.PhoenixManagementObjects.Design.KT.KRTool
{
    partial class KRToolStrip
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
            this.krResultToolStrip = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // krResultToolStrip
            // 
            this.krResultToolStrip.AutoSize = false;
            this.krResultToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.krResultToolStrip.Location = new System.Drawing.Point(0, 0);
            this.krResultToolStrip.Name = "krResultToolStrip";
            this.krResultToolStrip.Padding = new System.Windows.Forms.Padding(0);
            this.krResultToolStrip.Size = new System.Drawing.Size(200, 27);
            this.krResultToolStrip.TabIndex = 0;
            this.krResultToolStrip.Text = "sageToolStrip1";
            // 
            // KRToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.krResultToolStrip);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "KRToolStrip";
            this.Size = new System.Drawing.Size(200, 27);
            this.ResumeLayout(false);
        }

        #endregion

        private GarveRel.Search.Presentation.Controls.SageToolStrip krResultToolStrip;
    }
}
