namespace GarveRel.Search.AdManagement.Export
{
    partial class ExportAccountSummaryDialog
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportAccountSummaryDialog));
            this.panelControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            // 
            // ExportAccountSummaryDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "ExportAccountSummaryDialog";
            this.panelControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
