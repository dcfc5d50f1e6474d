using GarveRel.PhoenixManagementObjects.Design;

namespace GarveRel.Beidou.Design.TabPages.QTWordTabPage
{
    partial class QTWordEditorControl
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.labQualificationValue = new System.Windows.Forms.Label();
            this.labQTWordTitle = new System.Windows.Forms.Label();
            this.labQualificationTitle = new System.Windows.Forms.Label();
            this.txtQTWordName = new GarveRel.PhoenixManagementObjects.Design.PhoenixTextInputEditor();
            this.lblStatus = new System.Windows.Forms.Label();
            this.lblReplaceText = new System.Windows.Forms.LinkLabel();
            this.lblAppendText = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // labQualificationValue
            // 
            this.labQualificationValue.AccessibleDescription = "labQualificationValue";
            this.labQualificationValue.AccessibleName = "labQualificationValue";
            this.labQualificationValue.AutoSize = true;
            this.labQualificationValue.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labQualificationValue.ForeColor = System.Drawing.Color.Black;
            this.labQualificationValue.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labQualificationValue.Location = new System.Drawing.Point(99, 38);
            this.labQualificationValue.Margin = new System.Windows.Forms.Padding(0);
            this.labQualificationValue.Name = "labQualificationValue";
            this.labQualificationValue.Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.labQualificationValue.Size = new System.Drawing.Size(0, 14);
            this.labQualificationValue.TabIndex = 275;
            // 
            // labQTWordTitle
            // 
            this.labQTWordTitle.AccessibleDescription = "labQTWordTitle";
            this.labQTWordTitle.AccessibleName = "labQTWordTitle";
            this.labQTWordTitle.AutoSize = true;
            this.labQTWordTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labQTWordTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labQTWordTitle.Location = new System.Drawing.Point(11, 12);
            this.labQTWordTitle.Name = "labQTWordTitle";
            this.labQTWordTitle.Size = new System.Drawing.Size(53, 12);
            this.labQTWordTitle.TabIndex = 277;
            this.labQTWordTitle.Text = "关键词：";
            // 
            // labQualificationTitle
            // 
            this.labQualificationTitle.AccessibleDescription = "labQualificationTitle";
            this.labQualificationTitle.AccessibleName = "labQualificationTitle";
            this.labQualificationTitle.AutoSize = true;
            this.labQualificationTitle.ForeColor = System.Drawing.Color.DimGray;
            this.labQualificationTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labQualificationTitle.Location = new System.Drawing.Point(11, 39);
            this.labQualificationTitle.Name = "labQualificationTitle";
            this.labQualificationTitle.Size = new System.Drawing.Size(65, 12);
            this.labQualificationTitle.TabIndex = 276;
            this.labQualificationTitle.Text = "展现资格：";
            // 
            // txtQTWordName
            // 
            this.txtQTWordName.AccessibleName = "txtQTWordName";
            this.txtQTWordName.AllowNullValue = false;
            this.txtQTWordName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtQTWordName.DefaultMultiDisplayText = null;
            this.txtQTWordName.DefaultSingleDisplayText = null;
            this.txtQTWordName.GetMultiDefaultValueFunc = null;
            this.txtQTWordName.GetMultiDefaultValueLeaveFunc = null;
            this.txtQTWordName.GetSignDefaultValueFunc = null;
            this.txtQTWordName.Location = new System.Drawing.Point(101, 9);
            this.txtQTWordName.MaxByteLength = 0;
            this.txtQTWordName.MaxDouble = null;
            this.txtQTWordName.MaxLength = 256;
            this.txtQTWordName.MinDouble = null;
            this.txtQTWordName.Name = "txtQTWordName";
            this.txtQTWordName.GotFocus += new System.EventHandler(this.txtQTWordName_GotFocus);
            this.txtQTWordName.Size = new System.Drawing.Size(467, 21);
            this.txtQTWordName.TabIndex = 281;
            // 
            // lblStatus
            // 
            this.lblStatus.AccessibleDescription = "lblStatus";
            this.lblStatus.AccessibleName = "";
            this.lblStatus.AutoSize = true;
            this.lblStatus.ForeColor = System.Drawing.Color.Black;
            this.lblStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblStatus.Location = new System.Drawing.Point(101, 38);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(17, 12);
            this.lblStatus.TabIndex = 282;
            this.lblStatus.Text = "--";
            // 
            // lblReplaceText
            // 
            this.lblReplaceText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReplaceText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblReplaceText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblReplaceText.Location = new System.Drawing.Point(586, 12);
            this.lblReplaceText.MaximumSize = new System.Drawing.Size(53, 12);
            this.lblReplaceText.MinimumSize = new System.Drawing.Size(53, 12);
            this.lblReplaceText.Name = "lblReplaceText";
            this.lblReplaceText.Size = new System.Drawing.Size(53, 12);
            this.lblReplaceText.TabIndex = 283;
            this.lblReplaceText.TabStop = true;
            this.lblReplaceText.Text = "文字替换";
            this.lblReplaceText.Visible = false;
            this.lblReplaceText.Click += new System.EventHandler(this.lblReplaceText_Click);
            // 
            // lblAppendText
            // 
            this.lblAppendText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAppendText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblAppendText.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.lblAppendText.Location = new System.Drawing.Point(651, 12);
            this.lblAppendText.MaximumSize = new System.Drawing.Size(67, 14);
            this.lblAppendText.MinimumSize = new System.Drawing.Size(67, 14);
            this.lblAppendText.Name = "lblAppendText";
            this.lblAppendText.Size = new System.Drawing.Size(67, 14);
            this.lblAppendText.TabIndex = 284;
            this.lblAppendText.TabStop = true;
            this.lblAppendText.Text = "前后缀插入";
            this.lblAppendText.Visible = false;
            this.lblAppendText.Click += new System.EventHandler(this.lblAppendText_Click);
            // 
            // QTWordEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblReplaceText);
            this.Controls.Add(this.lblAppendText);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.txtQTWordName);
            this.Controls.Add(this.labQualificationValue);
            this.Controls.Add(this.labQTWordTitle);
            this.Controls.Add(this.labQualificationTitle);
            this.Name = "QTWordEditorControl";
            this.Size = new System.Drawing.Size(800, 68);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labQualificationValue;
        private System.Windows.Forms.Label labQTWordTitle;
        private System.Windows.Forms.Label labQualificationTitle;
        private PhoenixTextInputEditor txtQTWordName;
        private System.Windows.Forms.Label lblStatus;
        protected System.Windows.Forms.LinkLabel lblReplaceText;
        protected System.Windows.Forms.LinkLabel lblAppendText;
    }
}
