namespace GarveRel.Beidou.Design.EditTool.KR {
    partial class BeidouKRInputPage {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlTab = new System.Windows.Forms.Panel();
            this.pnlHead2 = new System.Windows.Forms.Panel();
            this.pnlHead1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlInput = new System.Windows.Forms.Panel();
            this.btnInput = new GarveRel.Search.Presentation.Controls.SageButton();
            this.cbAdgroup = new System.Windows.Forms.ComboBox();
            this.cbCampaign = new System.Windows.Forms.ComboBox();
            this.rdBtnLocal = new System.Windows.Forms.RadioButton();
            this.rdBtnOnline = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlOper = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.pnlTips = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlKw = new System.Windows.Forms.Panel();
            this.rtxtInput = new System.Windows.Forms.RichTextBox();
            this.panelContainer = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.pnlTab.SuspendLayout();
            this.pnlHead1.SuspendLayout();
            this.pnlInput.SuspendLayout();
            this.pnlOper.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.pnlTips.SuspendLayout();
            this.pnlKw.SuspendLayout();
            this.panelContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.pnlTab);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(463, 23);
            this.panel1.TabIndex = 0;
            // 
            // pnlTab
            // 
            this.pnlTab.Controls.Add(this.pnlHead2);
            this.pnlTab.Controls.Add(this.pnlHead1);
            this.pnlTab.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlTab.Location = new System.Drawing.Point(0, 0);
            this.pnlTab.Name = "pnlTab";
            this.pnlTab.Padding = new System.Windows.Forms.Padding(1, 1, 0, 0);
            this.pnlTab.Size = new System.Drawing.Size(172, 23);
            this.pnlTab.TabIndex = 2;
            this.pnlTab.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTab_Paint);
            // 
            // pnlHead2
            // 
            this.pnlHead2.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlHead2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlHead2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlHead2.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHead2.Location = new System.Drawing.Point(150, 1);
            this.pnlHead2.Name = "pnlHead2";
            this.pnlHead2.Size = new System.Drawing.Size(21, 22);
            this.pnlHead2.TabIndex = 3;
            this.pnlHead2.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlHead2_Paint);
            this.pnlHead2.Click += new System.EventHandler(this.label1_Click);
            // 
            // pnlHead1
            // 
            this.pnlHead1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.pnlHead1.Controls.Add(this.label1);
            this.pnlHead1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pnlHead1.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHead1.Location = new System.Drawing.Point(1, 1);
            this.pnlHead1.Name = "pnlHead1";
            this.pnlHead1.Size = new System.Drawing.Size(149, 22);
            this.pnlHead1.TabIndex = 2;
            this.pnlHead1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(113, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "导入搜索推广关键词";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // pnlInput
            // 
            this.pnlInput.BackColor = System.Drawing.Color.White;
            this.pnlInput.Controls.Add(this.btnInput);
            this.pnlInput.Controls.Add(this.cbAdgroup);
            this.pnlInput.Controls.Add(this.cbCampaign);
            this.pnlInput.Controls.Add(this.rdBtnLocal);
            this.pnlInput.Controls.Add(this.rdBtnOnline);
            this.pnlInput.Controls.Add(this.label4);
            this.pnlInput.Controls.Add(this.label3);
            this.pnlInput.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInput.Location = new System.Drawing.Point(0, 23);
            this.pnlInput.Name = "pnlInput";
            this.pnlInput.Size = new System.Drawing.Size(463, 91);
            this.pnlInput.TabIndex = 5;
            this.pnlInput.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlInput_Paint);
            // 
            // btnInput
            // 
            this.btnInput.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnInput.Location = new System.Drawing.Point(17, 62);
            this.btnInput.Name = "btnInput";
            this.btnInput.Size = new System.Drawing.Size(51, 20);
            this.btnInput.TabIndex = 3;
            this.btnInput.Text = "导入";
            this.btnInput.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInput.UseVisualStyleBackColor = true;
            this.btnInput.Click += new System.EventHandler(this.btnInput_Click);
            // 
            // cbAdgroup
            // 
            this.cbAdgroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAdgroup.FormattingEnabled = true;
            this.cbAdgroup.Location = new System.Drawing.Point(215, 39);
            this.cbAdgroup.Name = "cbAdgroup";
            this.cbAdgroup.Size = new System.Drawing.Size(134, 20);
            this.cbAdgroup.TabIndex = 2;
            this.cbAdgroup.SelectedIndexChanged += new System.EventHandler(this.cbAdgroup_SelectedIndexChanged);
            // 
            // cbCampaign
            // 
            this.cbCampaign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCampaign.FormattingEnabled = true;
            this.cbCampaign.Location = new System.Drawing.Point(79, 39);
            this.cbCampaign.Name = "cbCampaign";
            this.cbCampaign.Size = new System.Drawing.Size(130, 20);
            this.cbCampaign.TabIndex = 2;
            this.cbCampaign.SelectedIndexChanged += new System.EventHandler(this.cbCampaign_SelectedIndexChanged);
            // 
            // rdBtnLocal
            // 
            this.rdBtnLocal.AutoSize = true;
            this.rdBtnLocal.Location = new System.Drawing.Point(169, 13);
            this.rdBtnLocal.Name = "rdBtnLocal";
            this.rdBtnLocal.Size = new System.Drawing.Size(119, 16);
            this.rdBtnLocal.TabIndex = 1;
            this.rdBtnLocal.TabStop = true;
            this.rdBtnLocal.Text = "从本地客户端导入";
            this.rdBtnLocal.UseVisualStyleBackColor = true;
            this.rdBtnLocal.CheckedChanged += new System.EventHandler(this.rdBtnLocal_CheckedChanged);
            // 
            // rdBtnOnline
            // 
            this.rdBtnOnline.AutoSize = true;
            this.rdBtnOnline.Location = new System.Drawing.Point(80, 13);
            this.rdBtnOnline.Name = "rdBtnOnline";
            this.rdBtnOnline.Size = new System.Drawing.Size(83, 16);
            this.rdBtnOnline.TabIndex = 1;
            this.rdBtnOnline.TabStop = true;
            this.rdBtnOnline.Text = "从线上导入";
            this.rdBtnOnline.UseVisualStyleBackColor = true;
            this.rdBtnOnline.CheckedChanged += new System.EventHandler(this.rdBtnOnline_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 38);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(53, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "请选择：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "导入方式：";
            // 
            // pnlOper
            // 
            this.pnlOper.BackColor = System.Drawing.SystemColors.Control;
            this.pnlOper.Controls.Add(this.toolStrip1);
            this.pnlOper.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlOper.Location = new System.Drawing.Point(0, 114);
            this.pnlOper.Name = "pnlOper";
            this.pnlOper.Padding = new System.Windows.Forms.Padding(1);
            this.pnlOper.Size = new System.Drawing.Size(463, 24);
            this.pnlOper.TabIndex = 6;
            this.pnlOper.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlOper_Paint);
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.toolStripButton1});
            this.toolStrip1.Location = new System.Drawing.Point(1, 1);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(461, 22);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.BackColor = System.Drawing.Color.Transparent;
            this.toolStripLabel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(107, 19);
            this.toolStripLabel1.Text = "已添加关键词 0 个";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 19);
            this.toolStripButton1.Text = "添加全部";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // pnlTips
            // 
            this.pnlTips.BackColor = System.Drawing.Color.White;
            this.pnlTips.Controls.Add(this.label2);
            this.pnlTips.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlTips.Location = new System.Drawing.Point(0, 443);
            this.pnlTips.Name = "pnlTips";
            this.pnlTips.Size = new System.Drawing.Size(463, 23);
            this.pnlTips.TabIndex = 7;
            this.pnlTips.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlTips_Paint);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(0, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(305, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "每行一个关键词，每个关键词最多为20个汉字或40个字符";
            // 
            // pnlKw
            // 
            this.pnlKw.BackColor = System.Drawing.Color.White;
            this.pnlKw.Controls.Add(this.rtxtInput);
            this.pnlKw.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlKw.Location = new System.Drawing.Point(0, 138);
            this.pnlKw.Name = "pnlKw";
            this.pnlKw.Padding = new System.Windows.Forms.Padding(3);
            this.pnlKw.Size = new System.Drawing.Size(463, 305);
            this.pnlKw.TabIndex = 8;
            this.pnlKw.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlKw_Paint);
            // 
            // rtxtInput
            // 
            this.rtxtInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtxtInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtInput.Location = new System.Drawing.Point(3, 3);
            this.rtxtInput.Name = "rtxtInput";
            this.rtxtInput.Size = new System.Drawing.Size(457, 299);
            this.rtxtInput.TabIndex = 0;
            this.rtxtInput.Text = "";
            this.rtxtInput.WordWrap = false;
            this.rtxtInput.TextChanged += new System.EventHandler(this.rtxtInput_TextChanged);
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.Color.White;
            this.panelContainer.Controls.Add(this.pnlKw);
            this.panelContainer.Controls.Add(this.pnlTips);
            this.panelContainer.Controls.Add(this.pnlOper);
            this.panelContainer.Controls.Add(this.pnlInput);
            this.panelContainer.Controls.Add(this.panel1);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainer.Location = new System.Drawing.Point(0, 0);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Size = new System.Drawing.Size(463, 466);
            this.panelContainer.TabIndex = 8;
            // 
            // BeidouKRInputPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelContainer);
            this.Name = "BeidouKRInputPage";
            this.Size = new System.Drawing.Size(463, 466);
            this.Load += new System.EventHandler(this.BeidouKRInputPage_Load);
            this.panel1.ResumeLayout(false);
            this.pnlTab.ResumeLayout(false);
            this.pnlHead1.ResumeLayout(false);
            this.pnlHead1.PerformLayout();
            this.pnlInput.ResumeLayout(false);
            this.pnlInput.PerformLayout();
            this.pnlOper.ResumeLayout(false);
            this.pnlOper.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.pnlTips.ResumeLayout(false);
            this.pnlTips.PerformLayout();
            this.pnlKw.ResumeLayout(false);
            this.panelContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelContainer;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlInput;
        private System.Windows.Forms.Panel pnlOper;
        private System.Windows.Forms.Panel pnlTips;
        private System.Windows.Forms.Panel pnlKw;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbAdgroup;
        private System.Windows.Forms.ComboBox cbCampaign;
        private System.Windows.Forms.RadioButton rdBtnLocal;
        private System.Windows.Forms.RadioButton rdBtnOnline;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private GarveRel.Search.Presentation.Controls.SageButton btnInput;
        private System.Windows.Forms.RichTextBox rtxtInput;
        private System.Windows.Forms.Panel pnlTab;
        private System.Windows.Forms.Panel pnlHead2;
        private System.Windows.Forms.Panel pnlHead1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
