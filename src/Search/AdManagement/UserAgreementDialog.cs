using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Shows the end-user licence agreement, read-only, with a close button.
    /// </summary>
    public class UserAgreementDialog : Form
    {
        public UserAgreementDialog()
        {
            this.SuspendLayout();
            this.Text = SR.Mi_LicenseAgreement;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(520, 420);

            RichTextBox txtAgreement = new RichTextBox();
            txtAgreement.ReadOnly = true;
            txtAgreement.BackColor = SystemColors.Window;
            txtAgreement.Location = new Point(12, 12);
            txtAgreement.Size = new Size(496, 360);
            txtAgreement.Text = SR.UserAgreementDialog_Text;

            Button btnClose = new Button();
            btnClose.Size = new Size(80, 25);
            btnClose.Location = new Point(428, 384);
            btnClose.Text = SR.TrayDialog_OK;
            btnClose.DialogResult = DialogResult.OK;

            this.Controls.Add(txtAgreement);
            this.Controls.Add(btnClose);
            this.AcceptButton = btnClose;
            this.CancelButton = btnClose;
            this.ResumeLayout(false);
        }
    }
}
