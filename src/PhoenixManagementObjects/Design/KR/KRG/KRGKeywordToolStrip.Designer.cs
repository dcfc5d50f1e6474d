using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG
{
    partial class KRGKeywordToolStrip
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
            this.toolStripKRGResult = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.SuspendLayout();
            // 
            // toolStripKRGResult
            // 
            this.toolStripKRGResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripKRGResult.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripKRGResult.Location = new System.Drawing.Point(0, 0);
            this.toolStripKRGResult.Name = "toolStripKRGResult";
            this.toolStripKRGResult.Size = new System.Drawing.Size(618, 38);
            this.toolStripKRGResult.TabIndex = 1;
            // 
            // KRGKeywordToolStrip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderAnchor = GarveRel.Search.Presentation.Controls.EditorBorderAnchorStyles.Bottom;
            this.Controls.Add(this.toolStripKRGResult);
            this.Name = "KGRKeywordToolStrip";
            this.Size = new System.Drawing.Size(618, 38);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private GarveRel.Search.Presentation.Controls.SageToolStrip toolStripKRGResult;
    }
}
