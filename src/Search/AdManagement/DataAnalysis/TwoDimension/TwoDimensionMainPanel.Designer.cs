namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    partial class TwoDimensionMainPanel
    {
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.panelChart = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // panelChart
            // 
            this.panelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelChart.Location = new System.Drawing.Point(0, 0);
            this.panelChart.Name = "panelChart";
            this.panelChart.Size = new System.Drawing.Size(543, 268);
            this.panelChart.TabIndex = 1;
            // 
            // TwoDimensionMainPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelChart);
            this.Name = "TwoDimensionMainPanel";
            this.Size = new System.Drawing.Size(543, 268);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelChart;
    }
}
