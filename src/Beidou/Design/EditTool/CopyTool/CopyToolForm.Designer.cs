namespace GarveRel.Beidou.Design.EditTool.CopyTool
{
    partial class CopyToolForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CopyToolForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancelCopy = new GarveRel.Search.Presentation.Controls.SageButton();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.chbReplace = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlViewer = new System.Windows.Forms.Panel();
            this.pnlRightTree = new System.Windows.Forms.Panel();
            this.pnlLeftTree = new System.Windows.Forms.Panel();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnSubmit = new GarveRel.Search.Presentation.Controls.SageButton();
            this.label1 = new System.Windows.Forms.Label();
            this.cobSelectedType = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.btnCancelCopy);
            this.panel1.Controls.Add(this.pnlContent);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSubmit);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cobSelectedType);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(813, 518);
            this.panel1.TabIndex = 12;
            // 
            // btnCancelCopy
            // 
            this.btnCancelCopy.AccessibleDescription = "btnCancelCopy";
            this.btnCancelCopy.AccessibleName = "btnCancelCopy";
            this.btnCancelCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelCopy.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancelCopy.Location = new System.Drawing.Point(453, 486);
            this.btnCancelCopy.Name = "btnCancelCopy";
            this.btnCancelCopy.Size = new System.Drawing.Size(93, 22);
            this.btnCancelCopy.TabIndex = 17;
            this.btnCancelCopy.Text = "撤销复制";
            this.btnCancelCopy.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancelCopy.UseVisualStyleBackColor = true;
            this.btnCancelCopy.Visible = false;
            // 
            // pnlContent
            // 
            this.pnlContent.AccessibleDescription = "pnlContent";
            this.pnlContent.AccessibleName = "pnlContent";
            this.pnlContent.Controls.Add(this.pictureBox1);
            this.pnlContent.Controls.Add(this.chbReplace);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.pnlViewer);
            this.pnlContent.Controls.Add(this.pnlRightTree);
            this.pnlContent.Controls.Add(this.pnlLeftTree);
            this.pnlContent.Location = new System.Drawing.Point(2, 41);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(809, 442);
            this.pnlContent.TabIndex = 16;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Location = new System.Drawing.Point(559, 183);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 50);
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // chbReplace
            // 
            this.chbReplace.AccessibleDescription = "chbReplace";
            this.chbReplace.AccessibleName = "chbReplace";
            this.chbReplace.AutoSize = true;
            this.chbReplace.Location = new System.Drawing.Point(13, 419);
            this.chbReplace.Name = "chbReplace";
            this.chbReplace.Size = new System.Drawing.Size(276, 16);
            this.chbReplace.TabIndex = 14;
            this.chbReplace.Text = "用这些物料替换目标推广组或推广计划中的配置";
            this.chbReplace.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "指定推广组的信息复制到其他推广组";
            // 
            // pnlViewer
            // 
            this.pnlViewer.AccessibleDescription = "pnlViewer";
            this.pnlViewer.AccessibleName = "pnlViewer";
            this.pnlViewer.AutoScroll = true;
            this.pnlViewer.BackColor = System.Drawing.Color.White;
            this.pnlViewer.Location = new System.Drawing.Point(213, 34);
            this.pnlViewer.Name = "pnlViewer";
            this.pnlViewer.Size = new System.Drawing.Size(331, 369);
            this.pnlViewer.TabIndex = 12;
            // 
            // pnlRightTree
            // 
            this.pnlRightTree.AutoScroll = true;
            this.pnlRightTree.BackColor = System.Drawing.Color.White;
            this.pnlRightTree.Location = new System.Drawing.Point(598, 34);
            this.pnlRightTree.Name = "pnlRightTree";
            this.pnlRightTree.Size = new System.Drawing.Size(200, 369);
            this.pnlRightTree.TabIndex = 11;
            // 
            // pnlLeftTree
            // 
            this.pnlLeftTree.AutoScroll = true;
            this.pnlLeftTree.BackColor = System.Drawing.Color.White;
            this.pnlLeftTree.Location = new System.Drawing.Point(13, 34);
            this.pnlLeftTree.Name = "pnlLeftTree";
            this.pnlLeftTree.Size = new System.Drawing.Size(200, 369);
            this.pnlLeftTree.TabIndex = 10;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleDescription = "btnCancel";
            this.btnCancel.AccessibleName = "btnCancel";
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(712, 486);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(65, 22);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.AccessibleDescription = "btnSubmit";
            this.btnSubmit.AccessibleName = "btnSubmit";
            this.btnSubmit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSubmit.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSubmit.Location = new System.Drawing.Point(618, 486);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(65, 22);
            this.btnSubmit.TabIndex = 14;
            this.btnSubmit.Text = "确定";
            this.btnSubmit.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSubmit.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "请选择复制类型：";
            // 
            // cobSelectedType
            // 
            this.cobSelectedType.AccessibleDescription = "cobSelectedType";
            this.cobSelectedType.AccessibleName = "cobSelectedType";
            this.cobSelectedType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cobSelectedType.FormattingEnabled = true;
            this.cobSelectedType.Items.AddRange(new object[] {
            "无",
            "推广组",
            "图片创意",
            "文字创意",
            "自选行业",
            "自选网站",
            "关键词",
            "兴趣"});
            this.cobSelectedType.Location = new System.Drawing.Point(117, 15);
            this.cobSelectedType.Name = "cobSelectedType";
            this.cobSelectedType.Size = new System.Drawing.Size(121, 20);
            this.cobSelectedType.TabIndex = 12;
            // 
            // CopyToolForm
            // 
            this.AccessibleDescription = "CopyToolForm";
            this.AccessibleName = "CopyToolForm";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 518);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CopyToolForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "复制工具";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancelCopy;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.CheckBox chbReplace;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlViewer;
        private System.Windows.Forms.Panel pnlRightTree;
        private System.Windows.Forms.Panel pnlLeftTree;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
        private GarveRel.Search.Presentation.Controls.SageButton btnSubmit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cobSelectedType;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
