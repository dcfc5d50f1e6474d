namespace GarveRel.PhoenixManagementObjects.Design.KT.Category
{
	partial class CategoryLibCtrl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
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
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CategoryLibCtrl));
		    this.CatLibTitleBar = new System.Windows.Forms.Panel();
		    this.titleLable = new System.Windows.Forms.Label();
		    this.panelCategoryMngBar = new System.Windows.Forms.Panel();
		    this.panelCategoryTree = new System.Windows.Forms.Panel();
		    this.CatLibTitleBar.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // CatLibTitleBar
		    // 
		    this.CatLibTitleBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
		    this.CatLibTitleBar.Controls.Add(this.titleLable);
		    resources.ApplyResources(this.CatLibTitleBar, "CatLibTitleBar");
		    this.CatLibTitleBar.Name = "CatLibTitleBar";
		    // 
		    // titleLable
		    // 
		    resources.ApplyResources(this.titleLable, "titleLable");
		    this.titleLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(118)))), ((int)(((byte)(123)))), ((int)(((byte)(153)))));
		    this.titleLable.Name = "titleLable";
		    // 
		    // panelCategoryMngBar
		    // 
		    resources.ApplyResources(this.panelCategoryMngBar, "panelCategoryMngBar");
		    this.panelCategoryMngBar.Name = "panelCategoryMngBar";
		    // 
		    // panelCategoryTree
		    // 
		    this.panelCategoryTree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
		    resources.ApplyResources(this.panelCategoryTree, "panelCategoryTree");
		    this.panelCategoryTree.Name = "panelCategoryTree";
		    // 
		    // CategoryLibCtrl
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.panelCategoryTree);
		    this.Controls.Add(this.panelCategoryMngBar);
		    this.Controls.Add(this.CatLibTitleBar);
		    this.Name = "CategoryLibCtrl";
		    this.CatLibTitleBar.ResumeLayout(false);
		    this.CatLibTitleBar.PerformLayout();
		    this.ResumeLayout(false);

		}

		#endregion

        private System.Windows.Forms.Panel CatLibTitleBar;
        private System.Windows.Forms.Label titleLable;
        private System.Windows.Forms.Panel panelCategoryMngBar;
        private System.Windows.Forms.Panel panelCategoryTree;


	}
}
