/*
 * Runs online download and upload work against a remote ad service for one account at a time, on
 * top of SEMOnlineManagerBase. Two shared instances, one for downloads and one for uploads, are
 * created lazily through GetTransientPhoenixOnlineManager, with the worker limit read once from
 * user config. Downloads set the current account and state, then hand work to
 * DownloadRecentManager or DownloadTaskManager on a pool thread; status downloads run on the
 * caller's thread. Uploads go type by type and, within a type, deleted, changed, then new objects,
 * split into batches that up to maxWorkerCount pool threads pull from one shared list while the
 * caller waits on a CountdownEvent. Failures go through the HandleError overloads, which collect
 * errored items, raise error events and store validation errors; password failures add the account
 * ID to InvalidatePassword.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GarveRel.Beidou;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.SEMObjects;
using GarveRel.Shared;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.SEMObjectManagement
{
    public sealed class SEMOnlineManager : SEMOnlineManagerBase
    {
        /// <summary>
        /// Lock used by the double-checked creation of both static manager instances, so two
        /// threads reading either property at once build only one object.
        /// </summary>
        private static object syncObject = new object();
        /// <summary>
        /// Static lock, so UpdateParentsStatusByChildren calls from every upload worker thread and
        /// every manager instance run one at a time.
        /// </summary>
        private static object lockForHasChangedChild = new object();
        /// <summary>
        /// 线程处理的最大数量
        /// </summary>
        private static int maxWorkerCount;
        /// <summary>
        /// Download instance, created on the first read of PhoenixOnlineManager and then reused.
        /// </summary>
        private static SEMOnlineManager phoenixOnlineManager;
        //用于上传的model
        private static SEMOnlineManager phoenixUploadOnlineManager;
        /// <summary>
        /// Account IDs flagged with a password failure, filled by HandlePasswordError and
        /// HandleError(Exception) while holding a lock on the set itself; adding an ID already
        /// present has no effect, and nothing in this class removes entries.
        /// </summary>
        public static HashSet<long> InvalidatePassword = new HashSet<long>();
        #region Private Fields

        /// <summary>
        /// 保存下载的消息
        /// </summary>
        private string message;
        #endregion

        /// <summary>
        /// Largest number of objects sent in one service call, per object type; GetMaxNumberCount
        /// reads it with the indexer, so a type not added in the constructor (such as PhoenixUser)
        /// throws KeyNotFoundException.
        /// </summary>
        private Dictionary<SEMObjectDetailType, int> maxNumberCountDict;
        /// <summary>
        /// Replaced by every UploadAction call and signalled once by each worker it starts;
        /// UploadAction waits on it before returning, so the batches of one instance finish one
        /// group at a time.
        /// </summary>
        private CountdownEvent uploadCountDownLatch;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SEMOnlineManager"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        private SEMOnlineManager(IServiceProvider serviceProvider)
            : base(serviceProvider)
        {
            // The handler slot is static, so the most recently constructed manager is the one
            // whose HandlePasswordError receives password errors.
            BuilErrorHandlers();
            // Batch sizes: accounts go one per call, folders 20, monitors 2000, the rest use the
            // service's limits; if the keyword limit were 100, 250 keywords would be sent as 100,
            // 100 and 50.
            maxNumberCountDict = new Dictionary<SEMObjectDetailType, int>();
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixAccount, 1);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixCampaign, PhoenixOnlineService.OnlineService.MaxNumberOfPlansInBatch);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixAdGroup, PhoenixOnlineService.OnlineService.MaxNumberOfUnitsInBatch);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixKeyword, PhoenixOnlineService.OnlineService.MaxNumberOfKeywordsInBatch);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixAd, PhoenixOnlineService.OnlineService.MaxNumberOfAdsInBatch);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixSublinkAd, PhoenixOnlineService.OnlineService.MaxNumberOfSublinkAdsInBatch);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixFolder, 20);
            maxNumberCountDict.Add(SEMObjectDetailType.PhoenixMonitor, 2000);
        }
        /// <summary>
        /// Runs once per process, so ThreadCount is read a single time and later config changes do
        /// not reach maxWorkerCount; a ThreadCount of zero makes UploadAction start no workers, so
        /// uploads need a positive value.
        /// </summary>
        static SEMOnlineManager()
        {
            IFileConfig config = ConfigService.GetConfigService<IFileConfig>();
            OptionConfig.OnlineManagerSection section = config.GetUserConfig<OptionConfig.OnlineManagerSection>();
            maxWorkerCount = section.ThreadCount;
        }
        #endregion

        #region Static Properties
        /// <summary>
        /// 在线管理器，用于执行下载
        /// </summary>
        public static SEMOnlineManager PhoenixOnlineManager
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops a
                // second thread that waited on the lock from building another instance.
                if (phoenixOnlineManager == null)
                    lock (syncObject)
                    {
                        if (phoenixOnlineManager == null)
                            phoenixOnlineManager = GetTransientPhoenixOnlineManager();
                    }
                return phoenixOnlineManager;
            }
        }

        /// <summary>
        /// 在线管理器，用于执行上传
        /// </summary>
        public static SEMOnlineManager PhoenixUploadOnlineManager
        {
            get
            {
                // Same double-checked creation as PhoenixOnlineManager, but a separate object, so
                // upload Status, CurrentAccount and the latch stay apart from download state.
                if (phoenixUploadOnlineManager == null)
                    lock (syncObject)
                    {
                        if (phoenixUploadOnlineManager == null)
                            phoenixUploadOnlineManager = GetTransientPhoenixOnlineManager();
                    }
                return phoenixUploadOnlineManager;
            }
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Builds a new, unshared manager on PhoenixServiceContainer with the configured worker
        /// limit; the two static properties call this once each, and its constructor re-points the
        /// static password handler at the new instance.
        /// </summary>
        public static SEMOnlineManager GetTransientPhoenixOnlineManager()
        {
            var onlineManager = new SEMOnlineManager(SEMObjectServicesContainer.PhoenixServiceContainer);
            onlineManager.MaximumWorkerThreads = maxWorkerCount;
            return onlineManager;
        }
        #endregion

        /// <summary>
        /// Points the inherited serviceProvider at the general container and resolves changeService
        /// again from it, so the change service comes from that container from then on.
        /// </summary>
        public void ResetOnlineManager()
        {
            serviceProvider = SEMObjectServicesContainer.GeneralServiceContainer;
            changeService = GetService<ISEMObjectChangeService>();
        }

        private void BuilErrorHandlers()
        {
            GarveRel.PhoenixManagementObjects.OnlineService.ErrorUtil.PasswordErrorHandler = HandlePasswordError;
        }

        #region Upload Methods

        #region Private methods

        /// <summary>
        /// Returns a list aligned index by index with changedObjects: the backup copy from
        /// GetObjectsBak when one has the same ID, else a placeholder of the same type with ID -1.
        /// Null input returns null; an empty sequence throws at First, so callers pass at least one
        /// object. Example: changed IDs [5, 9] with only 9 in the backup give [placeholder(-1),
        /// backup 9].
        /// </summary>
        private List<SEMObjectBase> GetOriginalObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> changedObjects)
        {
            if (changedObjects == null)
            {
                return null;
            }

            var originalObjects = new List<SEMObjectBase>(changedObjects.Count());
            // The type comes from the first object, so every object in the call must share one
            // detail type.
            var objectType = changedObjects.First().ObjectDetailType;
            var dbObjects = SEMObjectManagementManager.Manager.GetObjectsBak(account, changedObjects, objectType, -1, -1);
            IDictionary<long, SEMObjectBase> objDict = new Dictionary<long, SEMObjectBase>();
            foreach (var dbObject in dbObjects.Result)
            {
                // Dictionary.Add throws on a repeated key, so the backup result must hold at most
                // one row per ID.
                objDict.Add(dbObject.ID, dbObject);
            }

            foreach (var changedObject in changedObjects)
            {
                if (objDict.ContainsKey(changedObject.ID))
                {
                    originalObjects.Add(objDict[changedObject.ID]);
                    continue;
                }
                else
                {
                    // No backup copy, so a blank object of the matching type stands in; keywords
                    // get a PhoenixOrderItem.
                    switch (objectType)
                    {
                        case SEMObjectDetailType.PhoenixAccount:
                            originalObjects.Add(new PhoenixAccount(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixAd:
                            originalObjects.Add(new PhoenixAd(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixAdGroup:
                            originalObjects.Add(new PhoenixAdGroup(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixCampaign:
                            originalObjects.Add(new PhoenixCampaign(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixKeyword:
                            originalObjects.Add(new PhoenixOrderItem(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixUser:
                            originalObjects.Add(new PhoenixUser(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixFolder:
                            originalObjects.Add(new PhoenixFolder(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixMonitor:
                            originalObjects.Add(new PhoenixMonitor(-1L));
                            break;
                        case SEMObjectDetailType.PhoenixSublinkAd:
                            originalObjects.Add(new PhoenixSublinkAd(-1L));
                            break;
                        default:
                            // Any type outside the listed ones stops the whole batch with an
                            // exception.
                            throw new ApplicationException("wrong type here");
                    }
                }
            }

            return originalObjects;
        }

        /// <summary>
        /// 更新对象的状态，并Touch对象，以能下载最新数据
        /// </summary>
        /// <param name="objectsToUpdate"></param>
        private void UpdateLocalObjects(IEnumerable<SEMObjectBase> objectsToUpdate)
        {
            // Materialized once so every update below works on the same list and the source
            // sequence is not enumerated again.
            var updatedObjects = objectsToUpdate.ToList();
            //update local status
            SEMObjectManagementManager.Manager.UpdateObjects(updatedObjects, "LocalStatus", SEMObjectStatus.NotChanged);
            //更新LocalState，有效的状态都设为0
            SEMObjectManagementManager.Manager.UpdateObjects(updatedObjects, "LocalState", updatedObjects.Select(item => (SEMObjectStates)((long)item.LocalState & ~(0x3C)) ));
            //Touch上传的对象及父对象，以在下载的时候更新
            SEMObjectManagementManager.Manager.SetParentState(updatedObjects, 0);
            // Parent status is recomputed from children, and concurrent upload batches share
            // parents, so this step is serialized through the static lock.
            lock (lockForHasChangedChild)
            {
                SEMObjectManagementManager.Manager.UpdateParentsStatusByChildren(updatedObjects);
            }
        }

        /// <summary>
        /// Refreshes keyword, ad and sublink ad statuses on the caller's thread: for each type it
        /// reads local objects, fetches their statuses online, writes them back by ID and reports
        /// "type|count". Cancel is checked before every fetch and every write; a cancel sets
        /// WorkCompleted and returns with the earlier types already updated. Any exception goes to
        /// the base handler, after which the status is set to WorkCompleted and then Idle.
        /// </summary>
        public void DownloadKeywordAdStatus(SEMAccountBase account)
        {
            // Sets both cultures so resource text and formatting on this thread follow
            // CultureChanger's culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            Reset();
            CurrentAccount = account;
            Status = OnlineManagerStatus.Working;
            // Keeps the shared upload manager's CurrentAccount on the same account as this
            // download.
            PhoenixUploadOnlineManager.CurrentAccount = account;
            ErrorState = SEMObjectStates.Download;
            OnlineService = GetService<ISEMOnlineService>();
            try
            {
                //下载关键词状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_DownloadKeywordStatus));
                var keywords = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixKeyword, null);
                var keywordDict = PhoenixOnlineService.OnlineService.GetLeafObjectsStatus(account, SEMObjectDetailType.PhoenixKeyword, keywords);
                //更新关键词状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_UpdateKeywordStatus));
                SEMObjectManagementManager.Manager.UpdateObjectStatusByIds(account, keywordDict, SEMObjectDetailType.PhoenixKeyword);
                // With 120 entries in the status dictionary this reports "keywordStatus|120".
                message = "keywordStatus|" + keywordDict.Count().ToString();
                OnProgressChanged(new SEMManagementProgressEventArgs(account, message));
                //下载创意状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_DownloadAdStatus));
                var ads = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixAd, null);
                var adDict = PhoenixOnlineService.OnlineService.GetLeafObjectsStatus(account, SEMObjectDetailType.PhoenixAd, ads);
                //更新创意状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_UpdateAdStatus));
                SEMObjectManagementManager.Manager.UpdateObjectStatusByIds(account, adDict, SEMObjectDetailType.PhoenixAd);
                message = "adStatus|" + adDict.Count().ToString();
                OnProgressChanged(new SEMManagementProgressEventArgs(account, message));
                //下载推广链接创意状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_DownloadSublinkAdStatus));
                var sublinkAds = SEMObjectManagementManager.Manager.GetChildObjects(account, SEMObjectDetailType.PhoenixSublinkAd, null);
                var sublinkAdDict = PhoenixOnlineService.OnlineService.GetLeafObjectsStatus(account, SEMObjectDetailType.PhoenixSublinkAd, sublinkAds);
                //更新推广链接创意状态
                if (IsCancelPending())
                {
                    Status = OnlineManagerStatus.WorkCompleted;
                    return;
                }
                OnProgressChanging(new SEMManagementProgressEventArgs(account, SR.Download_Process_UpdateSublinkAdStatus));
                SEMObjectManagementManager.Manager.UpdateObjectStatusByIds(account, sublinkAdDict, SEMObjectDetailType.PhoenixSublinkAd);
                message = "sublinkAdStatus|" + sublinkAdDict.Count().ToString();
                OnProgressChanged(new SEMManagementProgressEventArgs(account, message));
                Status = OnlineManagerStatus.WorkCompleted;
            }
            catch (Exception e)
            {
                base.HandleError(account, e);
                Status = OnlineManagerStatus.WorkCompleted; Status = OnlineManagerStatus.Idle;
            }
        }

        /// <summary>
        /// Starts a download only when IsWorkPending is false; otherwise it returns without doing
        /// anything. Under a lock on this instance it resets state, removes the account from the
        /// changed-account list, then queues an incremental download (isOverwrite false,
        /// DownloadRecentManager) or a full one (DownloadTaskManager) on the thread pool. The
        /// method returns before the download runs, and progress reaches callers through Status.
        /// </summary>
        public void DownloadChanges(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isOverwrite, bool isIncludedFolders)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            if (!IsWorkPending())
            {
                lock (this)
                {
                    Reset();
                    CurrentAccount = account;
                    PhoenixUploadOnlineManager.CurrentAccount = account;
                    ErrorState = SEMObjectStates.Download;

                    OnlineService = GetService<ISEMOnlineService>();
                    IsDownload = true;
                    IsIncludedFolders = isIncludedFolders;

                    //下载前,如果清除账户列表里原下载的账户
                    lock (GarveRel.PhoenixManagementObjects.PhoenixOnlineService.AccountChangedList)
                    {
                        // The list is shared across threads, so the removal happens while holding
                        // a lock on the list.
                        GarveRel.PhoenixManagementObjects.PhoenixOnlineService.AccountChangedList.Remove(account.ID);
                    }
                    if (!isOverwrite)
                    {
                        // Prepared before queuing so the worker finds the account, campaigns and
                        // folder choice already set.
                        DownloadRecentManager.Instance.InitDownload(account, campaigns, IsIncludedFolders);
                        ThreadPool.QueueUserWorkItem(new WaitCallback(UpdateAccountByFile), this);
                    }
                    else
                    {
                        // Inputs go onto the singleton first because DownloadAccountByFile calls
                        // Download with no arguments.
                        DownloadTaskManager.Instance.DownloadAccount = account;
                        DownloadTaskManager.Instance.Campaigns = campaigns;
                        DownloadTaskManager.Instance.IsIncludedFolders = IsIncludedFolders;
                        ThreadPool.QueueUserWorkItem(new WaitCallback(DownloadAccountByFile), this);
                    }
                }
            }
        }

        /// <summary>
        /// 用v2的记录文件方式
        /// </summary>
        /// <param name="dt"></param>
        private void UpdateAccountByFile(object dt)
        {
            // Runs on a pool thread. It routes the singleton's status callbacks to this manager's
            // Status, tests the connection so a connection failure stops the work before any
            // download, then downloads. A FailedException is logged as info and reported as
            // Canceled; any other exception goes to the error handler, raises the ended event with
            // DownloadError_All, reports WorkCompleted and leaves this manager Idle. The callback
            // is assigned, not added, so the manager that started the download last receives the
            // updates.
            DownloadRecentManager.Instance.StatusChanged = (mStatus) =>
            {
                Status = mStatus;
            };
            try
            {
                OnlineService.TestConnection();
                DownloadRecentManager.Instance.Download();
            }
            catch (FailedException ex)
            {
                LogUtil.Info(ex.Message);
                if (DownloadRecentManager.Instance.StatusChanged != null)
                {
                    DownloadRecentManager.Instance.StatusChanged(OnlineManagerStatus.Canceled);
                }
            }
            catch (Exception e)
            {
                base.HandleError(CurrentAccount, e);
                LogUtil.Error(e.Message);
                DownloadRecentManager.Instance.OnProcessEnded(new ProgressEndedArgs(DownloadRecentManager.Instance.TaskResult, SR.DownloadError_All));
                if (DownloadRecentManager.Instance.StatusChanged != null)
                {
                    DownloadRecentManager.Instance.StatusChanged(OnlineManagerStatus.WorkCompleted);
                }
                Status = OnlineManagerStatus.Idle;
            }
        }

        /// <summary>
        /// 下载该账户方法
        /// </summary>
        /// <param name="dt"></param>
        private void DownloadAccountByFile(object dt)
        {
            // Same flow as UpdateAccountByFile for a full download through DownloadTaskManager,
            // except that after a general error this manager's status is left at whatever the
            // WorkCompleted callback sets.
            DownloadTaskManager.Instance.StatusChanged = (mStatus) =>
            {
                Status = mStatus;
            };
            try
            {
                OnlineService.TestConnection();
                DownloadTaskManager.Instance.Download();
            }
            catch (FailedException ex)
            {

                LogUtil.Info(ex.Message);
                if (DownloadTaskManager.Instance.StatusChanged != null)
                {
                    DownloadTaskManager.Instance.StatusChanged(OnlineManagerStatus.Canceled);
                }
            }
            catch (Exception e)
            {
                HandleError(CurrentAccount, e);
                LogUtil.Error(e.Message);
                DownloadTaskManager.Instance.OnProcessEnded(new ProgressEndedArgs(DownloadTaskManager.Instance.TaskResult, SR.DownloadError_All));
                if (DownloadTaskManager.Instance.StatusChanged != null)
                {
                    DownloadTaskManager.Instance.StatusChanged(OnlineManagerStatus.WorkCompleted);
                }
            }
        }

        /// <summary>
        /// Fetches the account's campaigns straight from the online service, not the local store;
        /// CurrentAccount is set first so errors raised during the call are tied to this account.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllCampaigns(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType childObjectType)
        {
            CurrentAccount = account;
            return PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign);
        }
        #endregion

        #region Upload
        /// <summary>
        /// Resets state, switches error handling to upload mode, sets Working and queues the upload
        /// on the thread pool, returning at once; callers learn that it has finished when Status
        /// becomes WorkCompleted.
        /// </summary>
        public void UploadChanges(SEMAccountBase account, Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>> allUploadObjects)
        {
            Reset();
            CurrentAccount = account;
            IsDownload = false;
            ErrorState = SEMObjectStates.Upload;
            OnlineService = GetService<ISEMOnlineService>();
            Status = OnlineManagerStatus.Working;

            ThreadPool.QueueUserWorkItem(UploadChangesWorker, allUploadObjects);
        }


        /// <summary>
        /// Uploads in fixed type order, parents before children (campaigns, ad groups, keywords,
        /// ads, sublink ads) and then folders and monitors. Accounts are not in this list;
        /// UploadAccount handles them. Any exception is logged, and the finally block sets
        /// WorkCompleted in every case.
        /// </summary>
        private void UploadChangesWorker(object state)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                var allUploadObjects = (Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>>)state;

                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixCampaign);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixAdGroup);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixKeyword);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixAd);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixSublinkAd);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixFolder);
                UploadObjects(allUploadObjects, SEMObjectDetailType.PhoenixMonitor);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
            finally
            {
                Status = OnlineManagerStatus.WorkCompleted;
            }
        }

        /// <summary>
        /// Sends one type in three passes, deleted, then changed, then new, each leaving out
        /// objects IsIgnoredUploadObject rejects; a missing or empty entry for the type returns at
        /// once. Example: 3 deleted, 5 changed and 2 new keywords give three UploadAction calls of
        /// 3, 5 and 2, with cancel checked before each pass.
        /// </summary>
        private void UploadObjects(Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>> allUploadObjects, SEMObjectDetailType objectType)
        {
            if (IsCancelPending())
                return;
            if (!allUploadObjects.ContainsKey(objectType) || allUploadObjects[objectType].Count <= 0)
                return;
            
            var changedObjects = allUploadObjects[objectType].ToList();

            var newObjects = changedObjects.Where(obj => obj.LocalStatus == SEMObjectStatus.Deleted && !IsIgnoredUploadObject(obj)).ToList();
            UploadAction(newObjects);

            if (IsCancelPending())
                return;
            
            newObjects = changedObjects.Where(obj => obj.LocalStatus == SEMObjectStatus.Changed && !IsIgnoredUploadObject(obj)).ToList();

            UploadAction(newObjects);

            if (IsCancelPending())
                return;
            
            newObjects = changedObjects.Where(obj => obj.LocalStatus == SEMObjectStatus.New && !IsIgnoredUploadObject(obj)).ToList();

            UploadAction(newObjects);            
        }
        /// <summary>
        /// Worker count is the number of batches rounded up, capped at maxWorkerCount. Example:
        /// 2500 objects with a batch size of 1000 give 2 + 1 = 3; with maxWorkerCount 2 only 2
        /// workers start, and together they still drain all 3 batches from the shared list. Wait
        /// blocks the calling thread until every worker has signalled.
        /// </summary>
        private void UploadAction(List<SEMObjectBase> uploadObjects)
        {
            if (IsCancelPending())
                return;
            if (uploadObjects.Count > 0)
            {
                var maxNumberCount = GetMaxNumberCount(uploadObjects.First().ObjectDetailType);
                var threadCount = (uploadObjects.Count / maxNumberCount) + (uploadObjects.Count % maxNumberCount > 0 ? 1 : 0);
                threadCount = threadCount <= maxWorkerCount ? threadCount : maxWorkerCount;
                //获得处理的线程数量
                uploadCountDownLatch = new CountdownEvent(threadCount);
                while (threadCount-- > 0)
                {
                    ThreadPool.QueueUserWorkItem(UploadActionWorker, uploadObjects);
                }
                uploadCountDownLatch.Wait();
            } 
        }
        /// <summary>
        /// Each worker repeatedly takes up to one batch from the front of the shared list under a
        /// lock and sends it according to the batch's local status. It stops when the list is
        /// empty, a cancel is pending, or erroredItems exceeds MaximumErrors; objects still in the
        /// list at that point are not sent. A failing batch is logged and the loop moves on to the
        /// next one.
        /// </summary>
        private void UploadActionWorker(object state)
        {
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
                List<SEMObjectBase> objectsToUpload = (List<SEMObjectBase>)state;

                //while 循环，防止大集合（objectsToUpload,在1000条以上）下的单次调用超时，
                //这种情况下，将集合再按照限制值拆分多次调用上传
                while (objectsToUpload.Count > 0)
                {
                    // The comparison is strict: with MaximumErrors at 10, workers stop once 11
                    // items have errored.
                    if (IsCancelPending() || erroredItems.Count > MaximumErrors)
                        break;
                    IList<SEMObjectBase> uploadObjects;
                    lock (objectsToUpload)
                    {
                        // Checked again inside the lock because another worker may have emptied
                        // the list after the outer while test.
                        if (objectsToUpload.Count > 0)
                        {
                            var maxNumberCount = GetMaxNumberCount(objectsToUpload.First().ObjectDetailType);
                            if (objectsToUpload.Count >= maxNumberCount)
                            {
                                uploadObjects = objectsToUpload.Take(maxNumberCount).ToList();
                                // With 2500 objects and a batch size of 1000, the first take
                                // leaves 1500, then 500, and the last worker to arrive takes the
                                // remaining 500 through the else branch.
                                objectsToUpload.RemoveRange(0, maxNumberCount);
                            }
                            else
                            {
                                uploadObjects = objectsToUpload.ToList();
                                objectsToUpload.Clear();
                            }                            
                        }
                        else
                            break;
                    }
                    try
                    {
                        //because this list is not empty, we can get the status from the collection
                        switch (uploadObjects.First().LocalStatus)
                        {
                            case SEMObjectStatus.Deleted:
                                UploadDeletedObjects(uploadObjects);
                                break;
                            case SEMObjectStatus.Changed:
                                UploadChangedObjects(uploadObjects);
                                break;
                            case SEMObjectStatus.New:
                                UploadNewObjects(uploadObjects);
                                break;
                        }
                    }
                    catch (Exception ex)
                    {
                        ExceptionHandler.LogError(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
            }
            finally
            {
                // Signalled in finally so every started worker counts down exactly once, even
                // after an exception, and Wait in UploadAction can return.
                uploadCountDownLatch.Signal();
            }

        }

        /// <summary>
        /// True means the object is left out of this upload. Objects already flagged
        /// UploadedSuccessfully are skipped first. Ad groups are skipped when their parent failed
        /// to download; ads, keywords and sublink ads when the parent or the grandparent failed;
        /// monitors when the parent or the watched object failed, or when the watched object is
        /// itself ignored (checked recursively). Any exception, such as a missing parent, is logged
        /// and counts as ignored; other types return false.
        /// </summary>
        private bool IsIgnoredUploadObject(SEMObjectBase semObject)
        {
            //LocalState为1：表示该对象已被修改，但已经上传成功，这时候是需要忽略的
            if ((semObject.LocalState & SEMObjectStates.UploadedSuccessfully) == SEMObjectStates.UploadedSuccessfully)
                return true;
            try
            {
                switch (semObject.ObjectDetailType)
                {
                    case SEMObjectDetailType.PhoenixAdGroup:
                        //检查父对象（SEMCampaignBase）是否下载完整
                        //单元对象，只需要验证直接父对象Campaign就够了
                        return (semObject.Parent.LocalState & SEMObjectStates.DownloadFailed) == SEMObjectStates.DownloadFailed;
                    case SEMObjectDetailType.PhoenixAd:
                    case SEMObjectDetailType.PhoenixKeyword:
                    case SEMObjectDetailType.PhoenixSublinkAd:
                        //检查父对象（SEMAdGroupBase）是否下载完整
                        //创意，关键词，只需要验证直接父对象就够了
                        return (semObject.Parent.LocalState & SEMObjectStates.DownloadFailed) == SEMObjectStates.DownloadFailed ||
                            (semObject.Parent.Parent.LocalState & SEMObjectStates.DownloadFailed) == SEMObjectStates.DownloadFailed;
                    case SEMObjectDetailType.PhoenixMonitor:
                        return (semObject.Parent.LocalState & SEMObjectStates.DownloadFailed) == SEMObjectStates.DownloadFailed ||
                            (((PhoenixMonitor)semObject).MonitorObject.LocalState & SEMObjectStates.DownloadFailed) == SEMObjectStates.DownloadFailed
                             || IsIgnoredUploadObject(((PhoenixMonitor)semObject).MonitorObject);
                    default:
                        break;
                }
            }
            catch (Exception e)
            {
                GarveRel.Shared.ExceptionHandler.LogError(e);
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得调用Api的时候每次能处理的最大对象数量
        /// </summary>
        /// <param name="objectDetailType"></param>
        /// <returns></returns>
        private int GetMaxNumberCount(SEMObjectDetailType objectDetailType)
        {
            // Throws KeyNotFoundException for types missing from maxNumberCountDict.
            return maxNumberCountDict[objectDetailType];
        }

        /// <summary>
        /// Uploads the account object itself on the caller's thread, and only when no cancel is
        /// pending and the service test passes. It sends the account with its backup copy, then
        /// clears its local status, resets object state and reports progress. Service errors raise
        /// an error event for the failed objects; any other exception is wrapped and passed to
        /// HandleError(Exception).
        /// </summary>
        public void UploadAccount(SEMAccountBase account)
        {
            CurrentAccount = account;
            IsDownload = false;
            ErrorState = SEMObjectStates.Upload;
            OnlineService = GetService<ISEMOnlineService>();
            if (!IsCancelPending() && TestOnlineService())
            {
                Status = OnlineManagerStatus.Working;
                // A one-element list, matching the account batch size of 1.
                IEnumerable<SEMObjectBase> accountObjects = new SEMObjectBase[] { account }.ToList();
                try
                {
                    OnlineService.UpdateObjects(account, account.Parent, accountObjects, GetOriginalObjects(account, accountObjects));
                    UpdateLocalObjects(accountObjects);
                    SEMObjectManagementManager.Manager.ResetObjectState(account, 0);
                    OnProgressChanged(new SEMManagementUploadProgressEventArgs(account, string.Empty));
                }
                catch (SEMObjectOnlineServiceException semOnlineExp)
                {
                    GarveRel.Shared.ExceptionHandler.LogError(semOnlineExp);
                    OnErrorOccurred(new SEMManagementErrorEventArgs(account, semOnlineExp.FailedObjectMessages.Keys, null, semOnlineExp));
                }
                catch (Exception ex)
                {
                    HandleError(new UploadErrorException(null, accountObjects, null, ex));
                }
            }
        }
        #endregion
        #endregion

        #region Active
        /// <summary>
        /// Passes straight through to the online service, which fills failedObjects; CurrentAccount
        /// is set first so errors during the call are tied to this account.
        /// </summary>
        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects, SEMAccountBase account, SEMUserBase user, out Dictionary<SEMObjectBase, string> failedObjects)
        {
            CurrentAccount = account;
            return PhoenixOnlineService.OnlineService.ActiveObjects(semObjects, account, user, out failedObjects);
        }
        #endregion

        #region ErrorHandler ForPassword
        /// <summary>
        /// Records the given account's ID, falling back to CurrentAccount when account is null;
        /// when both are null nothing is recorded.
        /// </summary>
        public void HandlePasswordError(PhoenixAccount account)
        {
            long accountId = 0;
            if (account == null)
            {
                if (CurrentAccount == null)
                {
                    return;
                }
                else
                {
                    accountId = CurrentAccount.ID;
                }
            }
            else
            {
                accountId = account.ID;
            }
            lock (InvalidatePassword)
            {
                InvalidatePassword.Add(accountId);
            }
        }
        #endregion

        /// <summary>
        /// Runs the base handling first, then, for service exceptions that carry per-object
        /// messages, stores those messages on the objects: UploadError when ErrorState has the
        /// Upload flag, else DownloadError. The writes hold a lock on the shared management
        /// manager, and a failure while storing them is logged and swallowed.
        /// </summary>
        protected override void HandleError(SEMObjectBase objectBeingProcessed, Exception error)
        {
                base.HandleError(objectBeingProcessed, error);
                var onlineException = error as SEMObjectOnlineServiceException;
                if (onlineException != null && onlineException.FailedObjectMessages != null)
                {
                    try
                    {
                        lock (SEMObjectManagementManager.Manager)
                        {
                            // Keys and Values come from the same dictionary, so they enumerate in
                            // matching order and each message lands on its own object.
                            SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(onlineException.FailedObjectMessages.Keys, (ErrorState & SEMObjectStates.Upload) == SEMObjectStates.Upload ? onlineException.FailedObjectMessages.Values.Select(item => (SEMObjectValidationResult)new UploadError(item)) : onlineException.FailedObjectMessages.Values.Select(item => (SEMObjectValidationResult)new DownloadError(item)), ErrorState, true);
                        }
                    }
                    catch (Exception e)
                    {
                        GarveRel.Shared.ExceptionHandler.LogError(e);
                    }
                }
        }
        /// <summary>
        /// Error path for upload batches. It logs the error, flags the current account when the
        /// message text reports a password failure, adds the failed objects to erroredItems (the
        /// set UploadActionWorker compares with MaximumErrors), raises the error event, then stores
        /// per-object messages as the override does. Errors that are not
        /// SEMObjectOnlineServiceException are handled as UploadErrorException, so callers pass one
        /// of those two kinds.
        /// </summary>
        private void HandleError(Exception error)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentUICulture = GarveRel.Shared.CultureChanger.CultureChanger.CurrentCultureInfo;
            ExceptionHandler.LogError(error);

            // Password failures are recognised only from the message text, in either of two
            // languages.
            if (error.Message.Contains(@"用户名或者密码有误") || error.Message.Contains("wrong password"))
            {
                lock (InvalidatePassword)
                {
                    InvalidatePassword.Add(CurrentAccount.ID);
                }
            }
            SEMManagementErrorEventArgs eventArgs;
            var onlineException = error as SEMObjectOnlineServiceException;
            var uploadException = error as SEMOnlineManagerBase.UploadErrorException;
            if (onlineException != null)
            {
                lock (erroredItems)
                {
                    erroredItems.UnionWith(onlineException.FailedObjectMessages.Keys);
                }
                eventArgs = new SEMManagementErrorEventArgs(onlineException.FailedObjectMessages.Keys, null, onlineException);
            }
            else
            {
                lock (erroredItems)
                {
                    erroredItems.UnionWith(uploadException.ErrorObjects);
                }
                eventArgs = new SEMManagementErrorEventArgs(new List<SEMObjectBase>(uploadException.ErrorObjects), null, uploadException.InnerException);
            }
            OnErrorOccurred(eventArgs);
            if (onlineException != null && onlineException.FailedObjectMessages != null)
            {
                try
                {
                    lock (SEMObjectManagementManager.Manager)
                    {
                        SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(onlineException.FailedObjectMessages.Keys, (ErrorState & SEMObjectStates.Upload) == SEMObjectStates.Upload ? onlineException.FailedObjectMessages.Values.Select(item => (SEMObjectValidationResult)new UploadError(item)) : onlineException.FailedObjectMessages.Values.Select(item => (SEMObjectValidationResult)new DownloadError(item)), ErrorState, true);
                    }
                }
                catch (Exception e)
                {
                    GarveRel.Shared.ExceptionHandler.LogError(e);
                }
            }
        }

        #region Private Methods
        /// <summary>
        /// Deletes a batch online together with the objects' backup copies. When the service
        /// reports some failures, only the objects that succeeded are removed from the local store
        /// and counted in progress, and the service error is handled after that. Example: 10 sent
        /// with 3 failed gives 7 local deletes, progress of 7, then an error for the 3. Any other
        /// failure, including one from the local delete, is wrapped as an UploadErrorException
        /// naming the current list.
        /// </summary>
        private void UploadDeletedObjects(IEnumerable<SEMObjectBase> deletedObjects)
        {
            Exception caughtException = null;
            var numberOfObjectsToDelete = deletedObjects.Count();
            if (numberOfObjectsToDelete > 0)
            {
                var objectType = deletedObjects.ElementAt(0).ObjectDetailType;
                try
                {
                    try
                    {
                        OnlineService.DeleteObjects(CurrentAccount, CurrentAccount, deletedObjects, GetOriginalObjects(CurrentAccount, deletedObjects));
                    }
                    catch (SEMObjectOnlineServiceException semOnlineExp)
                    {
                        GarveRel.Shared.ExceptionHandler.LogError(semOnlineExp);
                        deletedObjects = GetPartialSuccessList(deletedObjects, semOnlineExp.FailedObjectMessages);
                        numberOfObjectsToDelete = deletedObjects.Count();
                        caughtException = semOnlineExp;
                    }
                    if (numberOfObjectsToDelete > 0)
                    {
                        SEMObjectManagementManager.Manager.DeleteObjects(deletedObjects);
                        var eventArgs = new SEMManagementUploadProgressEventArgs(deletedObjects.First(), string.Empty);
                        eventArgs.IncrementDeletedObjectsCount(numberOfObjectsToDelete, objectType);
                        OnProgressChanged(eventArgs);
                    }
                    if (caughtException != null)
                    {
                        HandleError(caughtException);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(new UploadErrorException(null, deletedObjects, null, ex));
                }
            }
        }
        /// <summary>
        /// Same flow as UploadDeletedObjects, but the objects that succeeded are updated through
        /// UpdateLocalObjects, which clears their local status and refreshes their parents, instead
        /// of being deleted locally.
        /// </summary>
        private void UploadChangedObjects(IEnumerable<SEMObjectBase> changedObjects)
        {
            Exception caughtException = null;
            var numberOfObjectsToChange = changedObjects.Count();
            if (numberOfObjectsToChange > 0)
            {
                var objectType = changedObjects.ElementAt(0).ObjectDetailType;
                try
                {
                    try
                    {
                        OnlineService.UpdateObjects(CurrentAccount, CurrentAccount, changedObjects, GetOriginalObjects(CurrentAccount, changedObjects));
                    }
                    catch (SEMObjectOnlineServiceException semOnlineExp)
                    {
                        GarveRel.Shared.ExceptionHandler.LogError(semOnlineExp);
                        changedObjects = GetPartialSuccessList(changedObjects, semOnlineExp.FailedObjectMessages);                        
                        numberOfObjectsToChange = changedObjects.Count();
                        caughtException = semOnlineExp;
                    }
                    if (numberOfObjectsToChange > 0)
                    {
                        UpdateLocalObjects(changedObjects);
                        var eventArgs = new SEMManagementUploadProgressEventArgs(changedObjects.First(), string.Empty);
                        eventArgs.IncrementChangedObjectsCount(numberOfObjectsToChange, objectType);
                        OnProgressChanged(eventArgs);
                    }
                    if (caughtException != null)
                    {
                        HandleError(caughtException);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(new UploadErrorException(null, changedObjects, null, ex));
                }
            }
        }        
        /// <summary>
        /// Creates a batch online while ChangedMapDisabler is in scope, then writes back the
        /// returned IDs, sets a published status and clears local status. On a partial failure the
        /// list narrows to the objects that succeeded, and SuccessfulIds supply their IDs; when
        /// every object fails, responseIDs stays null and only the error is handled. New keywords
        /// also get monitors built before their IDs are written back.
        /// </summary>
        private void UploadNewObjects(IEnumerable<SEMObjectBase> newObjects)
        {
            Exception caughtException = null;
            IEnumerable<long> responseIDs = null;
            var numberOfNewObjects = newObjects.Count();
            if (numberOfNewObjects > 0)
            {
                SEMObjectDetailType objectType = newObjects.ElementAt(0).ObjectDetailType;

                try
                {
                    try
                    {
                        using (new ChangedMapDisabler())
                        {
                            responseIDs = OnlineService.CreateObjects(CurrentAccount, CurrentAccount, newObjects);
                        }
                    }
                    catch (SEMObjectOnlineServiceCreateException semOnlineCreateExp)
                    {
                        GarveRel.Shared.ExceptionHandler.LogError(semOnlineCreateExp);
                        newObjects = GetPartialSuccessList(newObjects, semOnlineCreateExp.FailedObjectMessages);
                        numberOfNewObjects = newObjects.Count();
                        caughtException = semOnlineCreateExp;
                        if (numberOfNewObjects > 0)
                        {
                            responseIDs = semOnlineCreateExp.SuccessfulIds;
                        }
                    }
                    if (responseIDs != null && responseIDs.Count() > 0)
                    {
                        //自动创建对应监控
                        if (objectType == SEMObjectDetailType.PhoenixKeyword)
                            SEMObjectManagementManager.Manager.BuildMonitorForObjects(newObjects);
                        // Pairs objects with returned IDs, so the narrowed list and SuccessfulIds
                        // must match in count and order.
                        SEMObjectManagementManager.Manager.UpdateObjectIds(newObjects, responseIDs);

                        #region Update State

                        // Each batch holds a single type, so at most one of these five filters
                        // matches anything; folder and monitor batches match none.
                        var keywords = newObjects.Where(obj => (int)obj.ObjectDetailType == (int)SEMObjectDetailType.PhoenixKeyword);
                        SEMObjectManagementManager.Manager.UpdateStatus(keywords, MaterialStatusEngine.GetKeywordStatusCode(SR.Keyword_Status_Published));

                        var ads = newObjects.Where(obj => (int)obj.ObjectDetailType == (int)SEMObjectDetailType.PhoenixAd);
                        SEMObjectManagementManager.Manager.UpdateStatus(ads, MaterialStatusEngine.GetAdStatusCode(SR.Ad_Status_Published));

                        var sublinkAds = newObjects.Where(obj => (int)obj.ObjectDetailType == (int)SEMObjectDetailType.PhoenixSublinkAd);
                        SEMObjectManagementManager.Manager.UpdateStatus(sublinkAds, MaterialStatusEngine.GetSublinkAdStatusCode(SR.SublinkAd_Status_Published));

                        var adgroups = newObjects.Where(obj => (int)obj.ObjectDetailType == (int)SEMObjectDetailType.PhoenixAdGroup);
                        SEMObjectManagementManager.Manager.UpdateStatus(adgroups, MaterialStatusEngine.GetAdGroupStatusCode(SR.AdGroup_Status_Published));

                        var campaigns = newObjects.Where(obj => (int)obj.ObjectDetailType == (int)SEMObjectDetailType.PhoenixCampaign);
                        SEMObjectManagementManager.Manager.UpdateStatus(campaigns, MaterialStatusEngine.GetCampaignStatusCode(SR.Campaign_Status_Published));
                        #endregion

                        UpdateLocalObjects(newObjects);

                        var eventArgs = new SEMManagementUploadProgressEventArgs(newObjects.First(), string.Empty);
                        eventArgs.IncrementNewObjectsCount(newObjects.Count(), objectType);
                        OnProgressChanged(eventArgs);
                    }
                    if (caughtException != null)
                    {
                        HandleError(caughtException);
                    }
                }
                catch (Exception ex)
                {
                    HandleError(new UploadErrorException(null, newObjects, null, ex));
                }
            }
        }
       
        /// <summary>
        /// Returns the input objects that are not keys in failedObjects, in input order; a null or
        /// empty failure map returns the input sequence itself. Matching uses the objects'
        /// equality, so the service must report failures with the same or equal objects. Example:
        /// inputs [A, B, C] with B failed give [A, C].
        /// </summary>
        private IEnumerable<SEMObjectBase> GetPartialSuccessList(IEnumerable<SEMObjectBase> inputObjects, Dictionary<SEMObjectBase, string> failedObjects)
        {
            if (failedObjects == null || failedObjects.Count == 0)
            {
                return inputObjects;
            }
            var retList = new List<SEMObjectBase>();
            foreach (var inputObj in inputObjects)
            {
                if (!failedObjects.ContainsKey(inputObj))
                { 
                    retList.Add(inputObj);
                }
            }            
            return retList;
        }
        #endregion
    }
}
