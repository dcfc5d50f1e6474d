namespace GarveRel.Search.AdManagement.Controls {
    partial class ExportSEMObjectTreeView {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportSEMObjectTreeView));
            this.label1 = new System.Windows.Forms.Label();
            this.adObjectThreeStateTree = new GarveRel.Search.AdManagement.Controls.AdObjectThreeStateTree();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // adObjectThreeStateTree
            // 
            this.adObjectThreeStateTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.adObjectThreeStateTree, "adObjectThreeStateTree");
            this.adObjectThreeStateTree.LoadDeletedObject = true;
            this.adObjectThreeStateTree.Name = "adObjectThreeStateTree";
            // 
            // ExportSEMObjectTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.adObjectThreeStateTree);
            this.Controls.Add(this.label1);
            this.Name = "ExportSEMObjectTreeView";
            this.ResumeLayout(false);

        }

        #endregion

        protected AdObjectThreeStateTree adObjectThreeStateTree;
        protected System.Windows.Forms.Label label1;
    }
}
