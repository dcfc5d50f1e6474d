namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    partial class SaveAndExportWordsControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SaveAndExportWordsControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.sageToolStrip1 = new GarveRel.Search.Presentation.Controls.SageToolStrip();
            this.btnSave = new System.Windows.Forms.ToolStripSplitButton();
            this.ToolStripMenuItem1 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItem2 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.ToolStripMenuItem3 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.btnExport = new System.Windows.Forms.ToolStripSplitButton();
            this.toolStripMenuItem4 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem5 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.toolStripMenuItem6 = new GarveRel.Shared.TraceControl.TraceToolStripMenuItem();
            this.tableLayoutPanel1.SuspendLayout();
            this.sageToolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.sageToolStrip1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // sageToolStrip1
            // 
            resources.ApplyResources(this.sageToolStrip1, "sageToolStrip1");
            this.sageToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSave,
            this.btnExport});
            this.sageToolStrip1.Name = "sageToolStrip1";
            this.sageToolStrip1.StyleName = "ToolStripDefaultButtonStyle";
            // 
            // btnSave
            // 
            this.btnSave.AutoToolTip = false;
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.DropDownButtonWidth = 15;
            this.btnSave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem1,
            this.ToolStripMenuItem2,
            this.ToolStripMenuItem3});
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Padding = new System.Windows.Forms.Padding(4);
            this.btnSave.ButtonClick += new System.EventHandler(this.btnSave_ButtonClick);
            // 
            // ToolStripMenuItem1
            // 
            this.ToolStripMenuItem1.Name = "ToolStripMenuItem1";
            resources.ApplyResources(this.ToolStripMenuItem1, "ToolStripMenuItem1");
            this.ToolStripMenuItem1.Click += new System.EventHandler(this.btnSave_AbroadMatch_Click);
            // 
            // ToolStripMenuItem2
            // 
            this.ToolStripMenuItem2.Name = "ToolStripMenuItem2";
            resources.ApplyResources(this.ToolStripMenuItem2, "ToolStripMenuItem2");
            this.ToolStripMenuItem2.Click += new System.EventHandler(this.btnSave_PhraseMatch_Click);
            // 
            // ToolStripMenuItem3
            // 
            this.ToolStripMenuItem3.Name = "ToolStripMenuItem3";
            resources.ApplyResources(this.ToolStripMenuItem3, "ToolStripMenuItem3");
            this.ToolStripMenuItem3.Click += new System.EventHandler(this.btnSave_ExactMatch_Click);
            // 
            // btnExport
            // 
            this.btnExport.AutoToolTip = false;
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExport.DropDownButtonWidth = 15;
            this.btnExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Padding = new System.Windows.Forms.Padding(4);
            this.btnExport.ButtonClick += new System.EventHandler(this.btnExport_ButtonClick);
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
            this.toolStripMenuItem5.Click += new System.EventHandler(this.btnExport_PhraseMatch_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.btnExport_ExactMatch_Click);
            // 
            // SaveAndExportWordsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SaveAndExportWordsControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.sageToolStrip1.ResumeLayout(false);
            this.sageToolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Presentation.Controls.SageToolStrip sageToolStrip1;

        private GarveRel.SEMObjects.SEMObjectBase _account;
        private GarveRel.SEMObjects.SEMObjectBase _sourceParent;

        private GarveRel.PhoenixManagementObjects.Design.KR.KRParentCtl _semObjParentCtl;
        public SelectionPageControl SelectionPageControl { get; set; }
        private System.Windows.Forms.ToolStripSplitButton btnSave;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem1;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem2;
        private Shared.TraceControl.TraceToolStripMenuItem ToolStripMenuItem3;
        private System.Windows.Forms.ToolStripSplitButton btnExport;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem4;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem5;
        private Shared.TraceControl.TraceToolStripMenuItem toolStripMenuItem6;
    }
}
