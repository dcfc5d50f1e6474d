/*
 * Shows a multiline box seeded with the given IPs. On OK it tests each cleaned line against
 * SEMObjectValidationUtility.IpRegex before closing; Cancel closes through CancelButton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Design.EditTool
{
    /// <summary>
    /// Edits an ad group's excluded IPs, one a line. It opens with the IPs handed in (null: none);
    /// OK is refused while a line is not an IP address (the last part may be "*"). ExcludeIPs
    /// gives the list back, blank lines and repeats dropped.
    /// </summary>
    public class BeidouExcludeIPEditor : SageForm
    {
        private Label lblTip;
        private TextBox txtIPs;
        private Button btnOK;
        private Button btnCancel;

        public BeidouExcludeIPEditor(string[] excludeIPs)
        {
            InitializeComponent();
            if (excludeIPs != null)
            {
                this.txtIPs.Lines = excludeIPs;
            }
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
        }

        /// <summary>
        /// The IPs entered.
        /// </summary>
        public string[] ExcludeIPs
        {
            get
            {
                return this.txtIPs.Lines.Select(x => x.Trim()).Where(x => x.Length > 0).Distinct().ToArray();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Checks the cleaned list rather than the raw lines, so blank lines never block OK.
            // The first failing entry is named in the error and the dialog stays open.
            string wrong = this.ExcludeIPs.FirstOrDefault(x => !SEMObjectValidationUtility.IpRegex.IsMatch(x));
            if (wrong != null)
            {
                SageMessageBox.Show(this, "IP地址输入不合法：" + wrong, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.txtIPs = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Name = "lblTip";
            this.lblTip.Text = "每行一个IP地址，最后一段可为*：";
            // 
            // txtIPs
            // 
            this.txtIPs.AcceptsReturn = true;
            this.txtIPs.Location = new Point(12, 32);
            this.txtIPs.Multiline = true;
            this.txtIPs.Name = "txtIPs";
            this.txtIPs.ScrollBars = ScrollBars.Vertical;
            this.txtIPs.Size = new Size(296, 200);
            this.txtIPs.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(152, 244);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            // 
            // BeidouExcludeIPEditor
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 281);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtIPs);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BeidouExcludeIPEditor";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "排除IP";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
