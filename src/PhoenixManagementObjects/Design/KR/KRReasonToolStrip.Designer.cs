namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    partial class KRReasonToolStrip
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.reasonLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // reasonLabel
            // 
            this.reasonLabel.AutoSize = true;
            this.reasonLabel.ForeColor = System.Drawing.Color.Gray;
            this.reasonLabel.Location = new System.Drawing.Point(21, 12);
            this.reasonLabel.Name = "reasonLabel";
            this.reasonLabel.Size = new System.Drawing.Size(65, 12);
            this.reasonLabel.TabIndex = 0;
            this.reasonLabel.Text = "展现理由：";
            this.reasonLabel.SizeChanged += new System.EventHandler(this.ReasonLabel_SizeChanged);
            // 
            // KRReasonToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.reasonLabel);
            this.Name = "KRReasonToolStrip";
            this.Size = new System.Drawing.Size(680, 40);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label reasonLabel;
    }
}
