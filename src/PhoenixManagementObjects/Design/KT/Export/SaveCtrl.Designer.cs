using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Export
{
    partial class SaveCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveCtrl));
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.exportButton = new System.Windows.Forms.ToolStripSplitButton();
            this.broadExportItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("SaveCtrl.Designer->broadExportItem");
            this.exactExportItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("SaveCtrl.Designer->exactExportItem");
            this.phraseExportItem = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem("SaveCtrl.Designer->phraseExportItem");
            this.exitBtn = new GarveRel.Search.Presentation.Controls.SageButton();
            this.sageToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sageToolStrip1
            // 
            this.sageToolStrip1.AccessibleDescription = null;
            this.sageToolStrip1.AccessibleName = null;
            resources.ApplyResources(this.sageToolStrip1, "sageToolStrip1");
            this.sageToolStrip1.BackgroundImage = null;
            this.sageToolStrip1.Font = null;
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exportButton});
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.StyleName = "ToolStripKR";
            // 
            // exportButton
            // 
            this.exportButton.AccessibleDescription = null;
            this.exportButton.AccessibleName = null;
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.BackgroundImage = null;
            this.exportButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.exportButton.DropDownButtonWidth = 15;
            this.exportButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.broadExportItem,
            this.exactExportItem,
            this.phraseExportItem});
            this.exportButton.Margin = new System.Windows.Forms.Padding(265, 8, 0, 8);
            this.exportButton.Name = "exportButton";
            this.exportButton.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // 
            // broadExportItem
            // 
            this.broadExportItem.AccessibleDescription = null;
            this.broadExportItem.AccessibleName = null;
            resources.ApplyResources(this.broadExportItem, "broadExportItem");
            this.broadExportItem.BackgroundImage = null;
            this.broadExportItem.Name = "broadExportItem";
            this.broadExportItem.ShortcutKeyDisplayString = null;
            // 
            // exactExportItem
            // 
            this.exactExportItem.AccessibleDescription = null;
            this.exactExportItem.AccessibleName = null;
            resources.ApplyResources(this.exactExportItem, "exactExportItem");
            this.exactExportItem.BackgroundImage = null;
            this.exactExportItem.Name = "exactExportItem";
            this.exactExportItem.ShortcutKeyDisplayString = null;
            // 
            // phraseExportItem
            // 
            this.phraseExportItem.AccessibleDescription = null;
            this.phraseExportItem.AccessibleName = null;
            resources.ApplyResources(this.phraseExportItem, "phraseExportItem");
            this.phraseExportItem.BackgroundImage = null;
            this.phraseExportItem.Name = "phraseExportItem";
            this.phraseExportItem.ShortcutKeyDisplayString = null;
            // 
            // exitBtn
            // 
            this.exitBtn.AccessibleDescription = null;
            this.exitBtn.AccessibleName = null;
            resources.ApplyResources(this.exitBtn, "exitBtn");
            this.exitBtn.BackgroundImage = null;
            this.exitBtn.DescriptionFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.exitBtn.Name = "exitBtn";
            this.exitBtn.TextFont = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exitBtn.UseVisualStyleBackColor = true;
            // 
            // SaveCtrl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.exitBtn);
            this.Controls.Add(this.sageToolStrip1);
            this.Font = null;
            this.Name = "SaveCtrl";
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private GarveRel.Search.Presentation.Controls.SageButton exitBtn;
        private GarveRel.Search.Presentation.Controls.SageToolStrip sageToolStrip1;
        private ToolStripSplitButton exportButton;
        private ToolStripMenuItem broadExportItem;
        private ToolStripMenuItem exactExportItem;
        private ToolStripMenuItem phraseExportItem;
    }
}
