/*
 * Modal notice with one OK button and a "don't show again" box, whose state the caller reads
 * through NotNotifyAgain after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Notice shown before a bulk adoption: some suggestions cannot be adopted automatically and
    /// have to be applied by hand. NotNotifyAgain tells whether the user asked not to be shown it
    /// again.
    /// </summary>
    public class BulkAdoptInfoDialog : SageForm
    {
        private Label lblInfo;
        private CheckBox chkNotNotify;
        private SageButton btnOK;

        public BulkAdoptInfoDialog()
        {
            InitializeComponent();
        }

        /// <summary>Whether "don't show again" is ticked.</summary>
        public bool NotNotifyAgain
        {
            get { return this.chkNotNotify.Checked; }
        }

        /// <summary>
        /// OK is the only button and the accept button. NotNotifyAgain reflects the box however the
        /// dialog is closed, including through the title bar.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.chkNotNotify = new CheckBox();
            this.btnOK = new SageButton();
            this.SuspendLayout();

            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Size = new Size(316, 48);
            this.lblInfo.Text = "所选建议中有部分需要手动处理，批量采纳只会执行可以自动采纳的建议。";

            this.chkNotNotify.AutoSize = true;
            this.chkNotNotify.Location = new Point(12, 72);
            this.chkNotNotify.Text = "不再提示";

            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(253, 68);
            this.btnOK.Size = new Size(75, 25);
            this.btnOK.Text = "确定";

            this.AcceptButton = this.btnOK;
            this.ClientSize = new Size(340, 105);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.chkNotNotify);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.AO_Operation_Adopt_All;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
