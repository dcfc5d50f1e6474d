namespace GarveRel.Search.AdManagement.Setting
{
    partial class EditorCultureChangeOption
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditorCultureChangeOption));
            this.label1 = new System.Windows.Forms.Label();
            this.cComboBoxLanguages = new GarveRel.Search.Presentation.Controls.CComboBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cComboBoxLanguages
            // 
            this.cComboBoxLanguages.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cComboBoxLanguages.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cComboBoxLanguages.FormattingEnabled = true;
            resources.ApplyResources(this.cComboBoxLanguages, "cComboBoxLanguages");
            this.cComboBoxLanguages.Name = "cComboBoxLanguages";
            // 
            // EditorCultureChangeOption
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cComboBoxLanguages);
            this.Name = "EditorCultureChangeOption";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private GarveRel.Search.Presentation.Controls.CComboBox cComboBoxLanguages;
    }
}
