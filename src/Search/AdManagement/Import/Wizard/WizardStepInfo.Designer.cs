namespace GarveRel.Search.AdManagement.Import.Wizard
{
    partial class WizardStepInfo
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WizardStepInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WizardStepInfo";
            this.Size = new System.Drawing.Size(450, 30);
            this.ResumeLayout(false);
        }
    }
}
