namespace GarveRel.Beidou.Design.EditTool.InterestEditor
{
    partial class BeidouInterestEditDlg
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
            this.paneTypeSelect = new System.Windows.Forms.Panel();
            this.rbtCustom = new System.Windows.Forms.RadioButton();
            this.rtnAll = new System.Windows.Forms.RadioButton();
            this.lblSelectInterest = new System.Windows.Forms.Label();
            this.paneInterestSelect = new System.Windows.Forms.Panel();
            this.beidouInterestControl1 = new BeidouInterestControl();
            this.paneOk = new System.Windows.Forms.Panel();
            this.btnCancel = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnOK = new GarveRel.Search.Presentation.Controls.SageButton();
            this.paneTypeSelect.SuspendLayout();
            this.paneInterestSelect.SuspendLayout();
            this.paneOk.SuspendLayout();
            this.SuspendLayout();
            // 
            // paneTypeSelect
            // 
            this.paneTypeSelect.Controls.Add(this.rbtCustom);
            this.paneTypeSelect.Controls.Add(this.rtnAll);
            this.paneTypeSelect.Controls.Add(this.lblSelectInterest);
            this.paneTypeSelect.Dock = System.Windows.Forms.DockStyle.Top;
            this.paneTypeSelect.Location = new System.Drawing.Point(0, 0);
            this.paneTypeSelect.Name = "paneTypeSelect";
            this.paneTypeSelect.Size = new System.Drawing.Size(552, 98);
            this.paneTypeSelect.TabIndex = 0;
            // 
            // rbtCustom
            // 
            this.rbtCustom.AutoSize = true;
            this.rbtCustom.Location = new System.Drawing.Point(17, 63);
            this.rbtCustom.Name = "rbtCustom";
            this.rbtCustom.Size = new System.Drawing.Size(71, 16);
            this.rbtCustom.TabIndex = 2;
            this.rbtCustom.TabStop = true;
            this.rbtCustom.Text = "选择兴趣";
            this.rbtCustom.UseVisualStyleBackColor = true;
            this.rbtCustom.CheckedChanged += new System.EventHandler(this.rbtCustom_CheckedChanged);
            // 
            // rtnAll
            // 
            this.rtnAll.AutoSize = true;
            this.rtnAll.Location = new System.Drawing.Point(17, 41);
            this.rtnAll.Name = "rtnAll";
            this.rtnAll.Size = new System.Drawing.Size(47, 16);
            this.rtnAll.TabIndex = 1;
            this.rtnAll.TabStop = true;
            this.rtnAll.Text = "不限";
            this.rtnAll.UseVisualStyleBackColor = true;
            this.rtnAll.CheckedChanged += new System.EventHandler(this.rtnAll_CheckedChanged);
            // 
            // lblSelectInterest
            // 
            this.lblSelectInterest.AutoSize = true;
            this.lblSelectInterest.Location = new System.Drawing.Point(15, 15);
            this.lblSelectInterest.Name = "lblSelectInterest";
            this.lblSelectInterest.Size = new System.Drawing.Size(65, 12);
            this.lblSelectInterest.TabIndex = 0;
            this.lblSelectInterest.Text = "请选择兴趣";
            // 
            // paneInterestSelect
            // 
            this.paneInterestSelect.Controls.Add(this.beidouInterestControl1);
            this.paneInterestSelect.Location = new System.Drawing.Point(0, 98);
            this.paneInterestSelect.Name = "paneInterestSelect";
            this.paneInterestSelect.Size = new System.Drawing.Size(552, 326);
            this.paneInterestSelect.TabIndex = 1;
            // 
            // beidouInterestControl1
            // 
            this.beidouInterestControl1.Location = new System.Drawing.Point(29, 0);
            this.beidouInterestControl1.Name = "beidouInterestControl1";
            this.beidouInterestControl1.Size = new System.Drawing.Size(499, 320);
            this.beidouInterestControl1.TabIndex = 0;
            // 
            // paneOk
            // 
            this.paneOk.Controls.Add(this.btnCancel);
            this.paneOk.Controls.Add(this.btnOK);
            this.paneOk.Location = new System.Drawing.Point(29, 429);
            this.paneOk.Name = "paneOk";
            this.paneOk.Size = new System.Drawing.Size(499, 36);
            this.paneOk.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(421, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DescriptionFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOK.Location = new System.Drawing.Point(322, 5);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.TextFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // BeidouInterestEditDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(552, 469);
            this.Controls.Add(this.paneInterestSelect);
            this.Controls.Add(this.paneTypeSelect);
            this.Controls.Add(this.paneOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouInterestEditDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "兴趣";
            this.paneTypeSelect.ResumeLayout(false);
            this.paneTypeSelect.PerformLayout();
            this.paneInterestSelect.ResumeLayout(false);
            this.paneOk.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel paneTypeSelect;
        private System.Windows.Forms.Panel paneInterestSelect;
        private System.Windows.Forms.Label lblSelectInterest;
        private System.Windows.Forms.RadioButton rtnAll;
        private System.Windows.Forms.RadioButton rbtCustom;
        private BeidouInterestControl beidouInterestControl1;
        private System.Windows.Forms.Panel paneOk;
        private GarveRel.Search.Presentation.Controls.SageButton btnOK;
        private GarveRel.Search.Presentation.Controls.SageButton btnCancel;
    }
}
