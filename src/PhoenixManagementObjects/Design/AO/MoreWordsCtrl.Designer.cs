namespace GarveRel.PhoenixManagementObjects.Design.AO {
    partial class MoreWordsCtrl {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.lblMoreWords = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblMoreWords
            // 
            this.lblMoreWords.AutoSize = true;
            this.lblMoreWords.BackColor = System.Drawing.Color.Transparent;
            this.lblMoreWords.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblMoreWords.ForeColor = System.Drawing.Color.Blue;
            this.lblMoreWords.Location = new System.Drawing.Point(76, 5);
            this.lblMoreWords.Name = "lblMoreWords";
            this.lblMoreWords.Size = new System.Drawing.Size(65, 12);
            this.lblMoreWords.TabIndex = 0;
            this.lblMoreWords.Text = "更多关键词";
            this.lblMoreWords.Click += new System.EventHandler(this.lblMoreWords_Click);
            // 
            // MoreWordsCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblMoreWords);
            this.Name = "MoreWordsCtrl";
            this.Size = new System.Drawing.Size(801, 22);
            this.SizeChanged += new System.EventHandler(this.MoreWordsCtrl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMoreWords;
    }
}
