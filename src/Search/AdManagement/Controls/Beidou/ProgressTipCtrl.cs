/*
 * Shows one progress strip for a Beidou account sync, in a download or upload mode taken from the
 * sync status at construction. The constructor reads the current sync state, picks the active
 * download or upload manager and replays any saved bar state; event handlers are attached only on
 * Load and detached in Close. Download progress is also written back into the shared
 * BeidouDownloadInfo, so a later instance can resume the bar from where this one left it.
 * Background events reach the UI through BeginInvoke, except after isClosed is set. The hasFailed
 * flag keeps a failure display from being replaced by a later completion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GarveRel.Search.Presentation.Controls;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.Shared;
using GarveRel.Search.AdManagement.Properties;

namespace GarveRel.Search.AdManagement.Controls.Beidou
{
    public partial class ProgressTipCtrl : SageUserControl
    {
        /// <summary>
        /// Static, so the lock is shared by every instance of this control, not just this one.
        /// </summary>
        private static readonly object syncObj = new object();

        #region Fields

        /// <summary>
        /// Set by RefreshControl_FailProgress and cleared by the in-progress and end states; both
        /// completion handlers check it before showing the finished look.
        /// </summary>
        private bool hasFailed = false;
        /// <summary>
        /// Chosen in InitData from the sync status; it decides which events are attached and
        /// detached and which status texts are shown.
        /// </summary>
        private bool isDownload = true;

        /// <summary>
        /// Bar colors for the in-progress, finished and failed states.
        /// </summary>
        readonly Color InProgress = ColorTranslator.FromHtml("#A1B8D3");
        readonly Color EndProgress = ColorTranslator.FromHtml("#4c9428");
        readonly Color FailProgress = ColorTranslator.FromHtml("#9d9d9d");

        /// <summary>
        /// Label text colors for the same three states.
        /// </summary>
        readonly Color InFontColor = ColorTranslator.FromHtml("#67779b");
        readonly Color EndFontColor = ColorTranslator.FromHtml("#4d9225");
        readonly Color FailFontColor = ColorTranslator.FromHtml("#dc6674");

        BeidouSEMOnlineManager onlineManager;
        BeidouDownloadInfo downloadInfo;
        BeidouUploadInfo uploadInfo;

        /// <summary>
        /// Set by Close before Dispose; handlers that run afterwards either return early or skip
        /// BeginInvoke.
        /// </summary>
        private bool isClosed = false;
        /// <summary>
        /// Raised with the account ID from lblAccount.Tag and the account name when the account
        /// label is clicked.
        /// </summary>
        public Action<long, string> SwitchToAccount;
        #endregion

        #region Initialize

        /// <summary>
        /// Order matters: the labels must exist before InitData writes to them, and Initialize runs
        /// last, so its bar color replaces the one set by RefreshControl_InProgress.
        /// </summary>
        public ProgressTipCtrl()
        {
            HasBorder = false;
            InitializeComponent();
            InitData();
            Initialize();

            this.BackColor = Color.FromArgb(255, 243, 246, 248);
        }

        /// <summary>
        /// Draws a one-pixel line across the control at y = 1, above the child controls' painting.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Pen pen = new Pen(Color.FromArgb(255, 206, 218, 231)))
            {
                e.Graphics.DrawLine(pen, 1, 1, this.Width - 1, 1);
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// When nothing is syncing, the account label is emptied, the status icon is hidden and
        /// only the close button stays visible.
        /// </summary>
        private void InitData()
        {
            SEMAccountBase account; SyncStatus status;
            if (ServerSycnUtils.IsSyncing(out account, out status))
            {
                RefreshControl_InProgress();
                // Stored in Tag so lblAccount_Click can pass the ID to SwitchToAccount.
                RegularAccount(account.Name);
                if (status == SyncStatus.Download)
                {
                    isDownload = true;
                    lblMsg.Text = "下载中...";
                }
                else
                {
                    isDownload = false;
                    lblMsg.Text = "上传中...";
                }
                lblAccount.Tag = account.ID;
                return;
            }
            lblAccount.Text = "";
            lblMsg.Text = SR.DownloadUpload_NoActivityIsInProgress;
            picBoxStatus.Visible = false;
            picBoxClose.Visible = true;   
        }

        /// <summary>
        /// The download manager is checked first; the upload branch is reached only when no
        /// download account is set.
        /// </summary>
        void Initialize()
        {
            progressBar.BarColor = ColorTranslator.FromHtml("#5f83d7");
            this.Load += new EventHandler(Dialog_Load);

            if (BeidouDownloadManager.Manager.CurrentAccount != null)
            {
                onlineManager = BeidouSEMOnlineManager.Manager;
                downloadInfo = BeidouDownloadManager.Manager.DownloadInfo;

                // A finished download leaves its saved state at the end; it is reset to 0 of 100
                // with the pre-download text so this control starts from zero.
                if (downloadInfo.HasFinished)
                {
                    downloadInfo.ScheduleBarCurrentValue = 0;
                    downloadInfo.ScheduleBarMaxValue = 100;
                    downloadInfo.ScheduleBarLblText = SR.PreDownload_All;
                    downloadInfo.HasFinished = false;
                }

                InitalizeProgressBar();
            }
            else if (BeidouUploadManager.Manager.CurrentAccount != null)
            {
                uploadInfo = BeidouUploadManager.Manager.UploadInfo;
                onlineManager = BeidouSEMOnlineManager.UploadManager;

                RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
            }
        }

        /// <summary>
        /// Called from Load, not the constructor; RemoveOnlineManagerHandlers must mirror these
        /// subscriptions branch for branch.
        /// </summary>
        void InitializeOnlineEvents()
        {
            if (onlineManager == null) return;
            if (isDownload)
            {
                onlineManager.StatusChanged += downloadManager_StatusChanged;
                onlineManager.ErrorOccurred += this.SafeEventHandler<SEMManagementErrorEventArgs>(this.uploadManager_ErrorOccurred);
                BeidouDownloadTaskManager.Instance.ProcessChanged += downloadManager_ProgressChanged;
                BeidouDownloadTaskManager.Instance.ProcessEnded += downloadManager_ProgressEnd;
            }
            else
            {
                onlineManager.ProgressChanged += this.SafeEventHandler<SEMManagementProgressEventArgs>(this.uploadManager_ProgressChanged);
                onlineManager.ErrorOccurred += this.SafeEventHandler<SEMManagementErrorEventArgs>(this.uploadManager_ErrorOccurred);
                onlineManager.StatusChanged += this.SafeEventHandler(this.uploadManager_StatusChanged);
            }
        }

        #endregion

        #region Dialog_Load

        /// <summary>
        /// Errors recorded before this control loaded would not raise events again, so they are
        /// checked here and shown as a failure at once.
        /// </summary>
        private void Dialog_Load(object sender, EventArgs e)
        {
            InitializeOnlineEvents();

            if ((isDownload && BeidouDownloadTaskManager.Instance.TaskResult.ErrorMessages.Count > 0) ||
                (!isDownload && uploadInfo.AllErrorMessages.Count > 0))
            {
                RefreshControl_FailProgress();
            }
        }

        /// <summary>
        /// Replays the saved bar state; a maximum of 0 means there is nothing to restore.
        /// </summary>
        private void InitalizeProgressBar()
        {
            if (downloadInfo.ScheduleBarMaxValue > 0)
            {
                downloadManager_ProgressChanged(new object(), new ProgressChangedArgs(downloadInfo.ScheduleBarCurrentValue, downloadInfo.ScheduleBarMaxValue,
                     downloadInfo.ScheduleBarLblText));
            }
        }

        /// <summary>
        /// Updates both the bar and the saved downloadInfo; the percent text uses CurrentProgress
        /// as is, which assumes a maximum of 100.
        /// </summary>
        private void downloadManager_ProgressChanged(object sender, ProgressChangedArgs e)
        {
            // After Close the control has been disposed and BeginInvoke needs a window handle, so
            // the update runs directly on the calling thread.
            if (isClosed)
            {
                progressBar.Maximum = e.MaximumProgress;
                progressBar.Value = e.CurrentProgress;

                downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                downloadInfo.ScheduleBarLblText = e.Message;
                lblPercent.Text = e.CurrentProgress + "%";
            }
            else
            {
                Action action = new Action(() =>
                {
                    progressBar.Maximum = e.MaximumProgress;
                    progressBar.Value = e.CurrentProgress;

                    downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                    downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                    downloadInfo.ScheduleBarLblText = e.Message;
                    lblPercent.Text = e.CurrentProgress + "%";
                });
                if (this.InvokeRequired)
                {
                    this.BeginInvoke(action);
                    return;
                }
                action();
            }
        }

        /// <summary>
        /// Completion stops the bar at 98; the final 100 comes from downloadManager_StatusChanged.
        /// </summary>
        void downloadManager_ProgressEnd(object sender, ProgressEndedArgs e)
        {
            if (!isClosed && this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => downloadManager_ProgressEnd(sender, e)));
                return;
            }
            progressBar.Value = 98;
            downloadInfo.ScheduleBarCurrentValue = 98;
            // After Close, the saved state is rewritten as 98 of 100 with the end message, so a
            // new control resumes from there.
            if (isClosed)
            {
                ProgressChangedArgs args = new ProgressChangedArgs(98, 100, e.Message);
                downloadManager_ProgressChanged(sender, args);
            }
        }

        void downloadManager_ProgressChanging(object sender, SEMManagementProgressEventArgs e)
        {
            RefreshProgressBar();
        }

        /// <summary>
        /// Only WorkCompleted and FinishedWithErrors act; any other status leaves the display
        /// unchanged.
        /// </summary>
        void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            if (isClosed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(downloadManager_StatusChanged), sender, e);
                return;
            }
            switch (onlineManager.Status)
            {
                case OnlineManagerStatus.WorkCompleted:
                case OnlineManagerStatus.FinishedWithErrors:
                    if (!hasFailed)
                    {
                        RefreshControl_EndProgress();
                    }
                    // Set to 100 of 100 even when the failure look is kept.
                    SetProgressBar(100, 100);
                    lblPercent.Text = "100%";

                    break;
            }
        }

        void downloadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            RefreshProgressBar();
        }

        /// <summary>
        /// The isDownload branch must match the one that was taken in InitializeOnlineEvents.
        /// </summary>
        void RemoveOnlineManagerHandlers()
        {
            if (onlineManager == null) return;
            if (isDownload)
            {
                onlineManager.StatusChanged -= downloadManager_StatusChanged;
                onlineManager.ErrorOccurred -= this.SafeEventHandler<SEMManagementErrorEventArgs>(this.uploadManager_ErrorOccurred);
                BeidouDownloadTaskManager.Instance.ProcessChanged -= downloadManager_ProgressChanged;
                BeidouDownloadTaskManager.Instance.ProcessEnded -= downloadManager_ProgressEnd;
            }
            else
            {
                onlineManager.ProgressChanged -= this.SafeEventHandler<SEMManagementProgressEventArgs>(this.uploadManager_ProgressChanged);
                onlineManager.ErrorOccurred -= this.SafeEventHandler<SEMManagementErrorEventArgs>(this.uploadManager_ErrorOccurred);
                onlineManager.StatusChanged -= this.SafeEventHandler(this.uploadManager_StatusChanged);
            }
        }

        #endregion

        /// <summary>
        /// Each tick adds 1 but stops once the bar reaches 80, e.g. 79 becomes 80, then later ticks
        /// leave it there.
        /// </summary>
        void RefreshProgressBar()
        {
            if (isClosed) return;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(RefreshProgressBar));
                return;
            }
            if (progressBar.Value < 80)
            {
                progressBar.Value += 1;
            }
        }

        /// <summary>
        /// Marshals to the UI thread when needed and sets the maximum before the value.
        /// </summary>
        void SetProgressBar(int current, int maximum)
        {
            Action action = new Action(() =>
            {
                progressBar.Maximum = maximum;
                progressBar.Value = current;
            });
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
                return;
            }
            action();
        }

        /// <summary>
        /// Runs on the calling thread. Example: 3 of 4 gives "75%"; 1 of 3 gives a long double
        /// string such as "33.3333333333333%"; a total of 0 gives "0%".
        /// </summary>
        private void RefreshPublishProgressStatus(int count, int total)
        {
            progressBar.Maximum = total;
            progressBar.Value = count;
            lblPercent.Text = total > 0 ? ((count / (double)total) * 100).ToString() + "%" : "0%";
        }

        /// <summary>
        /// Reads the counts from the shared uploadInfo, not from the event arguments.
        /// </summary>
        private void uploadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            lock (syncObj)
            {
                RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
            }
        }

        /// <summary>
        /// FinishedWithErrors is not handled here; an upload failure is shown through
        /// uploadManager_ErrorOccurred.
        /// </summary>
        private void uploadManager_StatusChanged(object sender, EventArgs e)
        {
            switch (onlineManager.Status)
            {
                case OnlineManagerStatus.Working:
                    break;
                case OnlineManagerStatus.WorkCompleted:
                    if (!hasFailed)
                    {
                        RefreshControl_EndProgress();
                    }
                    RefreshPublishProgressStatus(uploadInfo.PublishCompleteCount, uploadInfo.TotalPublishCount);
                    break;
            }
        }

        /// <summary>
        /// Setting hasFailed stops a later WorkCompleted from replacing the failure look.
        /// </summary>
        private void uploadManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            lock (syncObj)
            {
                RefreshControl_FailProgress();
            }
        }

        #region 页面显示相关函数

        /// <summary>
        /// Names over 12 characters get a fixed width of 77 with an ellipsis, the width the
        /// designer gives the 12-character sample text; shorter names size themselves.
        /// </summary>
        void RegularAccount(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                lblAccount.Text = string.Empty;
                return;
            }
            int len = name.ToCharArray().Length;
            if (len > 12)
            {
                lblAccount.AutoSize = false;
                lblAccount.AutoEllipsis = true;
                lblAccount.Width = 77;
            }
            else
            {
                lblAccount.AutoSize = true;
            }

            lblAccount.Text = name;
        }

        /// <summary>
        /// Creates a new 9-point font each call; only the underline varies.
        /// </summary>
        void SetFont(Label label, Color fontColor, bool isUnderLine)
        {
            label.ForeColor = fontColor;
            label.Font = isUnderLine ?
                new Font("宋体", 9F, FontStyle.Underline) : new Font("宋体", 9F); 
        }

        void RefreshControl_InProgress()
        {
            // The flag changes at once on the calling thread, while the visual changes may be
            // queued.
            hasFailed = false;
            Action action = new Action(() =>
            {
                picBoxStatus.Visible = false;
                picBoxClose.Visible = false;
                // With the status icon hidden, the text moves left to the icon's X, which is 10.
                flowLayoutPanel1.Location = new Point(picBoxStatus.Location.X, flowLayoutPanel1.Location.Y);
                SetFont(lblAccount, InFontColor, false);
                SetFont(lblMsg, InFontColor, false);
                progressBar.BarColor = InProgress;
            });
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
                return;
            }
            action();
            
        }

        /// <summary>
        /// The text moves right of the status icon: 10 + 16 + 2 = 28, the designer's starting X.
        /// </summary>
        void RefreshControl_EndProgress()
        {
            hasFailed = false;
            Action action = new Action(() =>
            {
                picBoxStatus.Visible = true;
                picBoxStatus.Image = Resources.progress_success;
                picBoxClose.Visible = true;
                flowLayoutPanel1.Location = new Point(picBoxStatus.Location.X + picBoxStatus.Width + 2,
                    flowLayoutPanel1.Location.Y);

                SetFont(lblAccount, EndFontColor, true);
                SetFont(lblMsg, EndFontColor, false);
                progressBar.BarColor = EndProgress;
                if (isDownload)
                {
                    lblMsg.Text = "下载完成";
                }
                else
                {
                    lblMsg.Text = "上传完成";
                }

                // The account label is underlined in this state and becomes clickable here.
                lblAccount.Click += new EventHandler(lblAccount_Click);
            });
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
                return;
            }
             action();
        }

        /// <summary>
        /// Same layout as the end state, with the failure icon, colors and texts.
        /// </summary>
        void RefreshControl_FailProgress()
        {
            hasFailed = true;
            Action action = new Action(() =>
                {
                    picBoxStatus.Visible = true;
                    picBoxStatus.Image = Resources.progress_fail;
                    picBoxClose.Visible = true;
                    flowLayoutPanel1.Location = new Point(picBoxStatus.Location.X + picBoxStatus.Width + 2,
                        flowLayoutPanel1.Location.Y);

                    SetFont(lblAccount, FailFontColor, true);
                    SetFont(lblMsg, FailFontColor, false);
                    progressBar.BarColor = FailProgress;
                    if (isDownload)
                    {
                        lblMsg.Text = "下载失败";
                    }
                    else
                    {
                        lblMsg.Text = "上传失败";
                    }

                    lblAccount.Click += new EventHandler(lblAccount_Click);
                });
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
                return;
            }
            action();
        }

        #endregion

        /// <summary>
        /// Nothing happens when no handler is set or Tag holds no long. Text keeps the full name
        /// even when AutoEllipsis shortens what is drawn.
        /// </summary>
        void lblAccount_Click(object sender, EventArgs e)
        {
            if (SwitchToAccount != null && lblAccount.Tag is long)
            {
                // The Tag holds the account ID set in InitData; it is set only when a sync was in
                // progress when the control was built.
                SwitchToAccount((long)lblAccount.Tag, lblAccount.Text);
            }
        }

        #region Event for Click and Close

        private void DownloadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            RemoveOnlineManagerHandlers();
            isClosed = true;
        }

        /// <summary>
        /// Hover swaps the close image; MouseLeave restores it.
        /// </summary>
        private void picBoxClose_MouseEnter(object sender, EventArgs e)
        {
            picBoxClose.Image = Resources.progress_close2;
        }

        private void picBoxClose_MouseLeave(object sender, EventArgs e)
        {
            picBoxClose.Image = Resources.progress_close;
        }

        /// <summary>
        /// Wired to the close picture's Click in the designer.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Handlers are removed and isClosed is set before Dispose, so events raised afterwards
        /// take the closed paths.
        /// </summary>
        public void Close()
        {
            RemoveOnlineManagerHandlers();
            isClosed = true;
            this.Dispose();
        }

        #endregion


    }
}
