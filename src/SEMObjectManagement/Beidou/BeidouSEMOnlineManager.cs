/*
 * Uploads an account's local changes to the online service on ThreadPool workers, and runs
 * downloads through BeidouDownloadTaskManager on one pool item. UploadChanges queues an account
 * task; WorkerProc runs each task's handler by detail type, and OnWorkTaskCompleted then queues
 * the next level: campaigns, ad groups, then creatives and ad group settings. Handlers delete,
 * change and add through the service; UploadWithRetry retries failed objects and HandleError
 * reports them. Workers share TaskQueue, the outstanding and thread counters, the ad group
 * progress and config-mask maps, failedParent and noAddIts, and the run ends when outstandingCount
 * returns to 0.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using GarveRel.Shared;
using GarveRel.Shared.CultureChanger;

using GarveRel.SEMObjects;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.Beidou.OnlineService.Service;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;

using GarveRel.OptionConfig;

#endregion
namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Adding an object type needs three matching pieces in this class: an entry in uploadHandlers,
    /// a branch in OnWorkTaskCompleted that queues the new children under their parent, and cases
    /// in the UploadNewObjects, UploadChangedObjects and UploadDeletedObjects switches, which send
    /// nothing for a type they do not list. A finishing task queues the next level from its own
    /// worker, so the order of levels comes from those branches and not from the order of the
    /// queue.
    /// </summary>
    public class BeidouSEMOnlineManager : SEMOnlineManagerBase
    {
        /// <summary>
        /// Maps an object detail type to its upload routine. Types with no entry, including
        /// Undefinded, give a null action from GetAction.
        /// </summary>
        private Dictionary<SEMObjectDetailType, Action<WorkTask>> uploadHandlers;

        /// <summary>
        /// Per ad group upload progress, keyed by ad group ID (re-keyed to the server ID after
        /// creation). It starts at 1, is decremented for each finished ad group task, and -1 marks
        /// a failure that further decrements never change.
        /// </summary>
        public Dictionary<long, int> uploadAdGroupCompletedRecord;
        /// <summary>
        /// Per ad group config failure bit mask (1 target, 2 range, 4 interest), filled after the
        /// ad group itself is uploaded and read when its children are queued.
        /// </summary>
        private Dictionary<long, int> dicAdGroupConfigError;

        // 更新失败的id记录
        public List<long> failedParent;

        public Action<List<SEMObjectBase>> BeidouUpdateFailedCountForSet;

        // 冗余对象的处理
        private List<long> noAddIts;
        /// <summary>
        /// Ensures the leftover combined child lists are queued only once per run. Without it,
        /// completing those tasks would queue the leftovers again.
        /// </summary>
        private bool hasProcessRemainingObjects;

        /// <summary>
        /// Private, so instances come only from Manager and UploadManager. BuilErrorHandlers
        /// assigns one static password handler on ErrorUtil, so each construction replaces the
        /// previous handler, and its fallback to CurrentAccount uses the instance built last. Both
        /// instances get the same service container and start with empty queues and zero counters.
        /// </summary>
        private BeidouSEMOnlineManager(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            uploadHandlers = new Dictionary<SEMObjectDetailType, Action<WorkTask>>();

            // The Reset override here does not clear these two maps.
            // BuildUploadAdGroupCompletedRecord clears and refills both, so an upload started
            // without it keeps the entries of the previous upload.
            uploadAdGroupCompletedRecord = new Dictionary<long, int>();
            dicAdGroupConfigError = new Dictionary<long, int>();
            this.outstandingCount = 0;
            this.threadCount = 0;
            failedParent = new List<long>();
            hasProcessRemainingObjects = false;

            // Holds local IDs of pending interest or exclusion adds that UploadNewObjects must
            // hold back. ProcessExceptionForIT fills it when a delete on the opposite list fails,
            // and Reset empties it for each run.
            noAddIts = new List<long>();

            // Handlers are built per instance, because each entry is a delegate bound to this
            // instance's methods and so to its own queue, counters and CurrentAccount.
            BuildUploadHandlers();
            BuilErrorHandlers();
        }

        /// <summary>
        /// When true, WorkerProc sends every task through UploadWithRetry, and the catch blocks of
        /// the upload steps rethrow SEMObjectOnlineServiceException instead of reporting it, so the
        /// retry code receives the failure map. When false, each step reports its own service
        /// errors through HandleError and nothing is tried twice.
        /// </summary>
        private bool UseRetry = true;
        /// <summary>
        /// Total attempts per task, the first one included. It also feeds the backoff in
        /// RetryFailedObjects, where the sleep exponent grows as retryTimes falls below it, so
        /// raising it adds rounds whose waits keep doubling.
        /// </summary>
        private int RetryTimes = 5;


        /// <summary>
        /// Tasks are enqueued and dequeued one for one with ThreadPool items. A worker takes
        /// whatever task is at the head, not necessarily the one it was queued with.
        /// </summary>
        private Queue<WorkTask> TaskQueue = new Queue<WorkTask>();
        /// <summary>
        /// Number of queued but not finished tasks. The run is complete when it falls to 0.
        /// </summary>
        private int outstandingCount;
        /// <summary>
        /// Approximate number of running worker items, used only for throttling. A task may
        /// decrement it early and set HasDecrementThreadCount.
        /// </summary>
        private int threadCount;

        #region Singleton
        /// <summary>
        /// Static, so both the download and the upload instance share it. Besides guarding
        /// singleton creation it serializes the end-of-run check in OnWorkTaskCompleted, the early
        /// thread-slot releases in UploadSetTargetInfo, the config-mask re-keying in
        /// UpdateUploadAdgroupIds and additions to noAddIts.
        /// </summary>
        private static object syncObject;
        /// <summary>
        /// Guards the calls that change the shared combine manager's batching state. Being a
        /// separate object, batching does not contend with the completion checks that lock
        /// syncObject.
        /// </summary>
        private static object combineSyncObject;
        private static int maxThreadCount = 5;

        /// <summary>
        /// Both limits come from the user config section. If reading it throws, maxThreadCount
        /// keeps the value the program's configuration file ships (5).
        /// </summary>
        static BeidouSEMOnlineManager()
        {
            // The static constructor runs once, before the type is first used, so the thread limit
            // is read a single time and both instances are built with the value read here; a
            // changed setting takes effect only in a new process.
            BeidouSEMOnlineManager.syncObject = new object();
            BeidouSEMOnlineManager.combineSyncObject = new object();
            try
            {
                GarveRel.Shared.ConfigManage.IFileConfig fc = GarveRel.Shared.ConfigManage.ConfigService.GetConfigService<GarveRel.Shared.ConfigManage.IFileConfig>();
                OnlineManagerSection om = fc.GetUserConfig<OnlineManagerSection>();
                BeidouSEMOnlineManager.maxThreadCount = om.ThreadCount;

            }
            catch { }
        }
        private static BeidouSEMOnlineManager instance = null;
        /// <summary>
        /// Download instance. UploadManager is a second, separate instance with its own queue and
        /// counters; both share the static syncObject.
        /// </summary>
        public static BeidouSEMOnlineManager Manager
        {
            get 
            { 
                // The unlocked null check skips the lock on every later access; the second check
                // inside the lock stops two threads that both saw null from each building an
                // instance.
                if (BeidouSEMOnlineManager.instance == null) 
                {
                    lock(syncObject)
                    {
                        // 此时syncObject已经被锁定了
                        if (BeidouSEMOnlineManager.instance == null)
                        {
                            BeidouSEMOnlineManager.instance = new BeidouSEMOnlineManager(SEMObjectServicesContainer.GeneralServiceContainer);
                            BeidouSEMOnlineManager.instance.MaximumWorkerThreads = maxThreadCount;
                            // MaximumErrors equals the thread limit. Once that many errors are
                            // recorded, OnWorkItemQueued and OnCombineChildWorkItemQueued stop
                            // queuing new tasks.
                            BeidouSEMOnlineManager.instance.MaximumErrors = maxThreadCount;
                        }
                    }
                }
                return BeidouSEMOnlineManager.instance; 
            }
        }

        private static BeidouSEMOnlineManager uploadInstance = null;
        public static BeidouSEMOnlineManager UploadManager
        {
            get
            {
                // Same double-checked creation as Manager under the same lock, but a separate
                // object with its own TaskQueue, counters, progress map and config masks.
                if (BeidouSEMOnlineManager.uploadInstance == null)
                {
                    lock (syncObject)
                    {
                        // 此时syncObject已经被锁定了
                        if (BeidouSEMOnlineManager.uploadInstance == null)
                        {
                            BeidouSEMOnlineManager.uploadInstance = new BeidouSEMOnlineManager(SEMObjectServicesContainer.GeneralServiceContainer);
                            BeidouSEMOnlineManager.uploadInstance.MaximumWorkerThreads = maxThreadCount;
                            BeidouSEMOnlineManager.uploadInstance.MaximumErrors = maxThreadCount;
                        }
                    }
                }
                return BeidouSEMOnlineManager.uploadInstance;
            }
        }
        #endregion

        /// <summary>
        /// Must run before an upload so progress and config masks start clean. It throws on a
        /// duplicate ad group ID in the list. Objects that are not BeidouAdGroup are skipped.
        /// </summary>
        public void BuildUploadAdGroupCompletedRecord(List<SEMObjectBase> workingAdgroupList)
        {
            // Both maps are cleared first, so an ad group from an earlier upload cannot keep a
            // stale -1 or an old config mask into this one.
            uploadAdGroupCompletedRecord.Clear();
            dicAdGroupConfigError.Clear();
            foreach (SEMObjectBase adg in workingAdgroupList)
            {
                BeidouAdGroup beiduAdg= adg as BeidouAdGroup;
                if (beiduAdg != null)
                {
                    // Example: group 42 starts at 1. If it is created, UpdateUploadAdgroupIds
                    // moves the entry to its server ID; when the ad group task finishes with the
                    // group in FinishedTask, OnWorkTaskCompleted lowers it to 0. If the create or
                    // its region target fails, it is set to -1 instead and stays there.
                    uploadAdGroupCompletedRecord.Add(beiduAdg.ID, 1);
                    // Mask 0 means no setting failed. UploadNewObjects or UploadChangedObjects
                    // overwrite it after the group itself is sent, which happens before
                    // OnWorkTaskCompleted of the same task reads it to queue the children.
                    dicAdGroupConfigError.Add(beiduAdg.ID, 0);
                }
            }
        }


#region BuildUploadHandlers
        /// <summary>
        /// Several detail types share a path: ad groups, creatives, interests, exclusions, sites,
        /// trades, excluded words, IPs and people all reach UploadMaterial; QT targets go through
        /// UploadConfig; region, visitor and null-list tasks go to UploadSetTargetInfo. A type with
        /// no entry gets a null action from GetAction, and calling it raises inside WorkerProc's
        /// try, where HandleError records it.
        /// </summary>
        private void BuildUploadHandlers()
        {
            uploadHandlers = new Dictionary<SEMObjectDetailType, Action<WorkTask>>();

            uploadHandlers.Add(SEMObjectDetailType.BeidouGroupPeople, this.UploadVT);
            uploadHandlers.Add(SEMObjectDetailType.BeidouRTRelation, this.UploadRT);
            // Null-list tasks get type Unknown in OnWorkItemQueued. They are queued only for an ad
            // group whose targeting changed to None, and UploadSetTargetInfo then sends the
            // setting with no targets.
            uploadHandlers.Add(SEMObjectDetailType.Unknown, this.UploadSetTargetInfo);
            uploadHandlers.Add(SEMObjectDetailType.BeidouCampaign, this.UploadCampaign);
            // The account task's effect lies in OnWorkTaskCompleted, which queues the account's
            // campaigns, or the campaigns selected in the UI, once this task finishes.
            uploadHandlers.Add(SEMObjectDetailType.BeidouAccount, this.UploadAccount);
            uploadHandlers.Add(SEMObjectDetailType.BeidouAdGroup, this.UploadAdgroup);
            uploadHandlers.Add(SEMObjectDetailType.BeidouWordAd, this.UploadCreative); // 创意作为组的子结构一起上传
            uploadHandlers.Add(SEMObjectDetailType.BeidouImageAd, this.UploadCreative);
            // QT targets go through UploadConfig, which either resends the group's whole target
            // setting or uploads the targets as ordinary materials, depending on the group's
            // ChangedTarget flag.
            uploadHandlers.Add(SEMObjectDetailType.BeidouQTWord, this.UploadQT);
            uploadHandlers.Add(SEMObjectDetailType.BeidouSiteAdd, this.UploadSites);
            uploadHandlers.Add(SEMObjectDetailType.BeidouTrade, this.UploadTrades);
            uploadHandlers.Add(SEMObjectDetailType.BeidouExcludeSite, this.UploadExcludeSites);
            uploadHandlers.Add(SEMObjectDetailType.BeidouInterest, this.UploadInterest);
            uploadHandlers.Add(SEMObjectDetailType.BeidouExcludeInterest, this.UploadExcludeInterest);

            uploadHandlers.Add(SEMObjectDetailType.BeidouExcludeWord, this.UploadExcludeQT);
            // Excluded IPs and excluded people map straight to UploadMaterial, with no per-type
            // wrapper in between.
            uploadHandlers.Add(SEMObjectDetailType.BeidouExcludeIp, this.UploadMaterial);
            uploadHandlers.Add(SEMObjectDetailType.BeidouExcludePeople, this.UploadMaterial);
        }
        #endregion

        #region Events
        /// <summary>
        /// Also clears the shared combine manager, failedParent and noAddIts. Otherwise these would
        /// carry over from the previous run.
        /// </summary>
        protected override void Reset()
        {
            base.Reset();
            // BeidouCombineChildMaterialManager.Manager is one shared object, so this reset
            // applies to what either instance has handed it, not only to this instance's lists.
            BeidouCombineChildMaterialManager.Manager.Reset();
            // Cleared so that the first time outstandingCount reaches 0 in the new run, the
            // combine manager is asked again for leftover lists.
            hasProcessRemainingObjects = false;
            failedParent.Clear();
            noAddIts.Clear();
        }

        #region ErrorHandlers

        private void BuilErrorHandlers()
        {
            // The service calls this on a password error. With no account given it falls back to
            // CurrentAccount. The account's ID is recorded and its stored password cleared, so the
            // user must enter it again.
            GarveRel.Beidou.OnlineService.Util.ErrorUtil.PasswordErrorHandler = (account) =>
                {
                    if (account == null)
                    {
                        if (CurrentAccount == null)
                            return;
                        SEMOnlineManager.InvalidatePassword.Add(CurrentAccount.ID);
                        CurrentAccount.ParentUser.Password = "";
                    }
                    else
                    {
                        SEMOnlineManager.InvalidatePassword.Add(account.ID);
                        account.ParentUser.Password = "";
                    }
                };
        }
        #endregion
        #endregion


        #region Method
        /// <summary>
        /// Ignored while any work is pending. Culture is copied to the calling thread first, so the
        /// queued download work starts with the app's culture.
        /// </summary>
        public void Download(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool downloadImage)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // A call while a run is pending returns without effect and without any notice, so a
            // caller that needs a fresh download must wait for or cancel the current run first.
            if (!IsWorkPending())
            {
                lock (this)
                {
                    // Reset runs under the instance lock before any state is set, so counters,
                    // failedParent and noAddIts from an earlier run are gone before the new one
                    // begins.
                    Reset();
                    CurrentAccount = account;
                    // The upload instance gets the same account, so uploads triggered during or
                    // after a download use it.
                    UploadManager.CurrentAccount = account;
                    // ErrorState decides the kind of result attached to failed objects:
                    // HandleDownloadAccountError and HandleError test the InvalidateDownload or
                    // InvalidateUpload bit, so with this value failures get DownloadError results.
                    ErrorState = SEMObjectStates.InvalidateDownload;
                    IsDownload = true;
                    // The download manager is a shared singleton; account, campaigns and the image
                    // flag are set on it here, under the lock and before the pool item is queued,
                    // so they are in place when DownloadAccountByFile calls its Download.
                    BeidouDownloadTaskManager.Instance.DownloadAccount = account;
                    BeidouDownloadTaskManager.Instance.Campaigns = campaigns;
                    BeidouDownloadTaskManager.Instance.NeedDownloadImage = downloadImage;

                    // The download runs as one pool item outside TaskQueue: outstandingCount and
                    // threadCount do not change, and the end of the run reaches this manager only
                    // through StatusChanged.
                    ThreadPool.QueueUserWorkItem(DownloadAccountByFile, this);                    
                }
            }
        }

        /// <summary>
        /// FailedException is treated as a user cancel and only logged. Any other error is recorded
        /// against the account and closes the run with WorkCompleted.
        /// </summary>
        private void DownloadAccountByFile(object dt)
        {
            // Every status the download manager raises is copied into this instance's Status. The
            // handler is replaced on each download, so only the instance that started the latest
            // download receives it.
            BeidouDownloadTaskManager.Instance.StatusChanged = (mStatus) =>
            {
                Status = mStatus;
            };

            try
            {
                // The connection is tested before any download work; if it throws, the general
                // catch below records the error against the account and ends the run as
                // WorkCompleted.
                BeidouOnlineService.OnlineService.TestConnection();
                BeidouDownloadTaskManager.Instance.Download();
            }
            catch (FailedException failedEx)
            {
                // Only logged: the status becomes Canceled and no error is attached to the account
                // or its objects.
                LogUtil.Info(failedEx.Message);
                if (BeidouDownloadTaskManager.Instance.StatusChanged != null)
                {
                    BeidouDownloadTaskManager.Instance.StatusChanged(OnlineManagerStatus.Canceled);
                }
            }
            catch (Exception ex)
            {
                HandleDownloadAccountError(CurrentAccount, ex);
                LogUtil.Error(ex.Message);

                // Ends the download manager's progress with its current TaskResult and the
                // all-failed message, so its end event still fires although Download threw.
                BeidouDownloadTaskManager.Instance.OnProcessEnded(new ProgressEndedArgs(BeidouDownloadTaskManager.Instance.TaskResult, SR.DownloadError_All));
                
                if (BeidouDownloadTaskManager.Instance.StatusChanged != null)
                {
                    BeidouDownloadTaskManager.Instance.StatusChanged(OnlineManagerStatus.WorkCompleted);
                }
            }
        }

        /// <summary>
        /// Failed objects get DownloadError or UploadError results depending on whether ErrorState
        /// holds InvalidateDownload.
        /// </summary>
        private void HandleDownloadAccountError(SEMObjectBase objectBeingProcessed, Exception error)
        {
            base.HandleError(objectBeingProcessed, error);
            SEMObjectOnlineServiceException exception = error as SEMObjectOnlineServiceException;
            if (exception != null && exception.FailedObjectMessages != null)
            {
                try
                {
                    // Locking the shared SEMObjectManagementManager instance serializes this batch
                    // write with every other worker that locks the same object before changing
                    // objects.
                    lock (SEMObjectManagementManager.Manager)
                    {
                        // Keys and Values of one Dictionary enumerate in matching order, so each
                        // failed object is paired with its own message. For example, {a: "m1", b:
                        // "m2"} gives a a result built from m1 and b one built from m2.
                        SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(exception.FailedObjectMessages.Keys,
                        (ErrorState & SEMObjectStates.InvalidateDownload) == SEMObjectStates.InvalidateDownload ?
                        exception.FailedObjectMessages.Values.Select<string, SEMObjectValidationResult>(item => new DownloadError(item)) :
                        exception.FailedObjectMessages.Values.Select<string, SEMObjectValidationResult>(item => new UploadError(item)), ErrorState, true);
                    }
                }
                catch (Exception ex)
                {
                    ExceptionHandler.LogError(ex);
                }
            }
        }

        /// <summary>
        /// Ignored while work is pending. campaignsSelected limits which campaigns are queued under
        /// the account; null means all of its children.
        /// </summary>
        public void UploadChanges(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, IEnumerable<SEMAdGroupBase> adgroups, IEnumerable<SEMCampaignBase> campaignsSelected)
        {
            if (!IsWorkPending())
            {
                lock (this)
                {
                    // Reset runs before the account and mode are set, so no counter, failure list
                    // or leftover flag from the previous run reaches this one.
                    Reset();
                    CurrentAccount = account;
                    IsDownload = false;
                    ErrorState = SEMObjectStates.InvalidateUpload;
                    // The selection is copied with ToList, so later changes to the caller's
                    // sequence do not change which campaigns this run uploads.
                    if (campaignsSelected!=null)
                        campaignSelectedFromUI = campaignsSelected.ToList();
                    else
                        campaignSelectedFromUI = null;
                    // Seeds the run with one task for the account. Later levels are queued from
                    // OnWorkTaskCompleted as each level finishes.
                    OnWorkItemQueued(account, WorkerProc, new List<SEMObjectBase>() { account });
                }
            }
        }
        #endregion

        #region Download

        private void UploadAccount(WorkTask workItem)
        {
        }
        #endregion

        #region OnWorkTask and OnWorkItem

        protected void ProcessCompletedObject(SEMObjectBase workItem, SEMObjectBase completedWorkItem)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // Reports a single finished object; unlike OnWorkTaskCompleted it touches no counter
            // and queues nothing.
            OnProgressChanged(new SEMManagementProgressEventArgs(completedWorkItem));
        }

        /// <summary>
        /// Called when a work item has completed execution and processes the object.
        /// </summary>
        /// <param name="workItem">SEMObjectBase that was queued.</param>
        protected void OnWorkTaskCompleted(WorkTask workItem)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // A task that already released its thread slot early must not release it twice.
            if (!workItem.HasDecrementThreadCount)
            {
                // threadCount counts pool items started by OnWorkItemQueued. A task that released
                // its slot in UploadSetTargetInfo already lowered it, and lowering it again would
                // let the throttle admit one worker more than the limit.
                Interlocked.Decrement(ref threadCount);
            }

            LogUtil.Debug("WorkerProc currentWorkerThreadCount: " + this.threadCount);
            // Campaign and account tasks fan out to their children after they finish. Deleted,
            // read-only and failed-new objects are skipped, because their children cannot be
            // uploaded under them.
            if (workItem.TaskType == SEMObjectDetailType.BeidouCampaign ||
                workItem.TaskType == SEMObjectDetailType.BeidouAccount)
            {
                // While a cancel is pending nothing further is queued, but the task still reaches
                // the counting at the end of this method, so outstandingCount falls to 0 and the
                // run can finish.
                if (workItem.Task.Count > 0 && !IsCancelPending())
                {
                    // For an account task the list holds the account; for a campaign task it holds
                    // the campaigns, and each campaign's ad groups become one task.
                    foreach (SEMObjectBase obj in workItem.Task)
                    {
                        if (obj.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            continue;
                        }
                        if ((obj.LocalState & SEMObjectStates.InvalidateUpload) == SEMObjectStates.InvalidateUpload &&
                            obj.LocalStatus == SEMObjectStatus.Adding)
                        {
                            continue;
                        }

                        if ((obj.LocalState & SEMObjectStates.ReadOnly) == SEMObjectStates.ReadOnly)
                        {
                            continue;
                        }

                        // 上传子对象列表可以选择是否有AdgroupFilter
                        IEnumerable<SEMObjectBase> children = null;
                        // For the account level, the UI selection replaces the account's children,
                        // so only selected campaigns are uploaded.
                        if (workItem.TaskType == SEMObjectDetailType.BeidouAccount && campaignSelectedFromUI != null)
                        {
                            children = campaignSelectedFromUI.Cast<SEMObjectBase>();
                        }
                        else//WorkTask中所有对象都应该有Children属性
                        {
                            children = obj.Children;
                        }

                        // Children are snapshotted with ToList, so the new task's list does not
                        // follow later changes to the parent's collection while the upload runs.
                        if (children != null && children.Count() > 0)
                        {
                            // Campaigns and ad groups bypass the combine manager and are queued
                            // per parent, so an ad group task holds the groups of one campaign
                            // only.
                            OnWorkItemQueued(obj, WorkerProc, children.ToList());
                        }
                    }
                }
            }
            else if (workItem.TaskType == SEMObjectDetailType.BeidouAdGroup)
            {
                // 创意需要依附于推广组下上传
                if (workItem.Task.Count > 0 && !IsCancelPending())
                {
                    foreach (SEMObjectBase obj in workItem.Task)
                    {
                        if (obj.LocalStatus == SEMObjectStatus.Deleted)
                        {
                            continue;
                        }
                        if ((obj.LocalState & SEMObjectStates.InvalidateUpload) == SEMObjectStates.InvalidateUpload &&
                            obj.LocalStatus == SEMObjectStatus.Adding)
                        {
                            continue;
                        }

                        if ((obj.LocalState & SEMObjectStates.ReadOnly) == SEMObjectStates.ReadOnly)
                        {
                            continue;
                        }

                        // Only BeidouAdGroup objects carry the child collections read below;
                        // anything else is logged and skipped without stopping the other groups.
                        BeidouAdGroup adg = obj as BeidouAdGroup;
                        if (adg == null)
                        {
                            LogUtil.Error("上传推广组出现错误！未知的类型！");
                            continue;
                        }

                        // Text creatives are queued only for groups whose display type has the
                        // Text bit; image creatives just below are queued for every group.
                        if ((adg.DisplayType & AdgroupDisplayTypes.Text) ==AdgroupDisplayTypes.Text)
                        {
                            // Only Adding, Modified and Deleted creatives are queued; the upload
                            // steps filter by these same statuses, so unchanged creatives would
                            // produce no call anyway.
                            var childrenCreatives = from ch in obj.Children
                                           where ch.LocalStatus == SEMObjectStatus.Adding
                                           || ch.LocalStatus == SEMObjectStatus.Modified
                                           || ch.LocalStatus == SEMObjectStatus.Deleted
                                           select ch;
                            if (childrenCreatives != null && childrenCreatives.Count() > 0)
                            {
                                OnCombineChildWorkItemQueued(obj, WorkerProc, childrenCreatives.ToList());
                            }
                        }

                        var imageCreatives = from ch in adg.ImageCreatives
                                             where ch.LocalStatus == SEMObjectStatus.Adding
                                             || ch.LocalStatus == SEMObjectStatus.Modified
                                             || ch.LocalStatus == SEMObjectStatus.Deleted
                                             select ch;
                        if (imageCreatives != null && imageCreatives.Count()>0)
                        {
                            OnCombineChildWorkItemQueued(obj, WorkerProc, imageCreatives.Cast<SEMObjectBase>().ToList());
                        }

                        // Mask from the ad group upload: bit 2 means the range failed, so its
                        // sites and trades are reported as failed rather than uploaded. Bit 4 does
                        // the same for interests. A group missing from the map reads as 0.
                        int dicConfigError=0;
                        // Upload workers write this map after an ad group is created or changed,
                        // while other workers read it here, so both sides lock on the dictionary
                        // itself.
                        lock (dicAdGroupConfigError)
                        {
                            dicAdGroupConfigError.TryGetValue(adg.ID,out dicConfigError);
                        }

                        //单独推广组推广范围
                        if (adg.ChangedTarget && adg.AdGroupTargetType == AdgroupTargetInfoType.None)
                        {
                            // Nothing else for the group's targeting is queued in this case; the
                            // task clears the setting on the server through UploadSetTargetInfo.
                            OnWorkItemQueued(obj, WorkerProc, null);
                        }
                        else if (adg.AdGroupTargetType == AdgroupTargetInfoType.Query)
                        {
                            // With changed crowd targeting all QT targets are sent, because the
                            // target setting is replaced as a whole. Otherwise only pending ones
                            // are sent.
                            if (adg.ChangedTarget)
                            {
                                // All QT targets, unchanged ones included, are taken.
                                // UploadSetTargetInfo empties this list, sends the setting with no
                                // QT targets, clears ChangedTarget and then queues only the
                                // pending QT targets, whose tasks go through UploadConfig on to
                                // UploadMaterial.
                                var qts = adg.AdGroupQTTarget.ToList();
                                if (qts != null && qts.Count() > 0)
                                {
                                    OnWorkItemQueued(obj,WorkerProc, qts.Cast<SEMObjectBase>().ToList());
                                }
                            }
                            else
                            { 
                                var allQts=from ch in adg.AdGroupQTTarget
                                   where ch.LocalStatus == SEMObjectStatus.Adding
                                   || ch.LocalStatus == SEMObjectStatus.Modified
                                   || ch.LocalStatus == SEMObjectStatus.Deleted
                                   select ch;
                                if (allQts != null && allQts.Count() > 0)
                                {
                                    // Without a target change the pending QT targets go through
                                    // UploadConfig straight to UploadMaterial, which deletes,
                                    // changes and adds them in that order.
                                    OnWorkItemQueued(obj, WorkerProc, allQts.Cast<SEMObjectBase>().ToList());
                                }
                            }
                        }
                        else
                        {
                            // Region targets go only when region or targeting changed and the
                            // group has at least one.
                            if (adg.AdGroupTargetType == AdgroupTargetInfoType.Retargeting &&
                                (adg.RTChanged||adg.ChangedTarget)&&
                                (adg.AdGroupRT != null && adg.AdGroupRT.Count()>0)
                                )
                            {
                                // The whole AdGroupRT list is queued, unchanged entries included,
                                // because UploadRT hands it to UploadSetTargetInfo, which replaces
                                // the setting in one call.
                                OnWorkItemQueued(obj, WorkerProc, adg.AdGroupRT.Cast<SEMObjectBase>().ToList());
                            }

                            //访客定向
                            if (adg.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
                            {
                                // People exclusions are queued here only if no visitor target was
                                // sent. Otherwise UploadSetTargetInfo queues them after the
                                // visitor target is set.
                                if(adg.AdGroupPeople != null && adg.AdGroupPeople.Count()>0
                                    && (adg.VTChanged || adg.ChangedTarget))
                                {
                                   // The task's type comes from the visitor objects, so it runs
                                   // UploadVT, which sends them through UploadSetTargetInfo and
                                   // then, in that method's finally block, queues the pending
                                   // people exclusions.
                                   OnWorkItemQueued(adg, WorkerProc, adg.AdGroupPeople.Cast<SEMObjectBase>().ToList());
                                }
                                else
                                {
                                    // Reached when the visitor targeting is unchanged or empty;
                                    // then only the pending people exclusions are queued, from
                                    // here and not from the later block.
                                    var allPeople = from ch in adg.AdgroupExcludePeople
                                                    where ch.LocalStatus == SEMObjectStatus.Adding
                                                    || ch.LocalStatus == SEMObjectStatus.Modified
                                                    || ch.LocalStatus == SEMObjectStatus.Deleted
                                                    select ch;
                                    if (allPeople != null && allPeople.Count() > 0)
                                    {
                                        OnCombineChildWorkItemQueued(obj, WorkerProc, allPeople.Cast<SEMObjectBase>().ToList());
                                    }
                                }
                            }
                        }




                        // Sites and trades are queued only for a custom target range; with any
                        // other range type neither list is looked at here.
                        if (adg.TargetRangeType == AdgroupTargetRangeType.Custom)
                        {
                            //站点列表
                            if ((dicConfigError & 2) == 2)
                            {
                                if (adg.CampDevice != DeviceType.OnlyM)
                                {
                                    // Reported as failed without being sent.
                                    // ProcessFailForGroupConfig raises the error event itself and
                                    // does not call HandleError, so the progress map, failedParent
                                    // and the parent handling in HandleError are not touched.
                                    ProcessFailForGroupConfig(adg, adg.AdgroupSite.Where(x => !(x.LocalStatus == SEMObjectStatus.UnChanged)).Cast<SEMObjectBase>().ToList());
                                }
                            }
                            else
                            {
                                // Site lists are skipped for groups whose campaign device is
                                // OnlyM, in both the failure branch and the upload branch.
                                if (adg.CampDevice != DeviceType.OnlyM)
                                {
                                    var allSites = from ch in adg.AdgroupSite
                                                   where !(ch.LocalStatus == SEMObjectStatus.UnChanged)
                                                   select ch;
                                    if (allSites != null && allSites.Count() > 0)
                                    {
                                        OnCombineChildWorkItemQueued(obj, WorkerProc, allSites.Cast<SEMObjectBase>().ToList());
                                    }
                                }
                            }
                            
                            //行业列表
                            if (adg.DisplayType != AdgroupDisplayTypes.Fix)
                            {
                                if ((dicConfigError & 2) == 2)
                                {
                                    // Trades are passed through
                                    // BeidouUtility.getAvailbleTradeForCount before being
                                    // reported, so the reported set is what that utility returns
                                    // from the changed trades.
                                    ProcessFailForGroupConfig(adg, BeidouUtility.getAvailbleTradeForCount(adg.AdgroupTrade.Where(x => !(x.LocalStatus == SEMObjectStatus.UnChanged))
                                                                                .Cast<BeidouTrade>().ToList()).Cast<SEMObjectBase>().ToList());
                                }
                                else
                                {
                                    // Trades are handled only when the display type is not Fix;
                                    // with Fix they are neither sent nor reported.
                                    var allTrades = from ch in adg.AdgroupTrade
                                                    where !(ch.LocalStatus == SEMObjectStatus.UnChanged)
                                                    select ch;
                                    if (allTrades != null && allTrades.Count() > 0)
                                    {
                                        OnCombineChildWorkItemQueued(obj, WorkerProc, allTrades.Cast<SEMObjectBase>().ToList());
                                    }
                                }
                            }
                        }

                        if (adg.AdGroupInterestType == AdgroupInterestInfoType.Custom)
                        {
                            // Exclusions are always uploaded with interests. On an interest
                            // failure (bit 4) only the changed interests are reported failed, and
                            // the exclusions still go out.
                            var interestlist = adg.AdgroupExcludeInterest.Where(x => x.LocalStatus == SEMObjectStatus.Adding
                                                   || x.LocalStatus == SEMObjectStatus.Modified
                                                   || x.LocalStatus == SEMObjectStatus.Deleted).Cast<SEMObjectBase>().ToList();
                            // With the interest bit set, changed interests are reported failed and
                            // stay out of the list; with it clear they are appended after the
                            // exclusions.
                            if ((dicConfigError & 4) == 4)
                            {
                                ProcessFailForGroupConfig(adg,
                                    adg.AdgroupInterest.Where(x => (!(x.LocalStatus == SEMObjectStatus.UnChanged))).Cast<SEMObjectBase>().ToList());
                            }
                            else
                            {
                                // Exclusions come first, so when any exclusion is pending the
                                // combined task takes BeidouExcludeInterest as its type. Both
                                // types route to UploadMaterial and share cases in the upload
                                // switches, and UploadNewObjects splits the local update by type,
                                // so a mixed list is handled by the same code.
                                interestlist.AddRange(
                                    adg.AdgroupInterest.Where(x => !(x.LocalStatus == SEMObjectStatus.UnChanged)).Cast<SEMObjectBase>().ToList());
                            }

                            if (interestlist != null && interestlist.Count() > 0)
                            {
                                OnCombineChildWorkItemQueued(adg, WorkerProc, interestlist);
                            }
                        }
                        else
                        {
                            // Without custom interests only pending exclusions are sent; the
                            // interests themselves are not queued.
                            var allExinterest = from ch in adg.AdgroupExcludeInterest
                                                where ch.LocalStatus == SEMObjectStatus.Adding
                                                || ch.LocalStatus == SEMObjectStatus.Modified
                                                || ch.LocalStatus == SEMObjectStatus.Deleted
                                                select ch;
                            if (allExinterest != null && allExinterest.Count() > 0)
                            {
                                OnCombineChildWorkItemQueued(adg, WorkerProc, allExinterest.Cast<SEMObjectBase>().ToList());
                            }
                        }

                        #region 不需要特殊处理，基类已经处理
                        //exclude sites
                        var allExSites = from ch in adg.AdgroupExcludeSite
                                         where ch.LocalStatus == SEMObjectStatus.Adding
                                         || ch.LocalStatus == SEMObjectStatus.Modified
                                         || ch.LocalStatus == SEMObjectStatus.Deleted
                                         select ch;
                        // Each exclusion kind becomes its own combined task, because the task type
                        // is read from the first item and each kind has its own service call.
                        if (allExSites != null && allExSites.Count() > 0)
                        {
                            OnCombineChildWorkItemQueued(obj, WorkerProc, allExSites.Cast<SEMObjectBase>().ToList());
                        }

                        //exword
                        var allEx = from ch in adg.AdGroupExWordTarget
                                    where ch.LocalStatus == SEMObjectStatus.Adding
                                    || ch.LocalStatus == SEMObjectStatus.Modified
                                    || ch.LocalStatus == SEMObjectStatus.Deleted
                                    select ch;
                        if (allEx != null && allEx.Count() > 0)
                        {
                            OnCombineChildWorkItemQueued(obj, WorkerProc, allEx.Cast<SEMObjectBase>().ToList());
                        }

                        // Excluded IPs use the same status filter as the other exclusion kinds and
                        // reach UploadMaterial through their own handler entry.
                        var allip = from ch in adg.AdGroupExcludeIp
                                    where ch.LocalStatus == SEMObjectStatus.Adding
                                    || ch.LocalStatus == SEMObjectStatus.Modified
                                    || ch.LocalStatus == SEMObjectStatus.Deleted
                                    select ch;
                        if (allip != null && allip.Count() > 0)
                        {
                            OnCombineChildWorkItemQueued(obj, WorkerProc, allip.Cast<SEMObjectBase>().ToList());
                        }
                        // For visitor targeted groups, people exclusions are handled in the branch
                        // above, so they are skipped here to avoid sending them twice.
                        if (adg.AdGroupTargetType != AdgroupTargetInfoType.Visiting)
                        {
                            var allpeople = from ch in adg.AdgroupExcludePeople
                                            where ch.LocalStatus == SEMObjectStatus.Adding
                                            || ch.LocalStatus == SEMObjectStatus.Modified
                                            || ch.LocalStatus == SEMObjectStatus.Deleted
                                            select ch;
                            if (allpeople != null && allpeople.Count() > 0)
                            {
                                OnCombineChildWorkItemQueued(obj, WorkerProc, allpeople.Cast<SEMObjectBase>().ToList());
                            }
                        }
                        #endregion
                    }
                }
            }

            // Each finished ad group lowers its progress count, unless it is already marked -1 as
            // failed.
            if (workItem.TaskType == SEMObjectDetailType.BeidouAdGroup)
            {
                // FinishedTask lists what the handler completed; UploadNewObjects removes groups
                // whose region target failed, and QT targets are never added to it.
                foreach (SEMObjectBase item in workItem.FinishedTask)
                {
                    int adgCount = 0;
                    // Example: a new group's entry was moved to its server ID when it was created,
                    // and item.ID holds that ID after UpdateObjectIds, so the lookup finds it and
                    // 1 becomes 0. Entries at -1 are left alone, and IDs not in the map are
                    // ignored.
                    if (uploadAdGroupCompletedRecord.TryGetValue(item.ID, out adgCount)
                        && adgCount != -1)

                        uploadAdGroupCompletedRecord[item.ID] = uploadAdGroupCompletedRecord[item.ID] - 1;
                }
            }
            // Raised even when FinishedTask is empty, as for a cancelled task or one whose objects
            // all failed.
            OnProgressChanged(new SEMManagementProgressEventArgs(workItem.FinishedTask));

            // The decrement comes last, after all child tasks are queued and counted. This keeps
            // the count from touching 0 while more work is on the way.
            Interlocked.Decrement(ref this.outstandingCount);
            LogUtil.Debug("WorkerProc TaskCount: " + outstandingCount);

            // Ensure the manager has finished
            if (this.outstandingCount == 0)
            {
                // Several workers can see 0 at once; the lock and recheck let one decide, and a
                // worker that has just queued leftovers raises the count, so the others find it
                // above 0.
                lock (syncObject)
                {
                    // If zero, set STATUS_IDLE.
                    if (this.outstandingCount == 0)
                    {
                        if (!hasProcessRemainingObjects)
                        {
                            // Lists still held by the shared combine manager are fetched once the
                            // counter reaches 0, so they are uploaded before the run is declared
                            // complete.
                            List <List<SEMObjectBase>> combineChildList = BeidouCombineChildMaterialManager.Manager.GetAllRemainList();
                            if (combineChildList.Count > 0)
                            {
                                foreach (List<SEMObjectBase> cl in combineChildList)
                                {
                                    // Leftovers are queued under the finishing task's parent,
                                    // whatever object the leftover items belong to.
                                    OnCombineChildWorkItemQueued(workItem.Parent, WorkerProc, cl);
                                }
                                // The flag is set after queuing: when these leftover tasks finish
                                // and the count returns to 0, the else branch marks the run
                                // complete without asking the combine manager again.
                                hasProcessRemainingObjects = true;
                            }
                            else
                            {
                                // No leftovers remain, so this is the last task of the run.
                                this.Status = OnlineManagerStatus.WorkCompleted;
                            }
                        }
                        else
                        { 
                            this.Status = OnlineManagerStatus.WorkCompleted;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Called when a asynchronous worker task is queued.
        /// </summary>
        protected bool OnWorkTaskQueued(WorkTask workItem, WaitCallback worker)
        {
            return false;
        }

        /// <summary>
        /// Called when a work item is queued for asynchronous execution.
        /// </summary>
        /// <param name="workItem">SEMObjectBase to be executed.</param>
        protected bool OnWorkItemQueued(SEMObjectBase workItem, WaitCallback worker, List<SEMObjectBase> workItemsList)
        {

            // A null parent is logged and reported as queued (true), so callers go on.
            if (workItem == null)
            {
                // Returning true keeps callers from treating this case as a refused enqueue.
                LogUtil.Warn("逻辑上不该发生：WorkItem is null!");
                return true;// true
            }

            // Example with a limit of 5: with 4 errors recorded one more task can be queued; once
            // a fifth HandleError call has run, this returns false, children of finishing tasks
            // are dropped, and the run winds down as the tasks in flight finish.
            if (this.erroredItems.Count < this.MaximumErrors)
            {
                WorkTask newTask = null;
                if (workItemsList == null)
                {
                    // A null list gives a task of type Undefinded.
                    newTask = new WorkTask() { Parent = workItem, Task = workItemsList, TaskType = SEMObjectDetailType.Unknown };
                }
                else
                {
                    // The task type comes from the first item. Lists must hold a single detail
                    // type.
                    newTask = new WorkTask() { Parent = workItem, Task = workItemsList, TaskType = workItemsList.First().ObjectDetailType };
                }
                lock (TaskQueue)
                {
                    TaskQueue.Enqueue(newTask);
                    // Incremented inside the queue lock, together with the enqueue.
                    // outstandingCount therefore never falls below the queued count.
                    Interlocked.Increment(ref outstandingCount);
                }
                // Blocks the calling thread, often a worker, until the running count is at most
                // the limit. threadCount is read without a lock, so the limit can be exceeded
                // briefly.
                while (threadCount > MaximumWorkerThreads)
                {
                    Thread.Sleep(50);
                }
                // One pool item is queued per task; the task is passed as state, but WorkerProc
                // takes the queue head, so tasks start in queue order even when pool items start
                // out of order.
                ThreadPool.QueueUserWorkItem(worker, newTask);

                // Raised only after the pool item is queued, so a quick worker can lower it first
                // and the value can dip below the real number of running items.
                Interlocked.Increment(ref threadCount);
                LogUtil.Debug("OnWorkItemQueued currentWorkerThreadCount: " + this.threadCount);
                return true; // you queued it!
            }
            return false;
        }

        /// <summary>
        /// Empty or null input counts as handled (true). Under light load the list goes as one
        /// task. Otherwise the combine manager batches it with lists from other groups, and single
        /// items go alone.
        /// </summary>
        protected bool OnCombineChildWorkItemQueued(SEMObjectBase workItem, WaitCallback worker, List<SEMObjectBase> workItemsList)
        {
            if (workItem == null || workItemsList == null || workItemsList.Count==0)
            {
                LogUtil.Warn("逻辑上不该发生：WorkItem or WorkItemsList is null!");
                return true;// true
            }

            if (this.erroredItems.Count < this.MaximumErrors)
            {
                // Read before batching and passed to GetUploadList for every non-single group
                // below.
                SEMObjectDetailType detailType = workItemsList.First().ObjectDetailType;

                //定向处理（推广范围、访客、兴趣）
                int txCount = 1;
                //当线程数小于等于最大线程数的75%，才开始多线程上传
                if (threadCount + txCount < MaximumWorkerThreads * 0.75)
                {
                    // Example with MaximumWorkerThreads 5: the bound is 3.75, so with 0, 1 or 2
                    // running items (plus txCount 1, at most 3) the list goes out as one task;
                    // from 3 running items on it is handed to the combine manager.
                    if (workItemsList != null && workItemsList.Count > 0)
                        OnWorkItemQueued(workItem, worker, workItemsList);
                    
                }
                else
                {
                    //第1步：计算出需要上传的组合并添加到上传队列
                    Dictionary<UploadType, List<SEMObjectBase>> data;
                    // The combine manager is shared by both instances, so its state is changed
                    // under the static combineSyncObject.
                    lock (combineSyncObject)
                    {
                        // The combine manager splits the list by UploadType: the Single entry is
                        // queued as one task, and every other entry is cut by GetUploadList into
                        // lists that are each queued as their own task.
                        data = BeidouCombineChildMaterialManager.Manager.OnWorkItemQueued(workItemsList, workItemsList.First().ObjectDetailType);
                    }
                    // Each list queued in this loop becomes a separate WorkTask and adds one to
                    // outstandingCount.
                    foreach(UploadType type in data.Keys)
                    {
                        if(type == UploadType.Single)
                        {
                            if(data[type]!=null && data[type].Count>0)
                                OnWorkItemQueued(workItem, worker, data[type]);

                        }
                        else
                        {
                            List<List<SEMObjectBase>> workItemsComList = BeidouCombineChildMaterialManager.Manager.GetUploadList(data[type], detailType);
                            foreach (List<SEMObjectBase> wItemList in workItemsComList)
                            {
                                if (wItemList != null && wItemList.Count > 0)
                                    OnWorkItemQueued(workItem, worker, wItemList);
                            }
                        }
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Called when a work item starts execution.
        /// </summary>
        /// <param name="workItem">SEMObjectBase that was queued.</param>
        protected void OnWorkItemStarted(WorkTask workItem)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            // A pending cancel is not overwritten, so a cancel requested while tasks wait in the
            // queue is still seen by the check in WorkerProc and by the upload steps.
            if (this.Status != OnlineManagerStatus.CancelPending)
            {
                this.Status = OnlineManagerStatus.Working;
            }
        }

        /// <summary>
        /// Used to dequeue the SEMObjectBase and process it as well as manage the worker event sink.
        /// </summary>
        protected void WorkerProc(object state)
        {
            // Culture is set again because pool threads do not inherit it.
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            WorkTask workItem = null;
            lock (TaskQueue)
            {
                // Takes the head of the queue; see TaskQueue.
                workItem = TaskQueue.Dequeue();
            }
            try
            {
                // A cancelled task skips its upload but still goes through the finally block, so
                // it is counted down like any other.
                if (!IsCancelPending())
                {
                    this.OnWorkItemStarted(workItem);
                    // Change notifications are off for the whole upload of the task.
                    using (new ChangeNotificationDisabler(ChangeService))
                    {
                        if (UseRetry)
                        {
                            // Service failures are retried and reported inside UploadWithRetry;
                            // anything else, including a null handler, reaches the catch below and
                            // is charged to the task's parent.
                            UploadWithRetry(workItem, GetAction(workItem.TaskType), RetryTimes);
                        }
                        else
                        {
                            GetAction(workItem.TaskType)(workItem);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // Handle the error.
                HandleError(workItem.Parent, exc);
            }
            finally
            {
                // To ensure that the object is always updated.
                OnWorkTaskCompleted(workItem);
            }
        }

        /// <summary>
        /// Records the object in erroredItems, which can stop further queuing (see MaximumErrors).
        /// A password message in the error text invalidates the current account's password.
        /// </summary>
        protected override void HandleError(SEMObjectBase objectBeingProcessed, Exception error)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            ExceptionHandler.LogError(error);
            // The password check reads only the message text. The ID added is CurrentAccount's,
            // whichever object failed.
            if (error.Message.Contains("用户名或者密码有误") || error.Message.Contains("wrong password"))
            {
                lock (SEMOnlineManager.InvalidatePassword)
                {
                    SEMOnlineManager.InvalidatePassword.Add(CurrentAccount.ID);
                }
            }
            // erroredItems is shared by all workers of this instance; its count is what the
            // queuing methods compare with MaximumErrors.
            lock (erroredItems)
            {
                erroredItems.Add(objectBeingProcessed); // track.
            }

            SEMManagementErrorEventArgs errArgs = null;
            // Two error shapes are handled: UploadErrorException names the objects it covers,
            // while SEMObjectOnlineServiceException carries a map from each failed object to its
            // message.
            UploadErrorException uploadException = error as UploadErrorException;
            if (uploadException == null)
            {
                SEMObjectOnlineServiceException serivceException = error as SEMObjectOnlineServiceException;
                if (serivceException != null && serivceException.FailedObjectMessages != null)
                {
                    // When the service exception has a map, its keys become the event's object
                    // list; otherwise the error is reported against the processed object alone.
                    errArgs = new SEMManagementErrorEventArgs(objectBeingProcessed, serivceException.FailedObjectMessages.Keys, null, serivceException);
                }
                else
                {
                    errArgs = new SEMManagementErrorEventArgs(objectBeingProcessed, null, error);
                }
                // A failed ad group is marked -1 so its progress is not counted as done.
                if (serivceException != null && serivceException.FailedObjectMessages!=null 
                    && serivceException.FailedObjectMessages.Keys.Count>0 
                    && serivceException.FailedObjectMessages.Keys.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                {
                    // Each failed ad group still in the progress map is set to -1, so
                    // OnWorkTaskCompleted no longer lowers it.
                    foreach (var obj in serivceException.FailedObjectMessages.Keys)
                    {
                        int adgCount=0;
                        if(uploadAdGroupCompletedRecord.TryGetValue(obj.ID,out adgCount))
                            uploadAdGroupCompletedRecord[obj.ID]=-1;
                    }
                }
            }
            else
            {
                // The wrapped objects are copied once, so the checks below do not enumerate the
                // exception's sequence again.
                var errObjs = new List<SEMObjectBase>(uploadException.ErrorObjects);
                if (errObjs.Count > 0 && errObjs.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
                {
                    // 整树上传失败
                    foreach (var obj in errObjs)
                    {
                        int adgCount = 0;
                        if (uploadAdGroupCompletedRecord.TryGetValue(obj.ID, out adgCount))
                            uploadAdGroupCompletedRecord[obj.ID] = -1;
                    }
                }
                // InnerException is reported instead of the wrapper, so listeners see the original
                // cause together with the wrapped objects.
                errArgs = new SEMManagementErrorEventArgs(objectBeingProcessed, errObjs, null, uploadException.InnerException);
            }

            SEMObjectOnlineServiceException defaultSOEx = error as SEMObjectOnlineServiceException;
            // Ad groups are marked unchanged as soon as they succeed. Any that failed later are
            // put back to Modified, so the next upload sends them again.
            if (defaultSOEx != null && defaultSOEx.FailedObjectMessages != null && defaultSOEx.FailedObjectMessages.Keys.Count > 0 &&
                defaultSOEx.FailedObjectMessages.Keys.First().ObjectDetailType == SEMObjectDetailType.BeidouAdGroup)
            {
                // 推广组在成功之后就直接识别为成功了，因此如果有失败的话需要回滚复原状态
                lock (SEMObjectManagementManager.Manager)
                {
                    // Only groups already marked UnChanged are reset; groups still Adding or
                    // Modified keep their status.
                    SEMObjectManagementManager.Manager.UpdateObjects(
                        defaultSOEx.FailedObjectMessages.Keys.Where(x=>x.LocalStatus==SEMObjectStatus.UnChanged),
                        "LocalStatus", SEMObjectStatus.Modified);
                }
            }

            //跳转到提示信息窗口
            OnErrorOccurred(errArgs);
            
            {
                GarveRel.SEMObjects.SEMObjectOnlineServiceException soex = error as GarveRel.SEMObjects.SEMObjectOnlineServiceException;
                if (soex != null && soex.FailedObjectMessages != null)
                {
                    // ProcessException runs before the batch write below, so whatever it leaves in
                    // FailedObjectMessages is what gets stored on the objects.
                    GarveRel.Beidou.BeidouUtility.ProcessException(soex);
                    try
                    {
                        lock (GarveRel.SEMObjectManagement.SEMObjectManagementManager.Manager)
                        {
                            // Failed keys get UploadError results when ErrorState holds
                            // InvalidateUpload and DownloadError results otherwise, paired through
                            // the matching order of Keys and Values.
                            GarveRel.SEMObjectManagement.SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(soex.FailedObjectMessages.Keys,
                                (ErrorState & SEMObjectStates.InvalidateUpload) == SEMObjectStates.InvalidateUpload ?
                                    soex.FailedObjectMessages.Values.Select<string, SEMObjectValidationResult>(item => new SEMObjects.UploadError(item)) : soex.FailedObjectMessages.Values.Select<string, SEMObjectValidationResult>(item => new SEMObjects.DownloadError(item)),
                                    ErrorState, true);

                            // A failed child trade also flags its parent trade: the parent is
                            // added to failedParent, gets the child's first validation error, and
                            // is set to Modified. Trades with no parent are added to failedParent
                            // themselves.
                            if (soex.FailedObjectMessages.Keys.Count > 0 && soex.FailedObjectMessages.Keys.First().ObjectDetailType == SEMObjectDetailType.BeidouTrade)
                            {
                                // parentTrades and parentTradeErrors are filled in step, so the
                                // n-th error belongs to the n-th parent trade when both are passed
                                // to BatchSetObjectsValidationErrors.
                                List<GarveRel.SEMObjects.SEMObjectBase> parentTrades = new List<GarveRel.SEMObjects.SEMObjectBase>();
                                List<SEMObjectValidationResult> parentTradeErrors = new List<SEMObjectValidationResult>();

                                foreach (var obj in soex.FailedObjectMessages.Keys)
                                {
                                    Func<BeidouTrade, bool> isParentTrade = null;
                                    BeidouTrade failedTrade = obj as BeidouTrade;
                                    if (failedTrade != null && failedTrade.Trade != null)
                                    {
                                        if (failedTrade.Trade.ParentID != null)
                                        {
                                            SEMObjectCollection<BeidouTrade> groupTrades = failedTrade.ParentAdGroup.AdgroupTrade;
                                            if (isParentTrade == null)
                                            {
                                                isParentTrade = x => x.TradeID == failedTrade.Trade.ParentID && failedTrade.Trade.ParentID != null;
                                            }
                                            // Example: a failed subtrade whose Trade.ParentID is 7
                                            // looks up the group trade with TradeID 7. That
                                            // trade's ID goes into failedParent, so
                                            // UpdateLocalObjects keeps it dirty and
                                            // UploadChangedObjects leaves it out of the success
                                            // event.
                                            BeidouTrade parentTrade = groupTrades.Where(isParentTrade).FirstOrDefault();
                                            if (parentTrade != null)
                                            {
                                                failedParent.Add(parentTrade.ID);
                                            }
                                            // A parent is listed once and skipped when it already
                                            // carries an upload error, so two failed subtrades of
                                            // one parent give it only the first one's error.
                                            if (parentTrade != null && (parentTrade.LocalState & SEMObjectStates.InvalidateUpload) != SEMObjectStates.InvalidateUpload &&
                                                !parentTrades.Contains(parentTrade))
                                            {
                                                parentTrades.Add(parentTrade);
                                                // Read after the batch call above has run on the
                                                // failed keys, so the subtrade's first validation
                                                // error is taken from what that call stored.
                                                parentTradeErrors.Add(failedTrade.ValidationErrors.FirstOrDefault());
                                            }
                                        }
                                        else
                                        {
                                            // A failed top-level trade goes into failedParent
                                            // itself, so UpdateLocalObjects does not mark it
                                            // unchanged if it later appears in a success list.
                                            failedParent.Add(failedTrade.ID);
                                        }
                                    }
                                }
                                // Both calls run inside the lock on
                                // SEMObjectManagementManager.Manager taken above, so they do not
                                // interleave with other workers that lock it.
                                SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(parentTrades, parentTradeErrors,
                                    ErrorState, true);
                                SEMObjectManagementManager.Manager.UpdateObjects(
                                    parentTrades.Where(x => x.LocalStatus == SEMObjectStatus.UnChanged),
                                    "LocalStatus", SEMObjectStatus.Modified);
                            }
                            else if (soex.FailedObjectMessages.Keys.Count > 0)
                            {
                                // Same parent flagging for interests and interest exclusions. Add
                                // and exclude parents keep separate error lists, because the two
                                // lists are paired with their own objects.
                                if (soex.FailedObjectMessages.Keys.First().ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest
                                    || soex.FailedObjectMessages.Keys.First().ObjectDetailType == SEMObjectDetailType.BeidouInterest)
                                {
                                    // parentInterests collects parents of both kinds, while errors
                                    // go into one list per kind; the type filters at the batch
                                    // calls below restore the pairing.
                                    List<GarveRel.SEMObjects.SEMObjectBase> parentInterests = new List<GarveRel.SEMObjects.SEMObjectBase>();
                                    List<SEMObjectValidationResult> parentInterestErrors = new List<SEMObjectValidationResult>();
                                    List<SEMObjectValidationResult> parentExcludeInterestErrors = new List<SEMObjectValidationResult>();

                                    foreach (var obj in soex.FailedObjectMessages.Keys)
                                    {
                                        // Interests and exclusions take the same steps with their
                                        // own collections: the parent is looked up by InterestID
                                        // in the group's AdgroupInterest or
                                        // AdgroupExcludeInterest.
                                        if (obj is BeidouInterest)
                                        {
                                            Func<BeidouInterest, bool> isParentInterest = null;
                                            BeidouInterest failedInterest = obj as BeidouInterest;
                                            if (failedInterest != null && failedInterest.Interest != null)
                                            {
                                                if (failedInterest.Interest.ParentID != null)
                                                {
                                                    SEMObjectCollection<BeidouInterest> groupInterests = failedInterest.ParentAdGroup.AdgroupInterest;
                                                    if (isParentInterest == null)
                                                    {
                                                        isParentInterest = x => x.InterestID == failedInterest.Interest.ParentID && failedInterest.Interest.ParentID != null;
                                                    }
                                                    BeidouInterest parentInterest = groupInterests.Where(isParentInterest).FirstOrDefault();
                                                    if (parentInterest != null)
                                                    {
                                                        failedParent.Add(parentInterest.ID);
                                                    }
                                                    if (parentInterest != null && (parentInterest.LocalState & SEMObjectStates.InvalidateUpload) != SEMObjectStates.InvalidateUpload &&
                                                        !parentInterests.Contains(parentInterest))
                                                    {
                                                        parentInterests.Add(parentInterest);
                                                        parentInterestErrors.Add(failedInterest.ValidationErrors.FirstOrDefault());
                                                    }
                                                }
                                                else
                                                {
                                                    failedParent.Add(failedInterest.ID);
                                                }
                                            }
                                        }
                                        else if (obj is BeidouExcludeInterest)
                                        {
                                            Func<BeidouExcludeInterest, bool> isParentExcludeInterest = null;
                                            BeidouExcludeInterest failedExcludeInterest = obj as BeidouExcludeInterest;
                                            if (failedExcludeInterest != null && failedExcludeInterest.Interest != null)
                                            {
                                                if (failedExcludeInterest.Interest.ParentID != null)
                                                {
                                                    SEMObjectCollection<BeidouExcludeInterest> groupExcludeInterests = failedExcludeInterest.ParentAdGroup.AdgroupExcludeInterest;
                                                    if (isParentExcludeInterest == null)
                                                    {
                                                        isParentExcludeInterest = x => x.InterestID == failedExcludeInterest.Interest.ParentID && failedExcludeInterest.Interest.ParentID != null;
                                                    }
                                                    BeidouExcludeInterest parentExcludeInterest = groupExcludeInterests.Where(isParentExcludeInterest).FirstOrDefault();
                                                    if (parentExcludeInterest != null)
                                                    {
                                                        failedParent.Add(parentExcludeInterest.ID);
                                                    }
                                                    if (parentExcludeInterest != null && (parentExcludeInterest.LocalState & SEMObjectStates.InvalidateUpload) != SEMObjectStates.InvalidateUpload &&
                                                        !parentInterests.Contains(parentExcludeInterest))
                                                    {
                                                        // An exclusion parent shares parentInterests, but
                                                        // its error goes to parentExcludeInterestErrors.
                                                        parentInterests.Add(parentExcludeInterest);
                                                        parentExcludeInterestErrors.Add(failedExcludeInterest.ValidationErrors.FirstOrDefault());
                                                    }
                                                }
                                                else
                                                { 
                                                    failedParent.Add(failedExcludeInterest.ID);
                                                }
                                            }
                                        }
                                    }
                                    // Example: parents added in the order I1, E1, I2 with interest
                                    // errors [eI1, eI2] and exclusion errors [eE1]; filtering by
                                    // type gives I1 and I2 paired with eI1 and eI2, and E1 with
                                    // eE1.
                                    SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(parentInterests.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouInterest),
                                        parentInterestErrors,
                                        ErrorState, true);
                                    SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(parentInterests.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest),
                                        parentExcludeInterestErrors,
                                        ErrorState, true);

                                    // Only parents still UnChanged are set back to Modified, with
                                    // one call per kind.
                                    SEMObjectManagementManager.Manager.UpdateObjects(
                                        parentInterests.Where(x => x.LocalStatus == SEMObjectStatus.UnChanged && x.ObjectDetailType == SEMObjectDetailType.BeidouInterest),
                                        "LocalStatus", SEMObjectStatus.Modified);
                                    SEMObjectManagementManager.Manager.UpdateObjects(
                                        parentInterests.Where(x => x.LocalStatus == SEMObjectStatus.UnChanged && x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest),
                                        "LocalStatus", SEMObjectStatus.Modified);
                                }
                            }
                        }
                    }
                    catch (Exception exw)
                    {
                        GarveRel.Shared.ExceptionHandler.LogError(exw);
                    }
                }
            }


        }
        #endregion

        #region 带回写结果
        #region 上传

        /// <summary>
        /// Objects with validation errors, read-only objects, or objects whose download failed are
        /// reported as ignored and never sent.
        /// </summary>
        private bool IsIgnoredUploadObject(SEMObjectBase semObject)
        {
            return semObject.ObjectHasValidationError()
                                || (semObject.LocalState & SEMObjectStates.ReadOnly) == SEMObjectStates.ReadOnly
                                || (semObject.LocalState & SEMObjectStates.InvalidateDownload) == SEMObjectStates.InvalidateDownload;
        }
        #region Campaign
        /// <summary>
        /// Order is delete, then change, then add. Each step's UploadErrorException is reported and
        /// the next step still runs, as it does after a step's service error under retry. Only a
        /// clean run clears the account's invalid state.
        /// </summary>
        private void UploadCampaign(WorkTask workItem)
        {
            SEMAccountBase account = (SEMAccountBase)workItem.Parent;
            // TestOnlineService reports its own failure and returns false, so the task ends
            // without an exception and still completes through WorkerProc's finally block.
            if (!IsCancelPending() && TestOnlineService())
            {
                bool hasErr = false;
                SEMObjectOnlineServiceException failObjs = null;

                if (workItem.Task != null && 0 < workItem.Task.Count)
                {
                    try
                    {
                        // Each step filters workItem.Task by its own LocalStatus (Deleted,
                        // Modified, Adding), so an object is picked up by only one of the three
                        // steps.
                        UploadDeletedObjects(workItem, workItem.Parent, workItem.Task);
                        // A cancel between steps returns at once, skipping later steps and leaving
                        // the account's invalid mark in place.
                        if (IsCancelPending())
                            return;
                    }
                    catch (UploadErrorException ex)
                    {
                        // UploadErrorException is reported here and sets hasErr, which keeps the
                        // account's invalid mark; the next step still runs.
                        HandleError(account, ex);
                        hasErr = true;
                    }
                    catch (SEMObjectOnlineServiceException ex)
                    {
                        // With retry off the steps report service errors themselves, so this catch
                        // is reached with retry on. The first exception is kept, and later steps'
                        // failures are added to its map.
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                    try
                    {
                        UploadChangedObjects(workItem, workItem.Parent, workItem.Task);
                        if (IsCancelPending())
                            return;
                    }
                    catch (UploadErrorException ex)
                    {
                        HandleError(account, ex);
                        hasErr = true;
                    }
                    catch (SEMObjectOnlineServiceException ex)
                    {
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                    try
                    {
                        //add it.
                        UploadNewObjects(workItem, workItem.Parent, workItem.Task, true);
                        if (IsCancelPending())
                            return;
                    }
                    catch (UploadErrorException ex)
                    {
                        HandleError(account, ex);
                        hasErr = true;
                    }
                    catch (SEMObjectOnlineServiceException ex)
                    {
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                    // With retry on, a step's service error reaches here instead of being
                    // reported; the three steps' failures are merged into one exception, so one
                    // retry round covers them all.
                    if (failObjs != null)
                    {
                        throw failObjs;
                    }
                }
                // The account's invalid mark is cleared only if all three steps ended without an
                // error.
                if (!hasErr)
                {
                    lock (SEMObjectManagementManager.Manager)
                    {
                        //标记成功后才清除标记
                        SEMObjectManagementManager.Manager.SetObjectState(account, SEMObjectStates.InvalidateNone);
                    }
                }
            }
        }
        #endregion

        #region GetAction
        private Action<WorkTask> GetAction(SEMObjectDetailType objectType)
        {
            Action<WorkTask> action = null;
            uploadHandlers.TryGetValue(objectType, out action);
            return action;
        }
        #endregion

        #region UploadHelper

        private void NotifyIgnoredUploadObjects(IEnumerable<SEMObjectBase> objectsIgnored)
        {
            // The ignored event is raised only when something was filtered out, so a list with
            // nothing ignored raises nothing.
            if (objectsIgnored.Count() > 0)
            {
                OnObjectsIgnored(new SEMManagementProgressEventArgs(objectsIgnored));
            }
        }

        /// <summary>
        /// Returns the input when nothing failed. Otherwise it returns the inputs not found as keys
        /// in failedObjects.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetPartialSuccessList(IEnumerable<SEMObjectBase> inputObjects,
            Dictionary<SEMObjectBase, string> failedObjects)
        {
            if (failedObjects == null || failedObjects.Count == 0)
            {
                // The same sequence is returned, not a copy, so the caller keeps working on its
                // own list.
                return inputObjects;
            };
            // Example: inputs [a, b, c] with b in failedObjects give [a, c], in input order.
            // ContainsKey uses the dictionary's key equality, so the failed keys must be the input
            // objects or compare equal to them.
            List<SEMObjectBase> result = new List<SEMObjectBase>();
            foreach (var item in inputObjects)
            {
                if (!failedObjects.ContainsKey(item))
                {
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// The object type is taken from the first item only; lists are expected to be of one type.
        /// New creatives are set to approved image status, and ad groups copy DisplayType to
        /// ServerDisplayType.
        /// </summary>
        private void UpdateLocalObjects(IEnumerable<SEMObjectBase> objectsToUpdate)
        {
            // The list is enumerated once here, and every type test below looks only at its first
            // item, so a mixed list is handled by the rules of whichever type comes first.
            var toUpdate = objectsToUpdate.ToList();
            if (toUpdate.FirstOrDefault() is BeidouCreative)
            {
                SEMObjectManagementManager.Manager.UpdateObjects(toUpdate, "ImageStatus", BeidouCreativeImageStatus.Original);
            }
            if (toUpdate.FirstOrDefault() is BeidouAdGroup)
            {
                // Only groups whose server display type differs are updated, and the new values
                // are passed as a list in the same order as changeList.
                var changeList = toUpdate.Cast<BeidouAdGroup>().Where(x => !(x.DisplayType == x.ServerDisplayType)).ToList();
                if (changeList.Count > 0)
                {
                    SEMObjectManagementManager.Manager.UpdateObjects(changeList,"ServerDisplayType",
                        changeList.Cast<BeidouAdGroup>().Select(x=>x.DisplayType).ToList());
                }
            }
            // Example: with 7 in failedParent, a trade with ID 7 in this list keeps its state and
            // status, while the other trades in the list are marked unchanged.
            if (toUpdate.FirstOrDefault() is BeidouTrade || toUpdate.FirstOrDefault() is BeidouInterest
                || toUpdate.FirstOrDefault() is BeidouExcludeInterest)
            {
                // Trades and interests whose child failed keep their dirty state, so they are
                // uploaded again.
                toUpdate = toUpdate.Where(x => !failedParent.Contains(x.ID)).ToList();
            }
            // For the rest, LocalState keeps every bit except UnchangedUpload and DirtyWhenUpload,
            // LocalStatus becomes UnChanged, and the parents' state and status are recomputed from
            // their children.
            if (toUpdate.Count > 0)
            {
                // 修改成功后，不再处于未上传和脏数据状态
                SEMObjectManagementManager.Manager.UpdateObjects(toUpdate, "LocalState",
                        toUpdate.Select(
                            item => item.LocalState & ~(SEMObjectStates.UnchangedUpload | SEMObjectStates.DirtyWhenUpload))
                        );
                //修改成功本地对象的状态
                SEMObjectManagementManager.Manager.UpdateObjects(toUpdate, "LocalStatus",
                            SEMObjectStatus.UnChanged);

                //根据子对象的状态修订父对象的状态
                SEMObjectManagementManager.Manager.SetParentState(toUpdate, SEMObjectStates.InvalidateNone);
                // Parent status recalculation is serialized among this instance's workers; the
                // other instance locks a different object.
                lock (this)
                {
                    SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(toUpdate);
                }
            }
        }

        /// <summary>
        /// Re-keys progress and config entries from local IDs to the new server IDs. Both lists
        /// must be index-aligned and of equal length; for example, ad groups [a,b] and IDs
        /// [901,902] move a→901 and b→902.
        /// </summary>
        private void UpdateUploadAdgroupIds(IEnumerable<SEMObjectBase> adGroups, IEnumerable<long> Ids)
        {
            // Both sequences are copied to lists so they can be indexed together; newIds[i] is the
            // server ID for adgs[i].
            List<SEMObjectBase> adgs = adGroups.ToList();
            List<long> newIds = Ids.ToList();
            int count = 0;
            for (int i = 0; i < adgs.Count; i++)
            {
                // A group missing from the progress map gets no entry; count only carries the
                // found value to the new key.
                if (uploadAdGroupCompletedRecord.TryGetValue(adgs[i].ID, out count))
                {
                    // Remove comes before Add, because the local and server IDs are different
                    // keys; Add throws if the server ID is already present.
                    uploadAdGroupCompletedRecord.Remove(adgs[i].ID);
                    uploadAdGroupCompletedRecord.Add(newIds[i], count);
                }
            }

            int configError=0;
            lock (syncObject)
            {
                for (int i = 0; i < adgs.Count; i++)
                {
                    // The config-mask map is moved the same way, so later mask writes and reads
                    // use the server ID.
                    if (dicAdGroupConfigError.TryGetValue(adgs[i].ID, out configError))
                    {
                        dicAdGroupConfigError.Remove(adgs[i].ID);
                        dicAdGroupConfigError.Add(newIds[i], configError);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the objects marked Adding. On partial failure the successful ones still get
        /// their server IDs and local state. When none succeeded, the create exception goes on to
        /// the outer catch.
        /// </summary>
        private void UploadNewObjects(WorkTask workitem, SEMObjectBase parentObject, IEnumerable<SEMObjectBase> children, bool fisrtUpload)
        {
            // First pass: Adding objects that IsIgnoredUploadObject rejects are collected only to
            // be reported; the second filter keeps the rest for upload.
            IEnumerable<SEMObjectBase> objsToUpload = children.Where(item => item.LocalStatus == SEMObjectStatus.Adding
                && IsIgnoredUploadObject(item)).ToList();
            NotifyIgnoredUploadObjects(objsToUpload);
            var filteredList = children.Where(item => item.LocalStatus == SEMObjectStatus.Adding
                && !IsIgnoredUploadObject(item)).ToList();
            objsToUpload = filteredList;

            Exception uploadException = null;
            IEnumerable<long> newIds = null;
            // upCount tracks how many objects still count as successful; it is lowered after a
            // partial failure and decides whether the local updates run.
            int upCount = objsToUpload.Count();
            if (upCount > 0)
            {
                // All objects of one task are expected to share this type; it picks the service
                // call and every follow-up step below.
                SEMObjectDetailType type = objsToUpload.ElementAt(0).ObjectDetailType;
                List<int> noChangedList = null;
                List<int> campaignStatusList = null;
                GarveRel.Beidou.OnlineService.GroupConfigServiceEncap groupConfigOperator = null;
                try
                {
                    try
                    {
                        using (new ChangedMapDisabler())
                        {
                            switch (type)
                            {
                                case SEMObjectDetailType.BeidouCampaign:
                                    // Campaign creation also returns status values, written to the
                                    // new campaigns after the local update.
                                    newIds = BeidouOnlineService.OnlineService.CreateCampaignService(CurrentAccount).CreateObjects(parentObject, objsToUpload, out noChangedList);
                                    break;
                                case SEMObjectDetailType.BeidouAdGroup:
                                    newIds = BeidouOnlineService.OnlineService.CreateAdgroupService(CurrentAccount).CreateObjects(parentObject, objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouWordAd:
                                case SEMObjectDetailType.BeidouImageAd:
                                    // Creative creation returns status values that are written to
                                    // the new creatives after the local update.
                                    newIds = BeidouOnlineService.OnlineService.CreateCreativeService(CurrentAccount).CreateObjects(parentObject, objsToUpload, out campaignStatusList);
                                    break;
                                case SEMObjectDetailType.BeidouSiteAdd:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddSites(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouTrade:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddTrades(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouExcludeSite:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddExcludeSites(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouQTWord:
                                    groupConfigOperator=BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);
                                    groupConfigOperator.ProgressChanged = new Action<IEnumerable<SEMObjectBase>>((sucObjs) =>
                                        {
                                            OnProgressChanged(new SEMManagementProgressEventArgs(sucObjs.ToList()));
                                        });
                                    groupConfigOperator.AddQT(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouExcludeWord:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddExcludeQT(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouExcludeIp:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddExcludeIP(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouExcludePeople:
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).AddExcludePeople(objsToUpload);
                                    break;
                                case SEMObjectDetailType.BeidouInterest:
                                case SEMObjectDetailType.BeidouExcludeInterest:
                                    // Interests that conflict with a failed opposite-side delete
                                    // are reported failed and removed from the batch.
                                    ProcessFailForGroupConfig(parentObject, objsToUpload.Where(x => noAddIts.Contains(x.ID)).ToList());
                                    // noAddIts is filled earlier in the same run, when a delete on
                                    // the opposite list fails in ProcessExceptionForIT;
                                    // UploadMaterial runs deletes before adds.
                                    objsToUpload = objsToUpload.Where(x => !noAddIts.Contains(x.ID)).ToList();

                                    BeidouOnlineService.OnlineService.CreateInterestService(CurrentAccount).UpdateInterest(
                                        objsToUpload, UpdateOperater.Add);
                                    break;
                            }
                        }
                    }
                    catch (SEMObjectOnlineServiceCreateException createException)
                    {
                        ExceptionHandler.LogError(createException);
                        if (type == SEMObjectDetailType.BeidouTrade)
                        {
                            // Trade failures are remapped before the partial list is built, so a
                            // failed top-level trade can turn into failed subtrades.
                            ProcessExceptionForTrade(createException);
                        }
                        objsToUpload = GetPartialSuccessList(objsToUpload, createException.FailedObjectMessages);
                        // Example: four ad groups sent and one fails; three remain, upCount is 3,
                        // and SuccessfulIds must hold their three IDs in the same order for
                        // UpdateObjectIds.
                        upCount = objsToUpload.Count();
                        uploadException = createException;
                        if (upCount == 0)
                        {
                            // objsToUpload is set to the failed objects, so a wrapped error names
                            // them.
                            objsToUpload = createException.FailedObjectMessages.Keys;
                            // With nothing left, the outer catch receives the create exception:
                            // with retry on it is rethrown to UploadWithRetry, with retry off it
                            // is reported through HandleError.
                            throw;
                        }
                        // On partial failure, IDs come from SuccessfulIds and must line up with
                        // the remaining objects.
                        newIds = createException.SuccessfulIds;
                    }

                    // On success only campaigns, ad groups and creatives return IDs; the other
                    // types leave newIds null and their IDs are not touched.
                    if (newIds != null && newIds.Count() != 0)
                    {
                        if (type == SEMObjectDetailType.BeidouAdGroup)
                        {
                            // Must run before UpdateObjectIds: the maps are keyed by the old local
                            // IDs, which the objects still carry at this point.
                            UpdateUploadAdgroupIds(objsToUpload, newIds);
                        }
                        SEMObjectManagementManager.Manager.UpdateObjectIds(objsToUpload, newIds);
                    }
                    // Sites and trades get their local update later, after their prices are set.
                    if (upCount > 0 && type != SEMObjectDetailType.BeidouTrade && type != SEMObjectDetailType.BeidouSiteAdd)
                    {
                        if (type == SEMObjectDetailType.BeidouExcludeInterest || type == SEMObjectDetailType.BeidouInterest)
                        {
                            // Interests and exclusions are updated in two calls because
                            // UpdateLocalObjects picks its rules from the first item's type.
                            UpdateLocalObjects(objsToUpload.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouInterest));
                            UpdateLocalObjects(objsToUpload.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest));
                        }
                        else
                        {
                            UpdateLocalObjects(objsToUpload);
                        }
                        //创意审核通过或不通过，需要修改未上传前的状态值
                        if (campaignStatusList != null && campaignStatusList.Count > 0)
                        {
                            // Status values are written without changing LocalStatus and are
                            // matched to objsToUpload by index.
                            SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload,"Status",campaignStatusList);
                        }

                        if (noChangedList != null && noChangedList.Count > 0)
                        {
                            SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload, "Status", noChangedList);
                        }

                        // QT targets report progress through the operator callback, so they are
                        // kept out of FinishedTask to avoid counting them twice.
                        if (objsToUpload.FirstOrDefault().ObjectDetailType != SEMObjectDetailType.BeidouQTWord)
                        {
                            // FinishedTask is locked because a retry task shares the same list
                            // object.
                            lock (workitem.FinishedTask)
                            {
                                workitem.FinishedTask.AddRange(objsToUpload);
                            }
                        }
                    }
                    // A partial create failure is reported only after the successful objects got
                    // their IDs and local state.
                    if (uploadException != null)
                    {
                        HandleError(parentObject, uploadException);
                    }
                    // New ad groups need a second call to apply target, range and interest
                    // settings. Its per-group errors are turned into masks that gate the children
                    // queued later.
                    if (type == SEMObjectDetailType.BeidouAdGroup)
                    {
                        SEMObjectOnlineServiceException sex = null;
                        List<BeidouAdGroup> AdGroups = null;
                        List<BeidouAdGroup> ExAdGroups = null;
                        var objs= BeidouOnlineService.OnlineService.CreateAdgroupService(CurrentAccount);
                        try
                        {
                            // Groups with all three settings at their defaults (interest All,
                            // target None, range All) are left out of the call; they still get a
                            // mask entry below, with an empty message and therefore mask 0.
                            objs.UpdateAdditionalObjects(objsToUpload.Cast<BeidouAdGroup>().
                                Where(x => x.AdGroupInterestType!=AdgroupInterestInfoType.All || 
                                    x.AdGroupTargetType!=AdgroupTargetInfoType.None||
                                    x.TargetRangeType!=AdgroupTargetRangeType.All)
                                .Cast<SEMObjectBase>().ToList()
                                ,null
                                , out AdGroups, out ExAdGroups);
                        }
                        catch (SEMObjectOnlineServiceException ex)
                        {
                            // Logged and kept: the masks are built from its messages first, and it
                            // is reported afterwards.
                            ExceptionHandler.LogError(ex);
                            sex = ex;
                        }
                        List<bool> targetChangedList = new List<bool>();
                        List<bool> rangeChangedList = new List<bool>();
                        List<bool> interestChangedList = new List<bool>();
                        List<int> configErrors = new List<int>();

                        //记录对象更新失败标记
                        foreach (var obj in objsToUpload)
                        {
                            // A group's message is empty unless the second call named it, and an
                            // empty message sets no bit.
                            string errorMessage = (sex != null && sex.FailedObjectMessages.ContainsKey(obj)) ? sex.FailedObjectMessages[obj] : string.Empty;
                            ProcessGroupConfigError(obj, errorMessage, targetChangedList, rangeChangedList, interestChangedList, configErrors, true);
                        }
                        // The per-group flags are written back, so a failed range or interest
                        // setting is left marked changed and is sent again on the next upload.
                        SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload, "ChangedRange", rangeChangedList);
                        SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload, "InterestTypeChanged", interestChangedList);

                        
                        // Stores the mask per ad group ID. ID is read after UpdateObjectIds, so
                        // the key is the server ID that UpdateUploadAdgroupIds also moved the old
                        // entry to.
                        lock (dicAdGroupConfigError)
                        {
                            // objsToUpload holds only ad groups here, so configErrors has one
                            // entry per item and index i lines up.
                            for (int i = 0; i < objsToUpload.Count(); i++)
                            {
                                // The indexer adds a missing key instead of throwing, so a group
                                // absent from the map still gets its mask.
                                dicAdGroupConfigError[objsToUpload.ElementAt(i).ID] = configErrors[i];
                            }
                        }

                        if (sex != null)
                        {
                            HandleError(parentObject, sex);
                        }
                    }
                    // 需要手动调用把地域定向设置上
                    if (type == SEMObjectDetailType.BeidouAdGroup)
                    {
                        SEMObjectOnlineServiceException regionUpdateException = null;
                        // Region targets are set one group at a time, and only for groups that
                        // have one.
                        var adgWithRegionList = objsToUpload.Where(x=>!(((BeidouAdGroup)x).RegionTarget==null)).ToList();

                        Dictionary<SEMObjectBase, string> regionUpdateErrors = new Dictionary<SEMObjectBase, string>(upCount);
                        StringBuilder regionErrorSb = new StringBuilder(1024);

                        var op = BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);
                        if (adgWithRegionList.Count > 0)
                        {
                            int count = 0;
                            foreach (var item in adgWithRegionList)
                            {
                                try
                                {
                                    op.SetRegionTarget(item as BeidouAdGroup);
                                }
                                catch (SEMObjectOnlineServiceException updateException)
                                {
                                    ExceptionHandler.LogError(updateException);
                                    // Each group is tried once, so each failed group is added to
                                    // the map once.
                                    regionUpdateErrors.Add(updateException.FailedObjectMessages.Keys.First(), updateException.FailedObjectMessages.Values.First());

                                    // A region failure marks the group -1, although the group
                                    // itself was created.
                                    if (uploadAdGroupCompletedRecord.TryGetValue(updateException.FailedObjectMessages.Keys.First().ID, out count))
                                    {
                                        uploadAdGroupCompletedRecord[updateException.FailedObjectMessages.Keys.First().ID] = -1;
                                    }
                                    lock (workitem.FinishedTask)
                                    {
                                        // Removing the group from FinishedTask keeps it out of
                                        // this task's completion progress event.
                                        workitem.FinishedTask.Remove(workitem.FinishedTask.Where(x => x.ID == updateException.FailedObjectMessages.Keys.First().ID).FirstOrDefault());
                                    }
                                    regionErrorSb.Append("\r\n").Append(updateException.Message);
                                }
                            }
                            if (regionUpdateErrors.Count > 0)
                            {
                                // Region failures are combined into one exception whose message
                                // joins each failure's text on new lines.
                                regionUpdateException = new SEMObjectOnlineServiceException(regionUpdateErrors, regionErrorSb.ToString());
                            }
                            if (regionUpdateException != null)
                            {
                                HandleError(parentObject, regionUpdateException);
                            }
                        }
                    }
                    else if (type == SEMObjectDetailType.BeidouTrade || type == SEMObjectDetailType.BeidouSiteAdd)
                    {
                        SEMObjectOnlineServiceException tradeException = null;
                        try
                        {
                            var op = BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);
                            if(type==SEMObjectDetailType.BeidouTrade)
                            {
                                // Only objects with a Price are sent; the others count as
                                // successful without a price call.
                                op.UpdateTradePrice(objsToUpload.Cast<BeidouTrade>().Where(x => x.Price != null).Cast<SEMObjectBase>().ToList());
                            }
                            else
                            {
                                op.UpdateSitePrice(objsToUpload.Cast<BeidouSite>().Where(x => x.Price != null).Cast<SEMObjectBase>().ToList());
                            }
                        }
                        catch (SEMObjectOnlineServiceException bex)
                        {
                            ExceptionHandler.LogError(bex);
                            // A price failure removes those objects from the success list; they
                            // are reported after the successes are recorded.
                            objsToUpload = GetPartialSuccessList(objsToUpload, bex.FailedObjectMessages);
                            upCount = objsToUpload.Count();
                            tradeException = bex;
                        }
                        if (upCount > 0)
                        {
                            lock (workitem.FinishedTask)
                            {
                                // Trade progress is reported at once and not through FinishedTask.
                                if (objsToUpload.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouTrade)
                                {

                                    // Inside the FinishedTask lock but not added to it, so trades
                                    // are reported here and not again when the task completes.
                                    OnProgressChanged(new SEMManagementProgressEventArgs(objsToUpload.ToList()));
                                }
                                else
                                {
                                    workitem.FinishedTask.AddRange(objsToUpload);                                    
                                }
                            }
                            if (type == SEMObjectDetailType.BeidouTrade)
                            {
                                // 修改出价后，更改标记
                                var changedItem = objsToUpload.Cast<BeidouTrade>().Where(x => x.PriceChanged).ToList();
                                if (changedItem.Count > 0)
                                {
                                    // PriceChanged is cleared only for trades that passed the
                                    // price step.
                                    SEMObjectManagementManager.Manager.UpdateObjects(changedItem, "PriceChanged", false);
                                }
                            }
                            UpdateLocalObjects(objsToUpload);
                        }
                        if (tradeException != null)
                        {
                            HandleError(parentObject, tradeException);
                        }
                    }
                    // Each completed call holds the worker, and its thread slot, for one second
                    // before returning.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // With retry on, service errors are rethrown so UploadWithRetry can retry the
                    // failed objects. Any other error is wrapped as UploadErrorException.
                    if (ex is SEMObjectOnlineServiceException)
                    {
                        if (UseRetry)
                        {
                            throw;
                        }
                        HandleError(parentObject, ex);
                    }
                    else
                    {
                        // Non-service errors are wrapped with objsToUpload, which names the failed
                        // objects when the create failed entirely.
                        throw new UploadErrorException(parentObject, objsToUpload, null, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns only creatives whose backed-up copy was paused. Creatives missing from the
        /// backup are left out.
        /// </summary>
        private List<SEMObjectBase> GetCreativeObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> changedObjects)
        {
            if (changedObjects == null)
            {
                return null;
            }

            List<SEMObjectBase> findObjects = new List<SEMObjectBase>(changedObjects.Count());
            SEMObjectDetailType type = changedObjects.First().ObjectDetailType;
            // Backups are fetched for all changed objects using the first item's type.
            var AccountDataResult = SEMObjectManagementManager.Manager.GetObjectsBak(account, changedObjects,
                                                                                    type, -1, -1);
            IDictionary<long, SEMObjectBase> findtmps = new Dictionary<long, SEMObjectBase>();
            foreach (var changed in AccountDataResult.Result)
            {
                findtmps.Add(changed.ID, changed);
            }
            foreach (var changed in changedObjects)
            {
                if (findtmps.ContainsKey(changed.ID))
                {
                    // A backup with no Pause value is treated as not paused and left out.
                    if ((findtmps[changed.ID] as BeidouCreative).Pause != null)
                    {
                        if ((findtmps[changed.ID] as BeidouCreative).Pause.Value)
                        {
                            // The changed object is returned, not its backup.
                            findObjects.Add(changed);
                        }
                    }
                }
            }
            return findObjects;
        }

        /// <summary>
        /// Returns the backed-up copy for each changed object, in input order. It throws if any
        /// object has no backup.
        /// </summary>
        private List<SEMObjectBase> GetOriginalObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> changedObjects)
        {
            if (changedObjects == null)
            {
                return null;
            }

            List<SEMObjectBase> findObjects = new List<SEMObjectBase>(changedObjects.Count());
            SEMObjectDetailType type = changedObjects.First().ObjectDetailType;
            var AccountDataResult = SEMObjectManagementManager.Manager.GetObjectsBak(account, changedObjects,
                                                                                    type, -1, -1);
            IDictionary<long, SEMObjectBase> findtmps = new Dictionary<long, SEMObjectBase>();
            foreach (var changed in AccountDataResult.Result)
            {
                findtmps.Add(changed.ID, changed);
            }
            foreach (var changed in changedObjects)
            {
                if (findtmps.ContainsKey(changed.ID))
                {
                    // Originals are returned in input order, so index i of the result is the
                    // backup of index i of changedObjects.
                    findObjects.Add(findtmps[changed.ID]);
                }
                else
                {
                    throw new System.ApplicationException("wrong type here");
                }
            }
            return findObjects;
        }

        /// <summary>
        /// Uploads the objects marked Modified. Partial failures are reported at once, and only the
        /// remaining objects get their local state updated.
        /// </summary>
        private void UploadChangedObjects(WorkTask workitem, SEMObjectBase parentObject, IEnumerable<SEMObjectBase> children)
        {
            SEMObjectOnlineServiceException uploadException = null;

            IEnumerable<SEMObjectBase> objsToUpload = children.Where(item => item.LocalStatus == SEMObjectStatus.Modified
                && IsIgnoredUploadObject(item)).ToList();
            NotifyIgnoredUploadObjects(objsToUpload);
            var filteredList = children.Where(item => item.LocalStatus == SEMObjectStatus.Modified && !IsIgnoredUploadObject(item)).ToList();
            objsToUpload = filteredList;
            int upCount = objsToUpload.Count();
            if (upCount > 0)
            {
                SEMObjectDetailType type = objsToUpload.ElementAt(0).ObjectDetailType;
                List<BeidouAdGroup> AdGroups = null;
                List<BeidouAdGroup> ExAdGroups = null;
                List<KeyValuePair<long, int>> noCreatives = null;
                List<KeyValuePair<long, int>> noCreativesLayer = null;
                try
                {
                    try
                    {
                        switch (type)
                        {
                            case SEMObjectDetailType.BeidouCampaign:
                                // Campaign changes are sent together with their backed-up
                                // originals, index-aligned; status values come back in
                                // noCreativesLayer.
                                BeidouOnlineService.OnlineService.CreateCampaignService(CurrentAccount)
                                    .UpdateObjects(objsToUpload, GetOriginalObjects(CurrentAccount, objsToUpload), out noCreativesLayer);
                                break;
                            case SEMObjectDetailType.BeidouAdGroup:
                                // Ad group changes also return AdGroups, the list used below for
                                // region targets.
                                BeidouOnlineService.OnlineService.CreateAdgroupService(CurrentAccount)
                                    .UpdateAdditionalObjects(objsToUpload,GetOriginalObjects(CurrentAccount, objsToUpload), out AdGroups, out ExAdGroups);
                                break;
                            case SEMObjectDetailType.BeidouWordAd:
                            case SEMObjectDetailType.BeidouImageAd:

                                // Creatives with Status 0 first get a status update based on their
                                // backup, then a content update. The others get only a status
                                // update.
                                var creativeChangeStatusObjs = objsToUpload.Where(j=>(j as BeidouCreative).Status ==0);
                                var creativeObjsToUpload = objsToUpload.Where(j => !((j as BeidouCreative).Status == 0));
                                if (creativeChangeStatusObjs.Count()>0)
                                {
                                    // Each call replaces noCreatives, so the statuses applied
                                    // below come from the last call made.
                                    BeidouOnlineService.OnlineService.CreateCreativeService(CurrentAccount).UpdateObjectsStatus(GetCreativeObjects(CurrentAccount, creativeChangeStatusObjs),out noCreatives, true);
                                    // For these creatives the backup-based status call runs before
                                    // the content update.
                                    BeidouOnlineService.OnlineService.CreateCreativeService(CurrentAccount).UpdateObjects(creativeChangeStatusObjs, GetOriginalObjects(CurrentAccount, creativeChangeStatusObjs), out noCreatives);
                                }
                                if (creativeObjsToUpload.Count() > 0)
                                {
                                    BeidouOnlineService.OnlineService.CreateCreativeService(CurrentAccount).UpdateObjectsStatus(creativeObjsToUpload, out noCreatives, false);
                                }
                                break;
                            case SEMObjectDetailType.BeidouQTWord:
                                var op = BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);
                                op.ProgressChanged = new Action<IEnumerable<SEMObjectBase>>((sucObjs) =>
                                {
                                    OnProgressChanged(new SEMManagementProgressEventArgs(sucObjs.ToList()));
                                });
                                op.UpdateQT(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouSiteAdd:
                                // Site changes are sent as price updates only.
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).UpdateSitePrice(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouTrade:
                                // Only trades whose price really differs from the backup are sent.
                                // The call is skipped when none differ.
                                var changedTrade = objsToUpload.Cast<BeidouTrade>().Where(x => x.PriceChanged).Cast<SEMObjectBase>().ToList();
                                // A trade whose price matches its backup, or that has no backup,
                                // is dropped here.
                                changedTrade = GetPriceChangedTrade(changedTrade);
                                if (changedTrade.Count > 0)
                                    BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).UpdateTradePrice(changedTrade);
                                break;
                        }
                    }
                    catch (SEMObjectOnlineServiceException ex)
                    {
                        ExceptionHandler.LogError(ex);
                        // Example: five groups changed and two are named in the map: three stay in
                        // objsToUpload and upCount becomes 3.
                        objsToUpload = GetPartialSuccessList(objsToUpload, ex.FailedObjectMessages);
                        upCount = objsToUpload.Count();
                        uploadException = ex;
                    }
                    if (uploadException != null)
                    {
                        // Reported at once; the remaining steps work on the successful objects
                        // only.
                        HandleError(parentObject, uploadException);
                    }

                    if (type == SEMObjectDetailType.BeidouAdGroup)
                    {
                        // Uses every modified ad group, including failed ones, so each failed one
                        // gets its mask. configErrors lines up with this list, not with
                        // objsToUpload.
                        var changedAdgroups = children.Where(item => item.LocalStatus == SEMObjectStatus.Modified && !IsIgnoredUploadObject(item)).ToList();
                        List<bool> targetChangedList = new List<bool>();
                        List<bool> rangeChangedList = new List<bool>();
                        List<bool> interestChangedList = new List<bool>();
                        List<int> configErrors = new List<int>();

                        //记录对象更新失败标记
                        foreach (var obj in changedAdgroups)
                        {
                            // Failed groups get their message, the others an empty one; with isAdd
                            // false a bit is set only if the matching setting was marked changed.
                            string errorMessage = (uploadException != null && uploadException.FailedObjectMessages.ContainsKey(obj)) ? uploadException.FailedObjectMessages[obj] : string.Empty;
                            ProcessGroupConfigError(obj, errorMessage, targetChangedList, rangeChangedList, interestChangedList, configErrors, false);
                        }
                        SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(changedAdgroups, "ChangedRange", rangeChangedList);
                        SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(changedAdgroups, "InterestTypeChanged", interestChangedList);

                        lock (dicAdGroupConfigError)
                        {
                            for (int i = 0; i < changedAdgroups.Count; i++)
                            {
                                // The indexer adds or overwrites, so every modified group ends
                                // with the mask from this upload.
                                dicAdGroupConfigError[changedAdgroups[i].ID] = configErrors[i];
                            }
                        }
                    }

                    SEMObjectOnlineServiceException resultFailed = null;
                    Dictionary<SEMObjectBase, string> regionUpdateErrors = new Dictionary<SEMObjectBase, string>(upCount);
                    StringBuilder regionErrorSb = new StringBuilder(1024);

                    var configOperator = BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);

                    // AdGroups is set only by the ad group case, so for other types this block is
                    // skipped.
                    if (AdGroups != null && AdGroups.Count > 0)
                    {
                        int count = 0;
                        // Region targets are set only for returned ad groups that also succeeded
                        // above.
                        foreach (var item in AdGroups.Intersect(objsToUpload.Cast<BeidouAdGroup>()))
                        {
                            try
                            {
                                configOperator.SetRegionTarget(item);
                            }
                            catch (SEMObjectOnlineServiceException regionEx)
                            {
                                ExceptionHandler.LogError(regionEx);
                                // Each group's region call can fail on its own; the failures are
                                // gathered into one exception.
                                regionUpdateErrors.Add(regionEx.FailedObjectMessages.Keys.First(), regionEx.FailedObjectMessages.Values.First());

                                if (uploadAdGroupCompletedRecord.TryGetValue(regionEx.FailedObjectMessages.Keys.First().ID, out count))
                                {
                                    uploadAdGroupCompletedRecord[regionEx.FailedObjectMessages.Keys.First().ID] = -1;
                                }
                                regionErrorSb.Append("\r\n").Append(regionEx.Message);
                            }
                        }
                        if (regionUpdateErrors.Count > 0)
                        {
                            resultFailed = new SEMObjectOnlineServiceException(regionUpdateErrors, regionErrorSb.ToString());
                        }
                        if (resultFailed != null)
                        {
                            // Groups whose region failed are dropped before the local update, so
                            // they stay Modified.
                            objsToUpload = GetPartialSuccessList(objsToUpload, resultFailed.FailedObjectMessages);
                            HandleError(parentObject, resultFailed);
                        }
                    }

                    // Objects missing from the status lists get a fixed status value so that each
                    // list stays index-aligned with objsToUpload.
                    if (objsToUpload.Count() > 0)
                    {
                        if (noCreatives != null && noCreatives.Count > 0)
                        {
                            List<int> creativeStatusList = new List<int>();
                            foreach (var obj in objsToUpload)
                            {
                                // FirstOrDefault gives the pair (0, 0) when the ID is absent,
                                // hence the comparison with default. Example: noCreatives [(101,
                                // 3)] and objects 101 and 102 give [3, 11].
                                var creativeStatus = noCreatives.FirstOrDefault(x => x.Key == obj.ID);
                                if (!creativeStatus.Equals(default(KeyValuePair<long, int>)))
                                {
                                    creativeStatusList.Add(creativeStatus.Value);
                                }
                                else
                                {
                                    creativeStatusList.Add(11);
                                }
                            }
                            SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload, "Status", creativeStatusList);
                        }
                        if (noCreativesLayer != null && noCreativesLayer.Count > 0)
                        {
                            List<int> campaignStatusList = new List<int>();
                            foreach (var obj in objsToUpload)
                            {
                                // Same alignment for campaigns, with 2 as the fill value. Example:
                                // [(5, 1)] and campaigns 5 and 6 give [1, 2].
                                var campaignStatus = noCreativesLayer.FirstOrDefault(x => x.Key == obj.ID);
                                if (!campaignStatus.Equals(default(KeyValuePair<long, int>)))
                                {
                                    campaignStatusList.Add(campaignStatus.Value);
                                }
                                else
                                {
                                    campaignStatusList.Add(2);
                                }
                            }
                            SEMObjectManagementManager.Manager.UpdateObjectsWithOutStatus(objsToUpload, "Status", campaignStatusList);
                        }
                        // Trade progress skips trades in failedParent, matching
                        // UpdateLocalObjects, which keeps them dirty.
                        if (objsToUpload.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouTrade)
                        {
                            // 通知界面修改成功
                            OnProgressChanged(new SEMManagementProgressEventArgs(objsToUpload.Where(x => (!failedParent.Contains(x.ID))).ToList()));

                            List<SEMObjectBase> tradeList = objsToUpload.Cast<BeidouTrade>().Where(x => x.PriceChanged).ToList<SEMObjectBase>();
                            // 修改出价后，更改标记
                            if (tradeList.Count > 0)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjects(tradeList, "PriceChanged", false);
                            }
                        }
                        else if (objsToUpload.FirstOrDefault().ObjectDetailType != SEMObjectDetailType.BeidouQTWord)
                        {
                            // QT targets are left out because their progress came through the
                            // operator callback.
                            workitem.FinishedTask.AddRange(objsToUpload);
                        }
                        UpdateLocalObjects(objsToUpload);
                    }
                }
                catch (Exception exc)
                {
                    if (exc is SEMObjectOnlineServiceException)
                    {
                        if (UseRetry)
                        {
                            throw;
                        }
                        HandleError(parentObject, exc);
                    }
                    else
                    {
                        throw new UploadErrorException(parentObject, objsToUpload, null, exc);
                    }
                }
            }
        }

        /// <summary>
        /// Uploads the objects marked Deleted. Successful deletes are removed locally; partial
        /// failures are reported, and ad groups that failed are marked -1.
        /// </summary>
        private void UploadDeletedObjects(WorkTask workitem, SEMObjectBase parentObject, IEnumerable<SEMObjectBase> children)
        {
            Exception uploadException = null;
            IEnumerable<SEMObjectBase> objsToUpload = children.Where(item => item.LocalStatus == SEMObjectStatus.Deleted
                && IsIgnoredUploadObject(item)).ToList();
            NotifyIgnoredUploadObjects(objsToUpload);
            var filteredlist = children.Where(item => item.LocalStatus == SEMObjectStatus.Deleted && !IsIgnoredUploadObject(item)).ToList();
            objsToUpload = filteredlist;
            int upCount = objsToUpload.Count();
            if (upCount > 0)
            {
                SEMObjectDetailType type = objsToUpload.ElementAt(0).ObjectDetailType;
                List<BeidouAdGroup> AdGroups = null;
                List<BeidouAdGroup> ExAdGroups = null;
                List<KeyValuePair<long, int>> noCreativesLayer = null;
                try
                {
                    try
                    {
                        switch (type)
                        {
                            case SEMObjectDetailType.BeidouCampaign:
                                // Campaign deletes go through the update call with no originals.
                                BeidouOnlineService.OnlineService.CreateCampaignService(CurrentAccount)
                                    .UpdateObjects(objsToUpload,null, out noCreativesLayer);
                                break;
                            case SEMObjectDetailType.BeidouAdGroup:
                                // Ad group deletes also go through the update call.
                                BeidouOnlineService.OnlineService.CreateAdgroupService(CurrentAccount)
                                    .UpdateObjects(objsToUpload,null, out ExAdGroups, out AdGroups);
                                break;

                            case SEMObjectDetailType.BeidouQTWord:
                                var op = BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount);
                                op.ProgressChanged = new Action<IEnumerable<SEMObjectBase>>((sucObjs) =>
                                {
                                    OnProgressChanged(new SEMManagementProgressEventArgs(sucObjs.ToList()));
                                });
                                op.DeleteQT(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouExcludeWord:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteExcludeQT(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouExcludeIp:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteExcludeIP(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouExcludePeople:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteExcludePeople(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouWordAd:
                            case SEMObjectDetailType.BeidouImageAd:
                                BeidouOnlineService.OnlineService.CreateCreativeService(CurrentAccount).DeleteObjects(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouSiteAdd:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteSites(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouTrade:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteTrades(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouExcludeSite:
                                BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).DeleteExcludeSites(objsToUpload);
                                break;
                            case SEMObjectDetailType.BeidouInterest:
                            case SEMObjectDetailType.BeidouExcludeInterest:
                                // Interest and exclusion deletes share one call; the Del operator
                                // separates them from the adds made by UploadNewObjects.
                                BeidouOnlineService.OnlineService.CreateInterestService(CurrentAccount).UpdateInterest(
                                    objsToUpload, UpdateOperater.Del);
                                break;
                        }
                    }
                    catch (SEMObjectOnlineServiceException ex)
                    {
                        ExceptionHandler.LogError(ex);
                        // Trade and interest failures are remapped first, so errors land on the
                        // objects to report and conflicting adds are held back.
                        if (type == SEMObjectDetailType.BeidouTrade)
                        {
                            ProcessExceptionForTrade(ex);
                        }
                        if (type == SEMObjectDetailType.BeidouInterest || type == SEMObjectDetailType.BeidouExcludeInterest)
                        {
                            ProcessExceptionForIT(ex);
                        }
                        objsToUpload = GetPartialSuccessList(objsToUpload, ex.FailedObjectMessages);
                        upCount = objsToUpload.Count();
                        uploadException = ex;
                        // When every delete failed, the exception goes to the outer catch with
                        // objsToUpload pointing at the failed objects.
                        if (upCount == 0)
                        {
                            objsToUpload = ex.FailedObjectMessages.Keys;
                            throw;
                        }
                    }
                    if (upCount > 0)
                    {
                        // All successful trades count as finished, but local removal goes through
                        // GetToDeleteTrade, so a parent trade with remaining subtrades stays in
                        // the local data.
                        if (objsToUpload.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouTrade)
                        {
                            lock (workitem.FinishedTask)
                            {
                                workitem.FinishedTask.AddRange(objsToUpload.ToList());
                            }
                            // 解决行业不在覆盖范围内的问题
                            SEMObjectManagementManager.Manager.DeleteObjects(GetToDeleteTrade(objsToUpload.Cast<BeidouTrade>().ToList()).Cast<BeidouTrade>());
                        }
                        else if (objsToUpload.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouInterest
                            || objsToUpload.FirstOrDefault().ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest)
                        {
                            List<SEMObjectBase> toDeleteObjects = objsToUpload.ToList();
                            lock (workitem.FinishedTask)
                            {
                                workitem.FinishedTask.AddRange(toDeleteObjects);
                            }
                            // Interests and exclusions are removed in separate calls, each list
                            // passed through GetToDeleteInterest first.
                            SEMObjectManagementManager.Manager.DeleteObjects(BeidouUtility.GetToDeleteInterest(toDeleteObjects.Where(x=>x.ObjectDetailType==SEMObjectDetailType.BeidouInterest).ToList()));
                            SEMObjectManagementManager.Manager.DeleteObjects(BeidouUtility.GetToDeleteInterest(toDeleteObjects.Where(x => x.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest).ToList()));
                        }
                        else
                        {
                            // Other types are removed locally as soon as the server delete
                            // succeeds.
                            SEMObjectManagementManager.Manager.DeleteObjects(objsToUpload);
                            if (objsToUpload.FirstOrDefault().ObjectDetailType != SEMObjectDetailType.BeidouQTWord)
                            {
                                lock (workitem.FinishedTask)
                                {
                                    workitem.FinishedTask.AddRange(objsToUpload.ToList());
                                }
                            }
                        }
                    }
                    if (uploadException != null)
                    {
                        // Failed ad group deletes are marked -1 before the report.
                        if (type == SEMObjectDetailType.BeidouAdGroup)
                        {
                            foreach (var obj in ((SEMObjectOnlineServiceException)uploadException).FailedObjectMessages.Keys)
                            {
                                int adgCount = 0;
                                if (uploadAdGroupCompletedRecord.TryGetValue(obj.ID, out adgCount))
                                    uploadAdGroupCompletedRecord[obj.ID] = -1;
                            }
                        }
                        HandleError(parentObject, uploadException);
                    }
                }
                catch (Exception exc)
                {
                    if (exc is SEMObjectOnlineServiceException)
                    {
                        if (type == SEMObjectDetailType.BeidouAdGroup)
                        {
                            foreach (var obj in ((SEMObjectOnlineServiceException)uploadException).FailedObjectMessages.Keys)
                            {
                                int adgCount = 0;
                                if (uploadAdGroupCompletedRecord.TryGetValue(obj.ID, out adgCount))
                                    uploadAdGroupCompletedRecord[obj.ID] = -1;
                            }
                        }
                        if (UseRetry)
                        {
                            throw;
                        }
                        HandleError(parentObject, exc);
                    }
                    else
                    {
                        throw new UploadErrorException(parentObject, objsToUpload, null, exc);
                    }
                }
            }
        }

        protected override bool TestOnlineService()
        {
            try
            {
                BeidouOnlineService.OnlineService.TestConnection();
                return true;
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // The failure is reported against CurrentAccount with the service-unavailable
                // message, and false lets callers skip their steps instead of throwing.
                OnErrorOccurred(new SEMManagementErrorEventArgs(CurrentAccount, SR.OnlineServiceNotAvailable, ex));
            }
            return false;
        }
        #endregion
        #endregion
        #region Upload Material
        private void UploadMaterial(WorkTask workItem)
        {
            SEMObjectOnlineServiceException failObjs = null;
            // Cancellation, the connection and an empty task are checked before any step; if any
            // check fails, no step runs.
            if (!IsCancelPending() && TestOnlineService() && workItem.Task != null && 0 < workItem.Task.Count)
            {
                try
                {
                    UploadDeletedObjects(workItem, workItem.Parent, workItem.Task);
                    if (IsCancelPending())
                        return;
                }
                catch (UploadErrorException ex)
                {
                    // UploadErrorException is reported at once; the next step still runs.
                    HandleError(workItem.Parent, ex);
                }
                catch (SEMObjectOnlineServiceException ex)
                {
                    if (UseRetry)
                    {
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                try
                {
                    UploadChangedObjects(workItem, workItem.Parent, workItem.Task);
                    if (IsCancelPending())
                        return;
                }
                catch (UploadErrorException ex)
                {
                    HandleError(workItem.Parent, ex);
                }
                catch (SEMObjectOnlineServiceException ex)
                {
                    if (UseRetry)
                    {
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                try
                {
                    UploadNewObjects(workItem, workItem.Parent, workItem.Task, true);
                    if (IsCancelPending())
                        return;
                }
                catch (UploadErrorException ex)
                {
                    HandleError(workItem.Parent, ex);
                }
                catch (SEMObjectOnlineServiceException ex)
                {
                    if (UseRetry)
                    {
                        if (failObjs == null)
                        {
                            failObjs = ex;
                        }
                        else
                        {
                            foreach (var item in ex.FailedObjectMessages)
                            {
                                failObjs.FailedObjectMessages.Add(item.Key, item.Value);
                            }
                        }
                    }
                }
                // Failures from all three steps are merged into one exception, so one retry round
                // covers them all. With retry off they are dropped here.
                if (UseRetry && failObjs != null)
                {
                    throw failObjs;
                }
            }
        }

        #endregion

        #region UploadWithRetry

        #region Non-Retry Upload Methods
        /// <summary>
        /// A changed target means the whole setting is replaced; otherwise the children are
        /// uploaded as materials.
        /// </summary>
        private void UploadConfig(WorkTask workItem)
        {
            // A parent that is not a BeidouAdGroup makes the task do nothing.
            BeidouAdGroup adg = workItem.Parent as BeidouAdGroup;
            if (adg != null)
            {
                if (adg.ChangedTarget)
                {
                    this.UploadSetTargetInfo(workItem);
                    return;
                }
                else
                {
                    this.UploadMaterial(workItem);
                }
            }
        }
        private void UploadAdgroup(WorkTask workItem)
        {
            UploadMaterial(workItem);
        }

        private void UploadCreative(WorkTask workItem)
        {
            UploadMaterial(workItem);
        }

        private void UploadInterest(WorkTask workItem)
        {
            UploadMaterial(workItem);
        }

        private void UploadExcludeInterest(WorkTask workItem)
        {
            UploadMaterial(workItem);
        }
        private void UploadQT(WorkTask workItem)
        {
            UploadConfig(workItem);
        }

        private void UploadExcludeQT(WorkTask workItem)
        {
            UploadMaterial(workItem);
        }
        private void UploadCT(WorkTask task)
        {
            UploadConfig(task);
            return;
        }

        private void UploadRT(WorkTask task)
        {
            UploadSetTargetInfo(task);
            return;
        }

        private void UploadVT(WorkTask task)
        {
            // A parent that is not a BeidouAdGroup sends nothing.
            BeidouAdGroup BeidouAdGroup = task.Parent as BeidouAdGroup;
            if (BeidouAdGroup != null)
            {
                UploadSetTargetInfo(task);
                return;
            }
        }

        

        private void UploadSites(WorkTask workItem)//修改站点价格时使用到
        {
            UploadMaterial(workItem);
        }

        private void UploadTrades(WorkTask task)
        {
            UploadMaterial(task);
        }

        private void UploadExcludeSites(WorkTask task)
        {
            UploadMaterial(task);
        }
        #endregion

        /// <summary>
        /// Sends the ad group's target setting as a whole. For crowd targeting the list is emptied
        /// and the QT targets are queued separately afterward, so the setting exists before they
        /// are added.
        /// </summary>
        private void UploadSetTargetInfo(WorkTask workItem)
        {
            if (!IsCancelPending() && TestOnlineService())
            {
                // A null task list or a None target type goes to the else branch, which clears the
                // targeting; the cast throws for a parent that is not a BeidouAdGroup.
                if (workItem.Task != null && ((BeidouAdGroup)workItem.Parent).AdGroupTargetType != AdgroupTargetInfoType.None)
                {
                    var workTask = workItem.Task;
                    if (((BeidouAdGroup)workItem.Parent).AdGroupTargetType == AdgroupTargetInfoType.Query)
                        workTask.Clear();

                    this.NotifyIgnoredUploadObjects(workTask.Where(item => IsIgnoredUploadObject(item)));
                    IEnumerable<SEMObjectBase> objsToUpload = workTask.Where(item => !IsIgnoredUploadObject(item)).ToList();

                    var parentGroup = (BeidouAdGroup)workItem.Parent;
                    // objsCount is taken before the call, so the progress step below runs whenever
                    // something was to be sent, even when the call then failed for leaf objects.
                    int objsCount = objsToUpload.Count();
                    try
                    {
                        try
                        {
                            // One call replaces the group's whole target setting with
                            // objsToUpload.
                            BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).SetTargetInfo(
                                (BeidouAdGroup)workItem.Parent,
                                    objsToUpload.Cast<BeidouGroupTargetBase>());

                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "ChangedTarget", false);
                            // Holds this worker, and its thread slot, for two seconds before the
                            // children are queued.
                            System.Threading.Thread.Sleep(2000);

                            if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Query)
                            {
                                // The slot is released before queuing children, so this worker
                                // does not wait in OnWorkItemQueued's throttle for its own slot.
                                lock (syncObject)
                                {
                                    Interlocked.Decrement(ref this.threadCount);
                                    workItem.HasDecrementThreadCount = true;
                                }

                                // Only pending QT targets are queued; their tasks reach
                                // UploadConfig with ChangedTarget already cleared and upload as
                                // materials.
                                var qts = parentGroup.AdGroupQTTarget.Where(x => x.LocalStatus == SEMObjectStatus.Adding
                                                            || x.LocalStatus == SEMObjectStatus.Modified
                                                            || x.LocalStatus == SEMObjectStatus.Deleted);
                                if (qts != null && qts.Count() > 0)
                                {
                                    OnCombineChildWorkItemQueued(parentGroup, WorkerProc,
                                        qts.Cast<SEMObjectBase>().ToList());
                                }
                            }
                            else if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Retargeting)
                            {
                                // RTChanged is cleared only after the setting succeeded; the catch
                                // sets it back on failure.
                                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "RTChanged", false);
                            }
                            else if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(parentGroup, "VTChanged", false);
                            }
                        }
                        catch (SEMObjectOnlineServiceException serviceException)
                        {
                            // On failure the change flags are set again, so the next upload
                            // resends the target setting.
                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "ChangedTarget", true);

                            if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Retargeting)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "RTChanged", true);
                            }
                            if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
                            {
                                SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "VTChanged", true);
                            }
                            ExceptionHandler.LogError(serviceException);
                            objsToUpload = serviceException.FailedObjectMessages.Keys;
                            // Rethrown unless the failed objects are leaf objects; leaf failures
                            // go on to the progress step below.
                            if (!objsToUpload.FirstOrDefault().IsLeafObject)
                                throw;
                        }
                        finally
                        {
                            // Runs on success and failure, so people exclusions are queued even if
                            // the visitor target fails.
                            if (parentGroup.AdGroupTargetType == AdgroupTargetInfoType.Visiting)
                            {
                                lock (syncObject)
                                {
                                    Interlocked.Decrement(ref this.threadCount);
                                    workItem.HasDecrementThreadCount = true;
                                }

                                var peoples = parentGroup.AdgroupExcludePeople.Where(x => x.LocalStatus == SEMObjectStatus.Adding
                                                            || x.LocalStatus == SEMObjectStatus.Modified
                                                            || x.LocalStatus == SEMObjectStatus.Deleted);
                                if (peoples != null && peoples.Count() > 0)
                                {
                                    OnCombineChildWorkItemQueued(parentGroup, WorkerProc,
                                        peoples.Cast<SEMObjectBase>().ToList());
                                }
                            }
                        }

                        if (objsCount > 0)
                        {
                            // Progress lists only objects not already UnChanged.
                            OnProgressChanged(new SEMManagementProgressEventArgs(objsToUpload.Where(x => !(x.LocalStatus == SEMObjectStatus.UnChanged)).ToList()));
                            // Visitor and region objects are left in their local state after the
                            // target setting is sent.
                            if (parentGroup.AdGroupTargetType != AdgroupTargetInfoType.Visiting && 
                                parentGroup.AdGroupTargetType != AdgroupTargetInfoType.Retargeting)
                            {
                                UpdateLocalObjects(objsToUpload);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is SEMObjectOnlineServiceException)
                        {
                            if (UseRetry)
                            {
                                throw;
                            }
                            int adgCount = 0;
                            // With retry off, a failed setting marks the group -1.
                            if (uploadAdGroupCompletedRecord.TryGetValue(workItem.Parent.ID, out adgCount))
                            {
                                uploadAdGroupCompletedRecord[workItem.Parent.ID] = -1;
                            }
                            HandleError(workItem.Parent, ex);
                        }
                        else
                        {
                            // Non-service errors are wrapped so the report names the objects of
                            // this task.
                            HandleError(workItem.Parent, new UploadErrorException(workItem.Parent, objsToUpload, null, ex));
                        }
                    }
                    if (IsCancelPending())
                        return;
                }
                else
                {
                    IEnumerable<SEMObjectBase> objsToUpload = null;
                    try
                    {
                        try
                        {
                            // With no targets the call sends an empty setting for the group.
                            BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(CurrentAccount).SetTargetInfo(
                               workItem.Parent as BeidouAdGroup,                         
                                null);
                            SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(workItem.Parent, "ChangedTarget", false);
                        }
                        catch (SEMObjectOnlineServiceException ex)
                        {
                            ExceptionHandler.LogError(ex);
                            throw;
                        }
                    }
                    catch (Exception exc)
                    {
                        // Any failure here marks the group -1, and it is reported without retry.
                        int adgCount = 0;
                        if (uploadAdGroupCompletedRecord.TryGetValue(workItem.Parent.ID, out adgCount))
                        {
                            uploadAdGroupCompletedRecord[workItem.Parent.ID] = -1;
                        }
                        if (exc is SEMObjectOnlineServiceException)
                        {
                            HandleError(workItem.Parent, exc);
                        }
                        else
                        {
                            HandleError(workItem.Parent, new UploadErrorException(workItem.Parent, objsToUpload, null, exc));
                        }
                    }
                }
            }
        }
        #endregion

        #region Methods

        #region CancelAsync()
        /// <summary>
        /// Cancels all asynchronous activity.
        /// </summary>
        public override void Cancel()
        {
            // A finished run cannot be cancelled. Otherwise the status is set first, so workers
            // that check IsCancelPending stop, and then the service is asked to cancel.
            if (Status == OnlineManagerStatus.WorkCompleted)
            {
                return;
            }
            Status = OnlineManagerStatus.CancelPending;
            BeidouOnlineService.OnlineService.Cancel();
        }

        public override void ResetCancel()
        {
            // Clears only the service-side cancel; Status is not changed here.
            BeidouOnlineService.OnlineService.ResetCancel();
        }
        #endregion

        #endregion

        #region retry upload

        #region processFailAfterSet
        /// <summary>
        /// 因为成功后对象的状态被设置为未改变，
        /// 成功后的失败操作只能从数据库中重新获取
        /// ，依赖本类进行操作，改写原始对象容易出问题，直接返回为失败
        /// </summary>
        private void processFailAfterSet(SEMObjectOnlineServiceException ex, SEMObjectDetailType type)
        {
            if (ex.FailedObjectMessages.Count == 0)
            {
                return;
            }
            // Only the first failed key decides the ad group; other keys in the same exception are
            // not looked at.
            var adg = ex.FailedObjectMessages.ElementAt(0).Key as BeidouAdGroup;
            // Only existing groups are handled; for a new group the method returns at once.
            if (adg == null || adg.LocalStatus == SEMObjectStatus.Adding)
            {
                return;
            }

            SEMObjectOnlineServiceException createEx = new SEMObjectOnlineServiceException();
            Dictionary<SEMObjectBase, string> errMap = new Dictionary<SEMObjectBase, string>();
            // Every object reported here gets this same message, shaped as a code followed by '_'.
            string errorCode = "-1_Code";
            // Example: a QT failure on a group with ChangedTarget set reports every QT target not
            // UnChanged; with ChangedTarget clear, errMap stays empty and the event is raised with
            // no objects.
            if (type == SEMObjectDetailType.BeidouQTWord && adg.ChangedTarget)
            {
                foreach (var item in adg.AdGroupQTTarget.ToList())
                {
                    if (item.LocalStatus != SEMObjectStatus.UnChanged)
                    {
                        errMap.Add(item, errorCode);
                    }
                }
            }
            else if (type == SEMObjectDetailType.BeidouTrade && adg.ChangedRange && adg.TargetRangeType == AdgroupTargetRangeType.Custom)
            {
                // Trade failures under a changed custom range report both the pending trades
                // returned by getAvailbleTradeForCount and the pending sites.
                foreach (var item in BeidouUtility.getAvailbleTradeForCount(adg.AdgroupTrade.ToList()))
                {
                    if (item.LocalStatus != SEMObjectStatus.UnChanged)
                    {
                        errMap.Add(item, errorCode);
                    }
                }
                foreach (var item in adg.AdgroupSite.ToList())
                {
                    if (item.LocalStatus != SEMObjectStatus.UnChanged)
                    {
                        errMap.Add(item, errorCode);
                    }
                }
            }
            else if (type == SEMObjectDetailType.BeidouInterest && adg.InterestTypeChanged
                     && adg.AdGroupInterestType == AdgroupInterestInfoType.Custom)
            {
                foreach (var item in BeidouUtility.getAvailbleInterest(adg.AdgroupInterest.Cast<SEMObjectBase>().ToList()))
                {
                    if (item.LocalStatus != SEMObjectStatus.UnChanged)
                    {
                        errMap.Add(item, errorCode);
                    }
                }
            }
            createEx.FailedObjectMessages = errMap;
            // Raised through OnErrorOccurred, not HandleError, so erroredItems and the progress
            // map are not changed here.
            OnErrorOccurred(new SEMManagementErrorEventArgs(adg,
                errMap.Keys.ToList(), null, createEx));
        }
        #endregion

        /// <summary>
        /// Splits failed objects by error code. A message is expected to start with an integer code
        /// followed by '_'. Only codes the retry engine rejects are reported now, through
        /// HandleError. Codes that cannot be parsed as int fall through to the retry list. Returns
        /// null, not an empty list, when nothing is retriable.
        /// </summary>
        private IEnumerable<SEMObjectBase> GetRetryObjects(SEMObjectBase parent, Dictionary<SEMObjectBase, string> failedObjs, SEMObjectDetailType type)
        {
            // retryObjs stays null until a retriable object appears, which callers test for.
            List<SEMObjectBase> retryObjs = null;
            Dictionary<SEMObjectBase, string> nonRetryObjs = new Dictionary<SEMObjectBase, string>();
            foreach (var item in failedObjs)
            {
                string[] tmp = item.Value.Split('_');
                if (tmp == null)
                {
                    // 无法读取状态，认为二次上传没有用
                    nonRetryObjs.Add(item.Key, item.Value);
                    continue;
                }

                int errorCode;
                // Example: a message "130_text" has code 130; if the engine says it needs no
                // retry, the object is reported now. A message whose first part is not a number,
                // such as "text", is retried.
                if (int.TryParse(tmp[0], out errorCode) && !GarveRel.Beidou.OnlineService.UploadError.BeidouNeedRetryUploadErrorEngine.Instance.NeedRetry(errorCode))
                {
                    nonRetryObjs.Add(item.Key, item.Value);
                }
                else
                {
                    if (retryObjs == null)
                    {
                        retryObjs = new List<SEMObjectBase>();
                    }
                    retryObjs.Add(item.Key);
                }
            }

            if (nonRetryObjs.Count > 0)
            {
                // 不需要重新上传的对象更新对应错误信息
                SEMObjectOnlineServiceException nonRetryObjsEx = new SEMObjectOnlineServiceException();
                nonRetryObjsEx.FailedObjectMessages = nonRetryObjs;
                // QT, Trade and Interest failures also go through processFailAfterSet, so pending
                // sibling settings of the ad group are flagged too.
                if (type == SEMObjectDetailType.BeidouQTWord || type == SEMObjectDetailType.BeidouTrade
                    || type == SEMObjectDetailType.BeidouInterest)
                {
                    processFailAfterSet(nonRetryObjsEx, type);
                }
                // Non-retriable objects are reported once here, before any retry round.
                HandleError(parent, nonRetryObjsEx);
            }

            return retryObjs;
        }

        /// <summary>
        /// Recursive retry round: a new WorkTask holding just the retriable objects is uploaded
        /// again. Each failure of that round recurses with its own FailedObjectMessages, so the set
        /// can only shrink or change to what the service reported last.
        /// </summary>
        private void RetryFailedObjects(WorkTask task, Dictionary<SEMObjectBase, string> failedObjs, Action<WorkTask> uploadFunc, int retryTimes)
        {
            SEMObjectBase parent = task.Parent;
            IEnumerable<SEMObjectBase> retryObjs = GetRetryObjects(parent, failedObjs, task.TaskType);
            if (retryObjs == null || retryObjs.Count() == 0)
            {
                return;
            }

            // With no tries left, the retriable objects are dropped silently; only the
            // non-retriable ones were reported, by GetRetryObjects.
            if (retryTimes <= 0) {
                return;
            }

            // The retry task holds only the retriable objects, under the same parent and type, so
            // the handler sees just them.
            WorkTask retryTask = new WorkTask() { Parent = parent, Task = retryObjs.ToList(), TaskType = task.TaskType };
            // The retry task shares FinishedTask with the original task. Objects that succeed on
            // retry are then counted when the original task completes.
            retryTask.FinishedTask = task.FinishedTask;

            try
            {
                // The handler runs again on the reduced list; success ends the recursion.
                uploadFunc(retryTask);
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                retryTimes--;
                if (retryTimes > 0)
                {
                    // Backoff between retry rounds, counted from RetryTimes. With RetryTimes = 5,
                    // UploadWithRetry passes 4 in. A failed round then drops it to 3 and sleeps
                    // 1000 * 2^(5-3+1) = 8 s, then 16 s at 2, then 32 s at 1. When it reaches 0
                    // the failures are reported instead of retried. The first retry round runs
                    // with no sleep.
                    Thread.Sleep((int)(1000 * Math.Pow(2, RetryTimes - retryTimes + 1)));
                    // Recurses on the new failure map, so objects that succeeded in this round are
                    // not sent again.
                    RetryFailedObjects(retryTask, ex.FailedObjectMessages, uploadFunc, retryTimes);
                }
                else
                {
                    // After the last round, configuration-type tasks also report the still-pending
                    // children of the ad group, because the group itself may already be marked
                    // unchanged.
                    if (task.TaskType == SEMObjectDetailType.BeidouQTWord || task.TaskType == SEMObjectDetailType.BeidouTrade
                    || task.TaskType == SEMObjectDetailType.BeidouInterest)
                    {
                        processFailAfterSet(ex, task.TaskType);
                    }
                    // After the last round every failure of that round is reported, retriable or
                    // not.
                    HandleError(parent, ex);
                }
            }
        }

        /// <summary>
        /// Runs one task, and on a service failure retries only the objects that failed. retryTimes
        /// counts the first attempt, so 5 means one try plus at most four retry rounds. A failure
        /// on the first attempt with retryTimes = 1 is neither retried nor reported here.
        /// </summary>
        private void UploadWithRetry(WorkTask task, Action<WorkTask> uploadFunc, int retryTimes)
        {
            try
            {
                uploadFunc(task);
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                // The first attempt uses one of the allowed tries, so retries start at retryTimes
                // - 1.
                retryTimes--;
                if (retryTimes > 0)
                {
                    // Example with retryTimes 5: the first attempt fails, 4 remain, and
                    // RetryFailedObjects runs the first retry round without waiting.
                    RetryFailedObjects(task, ex.FailedObjectMessages, uploadFunc, retryTimes);
                }
            }
        }
        #endregion


        /// <summary>
        /// Appends exactly one entry to each of the four lists per ad group, so the lists stay
        /// index-aligned with the caller's object list. Non-ad-group objects append nothing, which
        /// would misalign that list. configError is a bit mask: 1 = targeting failed, 2 = target
        /// range failed, 4 = interest failed. For example, a failed range and interest on one group
        /// give 2 | 4 = 6.
        /// </summary>
        private void ProcessGroupConfigError(SEMObjectBase obj, string errorMsg, List<bool> targetChangedList, List<bool> rangeChangedList, List<bool> interestChangedList, List<int> configErrors, bool isAdd)
        {
            var adg=obj as BeidouAdGroup;

            if (adg == null)
            {
                return;
            }

            int configError = 0;//第一位也就是值为1的时候表示定向失败,第二位表示范围失败

            bool targetchanged = false;
            // A new group counts as failed for a setting whenever the service reported any error
            // and the setting is not off. An existing group counts only when that setting was also
            // marked changed.
            if (isAdd)
            {
                // For a new group any message counts as a targeting failure unless the target type
                // is None. Example: a new group with Query target, custom range and interest All
                // that gets a message has bits 1 and 2 set, giving 3.
                targetchanged = !string.IsNullOrEmpty(errorMsg) && adg.AdGroupTargetType!=AdgroupTargetInfoType.None;
            }
            else
            {
                // For an existing group the message counts only when ChangedTarget is set.
                targetchanged = adg.ChangedTarget ? !string.IsNullOrEmpty(errorMsg) : false;
            }
            if (targetchanged)
            {
                configError |= 1;
            }
            targetChangedList.Add(targetchanged);

            bool rangechanged = false;
            if (isAdd)
            {
                rangechanged = !string.IsNullOrEmpty(errorMsg) && adg.TargetRangeType!=AdgroupTargetRangeType.All;
            }
            else
            {
                // For an existing group a range failure needs both a message and ChangedRange.
                rangechanged = !string.IsNullOrEmpty(errorMsg) && adg.ChangedRange; 
            }
            if (rangechanged)
            {
                configError |= 2;
            }
            rangeChangedList.Add(rangechanged);

            bool interestchanged = false;
            if (isAdd)
            {
                // For a new group any non-All interest type counts; for an existing one only when
                // InterestTypeChanged is set.
                interestchanged = adg.AdGroupInterestType != AdgroupInterestInfoType.All && !string.IsNullOrEmpty(errorMsg);
            }
            else
            {
                interestchanged = adg.InterestTypeChanged && !string.IsNullOrEmpty(errorMsg);
            }
            if (interestchanged)
            {
                configError |= 4;
            }
            interestChangedList.Add(interestchanged);

            //保存失败标志，当获取任务完成之后，置上标志
            configErrors.Add(configError);
        }

        /// <summary>
        /// Reports the objects as failed without sending them: every object gets the same message,
        /// and one error event is raised against the group. HandleError is not called, so the
        /// progress map, failedParent and the trade and interest parent handling are skipped.
        /// </summary>
        private void ProcessFailForGroupConfig(SEMObjectBase group, List<SEMObjectBase> objs)
        {
            if (objs == null || objs.Count == 0)
            {
                return;
            }

            SEMObjectOnlineServiceException createEx = new SEMObjectOnlineServiceException();
            Dictionary<SEMObjectBase, string> errMap = new Dictionary<SEMObjectBase, string>(objs.Count);
            string errorCode = "-1_Code";
            foreach (var item in objs)
            {
                errMap.Add(item, errorCode);
            }
            createEx.FailedObjectMessages = errMap;
            OnErrorOccurred(new SEMManagementErrorEventArgs(group,
                errMap.Keys.ToList(), null, createEx));
        }

        /// <summary>
        /// 获取修改了价格的行业对象列表
        /// </summary>
        /// <param name="changedObjects"></param>
        /// <returns></returns>
        private List<SEMObjectBase> GetPriceChangedTrade(List<SEMObjectBase> changedObjects)
        {
            if (changedObjects == null || changedObjects.Count == 0)
            {
                return changedObjects;
            }
            SEMObjectDetailType type = changedObjects.First().ObjectDetailType;

            // Backups are looked up for SEMObjectManagementManager's CurrentAccount, not for this
            // manager's CurrentAccount.
            var AccountDataResult = SEMObjectManagementManager.Manager.GetObjectsBak(
                SEMObjectManagementManager.Manager.CurrentAccount,
                changedObjects, type, -1, -1);

            IDictionary<long, SEMObjectBase> findtrade = new Dictionary<long, SEMObjectBase>();
            foreach (var itrade in AccountDataResult.Result)
            {
                findtrade.Add(itrade.ID, itrade);
            }
            List<SEMObjectBase> priceChangedTrades = new List<SEMObjectBase>();
            foreach (var ctrade in changedObjects)
            {
                if (findtrade.ContainsKey(ctrade.ID))
                {
                    // Example: a trade priced 1.5 whose backup says 1.2 is kept; one whose backup
                    // says 1.5 is dropped, as is a trade with no backup.
                    BeidouTrade origTrade = findtrade[ctrade.ID] as BeidouTrade;
                    BeidouTrade changedTrade = ctrade as BeidouTrade;
                    //价格一致则说明没有做修改
                    if (changedTrade.Price != origTrade.Price)
                    {
                        priceChangedTrades.Add(ctrade);
                    }
                }
            }
            return priceChangedTrades;
        }

        /// <summary>
        /// A top-level trade is kept out of the delete list while any subtrade of it, not in this
        /// batch, remains on the ad group.
        /// </summary>
        private List<BeidouTrade> GetToDeleteTrade(List<BeidouTrade> inputTrades)
        {
            List<BeidouTrade> list = new List<BeidouTrade>();
            foreach (var trade in inputTrades)
            {
                // Subtrades are always kept in the result; a top-level trade only when no other
                // subtrade of it remains on the group.
                if(trade.ParentCategoryID==null)
                {
                    int count = 0;
                    var adg=trade.Parent as BeidouAdGroup;
                    foreach (var child in adg.AdgroupTrade)
                    {
                        // Example: deleting top trade 10 alone while its subtrade stays on the
                        // group keeps trade 10 locally; deleting 10 and the subtrade together
                        // removes both.
                        if (child.ParentCategoryID != null && child.ParentCategoryID==trade.TradeID
                            && !inputTrades.Contains(child))
                        {
                            count = 1;
                            break;
                        }
                    }
                    if (count == 0)
                    {
                        list.Add(trade);
                    }
                }
                else
                {
                    list.Add(trade);
                }
            }
            return list;
        }

        /// <summary>
        /// Remaps failed trades. A failed top-level trade that has subtrades in the static trade
        /// list passes its error to its adding or deleting subtrades on the ad group instead. When
        /// it has no subtrades, the error stays on itself.
        /// </summary>
        private void ProcessExceptionForTrade(SEMObjectOnlineServiceException ex)
        {
            Dictionary<SEMObjectBase, string> errMap = new Dictionary<SEMObjectBase, string>();
            int count;
            List<SEMObjectBase> childTrades;
            foreach (var item in ex.FailedObjectMessages.Keys)
            {
                BeidouTrade trade = item as BeidouTrade;
                // Non-trades and subtrades keep their own message unchanged.
                if (trade == null || trade.ParentCategoryID != null)
                {
                    errMap.Add(item, ex.FailedObjectMessages[item]);
                }
                else
                {
                    // Subtrades are counted in the static trade list, not on the group.
                    count = GarveRel.Beidou.Manager.BeidouTradeEngine.Instance.StaticTradeList.Where(j => j.ParentID == trade.TradeID).Count();
                    if (count == 0)
                    {
                        errMap.Add(item, ex.FailedObjectMessages[item]);
                    }
                    else
                    {
                        // Only the group's Adding or Deleted subtrades take over the message.
                        childTrades = (trade.Parent as BeidouAdGroup).AdgroupTrade.Where(x => x.ParentCategoryID == trade.TradeID
                            && (x.LocalStatus == SEMObjectStatus.Adding || x.LocalStatus == SEMObjectStatus.Deleted)).Cast<SEMObjectBase>().ToList();
                        foreach (var childTrade in childTrades)
                        {
                            errMap.Add(childTrade, ex.FailedObjectMessages[item]);
                        }
                    }
                }
            }
            // The exception's failure map is replaced, so later partial-success filtering works on
            // the remapped objects.
            ex.FailedObjectMessages = errMap;
        }

        /// <summary>
        /// When an interest or exclusion fails to delete, the pending add of the same InterestID on
        /// the opposite list is put into noAddIts. UploadNewObjects then holds that add back.
        /// </summary>
        private void ProcessExceptionForIT(SEMObjectOnlineServiceException ex)
        {
            List<long> tmpList = new List<long>();
            foreach (var item in ex.FailedObjectMessages.Keys)
            {
                // Example: deleting the interest with InterestID 300 fails; an exclusion with the
                // same InterestID that is Adding on the same group is added to noAddIts and held
                // back by UploadNewObjects.
                BeidouAdGroup parent = item.Parent as BeidouAdGroup;
                if (parent != null)
                {
                    if (item.ObjectDetailType == SEMObjectDetailType.BeidouInterest)
                    {
                        tmpList.AddRange(parent.AdgroupExcludeInterest.Where(x => x.InterestID == (item as BeidouInterest).InterestID
                            && x.LocalStatus == SEMObjectStatus.Adding).Select(y => y.ID));
                    }
                    else if (item.ObjectDetailType == SEMObjectDetailType.BeidouExcludeInterest)
                    {
                        tmpList.AddRange(parent.AdgroupInterest.Where(x => x.InterestID == (item as BeidouExcludeInterest).InterestID
                            && x.LocalStatus == SEMObjectStatus.Adding).Select(y => y.ID));
                    }
                }
            }
            if (tmpList.Count > 0)
            {
                // noAddIts is shared by workers, so additions take the static lock.
                lock (syncObject)
                {
                    noAddIts.AddRange(tmpList);
                }
            }
        }
    }
    #endregion
}
