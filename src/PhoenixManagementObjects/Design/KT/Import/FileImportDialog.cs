/*
 * Collects a file and an import mode, gets an IImport from ImportModeObjectProvider and runs it on
 * a BackgroundWorker while the progress Monitor is shown. The worker waits on autoMonitorEvent,
 * which is handed to Monitor.Start, and its completion stops the monitor. After Start returns, the
 * click handler checks importSuccessful and the shared ImportTaskResult, shows and resets the
 * results, releases the worker and the cancel subscription, and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjects;
using GarveRel.Shared.CultureChanger;
using Monitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;

namespace GarveRel.PhoenixManagementObjects.Design.KT.Import
{
    /// <summary>
    /// Imports the keywords of a local file (CSV, or tab-separated text) into the lexicon: with
    /// their categories as the file gives them ("by structure"), or all into one category chosen
    /// here. OK is possible once a file is chosen and the import mode is complete; the import runs
    /// in the background under the progress monitor, then the results are shown.
    /// </summary>
    public class FileImportDialog : SageForm
    {
        /// <summary>
        /// Passed to Monitor.Start; the worker blocks on it before importing.
        /// </summary>
        private readonly AutoResetEvent autoMonitorEvent = new AutoResetEvent(false);
        private BackgroundWorker worker;
        private IImport importService;
        /// <summary>
        /// Written on the worker thread and read on the UI thread after Monitor.Start returns.
        /// </summary>
        private bool importSuccessful;

        private FileSelectionCtrl fileSelCtrl;
        private FileImportMode importModeCtrl;
        private SageButton okButton;
        private SageButton cancelBtn;

        public FileImportDialog()
        {
            InitializeComponent();
            InitBackWorker();
            // Stays disabled until both the file control and the mode control report ready through
            // OnRefreshUI.
            this.okButton.Enabled = false;
        }

        private void InitBackWorker()
        {
            this.worker = new BackgroundWorker();
            this.worker.WorkerSupportsCancellation = true;
            this.worker.DoWork += (a, c) =>
            {
                try
                {
                    // The worker thread takes the application culture, so text produced during the
                    // import matches the UI language.
                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture = CultureChanger.CurrentCultureInfo;
                    // The import starts only once the monitor is shown and signals.
                    this.autoMonitorEvent.WaitOne();
                    if (this.importService != null)
                    {
                        this.importSuccessful = this.importService.Import();
                    }
                }
                catch (Exception)
                {
                    // Any exception counts as a failed import; it is neither logged nor shown
                    // here.
                    this.importSuccessful = false;
                }
            };
            this.worker.RunWorkerCompleted += (a, c) =>
            {
#pragma warning disable 618
                // Stop is marked obsolete, so warning 618 is suppressed only around this call.
                Monitor.MonitorInstance.Stop();
#pragma warning restore 618
            };
        }

        private void OnRefreshUI()
        {
            this.okButton.Enabled = this.fileSelCtrl.ReadyForImport && this.importModeCtrl.ReadyForImport;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (this.importModeCtrl.IsImportByStructure)
            {
                // By structure, the categories come from the file itself; otherwise every keyword
                // goes into the category chosen in the mode control.
                this.importService = ImportModeObjectProvider.GetImport(this.fileSelCtrl.FileName);
            }
            else
            {
                SEMCategoryBase category;
                SEMCategoryBase secondCat;
                this.importModeCtrl.GetTargetCategory(out category, out secondCat);
                this.importService = ImportModeObjectProvider.GetImport(this.fileSelCtrl.FileName, category, secondCat);
            }

            // When no importer is returned, the dialog stays open and nothing runs.
            if (this.importService == null)
            {
                return;
            }

            // Pumps messages until a previous run has finished, because RunWorkerAsync throws
            // while the worker is busy.
            while (this.worker.IsBusy)
            {
                Application.DoEvents();
            }
            this.worker.RunWorkerAsync();

            // Subscribed before the monitor starts so that a cancel from it reaches OnCancel;
            // ReleaseResource removes the subscription again.
            Monitor.MonitorInstance.Cancel += this.OnCancel;
            Monitor.MonitorInstance.Start(SR.KT_Wait, SR.KT_Import_To_Lexicon, this.autoMonitorEvent);

            // Results are shown after a successful import, or when the shared result asks for a
            // refresh. Reset then clears the shared result for the next import.
            if (this.importSuccessful || ImportTaskResult.Instance.NeedRefreshUI)
            {
                KTObjectValidation.Validate();
                ImportTaskResult.Instance.ShowResult();
                ImportTaskResult.Instance.RefreshUI();
                ImportTaskResult.Instance.Reset();
            }

            this.ReleaseResource();
            this.Close();
        }

        private void cancelBtn_Click(object sender, EventArgs e)
        {
            this.ReleaseResource();
            this.Close();
        }

        private void OnCancel()
        {
            // Only sets the cancel flag on the shared result; the running import is not stopped
            // here.
            ImportTaskResult.Instance.IsCancel = true;
        }

        private void ReleaseResource()
        {
            // The Monitor instance is shared, so the handler is removed to stop it from calling
            // into this closed dialog.
            Monitor.MonitorInstance.Cancel -= this.OnCancel;
            if (this.worker != null)
            {
                this.worker.Dispose();
            }
        }

        /// <summary>
        /// Buttons are right-aligned to the wider child control: with a right edge of 400, OK sits
        /// at x 244, Cancel at 325, and the client area is 412 wide.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileSelCtrl = new FileSelectionCtrl();
            this.importModeCtrl = new FileImportMode();
            this.okButton = new SageButton();
            this.cancelBtn = new SageButton();
            this.SuspendLayout();

            this.fileSelCtrl.Location = new Point(12, 12);
            this.fileSelCtrl.RefreshUI = this.OnRefreshUI;

            this.importModeCtrl.Location = new Point(12, this.fileSelCtrl.Bottom + 10);
            this.importModeCtrl.RefreshUI = this.OnRefreshUI;

            int width = Math.Max(this.fileSelCtrl.Right, this.importModeCtrl.Right);
            int y = this.importModeCtrl.Bottom + 12;
            this.okButton.Location = new Point(width - 156, y);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "确定";
            this.okButton.Click += new EventHandler(this.okButton_Click);

            this.cancelBtn.Location = new Point(width - 75, y);
            this.cancelBtn.Size = new Size(75, 25);
            this.cancelBtn.Text = "取消";
            this.cancelBtn.Click += new EventHandler(this.cancelBtn_Click);

            this.CancelButton = this.cancelBtn;
            this.ClientSize = new Size(width + 12, y + 37);
            this.Controls.Add(this.fileSelCtrl);
            this.Controls.Add(this.importModeCtrl);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelBtn);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = SR.KT_Import_From_File;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
