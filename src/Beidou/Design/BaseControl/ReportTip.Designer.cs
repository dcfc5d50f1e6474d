namespace GarveRel.Beidou.Design.BaseControl
{
    partial class ReportTip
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
            this.lblFirst = new System.Windows.Forms.Label();
            this.linkLabelViewReport = new System.Windows.Forms.LinkLabel();
            this.lblSecond = new System.Windows.Forms.Label();
            this.linkLabelNeverTip = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblFirst
            // 
            this.lblFirst.AutoSize = true;
            this.lblFirst.Location = new System.Drawing.Point(33, 13);
            this.lblFirst.Name = "lblFirst";
            this.lblFirst.Size = new System.Drawing.Size(53, 12);
            this.lblFirst.TabIndex = 0;
            this.lblFirst.Text = "请单击 \"";
            // 
            // linkLabelViewReport
            // 
            this.linkLabelViewReport.AutoSize = true;
            this.linkLabelViewReport.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelViewReport.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelViewReport.Location = new System.Drawing.Point(83, 13);
            this.linkLabelViewReport.Name = "linkLabelViewReport";
            this.linkLabelViewReport.Size = new System.Drawing.Size(77, 12);
            this.linkLabelViewReport.TabIndex = 1;
            this.linkLabelViewReport.TabStop = true;
            this.linkLabelViewReport.Text = "查看当前报告";
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(157, 13);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(77, 12);
            this.lblSecond.TabIndex = 2;
            this.lblSecond.Text = "\" 进行查看。";
            // 
            // linkLabelNeverTip
            // 
            this.linkLabelNeverTip.AutoSize = true;
            this.linkLabelNeverTip.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelNeverTip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelNeverTip.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelNeverTip.Location = new System.Drawing.Point(251, 13);
            this.linkLabelNeverTip.Name = "linkLabelNeverTip";
            this.linkLabelNeverTip.Size = new System.Drawing.Size(53, 12);
            this.linkLabelNeverTip.TabIndex = 3;
            this.linkLabelNeverTip.TabStop = true;
            this.linkLabelNeverTip.Text = "不再提示";
            // 
            // ReportTip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(243, 243, 243);
            this.Controls.Add(this.linkLabelNeverTip);
            this.Controls.Add(this.linkLabelViewReport);
            this.Controls.Add(this.lblFirst);
            this.Controls.Add(this.lblSecond);
            this.Name = "ReportTip";
            this.Size = new System.Drawing.Size(317, 26);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFirst;
        private System.Windows.Forms.LinkLabel linkLabelViewReport;
        private System.Windows.Forms.Label lblSecond;
        private System.Windows.Forms.LinkLabel linkLabelNeverTip;
    }
}
