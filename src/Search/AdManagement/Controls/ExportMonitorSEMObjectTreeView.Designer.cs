namespace GarveRel.Search.AdManagement.Controls
{
    partial class ExportMonitorSEMObjectTreeView
    {
        private System.ComponentModel.IContainer components = null;

        protected MonitorAdObjectThreeStateTree monitorAdObjectThreeStateTree;
        protected System.Windows.Forms.Label label1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportMonitorSEMObjectTreeView));
            this.label1 = new System.Windows.Forms.Label();
            this.monitorAdObjectThreeStateTree = new MonitorAdObjectThreeStateTree();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // monitorAdObjectThreeStateTree
            // 
            this.monitorAdObjectThreeStateTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.monitorAdObjectThreeStateTree, "monitorAdObjectThreeStateTree");
            this.monitorAdObjectThreeStateTree.LoadDeletedObject = true;
            this.monitorAdObjectThreeStateTree.Name = "monitorAdObjectThreeStateTree";
            // 
            // ExportMonitorSEMObjectTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.monitorAdObjectThreeStateTree);
            this.Controls.Add(this.label1);
            this.Name = "ExportMonitorSEMObjectTreeView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
