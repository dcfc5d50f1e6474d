namespace GarveRel.Search.AdManagement.Controls
{
    partial class QuickEditorTaskPanel
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.btShrink = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btArrow = new GarveRel.Search.Presentation.Controls.SageButton();
            this.adObjectTree = new GarveRel.Search.AdManagement.Controls.ObjectTree.PhoenixAdObjectTree();
            this.monitorObjectTree = new GarveRel.Search.AdManagement.Controls.ObjectTree.PhoenixMonitorAdObjectTree();
            this.lblMargin = new System.Windows.Forms.Label();
            this.GPSBar = new GarveRel.Search.AdManagement.Controls.Common.TitleShrinkBar();
            this.monitorBar = new GarveRel.Search.AdManagement.Controls.Common.TitleShrinkBar();
            this.treeViewGPS = new GarveRel.Search.Presentation.Controls.SageTreeView();
            this.btShrink.SuspendLayout();
            this.SuspendLayout();
            // 
            // btShrink
            // 
            this.btShrink.Controls.Add(this.btArrow);
            this.btShrink.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btShrink.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btShrink.Location = new System.Drawing.Point(0, 97);
            this.btShrink.Name = "btShrink";
            this.btShrink.Size = new System.Drawing.Size(276, 33);
            this.btShrink.TabIndex = 2;
            this.btShrink.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btShrink.UseVisualStyleBackColor = true;
            this.btShrink.Visible = false;
            // 
            // btArrow
            // 
            this.btArrow.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btArrow.Dock = System.Windows.Forms.DockStyle.Right;
            this.btArrow.Location = new System.Drawing.Point(243, 0);
            this.btArrow.Name = "btArrow";
            this.btArrow.Size = new System.Drawing.Size(33, 33);
            this.btArrow.TabIndex = 0;
            this.btArrow.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btArrow.UseVisualStyleBackColor = true;
            // 
            // adObjectTree
            // 
            this.adObjectTree.AccessibleDescription = "AdObjectTree";
            this.adObjectTree.AccessibleName = "AdObjectTree";
            this.adObjectTree.AllowDrag = false;
            this.adObjectTree.BorderAnchor = GarveRel.Search.Presentation.Controls.EditorBorderAnchorStyles.Top;
            this.adObjectTree.Cursor = System.Windows.Forms.Cursors.Default;
            this.adObjectTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adObjectTree.Location = new System.Drawing.Point(0, 0);
            this.adObjectTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.adObjectTree.Name = "adObjectTree";
            this.adObjectTree.Padding = new System.Windows.Forms.Padding(1);
            this.adObjectTree.SelectedObj = null;
            this.adObjectTree.Size = new System.Drawing.Size(276, 92);
            this.adObjectTree.TabIndex = 0;
            // 
            // monitorObjectTree
            // 
            this.monitorObjectTree.AccessibleDescription = "MonitorObjectTree";
            this.monitorObjectTree.AccessibleName = "MonitorObjectTree";
            this.monitorObjectTree.AllowDrag = false;
            this.monitorObjectTree.BorderAnchor = GarveRel.Search.Presentation.Controls.EditorBorderAnchorStyles.Top;
            this.monitorObjectTree.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.monitorObjectTree.Location = new System.Drawing.Point(0, 165);
            this.monitorObjectTree.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.monitorObjectTree.MinimumSize = new System.Drawing.Size(20, 36);
            this.monitorObjectTree.Name = "monitorObjectTree";
            this.monitorObjectTree.Padding = new System.Windows.Forms.Padding(1);
            this.monitorObjectTree.SelectedObj = null;
            this.monitorObjectTree.Size = new System.Drawing.Size(276, 200);
            this.monitorObjectTree.TabIndex = 1;
            // 
            // lblMargin
            // 
            this.lblMargin.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblMargin.Location = new System.Drawing.Point(0, 92);
            this.lblMargin.Name = "lblMargin";
            this.lblMargin.Size = new System.Drawing.Size(276, 5);
            this.lblMargin.TabIndex = 1;
            this.lblMargin.Visible = false;
            // 
            // GPSBar
            // 
            this.GPSBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.GPSBar.Header = "";
            this.GPSBar.IsArrowDown = false;
            this.GPSBar.Location = new System.Drawing.Point(0, 365);
            this.GPSBar.Name = "GPSBar";
            this.GPSBar.Size = new System.Drawing.Size(276, 35);
            this.GPSBar.TabIndex = 3;
            // 
            // monitorBar
            // 
            this.monitorBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.monitorBar.Header = "";
            this.monitorBar.IsArrowDown = false;
            this.monitorBar.Location = new System.Drawing.Point(0, 130);
            this.monitorBar.Name = "monitorBar";
            this.monitorBar.Size = new System.Drawing.Size(276, 35);
            this.monitorBar.TabIndex = 4;
            // 
            // treeViewGPS
            // 
            this.treeViewGPS.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeViewGPS.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.treeViewGPS.Location = new System.Drawing.Point(0, 400);
            this.treeViewGPS.Name = "treeViewGPS";
            this.treeViewGPS.Size = new System.Drawing.Size(276, 200);
            this.treeViewGPS.TabIndex = 5;
            // 
            // QuickEditorTaskPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.adObjectTree);
            this.Controls.Add(this.lblMargin);
            this.Controls.Add(this.btShrink);
            this.Controls.Add(this.monitorBar);
            this.Controls.Add(this.monitorObjectTree);
            this.Controls.Add(this.GPSBar);
            this.Controls.Add(this.treeViewGPS);
            this.Name = "QuickEditorTaskPanel";
            this.Size = new System.Drawing.Size(276, 600);
            this.btShrink.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private GarveRel.Search.AdManagement.Controls.ObjectTree.PhoenixAdObjectTree adObjectTree;
        private GarveRel.Search.AdManagement.Controls.ObjectTree.PhoenixMonitorAdObjectTree monitorObjectTree;
        private GarveRel.Search.Presentation.Controls.SageButton btShrink;
        private GarveRel.Search.Presentation.Controls.SageButton btArrow;
        private System.Windows.Forms.Label lblMargin;
        private GarveRel.Search.AdManagement.Controls.Common.TitleShrinkBar GPSBar;
        private GarveRel.Search.AdManagement.Controls.Common.TitleShrinkBar monitorBar;
        private GarveRel.Search.Presentation.Controls.SageTreeView treeViewGPS;
    }
}
