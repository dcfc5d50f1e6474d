/*
 * A lazily created singleton that starts account downloads through the shared online manager and
 * turns that manager's events into progress counts, error messages and end-of-download work.
 * Download and DownloadKeywordAdStatus record the account and the kind of download, then hand off
 * to the online manager. Results come back through the ProgressChanged, ErrorOccurred and
 * StatusChanged handlers, which update the shared DownloadInfo and the task or recent-change
 * managers' results. When a status reports an end, the status handler records download dates where
 * no errors were collected, raises DownloadFinished, drops the account from the changed list and
 * clears CurrentAccount. downloadType, set before each download, decides where errors go and which
 * end steps run.
 */
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Dashboard;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;


namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// 下载管理器
    /// </summary>
    public sealed class DownloadManager
    {
        #region 变量定义

        /// <summary>
        /// The max error count
        /// </summary>
        private const int MaxErrorCount = 5;

        /// <summary>
        /// password无效
        /// </summary>
        private const int CODE_PASSWORD_INVALID = 8202;

        /// <summary>
        /// Guards both the one-time creation of the singleton and AddErrorMessage's appends to the
        /// error lists; being public, outside code can lock on it as well.
        /// </summary>
        public static readonly object SyncObj = new object();

        /// <summary>
        /// DownloadManager实例
        /// </summary>
        private static DownloadManager manager;
        /// <summary>
        /// 下载任务
        /// </summary>
        private OnlineTaskObject downloadTask;
        /// <summary>
        /// 下载信息
        /// </summary>
        private DownloadInfo downloadInfo;
        /// <summary>
        /// 在线数据处理类
        /// </summary>
        private SEMOnlineManager onlineManager;

        /// <summary>
        /// Backing delegate for DownloadFinished; it is invoked only from OnDownloadFinished, on
        /// whichever thread raised the online manager's status event.
        /// </summary>
        private EventHandler<SEMManagementProgressEventArgs> downloadFinished;
        /// <summary>
        /// start is set only in Download and end only when DownloadChangesFinished arrives; their
        /// difference is what gets logged.
        /// </summary>
        public DateTime start;
        public DateTime end;

        /// <summary>
        /// Called by OnDownloadFinished only when NeedDownloadDashboard, IsChangedAccount and
        /// CanDownloadDashboard all hold, and it receives CurrentAccount cast to SEMAccountBase.
        /// </summary>
        public Action<SEMAccountBase> DownloadDashboard;
        /// <summary>
        /// Overwritten at the start of each download; AddErrorMessage and the status handler branch
        /// on it, so it must describe the download whose events are arriving.
        /// </summary>
        public DownloadType downloadType;

        #endregion 变量定义

        /// <summary>
        /// Only the Manager property calls this, so the handlers on the shared online manager are
        /// attached once for the life of the process.
        /// </summary>
        private DownloadManager() { Initialize(); }

        #region 属性

        /// <summary>
        /// Set at the start of each download and set back to null by the status handler once a
        /// download ends, so status events arriving with no download tracked are ignored.
        /// </summary>
        public SEMObjectBase CurrentAccount { get; set; }

        public event EventHandler<SEMManagementProgressEventArgs> DownloadFinished
        {
            add { this.downloadFinished += value; }
            remove { this.downloadFinished -= value; }
        }

        /// <summary>
        /// 获取DownloadManager单例类
        /// </summary>
        public static DownloadManager Manager
        {
            get
            {
                // Double-checked locking: the outer test skips the lock once the instance exists,
                // and the inner test stops two threads that both saw null from building two
                // instances, each subscribing its own handlers.
                if (manager == null)
                {
                    lock (SyncObj)
                    {
                        if (manager == null)
                        {
                            manager = new DownloadManager();
                        }
                    }
                }
                return manager;
            }
        }

        /// <summary>
        /// These three flags are set outside this class; all must be true for OnDownloadFinished to
        /// start the dashboard download, and the status handler only ever clears
        /// CanDownloadDashboard.
        /// </summary>
        public bool IsChangedAccount { get; set; }
        public bool CanDownloadDashboard { get; set; }
        public bool NeedDownloadDashboard { get; set; }
        /// <summary>
        /// 获取记录的下载返回信息
        /// </summary>
        public DownloadInfo DownloadInfo { get { return this.downloadInfo; } }

        #endregion 属性

        #region 方法

        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // The online manager and the download task come from static members, so they are
            // shared; downloadInfo is the one DownloadInfo kept for the manager's lifetime and is
            // reset in place by Reset rather than replaced.
            this.onlineManager = SEMOnlineManager.PhoenixOnlineManager;
            this.downloadTask = OnlineTaskObject.DownloadTask;
            this.downloadInfo = new DownloadInfo();
            // The handlers are registered here once and never removed.
            this.onlineManager.ErrorOccurred += new EventHandler<SEMManagementErrorEventArgs>(downloadManager_ErrorOccurred);
            this.onlineManager.ProgressChanged += new EventHandler<SEMManagementProgressEventArgs>(downloadManager_ProgressChanged);
            this.onlineManager.StatusChanged += new EventHandler(downloadManager_StatusChanged);
        }

        /// <summary>
        /// 重置下载状态
        /// </summary>
        public void Reset()
        {
            this.downloadInfo.Reset();
           
            // The task and recent managers are reset too, since their TaskResult error lists
            // decide which dates and messages the status handler writes at the end of the next
            // download.
            DownloadTaskManager.Instance.Reset();
            DownloadRecentManager.Instance.Reset();
        }

        /// <summary>
        /// 从sym下载增量数据
        /// </summary>
        /// <param name="account">账户</param>
        /// <param name="isOverwrite">是否完全下载，True为完全下载</param>
        public void Download(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isOverwrite, bool isIncludedFolders)
        {
            // CurrentAccount is cleared when the download ends, while downloadTask.WorkAccount
            // stays set, which is why OnDownloadFinished and the finished event arguments use
            // WorkAccount.
            this.CurrentAccount = account;
            downloadTask.WorkAccount = account;
            downloadTask.WorkCampaings = campaigns;
            downloadTask.IsIncludedFolders = isIncludedFolders;
            // True picks the full task download, whose results live in DownloadTaskManager; false
            // picks the recent-changes download, whose results live in DownloadRecentManager.
            if (isOverwrite)
            {
                downloadType = DownloadType.AllObjects;
            }
            else
            {
                downloadType = DownloadType.RecentChanges;
            }
            // Taken just before handing off, so the logged total covers everything up to
            // DownloadChangesFinished.
            start = DateTime.Now;
            // No value comes back from here; progress, errors and the end of the download all
            // arrive through the three event handlers.
            this.onlineManager.DownloadChanges(account, campaigns, isOverwrite, isIncludedFolders);
        }

        /// <summary>
        /// 从sym下载推广组级以下的状态数据
        /// </summary>
        /// <param name="account">账户</param>
        public void DownloadKeywordAdStatus(SEMAccountBase account)
        {
            // Unlike Download, this leaves WorkCampaings and start untouched.
            this.CurrentAccount = account;
            downloadTask.WorkAccount = account;

            // With the Status type, AddErrorMessage puts errors into downloadInfo.ErrorMessages
            // instead of either manager's result.
            downloadType = DownloadType.Status;
            this.onlineManager.DownloadKeywordAdStatus(account);
        }

        /// <summary>
        /// downloadManager_StatusChanged
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            // Besides skipping events with no tracked download, this keeps the later reads of
            // CurrentAccount.ID from running on null.
            if (this.CurrentAccount == null)
                return;
            // Set by each branch that ends a download; the cache check at the bottom only acts
            // when it is true.
            bool isChangeCacheAccountFlag = false;
            // Captured before the branches null CurrentAccount, so the cache check after the
            // switch still knows which account was downloaded.
            SEMAccountBase account = this.CurrentAccount as SEMAccountBase;
            switch (this.onlineManager.Status)
            {
                case OnlineManagerStatus.DownloadChangesFinished:
                    if (downloadType == DownloadType.RecentChanges)
                    {
                        // Dates are written only when the recent download collected no errors: the
                        // account's LastDownloadDate becomes accountEndTime only when
                        // downloadEntire is set, while campaign dates are updated either way.
                        if (DownloadRecentManager.Instance.TaskResult.ErrorMessages.Count == 0)
                        {
                            if (DownloadRecentManager.Instance.downloadEntire)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(CurrentAccount as SEMAccountBase, new[] { CurrentAccount }, "LastDownloadDate", DownloadRecentManager.Instance.accountEndTime);
                            }
                            // Reads this account's entry in
                            // PhoenixOnlineService.AccountChangedList, so it has to run before
                            // that entry is removed and CurrentAccount is cleared further down.
                            UpdateCampaignDownloadDate();
                        }

                        // Set whether or not errors occurred.
                        downloadInfo.CanShowReviewedServerSideChange = true;
                    }
                    else if (downloadType == DownloadType.AllObjects)
                    {
                        // The account-level date is recorded only for a whole-account task
                        // download (no campaign list) that had no errors; a campaign-limited
                        // download leaves it unchanged.
                        if (DownloadTaskManager.Instance.Campaigns == null && DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count == 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(CurrentAccount as SEMAccountBase, new[] { CurrentAccount }, "LastDownloadDate", DownloadTaskManager.Instance.downloadTime);
                        }
                        // Any collected error in a task download blocks the dashboard download;
                        // cleared before OnDownloadFinished, which starts that download.
                        if (DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count > 0)
                        {
                            this.CanDownloadDashboard = false;
                        }
                    }
                    end = DateTime.Now;
                    // Logs elapsed milliseconds since Download set start; a start taken 2.5
                    // seconds earlier logs 2500.
                    LogUtil.Info("[Upload Total Time][" + (end - start).TotalMilliseconds + "]");
                    //结束下载，重新加载账户
                    OnDownloadFinished(new SEMManagementProgressEventArgs(downloadTask.WorkAccount, string.Empty));
                    // The entry is removed under a lock on the dictionary itself, and only after
                    // OnDownloadFinished has run.
                    lock (PhoenixOnlineService.AccountChangedList)
                    {
                        PhoenixOnlineService.AccountChangedList.Remove(CurrentAccount.ID);
                    }
                    // Cleared only after OnDownloadFinished, which passes CurrentAccount to
                    // DownloadDashboard; clearing it first would hand that callback null.
                    CurrentAccount = null;
                    isChangeCacheAccountFlag = true;
                    

                    //下载完成，加载界面,触发界面进度条改变，加载完成事件
                    if (downloadType == DownloadType.RecentChanges)//RecentDownload
                    {
                        // Progress is forced to 100 of 100 either way; only the message differs,
                        // depending on whether errors were collected.
                        if (DownloadRecentManager.Instance.TaskResult.ErrorMessages.Count > 0)
                            DownloadRecentManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.DownloadError_All));
                        else
                            DownloadRecentManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.FinishDownload_All));

                    }
                    else//TaskDownload
                    {
                        
                        if (DownloadTaskManager.Instance.TaskResult.ErrorMessages.Count > 0)
                        {
                            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.DownloadError_All));
                        }                           
                        else
                        {
                            
                            DownloadTaskManager.Instance.OnProcessChanged(new ProgressChangedArgs(100, 100, SR.FinishDownload_All));
                        }
                    }
                    
                    // In this branch HasFinished is set only after the reload, the finished event
                    // and the final progress message.
                    downloadInfo.HasFinished = true;
                    break;
                // An error records no download dates and always blocks the follow-up dashboard
                // download. A download that fails or is cancelled ends as Canceled (the online
                // manager's FailedException) or WorkCompleted without DownloadChangesFinished (any
                // other error); the status download ends as WorkCompleted: each ends here.
                case OnlineManagerStatus.Failed:
                case OnlineManagerStatus.Canceled:
                case OnlineManagerStatus.WorkCompleted:
                    downloadInfo.CanShowReviewedServerSideChange = true;
                    // Known before the account reloads (which waits for the window thread), so
                    // that a download dialog loading meanwhile, too late for this event, closes.
                    downloadInfo.HasFinished = true;
                    // Cleared before OnDownloadFinished, which starts the dashboard download.
                    this.CanDownloadDashboard = false;
                    OnDownloadFinished(new SEMManagementProgressEventArgs(downloadTask.WorkAccount, string.Empty));
                    lock (PhoenixOnlineService.AccountChangedList)
                    {
                        PhoenixOnlineService.AccountChangedList.Remove(CurrentAccount.ID);
                    }
                    CurrentAccount = null;
                    isChangeCacheAccountFlag = true;
                    break;
                // Nothing needed downloading, so LastDownloadDate becomes the current time
                // directly; the same finish steps follow, but CanDownloadDashboard is left as it
                // was, so the dashboard download can still start.
                case OnlineManagerStatus.NotNeedWork:
                    SEMObjectManagementManager.Manager.UpdateObjectsAndBaks(CurrentAccount as SEMAccountBase, new[] { CurrentAccount }, "LastDownloadDate", DateTime.Now);
                    downloadInfo.CanShowReviewedServerSideChange = true;
                    OnDownloadFinished(new SEMManagementProgressEventArgs(downloadTask.WorkAccount, string.Empty));
                    lock (PhoenixOnlineService.AccountChangedList)
                    {
                        PhoenixOnlineService.AccountChangedList.Remove(CurrentAccount.ID);
                    }
                    CurrentAccount = null;
                    isChangeCacheAccountFlag = true;
                    downloadInfo.HasFinished = true;
                    break;
                // Any other status is an intermediate state: nothing finishes, the flag stays
                // false and no cache is cleaned.
                default:
                    break;
            }
            // Since && binds tighter than ||, this reads (IDs differ) or (nothing selected). The
            // downloaded account's cache is cleaned only when it is not the selected one; the
            // selected account was already cleaned and reloaded in OnDownloadFinished. For
            // example, with account 5 downloaded, selecting 7 cleans it and selecting 5 does not.
            if (account != null && SEMObjectManagementManager.Manager.CurrentAccount != null && account.ID != SEMObjectManagementManager.Manager.CurrentAccount.ID || (account != null && SEMObjectManagementManager.Manager.CurrentAccount == null))
            {
                if (isChangeCacheAccountFlag)
                {
                    SEMObjectManagementManager.Manager.CleanCache(account);
                }

            }
        }

        /// <summary>
        /// Does nothing when the account has no changed-items entry or that entry lists no
        /// campaigns; otherwise the keys of CampaignIds become the campaign list, and the
        /// CampaignIds collection itself is passed by ref.
        /// </summary>
        private void UpdateCampaignDownloadDate()
        {
            ChangedItemsForAccount accountChanged = null;
            if (PhoenixOnlineService.AccountChangedList.TryGetValue(CurrentAccount.ID, out accountChanged))
            {
                List<long> campaigns = accountChanged.CampaignIds.Select(x => x.Key).ToList();
                if (campaigns != null && campaigns.Count > 0)
                {
                    var children = CurrentAccount.Children;
                    var campaignIds = accountChanged.CampaignIds;
                    DownloadRecentUtility.UpdateCampaignLastDownloadDate(CurrentAccount as SEMAccountBase, children, campaigns, ref campaignIds);
                    
                }
            }
            
           
        }

        /// <summary>
        /// downloadManager_ProgressChanged
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GarveRel.SEMObjects.SEMManagementProgressEventArgs"/> instance containing the event data.</param>
        private void downloadManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            // The whole handler runs under a lock on the online manager, so progress events are
            // applied one at a time; the inner locks on downloadInfo also guard the counters
            // against other code that locks it.
            lock (onlineManager)
            {
                SEMObjectBase currentObj = e.CurrentObject;
                if (currentObj == null)
                {
                    return;
                }

                ChangedItemsForAccount changed = null;
                // A null result means the account has no change list, as in a full download, so
                // every campaign and ad group counts; otherwise only objects whose listed status
                // is other than Nothing count.
                PhoenixOnlineService.AccountChangedList.TryGetValue(downloadTask.WorkAccount.ID, out changed);
                SEMObjectServerStatus objectStatus = SEMObjectServerStatus.Nothing;
                switch (currentObj.ObjectType)
                {
                    case SEMObjectType.Account:
                        // Account progress messages take the form kind|count; for example,
                        // "keywordStatus|120" adds 120 to FinishedKeywords. Unknown kinds are
                        // ignored, and a count that is not a number makes int.Parse throw.
                        string[] messages = e.Message.Split('|');
                        if (messages[0].Equals("keywordStatus"))
                        {
                            lock (downloadInfo)
                            {
                                downloadInfo.FinishedKeywords += int.Parse(messages[1]);
                            }
                        }
                        else if (messages[0].Equals("adStatus"))
                        {
                            lock (downloadInfo)
                            {
                                downloadInfo.FinishedTextAds += int.Parse(messages[1]);
                            }
                        }
                        else if (messages[0].Equals("sublinkAdStatus"))
                        {
                            lock (downloadInfo)
                            {
                                downloadInfo.FinishedSublinkAds += int.Parse(messages[1]);
                            }
                        }
                        break;
                    case SEMObjectType.Campaign:
                        // Read as changed == null || (found && status != Nothing), so when a
                        // change list exists, a campaign missing from CampaignItems is not
                        // counted.
                        if (changed == null || PhoenixOnlineService.AccountChangedList[downloadTask.WorkAccount.ID].CampaignItems.TryGetValue(e.CurrentObject.ID, out objectStatus) && objectStatus != SEMObjectServerStatus.Nothing)
                        {
                            lock (downloadInfo)
                            {
                                this.downloadInfo.FinishedCampaigns += 1;
                            }
                            LogUtil.Debug("downloadManager_ProgressChanged : FinishedCampaigns : " + this.downloadInfo.FinishedCampaigns);
                        }
                        break;
                    case SEMObjectType.AdGroup:
                        if (changed == null || PhoenixOnlineService.AccountChangedList[downloadTask.WorkAccount.ID].AdgroupItems.TryGetValue(e.CurrentObject.ID, out objectStatus) && objectStatus != SEMObjectServerStatus.Nothing)
                        {
                            lock (downloadInfo)
                            {
                                downloadInfo.FinishedAdGroups += 1;
                            }
                            LogUtil.Debug("downloadManager_ProgressChanged : FinishedAdGroups : " + this.downloadInfo.FinishedAdGroups);
                        }
                        // The keywords and ads completed in an ad group are counted for a full
                        // download, and otherwise only when neither the ad group nor its parent
                        // campaign is marked Deleted in the change list.
                        if (changed == null)
                        {
                            lock (downloadInfo)
                            {
                                downloadInfo.FinishedKeywords += e.CompletedKeywords;
                                downloadInfo.FinishedTextAds += e.CompletedAds;

                            }
                        }
                        else
                        {
                            PhoenixOnlineService.AccountChangedList[downloadTask.WorkAccount.ID].CampaignItems.TryGetValue(e.CurrentObject.ParentID, out objectStatus);
                            if (SEMObjectServerStatus.Deleted != objectStatus)
                            {
                                PhoenixOnlineService.AccountChangedList[downloadTask.WorkAccount.ID].AdgroupItems.TryGetValue(e.CurrentObject.ID, out objectStatus);
                                if (SEMObjectServerStatus.Deleted != objectStatus)
                                {
                                    lock (downloadInfo)
                                    {
                                        downloadInfo.FinishedKeywords += e.CompletedKeywords;
                                        downloadInfo.FinishedTextAds += e.CompletedAds;
                                    }
                                }
                            }
                        }
                        break;
                    case SEMObjectType.Folder:
                        //目前不做增量控制
                        lock (downloadInfo)
                        {
                            // Any folder event sets FinishedFolders to TotalFolders, so folder
                            // progress jumps straight to complete, while monitor counts keep
                            // adding up.
                            downloadInfo.FinishedFolders = downloadInfo.TotalFolders;
                            downloadInfo.FinishedMonitors += e.CompletedMonitors;
                        }
                        LogUtil.Debug("downloadManager_ProgressChanged : FinishedFolders : " + this.downloadInfo.FinishedFolders);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// downloadManager_ErrorOccurred
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="GarveRel.SEMObjectManagement.SEMManagementErrorEventArgs"/> instance containing the event data.</param>
        private void downloadManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            // Read before any checks, because the failure-counter switch at the end uses it
            // whichever message path runs.
            SEMObjectBase errorObject = e.ErrorObject;
                //错误处理
            if (e.ErrorObjects != null)
            {
                // When the service message has exactly one CRLF-separated line per failed object,
                // line i goes with object i; for example, three objects and a message with two
                // CRLFs pair up one to one. Otherwise every object gets the whole message.
                if (e.Error is SEMObjectOnlineServiceException)
                {
                    string[] messageLines = e.Error.Message.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                    if (messageLines.Length == e.ErrorObjects.Count())
                    {
                        int lineIndex = 0;
                        foreach (SEMObjectBase obj in e.ErrorObjects)
                        {
                            if (messageLines[lineIndex] != null)
                            {
                                // The text up to and including the first "_code" marker (5
                                // characters) is dropped and "_content" is removed; for example,
                                // "x_code12_contentbad" becomes "12bad", which
                                // PhoenixUploadErrorEngine then turns into the displayed text.
                                if (messageLines[lineIndex].Contains("_code"))
                                {
                                    int index = messageLines[lineIndex].IndexOf("_code");
                                    messageLines[lineIndex] = messageLines[lineIndex].Substring(index + 5);
                                }
                                if (messageLines[lineIndex].Contains("_content"))
                                {
                                    messageLines[lineIndex] = messageLines[lineIndex].Replace("_content", string.Empty);
                                }
                            }
                            this.AddErrorMessage(SR.Download_ObjectErrorMessage(obj.ObjectType.GetObjectTypeText(), obj.Name, PhoenixUploadErrorEngine.Instance.GetErrorMessage(messageLines[lineIndex])));
                            lineIndex++;
                        }
                    }
                    else
                    {
                        foreach (SEMObjectBase obj in e.ErrorObjects)
                        {
                            string strMessage = e.Error.Message;
                            if (strMessage != null)
                            {
                                if (strMessage.Contains("_code"))
                                {
                                    int index = strMessage.IndexOf("_code");
                                    strMessage = strMessage.Substring(index + 5);
                                }
                                if (strMessage.Contains("_content"))
                                {
                                    strMessage = strMessage.Replace("_content", string.Empty);
                                }
                            }
                            this.AddErrorMessage(SR.Download_ObjectErrorMessage(obj.ObjectType.GetObjectTypeText(), obj.Name, PhoenixUploadErrorEngine.Instance.GetErrorMessage(strMessage)));

                        }
                    }

                }
            }
            else if (e != null && e.Error != null)
            {
                // An error with no object list is reported against CurrentAccount's type and name,
                // after the same marker stripping.
                string strMessage = e.Error.Message;
                if (strMessage != null)
                {
                    if (strMessage.Contains("_code"))
                    {
                        int index = strMessage.IndexOf("_code");
                        strMessage = strMessage.Substring(index + 5);
                    }
                    if (strMessage.Contains("_content"))
                    {
                        strMessage = strMessage.Replace("_content", string.Empty);
                    }
                }
                this.AddErrorMessage(SR.Download_ObjectErrorMessage(CurrentAccount.ObjectType.GetObjectTypeText(), CurrentAccount.Name, PhoenixUploadErrorEngine.Instance.GetErrorMessage(strMessage)));
            }
            // Failure counters go up by the error object's type, whichever message path ran; other
            // types add messages but no counter.
            switch (errorObject.ObjectType)
            {
                case SEMObjectType.Account:
                    downloadInfo.FailedAccount += 1;
                    break;
                case SEMObjectType.Campaign:
                    this.downloadInfo.FailedCampaigns += 1;
                    break;
                case SEMObjectType.AdGroup:
                    this.downloadInfo.FailedAdGroups += 1;
                    break;
                case SEMObjectType.Folder:
                    this.downloadInfo.FailedFolders += 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 新增错误消息
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        private void AddErrorMessage(string errorMsg)
        {
            // Appends are serialised on SyncObj. AllObjects errors go to the task manager and
            // RecentChanges errors to the recent manager, whose counts the status handler reads;
            // Status and any other type go to downloadInfo.
            lock (SyncObj)
            {
                if (downloadType == DownloadType.AllObjects)
                    DownloadTaskManager.Instance.TaskResult.ErrorMessages.Add(errorMsg);
                else if (downloadType == DownloadType.RecentChanges)
                    DownloadRecentManager.Instance.TaskResult.ErrorMessages.Add(errorMsg);
                else
                    this.downloadInfo.ErrorMessages.Add(errorMsg);
            }
        }

        /// <summary>
        /// 网络下载任务完成时触发DownloadFinished事件
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        private void OnDownloadFinished(SEMManagementProgressEventArgs e)
        {
            // 完成网络请求（或网络请求出错），刷新界面账户数据
            //当这是选中账户时，重新加载该账户
            if (this.downloadTask.WorkAccount != null && SEMObjectManagementManager.Manager.CurrentAccount != null && this.downloadTask.WorkAccount.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID)
            {
                // Only when the finished account is the selected one is its cache cleaned and its
                // descendants reloaded, so the view picks up the downloaded data.
                SEMObjectManagementManager.Manager.CleanCache(this.downloadTask.WorkAccount);
                SEMObjectManagementManager.Manager.ReloadAccountDescendants();
            }
            // 当是从网络增量更新的账户时，校验已下载的对象
            if (downloadType == DownloadType.RecentChanges && this.downloadTask.WorkAccount != null && DownloadRecentManager.Instance.changedItems != null)
            {
                // Runs after the reload step above, and only for recent-change downloads that have
                // a changed-items set.
                ValidateObjects();
            }
     

            if (this.downloadFinished != null)
            {
                // Subscribers run before any dashboard download is started below.
                this.downloadFinished.Invoke(this, e);
            }

            if (NeedDownloadDashboard && (IsChangedAccount&&CanDownloadDashboard) && DownloadDashboard != null)
            {
                //防止推黄单触发其他下载
                DashboardManager.Instance.DownloadBack = true;
                // CurrentAccount is still set here because every status branch calls this method
                // before clearing it.
                DownloadDashboard(CurrentAccount as SEMAccountBase);
            }
        }

        private void ValidateObjects()
        {
            SEMAccountBase account = downloadTask.WorkAccount;
            // Name is checked on the account's children first; ad groups and keywords are
            // validated only when the change set asks for server data of that kind and the recent
            // result counted at least one.
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(account.Children, new string[] { "Name" }, false);

            //检查adgroup的云端数据是否更改
            if (DownloadRecentManager.Instance.changedItems.NeedServerAdgroupsData() && DownloadRecentManager.Instance.TaskResult.AdgroupCount > 0)
            {
                List<SEMObjectBase> adgroups = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixAdGroup, null);
                SEMObjectManagementManager.Manager.ValidateRelatedObjects(adgroups);
            }
            //校验已下载的云端数据中本地状态为Added或Modified的keywords
            if (DownloadRecentManager.Instance.changedItems.NeedServerKeywordsData() && DownloadRecentManager.Instance.TaskResult.KeywordCount > 0)
            {
                List<SEMObjectBase> keywords = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixKeyword, null);
                // Only keywords whose local status is New or Modified are validated; the rest are
                // left alone.
                SEMObjectManagementManager.Manager.ValidateInMemoryObjects(keywords.Where(x => x.LocalStatus == SEMObjectStatus.New || x.LocalStatus == SEMObjectStatus.Modified).ToList(), null, false);


            }
        }
    
        #endregion 方法

    }

}
