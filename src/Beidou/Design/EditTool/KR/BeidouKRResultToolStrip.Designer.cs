namespace GarveRel.Beidou.Design.EditTool.KR
{
    partial class BeidouKRResultToolStrip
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripKRResult = new System.Windows.Forms.ToolStrip();
            this.SuspendLayout();
            // 
            // toolStripKRResult
            // 
            this.toolStripKRResult.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStripKRResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripKRResult.Font = new System.Drawing.Font("Tahoma", 9F);
            this.toolStripKRResult.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripKRResult.Location = new System.Drawing.Point(0, 0);
            this.toolStripKRResult.Name = "toolStripKRResult";
            this.toolStripKRResult.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripKRResult.Size = new System.Drawing.Size(300, 30);
            this.toolStripKRResult.TabIndex = 0;
            // 
            // BeidouKRResultToolStrip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.toolStripKRResult);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BeidouKRResultToolStrip";
            this.Size = new System.Drawing.Size(300, 30);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStripKRResult;

    }
}
