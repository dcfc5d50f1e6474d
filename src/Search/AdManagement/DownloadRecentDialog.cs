/*
 * Shows the progress of a recent-changes download that shared managers run, and closes itself when
 * the run ends. The constructor reads the shared DownloadInfo. If the last run finished, it resets
 * the bar; otherwise it starts a thread pool poll that animates the label and rebuilds the report
 * grid. Status, progress and end events are attached on Load. Status changes drive the button
 * states and the closing path, while progress events update the bar and write the values back into
 * DownloadInfo. UI writes go through helpers that marshal to the UI thread, and several of them
 * return early once the isClosed flag is set by FormClosing.
 */
namespace GarveRel.Search.AdManagement
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using GarveRel.PhoenixManagementObjects;
    using GarveRel.SEMObjectManagement;
    using GarveRel.SEMObjects;
    using GarveRel.SEMObjects.Design.Performance;
    using GarveRel.Search.AdManagement.AccountManagement;
    using GarveRel.Search.Presentation;
    using GarveRel.Search.Presentation.Controls;
    using GarveRel.Shared;
    using GarveRel.Shared.CultureChanger;

    /// <summary>
    /// Modal progress form for one recent-changes download run. It holds no download logic of its
    /// own: it reads and cancels state owned by SEMOnlineManager, DownloadRecentManager and
    /// DownloadManager.
    /// </summary>
    public class DownloadRecentDialog : SageForm
    {
        /// <summary>
        /// This is the poll interval, which is also the step of the dot animation: one dot state
        /// every 500 ms.
        /// </summary>
        private const int refreshMilliSecond = 500;//ms
        /// <summary>
        /// Runtime theme from the ThemeService, used for the form icon and the error icon on each
        /// error row of the report grid.
        /// </summary>
        private Theme theme;
        private IContainer components;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewImageColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn colErrorMsg;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private SplitContainer splitContainer1;
        private SageGridView taskProgressGridView;
        /// <summary>
        /// Report grid with an image column and a wrapping text column. RefreshReport clears and
        /// refills it on every call, so rows are never edited in place.
        /// </summary>
        private SageGridView infoGridView;
        private SageButton cancelButton;
        /// <summary>
        /// Progress bar whose maximum and value are mirrored into downloadInfo each time they
        /// change.
        /// </summary>
        private GarveRel.Search.Presentation.Controls.SageProgressBar downloadProgress;
        /// <summary>
        /// Status label, written only through RefreshLblCurrentInfo, either from progress events or
        /// from the poll loop's dot animation.
        /// </summary>
        private Label lblCurrentInfo;
        private DataGridViewImageColumn dataGridViewImageColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewImageColumn colIcon;
        private DataGridViewImageColumn SearchEngineTypeIcon;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewTextBoxColumn colProgress;
        /// <summary>
        /// Opens the account dialog and may close this form without cancelling the run.
        /// </summary>
        private SageButton btnOpenOtherAccount;
        /// <summary>
        /// Saves the task's error messages to a text file. CloseForm enables it once errors are
        /// reported.
        /// </summary>
        private SageButton btnExportError;
        /// <summary>
        /// Shown and enabled together with the hiding of Cancel when a run completes, is canceled
        /// or reports errors.
        /// </summary>
        private SageButton btnClose;

        /// <summary>
        /// Shared PhoenixOnlineManager. Its Status decides the poll loop, the status switch, the
        /// closing rule and cancelling. The object itself is also the lock used when cancelling.
        /// </summary>
        private SEMOnlineManager onlineManager;
        /// <summary>
        /// Shared download task object. Its WorkAccount supplies the account name for labels and
        /// the ID compared on an account switch.
        /// </summary>
        private OnlineTaskObject downloadTask;
        /// <summary>
        /// Shared progress record owned by DownloadManager. It outlives this form, so a later
        /// dialog instance can restore the bar and label from it.
        /// </summary>
        DownloadInfo downloadInfo = null;
        /// <summary>
        /// Set only by a confirmed account switch. It lets FormClosing close the form while a run
        /// is still Working.
        /// </summary>
        bool isChangedAccount = false;
        /// <summary>
        /// InitializeComponent must come first, because Initialize sets the icon and may write to
        /// the progress bar and label, which do not exist before it.
        /// </summary>
        public DownloadRecentDialog()
        {
            this.InitializeComponent();            
            this.Initialize();
        }

        /// <summary>
        /// Events are attached in Load rather than here, so handlers that call Invoke/BeginInvoke
        /// never run before the window handle exists.
        /// </summary>
        private void Initialize()
        {
            // The manager is stored before any handler is attached, since CanRefresh and the
            // status handlers read it.
            onlineManager = SEMOnlineManager.PhoenixOnlineManager;
            this.Load += new EventHandler(InitializeOnlineEvents);

            // 获取绘制信息，用于绘制窗体
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;

            // The icon is looked up by file name in the theme, so it follows the runtime theme.
            Icon = theme.GetPixel16Icon("Download_16.png");

            downloadTask = OnlineTaskObject.DownloadTask;

            // The same DownloadInfo instance is reused across dialogs, so resetting it here also
            // changes what later readers see.
            downloadInfo = DownloadManager.Manager.DownloadInfo;
            //如果已经完成强制更新
            if (downloadInfo.HasFinished)
            {
                // A finished run is reset to 0 of 100 with the pre-download text, and HasFinished
                // is cleared. No poll starts here; a later Working status starts one through the
                // status handler.
                downloadInfo.ScheduleBarCurrentValue = 0;
                downloadInfo.ScheduleBarMaxValue = 100;
                downloadInfo.ScheduleBarLblText = SR.PreDownload_All;
                downloadInfo.HasFinished = false;                
            }
            else
            {
                // 处理事件
                RefreshThreadStart();
            }            
            // Runs after either branch, so it replays the fresh 0 of 100 values or whatever
            // progress a still-running task last stored.
            InitializeProgressBar();
        }

        /// <summary>
        /// Attached to Load from Initialize. It subscribes to the online manager's status changes
        /// and to the download manager's progress and end events.
        /// </summary>
        void InitializeOnlineEvents(object sender, EventArgs e)
        {
            onlineManager.StatusChanged += new EventHandler(downloadManager_StatusChanged);
            DownloadRecentManager.Instance.ProcessChanged += new EventHandler<ProgressChangedArgs>(downloadManager_ProgressChanged);
            DownloadRecentManager.Instance.ProcessEnded += new EventHandler<ProgressEndedArgs>(downloadManager_ProgressEnd);
        }

        /// <summary>
        /// Detaches only the status handler. The progress and end handlers stay attached and take
        /// their isClosed branches instead.
        /// </summary>
        void RemoveOnlineEvents()
        {
            onlineManager.StatusChanged -= new EventHandler(downloadManager_StatusChanged);
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void InitializeProgressBar()
        {
            // Stored progress is replayed only when a maximum is known. A maximum of 0 means
            // nothing has been recorded yet.
            if (downloadInfo.ScheduleBarMaxValue > 0)
            {
                // Called directly on the constructing thread, so InvokeRequired is false and the
                // bar and label are set at once, before the form is shown.
                downloadManager_ProgressChanged(new object(), new ProgressChangedArgs(downloadInfo.ScheduleBarCurrentValue, downloadInfo.ScheduleBarMaxValue, downloadInfo.ScheduleBarLblText));
            }
        }

        /// <summary>
        /// Called from the constructor while a run is in progress and again on each Working status.
        /// Each call queues a separate poll loop.
        /// </summary>
        private void RefreshThreadStart()
        {
            // The form is passed as state but not read by RefreshDialog, which uses instance
            // fields.
            ThreadPool.QueueUserWorkItem(this.RefreshDialog, this);
        }

        /// <summary>
        /// Text the poll loop is currently animating. The poll thread writes it, and the UI-thread
        /// progress handler reads it to decide whether to overwrite the label.
        /// </summary>
        string progressRefreshInfo = string.Empty;

        /// <summary>
        /// Runs on a thread pool thread, polling every refreshMilliSecond until the manager leaves
        /// Working or the dialog closes. Every UI touch goes through methods that marshal to the UI
        /// thread, and any exception silently ends the loop.
        /// </summary>
        private void RefreshDialog(object dt)
        {
            try
            {
                // Tick counter for the dot animation. It restarts at 0 whenever the stage text
                // changes.
                int refreshBaseTimes = 0;
                // Seeded with the current label text, so the first tick already matches and
                // animates instead of only recording the text.
                progressRefreshInfo = downloadInfo.ScheduleBarLblText;
                while (CanRefresh())
                {
                    // A label ending in "!" (ASCII or full-width) is treated as a final message,
                    // so the loop stops rather than appending dots to it.
                    if (downloadInfo.ScheduleBarLblText.EndsWith("!") || downloadInfo.ScheduleBarLblText.EndsWith("！"))
                    {
                        return;
                    }
                    // RefreshReport marshals with Invoke, which is synchronous, so each tick waits
                    // for the grid rebuild before animating the label.
                    RefreshReport(DownloadRecentManager.Instance.TaskResult, DownloadRecentManager.Instance.changedItems);
                    // While the stage text stays the same, the label animates by cycling its
                    // trailing dots. When the text changes, the counter restarts and the new text
                    // is remembered for the next tick.
                    if (!string.IsNullOrEmpty(progressRefreshInfo) && progressRefreshInfo.Equals(downloadInfo.ScheduleBarLblText))
                    {
                        // Example: the stable text "Downloading..." gives "Downloading...",
                        // "Downloading.", "Downloading.." and then "Downloading..." again on ticks
                        // 0 to 3.
                        RefreshLblCurrentInfo(GenerateWaitText(progressRefreshInfo, refreshBaseTimes));
                        refreshBaseTimes++;
                    }
                    else
                    {
                        // The new stage text is only recorded on this tick. Animation starts on
                        // the next tick, 500 ms later.
                        progressRefreshInfo = downloadInfo.ScheduleBarLblText;
                        refreshBaseTimes = 0;
                    }
                    // Sleeps outside any lock. A close or status change is therefore noticed by
                    // CanRefresh up to one interval late.
                    Thread.Sleep(refreshMilliSecond);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshing continues only while the manager is Working and the form has not started
        /// closing.
        /// </summary>
        private bool CanRefresh()
        {
            bool canRefresh = false;
            if (onlineManager.Status == OnlineManagerStatus.Working && !isClosed)
            {
                canRefresh = true;
            }
            return canRefresh;
        }

        /// <summary>
        /// Strips one trailing "..." and then appends 3, 1 or 2 dots for counts 0, 1 and 2 (mod 3).
        /// For example, "Loading..." with counts 0, 1, 2 gives "Loading...", "Loading." and
        /// "Loading..".
        /// </summary>
        private string GenerateWaitText(string currentInfo, int refreshBaseTimes)
        {
            string refreshText = currentInfo;
            if (refreshText.EndsWith("..."))
            {
                // This uses currentInfo.Length, which matches refreshText here because refreshText
                // has not been changed yet.
                refreshText = refreshText.Remove(currentInfo.Length - 3);
            }
            // Only the remainder matters, so the counter can grow without limit. For example,
            // count 4 gives 4 % 3 = 1, which appends one dot.
            if (1 == (refreshBaseTimes % 3))
            {
                refreshText = refreshText + ".";
            }
            else if (2 == (refreshBaseTimes % 3))
            {
                refreshText = refreshText + "..";
            }
            else
            {
                refreshText = refreshText + "...";
            }
            return refreshText;
        }

        /// <summary>
        /// May be raised off the UI thread. Each branch changes controls only through the
        /// marshaling helpers, and CloseForm blocks the raising thread while its message box is
        /// open.
        /// </summary>
        private void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            if (isClosed)
            {
                return;
            }
            switch (onlineManager.Status)
            {
                // Idle changes nothing in the dialog.
                case OnlineManagerStatus.Idle:
                    {
                        break;
                    }
                case OnlineManagerStatus.Working:
                    {
                        // A new poll loop is started for each Working notification. A loop already
                        // running also continues until CanRefresh fails.
                        RefreshThreadStart();
                        SetCancelButtonEnabled(true);                        
                        break;
                    }
                case OnlineManagerStatus.HasWarning:
                case OnlineManagerStatus.Canceled:
                    {
                        SetCancelButtonEnabled(false);
                        SetCancelButtonVisible(false);
                        SetCloseButtonEnabled(true);
                        // The bar is filled before CloseForm so it shows 100 of 100 behind the
                        // completion message box.
                        SetProgressBar(100, 100);
                        CloseForm();                        
                        break;
                    }
                // Authorizing restores the cursor and input before closing, because CloseForm
                // skips its message box in this state.
                case OnlineManagerStatus.Authorizing:
                    {
                        SetCancelButtonEnabled(false);
                        WaitCursor(false);
                        EnableForm();
                        CloseForm();
                        break;
                    }
                // While cancelling, the form is disabled and the label shows the cancelling text
                // through the empty-message fallback.
                case OnlineManagerStatus.CancelPending:
                    {
                        SetCancelButtonEnabled(false);
                        DisableForm();
                        RefreshLblCurrentInfo(null);
                        break;
                    }
                // With no errors the dialog closes with a success message. With errors it closes
                // only if HasHandledError is still false. CloseForm sets that flag, so the failure
                // box is shown once even if Complete is raised again.
                case OnlineManagerStatus.WorkCompleted:
                    if (!isClosed)
                    {
                        // Zero error messages means success: the bar is filled and CloseForm shows
                        // the success box and closes the form.
                        if (DownloadRecentManager.Instance.TaskResult.ErrorMessages.Count() <= 0)
                        {
                            SetCancelButtonEnabled(false);
                            SetCancelButtonVisible(false);
                            SetCloseButtonEnabled(true);
                            SetProgressBar(100, 100);
                            CloseForm();
                        }
                        else
                        {
                            if (!(DownloadRecentManager.Instance.HasHandledError)) 
                            {
                                SetCancelButtonEnabled(false);
                                SetCancelButtonVisible(false);
                                SetCloseButtonEnabled(true);
                                CloseForm();
                            }
                        }                        
                    }
                    break;
            }
        }

        /// <summary>
        /// Raised by DownloadRecentManager during a run. The values are always stored in
        /// downloadInfo, whether or not the form is still open.
        /// </summary>
        private void downloadManager_ProgressChanged(object sender, ProgressChangedArgs e)
        {
            // After the dialog has closed, progress is still stored in the shared downloadInfo, so
            // a dialog opened later can resume from it through InitializeProgressBar.
            if (isClosed)
            {
                downloadProgress.Maximum = e.MaximumProgress;
                downloadProgress.Value = e.CurrentProgress;
                downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                downloadInfo.ScheduleBarLblText = e.Message;
                return;
            }
            // The lambda captures e, so the deferred BeginInvoke call uses this event's values
            // even if more events follow.
            Action refreshProgress = () =>
            {
                downloadProgress.Maximum = e.MaximumProgress;
                downloadProgress.Value = e.CurrentProgress;
                downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                downloadInfo.ScheduleBarLblText = e.Message;
                // If the message equals the text the poll loop is animating, the label is left
                // alone so the dots are not reset to the plain text on every progress event.
                if (!string.IsNullOrEmpty(progressRefreshInfo) && progressRefreshInfo.Equals(e.Message))
                {
                    return;
                }
                RefreshLblCurrentInfo(e.Message);
            };

            if (InvokeRequired)
            {
                // BeginInvoke lets the raising thread continue without waiting for the UI thread.
                BeginInvoke(refreshProgress);
            }
            else
            {
                refreshProgress();
            }
        }

        /// <summary>
        /// End of processing pins the bar at 98 of 100. Only the Complete or Canceled status
        /// handling moves it to 100, so 100 means the whole task has finished.
        /// </summary>
        private void downloadManager_ProgressEnd(object sender, ProgressEndedArgs e)
        {
            // The value is set before the isClosed check, so the bar and stored value reach 98 on
            // both paths.
            downloadProgress.Value = 98;
            downloadInfo.ScheduleBarCurrentValue = 98;
            if (isClosed)
            {
                // On a closed form, routing through the progress handler also stores the maximum
                // and the end message, not only the value.
                ProgressChangedArgs args = new ProgressChangedArgs(98, 100, e.Message);
                downloadManager_ProgressChanged(sender, args);
                return;
            }
            // The end message replaces the label text, and the report is rebuilt once more with
            // the final counts and errors.
            RefreshLblCurrentInfo(e.Message);
            RefreshReport(DownloadRecentManager.Instance.TaskResult, DownloadRecentManager.Instance.changedItems);
        }

        /// <summary>
        /// Runs each time the form becomes visible. It brings the label, the bar, the report and
        /// the Cancel button in line with the shared state.
        /// </summary>
        private void RefreshUI()
        {
            //当前线程是创建控件的线程?
            if (InvokeRequired)
            {   //否
                Invoke(new Action(RefreshUI), this);
                return;
            }
            // Sets the UI thread culture before reading SR strings, so labels use the language
            // chosen in the application.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            // Shows the stored label text. An empty value falls back to the state text chosen in
            // RefreshLblCurrentInfo.
            RefreshLblCurrentInfo(downloadInfo.ScheduleBarLblText);
            // A first launch shows value 1 instead of 0, so the bar visibly starts.
            if (downloadInfo.ScheduleBarCurrentValue == 0)
            {
                // 第一次启动
                downloadProgress.Value = 1;
            }
            // Builds the report immediately, so the grid is filled before the first poll tick.
            RefreshReport(DownloadRecentManager.Instance.TaskResult, DownloadRecentManager.Instance.changedItems);
            // WorkCompleted has no case here, so the Cancel button keeps its designer state when
            // the dialog is shown after completion.
            switch (onlineManager.Status)
            {
                case OnlineManagerStatus.Idle:
                    {
                        break;
                    }
                case OnlineManagerStatus.Working:
                    {
                        SetCancelButtonEnabled(true);
                        break;
                    }
                case OnlineManagerStatus.HasWarning:
                case OnlineManagerStatus.Authorizing:
                case OnlineManagerStatus.CancelPending:
                case OnlineManagerStatus.Canceled:
                    {
                        SetCancelButtonEnabled(false);
                        break;
                    }
            }
        }

        /// <summary>
        /// Rebuilds the whole grid on every call. Row order is the account row (only when an
        /// account is set), six summary rows, then one row per error message.
        /// </summary>
        private void RefreshReport(DownloadTaskResult result, ChangedItemsForAccount changedItems)
        {
            //当前线程是创建控件的线程?            
            if (infoGridView.InvokeRequired)
            {   //否
                // Invoke is synchronous, so a caller on the poll thread waits until the grid has
                // been rebuilt.
                infoGridView.Invoke(new Action<DownloadTaskResult, ChangedItemsForAccount>(RefreshReport), result, changedItems);
                return;
            }
            if (isClosed)
            {
                return;
            }

            // A value of -1 means no selection is restored after the rebuild.
            int selectIndex = -1;
            // The selected row index is restored only when the grid had focus, so periodic
            // refreshes do not steal or reset the user's selection.
            if (infoGridView.Focused && (infoGridView.SelectedRows.Count > 0))
            {
                selectIndex = (infoGridView.SelectedRows == null) ? 0 : infoGridView.SelectedRows[0].Index;
            }
            // Clearing first means every call writes the full list again rather than adding to it.
            infoGridView.Rows.Clear();
            if (downloadTask.WorkAccount != null)
            {
                // The account row takes an empty image cell and the account name formatted into
                // the recent-account text.
                infoGridView.Rows.Add(new object[] { null, SR.AccountInfo_Recent(downloadTask.WorkAccount.Name) });
            }

            // With no result yet, placeholder "unknown" rows are shown instead of counts.
            if (null == result)
            {
                infoGridView.Rows.Add(null, SR.ChangedCampaign_Unknow_Recent);
                infoGridView.Rows.Add(null, SR.ChangedAdgroup_Unknow_Recent);
                infoGridView.Rows.Add(null, SR.ChangedCreative_Unknow_Recent);
                infoGridView.Rows.Add(null, SR.ChangedKeyword_Unknow_Recent);
                infoGridView.Rows.Add(null, SR.ChangedFolder_Unknow_Recent);
                infoGridView.Rows.Add(null, SR.ChangedMonitor_Unknow_Recent);

                if (selectIndex >= 0)
                {
                    infoGridView.Rows[selectIndex].Selected = true;
                }
                return;
            }

            // Synced counts stay 0 when changedItems is null, so the summary rows still show the
            // downloaded totals.
            int campaignSynCount = 0;
            int adgroupSynCount = 0;
            int adSynCount = 0;
            int keywordSynCount = 0;
            int subLinkSynCount = 0;
            if (null != changedItems)
            {
                campaignSynCount = changedItems.CampaignItems.Count();
                adgroupSynCount = changedItems.AdgroupItems.Count();
                adSynCount = changedItems.AdItems.Count();
                keywordSynCount = changedItems.KeywordItems.Count();
                subLinkSynCount = changedItems.SublinkAdItems.Count();
            }
            // Each summary row pairs the downloaded total from result with the synced count from
            // changedItems.
            infoGridView.Rows.Add(null, SR.ChangedCampaign_Recent(result.CampaignsCount, campaignSynCount));
            infoGridView.Rows.Add(null, SR.ChangedAdgroup_Recent(result.AdgroupCount, adgroupSynCount));
            // Creatives and sublink ads are reported together. For example, 5 creatives and 2
            // sublink ads with 3 and 1 synced show as 7 and 4.
            infoGridView.Rows.Add(null, SR.ChangedCreative_Recent(result.CreativeCount + result.SublinkAdCount, adSynCount + subLinkSynCount));
            infoGridView.Rows.Add(null, SR.ChangedKeyword_Recent(result.KeywordCount, keywordSynCount));
            // Folder and monitor rows take only the downloaded count and have no synced figure.
            infoGridView.Rows.Add(null, SR.ChangedFolder_Recent(result.MonitorFolderCount));
            infoGridView.Rows.Add(null, SR.ChangedMonitor_Recent(result.MonitorKeywordCount));

            // Error messages are enumerated under DownloadManager.SyncObj because they are added
            // from the download side while this runs.
            lock (DownloadManager.SyncObj)
            {
                //操作历史记录
                if (result.ErrorMessages.Count > 0)
                {
                    foreach (string str in result.ErrorMessages)
                    {
                        // Each error message becomes its own row with the themed error icon in the
                        // image column.
                        infoGridView.Rows.Add(new object[] { theme.GetPixel16Image("Error_16.png"), str });
                    }
                }
            }

            // Restores the earlier selection by index in the rebuilt row list.
            if (selectIndex >= 0)
            {
                infoGridView.Rows[selectIndex].Selected = true;
            }
        }

        /// <summary>
        /// Sets the status label. Invoke is synchronous, so the poll thread waits for the label
        /// write before it sleeps.
        /// </summary>
        private void RefreshLblCurrentInfo(string message)
        {
            //当前线程是创建控件的线程?
            if (InvokeRequired)
            {   //否
                Invoke(new Action<string>(RefreshLblCurrentInfo), message);
                return;
            }
            // Once the form is closing, label writes are dropped.
            if (isClosed)
            {
                return;
            }
            // The culture is set again here because this can be entered directly from an Invoke
            // off another thread's call.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            // An empty message falls back to a state text: cancelling, then preparing for the
            // named account, then a generic preparing text.
            if (string.IsNullOrEmpty(message))
            {
                // CancelPending is checked first, so the cancelling text wins even when an account
                // is set.
                if (onlineManager.Status == OnlineManagerStatus.CancelPending)
                {
                    lblCurrentInfo.Text = SR.Download_IsCanceling;
                }
                else if (downloadTask.WorkAccount != null)
                {
                    lblCurrentInfo.Text = SR.Prepare_AccountInfo_Recent(downloadTask.WorkAccount.Name);
                }
                else
                {
                    lblCurrentInfo.Text = SR.Prepare_Recent;
                }
            }
            else
            {
                lblCurrentInfo.Text = message;
            }
        }

        /// <summary>
        /// This uses BeginInvoke, so callers on worker threads do not wait for the bar to update.
        /// </summary>
        private void SetProgressBar(int current, int maximum)
        {
            // Maximum is written before Value here, the same order used in the progress handler.
            Action setProgress = () =>
            {
                downloadProgress.Maximum = maximum;
                downloadProgress.Value = current;
            };
            if (InvokeRequired)
            {
                BeginInvoke(setProgress);
            }
            else
            {
                setProgress();
            }
        }

        /// <summary>
        /// BeginInvoke returns at once, so several helper calls made in a row from a worker thread
        /// run on the UI thread in the order they were posted.
        /// </summary>
        private void SetCancelButtonEnabled(bool enabled)
        {
            //当前线程是创建控件的线程?
            if (this.InvokeRequired)
            {   //否
                BeginInvoke(new Action<bool>(SetCancelButtonEnabled), enabled);
                return;
            }

            cancelButton.Enabled = enabled;
        }

        /// <summary>
        /// Shows or hides the Cancel button. The parameter sets Visible despite its name.
        /// </summary>
        private void SetCancelButtonVisible(bool enabled)
        {
            //当前线程是创建控件的线程?
            if (this.InvokeRequired)
            {   //否
                BeginInvoke(new Action<bool>(SetCancelButtonVisible), enabled);
                return;
            }

            cancelButton.Visible = enabled;
        }

        /// <summary>
        /// Enables and shows the Close button together, so it is either fully available or hidden.
        /// </summary>
        private void SetCloseButtonEnabled(bool enabled)
        {
            //当前线程是创建控件的线程?
            if (this.InvokeRequired)
            {   //否
                BeginInvoke(new Action<bool>(SetCloseButtonEnabled), enabled);
                return;
            }
            this.btnClose.Enabled = enabled;
            this.btnClose.Visible = enabled;
        }

        /// <summary>
        /// Invoke is synchronous, so the calling thread waits until the message box is dismissed.
        /// The IsDisposed check and the ObjectDisposedException catch cover the form being torn
        /// down between the check and the call.
        /// </summary>
        private void CloseForm()
        {
            //当已经关闭了
            if (isClosed)
            {
                return;
            }

            // From a worker thread, CloseForm marshals itself to the UI thread and then takes the
            // else branch there.
            if (this.InvokeRequired)
            {   //否                               
                try
                {
                    if (!this.IsDisposed)
                    {
                        this.Invoke(new Action(CloseForm));
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // A form disposed during the call is logged as a warning and not rethrown.
                    LogUtil.Warn("下载窗口释放错误：" + ex.Message);
                }
            }
            else
            {
                // 非强制更新时，给出提示信息和监测数据
                if (onlineManager.Status != OnlineManagerStatus.Authorizing)
                {
                    if (DownloadRecentManager.Instance.TaskResult != null && DownloadRecentManager.Instance.TaskResult.ErrorMessages.Count > 0)
                    {
                        // On errors the form stays open so the user can export them. Export is
                        // enabled, Cancel is hidden and Close is shown instead of closing.
                        DownloadRecentManager.Instance.HasHandledError = true;
                        SageMessageBox.Show(this, SR.Download_FailedInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        this.btnExportError.Enabled = true;
                        this.cancelButton.Visible = false;
                        this.btnClose.Enabled = true;
                        this.btnClose.Visible = true;
                        return;
                    }
                    else
                    {
                        // The success box is modal to this form. Close follows only after the user
                        // dismisses it.
                        SageMessageBox.Show(this, SR.Download_SuccessInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                        this.cancelButton.Visible = false;
                        this.btnClose.Enabled = true;
                        this.btnClose.Visible = true;
                    }
                }
                // Close raises FormClosing. The status is no longer Working here, so that handler
                // detaches events and sets isClosed.
                Close();
            }
        }

        /// <summary>
        /// Disabling the whole form blocks every button while a cancel is pending. EnableForm
        /// restores input in the Authorizing case.
        /// </summary>
        private void DisableForm()
        {
            if (this.InvokeRequired)
            {   //否                               
                BeginInvoke(new Action(DisableForm));
            }
            else
            {
                this.Enabled = false;
            }
        }

        private void EnableForm()
        {
            if (this.InvokeRequired)
            {   //否                               
                BeginInvoke(new Action(EnableForm));
            }
            else
            {
                this.Enabled = true;
            }
        }

        /// <summary>
        /// Application.UseWaitCursor applies to all open forms of the application, not only this
        /// dialog.
        /// </summary>
        private void WaitCursor(bool isWait)
        {
            if (this.InvokeRequired)
            {   //否                               
                BeginInvoke(new Action<bool>(WaitCursor), isWait);
            }
            else
            {
                Application.UseWaitCursor = isWait;
            }
        }

        /// <summary>
        /// Shared by the Cancel button and FormClosing. Answering No leaves the run going.
        /// </summary>
        private void CancelWork()
        {
            // This only prompts while Working. In any other state the call does nothing.
            if ((onlineManager.Status == OnlineManagerStatus.Working)
                && (DialogResult.Yes == SageMessageBox.Show(SR.Download_CancelWarning, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question)))
            {
                InnerCancelWork();
            }
        }

        private void InnerCancelWork()
        {
            // Double-checked under a lock on onlineManager, so two callers (button and form
            // closing) cannot both issue Cancel for the same run.
            if (onlineManager.Status == OnlineManagerStatus.Working)
            {
                lock (onlineManager)
                {
                    if (onlineManager.Status == OnlineManagerStatus.Working)
                    {
                        // The online manager is cancelled first, then DownloadRecentManager. The
                        // status change that follows drives the closing path.
                        onlineManager.Cancel();
                        DownloadRecentManager.Instance.Cancel();
                    }
                }
            }
        }

        /// <summary>
        /// Does not close the form. Closing follows from the status events after cancelling.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelWork();
        }

        /// <summary>
        /// ExternUtils.DisableCloseButton is called each time the form becomes visible, followed by
        /// a full UI refresh.
        /// </summary>
        private void DownloadDialog_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible)
            {
                ExternUtils.DisableCloseButton(this);
                RefreshUI();
            }
        }

        /// <summary>
        /// Set once FormClosing lets a close proceed, and never reset. The poll thread, the
        /// handlers and the helpers read it to stop touching the form.
        /// </summary>
        bool isClosed = false;
        private void DownloadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While a download is running, closing asks to cancel and the close itself is refused.
            // The form then closes through the status handlers. An account switch skips this so
            // the dialog can close immediately.
            if ((onlineManager.Status == OnlineManagerStatus.Working) && (!isChangedAccount))
            {
                CancelWork();
                e.Cancel = true;
                return;
            }
            // Events are detached before isClosed is set.
            this.RemoveOnlineEvents();
            isClosed = true;
        }

        private void btnOpenOtherAccount_Click(object sender, EventArgs e)
        {
            // The account dialog is disposed when the using block ends, whatever the user chose.
            using (AccountManagementDialog dialog = new AccountManagementDialog())
            {
                // Account deletions in that dialog are forwarded to
                // PerformanceBase.DeletedAccount.
                dialog.AccountDeleted += new EventHandler<CurrentAccountEventArg>(PerformanceBase.DeletedAccount);
                DialogResult result = dialog.ShowDialog();
                // The dialog switches only when the user confirms a different account by ID. Both
                // flags are set before Close so FormClosing does not turn the close into a cancel
                // prompt.
                if (result == DialogResult.OK && SEMObjectManagementManager.Manager.CurrentAccount != null && downloadTask.WorkAccount != null && SEMObjectManagementManager.Manager.CurrentAccount.ID != downloadTask.WorkAccount.ID)
                {
                    isChangedAccount = true;
                    DownloadManager.Manager.IsChangedAccount = true;
                    if (!isClosed)
                    {
                        // With isChangedAccount set, FormClosing lets this close through without
                        // calling CancelWork, so the running download is not cancelled by this
                        // path.
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Exports the error messages of the current task result through a save dialog.
        /// </summary>
        private void btnExportError_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                // The filter's display name comes from SR, followed by the *.txt pattern.
                saveDialog.Filter = SR.Text_Document + "(*.txt)|*.txt";
                saveDialog.FileName = string.Empty;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // Writes one error message per line, in UTF-8.
                    File.WriteAllLines(saveDialog.FileName, DownloadRecentManager.Instance.TaskResult.ErrorMessages.ToArray(), Encoding.UTF8);
                    // The confirmation box is shown only after the file has been written. A write
                    // failure is not caught here.
                    SageMessageBox.Show(SR.Upload_ErrorInfoExportSuccess, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }                
            }
        }

        /// <summary>
        /// Goes through FormClosing like any other close, so a Working run still prompts for cancel
        /// unless the account was switched.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Disposes the designer container when present, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Resources supply text and placement. Panel1 with the task grid is
        /// collapsed, so only the report grid is shown; it has no column headers and sizes rows to
        /// fit wrapped text. Button clicks, VisibleChanged and FormClosing are wired here, while
        /// the manager events are wired on Load.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DownloadRecentDialog));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.taskProgressGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.colIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.SearchEngineTypeIcon = new System.Windows.Forms.DataGridViewImageColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colProgress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.infoGridView = new GarveRel.Search.Presentation.Controls.SageGridView();
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.cancelButton = new GarveRel.Search.Presentation.Controls.SageButton();
            this.lblCurrentInfo = new System.Windows.Forms.Label();
            this.downloadProgress = new GarveRel.Search.Presentation.Controls.SageProgressBar();
            this.btnOpenOtherAccount = new GarveRel.Search.Presentation.Controls.SageButton();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colErrorMsg = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnExportError = new GarveRel.Search.Presentation.Controls.SageButton();
            this.btnClose = new GarveRel.Search.Presentation.Controls.SageButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.taskProgressGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.taskProgressGridView);
            this.splitContainer1.Panel1Collapsed = true;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.infoGridView);
            // 
            // taskProgressGridView
            // 
            this.taskProgressGridView.AllowUserToAddRows = false;
            this.taskProgressGridView.AllowUserToDeleteRows = false;
            this.taskProgressGridView.AllowUserToOrderColumns = true;
            this.taskProgressGridView.AllowUserToResizeRows = false;
            this.taskProgressGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIcon,
            this.SearchEngineTypeIcon,
            this.colName,
            this.colProgress});
            resources.ApplyResources(this.taskProgressGridView, "taskProgressGridView");
            this.taskProgressGridView.FirstSelectRowIndex = -1;
            this.taskProgressGridView.MultiSelect = false;
            this.taskProgressGridView.Name = "taskProgressGridView";
            this.taskProgressGridView.PreviousSelectedRow = null;
            this.taskProgressGridView.ReadOnly = true;
            this.taskProgressGridView.RowHeight = 22;
            // 
            // colIcon
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.NullValue = null;
            this.colIcon.DefaultCellStyle = dataGridViewCellStyle1;
            this.colIcon.Frozen = true;
            resources.ApplyResources(this.colIcon, "colIcon");
            this.colIcon.Name = "colIcon";
            this.colIcon.ReadOnly = true;
            this.colIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // SearchEngineTypeIcon
            // 
            resources.ApplyResources(this.SearchEngineTypeIcon, "SearchEngineTypeIcon");
            this.SearchEngineTypeIcon.Name = "SearchEngineTypeIcon";
            this.SearchEngineTypeIcon.ReadOnly = true;
            this.SearchEngineTypeIcon.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.SearchEngineTypeIcon.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.FillWeight = 97.18309F;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colProgress
            // 
            this.colProgress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colProgress.FillWeight = 105.6338F;
            resources.ApplyResources(this.colProgress, "colProgress");
            this.colProgress.Name = "colProgress";
            this.colProgress.ReadOnly = true;
            // 
            // infoGridView
            // 
            this.infoGridView.AllowUserToAddRows = false;
            this.infoGridView.AllowUserToDeleteRows = false;
            this.infoGridView.AllowUserToOrderColumns = true;
            this.infoGridView.AllowUserToResizeRows = false;
            this.infoGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.infoGridView.ColumnHeadersVisible = false;
            this.infoGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewImageColumn1,
            this.dataGridViewTextBoxColumn6});
            resources.ApplyResources(this.infoGridView, "infoGridView");
            this.infoGridView.EnableHeadersVisualStyles = false;
            this.infoGridView.FirstSelectRowIndex = -1;
            this.infoGridView.MultiSelect = false;
            this.infoGridView.Name = "infoGridView";
            this.infoGridView.PreviousSelectedRow = null;
            this.infoGridView.ReadOnly = true;
            this.infoGridView.RowHeight = 22;
            // 
            // dataGridViewImageColumn1
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = null;
            this.dataGridViewImageColumn1.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewImageColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewImageColumn1, "dataGridViewImageColumn1");
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            this.dataGridViewImageColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewImageColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.dataGridViewTextBoxColumn6, "dataGridViewTextBoxColumn6");
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.cancelButton.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // lblCurrentInfo
            // 
            resources.ApplyResources(this.lblCurrentInfo, "lblCurrentInfo");
            this.lblCurrentInfo.Name = "lblCurrentInfo";
            // 
            // downloadProgress
            // 
            resources.ApplyResources(this.downloadProgress, "downloadProgress");
            this.downloadProgress.BackColor = System.Drawing.Color.Transparent;
            this.downloadProgress.BarColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            this.downloadProgress.Name = "downloadProgress";
            // 
            // btnOpenOtherAccount
            // 
            resources.ApplyResources(this.btnOpenOtherAccount, "btnOpenOtherAccount");
            this.btnOpenOtherAccount.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnOpenOtherAccount.Name = "btnOpenOtherAccount";
            this.btnOpenOtherAccount.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnOpenOtherAccount.UseVisualStyleBackColor = true;
            this.btnOpenOtherAccount.Click += new System.EventHandler(this.btnOpenOtherAccount_Click);
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 97.18309F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 105.6338F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewTextBoxColumn4.Frozen = true;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle6;
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // colErrorMsg
            // 
            this.colErrorMsg.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colErrorMsg, "colErrorMsg");
            this.colErrorMsg.Name = "colErrorMsg";
            this.colErrorMsg.ReadOnly = true;
            // 
            // btnExportError
            // 
            resources.ApplyResources(this.btnExportError, "btnExportError");
            this.btnExportError.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.Name = "btnExportError";
            this.btnExportError.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnExportError.UseVisualStyleBackColor = true;
            this.btnExportError.Click += new System.EventHandler(this.btnExportError_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.DescriptionFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnClose.ExtraTextSize = new System.Drawing.Size(2, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.TextFont = new System.Drawing.Font("Tahoma", 9F);
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DownloadRecentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExportError);
            this.Controls.Add(this.btnOpenOtherAccount);
            this.Controls.Add(this.downloadProgress);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.lblCurrentInfo);
            this.Controls.Add(this.btnClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadRecentDialog";
            this.ShowInTaskbar = false;
            this.VisibleChanged += new System.EventHandler(this.DownloadDialog_VisibleChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DownloadDialog_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.taskProgressGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.infoGridView)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
