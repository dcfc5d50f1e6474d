/*
 * Shows the progress and result counts of a download that runs on other threads, reading and
 * writing state shared through DownloadManager.Manager, its DownloadInfo,
 * DownloadTaskManager.Instance and SEMOnlineManager.PhoenixOnlineManager. The constructor loads
 * that shared state and resets a finished progress record, Load attaches the event handlers, and
 * the handlers, which may be raised off the UI thread, re-enter through BeginInvoke or Invoke
 * before touching most controls. Status changes decide when the cancel and close buttons switch
 * and when CloseForm runs; CloseForm either shows a message and closes, or keeps the dialog open
 * so errors can be exported. FormClosing detaches the online manager handlers and sets isClosed,
 * after which handlers skip UI work while the progress handler still records values into
 * DownloadInfo.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.Shared;

namespace GarveRel.Search.AdManagement
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Text.RegularExpressions;
    using GarveRel.Search.AdManagement.AccountManagement;
    using GarveRel.Search.Presentation.Controls;
    using System.IO;
    using System.Text;
    using GarveRel.SEMObjects.Design.Performance;

    public partial class DownloadDialog : SageForm
    {
        /// <summary>
        /// Setting this also resizes the form through SetGridViewVisible. InnerCancelWork reads the
        /// backing field to decide whether DownloadTaskManager must be cancelled as well.
        /// </summary>
        public bool IsDisplayGridview
        {
            get
            {
                return isDisplayGridview;
            }
            set
            {
                isDisplayGridview = value;
                SetGridViewVisible(value);
            }
        }

        private static readonly object syncObj = new object();
        /// <summary>
        /// Hides the base container; the designer's Dispose disposes it when it is not null.
        /// </summary>
        private new IContainer components;

        /// <summary>
        /// Process-wide manager whose Status drives the button states and whose Cancel stops the
        /// download.
        /// </summary>
        private SEMOnlineManager onlineManager;
        /// <summary>
        /// Supplies WorkAccount, whose Name appears in the label and the first grid row.
        /// </summary>
        private OnlineTaskObject downloadTask;
        /// <summary>
        /// Shared progress record owned by DownloadManager.Manager; it outlives this dialog, so a
        /// new dialog resumes the bar from its ScheduleBar values.
        /// </summary>
        private DownloadInfo downloadInfo;
        /// <summary>
        /// Set only by an account switch; it lets FormClosing close without the cancel prompt.
        /// </summary>
        private bool isChangedAccount;
        private bool isDisplayGridview = true;
        private Theme theme;
        /// <summary>
        /// Set in FormClosing when a close goes ahead; handlers raised after that skip UI work.
        /// </summary>
        bool isClosed;
        /// <summary>
        /// InitializeComponent must run first, because Initialize sets Icon and
        /// InitializeProgressBar writes to downloadProgress, which the designer creates.
        /// </summary>
        public DownloadDialog()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            onlineManager = SEMOnlineManager.PhoenixOnlineManager;
            // Handlers are attached in Load, not here, so no event can reach the dialog before it
            // has loaded.
            this.Load += DownloadDialog_Load;
            theme = PresentationServiceContainer.GetService<ThemeService>().RuntimeTheme;
            Icon = theme.GetPixel16Icon(@"Download_16.png");

            //载入下载数据
            downloadTask = OnlineTaskObject.DownloadTask;
            downloadInfo = DownloadManager.Manager.DownloadInfo;
            
            // A finished record is reset to 0 of 100 with the PreDownload_All text and HasFinished
            // false. The Load check therefore closes the dialog only if a download finishes again
            // between construction and Load.
            if (downloadInfo.HasFinished)//如果上次下载已经完成，则将进度条清零
            {
                downloadInfo.ScheduleBarCurrentValue = 0;
                downloadInfo.ScheduleBarMaxValue = 100;
                downloadInfo.ScheduleBarLblText = SR.PreDownload_All;
                downloadInfo.HasFinished = false;
            }

            DownloadManager.Manager.IsChangedAccount = false;//开始下载时，被赋值为false，当帐户切换时，被赋值为true

            //默认下载完之后弹出下载提示框
            DownloadManager.Manager.CanDownloadDashboard = true;
            //默认下载完之后不更新Dashboard
            DownloadManager.Manager.NeedDownloadDashboard = false;

            //初始化进度条
            InitializeProgressBar();
        }

        /// <summary>
        /// 初始化进度条
        /// </summary>
        private void InitializeProgressBar()
        {
            // A record that was never filled has a maximum of 0; the bar then keeps its designer
            // values. After the reset above the maximum is 100, so the bar starts at 0 of 100.
            if (downloadInfo.ScheduleBarMaxValue > 0)
            {
                // The handler is reused to apply the stored values. isClosed is still false here,
                // and before the window handle exists InvokeRequired is false, so the action runs
                // inline rather than being posted.
                downloadManager_ProgressChanged(new object(),
                    new ProgressChangedArgs(downloadInfo.ScheduleBarCurrentValue, downloadInfo.ScheduleBarMaxValue,
                        downloadInfo.ScheduleBarLblText));
            }
        }

        #region 统一的下载数据事件
        /// <summary>
        /// 更新进度条
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void downloadManager_ProgressChanged(object sender, ProgressChangedArgs e)
        {
            // After the dialog has closed, the values are still written into the shared
            // downloadInfo. A new dialog then resumes from them in InitializeProgressBar. No label
            // or grid work is done here.
            if (isClosed)//处理窗体关闭的情况，优先处理（job批量下载会出现窗体关闭但是仍在处理界面的情况）
            {
                downloadProgress.Maximum = e.MaximumProgress;
                downloadProgress.Value = e.CurrentProgress;
                downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                downloadInfo.ScheduleBarLblText = e.Message;
                return; //如果窗体已经关闭了就直接返回，不再执行相应的界面层处理
            }

            // The lambda captures e, so the values survive until the posted call runs on the UI
            // thread. Maximum is set before Value so the new value is applied against the new
            // range.
            Action progressAction = () =>
            {
                downloadProgress.Maximum = e.MaximumProgress;
                downloadProgress.Value = e.CurrentProgress;
                downloadInfo.ScheduleBarCurrentValue = e.CurrentProgress;
                downloadInfo.ScheduleBarMaxValue = e.MaximumProgress;
                downloadInfo.ScheduleBarLblText = e.Message;
                RefreshLblCurrentInfo(e.Message);

                LogUtil.Debug("进度条：" + downloadProgress.Value + "/" + downloadProgress.Maximum);
            };
            // BeginInvoke posts the update and returns at once, so a worker thread raising
            // progress is never blocked by the UI.
            if (InvokeRequired)
            {
                BeginInvoke(progressAction);
            }
            else
            {
                progressAction();
            }
        }

        /// <summary>
        /// Raised by DownloadTaskManager when its task ends. The bar is held at 98 of 100; only the
        /// WorkCompleted, Canceled or error-free Waiting paths in downloadManager_StatusChanged
        /// move it to 100.
        /// </summary>
        void downloadManager_ProgressEnd(object sender, ProgressEndedArgs e)
        {
            SetProgressBar(98, 100);
            // The stored value is updated even when the dialog is closed, so a later dialog
            // resumes at 98.
            downloadInfo.ScheduleBarCurrentValue = 98;

            if (isClosed)//处理窗体关闭的情况，优先处理（job批量下载会出现窗体关闭但是仍在处理界面的情况）
            {
                // SetProgressBar returns when closed, so the closed path stores 98 of 100 and the
                // end message through the progress handler instead.
                ProgressChangedArgs args = new ProgressChangedArgs(98, 100, e.Message);
                downloadManager_ProgressChanged(sender, args);
                return;//如果窗体已经关闭了就直接返回，不再执行相应的界面层处理
            }

            // e.Result must be a DownloadTaskResult; the cast throws for any other type.
            RefreshUIByProgressAccount(e.Message, (DownloadTaskResult)e.Result);  
        }

        /// <summary>
        /// Does nothing. The dialog reacts to a failure only through the Failed status in
        /// downloadManager_StatusChanged.
        /// </summary>
        void downloadManager_ProgressFailed(object sender, ProgressFailedArgs e)
        {

        }
        #endregion

        #region 下载Report Gridview控制

        /// <summary>
        /// Marshals through infoGridView.BeginInvoke. The grid height is added or removed
        /// regardless of the grid's current visibility: a 300-pixel form with a 120-pixel grid
        /// becomes 420 for true and 180 for false.
        /// </summary>
        public void SetGridViewVisible(bool isVisible)
        {
            if (infoGridView.InvokeRequired)
            {
                infoGridView.BeginInvoke(new Action<bool>(SetGridViewVisible), isVisible);
            }
            else
            {
                int heightAlter = 0;//区域高度变化值
                if (isVisible)
                {
                    heightAlter = infoGridView.Height;
                }
                else
                {
                    heightAlter = -infoGridView.Height;
                }

                int newHeight = this.Height + heightAlter;

                //单纯设置Height有的时候不起作用，所以这里通过Maximum，Minimum两个属性同配合才行
                this.MinimumSize = new Size(this.Width, newHeight);
                // Pinning the maximum to the same size also keeps the user from resizing the
                // dialog vertically.
                this.MaximumSize = new Size(this.Width, newHeight);

                this.Height = newHeight;

                // Visibility changes only after the form height, so the grid height used above is
                // the one being added or removed.
                infoGridView.Visible = isVisible;
            }

        }
        #endregion

        #region 刷新UI的方法


        ///<summary>
        ///<para>根据进度类型来刷新界面</para>
        ///<param name="message">刷新提示</param>
        ///<param name="result">进度结果类（进度消息）</param>
        ///</summary>
        private void RefreshUIByProgressAccount(string message, DownloadTaskResult result)
        {
            // The check runs again when the posted call re-enters on the UI thread, so a close
            // between posting and running is still caught.
            if (isClosed)//处理窗体关闭的情况，优先处理（job批量下载会出现窗体关闭但是仍在处理界面的情况）
            {
                return; //如果窗体已经关闭了就直接返回，不再执行相应的界面层处理
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action<string, DownloadTaskResult>(RefreshUIByProgressAccount), message, result);
            }
            else
            {
                // Grid first, then label, the same order as RefreshUIByProgress.
                RefreshUIProgressReportAccount(result);
                RefreshLblCurrentInfo(message);
            }
        }


        /// <summary>
        /// Rebuilds the grid from a finished task's totals rather than the live counters in
        /// downloadInfo. A Status download shows only the keyword and ad rows plus errors; other
        /// types show six count rows plus errors.
        /// </summary>
        private void RefreshUIProgressReportAccount(DownloadTaskResult result)
        {
            if (infoGridView.InvokeRequired)
            {
                infoGridView.BeginInvoke(new Action<DownloadTaskResult>(RefreshUIProgressReportAccount), result);
            }
            else
            {
                infoGridView.Rows.Clear();

                if (DownloadManager.Manager.downloadType != DownloadType.Status)//少量下载不会有计划，推广组，文件夹
                {
                    infoGridView.Rows.Add(new object[] { null, SR.Download_PlanInfo_All(result.CampaignsCount.ToString()) });
                    infoGridView.Rows.Add(new object[] { null, SR.Download_AdGroupInfo_All(result.AdgroupCount.ToString()) });
                    infoGridView.Rows.Add(new object[] { null, SR.Download_FolderInfo_All(result.MonitorFolderCount.ToString()) });
                }

                infoGridView.Rows.Add(new object[] { null, SR.Download_KeywordInfo_All(result.KeywordCount.ToString()) });
                // Text ads and sublink ads are shown as one count, for example 40 and 5 give 45.
                infoGridView.Rows.Add(new object[] { null, SR.Download_IdeaInfo_All((result.CreativeCount + result.SublinkAdCount).ToString()) });

                if (DownloadManager.Manager.downloadType != DownloadType.Status)//少量下载不会有计划，推广组，文件夹
                {
                    infoGridView.Rows.Add(new object[] { null, SR.Download_MonitorInfo_All(result.MonitorKeywordCount.ToString()) });
                }

                // Enumeration of the error list is serialized with any other code that locks
                // DownloadManager.SyncObj. Each error becomes its own row with the error icon.
                lock (DownloadManager.SyncObj)
                {
                    if (result.ErrorMessages.Count > 0)
                    {
                        foreach (string error in result.ErrorMessages)
                        {
                            infoGridView.Rows.Add(new object[] { theme.GetPixel16Image(@"Error_16.png"), error });
                        }
                    }
                }

                // This calls SetGridViewVisible directly, so isDisplayGridview keeps its value.
                // After RefreshUI sets it to false, the grid is shown again while the field stays
                // false.
                if (!infoGridView.Visible)
                {
                    SetGridViewVisible(true);
                }
            }
        }
        #endregion

        /// <summary>
        /// 初始化事件绑定
        /// </summary>
        private void InitializeOnlineEvents()
        {
            // Two overloads share this name. Each event binds to the overload matching its
            // delegate type: SEMManagementProgressEventArgs for onlineManager and
            // ProgressChangedArgs for DownloadTaskManager.
            onlineManager.ProgressChanged += downloadManager_ProgressChanged;
            onlineManager.StatusChanged += downloadManager_StatusChanged;
            onlineManager.ProgressChanging += downloadManager_ProgressChanging;
            // RemoveOnlineManagerHandlers detaches only the three onlineManager handlers, so these
            // three can still be raised after close; the isClosed checks cover that.
            DownloadTaskManager.Instance.ProcessChanged += downloadManager_ProgressChanged;
            DownloadTaskManager.Instance.ProcessEnded += downloadManager_ProgressEnd;
            DownloadTaskManager.Instance.ProcessFailed += downloadManager_ProgressFailed;
        }

        private void DownloadDialog_Load(object sender, EventArgs e)
        {
            InitializeOnlineEvents();
            // A download that ended before the dialog loaded sent its end unheard.
            if (downloadInfo.HasFinished)
            {
                // CloseForm shows the success or failure message and may leave the dialog open
                // when errors exist.
                CloseForm();
            }
        }

        #region UI表现层方法
        /// <summary>
        /// 刷新界面UI
        /// </summary>
        private void RefreshUI()
        {
            // The culture is set before the thread check, so it applies to whichever thread runs
            // this.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // Without a work account nothing is refreshed, because both grid builders and the
            // label read WorkAccount.Name.
            if (downloadTask.WorkAccount != null)
            {
                //强制更新下载细节报告
                if (this.InvokeRequired)
                {
                    // Invoke waits for the UI thread to finish the refresh, unlike the posting
                    // helpers used elsewhere.
                    this.Invoke(new Action(RefreshUI));
                    return;
                }

                //下载完成信息的显示
                if (DownloadManager.Manager.downloadType == DownloadType.AllObjects && DownloadTaskManager.Instance.IsProgressEnd)
                {
                    // Shrinks the form and hides the grid. The next call shows it again with the
                    // final totals, leaving isDisplayGridview false; InnerCancelWork then also
                    // cancels DownloadTaskManager.
                    IsDisplayGridview = false;
                    RefreshUIProgressReportAccount(DownloadTaskManager.Instance.TaskResult);
                }
                else if (DownloadManager.Manager.downloadType == DownloadType.Status)
                {
                    // A Status download labels the dialog with a fixed item-status text.
                    RefreshUIByProgress(SR.DownloadItemStatus);
                }
                else
                {
                    // A null message makes RefreshLblCurrentInfo pick the canceling text or the
                    // account line.
                    RefreshUIByProgress(null);
                }

                //更新进度条，避免界面假死
                RefreshProgressBar();

                //根据下载管理器的状态，相应界面控件的变化
                switch (onlineManager.Status)
                {
                case OnlineManagerStatus.Idle:
                    SetCancelButtonEnabled(true);
                    break;
                case OnlineManagerStatus.WorkCompleted:
                case OnlineManagerStatus.CancelPending:
                case OnlineManagerStatus.Failed:
                case OnlineManagerStatus.Canceled:
                    SetCancelButtonEnabled(false);
                    break;
                default:
                    break;
                }
            }
        }
        #endregion

        #region 联机管理器事件，主要是刷新界面
        /// <summary>
        /// Every changing event rebuilds the grid from the live counters, shows the event's message
        /// and nudges the bar.
        /// </summary>
        void downloadManager_ProgressChanging(object sender, SEMManagementProgressEventArgs e)
        {
            RefreshUIByProgress(e.Message);
            RefreshProgressBar();
        }

        void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            if (isClosed)//处理窗体关闭的情况，优先处理（job批量下载会出现窗体关闭但是仍在处理界面的情况）
            {
                return;//如果窗体已经关闭了就直接返回，不再执行相应的界面层处理
            }

            // WorkCompleted and Canceled finish the bar and close. Failed closes with no message.
            // CancelPending locks the form. Waiting closes only when there are no errors or the
            // errors have not yet been shown.
            switch (onlineManager.Status)
            {
            case OnlineManagerStatus.Idle:
                SetCancelButtonEnabled(true);
                break;
            case OnlineManagerStatus.WorkCompleted://下载成功
            case OnlineManagerStatus.Canceled://下载被取消、增值服务到期的情况
                SetCancelButtonEnabled(false);//关闭取消按钮
                SetCancelButtonVisible(false);
                SetCloseButtonEnabled(true);
                // SetProgressBar posts the update when called off the UI thread, so it can land
                // after CloseForm has started.
                SetProgressBar(100, 100);

                if (isDisplayGridview)
                {
                    // The grid is refreshed only while isDisplayGridview is true. RefreshUI sets
                    // it to false when it shows a finished task's totals, so those totals stay in
                    // place.
                    RefreshUIByProgress(null);
                }

                CloseForm();//下载成功或取消则关闭窗口
                break;
            case OnlineManagerStatus.Failed://下载失败
                SetCancelButtonEnabled(false);//关闭取消按钮
                // Clears the application-wide wait cursor and re-enables a form that CancelPending
                // may have disabled. CloseForm then closes at once because the status is Failed.
                WaitCursor(false);
                EnableForm();
                CloseForm();
                break;
            case OnlineManagerStatus.CancelPending://下载正在被取消
                SetCancelButtonEnabled(false);
                DisableForm();
                // With a null message and CancelPending status the label shows the canceling text.
                RefreshLblCurrentInfo(null);
                break;
            case OnlineManagerStatus.Waiting:
                // AllObjects downloads read errors from DownloadTaskManager.TaskResult; other
                // types read DownloadInfo. A Waiting status with 3 unhandled errors calls
                // CloseForm, which marks them handled and keeps the dialog open; the next Waiting
                // finds them handled and does nothing.
                if (!isClosed)
                {
                    if (DownloadManager.Manager.downloadType == DownloadType.AllObjects)
                    {
                        if (DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count == 0)
                        {
                            SetCancelButtonEnabled(false);
                            SetCancelButtonVisible(false);
                            SetCloseButtonEnabled(true);
                            SetProgressBar(100, 100);
                            CloseForm();
                        }
                        else if (!DownloadTaskManager.Instance.HasHandledError)
                        {
                            SetCancelButtonEnabled(false);
                            SetCancelButtonVisible(false);
                            SetCloseButtonEnabled(true);
                            CloseForm();
                        }
                    }
                    else
                    {
                        if (DownloadManager.Manager.DownloadInfo.ErrorMessages.Count == 0)
                        {
                            SetCancelButtonEnabled(false);
                            SetCancelButtonVisible(false);
                            SetCloseButtonEnabled(true);
                            SetProgressBar(100, 100);
                            CloseForm();
                        }
                        else if (!DownloadManager.Manager.DownloadInfo.HasHandledError)
                        {
                            SetCancelButtonEnabled(false);
                            SetCancelButtonVisible(false);
                            SetCloseButtonEnabled(true);
                            CloseForm();
                        }
                    }
                }
                break;
            default:
                break;
            }

        }

        /// <summary>
        /// Raised by onlineManager; its message is ignored, so the label falls back to the account
        /// line or the canceling text.
        /// </summary>
        void downloadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            RefreshUIByProgress(null);
            RefreshProgressBar();
        }
        #endregion

        /// <summary>
        /// Called from FormClosing once the close goes ahead.
        /// </summary>
        private void RemoveOnlineManagerHandlers()
        {
            onlineManager.ProgressChanged -= downloadManager_ProgressChanged;
            onlineManager.StatusChanged -= downloadManager_StatusChanged;
            onlineManager.ProgressChanging -= downloadManager_ProgressChanging;
        }

        /// <summary>
        /// This and the next helpers post to the UI thread when called from a worker, and otherwise
        /// set the control directly.
        /// </summary>
        private void SetCancelButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetCancelButtonEnabled), enabled);
            }
            else
            {
                cancelButton.Enabled = enabled;
            }
        }
        private void SetCancelButtonVisible(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetCancelButtonVisible), enabled);
            }
            else
            {
                cancelButton.Visible = enabled;
            }
        }



        private void SetCloseButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(SetCloseButtonEnabled), enabled);
            }
            else
            {
                btnClose.Enabled = enabled;
                // The close button is shown and enabled together, and hidden and disabled
                // together.
                btnClose.Visible = enabled;
            }
        }

        /// <summary>
        /// Runs on the UI thread only; from another thread it waits in Invoke. A second call after
        /// the dialog closed returns at once.
        /// </summary>
        private void CloseForm()
        {
            if (isClosed)
            {
                return;
            }

            if (this.InvokeRequired)
            {
                try
                {
                    // The dialog can be disposed between this check and Invoke, so
                    // ObjectDisposedException is caught and logged instead of propagated.
                    if (!this.IsDisposed)
                    {
                        this.Invoke(new Action(this.CloseForm));
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    LogUtil.Warn("下载窗口释放错误：" + ex.Message);
                    return;
                }
            }
            else
            {
                // A failed download closes with no message. A cancelled one shows an information
                // box and closes.
                if (onlineManager.Status != OnlineManagerStatus.Failed)
                {
                    if (onlineManager.Status == OnlineManagerStatus.Canceled)
                    {
                        SageMessageBox.Show(this, SR.Download_Recent_Changed_Null_Result, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // Errors in DownloadInfo take precedence over TaskResult. Either error
                        // branch marks the errors handled, enables export, swaps cancel for close
                        // and returns without closing, so the user can export before dismissing.
                        if (DownloadManager.Manager.DownloadInfo.ErrorMessages.Count > 0)
                        {
                            DownloadManager.Manager.DownloadInfo.HasHandledError = true;

                            SageMessageBox.Show(this, SR.Download_FailedInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            btnExportError.Enabled = true;
                            cancelButton.Visible = false;
                            btnClose.Enabled = true;
                            btnClose.Visible = true;
                            // Turns off the prompt that would otherwise follow the download.
                            DownloadManager.Manager.CanDownloadDashboard = false;//失败则不提示
                            return;
                        }
                        else if (GarveRel.SEMObjectManagement.DownloadTaskManager.Instance.TaskResult != null &&
                            DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count > 0)
                        {
                            GarveRel.SEMObjectManagement.DownloadTaskManager.Instance.HasHandledError = true;

                            SageMessageBox.Show(this, SR.Download_FailedInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            btnExportError.Enabled = true;
                            cancelButton.Visible = false;
                            btnClose.Enabled = true;
                            btnClose.Visible = true;
                            DownloadManager.Manager.CanDownloadDashboard = false;//下载失败则不提示
                            return;
                        }
                        else
                        {
                            // When NeedDownloadDashboard is set, the success box is skipped.
                            // Initialize clears that flag.
                            if (!DownloadManager.Manager.NeedDownloadDashboard)
                            {
                                SageMessageBox.Show(this, SR.Download_SuccessInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            cancelButton.Visible = false;
                            btnClose.Enabled = true;
                            btnClose.Visible = true;
                            DownloadManager.Manager.CanDownloadDashboard = true;
                        }
                    }
                }
                // Close goes through DownloadDialog_FormClosing, which prompts and cancels the
                // close only if the status is Idle and the download has not finished.
                Close();
            }
        }

        private void DisableForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(DisableForm));
            }
            else
            {
                // Disabling the form also blocks the cancel and close buttons until EnableForm
                // runs.
                this.Enabled = false;
            }
        }

        private void EnableForm()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(EnableForm));
            }
            else
            {
                this.Enabled = true;
            }
        }

        private void WaitCursor(bool isWait)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(WaitCursor), isWait);
            }
            else
            {
                // Affects every window of the application, not only this dialog.
                Application.UseWaitCursor = isWait;
            }
        }

        /// <summary>
        /// A campaign yields a one-item list; any other object yields null rather than an empty
        /// list.
        /// </summary>
        private List<SEMCampaignBase> GetWorkList(SEMObjectBase semObj)
        {
            List<SEMCampaignBase> workList = new List<SEMCampaignBase>();

            if (semObj is SEMCampaignBase)
            {
                workList.Add((SEMCampaignBase) (semObj));
            }
            else
            {
                workList = null;
            }

            return workList;
        }

        private void RefreshLblCurrentInfo(string message)
        {
            // Text and formatting done on this thread then follow the application's selected
            // culture rather than the thread's default.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // An empty message keeps the label unchanged for a Status download unless a cancel is
            // pending.
            if (string.IsNullOrEmpty(message))
            {
                if (onlineManager.Status == OnlineManagerStatus.CancelPending)
                {
                    lblCurrentInfo.Text = SR.Download_IsCanceling;
                }
                else if (DownloadManager.Manager.downloadType != DownloadType.Status)
                {
                    string result = SR.Download_AccountInfo(downloadTask.WorkAccount.Name);
                    // Whitespace before a full-width colon is removed, so "Account  ：X" becomes
                    // "Account：X".
                    lblCurrentInfo.Text = Regex.Replace(result, @"\s+：", "：");
                }
            }
            else
            {
                lblCurrentInfo.Text = message;
            }
        }
        /// <summary>
        /// Simulated progress. Below 80 a Status download adds 15 per call and other types add 1;
        /// from 0 a Status bar goes 15, 30, 45, 60, 75, 90 and then stops, while others stop at 80.
        /// The 98 and 100 steps come from the end and status handlers.
        /// </summary>
        private void RefreshProgressBar()
        {
            if (isClosed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action(RefreshProgressBar));
            }
            else
            {
                if (DownloadManager.Manager.downloadType == DownloadType.Status)
                {//少量下载速度快，进度条一次走15%，否则要走10秒才能完成
                    if (downloadProgress.Value < 80)
                    {
                        downloadProgress.Value += 15;
                    }
                }
                else
                {
                    if (downloadProgress.Value < 80)
                        downloadProgress.Value += 1;
                }
            }
        }

        /// <summary>
        /// 设置进度条
        /// </summary>
        /// <param name="current"></param>
        /// <param name="maximum"></param>
        private void SetProgressBar(int current, int maximum)
        {
            // A closed dialog still hears the end of a download; its bar is left alone.
            if (isClosed)
            {
                return;
            }

            // Maximum is set before Value so the value is applied against the new range.
            Action progressAction = () =>
            {
                downloadProgress.Maximum = maximum;
                downloadProgress.Value = current;
            };
            if (InvokeRequired)
            {
                BeginInvoke(progressAction);
            }
            else
            {
                progressAction();
            }
        }
        /// <summary>
        /// Same pattern as RefreshUIByProgressAccount, but fills the grid from the live counters in
        /// downloadInfo.
        /// </summary>
        private void RefreshUIByProgress(string message)
        {
            if (isClosed)
            {
                return;
            }

            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(RefreshUIByProgress), message);
            }
            else
            {
                RefreshUIProgressReport();
                RefreshLblCurrentInfo(message);
            }
        }

        /// <summary>
        /// Rebuilds every row on each call. The first row always shows the account; a Status
        /// download then adds only the keyword and ad rows, giving 3 rows plus errors, while other
        /// types give 7 rows plus errors.
        /// </summary>
        private void RefreshUIProgressReport()
        {
            if (infoGridView.InvokeRequired)
            {
                // The null argument array fits the parameterless Action.
                infoGridView.BeginInvoke(new Action(RefreshUIProgressReport), (object[])null);
            }
            else
            {
                infoGridView.Rows.Clear();

                infoGridView.Rows.Add(new object[] { null, SR.Download_AccountInfo(downloadTask.WorkAccount.Name) });

                if (DownloadManager.Manager.downloadType != DownloadType.Status)
                {
                    // Campaigns, ad groups and folders show both total and finished counts;
                    // keywords, ads and monitors show only finished counts.
                    infoGridView.Rows.Add(new object[]
                                              {
                                                  null,
                                                  SR.
                                                      Download_PlanInfo(
                                                      downloadInfo.TotalCampaigns.ToString(),
                                                      downloadInfo.FinishedCampaigns.ToString())
                                              });
                    infoGridView.Rows.Add(new object[]
                                              {
                                                  null,
                                                  SR.
                                                      Download_AdGroupInfo(
                                                      downloadInfo.TotalAdGroups.ToString(),
                                                      downloadInfo.FinishedAdGroups.ToString())
                                              });
                    infoGridView.Rows.Add(new object[]
                                              {
                                                  null,
                                                  SR.
                                                      Download_FolderInfo(
                                                      downloadInfo.TotalFolders.ToString(),
                                                      downloadInfo.FinishedFolders.ToString())
                                              });
                }

                infoGridView.Rows.Add(new object[]
                                          {
                                              null,
                                              SR.
                                                  Download_KeywordInfo(
                                                  downloadInfo.FinishedKeywords.ToString())
                                          });
                infoGridView.Rows.Add(new object[]
                                          {
                                              null,
                                              SR.
                                                Download_IdeaInfo(
                                                (downloadInfo.FinishedTextAds + downloadInfo.FinishedSublinkAds).ToString())
                                          });
                if (DownloadManager.Manager.downloadType != DownloadType.Status)
                {
                    infoGridView.Rows.Add(new object[]
                                              {
                                                  null,
                                                  SR.
                                                      Download_MonitorInfo(
                                                      downloadInfo.FinishedMonitors.ToString())
                                              });
                }

                // Holds the same lock as the result grid while enumerating downloadInfo's error
                // list.
                lock (DownloadManager.SyncObj)
                {
                    if (downloadInfo.ErrorMessages.Count > 0)
                    {
                        foreach (string error in downloadInfo.ErrorMessages)
                        {
                            infoGridView.Rows.Add(new object[]
                                                      {
                                                          theme.GetPixel16Image(@"Error_16.png"), error
                                                      });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cancelling is offered only while the manager is Idle, the running state; in any other
        /// state the call does nothing and no prompt appears.
        /// </summary>
        private void CancelWork()
        {
            if (onlineManager.Status != OnlineManagerStatus.Idle)
            {
                return;
            }

            if (DialogResult.Yes ==
                SageMessageBox.Show(SR.Download_CancelWarning, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question))
            {
                InnerCancelWork();
            }
        }

        private void InnerCancelWork()
        {
            // The status is read again after taking the lock, since it can change between the
            // first check and acquiring it.
            if (onlineManager.Status == OnlineManagerStatus.Idle)
            {
                lock (onlineManager)
                {
                    if (onlineManager.Status == OnlineManagerStatus.Idle)
                    {
                        onlineManager.Cancel();

                        //当单线程任务执行下载时的取消过程
                        if (!isDisplayGridview && DownloadManager.Manager.downloadType == DownloadType.AllObjects)
                        {
                            DownloadTaskManager.Instance.Cancel();
                        }
                    }
                }
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelWork();
        }

        private void DownloadDialog_VisibleChanged(object sender, EventArgs e)
        {
            //禁用"x"
            if (Visible)
            {
                // Runs on every show and not on hide, so each time the dialog reappears it is
                // refreshed from the shared state.
                ExternUtils.DisableCloseButton(this);
                RefreshUI();
            }
        }

        private void DownloadDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // While the download is still Ready (Idle, not yet finished), a close asks the user
            // to cancel and keeps the form open. An account switch sets isChangedAccount first, so
            // that close goes through without the prompt.
            if (onlineManager.Status == OnlineManagerStatus.Idle && !isChangedAccount && !downloadInfo.HasFinished)
            {
                // Answering No keeps the download running. Answering Yes cancels it, but this
                // close is still refused; the dialog closes later when
                // downloadManager_StatusChanged sees Canceled and calls CloseForm.
                CancelWork();
                e.Cancel = true;
                return;
            }

            //无论是否主动关闭的，都要解绑事件

            RemoveOnlineManagerHandlers();
            
            // Handlers raised from download threads check this flag and skip UI work, because the
            // download can keep running after the dialog has closed. It is set after the handlers
            // are detached, and only when the close goes ahead.
            isClosed = true;//窗体标示为关闭，由于batch下载的需求（主窗口关闭后仍在执行下载操作，报告窗口界面读取UI的值出现not responding），UI层操作已经难以控制窗口关闭的情况（UI可以关闭，但是底层业务逻辑是等待其执行）
        }

        /// <summary>
        /// Only an OK result that leaves a current account with an ID different from the download's
        /// work account closes the dialog. Choosing the same account, or cancelling, keeps it open.
        /// </summary>
        private void btnOpenOtherAccount_Click(object sender, EventArgs e)
        {
            using (var accountDialog = new AccountManagementDialog())
            {
                accountDialog.AccountDeleted += new EventHandler<CurrentAccountEventArg>(PerformanceBase.DeletedAccount);
                var dr = accountDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                        downloadTask.WorkAccount != null &&
                        SEMObjectManagementManager.Manager.CurrentAccount.ID != downloadTask.WorkAccount.ID)
                    {
                        isChangedAccount = true;
                        // Shared with other code through DownloadManager, and reset to false each
                        // time a dialog is constructed.
                        DownloadManager.Manager.IsChangedAccount = true;
                        if (!isClosed)
                        {
                            // isChangedAccount is already true, so FormClosing lets this close
                            // through without the cancel prompt.
                            Close();
                        }
                    }
                }
            }
        }

        private void btnExportError_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog saveDialog = new SaveFileDialog())
            {
                saveDialog.Filter = SR.Text_Document + "(*.txt)|*.txt";
                saveDialog.FileName = string.Empty;
                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    // File.WriteAllLines replaces the file. When TaskResult has errors, the second
                    // write leaves only those lines: 2 DownloadInfo errors and 3 task errors give
                    // a file of 3 lines.
                    File.WriteAllLines(saveDialog.FileName, downloadInfo.ErrorMessages.ToArray(), Encoding.UTF8);
                    if (GarveRel.SEMObjectManagement.DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count >
                        0)
                    {
                        File.WriteAllLines(saveDialog.FileName, DownloadTaskManager.Instance.TaskResult.ErrorMessages.ToArray(), Encoding.UTF8);
                    }
                    SageMessageBox.Show(SR.Upload_ErrorInfoExportSuccess, SR.MessageBox_Caption_Information,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Goes through DownloadDialog_FormClosing like any other close, so the cancel prompt
            // still applies while the download is Idle and unfinished.
            Close();
        }
    }
}
