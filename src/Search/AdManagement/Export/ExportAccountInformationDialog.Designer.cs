namespace GarveRel.Search.AdManagement.Export
{
    partial class ExportAccountInformationDialog
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAccountInformationDialog));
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
            // ExportAccountInformationDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ExportAccountInformationDialog";
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
