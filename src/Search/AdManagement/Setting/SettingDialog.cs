/*
 * Builds a tabbed settings form in code. The common page's controls map onto two QuickEditorForm
 * settings, while the language page and the local report option control are kept in a list of
 * ISetting pages. The constructor creates every page first, then loads the stored values into all
 * of them, then selects the requested tab. OK writes the common values and saves them through
 * CustomerSettingHelper, then asks each ISetting page to save and whether it needs a restart; a
 * single message covers all pages. Cancel closes with DialogResult.Cancel and stores nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;

namespace GarveRel.Search.AdManagement.Setting
{
    /// <summary>
    /// The editor's settings: a common page (what closing the main window does), the interface
    /// language and the local report options. OK saves every page and says so when a change
    /// takes effect only after a restart.
    /// </summary>
    public class SettingDialog : Form
    {
        /// <summary>
        /// The page the dialog opens on.
        /// </summary>
        public enum SettingType
        {
            Common,
            Language,
            LocalReport
        }

        private readonly TabControl tabControl;
        private readonly TabPage tabCommon;
        private readonly TabPage tabLanguage;
        private readonly TabPage tabLocalReport;
        /// <summary>
        /// Pages that load and save themselves through ISetting; the common page is not in this
        /// list and is handled directly by LoadOptions and btnOK_Click.
        /// </summary>
        private readonly List<ISetting> settings = new List<ISetting>();
        private RadioButton rbMinimizeToTray;
        private RadioButton rbExit;
        /// <summary>
        /// Ticked means the close question is shown, so this box holds the inverse of
        /// NeverNotified.
        /// </summary>
        private CheckBox cbNotifyOnClose;

        public SettingDialog()
            : this(SettingType.Common)
        {
        }

        /// <summary>
        /// All controls must exist before LoadOptions runs, since it writes into the common page's
        /// controls and into every listed ISetting.
        /// </summary>
        public SettingDialog(SettingType type)
        {
            this.SuspendLayout();
            this.Text = SR.SettingDialog_Title;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ClientSize = new Size(480, 380);

            this.tabControl = new TabControl();
            this.tabControl.Location = new Point(8, 8);
            this.tabControl.Size = new Size(464, 328);

            this.tabCommon = new TabPage(SR.SettingDialog_Common);
            // Needs tabCommon to exist already, because the group box is added to that page.
            this.InitCommonPage();

            // The language page is both a TabPage and an ISetting, so the same object is added as
            // a tab and listed for load and save.
            EditorCultureChangeTabPage languagePage = new EditorCultureChangeTabPage();
            this.tabLanguage = languagePage;
            this.settings.Add(languagePage);

            this.tabLocalReport = new TabPage(SR.SettingDialog_LocalReport);
            SEMObjectPerformanceOption performanceOption = new SEMObjectPerformanceOption();
            performanceOption.Location = new Point(4, 12);
            this.tabLocalReport.Controls.Add(performanceOption);
            // The option control sits inside the report tab but is loaded and saved through the
            // list, like the language page.
            this.settings.Add(performanceOption);

            this.tabControl.TabPages.AddRange(new TabPage[] { this.tabCommon, this.tabLanguage, this.tabLocalReport });

            Button btnOK = new Button();
            btnOK.Size = new Size(80, 25);
            btnOK.Location = new Point(304, 346);
            btnOK.Text = SR.TrayDialog_OK;
            btnOK.Click += new EventHandler(this.btnOK_Click);

            Button btnCancel = new Button();
            btnCancel.Size = new Size(80, 25);
            btnCancel.Location = new Point(392, 346);
            btnCancel.Text = SR.Security_PP_Cancel;
            btnCancel.DialogResult = DialogResult.Cancel;

            this.Controls.Add(this.tabControl);
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            this.ResumeLayout(false);

            this.LoadOptions();
            // Selecting after loading means the chosen page already shows the stored values when
            // it appears.
            this.SelectPage(type);
        }

        /// <summary>
        /// Opens on the common page, where the tray behaviour is set (used from the tray menu).
        /// </summary>
        public void SetTrayPanel()
        {
            this.SelectPage(SettingType.Common);
        }

        /// <summary>
        /// Any value other than Language or LocalReport opens the common page.
        /// </summary>
        private void SelectPage(SettingType type)
        {
            switch (type)
            {
                case SettingType.Language:
                    this.tabControl.SelectedTab = this.tabLanguage;
                    break;
                case SettingType.LocalReport:
                    this.tabControl.SelectedTab = this.tabLocalReport;
                    break;
                default:
                    this.tabControl.SelectedTab = this.tabCommon;
                    break;
            }
        }

        private void InitCommonPage()
        {
            GroupBox groupClose = new GroupBox();
            groupClose.Text = SR.TrayDialog_Message;
            groupClose.Location = new Point(12, 12);
            groupClose.Size = new Size(430, 120);

            this.rbMinimizeToTray = new RadioButton();
            this.rbMinimizeToTray.AutoSize = true;
            this.rbMinimizeToTray.Location = new Point(16, 24);
            this.rbMinimizeToTray.Text = SR.TrayDialog_MinimizeToTray;

            this.rbExit = new RadioButton();
            this.rbExit.AutoSize = true;
            this.rbExit.Location = new Point(16, 50);
            this.rbExit.Text = SR.TrayDialog_Exit;

            this.cbNotifyOnClose = new CheckBox();
            this.cbNotifyOnClose.AutoSize = true;
            this.cbNotifyOnClose.Location = new Point(16, 84);
            this.cbNotifyOnClose.Text = SR.SettingDialog_NotifyOnClose;

            // The two radio buttons share this group box, so checking one unchecks the other.
            groupClose.Controls.AddRange(new Control[] { this.rbMinimizeToTray, this.rbExit, this.cbNotifyOnClose });
            this.tabCommon.Controls.Add(groupClose);
        }

        private void LoadOptions()
        {
            bool toTray = CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMinimizeToSystemTray;
            this.rbMinimizeToTray.Checked = toTray;
            // Setting both buttons leaves exactly one choice checked, whatever was stored.
            this.rbExit.Checked = !toTray;
            // Example: NeverNotified true leaves the box unticked; NeverNotified false ticks it.
            this.cbNotifyOnClose.Checked = !CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.NeverNotified;
            foreach (ISetting setting in this.settings)
            {
                setting.LoadOption();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.IsMinimizeToSystemTray = this.rbMinimizeToTray.Checked;
            CustomerSettingHelper.QuickEditorSettings.QuickEditorForm.NeverNotified = !this.cbNotifyOnClose.Checked;
            // The common values are saved before the other pages run their own SaveOption.
            CustomerSettingHelper.SaveSettings();

            bool needRestart = false;
            foreach (ISetting setting in this.settings)
            {
                setting.SaveOption();
                // The |= goes through every page, so each one still saves after an earlier page
                // has asked for a restart. Example: the language page needs a restart and the
                // report page does not, giving true.
                needRestart |= setting.GetNeedRestarted();
            }
            if (needRestart)
            {
                MessageBox.Show(this, SR.SettingDialog_NeedRestart, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The form closes with OK only after every page has been saved.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
