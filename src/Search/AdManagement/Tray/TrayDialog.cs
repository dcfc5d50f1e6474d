/*
 * Builds a small question form in code that preselects the stored close behaviour and lets the
 * user change it. Nothing is written until OK, which copies both choices into
 * CustomerSettingHelper.QuickEditorSettings and saves them at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Tray
{
    /// <summary>
    /// Asked when the main window is closed: keep the program running in the notification area, or
    /// exit. OK stores the choice (QuickEditorForm.IsMinimizeToSystemTray) and, when "do not ask
    /// again" is ticked, NeverNotified, then saves the settings; Cancel keeps the window open.
    /// </summary>
    public class TrayDialog : Form
    {
        private readonly RadioButton rbMinimizeToTray;
        private readonly RadioButton rbExit;
        private readonly CheckBox cbNeverNotify;
        private readonly Button btnOK;
        private readonly Button btnCancel;

        public TrayDialog()
        {
            this.SuspendLayout();
            this.Text = SR.TrayDialog_Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(340, 170);

            Label lblMessage = new Label();
            lblMessage.AutoSize = false;
            lblMessage.Location = new Point(16, 14);
            lblMessage.Size = new Size(308, 20);
            lblMessage.Text = SR.TrayDialog_Message;

            // The stored choice decides which radio button starts checked; exactly one of the two
            // is set.
            bool toTray = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMinimizeToSystemTray;
            this.rbMinimizeToTray = new RadioButton();
            this.rbMinimizeToTray.AutoSize = true;
            this.rbMinimizeToTray.Location = new Point(28, 42);
            this.rbMinimizeToTray.Text = SR.TrayDialog_MinimizeToTray;
            this.rbMinimizeToTray.Checked = toTray;

            this.rbExit = new RadioButton();
            this.rbExit.AutoSize = true;
            this.rbExit.Location = new Point(28, 68);
            this.rbExit.Text = SR.TrayDialog_Exit;
            this.rbExit.Checked = !toTray;

            // Starts unticked every time, whatever NeverNotified currently holds.
            this.cbNeverNotify = new CheckBox();
            this.cbNeverNotify.AutoSize = true;
            this.cbNeverNotify.Location = new Point(16, 102);
            this.cbNeverNotify.Text = SR.TrayDialog_NeverNotify;

            this.btnOK = new Button();
            this.btnOK.Size = new Size(80, 25);
            this.btnOK.Location = new Point(158, 134);
            this.btnOK.Text = SR.TrayDialog_OK;
            // OK has no DialogResult of its own; btnOK_Click sets it after saving, so the form
            // closes with OK only once the settings are written.
            this.btnOK.Click += new EventHandler(this.btnOK_Click);

            this.btnCancel = new Button();
            this.btnCancel.Size = new Size(80, 25);
            this.btnCancel.Location = new Point(246, 134);
            this.btnCancel.Text = SR.Security_PP_Cancel;
            // Cancel closes through its DialogResult alone and stores nothing.
            this.btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.AddRange(new Control[] { lblMessage, this.rbMinimizeToTray, this.rbExit, this.cbNeverNotify, this.btnOK, this.btnCancel });
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ResumeLayout(false);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMinimizeToSystemTray = this.rbMinimizeToTray.Checked;
            // The box is copied as it stands, so OK with the box unticked writes NeverNotified as
            // false even if it was true before.
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.NeverNotified = this.cbNeverNotify.Checked;
            // Saving here keeps the choice even if the caller does nothing more with it.
            CustomerSettingHelper.SaveSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
