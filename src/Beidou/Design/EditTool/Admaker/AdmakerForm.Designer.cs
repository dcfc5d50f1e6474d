namespace GarveRel.Beidou.Design.EditTool.Admaker
{
    partial class AdmakerForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlAdContainer = new System.Windows.Forms.Panel();
            this.pnlAdContent = new System.Windows.Forms.Panel();
            this.pnlPage = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.pnlContainer = new System.Windows.Forms.Panel();
            this.btnRefresh = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnClose = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnSave = new GarveRel.Search.Presentation.Controls.SageButton();
            this.pnlAdContainer.SuspendLayout();
            this.pnlPage.SuspendLayout();
            this.pnlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAdContainer
            // 
            this.pnlAdContainer.AccessibleDescription = "pnlAdContainer";
            this.pnlAdContainer.AccessibleName = "pnlAdContainer";
            this.pnlAdContainer.BackColor = System.Drawing.Color.Transparent;
            this.pnlAdContainer.Controls.Add(this.pnlAdContent);
            this.pnlAdContainer.Controls.Add(this.pnlPage);
            this.pnlAdContainer.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlAdContainer.Location = new System.Drawing.Point(10, 10);
            this.pnlAdContainer.Name = "pnlAdContainer";
            this.pnlAdContainer.Size = new System.Drawing.Size(639, 423);
            this.pnlAdContainer.TabIndex = 0;
            // 
            // pnlAdContent
            // 
            this.pnlAdContent.AccessibleDescription = "pnlAdContent";
            this.pnlAdContent.AccessibleName = "pnlAdContent";
            this.pnlAdContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAdContent.Location = new System.Drawing.Point(0, 0);
            this.pnlAdContent.Name = "pnlAdContent";
            this.pnlAdContent.Size = new System.Drawing.Size(639, 379);
            this.pnlAdContent.TabIndex = 2;
            this.pnlAdContent.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlAdContent_Paint);
            // 
            // pnlPage
            // 
            this.pnlPage.AccessibleDescription = "pnlPage";
            this.pnlPage.AccessibleName = "pnlPage";
            this.pnlPage.Controls.Add(this.label1);
            this.pnlPage.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlPage.Location = new System.Drawing.Point(0, 379);
            this.pnlPage.Name = "pnlPage";
            this.pnlPage.Size = new System.Drawing.Size(639, 44);
            this.pnlPage.TabIndex = 1;
            this.pnlPage.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPage_Paint);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "已选择：无";
            this.label1.Visible = false;
            // 
            // pnlContainer
            // 
            this.pnlContainer.AccessibleDescription = "pnlContainer";
            this.pnlContainer.AccessibleName = "pnlContainer";
            this.pnlContainer.BackColor = System.Drawing.Color.White;
            this.pnlContainer.Controls.Add(this.btnRefresh);
            this.pnlContainer.Controls.Add(this.btnClose);
            this.pnlContainer.Controls.Add(this.btnSave);
            this.pnlContainer.Controls.Add(this.pnlAdContainer);
            this.pnlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContainer.Location = new System.Drawing.Point(0, 0);
            this.pnlContainer.Name = "pnlContainer";
            this.pnlContainer.Padding = new System.Windows.Forms.Padding(10);
            this.pnlContainer.Size = new System.Drawing.Size(659, 482);
            this.pnlContainer.TabIndex = 1;
            // 
            // btnRefresh
            // 
            this.btnRefresh.AccessibleDescription = "btnRefresh";
            this.btnRefresh.AccessibleName = "btnRefresh";
            this.btnRefresh.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefresh.Location = new System.Drawing.Point(14, 449);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(77, 21);
            this.btnRefresh.TabIndex = 3;
            this.btnRefresh.Text = "刷新";
            this.btnRefresh.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = "btnClose";
            this.btnClose.AccessibleName = "btnClose";
            this.btnClose.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(572, 449);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(77, 21);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            this.btnSave.AccessibleDescription = "btnSave";
            this.btnSave.AccessibleName = "btnSave";
            this.btnSave.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSave.Location = new System.Drawing.Point(466, 449);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(77, 21);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "导入";
            this.btnSave.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // AdmakerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(659, 482);
            this.Controls.Add(this.pnlContainer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdmakerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "从媒体库导入";
            this.pnlAdContainer.ResumeLayout(false);
            this.pnlPage.ResumeLayout(false);
            this.pnlPage.PerformLayout();
            this.pnlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAdContainer;
        private System.Windows.Forms.Panel pnlPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlContainer;
        private GarveRel.Search.Presentation.Controls.SageButton btnSave;
        private GarveRel.Search.Presentation.Controls.SageButton btnClose;
        private System.Windows.Forms.Panel pnlAdContent;
        private GarveRel.Search.Presentation.Controls.SageButton btnRefresh;
    }
}
