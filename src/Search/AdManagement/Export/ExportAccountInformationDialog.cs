/*
 * Runs the export-to-file dialog for account information. On load it docks an object tree and an
 * option panel into the tree panel. When the dialog closes with OK, it checks that something is
 * selected, asks for a file name through a save dialog, hides itself and writes the export through
 * TaskRunner, while the closing handler waits on an AutoResetEvent. LoginUtil.IsPhoenix picks the
 * exporter: the Phoenix path uses ExportManagement and a name from BuildFileName, and the other
 * path uses BeidouExportManagement and a name built from the current account. InitControl,
 * GetExportOption and GetReportMessage are virtual, so a derived dialog can swap the option panel,
 * flags and progress text and still reuse the same closing sequence.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Export.Beidou;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Design.Performance;
using GarveRel.Shared;
using static GarveRel.Shared.TaskRunner;

namespace GarveRel.Search.AdManagement.Export
{
    public partial class ExportAccountInformationDialog : ExportAccountBasicDialog
    {
        /// <summary>
        /// Created in InitControl, so it is null until OnLoad has run. GetExportOption reads it, so
        /// a subclass that overrides InitControl without creating it must also override
        /// GetExportOption.
        /// </summary>
        private ExportAccountInformationOption informationOption;

        public ExportAccountInformationDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The tree must exist before InitControl runs, because InitLayoutForWM sets the tree's
            // Title.
            treeView = new ExportSEMObjectTreeView();
            treeView.Dock = DockStyle.Fill;
            panelTreeView.Controls.Add(treeView);
            InitControl();
        }

        protected virtual void InitControl()
        {
            informationOption = new ExportAccountInformationOption();
            informationOption.Dock = DockStyle.Bottom;
            panelTreeView.Controls.Add(informationOption);
            // The non-Phoenix layout replaces the checkbox texts and the tree title, and makes the
            // form 100 pixels narrower.
            if (!LoginUtil.IsPhoenix)
            {
                InitLayoutForWM();
            }
            SaveFileDialogTilte = SR.SaveAccountInformationTilte;
            SaveFileFilter = ExportUtility.FileFiltersExportAccount;
        }

        private void InitLayoutForWM()
        {
            informationOption.SetCheckBoxText("仅导出账户结构（包含：帐户名、推广计划名称、推广组名称）", "包含：投放日程、投放地域、投放网络、排除设置");
            treeView.Title = "请选择要导出账户信息的范围：";
            Width -= 100;
        }

        /// <summary>
        /// Validation and the whole export happen inside closing. Setting e.Cancel keeps the dialog
        /// open so the user can change the selection or pick a file again. Any result other than OK
        /// closes the dialog without exporting.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                if (!treeView.HasCheckedNode())
                {
                    // The warning text depends on the platform. The dialog stays open until at
                    // least one node is checked.
                    SageMessageBox.Show(LoginUtil.IsPhoenix ? SR.ExportNotSelectAnything : SR.BeidouExportNotSelectAnything, SR.TitleWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    return;
                }
                // Runs before the file name is built, because the Phoenix name reads the tree's
                // DelegateAccountName and DelegateCampaignName.
                treeView.UpdateDelegateName();
                string fileName = string.Empty;
                if (LoginUtil.IsPhoenix)
                {
                    fileName = BuildFileName(treeView.DelegateAccountName, treeView.DelegateCampaignName);
                }
                else
                {
                    // The default name is the account name, a fixed label and today's short date
                    // in the current culture's format.
                    fileName = SEMObjectManagementManager.Manager.CurrentAccount.Name + "-账户信息-" + DateTime.Now.ToShortDateString();
                }
                // Dismissing the save dialog cancels the close, which returns the user to the
                // selection rather than ending the dialog.
                DialogResult result = ShowSaveFileDialog(fileName);
                if (result != DialogResult.OK)
                {
                    e.Cancel = true;
                    return;
                }
                Hide();

                // The task sets this event in its finally block, so WaitOne returns on success and
                // on failure. This handler blocks until the write has finished, and only then
                // shows the result message.
                AutoResetEvent are = new AutoResetEvent(false);
                string errorMessage = string.Empty;
                errorMessage = SaveExportFile(are);
                are.WaitOne();

                // An empty message counts as success.
                if (!string.IsNullOrEmpty(errorMessage))
                {
                    SageMessageBox.Show(errorMessage, SR.TitleError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    SageMessageBox.Show(SR.ExportFinishMsg, SR.ExportFinishMsg, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        protected virtual ExportOptions GetExportOption()
        {
            // Every information export carries AccountInformation and HasProperty. Choosing
            // Structure skips the two other choices. Example: structure unchecked, extend info
            // checked and children number unchecked gives AccountInformation | HasProperty |
            // ExtendInfo.
            ExportOptions option = ExportOptions.AccountInformation | ExportOptions.HasProperty;
            if (informationOption.IsExportStructure)
            {
                option = option | ExportOptions.Structure;
            }
            else
            {
                if (informationOption.IsExportExtendInfo)
                {
                    option = option | ExportOptions.ExtendInfo;
                }
                if (informationOption.IsExportChildrenNumber)
                {
                    option = option | ExportOptions.ChildrenNumber;
                }
            }

            return option;
        }

        protected virtual string GetReportMessage()
        {
            if (!LoginUtil.IsPhoenix)
            {
                return SR.BeidouExportAccountMsg;
            }
            else
            {
                return SR.ExportAccountMsg;
            }
        }

        /// <summary>
        /// Writes the selected objects to SaveFileFullName as UTF-16 text (Encoding.Unicode)
        /// through TaskRunner and signals the event when the action ends.
        /// </summary>
        private string SaveExportFile(AutoResetEvent are)
        {
            string errorMessage = string.Empty;
            TaskRunner.TaskRunnerInstance.RunAction(() =>
            {
                // Gives the task thread the application's chosen culture, so resource strings and
                // formatted values match the UI.
                Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                TaskRunner.TaskRunnerInstance.ReportMessage(null, GetReportMessage());
                TaskRunner.TaskRunnerInstance.ReportProgress(null, 100);
                try
                {
                    // FileMode.Create replaces any existing file at the chosen path.
                    using (System.IO.FileStream fileStream = new System.IO.FileStream(SaveFileFullName, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                    {
                        if (fileStream.CanWrite)
                        {
                            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(fileStream, System.Text.Encoding.Unicode))
                            {
                                if (LoginUtil.IsPhoenix)
                                {
                                    ExportManagement.Instance.Run(writer, GetSelectedObjects(), GetExportOption());
                                }
                                else
                                {
                                    BeidouExportManagement.Instance.Run(writer, GetSelectedObjects(), GetExportOption(), SEMObjectDetailType.SEM_WM_ACCOUNT, DateTime.Now, DateTime.Now, false);
                                }
                            }
                        }
                    }
                }
                catch (System.IO.IOException exception)
                {
                    // An I/O failure is logged and turned into a file-creation message that names
                    // the path.
                    ExceptionHandler.LogError(exception);
                    errorMessage = SR.CreateFileError(SaveFileFullName);
                }
                catch(Exception exception)
                {
                    // Any other exception records its message and is rethrown to TaskRunner.
                    errorMessage = exception.Message;
                    throw;
                }
                finally
                {
                    // Runs on every exit path, so the waiting closing handler is always released.
                    are.Set();
                }
            }, false, true, true);
            return errorMessage;
        }
    }
}
