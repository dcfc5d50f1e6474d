/*
 * Starts a Beidou account download through the shared BeidouSEMOnlineManager and turns that
 * manager's error and status events into error messages, failure counts and a finished signal.
 * Download records the account and campaigns on the shared OnlineTaskObject.DownloadTask, stamps a
 * start time and hands off to the online manager. ErrorOccurred then appends readable messages to
 * BeidouDownloadTaskManager's task result and counts failures in DownloadInfo. StatusChanged, on
 * WorkCompleted, Canceled or Failed, refreshes or cleans cached account data, raises
 * DownloadFinished and marks the info as finished. CurrentAccount acts as the "download active"
 * flag, since both handlers ignore events while it is null, and Reset is meant to run before a new
 * download.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Windows.Forms;
using GarveRel.Search.Presentation;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou;
using GarveRel.Search.Presentation.Controls;

namespace GarveRel.Search.AdManagement
{
    public sealed class BeidouDownloadManager
    {
        /// <summary>
        /// Guards the lazy creation of the singleton and also serializes appends to the shared
        /// error message list in AddErrorMessage; being public, outside code can lock on it too.
        /// </summary>
        public static readonly object SyncObj = new object();

        /// <summary>
        /// Handed to the online manager as MaximumErrors in Initialize.
        /// </summary>
        private const int MaxErrorCount = 5;
        private const int CODE_PASSWORD_INVALID = 8202;

        /// <summary>
        /// The lazily created single instance returned by Manager.
        /// </summary>
        private static BeidouDownloadManager manager;
        /// <summary>
        /// The shared download task object; its WorkAccount is what OnDownloadFinished and
        /// ValidateObjects act on after the download ends.
        /// </summary>
        private OnlineTaskObject downloadTask;
        private BeidouDownloadInfo downloadInfo;
        private BeidouSEMOnlineManager onlineManager;
        private EventHandler<SEMManagementProgressEventArgs> downloadFinished;
        /// <summary>
        /// start is stamped in Download and end on WorkCompleted, and together they give the logged
        /// total time in milliseconds.
        /// </summary>
        public DateTime start;
        public DateTime end;
        /// <summary>
        /// Every call to Download sets this to RecentChanges.
        /// </summary>
        public DownloadType downloadType;

        private BeidouDownloadManager()
        {
            // Runs once per process because the constructor is only reached from the singleton
            // getter, so the online manager's events get one subscription each.
            this.Initialize();
        }

        /// <summary>
        /// 获取当前账户
        /// </summary>
        public SEMObjectBase CurrentAccount { get; set; }

        /// <summary>
        /// 下载信息
        /// </summary>
        public BeidouDownloadInfo DownloadInfo
        {
            get { return downloadInfo; }
        }

        #region Events

        /// <summary>
        /// 指示下载已完成的事件。
        /// </summary>
        public event EventHandler<SEMManagementProgressEventArgs> DownloadFinished
        {
            add { downloadFinished += value; }
            remove { downloadFinished -= value; }
        }


        #endregion

        #region Initialize

        /// <summary>
        /// 初始化。
        /// </summary>
        private void Initialize()
        {
            onlineManager = BeidouSEMOnlineManager.Manager;
            downloadTask = OnlineTaskObject.DownloadTask;
            downloadInfo = new BeidouDownloadInfo();

            ((SEMOnlineManagerBase)onlineManager).MaximumErrors = MaxErrorCount;
            ((SEMOnlineManagerBase)onlineManager).ErrorOccurred += new EventHandler<SEMManagementErrorEventArgs>(downloadManager_ErrorOccurred);
            ((SEMOnlineManagerBase)onlineManager).StatusChanged += new EventHandler(downloadManager_StatusChanged);
        }
        #endregion

        #region Properties

        public static BeidouDownloadManager Manager
        {
            get
            {
                // Double-checked locking: the outer check skips the lock once the instance exists,
                // and the inner check stops two threads that both saw null from each building an
                // instance.
                if (manager == null)
                {
                    lock (SyncObj)
                    {
                        if (manager == null)
                        {
                            manager = new BeidouDownloadManager();
                        }
                    }
                }
                return manager;
            }
        }


        #endregion

        #region Methods

        /// <summary>
        /// 下载之前进行清除数据
        /// </summary>
        public void Reset()
        {
            // Clears both the per-download counters and the shared task manager state such as its
            // error messages and campaigns.
            downloadInfo.Reset();
            BeidouDownloadTaskManager.Instance.Reset();
        }
        #endregion

        #region Download method

        /// <summary>
        /// 下载帐户推广
        /// </summary>
        /// <param name="account">下载目标帐户。不支持为 null。</param>
        /// <param name="campaigns">下载的推广，不支持为 null。</param>
        /// <param name="isOverwrite">是否覆盖</param>
        /// <param name="downloadImage">选择下载图片情况</param>
        public void Download(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isOverwrite, bool downloadImage)
        {
            // Setting CurrentAccount arms the error and status handlers, which return early while
            // it is null.
            CurrentAccount = account;
            downloadTask.WorkAccount = account;
            downloadTask.WorkCampaings = campaigns;
            downloadType = DownloadType.RecentChanges;
            this.start = DateTime.Now;
           
            // The online manager then reports back through the ErrorOccurred and StatusChanged
            // handlers subscribed in Initialize.
            onlineManager.Download(account, campaigns, downloadImage);
        }
        #endregion

        #region PracticalReformer inner definitions and methods

       
        #region Event Handlers

        private void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            if (CurrentAccount == null)
            {
                return;
            }
            // isSameAccount becomes true only in the three terminal states, and it gates the cache
            // cleaning after the switch.
            bool isSameAccount = false;
            // Captured before the terminal branches set CurrentAccount to null, so the cache check
            // after the switch still sees the downloaded account.
            SEMAccountBase downloadAccount = CurrentAccount as SEMAccountBase;
            OnlineManagerStatus status = onlineManager.Status;
            switch (status)
            {
                case OnlineManagerStatus.WorkCompleted:
                    // LastDownloadDate is written only when the task manager's Campaigns is null
                    // and no error messages were collected. Change notifications are switched off
                    // for the duration of the using block while the value is written to the
                    // account and its backups.
                    if (BeidouDownloadTaskManager.Instance.Campaigns == null
                        && BeidouDownloadTaskManager.Instance.TaskResult.ErrorMessages.Count == 0
                        )
                    {
                        using (new ChangeNotificationDisabler(
                            SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService))
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(
                                (SEMAccountBase)CurrentAccount,
                                new[] { CurrentAccount },
                                "LastDownloadDate",
                                BeidouDownloadTaskManager.Instance.downloadTime
                                );
                        }
                    }

                    end = DateTime.Now;
                    LogUtil.Info("[DownLoad Total Time][" + (end - start).TotalMilliseconds + "]");

                    try
                    {
                        // Wrapped in try/finally so CurrentAccount is cleared even if a
                        // DownloadFinished subscriber throws; in that case the exception still
                        // propagates and the final progress report and HasFinished below are
                        // skipped.
                        OnDownloadFinished(
                        new SEMManagementProgressEventArgs(
                            downloadTask.WorkAccount,
                            String.Empty
                            )
                        );
                    }
                    finally
                    {
                        CurrentAccount = null;
                    }
                    CurrentAccount = null;
                    isSameAccount = true;
                    // The closing 100/100 progress report carries the error text when any error
                    // message was collected and the success text otherwise.
                    if (BeidouDownloadTaskManager.Instance.TaskResult.ErrorMessages.Count > 0)
                    {
                        BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.DownloadError_All));
                    }
                    else
                    {
                        BeidouDownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.FinishDownload_All));
                    }
                    downloadInfo.HasFinished = true;
                    break;
                // Canceled finishes like WorkCompleted but leaves LastDownloadDate untouched and
                // sends no final progress report.
                case OnlineManagerStatus.Canceled:
                    try
                    {
                        OnDownloadFinished(
                        new SEMManagementProgressEventArgs(
                            downloadTask.WorkAccount,
                            String.Empty
                            )
                        );
                    }
                    finally
                    {
                        CurrentAccount = null;
                    }
                    CurrentAccount = null;
                    isSameAccount = true;
                    downloadInfo.HasFinished = true;
                    break;
                case OnlineManagerStatus.Failed:
                    // On failure LastDownloadDate is left as it was, since nothing was fully
                    // downloaded.
                    try
                    {
                        OnDownloadFinished(
                        new SEMManagementProgressEventArgs(
                            downloadTask.WorkAccount,
                            String.Empty
                            )
                        );
                    }
                    finally
                    {
                        CurrentAccount = null;
                    }
                    CurrentAccount = null;
                    isSameAccount = true;
                    downloadInfo.HasFinished = true;
                    break;
                // Non-terminal states change nothing, so isSameAccount stays false and no cache is
                // cleaned.
                case OnlineManagerStatus.Idle:
                    break;
                case OnlineManagerStatus.Working:
                    break;
            }

            // After a terminal state, the downloaded account's cache is cleaned only when it is
            // not the account currently open, either because another ID is open or because none
            // is. For example, downloading account 7 while account 3 is open cleans account 7's
            // cache. The open-account case is handled in OnDownloadFinished instead.
            if (
                ((downloadAccount != null) && (SEMObjectManagementManager.Manager.CurrentAccount != null) &&
                    (downloadAccount.ID != (SEMObjectManagementManager.Manager.CurrentAccount.ID)))
                    ||
                    ((downloadAccount != null) && (SEMObjectManagementManager.Manager.CurrentAccount == null))
                )
            {
                if (isSameAccount)
                {
                    SEMObjectManagementManager.Manager.CleanCache(downloadAccount);
                }
            }

        }

        private void downloadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
        }

        /// <summary>
        /// Converts each reported error into a user-facing message and bumps the failure counter
        /// for the failing object's type.
        /// </summary>
        private void downloadManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            if (CurrentAccount == null)
            {
                return;
            }

            // The single error object whose ObjectType selects the failure counter at the end.
            SEMObjectBase item = e.ErrorObject;

            //update criteria to managementErrorObject
            if (e.ErrorObjects != null)
            {
                // Per-object messages are built only for SEMObjectOnlineServiceException; with any
                // other error type plus ErrorObjects, no message is added but the failure is still
                // counted.
                if (e.Error is SEMObjectOnlineServiceException)
                {
                    // The message is split on CRLF, and when the line count equals the number of
                    // error objects, line i is paired with object i.
                    string[] errorDescription = e.Error.Message.Split(new[] { "\r\n" }, StringSplitOptions.None);
                    if (errorDescription.Length == e.ErrorObjects.Count())
                    {
                        int exceptionIndex = 0;
                        foreach (var managementErrorObject in e.ErrorObjects)
                        {

                            if (errorDescription[exceptionIndex] != null)
                            {
                                // Everything up to and including "_code" (five characters) is
                                // dropped and "_content" is removed before the remainder is looked
                                // up. For example, "x_code123_content" becomes "123_content" and
                                // then "123".
                                if (errorDescription[exceptionIndex].Contains("_code"))
                                {
                                    int position = errorDescription[exceptionIndex].IndexOf("_code");
                                    errorDescription[exceptionIndex] = errorDescription[exceptionIndex].Substring(position + 5);
                                }
                                if (errorDescription[exceptionIndex].Contains("_content"))
                                {
                                    errorDescription[exceptionIndex] = errorDescription[exceptionIndex].Replace("_content", "");
                                }
                            }
                            AddErrorMessage(SR.Download_ObjectErrorMessage(
                                SEMObjectUtils.GetObjectTypeText(managementErrorObject.ObjectType), managementErrorObject.Name,
                                PhoenixUploadErrorEngine.Instance.GetErrorMessage(errorDescription[exceptionIndex])
                            ));
                            exceptionIndex++;
                        }
                    }
                    else
                    {
                        // When the counts differ, the whole message, cleaned the same way, is used
                        // for every error object.
                        foreach (var managementErrorObject in e.ErrorObjects)
                        {
                            string exceptionDesc = e.Error.Message;
                            if (exceptionDesc != null)
                            {
                                if (exceptionDesc.Contains("_code"))
                                {
                                    int position = exceptionDesc.IndexOf("_code");
                                    exceptionDesc = exceptionDesc.Substring(position + 5);
                                }
                                if (exceptionDesc.Contains("_content"))
                                {
                                    exceptionDesc = exceptionDesc.Replace("_content", "");
                                }
                            }
                            AddErrorMessage(SR.Download_ObjectErrorMessage(
                                SEMObjectUtils.GetObjectTypeText(managementErrorObject.ObjectType), managementErrorObject.Name,
                                PhoenixUploadErrorEngine.Instance.GetErrorMessage(exceptionDesc)
                             ));
                        }
                    }

                }
            }
            else if (e != null && e.Error != null)
            {
                 // With no ErrorObjects, the single message is attributed to the account being
                 // downloaded.
                 string exceptionDesc = e.Error.Message;
                 if (exceptionDesc != null)
                 {
                     if (exceptionDesc.Contains("_code"))
                     {
                         int position = exceptionDesc.IndexOf("_code");
                         exceptionDesc = exceptionDesc.Substring(position + 5);
                     }
                     if (exceptionDesc.Contains("_content"))
                     {
                         exceptionDesc = exceptionDesc.Replace("_content", "");
                     }
                 }
                 AddErrorMessage(SR.Download_ObjectErrorMessage(SEMObjectUtils.GetObjectTypeText(CurrentAccount.ObjectType), CurrentAccount.Name,
                      PhoenixUploadErrorEngine.Instance.GetErrorMessage(exceptionDesc)
                     ));
            }
            // Only Account, Campaign and AdGroup failures are counted; other object types leave
            // the counters unchanged.
            switch (item.ObjectType)
            {
                case SEMObjectType.Account:
                    downloadInfo.FailedAccount += 1;
                    break;
                case SEMObjectType.Campaign:
                    downloadInfo.FailedCampaigns += 1;
                    break;
                case SEMObjectType.AdGroup:
                    this.downloadInfo.FailedAdGroups += 1;
                    break;
            }
        }

        /// <summary>
        /// Appends under SyncObj so error callbacks do not add to the shared list at the same time.
        /// </summary>
        private void AddErrorMessage(string errorMsg)
        {
            lock (SyncObj)
            {
                BeidouDownloadTaskManager.Instance.TaskResult.ErrorMessages.Add(errorMsg);
            }
        }

        /// <summary>
        /// If the downloaded account is the one currently open, its cache is cleaned, its
        /// descendants reloaded and its objects validated; otherwise the manager only updates that
        /// account's state. Subscribers are notified in both cases, after this work.
        /// </summary>
        private void OnDownloadFinished(SEMManagementProgressEventArgs e)
        {
            if (
                (this.downloadTask.WorkAccount != null) && (SEMObjectManagementManager.Manager.CurrentAccount != null) &&
                (this.downloadTask.WorkAccount.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID))
            {
                SEMObjectManagementManager.Manager.CleanCache(this.downloadTask.WorkAccount);
                SEMObjectManagementManager.Manager.ReloadAccountDescendants();
                
                this.ValidateObjects();
            }
            else
            {
                SEMObjectManagementManager.Manager.UpdateStateAfterDownload(this.downloadTask.WorkAccount);
            }

            if (this.downloadFinished != null)
            {
                this.downloadFinished(this, e);
            }
        }

        /// <summary>
        /// Loads the account's data, then validates its direct children and its budget type objects
        /// in memory, without an extra filter (null) and with false for the last flag.
        /// </summary>
        private void ValidateObjects()
        {
            var account = this.downloadTask.WorkAccount;
            
            SEMObjectManagementManager.Manager.EnsureDataLoaded(account);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects((IList<SEMObjectBase>)account.Children, null, false);

            var budgetTypes = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.BudgetType, null);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(budgetTypes, null, false);
        }

        #endregion

        #endregion
    }
}
