using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement.Performance
{
    /// <summary>
    /// The base of the performance report download dialogs. Built with a worker condition, it
    /// starts the search engine's report worker with it when it loads and shows the worker's
    /// progress; built with a search engine only, it shows again what the running (or last)
    /// download logged and follows it while it runs. Cancel asks before it stops a running
    /// download; "open other account" closes the dialog and lets the download go on. After the
    /// download has ended the dialog closes with Yes, after a failure or cancel with No.
    /// </summary>
    public class DownloadDialogBase : SageForm
    {
        protected readonly object syncRoot = new object();

        /// <summary>
        /// What is downloaded; null when the dialog only shows a download already running.
        /// </summary>
        protected ReportWorkerCondition workerCond;

        /// <summary>
        /// The result the dialog closes with.
        /// </summary>
        protected DialogResult dialogResult = DialogResult.No;

        protected SageButton btCancel;
        protected Label lbMessage;
        protected SageProgressBar spbMain;
        protected SageButton btnOpenOtherAccount;

        private static Image errorImage;
        private static Image infoImage;

        private readonly SearchEngineType searchEngineType;
        private ReportWorkerObject worker;
        private System.Windows.Forms.Timer timer;
        private bool downloading;
        private bool canceling;
        private bool leaveRunning;

        public DownloadDialogBase(ReportWorkerCondition condition)
            : this(condition == null ? SearchEngineType.Phoenix : condition.Account.SearchEngineID)
        {
            workerCond = condition;
        }

        public DownloadDialogBase(SearchEngineType searchEngineType)
        {
            this.searchEngineType = searchEngineType;
            InitializeBaseComponent();
            Load += new EventHandler(DownloadDialog_Load);
            timer = new System.Windows.Forms.Timer();
            timer.Interval = 500;
            timer.Tick += new EventHandler(timer_Tick);
            timer.Start();
        }

        #region 下载
        protected virtual void DownloadDialog_Load(object sender, EventArgs e)
        {
            worker = ReportDownloadManager.GetReportWorker(searchEngineType);
            if (workerCond != null && !ReportDownloadManager.IsReportDownloading(searchEngineType))
            {
                // A new download: what an earlier one logged is cleared first.
                ResteViewState();
                SubscribeWorker();
                downloading = true;
                ReportWorkerCondition condition = workerCond;
                Thread thread = new Thread(() => RunWorker(condition));
                thread.IsBackground = true;
                thread.CurrentCulture = Thread.CurrentThread.CurrentCulture;
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
            }
            else
            {
                // Another download of this search engine is running (or none is): show what it
                // logged and follow it.
                RestoreViewByViewState();
                if (ReportDownloadManager.IsReportDownloading(searchEngineType))
                {
                    SubscribeWorker();
                    downloading = true;
                }
                else
                {
                    UpdateUIForDownloadEnd();
                }
            }
        }

        private void RunWorker(ReportWorkerCondition condition)
        {
            try
            {
                worker.Start(condition);
            }
            catch (Exception ex)
            {
                // The worker has raised ProcessFailed already; the exception is only logged.
                ExceptionHandler.LogError(ex);
            }
        }

        private void SubscribeWorker()
        {
            worker.ProcessChanged += new EventHandler<ProgressChangedArgs>(worker_ProcessChanged);
            worker.ProcessEnded += new EventHandler<ProgressEndedArgs>(OnWorkerEnded);
            worker.ProcessFailed += new EventHandler<ProgressFailedArgs>(worker_ProcessFailed);
        }

        private void UnsubscribeWorker()
        {
            if (worker != null)
            {
                worker.ProcessChanged -= new EventHandler<ProgressChangedArgs>(worker_ProcessChanged);
                worker.ProcessEnded -= new EventHandler<ProgressEndedArgs>(OnWorkerEnded);
                worker.ProcessFailed -= new EventHandler<ProgressFailedArgs>(worker_ProcessFailed);
            }
        }

        private void OnWorkerEnded(object sender, ProgressEndedArgs e)
        {
            downloading = false;
            worker_ProcessEnded(sender, e);
        }

        protected virtual void worker_ProcessChanged(object sender, ProgressChangedArgs e)
        {
            UpdateProgress(e);
        }

        /// <summary>
        /// The download has ended: the bar is full and the dialog closes with Yes.
        /// </summary>
        protected virtual void worker_ProcessEnded(object sender, ProgressEndedArgs e)
        {
            dialogResult = DialogResult.Yes;
            UpdateProgress(new ProgressEventArgs(ProgressEventArgs.DefMaximum, ProgressEventArgs.DefMaximum, e.Message));
            UpdateUIForDownloadEnd();
            UIProcedure(Close);
        }

        private void worker_ProcessFailed(object sender, ProgressFailedArgs e)
        {
            downloading = false;
            dialogResult = DialogResult.No;
            UIProcedure(() =>
            {
                lbMessage.Text = e.IsUserCanceled || canceling ? SR.Download_IsCanceling : e.Message;
            });
            UpdateUIForDownloadEnd();
            if (canceling)
            {
                // The user asked to close while it ran: the cancelled download closes the dialog.
                UIProcedure(Close);
            }
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // A followed download may end while this dialog was not subscribed in time.
            if (downloading && worker != null && !ReportDownloadManager.IsReportDownloading(searchEngineType))
            {
                downloading = false;
                UpdateUIForDownloadEnd();
            }
        }

        protected void DisposeTimer()
        {
            if (timer != null)
            {
                timer.Stop();
                timer.Dispose();
                timer = null;
            }
        }
        #endregion

        #region 界面
        /// <summary>
        /// Shows again what an earlier opening of the dialog logged.
        /// </summary>
        protected virtual void RestoreViewByViewState()
        {
        }

        /// <summary>
        /// Forgets what an earlier download logged.
        /// </summary>
        protected virtual void ResteViewState()
        {
        }

        /// <summary>
        /// Once the download is over, only closing is left.
        /// </summary>
        protected virtual void UpdateUIForDownloadEnd()
        {
            UIProcedure(() =>
            {
                btnOpenOtherAccount.Enabled = false;
                btCancel.Enabled = true;
            });
        }

        protected virtual void UpdateProgress(ProgressEventArgs e)
        {
            UIProcedure(() =>
            {
                int maximum = Math.Max(1, e.MaximumProgress);
                spbMain.Maximum = maximum;
                spbMain.Value = Math.Max(0, Math.Min(e.CurrentProgress, maximum));
                if (!string.IsNullOrEmpty(e.Message))
                {
                    lbMessage.Text = e.Message;
                }
            });
        }

        /// <summary>
        /// Runs the action on the dialog's thread; nothing once the dialog is gone.
        /// </summary>
        protected void UIProcedure(Action action)
        {
            if (IsDisposed || Disposing)
            {
                return;
            }
            try
            {
                if (InvokeRequired)
                {
                    Invoke(action);
                }
                else
                {
                    action();
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (InvalidOperationException)
            {
                // The handle is gone: the dialog has been closed meanwhile.
            }
        }

        /// <summary>
        /// The icon of a logged line: error or information.
        /// </summary>
        protected Image GetImage(bool isError)
        {
            if (isError)
            {
                return errorImage ?? (errorImage = new Bitmap(SystemIcons.Error.ToBitmap(), 16, 16));
            }
            return infoImage ?? (infoImage = new Bitmap(SystemIcons.Information.ToBitmap(), 16, 16));
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOpenOtherAccount_Click(object sender, EventArgs e)
        {
            // The download goes on without the dialog; it can be shown again later.
            leaveRunning = true;
            dialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (downloading && !leaveRunning)
            {
                if (canceling || DialogResult.Yes != SageMessageBox.Show(this, SR.Download_CancelWarning,
                    SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    e.Cancel = true;
                    base.OnFormClosing(e);
                    return;
                }
                canceling = true;
                lbMessage.Text = SR.Download_IsCanceling;
                btCancel.Enabled = false;
                worker.Cancel();
                // The dialog closes once the worker reports the cancel as a failure.
                e.Cancel = true;
                base.OnFormClosing(e);
                return;
            }
            base.OnFormClosing(e);
            if (!e.Cancel)
            {
                DialogResult = dialogResult;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            UnsubscribeWorker();
            DisposeTimer();
            base.OnFormClosed(e);
        }
        #endregion

        private void InitializeBaseComponent()
        {
            btCancel = new SageButton();
            lbMessage = new Label();
            spbMain = new SageProgressBar();
            btnOpenOtherAccount = new SageButton();
            SuspendLayout();

            lbMessage.AutoSize = false;
            lbMessage.Location = new Point(12, 12);
            lbMessage.Size = new Size(456, 18);
            lbMessage.Name = "lbMessage";

            spbMain.Location = new Point(12, 36);
            spbMain.Size = new Size(456, 14);
            spbMain.Name = "spbMain";

            btnOpenOtherAccount.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOpenOtherAccount.Location = new Point(12, 330);
            btnOpenOtherAccount.Size = new Size(120, 25);
            btnOpenOtherAccount.Name = "btnOpenOtherAccount";
            btnOpenOtherAccount.Click += new EventHandler(btnOpenOtherAccount_Click);

            btCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btCancel.Location = new Point(393, 330);
            btCancel.Size = new Size(75, 25);
            btCancel.Name = "btCancel";
            btCancel.Text = SR.Security_PP_Cancel;
            btCancel.Click += new EventHandler(btCancel_Click);

            Controls.Add(lbMessage);
            Controls.Add(spbMain);
            Controls.Add(btnOpenOtherAccount);
            Controls.Add(btCancel);
            ClientSize = new Size(480, 367);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
