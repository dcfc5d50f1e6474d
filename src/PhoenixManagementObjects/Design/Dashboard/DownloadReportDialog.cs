/*
 * Shows progress for a dashboard report download and closes itself when the download ends. It
 * listens to events on the shared DownloadProcessAction and reads DashboardManager's status.
 * StatusChanged is attached in the constructor and the progress events in Load, and CloseForm
 * detaches all of them. Status changes drive the flow: Working enables cancel, WorkCompleted or
 * Timeout fills the bar and closes, and Failed closes. Canceled disables the form and flags the
 * cancel, and the Idle that follows closes the dialog as failed. On close with error messages it
 * can reissue the download up to three times through DownloadRequestParameter and AccountConfirm,
 * and it keeps the dialog open while it does.
 */
using System;
using System.Windows.Forms;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.Search.Presentation;
using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.Search.Presentation.Controls;
using System.Threading;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.Dashboard
{
    public partial class DownloadReportDialog : Form
    {
        /// <summary>
        /// Download action whose events drive this dialog; every handler attached to it is detached
        /// in RemoveEventHandlers, which CloseForm calls before closing.
        /// </summary>
        DownloadProcessAction process;
        /// <summary>
        /// Receives true only from CloseForm's branch with no error messages. It receives false on
        /// failure, after a cancel, when a retry is declined or not possible, and from StopShow; a
        /// user close while not Working does not call it.
        /// </summary>
        public Action<bool> DownloadCompleted;
        /// <summary>
        /// Needed to reissue the download; when null no retry is offered and errors end with
        /// DownloadCompleted(false).
        /// </summary>
        public RequestParameter DownloadRequestParameter { set; get; }
        /// <summary>
        /// Must be set and return true for a retry to start; if it is null, answering Yes to the
        /// retry prompt still ends with DownloadCompleted(false).
        /// </summary>
        public Func<bool> AccountConfirm;

        /// <summary>
        /// Count of reissued downloads; the prompt shows only while it is below 3, so retries
        /// happen at counts 0, 1 and 2 and never a fourth time.
        /// </summary>
        int retryTimes = 0;
        /// <summary>
        /// Set on the Canceled status so that the Idle status following it closes the dialog; an
        /// Idle with no prior cancel only resets the bar.
        /// </summary>
        bool cancelRequested = false;

        #region 初始化方法

        /// <summary>
        /// InitializeComponent must run before Initialize, because seeding the bar touches
        /// downloadProgress. StatusChanged is attached here, before the dialog is shown, so a
        /// download that ends early is still seen, and CloseForm waits for the window handle.
        /// </summary>
        public DownloadReportDialog()
        {
            this.process = DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>();
            InitializeComponent();
            Initialize();
            //初始化本次下载操作无撤销返回按钮显示
            DashboardManager.Instance.DownloadBack = false;
            //初始化取消按钮
            SetCancelButtonEnabled(true);
        }

        private void Initialize()
        {
            #region 初始化界面

            InitalizeProgressBar();

            #endregion

            process.StatusChanged += StatusChanged;
        }

        /// <summary>
        /// Seeds the bar with the action's CompletedLength out of 100, so a dialog opened
        /// mid-download starts at the current value; the empty message picks the label text from
        /// the status.
        /// </summary>
        private void InitalizeProgressBar()
        {
            //update progress bar value
            ProgressChanged(new object(), new ProgressChangedArgs(DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().CompletedLength, 100, string.Empty));
        }

        #endregion

        #region 事件取消与注册

        /// <summary>
        /// Attached in Load, when the window handle exists, so the BeginInvoke calls in the
        /// progress handlers have a thread to post to.
        /// </summary>
        private void InitializeEventHandlers()
        {
            process.ProcessChanged += ProgressChanged;
            process.ProcessEnded += ProgressEnd;
            process.ProcessFailed += ProgressFailed;
        }

        private void RemoveEventHandlers()
        {
            process.ProcessChanged -= ProgressChanged;
            process.ProcessEnded -= ProgressEnd;
            process.StatusChanged -= StatusChanged;
            process.ProcessFailed -= ProgressFailed;
        }

        #endregion

        #region 外界操作进度条方法

        /// <summary>
        /// Reports false to the caller and then closes; FormClosing still runs and asks for
        /// confirmation if work is ongoing.
        /// </summary>
        public void StopShow() {
            // 关闭窗口
            if (DownloadCompleted != null)
            {
                DownloadCompleted(false);
            }
            this.Close();
        }

        #endregion

        #region 窗体事件


        private void DownloadReportDialog_Load(object sender, EventArgs e)
        {
            InitializeEventHandlers();
        }

        /// <summary>
        /// Only intervenes while Working. If CancelWork leaves the status WorkCompleted or Idle,
        /// the close proceeds. Otherwise, for example when the prompt is declined or the cancel is
        /// still pending, the close is refused and the later status events close the dialog.
        /// </summary>
        private void DownloadReportDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
            {
                CancelWork();
                if (DashboardManager.Instance.Status == OnlineManagerStatus.WorkCompleted
                    || DashboardManager.Instance.Status == OnlineManagerStatus.Idle)
                {
                    e.Cancel = false;
                    return;
                }
                e.Cancel = true;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            CancelWork(); 
        }


        #endregion

        #region 进度条事件
        private void ProgressChanged(object sender, ProgressChangedArgs e)
        {
            Action action = () =>
            {
                // Maximum is set before Value so the value is applied against the range sent with
                // the same event.
                this.downloadProgress.Maximum = e.MaximumProgress;
                this.downloadProgress.Value = e.CurrentProgress;
                RefreshLblCurrentInfo(e.Message);
            };

            if (this.InvokeRequired)
            {
               this.BeginInvoke( action);
            }
            else
            {
               action();
            }
        }

        private void ProgressEnd(object sender, ProgressEndedArgs e)
        {
            Action action = () =>
            {
                // Held just short of full; 100 is set only by StatusChanged on WorkCompleted or
                // Timeout.
                downloadProgress.Value = 98;
                RefreshLblCurrentInfo(e.Message);
            };
            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        /// <summary>
        /// Failure is handled through the Failed status in StatusChanged, so this handler does
        /// nothing.
        /// </summary>
        private void ProgressFailed(object sender, ProgressFailedArgs e)
        {}

        private void RefreshLblCurrentInfo(string message)
        {
            // Aligns the thread cultures with the chosen culture before reading SR strings, so the
            // label text matches the selected language.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = CultureChanger.CurrentCultureInfo;
            if (string.IsNullOrEmpty(message))
            {
                if (DashboardManager.Instance.Status == OnlineManagerStatus.Canceled)
                {
                    lblCurrentInfo.Text = SR.DASHBOARD_Download_Cancel;
                }
                else
                {
                    lblCurrentInfo.Text = SR.DASHBOARD_DOWNLOADING_PROGERESS;
                }
            }
            else
            {
                lblCurrentInfo.Text = message;
            }
        }

        /// <summary>
        /// May be raised off the UI thread; the helpers it calls post their own work to the
        /// dialog's thread.
        /// </summary>
        private void StatusChanged(OnlineManagerStatus status)
        {
            switch (status)
            {
                case OnlineManagerStatus.Working:
                    SetCancelButtonEnabled(true);
                    break;
                case OnlineManagerStatus.WorkCompleted:
                // Timeout is handled like completion: CloseForm decides between success and the
                // retry prompt from ErrorMessages.
                case OnlineManagerStatus.Timeout:
                    SetCancelButtonEnabled(false);
                    SetProgressBar(100, 100);
                    CloseForm(status);
                    break;
                case OnlineManagerStatus.Failed:
                    SetCancelButtonEnabled(false);
                    WaitCursor(false);
                    EnableForm();
                    CloseForm(status);
                    break;
                case OnlineManagerStatus.Canceled:
                    SetCancelButtonEnabled(false);
                    // Blocks input until the following Idle status re-enables and closes the form.
                    DisibleForm();
                    cancelRequested = true;
                    RefreshLblCurrentInfo(string.Empty);
                    break;
                case OnlineManagerStatus.Idle:
                    SetCancelButtonEnabled(true);
                    SetProgressBar(0, 0);
                    if (cancelRequested)
                    {
                        EnableForm();
                        // Closing as Failed makes the cancelled download report
                        // DownloadCompleted(false) with no message box.
                        CloseForm(OnlineManagerStatus.Failed);
                    }
                    break;
            }
        }


        #endregion

        #region 线程安全操作窗口控件方法

        /// <summary>
        /// 线程安全
        /// </summary>
        /// <param name="enabled"></param>
        private void SetCancelButtonEnabled(bool enabled)
        {
            // Reposts itself to the UI thread and returns. In the constructor no handle exists
            // yet, so the button is set directly.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(SetCancelButtonEnabled), enabled);
                return;
            }
            cancelButton.Enabled = enabled;
        }

        private void SetProgressBar(int current,int maximum)
        {
            Action action = () =>
            {
                this.downloadProgress.Maximum = maximum;
                this.downloadProgress.Value = current;
            };

            if (this.InvokeRequired)
            {
                this.BeginInvoke(action);
            }
            else
            {
                action();
            }
          
        }

        private void DisibleForm()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(DisibleForm));
                return;
            }
            this.Enabled = false;
        }

        private void EnableForm()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(EnableForm));
                return;
            }
            this.Enabled = true;
        }

        private void WaitCursor(bool isWait)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<bool>(WaitCursor), isWait);
                return;
            }
            Application.UseWaitCursor = isWait;
        }

        /// <summary>
        /// Invoke is used here instead of BeginInvoke, so the status thread waits until the message
        /// boxes are answered and the retry is decided.
        /// </summary>
        private void CloseForm(OnlineManagerStatus status)
        {
            // The download can end before the dialog is shown: the close waits for its window,
            // so that it runs on the dialog's thread.
            while (!this.IsHandleCreated && !this.IsDisposed)
            {
                // Polls every 20 ms until the handle exists; the loop also ends if the form is
                // disposed meanwhile.
                Thread.Sleep(20);
            }
            if (this.InvokeRequired)
            {
                try
                {
                    if (!this.IsDisposed)
                    {
                        this.Invoke(new Action<OnlineManagerStatus>(CloseForm), status);
                    }
                }
                catch (ObjectDisposedException ex)
                {
                    // The form can be disposed between the check and Invoke; that case is logged
                    // and ignored.
                    LogUtil.Warn("下载窗口释放错误：" + ex.Message);
                }
                return;
            }

            if (!this.IsDisposed)
            {
                if (status != OnlineManagerStatus.Failed)
                {
                    if (DashboardManager.Instance.ErrorMessages.Count > 0)
                    {
                        if (DownloadRequestParameter != null && this.retryTimes < 3)
                        {
                            DialogResult result = SageMessageBox.Show(this, DashboardManager.Instance.ErrorMessages[0] + "\n\n" + SR.DASHBOARD_RETRY_DOWNLOAD, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                            if (result == DialogResult.Yes)
                            {
                                if (AccountConfirm != null)
                                {
                                    if (AccountConfirm())
                                    {
                                        // Returns before RemoveEventHandlers, so the dialog stays
                                        // open and subscribed for the new attempt.
                                        DashboardManager.Instance.Download(DownloadRequestParameter);
                                        //线程安全性
                                        lock (this)
                                        {
                                            this.retryTimes++;
                                        }
                                        return;
                                    }
                                }
                            }
                        }
                        
                        if (DownloadCompleted != null)
                        {
                            DownloadCompleted(false);
                        }
                    }
                    else
                    {
                        lblCurrentInfo.Text = SR.DASHBOARD_Download_SuccessInfo;
                        SageMessageBox.Show(this, SR.DASHBOARD_Download_SuccessInfo, SR.MessageBox_Caption_Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Set directly because this code already runs on the dialog's thread.
                        cancelButton.Enabled = false;
                        if (DownloadCompleted != null)
                        {
                            DownloadCompleted(true);
                        }
                    }
                }
                else
                {
                    if (DownloadCompleted != null)
                    {
                        DownloadCompleted(false);
                    }
                }
                // Detached before Close so no more events reach the closing form.
                RemoveEventHandlers();
                this.Close();
            }
        }

        #endregion



        #region 撤销

        /// <summary>
        /// Status is checked again after the prompt because the download may finish while the
        /// prompt is open. If it ended up WorkCompleted or Idle, the dialog closes now. A
        /// successful cancel usually leaves it Canceled, and the later Idle closes it through
        /// StatusChanged.
        /// </summary>
        private void CancelWork()
        {
            if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
            {
                if (DialogResult.Yes == SageMessageBox.Show(SR.Download_CancelWarning, SR.MessageBox_Caption_Question, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
                    {
                        InnerCancelWork();
                    }
                }
                if (DashboardManager.Instance.Status == OnlineManagerStatus.WorkCompleted
                 || DashboardManager.Instance.Status == OnlineManagerStatus.Idle)
                {
                    if (!this.IsDisposed)
                    {
                        Close();
                    }
                }
            }
        }

        /// <summary>
        /// Checked again under a lock on the manager, which narrows the window in which two callers
        /// that both saw Working each call Cancel.
        /// </summary>
        private void InnerCancelWork()
        {
            if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
            {
                lock (DashboardManager.Instance)
                {
                    if (DashboardManager.Instance.Status == OnlineManagerStatus.Working)
                    {
                        DashboardManager.Instance.Cancel();
                    }
                }
            }
        }

        #endregion

    }

}
