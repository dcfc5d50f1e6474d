namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    partial class TwoDimensionHeaderPanel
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
            if (disposing)
            {
                // 反注册事件
                UnregisterEvent();

                if (components != null)
                {
                    components.Dispose();
                }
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
            this.labelAnalysis = new System.Windows.Forms.Label();
            this.comboBoxIndicatorFirst = new System.Windows.Forms.ComboBox();
            this.comboBoxIndicatorSecond = new System.Windows.Forms.ComboBox();
            this.labelTo = new System.Windows.Forms.Label();
            this.comboBoxIndicatorPair = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelAnalysis
            // 
            this.labelAnalysis.AutoSize = true;
            this.labelAnalysis.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelAnalysis.Location = new System.Drawing.Point(21, 14);
            this.labelAnalysis.Name = "labelAnalysis";
            this.labelAnalysis.Size = new System.Drawing.Size(110, 16);
            this.labelAnalysis.TabIndex = 0;
            this.labelAnalysis.Text = "曝光效果分析";
            // 
            // comboBoxIndicatorFirst
            // 
            this.comboBoxIndicatorFirst.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndicatorFirst.FormattingEnabled = true;
            this.comboBoxIndicatorFirst.Location = new System.Drawing.Point(22, 41);
            this.comboBoxIndicatorFirst.Name = "comboBoxIndicatorFirst";
            this.comboBoxIndicatorFirst.Size = new System.Drawing.Size(140, 20);
            this.comboBoxIndicatorFirst.TabIndex = 1;
            // 
            // comboBoxIndicatorSecond
            // 
            this.comboBoxIndicatorSecond.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxIndicatorSecond.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndicatorSecond.FormattingEnabled = true;
            this.comboBoxIndicatorSecond.Location = new System.Drawing.Point(187, 41);
            this.comboBoxIndicatorSecond.Name = "comboBoxIndicatorSecond";
            this.comboBoxIndicatorSecond.Size = new System.Drawing.Size(140, 20);
            this.comboBoxIndicatorSecond.TabIndex = 2;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(170, 45);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(11, 12);
            this.labelTo.TabIndex = 3;
            this.labelTo.Text = "-";
            // 
            // comboBoxIndicatorPair
            // 
            this.comboBoxIndicatorPair.BackColor = System.Drawing.SystemColors.Window;
            this.comboBoxIndicatorPair.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxIndicatorPair.FormattingEnabled = true;
            this.comboBoxIndicatorPair.Location = new System.Drawing.Point(22, 41);
            this.comboBoxIndicatorPair.Name = "comboBoxIndicatorPair";
            this.comboBoxIndicatorPair.Size = new System.Drawing.Size(205, 20);
            this.comboBoxIndicatorPair.TabIndex = 4;
            // 
            // TwoDimensionHeaderPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.comboBoxIndicatorSecond);
            this.Controls.Add(this.comboBoxIndicatorFirst);
            this.Controls.Add(this.labelAnalysis);
            this.Controls.Add(this.comboBoxIndicatorPair);
            this.DoubleBuffered = true;
            this.Name = "TwoDimensionHeaderPanel";
            this.Size = new System.Drawing.Size(763, 67);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelAnalysis;
        private System.Windows.Forms.ComboBox comboBoxIndicatorFirst;
        private System.Windows.Forms.ComboBox comboBoxIndicatorSecond;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.ComboBox comboBoxIndicatorPair;
    }
}
