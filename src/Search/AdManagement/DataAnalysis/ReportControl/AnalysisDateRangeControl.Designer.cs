namespace GarveRel.Search.AdManagement.DataAnalysis.ReportControl
{
    partial class AnalysisDateRangeControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.linkLabelYesterday = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelLast7Days = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.linkLabelOrigin = new GarveRel.Search.Presentation.EditorControl.RButtonIgnoredLinkLabel();
            this.SuspendLayout();
            // 
            // linkLabelYesterday
            // 
            this.linkLabelYesterday.AutoSize = true;
            this.linkLabelYesterday.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelYesterday.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelYesterday.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelYesterday.Location = new System.Drawing.Point(7, 8);
            this.linkLabelYesterday.Name = "linkLabelYesterday";
            this.linkLabelYesterday.Size = new System.Drawing.Size(29, 12);
            this.linkLabelYesterday.TabIndex = 0;
            this.linkLabelYesterday.TabStop = true;
            this.linkLabelYesterday.Text = "昨日";
            this.linkLabelYesterday.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelYesterday_LinkClicked);
            // 
            // linkLabelLast7Days
            // 
            this.linkLabelLast7Days.AutoSize = true;
            this.linkLabelLast7Days.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelLast7Days.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelLast7Days.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelLast7Days.Location = new System.Drawing.Point(7, 31);
            this.linkLabelLast7Days.Name = "linkLabelLast7Days";
            this.linkLabelLast7Days.Size = new System.Drawing.Size(47, 12);
            this.linkLabelLast7Days.TabIndex = 1;
            this.linkLabelLast7Days.TabStop = true;
            this.linkLabelLast7Days.Text = "最近7天";
            this.linkLabelLast7Days.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLast7Days_LinkClicked);
            // 
            // linkLabelOrigin
            // 
            this.linkLabelOrigin.AutoSize = true;
            this.linkLabelOrigin.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelOrigin.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.linkLabelOrigin.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelOrigin.Location = new System.Drawing.Point(7, 54);
            this.linkLabelOrigin.Name = "linkLabelOrigin";
            this.linkLabelOrigin.Size = new System.Drawing.Size(125, 12);
            this.linkLabelOrigin.TabIndex = 1;
            this.linkLabelOrigin.TabStop = true;
            this.linkLabelOrigin.Text = "2012-1-1 至 2012-2-2";
            this.linkLabelOrigin.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelOrigin_LinkClicked);
            // 
            // AnalysisDateRangeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.linkLabelOrigin);
            this.Controls.Add(this.linkLabelLast7Days);
            this.Controls.Add(this.linkLabelYesterday);
            this.Name = "AnalysisDateRangeControl";
            this.Size = new System.Drawing.Size(421, 79);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AnalysisDateRangeControl_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelYesterday;
        private Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelLast7Days;
        private Presentation.EditorControl.RButtonIgnoredLinkLabel linkLabelOrigin;
    }
}
