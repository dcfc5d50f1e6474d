namespace GarveRel.Search.Presentation.Ribbon {
    public partial class RibbonBarShrinkButton {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.labelShrink = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelShrink
            // 
            this.labelShrink.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(181)))), ((int)(((byte)(180)))), ((int)(((byte)(185)))));
            this.labelShrink.Dock = System.Windows.Forms.DockStyle.Right;
            this.labelShrink.Location = new System.Drawing.Point(5, 0);
            this.labelShrink.Margin = new System.Windows.Forms.Padding(0);
            this.labelShrink.Name = "labelShrink";
            this.labelShrink.Size = new System.Drawing.Size(20, 15);
            this.labelShrink.TabIndex = 0;
            this.labelShrink.MouseLeave += new System.EventHandler(this.labelShrink_MouseLeave);
            this.labelShrink.Paint += new System.Windows.Forms.PaintEventHandler(this.labelShrink_Paint);
            this.labelShrink.MouseClick += new System.Windows.Forms.MouseEventHandler(this.labelShrink_MouseClick);
            this.labelShrink.MouseEnter += new System.EventHandler(this.labelShrink_MouseEnter);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelShrink);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 87);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(25, 15);
            this.panel1.TabIndex = 1;
            // 
            // RibbonBarShrinkButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Name = "RibbonBarShrinkButton";
            this.Size = new System.Drawing.Size(25, 102);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelShrink;
        private System.Windows.Forms.Panel panel1;
    }
}
