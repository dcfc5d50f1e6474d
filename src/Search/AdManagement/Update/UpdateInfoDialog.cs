using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarveRel.Search.AdManagement.Update
{
    /// <summary>
    /// The online-update dialog: a title picture and the update notes (AutoUpdateTitleCtl,
    /// AutoUpdateContentCtl) above an "update now" and a "later" button. It shows one of three
    /// states: an update is available (SetUpdate, with SetUpdateLevel telling whether it is
    /// forced), no update (SetNoUpdate), or the update just installed (SetUpdateSuccess).
    /// "Update now" hands over to ConfirmUpdateHandler; a forced update cannot be put off.
    /// </summary>
    public class UpdateInfoDialog : Form
    {
        private readonly AutoUpdateTitleCtl titleCtl;
        private readonly AutoUpdateContentCtl contentCtl;
        private readonly Button btnUpdate;
        private readonly Button btnClose;
        private bool isForcePrompt;

        public UpdateInfoDialog()
        {
            this.SuspendLayout();
            this.Text = SR.Update;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;

            this.titleCtl = new AutoUpdateTitleCtl();
            this.titleCtl.Dock = DockStyle.Top;

            this.contentCtl = new AutoUpdateContentCtl();
            this.contentCtl.Dock = DockStyle.Fill;

            Panel buttonPanel = new Panel();
            buttonPanel.Dock = DockStyle.Bottom;
            buttonPanel.Height = 40;

            this.btnClose = new Button();
            this.btnClose.Size = new Size(90, 25);
            this.btnClose.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.btnClose.DialogResult = DialogResult.Cancel;

            this.btnUpdate = new Button();
            this.btnUpdate.Size = new Size(90, 25);
            this.btnUpdate.Anchor = AnchorStyles.Right | AnchorStyles.Bottom;
            this.btnUpdate.Text = SR.UpdateInfoDialog_UpdateNow;
            this.btnUpdate.Click += new EventHandler(this.btnUpdate_Click);

            buttonPanel.Controls.Add(this.btnUpdate);
            buttonPanel.Controls.Add(this.btnClose);

            this.Controls.Add(this.contentCtl);
            this.Controls.Add(this.titleCtl);
            this.Controls.Add(buttonPanel);
            this.ClientSize = new Size(Math.Max(460, this.titleCtl.Width), this.titleCtl.Height + 300 + buttonPanel.Height);
            this.btnClose.Location = new Point(buttonPanel.Width - this.btnClose.Width - 12, 8);
            this.btnUpdate.Location = new Point(this.btnClose.Left - this.btnUpdate.Width - 8, 8);
            this.CancelButton = this.btnClose;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Called with the forced flag when the user chooses to update now.
        /// </summary>
        public Action<bool> ConfirmUpdateHandler { get; set; }

        /// <summary>
        /// An update to newVersionString is available.
        /// </summary>
        public void SetUpdate(string newVersionString)
        {
            this.titleCtl.SetUpdateTitleImg(false);
            this.contentCtl.SetUpdateContentString(newVersionString);
            this.btnUpdate.Visible = true;
            this.btnClose.Text = SR.UpdateInfoDialog_Later;
        }

        /// <summary>
        /// A forced update offers no way to put it off: no "later" button, no close box.
        /// </summary>
        public void SetUpdateLevel(bool isForcePrompt)
        {
            this.isForcePrompt = isForcePrompt;
            this.btnClose.Visible = !isForcePrompt;
            this.ControlBox = !isForcePrompt;
        }

        /// <summary>
        /// The program is up to date.
        /// </summary>
        public void SetNoUpdate()
        {
            this.ResetLevel();
            this.titleCtl.SetUpdateTitleImg(true);
            this.contentCtl.SetNoUpdateContentString();
            this.btnUpdate.Visible = false;
            this.btnClose.Text = SR.UpdateInfoDialog_Close;
        }

        /// <summary>
        /// The program was just updated from oldVersionString: shows what changed.
        /// </summary>
        public void SetUpdateSuccess(string oldVersionString)
        {
            this.ResetLevel();
            this.titleCtl.SetUpdateTitleImg(true);
            this.contentCtl.SetUpdateSuccess(oldVersionString);
            this.btnUpdate.Visible = false;
            this.btnClose.Text = SR.UpdateInfoDialog_Close;
        }

        private void ResetLevel()
        {
            this.isForcePrompt = false;
            this.btnClose.Visible = true;
            this.ControlBox = true;
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            Action<bool> handler = this.ConfirmUpdateHandler;
            if (handler != null)
            {
                handler(this.isForcePrompt);
            }
            else
            {
                this.Close();
            }
        }
    }
}
