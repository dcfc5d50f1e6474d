namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    partial class DashBoardRank
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.sageToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Padding = new System.Windows.Forms.Padding(4);
            this.toolStripLabel1.Size = new System.Drawing.Size(67, 24);
            this.toolStripLabel1.Text = "整体排行";
            // 
            // sageToolStrip1
            // 
            this.sageToolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sageToolStrip1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1});
            this.sageToolStrip1.Location = new System.Drawing.Point(0, 0);
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.Size = new System.Drawing.Size(150, 30);
            this.sageToolStrip1.TabIndex = 1;
            this.sageToolStrip1.Text = "sageToolStrip1";
            // 
            // DashBoardRank
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.Controls.Add(this.sageToolStrip1);
            this.Name = "DashBoardRank";
            this.Size = new System.Drawing.Size(150, 30);
            this.Load += new System.EventHandler(this.Module2_Load);
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip1;
    }
}
