namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    partial class PriceWordsAssemblyControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckedListBox checkedListBoxPriceWords;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelCheckToolBar;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Presentation.EditorControl.ListTextBox listTextBoxBaseWords;
        private Presentation.EditorControl.ListTextBox listTextBoxPriceWords;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkLabelCheckAll;
        private System.Windows.Forms.LinkLabel linkLabelRevertCheck;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private System.Windows.Forms.Label labelCountDes;
        private System.Windows.Forms.Label labelAssembleWordsCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonImport;
        private System.Windows.Forms.ToolTip toolTipPrompt;
        private System.Windows.Forms.Label label6;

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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriceWordsAssemblyControl));
            this.checkedListBoxPriceWords = new System.Windows.Forms.CheckedListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelCheckToolBar = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.linkLabelCheckAll = new System.Windows.Forms.LinkLabel();
            this.linkLabelRevertCheck = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.listTextBoxBaseWords = new GarveRel.Search.Presentation.EditorControl.ListTextBox();
            this.listTextBoxPriceWords = new GarveRel.Search.Presentation.EditorControl.ListTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelCountDes = new System.Windows.Forms.Label();
            this.labelAssembleWordsCount = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonImport = new System.Windows.Forms.Button();
            this.toolTipPrompt = new System.Windows.Forms.ToolTip(this.components);
            this.panelCheckToolBar.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkedListBoxPriceWords
            // 
            resources.ApplyResources(this.checkedListBoxPriceWords, "checkedListBoxPriceWords");
            this.checkedListBoxPriceWords.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.checkedListBoxPriceWords.CheckOnClick = true;
            this.checkedListBoxPriceWords.FormattingEnabled = true;
            this.checkedListBoxPriceWords.MultiColumn = true;
            this.checkedListBoxPriceWords.Name = "checkedListBoxPriceWords";
            this.checkedListBoxPriceWords.SelectedIndexChanged += new System.EventHandler(this.checkedListBoxPriceWords_SelectedIndexChanged);
            this.checkedListBoxPriceWords.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxPriceWords_ItemCheck);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panelCheckToolBar
            // 
            resources.ApplyResources(this.panelCheckToolBar, "panelCheckToolBar");
            this.panelCheckToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(238)))), ((int)(((byte)(241)))));
            this.panelCheckToolBar.Controls.Add(this.flowLayoutPanel1);
            this.panelCheckToolBar.Name = "panelCheckToolBar";
            this.panelCheckToolBar.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCheckToolBar_Paint);
            // 
            // flowLayoutPanel1
            // 
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Controls.Add(this.linkLabelCheckAll);
            this.flowLayoutPanel1.Controls.Add(this.linkLabelRevertCheck);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // linkLabelCheckAll
            // 
            resources.ApplyResources(this.linkLabelCheckAll, "linkLabelCheckAll");
            this.linkLabelCheckAll.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelCheckAll.Name = "linkLabelCheckAll";
            this.linkLabelCheckAll.TabStop = true;
            this.linkLabelCheckAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCheckAll_LinkClicked);
            // 
            // linkLabelRevertCheck
            // 
            resources.ApplyResources(this.linkLabelRevertCheck, "linkLabelRevertCheck");
            this.linkLabelRevertCheck.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelRevertCheck.Name = "linkLabelRevertCheck";
            this.linkLabelRevertCheck.TabStop = true;
            this.linkLabelRevertCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelRevertCheck_LinkClicked);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.listTextBoxBaseWords, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listTextBoxPriceWords, 2, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Image = global::GarveRel.Search.AdManagement.Properties.Resources.EnabledPlus;
            this.label2.Name = "label2";
            // 
            // listTextBoxBaseWords
            // 
            resources.ApplyResources(this.listTextBoxBaseWords, "listTextBoxBaseWords");
            this.listTextBoxBaseWords.BackColor = System.Drawing.SystemColors.Control;
            this.listTextBoxBaseWords.InnerText = "";
            this.listTextBoxBaseWords.IsTextFocused = false;
            this.listTextBoxBaseWords.Name = "listTextBoxBaseWords";
            // 
            // listTextBoxPriceWords
            // 
            resources.ApplyResources(this.listTextBoxPriceWords, "listTextBoxPriceWords");
            this.listTextBoxPriceWords.BackColor = System.Drawing.SystemColors.Control;
            this.listTextBoxPriceWords.InnerText = "";
            this.listTextBoxPriceWords.IsTextFocused = false;
            this.listTextBoxPriceWords.Name = "listTextBoxPriceWords";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.labelCountDes);
            this.flowLayoutPanel2.Controls.Add(this.labelAssembleWordsCount);
            this.flowLayoutPanel2.Controls.Add(this.label7);
            this.flowLayoutPanel2.Controls.Add(this.label6);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // labelCountDes
            // 
            resources.ApplyResources(this.labelCountDes, "labelCountDes");
            this.labelCountDes.Name = "labelCountDes";
            // 
            // labelAssembleWordsCount
            // 
            resources.ApplyResources(this.labelAssembleWordsCount, "labelAssembleWordsCount");
            this.labelAssembleWordsCount.Name = "labelAssembleWordsCount";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(111)))), ((int)(((byte)(77)))), ((int)(((byte)(45)))));
            this.label7.Name = "label7";
            this.toolTipPrompt.SetToolTip(this.label7, resources.GetString("label7.ToolTip"));
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Image = global::GarveRel.Search.AdManagement.Properties.Resources.question;
            this.label6.Name = "label6";
            this.toolTipPrompt.SetToolTip(this.label6, resources.GetString("label6.ToolTip"));
            // 
            // buttonImport
            // 
            resources.ApplyResources(this.buttonImport, "buttonImport");
            this.buttonImport.Name = "buttonImport";
            this.buttonImport.UseVisualStyleBackColor = true;
            this.buttonImport.Click += new System.EventHandler(this.buttonImport_Click);
            // 
            // toolTipPrompt
            // 
            this.toolTipPrompt.AutoPopDelay = 5000;
            this.toolTipPrompt.InitialDelay = 100;
            this.toolTipPrompt.ReshowDelay = 100;
            // 
            // PriceWordsAssemblyControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Controls.Add(this.buttonImport);
            this.Controls.Add(this.checkedListBoxPriceWords);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panelCheckToolBar);
            this.Controls.Add(this.label1);
            this.Name = "PriceWordsAssemblyControl";
            this.panelCheckToolBar.ResumeLayout(false);
            this.panelCheckToolBar.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
