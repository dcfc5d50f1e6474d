namespace GarveRel.Search.AdManagement.KeywordsAssemble
{
    partial class AssemblyPageControl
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssemblyPageControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.switchLabelSimply = new GarveRel.Search.Presentation.EditorControl.SwitchLabel();
            this.switchLabelPriceWords = new GarveRel.Search.Presentation.EditorControl.SwitchLabel();
            this.panelAssemble = new System.Windows.Forms.Panel();
            this.simplyAssembleControl = new GarveRel.Search.AdManagement.KeywordsAssemble.SimplyAssemblyControl();
            this.buttonAssemble = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelAssemble.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(187)))), ((int)(((byte)(187)))));
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.switchLabelSimply, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.switchLabelPriceWords, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // switchLabelSimply
            // 
            resources.ApplyResources(this.switchLabelSimply, "switchLabelSimply");
            this.switchLabelSimply.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(191)))));
            this.switchLabelSimply.IsSelected = false;
            this.switchLabelSimply.Name = "switchLabelSimply";
            // 
            // switchLabelPriceWords
            // 
            resources.ApplyResources(this.switchLabelPriceWords, "switchLabelPriceWords");
            this.switchLabelPriceWords.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(105)))), ((int)(((byte)(191)))));
            this.switchLabelPriceWords.IsSelected = false;
            this.switchLabelPriceWords.Name = "switchLabelPriceWords";
            // 
            // panelAssemble
            // 
            this.panelAssemble.Controls.Add(this.simplyAssembleControl);
            resources.ApplyResources(this.panelAssemble, "panelAssemble");
            this.panelAssemble.Name = "panelAssemble";
            this.panelAssemble.Paint += new System.Windows.Forms.PaintEventHandler(this.panelAssemble_Paint);
            // 
            // simplyAssembleControl
            // 
            resources.ApplyResources(this.simplyAssembleControl, "simplyAssembleControl");
            this.simplyAssembleControl.AssemblyPageControl = null;
            this.simplyAssembleControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.simplyAssembleControl.Name = "simplyAssembleControl";
            // 
            // buttonAssemble
            // 
            resources.ApplyResources(this.buttonAssemble, "buttonAssemble");
            this.buttonAssemble.Name = "buttonAssemble";
            this.buttonAssemble.UseVisualStyleBackColor = true;
            this.buttonAssemble.Click += new System.EventHandler(this.buttonAssemble_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.buttonAssemble, 1, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // AssemblyPageControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelAssemble);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.Name = "AssemblyPageControl";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelAssemble.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Collections.Generic.Dictionary<Presentation.EditorControl.SwitchLabel, AssemblyControlBase> _dictSwitchLabelToControls;
        private System.Collections.Generic.Dictionary<Presentation.EditorControl.SwitchLabel, AssembleModelBase> _dictSwitchLabelToModels;

        private Presentation.EditorControl.SwitchLabel[] _switchLabels;

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Presentation.EditorControl.SwitchLabel switchLabelSimply;
        private Presentation.EditorControl.SwitchLabel switchLabelPriceWords;
        private System.Windows.Forms.Panel panelAssemble;
        private System.Windows.Forms.Button buttonAssemble;
        private SimplyAssemblyControl simplyAssembleControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;

        private PriceWordsAssemblyControl _priceWordsAssembleControl;

        private AssembleModelBase _currentModel;

        public KeywordsAssembleForm KeywordsAssembleForm { get; set; }
    }
}
