namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class InitInfoView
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InitInfoView));
            this.label1 = new System.Windows.Forms.Label();
            this.pictMark = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = null;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Name = "label1";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // pictMark
            // 
            this.pictMark.AccessibleDescription = null;
            this.pictMark.AccessibleName = null;
            resources.ApplyResources(this.pictMark, "pictMark");
            this.pictMark.BackgroundImage = null;
            this.pictMark.Font = null;
            this.pictMark.ImageLocation = null;
            this.pictMark.Name = "pictMark";
            this.pictMark.TabStop = false;
            // 
            // InitInfoView
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.pictMark);
            this.Controls.Add(this.label1);
            this.Font = null;
            this.Name = "InitInfoView";
            ((System.ComponentModel.ISupportInitialize)(this.pictMark)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictMark;
    }
}
