namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    partial class ReturnLink
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblReturn;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReturnLink));
            this.lblReturn = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblReturn
            // 
            this.lblReturn.AccessibleDescription = null;
            this.lblReturn.AccessibleName = null;
            resources.ApplyResources(this.lblReturn, "lblReturn");
            this.lblReturn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblReturn.Font = null;
            this.lblReturn.ForeColor = System.Drawing.Color.Blue;
            this.lblReturn.Name = "lblReturn";
            // 
            // ReturnLink
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImage = null;
            this.Controls.Add(this.lblReturn);
            this.Font = null;
            this.Name = "ReturnLink";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
