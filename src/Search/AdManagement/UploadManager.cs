/*
 * Coordinates one upload run for an account. InitUploadManager fills the shared upload task with
 * the account and the selected campaigns, and the caller assigns UploadObjects, keyed by detail
 * type. UploadAccount then pushes the account and UploadAllChildren pushes the remaining objects
 * through the Phoenix upload online manager. That manager reports back through three event
 * handlers, which take the same SyncObj lock used for singleton creation. The handlers tally
 * finished and failed counts per object type into UploadInfo and collect formatted error messages.
 * When a run completes or is cancelled, the status handler refreshes account data, drops
 * CurrentAccount and empties every set in UploadObjects, so UploadObjects must be assigned before
 * any upload or failure count reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// upload manager to manage account/campaigns for uploading
    /// </summary>
    public sealed class UploadManager
    {
        #region property
        /// <summary>
        /// record begin timestamp of uploading
        /// </summary>
        public DateTime start;

        /// <summary>
        /// record end timestamp of uploading
        /// </summary>
        public DateTime end;

        /// <summary>
        /// Upload objects, sorted by sem object detail type key
        /// </summary>
        public Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>> UploadObjects { get; set; }
        #endregion

        #region Singleton Pattern

        /// <summary>
        /// Taken by singleton creation and by all three event handlers below, so their updates to
        /// UploadInfo, CurrentAccount and UploadObjects run one at a time.
        /// </summary>
        internal static object SyncObj = new object();

        private static UploadManager uploadManager;

        /// <summary>
        /// get singleton object of upload manager
        /// </summary>
        public static UploadManager Manager
        {
            get
            {
                // Double-checked locking. The outer check skips the lock once the instance exists.
                // The inner check stops two threads that both saw null from each constructing one,
                // which would attach a second set of handlers to the online manager.
                if (uploadManager == null)
                {
                    lock (SyncObj)
                    {
                        if (uploadManager == null)
                        {
                            uploadManager = new UploadManager();
                        }
                    }
                }
                return uploadManager;
            }
        }

        #endregion

        /// <summary>
        /// init upload manager object
        /// </summary>
        private UploadManager()
        {
            // Runs once per instance; the constructor is private and only reached through Manager,
            // so event subscription happens once.
            Initialize();
        }
        /// <summary>
        /// upload task object for uploading
        /// </summary>
        private OnlineTaskObject uploadTask;

        /// <summary>
        /// online manager for upload
        /// </summary>
        private SEMOnlineManager onlineManager;

        /// <summary>
        /// Current account
        /// </summary>
        public SEMObjectBase CurrentAccount { get; set; }

        #region Upload Info

        /// <summary>
        /// Upload info
        /// </summary>
        public UploadInfo UploadInfo { get; private set; }
        #endregion

        #region Initialization method

        /// <summary>
        /// Initialize
        /// </summary>
        private void Initialize()
        {
            // The task and the online manager both come from static members, so this object works
            // on instances that other code can also reach.
            uploadTask = OnlineTaskObject.UploadTask;
            UploadInfo = new UploadInfo();

            onlineManager = SEMOnlineManager.PhoenixUploadOnlineManager;
            // MaxErrorCount is applied before any upload starts and is not changed afterwards in
            // this class.
            onlineManager.MaximumErrors = MaxErrorCount;

            // UploadAccount and UploadAllChildren call through
            // SEMOnlineManager.PhoenixUploadOnlineManager directly, while the status handler reads
            // Status from this field.
            onlineManager.ProgressChanged += onlineManager_ProgressChanged;
            onlineManager.ErrorOccurred += onlineManager_ErrorOccurred;
            onlineManager.StatusChanged += onlineManager_StatusChanged;
        }

        #endregion

        #region publish online
        private const int MaxErrorCount = 99999;
        /// <summary>
        /// Initialize upload information
        /// </summary>
        public void InitUploadManager(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isIncludedFolders)
        {
            // Clears counters and messages left from any previous run before the new selection is
            // stored.
            UploadInfo.Reset();

            uploadTask.WorkAccount = account;
            uploadTask.WorkCampaings = campaigns;
            uploadTask.IsIncludedFolders = isIncludedFolders;
            // A null campaigns argument means every campaign on the account is selected, while
            // WorkCampaings keeps the null; for an account with 3 campaigns, SelectedCampaings
            // gets all 3.
            if (campaigns == null)
            {
                uploadTask.SelectedCampaings = new List<SEMCampaignBase>(from SEMCampaignBase c in account.Campaigns select c);
            }
            else
            {
               // Copies the sequence into a new list, so SelectedCampaings is a snapshot of the
               // elements enumerated at this point.
               uploadTask.SelectedCampaings = new List<SEMCampaignBase>(campaigns);
            }
        }

        /// <summary>
        /// 批量上传任务
        /// </summary>
        public void UploadAccount()
        {
            // Set before anything is sent, because the error handler names this account when no
            // error objects are given and the status handler uses it to pick the cache to clean.
            CurrentAccount = uploadTask.WorkAccount;
            // The WorkCompleted branch of the status handler subtracts this to log the total
            // upload time.
            start = DateTime.Now;
            // The account is uploaded only when a PhoenixAccount entry exists and holds at least
            // one object, and only the first object in that set is sent; the ContainsKey check
            // avoids a KeyNotFoundException.
            if (UploadObjects.ContainsKey(SEMObjectDetailType.PhoenixAccount) && UploadObjects[SEMObjectDetailType.PhoenixAccount].Count > 0)
            {
                SEMOnlineManager.PhoenixUploadOnlineManager.UploadAccount(UploadObjects[SEMObjectDetailType.PhoenixAccount].First() as SEMAccountBase);
                
                // Any exception in the budget refresh is logged and swallowed, including a null
                // dereference when CurrentAccount is not a PhoenixAccount, so the caller can go on
                // to UploadAllChildren.
                try
                {
                    var account = CurrentAccount as PhoenixAccount;
                    // Only for BudgetType 2 is the account read back from the online service and
                    // its remote WeeklyBudget copied onto the local object.
                    if (account.BudgetType == 2)
                    {
                        IEnumerable<SEMObjectBase> remoteAccountList = null;
                        remoteAccountList = PhoenixManagementObjects.PhoenixOnlineService.OnlineService.GetChildObjects(CurrentAccount as SEMAccountBase, CurrentAccount.Parent, CurrentAccount.ObjectDetailType);
                        var remoteAccount = remoteAccountList.FirstOrDefault() as SEMAccountBase;
                        // An empty result, or an object that is not a SEMAccountBase, leaves the
                        // local budget unchanged.
                        if (remoteAccount != null)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "WeeklyBudget", (remoteAccount as PhoenixAccount).WeeklyBudget);
                        }
                    }
                }
                catch (Exception e)
                {
                    LogUtil.Error(e.ToString());
                }
            }
        }

        /// <summary>
        /// 上传全部所有的对象
        /// </summary>
        public void UploadAllChildren()
        {
            // Sends the whole UploadObjects dictionary for the task's account; progress and errors
            // come back through the handlers subscribed in Initialize.
            SEMOnlineManager.PhoenixUploadOnlineManager.UploadChanges(uploadTask.WorkAccount, UploadObjects);
        }

        #endregion
        #region event handler

        /// <summary>
        /// Update publish complete count
        /// </summary>
        /// <param name="e"></param>
        private void UpdatePublishCompleteCount(SEMManagementUploadProgressEventArgs e)
        {
            // Adds new, changed and deleted counts together; an event with 2 new, 1 changed and 0
            // deleted raises the total by 3.
            UploadInfo.PublishCompleteCount += (e.NewObjectsCount);
            UploadInfo.PublishCompleteCount += (e.ChangedObjectsCount);
            UploadInfo.PublishCompleteCount += (e.DeletedObjectsCount);
        }

        /// <summary>
        /// Upload progress changed handler
        /// </summary>
        /// <param name="sender">Online manager</param>
        /// <param name="e">Progress event args</param>
        void onlineManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {
            lock (SyncObj)
            {
                // Progress events that are not upload progress are ignored.
                var arg = e as SEMManagementUploadProgressEventArgs;
                if (arg == null)
                {
                    return;
                }
            
                // An account event always adds exactly 1, whatever counts its args carry. Other
                // listed types add new plus changed plus deleted to their own counter and to the
                // overall count. An ad group event with 5 new, 2 changed and 1 deleted adds 8 to
                // FinishedAdGroups and 8 to PublishCompleteCount. Unlisted types change nothing.
                switch (e.CurrentObject.ObjectType)
                {
                    case SEMObjectType.Account:

                        UploadInfo.FinishedAccounts += 1;
                        UploadInfo.PublishCompleteCount += 1;
                        break;
                    case SEMObjectType.Campaign:
                        //Update campaign complete count
                        UploadInfo.FinishedCampaigns += (arg.NewObjectsCount);
                        UploadInfo.FinishedCampaigns += (arg.ChangedObjectsCount);
                        UploadInfo.FinishedCampaigns += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.AdGroup:
                        //Update adgroup complete count
                        UploadInfo.FinishedAdGroups += (arg.NewObjectsCount);

                        UploadInfo.FinishedAdGroups += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedAdGroups += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.OrderItem:
                        //Update keyword complete count
                        UploadInfo.FinishedKeywords += (arg.NewObjectsCount);

                        UploadInfo.FinishedKeywords += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedKeywords += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.Ad:
                        //Update textad complete count
                        UploadInfo.FinishedTextAds += (arg.NewObjectsCount);

                        UploadInfo.FinishedTextAds += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedTextAds += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.SublinkAd:
                        //Update sublink ad complete count
                        UploadInfo.FinishedSublinkAds += (arg.NewObjectsCount);

                        UploadInfo.FinishedSublinkAds += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedSublinkAds += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.Folder:
                        //Update folder complete count
                        UploadInfo.FinishedFolders += (arg.NewObjectsCount);

                        UploadInfo.FinishedFolders += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedFolders += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                    case SEMObjectType.Monitor:
                        //Update weburl complete count
                        UploadInfo.FinishedMonitors += (arg.NewObjectsCount);

                        UploadInfo.FinishedMonitors += (arg.ChangedObjectsCount);

                        UploadInfo.FinishedMonitors += (arg.DeletedObjectsCount);
                        UpdatePublishCompleteCount(arg);
                        break;
                }
            }
        }

        /// <summary>
        /// Upload error occurred handler
        /// </summary>
        /// <param name="sender">Online manager</param>
        /// <param name="e">Error event args</param>
        void onlineManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            lock (SyncObj)
            {
                // Three paths: a service exception carrying per-object messages, any other error
                // with a list of failed objects, and no object list at all, which is charged to
                // the current account.
                if (e.ErrorObjects != null)
                {
                    SEMObjectOnlineServiceException ex = e.Error as SEMObjectOnlineServiceException;

                    if (ex != null)
                    {
                        ExceptionHandler.LogError(ex);
                        foreach (var errorKV in ex.FailedObjectMessages)
                        {
                            // A failed object's text may hold several CRLF-separated lines, and
                            // each line becomes its own error entry.
                            var errorMessages = errorKV.Value.Split(new[] { "\r\n" }, StringSplitOptions.None);
                            foreach (var errorMessage in errorMessages)
                            {
                                string message = errorMessage;
                                if (message != null)
                                {
                                    // Keeps only the text after the first "_code", then removes
                                    // every "_content"; "E_code1001_contentBad" becomes "1001Bad".
                                    if (message.Contains("_code"))
                                    {
                                        int index = message.IndexOf("_code");
                                        message = message.Substring(index + 5);
                                    }
                                    if (message.Contains("_content"))
                                    {
                                        message = message.Replace("_content", "");
                                    }
                                }
                                AddErrorMessage(SR.Upload_ErrorMessage(
                                    errorKV.Key.SEMObjectTypeName, errorKV.Key.Name, message));
                            }
                            // Called once per failed object, not per message line, and may also
                            // count that object's pending descendants as failed.
                            UpdateUploadFailInfo(errorKV.Key);
                        }

                        //Update complete count
                        UploadInfo.PublishCompleteCount += (e.ErrorObjects.Count());
                    }
                    else
                    {
                        if (e.Error != null)
                        {
                            ExceptionHandler.LogError(e.Error);
                        }
                        foreach (var errorObject in e.ErrorObjects)
                        {
                            // Without an Error, failures are still counted but no message is
                            // added.
                            if (e.Error != null)
                            {
                                AddErrorMessage(SR.Upload_ErrorMessage(
                                    errorObject.SEMObjectTypeName, errorObject.Name, PhoenixUploadErrorEngine.Instance.GetErrorMessage(e.Error.Message)));
                            }
                            UpdateUploadFailInfo(errorObject);
                        }
                        UploadInfo.PublishCompleteCount += (e.ErrorObjects.Count());
                    }
                }
                else
                {
                    //e.ErrorObjects == null, replace by account error
                    //Update complete count
                    UploadInfo.PublishCompleteCount += 1;

                    // The message is attributed to CurrentAccount, which UploadAccount set at the
                    // start of the run.
                    if (e != null && e.Error != null)
                    {
                        //error occurred, add to error list
                        AddErrorMessage(SR.Upload_ErrorMessage(CurrentAccount.SEMObjectTypeName, CurrentAccount.Name, PhoenixUploadErrorEngine.Instance.GetErrorMessage(e.Error.Message)));
                    }
                }
            }
        }

        /// <summary>
        /// Upload status changed event handler
        /// </summary>
        /// <param name="sender">Online manager</param>
        /// <param name="e">Event args</param>
        void onlineManager_StatusChanged(object sender, EventArgs e)
        {
            lock (SyncObj)
            {
                // Only WorkCompleted and Canceled are handled; every other status leaves state
                // untouched.
                switch (onlineManager.Status)
                {
                    case OnlineManagerStatus.WorkCompleted:
                        var endTime = DateTime.Now;
                        LogUtil.Info("[Upload Total Time][" + (endTime - start).TotalMilliseconds + "]");

                        // Two different accounts are compared: the one open in the object
                        // management manager and the one this manager uploaded. The uploaded
                        // account's cache is always cleaned, but descendants are reloaded only
                        // when both accounts have the same ID.
                        var currentAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                        if (CurrentAccount != null)
                        {
                            SEMObjectManagementManager.Manager.CleanCache(CurrentAccount);
                        }

                        if (currentAccount != null && CurrentAccount != null && CurrentAccount.ID == currentAccount.ID)
                        {
                            SEMObjectManagementManager.Manager.ReloadAccountDescendants();
                        }

                        // Cleared after the cache work above, because that work reads it.
                        CurrentAccount = null;

                        //Clear upload objects
                        foreach (var kv in UploadObjects)
                        {
                            // Empties the sets but keeps the keys, so a later UploadAccount still
                            // finds the PhoenixAccount key but with a count of 0.
                            kv.Value.Clear();
                        }

                        // Forces progress to end at the total, whatever the progress and error
                        // events added up to.
                        UploadInfo.PublishCompleteCount = UploadInfo.TotalPublishCount;
                        break;

                    case OnlineManagerStatus.Canceled:

                        // On cancel, the account's descendant statuses are refreshed instead of
                        // cleaning the cache, and PublishCompleteCount is left where the events
                        // put it.
                        SEMObjectManagementManager.Manager.UpdateAccountDescendentsStatus(CurrentAccount as SEMAccountBase);

                        CurrentAccount = null;

                        //Clear upload objects
                        foreach (var kv in UploadObjects)
                        {
                            kv.Value.Clear();
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Update upload fail info
        /// </summary>
        /// <param name="semObject">Object that uploaded failed</param>
        private void UpdateUploadFailInfo(SEMObjectBase semObject)
        {
            // A failed parent also counts its pending descendants in UploadObjects as failed. A
            // campaign failing with 4 ad groups and 10 keywords under it adds 1, 4 and 10 to the
            // matching failure counters. The indexers throw if the needed detail-type keys are
            // absent, so UploadObjects must contain them.
            switch (semObject.ObjectType)
            {
                case SEMObjectType.Account:
                    UploadInfo.FailedAccounts += 1;
                    break;
                case SEMObjectType.Campaign:
                    UploadInfo.FailedCampaigns += 1;

                    // Descendants are matched by comparing the parent of the requested type with
                    // the failed object using ==; the campaign case counts ad groups, keywords,
                    // text ads and sublink ads but not monitors.
                    UploadInfo.FailedAdGroups += (UploadObjects[SEMObjectDetailType.PhoenixAdGroup].Count(
                        obj => obj.GetParentByParentType<SEMCampaignBase>() == semObject));
                    UploadInfo.FailedKeywords += (UploadObjects[SEMObjectDetailType.PhoenixKeyword].Count(
                        obj => obj.GetParentByParentType<SEMCampaignBase>() == semObject));
                    UploadInfo.FailedTextAds += (UploadObjects[SEMObjectDetailType.PhoenixAd].Count(
                        obj => obj.GetParentByParentType<SEMCampaignBase>() == semObject));
                    UploadInfo.FailedSublinkAds += (UploadObjects[SEMObjectDetailType.PhoenixSublinkAd].Count(
                        obj => obj.GetParentByParentType<SEMCampaignBase>() == semObject));
                    break;
                case SEMObjectType.AdGroup:
                    UploadInfo.FailedAdGroups += 1;

                    UploadInfo.FailedKeywords += (UploadObjects[SEMObjectDetailType.PhoenixKeyword].Count(
                        obj => obj.GetParentByParentType<SEMAdGroupBase>() == semObject));
                    UploadInfo.FailedTextAds += (UploadObjects[SEMObjectDetailType.PhoenixAd].Count(
                        obj => obj.GetParentByParentType<SEMAdGroupBase>() == semObject));
                    UploadInfo.FailedSublinkAds += (UploadObjects[SEMObjectDetailType.PhoenixSublinkAd].Count(
                        obj => obj.GetParentByParentType<SEMAdGroupBase>() == semObject));
                    // Unlike the campaign case, an ad group failure also counts the monitors under
                    // it.
                    UploadInfo.FailedMonitors += (UploadObjects[SEMObjectDetailType.PhoenixMonitor].Count(
                        obj => obj.GetParentByParentType<SEMAdGroupBase>() == semObject));

                    break;
                case SEMObjectType.OrderItem:
                    UploadInfo.FailedKeywords += 1;
                    break;
                case SEMObjectType.Ad:
                    UploadInfo.FailedTextAds += 1;
                    break;
                case SEMObjectType.SublinkAd:
                    UploadInfo.FailedSublinkAds += 1;
                    break;
                case SEMObjectType.Folder:
                    UploadInfo.FailedFolders += 1;
                    // A folder failure counts the monitors whose folder parent is this folder.
                    UploadInfo.FailedMonitors += (UploadObjects[SEMObjectDetailType.PhoenixMonitor].Count(
                        obj => obj.GetParentByParentType<SEMFolderBase>() == semObject));
                    break;
                case SEMObjectType.Monitor:
                    UploadInfo.FailedMonitors += 1;
                    break;
            }
        }

        private void AddErrorMessage(string message)
        {
            // Reached only from the error handler, so it runs under the SyncObj lock.
            UploadInfo.AllErrorMessages.Add(message);
        }
        #endregion

       
    }
}
