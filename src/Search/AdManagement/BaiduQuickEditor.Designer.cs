namespace GarveRel.Search.AdManagement
{
    partial class BaiduQuickEditor
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.NotifyIcon notifyIcon;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BaiduQuickEditor));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            resources.ApplyResources(this.notifyIcon, "notifyIcon");
            // 
            // BaiduQuickEditor
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "BaiduQuickEditor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BaiduQuickEditor_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BaiduQuickEditor_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
