namespace GarveRel.PhoenixManagementObjects.Design
{
    partial class PhoenixFolderEditor
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhoenixFolderEditor));
            this.folderNameLabel = new System.Windows.Forms.Label();
            this.txtFolderName = new GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.lbKeywordCount = new System.Windows.Forms.Label();
            this.lbKeywordCountDisplay = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // folderNameLabel
            // 
            resources.ApplyResources(this.folderNameLabel, "folderNameLabel");
            this.folderNameLabel.ForeColor = System.Drawing.Color.DimGray;
            this.folderNameLabel.Name = "folderNameLabel";
            // 
            // txtFolderName
            // 
            resources.ApplyResources(this.txtFolderName, "txtFolderName");
            this.txtFolderName.AllowNullValue = false;
            this.txtFolderName.DefaultMultiDisplayText = null;
            this.txtFolderName.DefaultSingleDisplayText = null;
            this.txtFolderName.GetMultiDefaultValueFunc = null;
            this.txtFolderName.GetMultiDefaultValueLeaveFunc = null;
            this.txtFolderName.GetSignDefaultValueFunc = null;
            this.txtFolderName.MaxByteLength = 0;
            this.txtFolderName.MaxDouble = null;
            this.txtFolderName.MinDouble = null;
            this.txtFolderName.Name = "txtFolderName";
            this.txtFolderName.GotFocus += new System.EventHandler(this.txtFolderName_GotFocus);
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lbKeywordCount
            // 
            resources.ApplyResources(this.lbKeywordCount, "lbKeywordCount");
            this.lbKeywordCount.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbKeywordCount.ForeColor = System.Drawing.Color.DimGray;
            this.lbKeywordCount.Name = "lbKeywordCount";
            // 
            // lbKeywordCountDisplay
            // 
            resources.ApplyResources(this.lbKeywordCountDisplay, "lbKeywordCountDisplay");
            this.lbKeywordCountDisplay.BackColor = System.Drawing.Color.WhiteSmoke;
            this.lbKeywordCountDisplay.Name = "lbKeywordCountDisplay";
            // 
            // PhoenixFolderEditor
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbKeywordCount);
            this.Controls.Add(this.lbKeywordCountDisplay);
            this.Controls.Add(this.tableLayoutPanel4);
            this.Controls.Add(this.txtFolderName);
            this.Controls.Add(this.folderNameLabel);
            this.Name = "PhoenixFolderEditor";
            this.Controls.SetChildIndex(this.folderNameLabel, 0);
            this.Controls.SetChildIndex(this.txtFolderName, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel4, 0);
            this.Controls.SetChildIndex(this.lbKeywordCountDisplay, 0);
            this.Controls.SetChildIndex(this.lbKeywordCount, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        private System.Windows.Forms.Label folderNameLabel;
        private GarveRel.SEMObjects.Design.SEMObjectInputTypePropertyEditor txtFolderName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label lbKeywordCount;
        private System.Windows.Forms.Label lbKeywordCountDisplay;
    }
}
