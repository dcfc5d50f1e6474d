/*
 * Shows a multi-line box of excluded IP entries and checks each entry before closing with OK. The
 * constructor fills the box. ExcludeIPs normalises the lines, and btnOK_Click validates that
 * normalised list through the overridable IsValidEntry, so a subclass can change the accepted
 * format and, through TipText, the hint shown.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Edits a campaign's excluded IPs, one a line. It opens with the IPs handed in (null: none);
    /// OK is refused while a line is not an accepted entry. ExcludeIPs gives the list back, blank
    /// lines and repeats dropped.
    /// </summary>
    public class PhoenixExcludeIPEditor : SageForm
    {
        private Label lblTip;
        private TextBox txtIPs;
        private SageButton btnOK;
        private SageButton btnCancel;

        public PhoenixExcludeIPEditor(string[] excludeIPs)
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

        protected string TipText
        {
            get { return this.lblTip.Text; }
            set { this.lblTip.Text = value; }
        }

        /// <summary>
        /// A dotted IPv4 address whose last part may be "*".
        /// </summary>
        protected virtual bool IsValidEntry(string entry)
        {
            return SEMObjectValidationUtility.IpRegex.IsMatch(entry);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the first failing entry is reported, and blank lines never fail because
            // ExcludeIPs drops them.
            string wrong = this.ExcludeIPs.FirstOrDefault(x => !this.IsValidEntry(x));
            if (wrong != null)
            {
                SageMessageBox.Show(this, "IP地址输入不合法：" + wrong, SR.MessageBox_Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // OK has no DialogResult of its own, so a wrong entry keeps the dialog open.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void InitializeComponent()
        {
            this.lblTip = new Label();
            this.txtIPs = new TextBox();
            this.btnOK = new SageButton();
            this.btnCancel = new SageButton();
            this.SuspendLayout();

            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(12, 10);
            this.lblTip.Text = "每行一个IP地址，最后一段可为*：";

            this.txtIPs.AcceptsReturn = true;
            this.txtIPs.Location = new Point(12, 32);
            this.txtIPs.Multiline = true;
            this.txtIPs.ScrollBars = ScrollBars.Vertical;
            this.txtIPs.Size = new Size(296, 200);
            this.txtIPs.TabIndex = 0;

            this.btnOK.Location = new Point(152, 244);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";

            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(233, 244);
            this.btnCancel.Size = new Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";

            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 281);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.txtIPs);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.Campaign_Column_ExcludeIP;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
