/*
 * Tracks one Beidou upload run and tallies its results. Upload resets the counters and stores the
 * account and campaign selection in the shared upload task. SetTaskPara narrows the task to
 * campaigns and ad groups and sets CurrentAccount, and UploadCampaigns hands the task to the
 * online manager. That manager's progress, error and status events then update UploadInfo under
 * the SyncObj lock. Every handler ignores events while CurrentAccount is null, so the calls must
 * run in the order Upload, SetTaskPara, UploadCampaigns, with UploadObjects assigned before the
 * run ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjectManagement;
using GarveRel.Shared;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Process-wide singleton reached through Manager. The constructor is private, so the online
    /// manager's events are subscribed exactly once.
    /// </summary>
    public sealed class BeidouUploadManager
    {
        /// <summary>
        /// Handed to the online manager as MaximumErrors in Initialize.
        /// </summary>
        private const int MaxErrorCount = 99999;
        /// <summary>
        /// One lock shared by the lazy creation in Manager and by all three event handlers, so
        /// counter updates from different events do not interleave.
        /// </summary>
        internal static object SyncObj = new object();
        /// <summary>
        /// start is stamped by UploadCampaigns and read when the status becomes WorkCompleted,
        /// which logs the elapsed milliseconds.
        /// </summary>
        public DateTime start, end;
        private static BeidouUploadManager uploadManager;
        /// <summary>
        /// The shared OnlineTaskObject.UploadTask. It carries the account, campaigns, ad groups and
        /// selection from Upload and SetTaskPara into UploadCampaigns.
        /// </summary>
        private OnlineTaskObject uploadTask;

        private BeidouSEMOnlineManager onlineManager;

        /// <summary>
        /// Objects taking part in the current upload, filled by the caller. UpdateUploadFailInfo
        /// searches it for descendants of a failed new campaign or ad group. It is cleared at
        /// completion or cancel, so it must be assigned again before each run.
        /// </summary>
        public List<SEMObjectBase> UploadObjects { get; set; }

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads from each building one.
        /// </summary>
        public static BeidouUploadManager Manager
        {
            get
            {
                if (uploadManager == null)
                {
                    lock (SyncObj)
                    {
                        if (uploadManager == null)
                        {
                            uploadManager = new BeidouUploadManager();
                        }
                    }
                }

                return uploadManager;
            }
        }

        /// <summary>
        /// Runs only once, from Manager, because the constructor is private.
        /// </summary>
        private BeidouUploadManager()
        {
            Initialize();
        }

        /// <summary>
        /// Acts as the gate for the event handlers: while it is null they return at once.
        /// SetTaskPara sets it, and the WorkCompleted and Canceled statuses clear it.
        /// </summary>
        public SEMObjectBase CurrentAccount { get; set; }
        public BeidouUploadInfo UploadInfo { get; private set; }

        /// <summary>
        /// Binds this instance to the static BeidouSEMOnlineManager.UploadManager, the same object
        /// UploadCampaigns later calls, so events from that upload reach the handlers below.
        /// </summary>
        private void Initialize()
        {
            this.uploadTask = OnlineTaskObject.UploadTask;
            this.UploadInfo = new BeidouUploadInfo();
            this.onlineManager = BeidouSEMOnlineManager.UploadManager;
            this.onlineManager.MaximumErrors = MaxErrorCount;
            this.onlineManager.ProgressChanged += new EventHandler<SEMManagementProgressEventArgs>(onlineManager_ProgressChanged);
            this.onlineManager.ErrorOccurred += new EventHandler<SEMManagementErrorEventArgs>(onlineManager_ErrorOccurred);
            this.onlineManager.StatusChanged += new EventHandler(onlineManager_StatusChanged);
            this.onlineManager.BeidouUpdateFailedCountForSet = UpdateUploadFailCountForSet;
        }

        /// <summary>
        /// Prepares a run but does not start it. Counters are reset first. When campaigns is null,
        /// WorkCampaings stays null and every campaign of the account becomes the selection.
        /// </summary>
        public void Upload(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns)
        {
            UploadInfo.Reset();
            uploadTask.WorkAccount = account;
            uploadTask.WorkCampaings = campaigns;
            if (campaigns == null)
            {
                // For example, an account with 4 campaigns and campaigns == null gives a
                // SelectedCampaings list of those 4.
                uploadTask.SelectedCampaings = new List<SEMCampaignBase>(account.Campaigns.Cast<SEMCampaignBase>());
            }
            else
            {
                uploadTask.SelectedCampaings = new List<SEMCampaignBase>(campaigns);
            }
        }

        /// <summary>
        /// Starts the upload with whatever the task holds, including the WorkAdGroups set by
        /// SetTaskPara. The timer starts just before the call so the logged total covers the whole
        /// run.
        /// </summary>
        public void UploadCampaigns()
        {
            start = DateTime.Now;
            BeidouSEMOnlineManager.UploadManager.UploadChanges(uploadTask.WorkAccount, uploadTask.WorkCampaings, uploadTask.WorkAdGroups, uploadTask.SelectedCampaings);

        }

        /// <summary>
        /// CurrentAccount is copied from uploadTask.WorkAccount, so Upload must run first.
        /// Otherwise it picks up a stale or null account, and a null account makes every handler
        /// ignore the run.
        /// </summary>
        public void SetTaskPara(IEnumerable<SEMCampaignBase> workCampaigns, IEnumerable<SEMAdGroupBase> workAdGroups)
        {
            this.CurrentAccount = uploadTask.WorkAccount;
            uploadTask.WorkCampaings = workCampaigns;
            uploadTask.WorkAdGroups = workAdGroups;
        }

        /// <summary>
        /// Each progress event reports one finished batch. The type of its first object picks the
        /// counter, so a batch is taken to hold a single type. For example, a batch of 3 word ads
        /// adds 3 to FinishedWordAds and 3 to PublishCompleteCount.
        /// </summary>
        private void onlineManager_ProgressChanged(object sender, SEMManagementProgressEventArgs e)
        {

            if (CurrentAccount == null)
            {
                return;
            }

            lock (SyncObj)
            {
                if (e != null)
                {
                    int count = e.SEMObjects.Count();
                    // An empty batch changes nothing, and this return also keeps First() from
                    // throwing.
                    if (count == 0) return;
                    switch (e.SEMObjects.First().ObjectType)
                    {
                        case SEMObjectType.Campaign:
                            this.UploadInfo.FinishedCampaigns += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.AdGroup:
                            this.UploadInfo.FinishedAdGroups += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.ImageAd:
                            this.UploadInfo.FinishedImageAds += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.WordAd:
                            this.UploadInfo.FinishedWordAds += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        // BeidouKeyword and QtWordDel batches move no counter, not even
                        // PublishCompleteCount.
                        case SEMObjectType.BeidouKeyword:
                            break;
                        case SEMObjectType.SiteAdd:
                            this.UploadInfo.FinishedSites += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.QtWordDel:
                            break;
                        case SEMObjectType.SiteDel:
                            this.UploadInfo.FinishedExcludeSites += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.Trade:
                            // Only trades kept by getAvailbleTradeForCount are counted, so both
                            // counters can rise by less than the batch size.
                            this.UploadInfo.FinishedTrades += BeidouUtility.getAvailbleTradeForCount(e.SEMObjects.Cast<BeidouTrade>().ToList()).Count;
                            this.UploadInfo.PublishCompleteCount += BeidouUtility.getAvailbleTradeForCount(e.SEMObjects.Cast<BeidouTrade>().ToList()).Count;
                            break;
                        case SEMObjectType.QTWord:
                            this.UploadInfo.FinishedQTs += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.Backup:
                            this.UploadInfo.FinishedExcludeWords += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        case SEMObjectType.ExcludeIp:
                            this.UploadInfo.FinishedExcludeIPs += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                        // Interest and ExcludeInterest share a branch. The batch is split by
                        // detail type for the two finished counters, and PublishCompleteCount uses
                        // the filtered count of the whole batch.
                        case SEMObjectType.Interest:
                        case SEMObjectType.ExcludeInterest:
                            this.UploadInfo.FinishedInterests += BeidouUtility.getAvailbleInterest(e.SEMObjects.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouInterest).ToList()).Count;
                            this.UploadInfo.FinishedExcludeInterests += BeidouUtility.getAvailbleInterest(e.SEMObjects.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest).ToList()).Count;
                            this.UploadInfo.PublishCompleteCount += BeidouUtility.getAvailbleInterest(e.SEMObjects.ToList()).Count;
                            break;
                        case SEMObjectType.ExcludePeople:
                            this.UploadInfo.FinishedExcludePeople += count;
                            this.UploadInfo.PublishCompleteCount += count;
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// Error events take one of three paths: a service exception with per-object messages,
        /// other errors tied to objects, or an error with no objects, which is charged to the
        /// account.
        /// </summary>
        private void onlineManager_ErrorOccurred(object sender, SEMManagementErrorEventArgs e)
        {
            if (CurrentAccount == null)
            {
                return;
            }

            lock (SyncObj)
            {
                if (e.ErrorObjects != null)
                {
                    // A service exception carries its own message for each failed object, so each
                    // object gets its own text rather than one shared message.
                    SEMObjectOnlineServiceException error = e.Error as SEMObjectOnlineServiceException;
                    if (error != null)
                    {
                        ExceptionHandler.LogError(error);
                        foreach (var obj in error.FailedObjectMessages)
                        {
                            SEMObjectBase failedObject = obj.Key;
                            // Objects whose local status is Unknown get no message and no failure
                            // count, yet they still count toward PublishCompleteCount through
                            // ErrorObjects.Count().
                            if (failedObject.LocalStatus == SEMObjectStatus.Unknown)
                            {
                                continue;
                            }
                            var errorMsg = obj.Value;
                            // Each CRLF-separated line of the object's message becomes its own
                            // entry in AllErrorMessages.
                            string[] lines = errorMsg.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                            foreach (var line in lines)
                            {
                                string errormessage = line;
                                if (errormessage != null)
                                {
                                    // Drops everything up to and including the five characters of
                                    // "_code", then removes "_content". For example, "12_codeBad
                                    // name" becomes "Bad name".
                                    if (errormessage.Contains("_code"))
                                    {
                                        int i = errormessage.IndexOf("_code");
                                        errormessage = errormessage.Substring(i + 5);
                                    }
                                    if (errormessage.Contains("_content"))
                                    {
                                        errormessage = errormessage.Replace("_content", "");
                                    }
                                }
                                var errorCode = 0;
                                // The code is read from the whole raw message, not from the
                                // current line, and only the text before its first underscore
                                // counts. For example, "-1_codeX" gives -1, so every line of that
                                // object is dropped. A prefix that is not an integer leaves errorCode
                                // at 0, and the line is kept.
                                int.TryParse(obj.Value.Split('_')[0], out errorCode);
                                if (errorCode != -1)
                                {
                                    this.AddErrorMessage(SR.Upload_ErrorMessage(obj.Key.SEMObjectTypeName, obj.Key.Name, errormessage));
                                }
                            }
                            // The failure is counted once per object, however many message lines
                            // it had.
                            UpdateUploadFailInfo(obj.Key);
                        }
                        // Advances by the number of error objects reported, not by the number of
                        // entries in FailedObjectMessages.
                        this.UploadInfo.PublishCompleteCount += e.ErrorObjects.Count();
                    }
                    else
                    {
                        // For errors of any other type, one message is built per object by passing
                        // the exception text through BeidouUploadErrorEngine.
                        if (e.Error != null)
                        {
                            ExceptionHandler.LogError(e.Error);
                        }
                        foreach (SEMObjectBase errObj in e.ErrorObjects)
                        {
                            if (errObj.LocalStatus == SEMObjectStatus.Unknown)
                            {
                                continue;
                            }
                            if (e.Error != null)
                            {
                                this.AddErrorMessage(SR.Upload_ErrorMessage(errObj.SEMObjectTypeName, errObj.Name,
                                    GarveRel.Beidou.OnlineService.UploadError.BeidouUploadErrorEngine.Instance.GetErrorMessage(e.Error.Message)));
                            }
                            // The failure count is updated even when e.Error is null and no
                            // message was added.
                            UpdateUploadFailInfo(errObj);
                        }
                        this.UploadInfo.PublishCompleteCount += e.ErrorObjects.Count();
                    }
                }
                else
                {
                    // With no error objects, the failure is counted as one published unit and
                    // reported under the current account's type and name.
                    this.UploadInfo.PublishCompleteCount += 1;
                    if (e != null && e.Error != null)
                    {
                        this.AddErrorMessage(SR.Upload_ErrorMessage(this.CurrentAccount.SEMObjectTypeName, this.CurrentAccount.Name,
                            GarveRel.Beidou.OnlineService.UploadError.BeidouUploadErrorEngine.Instance.GetErrorMessage(e.Error.Message)));
                    }
                }
            }
        }

        /// <summary>
        /// Loads the account's data, then validates its direct children and, separately, all of its
        /// optimization objects, so status flags match what was just uploaded.
        /// </summary>
        private void ValidateObjects()
        {
            SEMAccountBase acc = CurrentAccount as SEMAccountBase;
            SEMObjectManagementManager.Manager.EnsureDataLoaded(acc);

            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(acc.Children, null, false);

            var allSites = SEMObjectManagementManager.Manager.GetChildObjects(acc, SEMObjectDetailType.OptimizationObject, null);
            SEMObjectManagementManager.Manager.ValidateInMemoryObjects(allSites, null, false);
        }

        /// <summary>
        /// Only WorkCompleted and Canceled are acted on. Every other status passes through the
        /// default case.
        /// </summary>
        private void onlineManager_StatusChanged(object sender, EventArgs e)
        {
            if (CurrentAccount == null)
            {
                return;
            }

            lock (SyncObj)
            {
                switch (this.onlineManager.Status)
                {
                    case OnlineManagerStatus.WorkCompleted:
                        DateTime end = DateTime.Now;
                        LogUtil.Info("[Upload Total Time][" + (end - start).TotalMilliseconds + "]");

                        // The account held by SEMObjectManagementManager is read before any
                        // cleanup so it can be compared with the account just uploaded.
                        SEMAccountBase shownAccount = SEMObjectManagementManager.Manager.CurrentAccount;
                        if (CurrentAccount != null)
                        {
                            // The uploaded account's cache is cleaned whether or not it is the one
                            // held by SEMObjectManagementManager.
                            SEMObjectManagementManager.Manager.CleanCache(CurrentAccount);
                        }

                        // The reload and revalidation run only when the uploaded account has the
                        // same ID as the one held by SEMObjectManagementManager.
                        if (shownAccount != null && CurrentAccount != null && CurrentAccount.ID == shownAccount.ID)
                        {
                            SEMObjectManagementManager.Manager.ReloadAccountDescendants();
                            ValidateObjects();
                        }
                        // Clearing the account makes any later events from this run be ignored
                        // until SetTaskPara runs again.
                        CurrentAccount = null;
                        UploadObjects.Clear();
                        // Sets completion to the total so progress reads full, whatever the
                        // tallies reached during the run.
                        this.UploadInfo.PublishCompleteCount = this.UploadInfo.TotalPublishCount;
                        break;
                    case OnlineManagerStatus.Canceled:
                        // On cancel the statuses of the account's descendants are refreshed.
                        // Unlike completion, there is no cache cleaning or reload, and
                        // PublishCompleteCount is left where it stood.
                        SEMObjectManagementManager.Manager.UpdateAccountDescendentsStatus(CurrentAccount as SEMAccountBase);
                        CurrentAccount = null;
                        UploadObjects.Clear();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Adds one to the failed counter for the object's type. A failed campaign or ad group
        /// whose LocalStatus is New also counts, per detail type, every object in UploadObjects
        /// whose campaign or ad group ancestor is that object. For example, a new campaign with 2
        /// ad groups and 5 word ads below it adds 1, 2 and 5.
        /// </summary>
        private void UpdateUploadFailInfo(SEMObjectBase semObject)
        {
            switch (semObject.ObjectType)
            {
                case SEMObjectType.Campaign:
                    this.UploadInfo.FailedCampaigns += 1;
                    if (semObject.LocalStatus == SEMObjectStatus.New)
                    {
                        // The ancestor test uses ==, so it matches the same object instance.
                        this.UploadInfo.FailedAdGroups += this.UploadObjects.Count(obj => obj is SEMAdGroupBase
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedImageAds += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouImageAd
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedWordAds += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouWordAd
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedSites += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouSiteAdd
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedTrades += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouTrade
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedExcludeSites += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeSite
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedQTs += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouQTWord
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedExcludeWords += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeWord
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedInterests += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouInterest
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedExcludeInterests += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedExcludeIPs += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeIp
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                        this.UploadInfo.FailedExcludePeople += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludePeople
                            && obj.GetParentByParentType<SEMCampaignBase>() == semObject);
                    }

                    break;
                case SEMObjectType.AdGroup:
                    this.UploadInfo.FailedAdGroups += 1;
                    if (semObject.LocalStatus == SEMObjectStatus.New)
                    {
                        this.UploadInfo.FailedImageAds += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouImageAd
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedWordAds += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouWordAd
                          && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedSites += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouSiteAdd
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedTrades += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouTrade
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedExcludeSites += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeSite
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedQTs += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouQTWord
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedExcludeWords += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeWord
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedInterests += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouInterest
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedExcludeInterests += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedExcludeIPs += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludeIp
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                        this.UploadInfo.FailedExcludePeople += this.UploadObjects.Count(obj => obj.ObjectDetailType == SEMObjectDetailType.BeidouExcludePeople
                            && obj.GetParentByParentType<SEMAdGroupBase>() == semObject);
                    }

                    break;
                case SEMObjectType.ImageAd:
                    this.UploadInfo.FailedImageAds += 1;
                    break;
                case SEMObjectType.WordAd:
                    this.UploadInfo.FailedWordAds += 1;
                    break;
                case SEMObjectType.QTWord:
                    this.UploadInfo.FailedQTs += 1;
                    break;
                case SEMObjectType.SiteAdd:
                    this.UploadInfo.FailedSites += 1;
                    break;
                case SEMObjectType.Trade:
                    this.UploadInfo.FailedTrades += 1;
                    break;
                case SEMObjectType.SiteDel:
                    this.UploadInfo.FailedExcludeSites += 1;
                    break;
                case SEMObjectType.Backup:
                    this.UploadInfo.FailedExcludeWords += 1;
                    break;
                // Only an interest with no child interests is counted as failed, and a parent
                // interest adds nothing. The same rule applies to exclude interests below.
                case SEMObjectType.Interest:
                    BeidouInterest interest = semObject as BeidouInterest;
                    if (interest.Interest != null && interest.Interest.Children != null && interest.Interest.Children.Count > 0) { }
                    else
                        this.UploadInfo.FailedInterests += 1;
                    break;
                case SEMObjectType.ExcludeInterest:
                    BeidouExcludeInterest excludeInterest = semObject as BeidouExcludeInterest;
                    if (excludeInterest.Interest != null && excludeInterest.Interest.Children != null && excludeInterest.Interest.Children.Count > 0) { }
                    else
                        this.UploadInfo.FailedExcludeInterests += 1;
                    break;
                case SEMObjectType.ExcludeIp:
                    this.UploadInfo.FailedExcludeIPs += 1;
                    break;
                case SEMObjectType.ExcludePeople:
                    this.UploadInfo.FailedExcludePeople += 1;
                    break;
            }
        }

        private void UpdateUploadFailCountForSet(List<SEMObjectBase> semObjects)
        {

        }

        /// <summary>
        /// Every message is appended to UploadInfo.AllErrorMessages, which UploadInfo.Reset in
        /// Upload presumably clears between runs.
        /// </summary>
        private void AddErrorMessage(string message)
        {
            this.UploadInfo.AllErrorMessages.Add(message);
        }
    }
}
