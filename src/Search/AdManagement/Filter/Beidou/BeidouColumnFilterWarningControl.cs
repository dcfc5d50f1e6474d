namespace GarveRel.Search.AdManagement.Filter.Beidou
{
    using System.Windows.Forms;
    using GarveRel.Shared;

    /// <summary>
    /// The Beidou column-filter frame used only to show the warning that no more column filters
    /// can be added; it reads the resources of the Phoenix warning control. The button panel and
    /// title are hidden, leaving the two resource-driven labels.
    /// </summary>
    public class BeidouColumnFilterWarningControl : BeidouColunmnFilterControlBase
    {
        public BeidouColumnFilterWarningControl()
        {
            InitializeComponent();
            this.pnlButton.Visible = false;
            this.lblTitle.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released before the base control disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnFilterWarningControl));
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButton
            // 
            resources.ApplyResources(this.pnlButton, "pnlButton");
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ColumnFilterWarningControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "BeidouColumnFilterWarningControl";
            this.Controls.SetChildIndex(this.pnlButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
