namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    partial class KRSaveCtl
    {
        /// <summary> 
        /// 必需的设计器变量。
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KRSaveCtl));
            this.pnlSave = new System.Windows.Forms.Panel();
            this.btnExit = new System.Windows.Forms.Button();
            this.toolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.btnSaveKeyword = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItem1 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItem2 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItem3 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.btnExportSelectedKeyword = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem4 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem5 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem6 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.pnlSave.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSave
            // 
            resources.ApplyResources(this.pnlSave, "pnlSave");
            this.pnlSave.Controls.Add(this.btnExit);
            this.pnlSave.Controls.Add(this.toolStrip1);
            this.pnlSave.MinimumSize = new System.Drawing.Size(400, 22);
            this.pnlSave.Name = "pnlSave";
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.MinimumSize = new System.Drawing.Size(75, 25);
            this.btnExit.Name = "btnExit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSaveKeyword,
            this.btnExportSelectedKeyword});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.StyleName = "ToolStripDefaultButtonStyle";
            // 
            // btnSaveKeyword
            // 
            this.btnSaveKeyword.AutoToolTip = false;
            this.btnSaveKeyword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSaveKeyword.DropDownButtonWidth = 15;
            this.btnSaveKeyword.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem1,
            this.ToolStripMenuItem2,
            this.ToolStripMenuItem3});
            resources.ApplyResources(this.btnSaveKeyword, "btnSaveKeyword");
            this.btnSaveKeyword.Name = "btnSaveKeyword";
            this.btnSaveKeyword.Padding = new System.Windows.Forms.Padding(4);
            this.btnSaveKeyword.ButtonClick += new System.EventHandler(this.btnSaveKeyword_ButtonClick);
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            resources.ApplyResources(this.ToolStripMenuItem1, "ToolStripMenuItem1");
            this.ToolStripMenuItem1.Click += new System.EventHandler(this.ToolStripMenuItem_AbroadMatch_Click);
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            this.ToolStripMenuItem2.Click += new System.EventHandler(this.ToolStripMenuItem_PhraseMatch_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            resources.ApplyResources(this.ToolStripMenuItem3, "ToolStripMenuItem3");
            this.ToolStripMenuItem3.Click += new System.EventHandler(this.ToolStripMenuItem_ExactMatch_Click);
            // 
            // btnExportSelectedKeyword
            // 
            this.btnExportSelectedKeyword.AutoToolTip = false;
            this.btnExportSelectedKeyword.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExportSelectedKeyword.DropDownButtonWidth = 15;
            this.btnExportSelectedKeyword.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            resources.ApplyResources(this.btnExportSelectedKeyword, "btnExportSelectedKeyword");
            this.btnExportSelectedKeyword.Margin = new System.Windows.Forms.Padding(20, 1, 0, 2);
            this.btnExportSelectedKeyword.Name = "btnExportSelectedKeyword";
            this.btnExportSelectedKeyword.Padding = new System.Windows.Forms.Padding(4);
            this.btnExportSelectedKeyword.ButtonClick += new System.EventHandler(this.btnExport_ButtonClick);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.btnExport_AbroadMatch_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.btnExport__PhraseMatch_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.btnExport__ExactMatch_Click);
            // 
            // KRSaveCtl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.pnlSave);
            this.Name = "KRSaveCtl";
            this.pnlSave.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlSave;
        private GarveRel.Search.Presentation.Controls.SageToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSplitButton btnSaveKeyword;
        private System.Windows.Forms.ToolStripSplitButton btnExportSelectedKeyword;
        private System.Windows.Forms.Button btnExit;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem1;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem2;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem3;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem4;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem5;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem6;


    }
}
