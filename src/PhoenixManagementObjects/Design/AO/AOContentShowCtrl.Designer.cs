namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class AOContentShowCtrl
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
            this.pnlAOFlashChart = new System.Windows.Forms.Panel();
            this.pnlAOSummary = new System.Windows.Forms.Panel();
            this.pnlSummaryHeader = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnlAOFlashChart
            // 
            this.pnlAOFlashChart.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAOFlashChart.Location = new System.Drawing.Point(1, 1);
            this.pnlAOFlashChart.Name = "pnlAOFlashChart";
            this.pnlAOFlashChart.Size = new System.Drawing.Size(598, 256);
            this.pnlAOFlashChart.TabIndex = 0;
            // 
            // pnlAOSummary
            // 
            this.pnlAOSummary.AutoScroll = true;
            this.pnlAOSummary.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAOSummary.Location = new System.Drawing.Point(1, 292);
            this.pnlAOSummary.Name = "pnlAOSummary";
            this.pnlAOSummary.Size = new System.Drawing.Size(598, 144);
            this.pnlAOSummary.TabIndex = 1;
            // 
            // pnlSummaryHeader
            // 
            this.pnlSummaryHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSummaryHeader.Location = new System.Drawing.Point(1, 257);
            this.pnlSummaryHeader.Name = "pnlSummaryHeader";
            this.pnlSummaryHeader.Size = new System.Drawing.Size(598, 35);
            this.pnlSummaryHeader.TabIndex = 2;
            // 
            // AOContentShowCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlAOSummary);
            this.Controls.Add(this.pnlSummaryHeader);
            this.Controls.Add(this.pnlAOFlashChart);
            this.Name = "AOContentShowCtrl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(600, 437);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnlAOFlashChart;
        private System.Windows.Forms.Panel pnlAOSummary;
        private System.Windows.Forms.Panel pnlSummaryHeader;
    }
}
