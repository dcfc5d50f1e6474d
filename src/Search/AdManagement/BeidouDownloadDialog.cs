/*
 * Tracks a Beidou download through two events: progress from BeidouDownloadTaskManager and
 * completion from BeidouDownloadManager. Progress is always written first to the manager's shared
 * BeidouDownloadInfo. It is drawn only when the window has a handle and is not closed, and it
 * reaches the window's thread through BeginInvoke. The finish event sets isFinished and queues
 * Finish, or leaves Finish to OnShown if no handle exists yet. isClosed stops late callbacks, and
 * both OnFormClosed and Dispose unsubscribe so the long-lived managers stop calling into a closed
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// The progress window of a Beidou download. It is made before BeidouDownloadManager.Download
    /// is called and follows the download task's progress (bar and message, also kept in the
    /// manager's BeidouDownloadInfo so a later window resumes from them). When the download
    /// finishes without errors it closes itself (before it is shown, Close disposes it, which the
    /// callers check); with errors it lists them (when IsDisplayGridview) and waits for Close.
    /// While the download runs, Cancel and the close box ask whether to cancel it.
    /// </summary>
    public class BeidouDownloadDialog : SageForm
    {
        private ProgressBar downloadProgress;
        private Label lblCurrentInfo;
        private ListBox errorList;
        private Button cancelButton;
        private Button closeButton;

        /// <summary>
        /// Belongs to the download manager, not to this window, so values written here outlive the
        /// window and seed the next one.
        /// </summary>
        private readonly BeidouDownloadInfo downloadInfo;
        private bool isDisplayGridview = true;
        /// <summary>
        /// Set by the finish event. It also makes IsDownloading false, so closing is no longer
        /// refused.
        /// </summary>
        private bool isFinished;
        /// <summary>
        /// Set once the window closes or is disposed; Finish and both event handlers return early
        /// when it is set.
        /// </summary>
        private bool isClosed;

        public BeidouDownloadDialog()
        {
            InitializeComponent();

            downloadInfo = BeidouDownloadManager.Manager.DownloadInfo;
            // A finished run starts again from 0 of 100; an unfinished one is shown where it stands.
            if (downloadInfo.HasFinished)
            {
                downloadInfo.ScheduleBarCurrentValue = 0;
                downloadInfo.ScheduleBarMaxValue = 100;
                downloadInfo.ScheduleBarLblText = SR.Downloading;
                downloadInfo.HasFinished = false;
            }
            // A maximum of 0 means no progress is recorded, so the bar keeps the values set in
            // InitializeComponent.
            if (downloadInfo.ScheduleBarMaxValue > 0)
            {
                ShowProgress(downloadInfo.ScheduleBarCurrentValue, downloadInfo.ScheduleBarMaxValue, downloadInfo.ScheduleBarLblText);
            }

            // Subscriptions are made last, after the shared state is reset and drawn. They are
            // removed in OnFormClosed, or in Dispose if the window never closed.
            BeidouDownloadTaskManager.Instance.ProcessChanged += downloadTask_ProcessChanged;
            BeidouDownloadManager.Manager.DownloadFinished += downloadManager_DownloadFinished;
        }

        /// <summary>
        /// Whether the errors of a finished download are listed in the window.
        /// </summary>
        public bool IsDisplayGridview
        {
            get { return isDisplayGridview; }
            set
            {
                isDisplayGridview = value;
                // The list is shown only when requested and not empty. The client area is 300
                // pixels tall with the list and 120 without it.
                errorList.Visible = value && errorList.Items.Count > 0;
                ClientSize = new Size(ClientSize.Width, errorList.Visible ? 300 : 120);
            }
        }

        private void downloadTask_ProcessChanged(object sender, ProgressChangedArgs e)
        {
            downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
            downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
            downloadInfo.ScheduleBarLblText = e.Message;
            // The shared info was already updated, so a window opened later starts from these
            // latest values even when nothing is drawn here.
            if (isClosed || !IsHandleCreated)
            {
                return;
            }
            // BeginInvoke needs a window handle, which is why the handle is checked first. The
            // lambda captures the event values so the UI shows this update even if later ones
            // arrive.
            BeginInvoke(new Action(() => ShowProgress(e.CurrentProgress, e.MaximumProgress, e.Message)));
        }

        private void downloadManager_DownloadFinished(object sender, SEMManagementProgressEventArgs e)
        {
            isFinished = true;
            if (isClosed)
            {
                return;
            }
            if (!IsHandleCreated)
            {
                // Finished before the window was shown: OnShown finishes it.
                return;
            }
            BeginInvoke(new Action(Finish));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (isFinished)
            {
                Finish();
            }
        }

        private void ShowProgress(int current, int maximum, string message)
        {
            // The maximum is kept at least 1, and the value is clamped into 0..Maximum so setting
            // Value cannot throw. For example, current 150 with maximum 100 shows 100, and -5
            // shows 0.
            downloadProgress.Maximum = Math.Max(maximum, 1);
            downloadProgress.Value = Math.Max(0, Math.Min(current, downloadProgress.Maximum));
            lblCurrentInfo.Text = message ?? string.Empty;
        }

        private void Finish()
        {
            if (isClosed)
            {
                return;
            }
            // Errors are gathered from two sources: the shared download info and the task result.
            // The result, or its list, may be null.
            List<string> errors = new List<string>(downloadInfo.ErrorMessages);
            BeidouDownloadTaskResult result = BeidouDownloadTaskManager.Instance.TaskResult;
            if (result != null && result.ErrorMessages != null)
            {
                errors.AddRange(result.ErrorMessages);
            }
            // With no errors the window closes itself with OK, and no error list is ever shown.
            if (errors.Count == 0)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // The bar is filled to the end and the label switches to the all-errors message before
            // the list is filled.
            ShowProgress(100, 100, SR.DownloadError_All);
            errorList.Items.Clear();
            foreach (string error in errors)
            {
                errorList.Items.Add(error);
            }
            // Assigning the property again reapplies list visibility and window height now that
            // the list has items.
            IsDisplayGridview = isDisplayGridview;
            // The download is over, so Cancel is turned off and Close becomes the only way out.
            cancelButton.Enabled = false;
            closeButton.Enabled = true;
        }

        private bool IsDownloading
        {
            // True only while no finish event has arrived and the online manager still reports
            // Working.
            get { return !isFinished && BeidouSEMOnlineManager.Manager.Status == OnlineManagerStatus.Working; }
        }

        /// <summary>
        /// Asks whether to cancel the running download and cancels it on Yes.
        /// </summary>
        private void CancelWork()
        {
            if (!IsDownloading)
            {
                return;
            }
            if (DialogResult.Yes == SageMessageBox.Show(this, SR.Download_CancelWarning, SR.MessageBox_Caption_Question,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                // The state is checked again under the manager's lock, because the download may
                // have ended while the question box was open.
                lock (BeidouSEMOnlineManager.Manager)
                {
                    if (IsDownloading)
                    {
                        BeidouSEMOnlineManager.Manager.Cancel();
                        cancelButton.Enabled = false;
                        lblCurrentInfo.Text = SR.Download_IsCanceling;
                    }
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The window stays while the download runs; it closes once the download ends.
            if (IsDownloading)
            {
                // The close is refused whether or not the user confirms. The window can close only
                // after the download has ended.
                CancelWork();
                e.Cancel = true;
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The flag is set before unsubscribing, so a Finish already queued with BeginInvoke
            // sees it and returns.
            isClosed = true;
            BeidouDownloadTaskManager.Instance.ProcessChanged -= downloadTask_ProcessChanged;
            BeidouDownloadManager.Manager.DownloadFinished -= downloadManager_DownloadFinished;
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches the handlers when the window is disposed without OnFormClosed having run.
            // The isClosed check keeps this from running twice.
            if (disposing && !isClosed)
            {
                isClosed = true;
                BeidouDownloadTaskManager.Instance.ProcessChanged -= downloadTask_ProcessChanged;
                BeidouDownloadManager.Manager.DownloadFinished -= downloadManager_DownloadFinished;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 480 by 120 window with the error list hidden and Close disabled; Finish turns
        /// these on. Cancel asks through CancelWork, and Close simply closes.
        /// </summary>
        private void InitializeComponent()
        {
            downloadProgress = new ProgressBar();
            lblCurrentInfo = new Label();
            errorList = new ListBox();
            cancelButton = new Button();
            closeButton = new Button();
            SuspendLayout();

            lblCurrentInfo.AutoSize = false;
            lblCurrentInfo.Location = new Point(12, 12);
            lblCurrentInfo.Size = new Size(456, 20);
            downloadProgress.Location = new Point(12, 38);
            downloadProgress.Size = new Size(456, 20);
            downloadProgress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            errorList.Location = new Point(12, 68);
            errorList.Size = new Size(456, 180);
            errorList.HorizontalScrollbar = true;
            errorList.Visible = false;
            errorList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            cancelButton.Text = SR.Security_PP_Cancel;
            cancelButton.Size = new Size(80, 25);
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.Location = new Point(302, 84);
            cancelButton.Click += (s, e) => CancelWork();
            closeButton.Text = SR.UpdateInfoDialog_Close;
            closeButton.Size = new Size(80, 25);
            closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            closeButton.Location = new Point(388, 84);
            closeButton.Enabled = false;
            closeButton.Click += (s, e) => Close();

            ClientSize = new Size(480, 120);
            Controls.Add(lblCurrentInfo);
            Controls.Add(downloadProgress);
            Controls.Add(errorList);
            Controls.Add(cancelButton);
            Controls.Add(closeButton);
            Text = SR.Download;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
