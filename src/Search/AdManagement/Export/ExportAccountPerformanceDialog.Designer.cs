namespace GarveRel.Search.AdManagement.Export
{
    partial class ExportAccountPerformanceDialog
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAccountPerformanceDialog));
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // panelTreeView
            // 
            resources.ApplyResources(this.panelTreeView, "panelTreeView");
            // 
            // panelControl
            // 
            resources.ApplyResources(this.panelControl, "panelControl");
            // 
            // ExportAccountPerformanceDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ExportAccountPerformanceDialog";
            this.SaveFileDialogTilte = "保存账户信息";
            this.SaveFileFilter = "CSV文件(可通过Excel打开)(*.csv)|*.csv|Txt文件(以Tab键分隔)(*.txt)|*.txt";
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
