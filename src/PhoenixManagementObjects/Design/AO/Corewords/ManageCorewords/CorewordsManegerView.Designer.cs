using GarveRel.PhoenixManagementObjects.Design.AO.Corewords.Utils;
using GarveRel.Search.Presentation;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO.Corewords.ManageCorewords
{
    partial class CorewordsManegerView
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorewordsManegerView));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelLeftLv1 = new System.Windows.Forms.Panel();
            this.panelLeftLv2 = new System.Windows.Forms.Panel();
            this.cwSelectedCorewordsGridView = new CwSelectedCorewordsGridView();
            this.panelLeftTop = new System.Windows.Forms.Panel();
            this.labelSelectedCorwordsCount = new System.Windows.Forms.Label();
            this.linkLabelRemoveWords = new System.Windows.Forms.LinkLabel();
            this.panelRightLv1 = new System.Windows.Forms.Panel();
            this.panelRightLv2 = new System.Windows.Forms.Panel();
            this.cwKeywordsGridView = new CwKeywordsGridView();
            this.panelTree = new System.Windows.Forms.Panel();
            this.cwObjTreeView = new CwObjTreeView();
            this.panelRightTop = new System.Windows.Forms.Panel();
            this.rbs_addToSelected = new GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall();
            this.quickSearchCtrl = new QuickSearchCtrl();
            this.panelMainBottom = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.editorGridViewTextBoxDeleteButtonColumn2 = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxDeleteButtonColumn();
            this.editorGridViewTextBoxDeleteButtonColumn1 = new GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxDeleteButtonColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelLeftLv1.SuspendLayout();
            this.panelLeftLv2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cwSelectedCorewordsGridView)).BeginInit();
            this.panelLeftTop.SuspendLayout();
            this.panelRightLv1.SuspendLayout();
            this.panelRightLv2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cwKeywordsGridView)).BeginInit();
            this.panelTree.SuspendLayout();
            this.panelRightTop.SuspendLayout();
            this.panelMainBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panelLeftLv1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelRightLv1, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panelLeftLv1
            // 
            this.panelLeftLv1.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftLv1.Controls.Add(this.panelLeftLv2);
            resources.ApplyResources(this.panelLeftLv1, "panelLeftLv1");
            this.panelLeftLv1.Name = "panelLeftLv1";
            // 
            // panelLeftLv2
            // 
            this.panelLeftLv2.BackColor = System.Drawing.Color.White;
            this.panelLeftLv2.Controls.Add(this.cwSelectedCorewordsGridView);
            this.panelLeftLv2.Controls.Add(this.panelLeftTop);
            resources.ApplyResources(this.panelLeftLv2, "panelLeftLv2");
            this.panelLeftLv2.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.panelLeftLv2.Name = "panelLeftLv2";
            // 
            // cwSelectedCorewordsGridView
            // 
            this.cwSelectedCorewordsGridView.AllowUserToAddRows = false;
            this.cwSelectedCorewordsGridView.AllowUserToDeleteRows = false;
            this.cwSelectedCorewordsGridView.AllowUserToOrderColumns = true;
            this.cwSelectedCorewordsGridView.AllowUserToResizeRows = false;
            this.cwSelectedCorewordsGridView.ColumnHeadersVisible = false;
            resources.ApplyResources(this.cwSelectedCorewordsGridView, "cwSelectedCorewordsGridView");
            this.cwSelectedCorewordsGridView.FirstSelectRowIndex = -1;
            this.cwSelectedCorewordsGridView.Name = "cwSelectedCorewordsGridView";
            this.cwSelectedCorewordsGridView.OffSetWidth = false;
            this.cwSelectedCorewordsGridView.PreviousSelectedRow = null;
            this.cwSelectedCorewordsGridView.RowHeight = 36;
            this.cwSelectedCorewordsGridView.StyleName = "EditorGridView";
            this.cwSelectedCorewordsGridView.VirtualMode = true;
            // 
            // panelLeftTop
            // 
            this.panelLeftTop.BackColor = System.Drawing.Color.White;
            this.panelLeftTop.Controls.Add(this.labelSelectedCorwordsCount);
            this.panelLeftTop.Controls.Add(this.linkLabelRemoveWords);
            resources.ApplyResources(this.panelLeftTop, "panelLeftTop");
            this.panelLeftTop.Name = "panelLeftTop";
            // 
            // labelSelectedCorwordsCount
            // 
            resources.ApplyResources(this.labelSelectedCorwordsCount, "labelSelectedCorwordsCount");
            this.labelSelectedCorwordsCount.ForeColor = System.Drawing.Color.Black;
            this.labelSelectedCorwordsCount.Name = "labelSelectedCorwordsCount";
            // 
            // linkLabelRemoveWords
            // 
            resources.ApplyResources(this.linkLabelRemoveWords, "linkLabelRemoveWords");
            this.linkLabelRemoveWords.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLabelRemoveWords.Name = "linkLabelRemoveWords";
            this.linkLabelRemoveWords.TabStop = true;
            this.linkLabelRemoveWords.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRemoveWords_LinkClicked);
            // 
            // panelRightLv1
            // 
            this.panelRightLv1.BackColor = System.Drawing.Color.Transparent;
            this.panelRightLv1.Controls.Add(this.panelRightLv2);
            resources.ApplyResources(this.panelRightLv1, "panelRightLv1");
            this.panelRightLv1.Name = "panelRightLv1";
            // 
            // panelRightLv2
            // 
            this.panelRightLv2.Controls.Add(this.cwKeywordsGridView);
            this.panelRightLv2.Controls.Add(this.panelTree);
            this.panelRightLv2.Controls.Add(this.panelRightTop);
            resources.ApplyResources(this.panelRightLv2, "panelRightLv2");
            this.panelRightLv2.Name = "panelRightLv2";
            // 
            // cwKeywordsGridView
            // 
            this.cwKeywordsGridView.AllowUserToAddRows = false;
            this.cwKeywordsGridView.AllowUserToDeleteRows = false;
            this.cwKeywordsGridView.AllowUserToOrderColumns = true;
            this.cwKeywordsGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.cwKeywordsGridView, "cwKeywordsGridView");
            this.cwKeywordsGridView.FirstSelectRowIndex = -1;
            this.cwKeywordsGridView.Name = "cwKeywordsGridView";
            this.cwKeywordsGridView.OffSetWidth = false;
            this.cwKeywordsGridView.PreviousSelectedRow = null;
            this.cwKeywordsGridView.RowHeight = 22;
            this.cwKeywordsGridView.StyleName = "EditorGridView";
            this.cwKeywordsGridView.VirtualMode = true;
            // 
            // panelTree
            // 
            this.panelTree.BackColor = System.Drawing.SystemColors.Control;
            this.panelTree.Controls.Add(this.cwObjTreeView);
            resources.ApplyResources(this.panelTree, "panelTree");
            this.panelTree.Name = "panelTree";
            // 
            // cwObjTreeView
            // 
            this.cwObjTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.cwObjTreeView, "cwObjTreeView");
            this.cwObjTreeView.Name = "cwObjTreeView";
            this.cwObjTreeView.StyleName = "EditorTreeView";
            // 
            // panelRightTop
            // 
            this.panelRightTop.Controls.Add(this.rbs_addToSelected);
            this.panelRightTop.Controls.Add(this.quickSearchCtrl);
            resources.ApplyResources(this.panelRightTop, "panelRightTop");
            this.panelRightTop.Name = "panelRightTop";
            // 
            // rbs_addToSelected
            // 
            this.rbs_addToSelected.BackColor = System.Drawing.Color.Transparent;
            this.rbs_addToSelected.Image = null;
            this.rbs_addToSelected.IsChecked = false;
            this.rbs_addToSelected.LineText = "添加选中";
            this.rbs_addToSelected.LineTextColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rbs_addToSelected, "rbs_addToSelected");
            this.rbs_addToSelected.Name = "rbs_addToSelected";
            this.rbs_addToSelected.ToolTipButtonKey = 0;
            // 
            // quickSearchCtrl
            // 
            resources.ApplyResources(this.quickSearchCtrl, "quickSearchCtrl");
            this.quickSearchCtrl.BackColor = System.Drawing.Color.Transparent;
            this.quickSearchCtrl.Comment = null;
            this.quickSearchCtrl.MaxInputLength = 1024;
            this.quickSearchCtrl.Name = "quickSearchCtrl";
            this.quickSearchCtrl.SearchButtonText = "搜索";
            // 
            // panelMainBottom
            // 
            this.panelMainBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelMainBottom.Controls.Add(this.buttonOK);
            this.panelMainBottom.Controls.Add(this.buttonCancel);
            resources.ApplyResources(this.panelMainBottom, "panelMainBottom");
            this.panelMainBottom.Name = "panelMainBottom";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // editorGridViewTextBoxDeleteButtonColumn2
            // 
            this.editorGridViewTextBoxDeleteButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.editorGridViewTextBoxDeleteButtonColumn2, "editorGridViewTextBoxDeleteButtonColumn2");
            this.editorGridViewTextBoxDeleteButtonColumn2.Name = "editorGridViewTextBoxDeleteButtonColumn2";
            this.editorGridViewTextBoxDeleteButtonColumn2.ReadOnly = true;
            // 
            // editorGridViewTextBoxDeleteButtonColumn1
            // 
            resources.ApplyResources(this.editorGridViewTextBoxDeleteButtonColumn1, "editorGridViewTextBoxDeleteButtonColumn1");
            this.editorGridViewTextBoxDeleteButtonColumn1.Name = "editorGridViewTextBoxDeleteButtonColumn1";
            // 
            // CorewordsManegerView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelMainBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CorewordsManegerView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.CorewordsManegerView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelLeftLv1.ResumeLayout(false);
            this.panelLeftLv2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cwSelectedCorewordsGridView)).EndInit();
            this.panelLeftTop.ResumeLayout(false);
            this.panelLeftTop.PerformLayout();
            this.panelRightLv1.ResumeLayout(false);
            this.panelRightLv2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cwKeywordsGridView)).EndInit();
            this.panelTree.ResumeLayout(false);
            this.panelRightTop.ResumeLayout(false);
            this.panelMainBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelMainBottom;
        private System.Windows.Forms.Panel panelLeftLv1;
        private System.Windows.Forms.Label labelSelectedCorwordsCount;
        private System.Windows.Forms.LinkLabel linkLabelRemoveWords;
        private System.Windows.Forms.Panel panelLeftLv2;
        private System.Windows.Forms.Panel panelLeftTop;
        private System.Windows.Forms.Panel panelRightLv2;
        private QuickSearchCtrl quickSearchCtrl;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private CwSelectedCorewordsGridView cwSelectedCorewordsGridView;
        private GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxDeleteButtonColumn editorGridViewTextBoxDeleteButtonColumn1;
        private System.Windows.Forms.Panel panelRightTop;
        private CwObjTreeView cwObjTreeView;
        private CwKeywordsGridView cwKeywordsGridView;
        private GarveRel.SEMObjects.Design.EditorGridView.EditorGridViewColumn.EditorGridViewTextBoxDeleteButtonColumn editorGridViewTextBoxDeleteButtonColumn2;
        private GarveRel.Search.Presentation.Ribbon.RibbonButtonSmall rbs_addToSelected;
        private System.Windows.Forms.Panel panelRightLv1;
        private System.Windows.Forms.Panel panelTree;
    }
}
