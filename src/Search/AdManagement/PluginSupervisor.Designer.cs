namespace GarveRel.Search.AdManagement
{
    partial class PluginSupervisor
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlPlugin = new System.Windows.Forms.Panel();
            this.txtPluginPath = new System.Windows.Forms.TextBox();
            this.btnOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // pnlPlugin
            // 
            this.pnlPlugin.Location = new System.Drawing.Point(35, 75);
            this.pnlPlugin.Name = "pnlPlugin";
            this.pnlPlugin.Size = new System.Drawing.Size(552, 239);
            this.pnlPlugin.TabIndex = 0;
            // 
            // txtPluginPath
            // 
            this.txtPluginPath.Location = new System.Drawing.Point(35, 30);
            this.txtPluginPath.Name = "txtPluginPath";
            this.txtPluginPath.Size = new System.Drawing.Size(448, 21);
            this.txtPluginPath.TabIndex = 1;
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(502, 27);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(85, 23);
            this.btnOpen.TabIndex = 2;
            this.btnOpen.Text = "安装";
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // PluginSupervisor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(680, 369);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.txtPluginPath);
            this.Controls.Add(this.pnlPlugin);
            this.Name = "PluginSupervisor";
            this.Text = "PluginSupervisor";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Panel pnlPlugin;
        private System.Windows.Forms.TextBox txtPluginPath;
        private System.Windows.Forms.Button btnOpen;
    }
}
