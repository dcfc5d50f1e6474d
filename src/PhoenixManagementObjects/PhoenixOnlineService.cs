/*
 * Runs the online side of SEM management for Phoenix accounts. Each public method builds a
 * short-lived service wrapper for the account's user and passes one remote operation to it, so the
 * class itself holds little beyond batch sizes, timeouts and a few shared static values. Material
 * operations (get, create, update, delete, activate) go through GetMaterialService, which picks a
 * wrapper by object detail type and gives it the matching batch size. Change-list download has two
 * steps: TryGetCampaginTimeList groups campaigns by last download time and fetches account changes
 * once, producing exactly the shapes DownloadChangedList takes, and DownloadChangedList then
 * starts threads per time group for campaigns, then for adgroups, items and new creatives.
 * Connection tests and server time read the Date header of an HTTP response, with up to three
 * attempts, while sandbox, host and cancellation settings live in static state elsewhere.
 */
namespace GarveRel.PhoenixManagementObjects
{
    using GarveRel.OptionConfig;
    using GarveRel.PhoenixManagementObjects.AO.EOS;
    using GarveRel.PhoenixManagementObjects.AO.Online;
    using GarveRel.PhoenixManagementObjects.KR;
    using GarveRel.PhoenixManagementObjects.KR.Result;
    using GarveRel.PhoenixManagementObjects.KT;
    using GarveRel.PhoenixManagementObjects.MobilePhoenix;
    using GarveRel.PhoenixManagementObjects.OnlineService;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using GarveRel.Shared.ConfigManage;
    using GarveRel.Shared.TraceManage;
    using GarveRel.Shared.Unity;
    using com.phoenix.v3;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;

    /// <summary>
    /// Every wrapper this class creates takes its timeout from the shared OnlineService instance,
    /// while GetMaterialService takes batch sizes from the instance the call runs on. For any
    /// instance other than the singleton, those two sources can therefore hold different settings.
    /// </summary>
    [WatchHandler]
    public sealed class PhoenixOnlineService : ISEMOnlineService
    {
        //Save cache of changed list to avoid heavy invoke
        public static  Dictionary<long, ChangedItemsForAccount> AccountChangedList = new Dictionary<long, ChangedItemsForAccount>(10);

        /// <summary>
        /// Number of campaign-change threads still running in DownloadChangedList. It is static, so
        /// every instance and every concurrent call shares it, and one call's threads count against
        /// another call's throttle and final wait loop.
        /// </summary>
        private static int count = 0;
        /// <summary>
        /// Running counters for the item, adgroup and new-creative passes. Before each new child
        /// thread starts, the three are summed and compared with the configured thread count, and
        /// DownloadChangedList waits until all three are back at zero.
        /// </summary>
        private static int itemCount = 0;
        private static int adgroupCount = 0;
        private static int newCreativeCount = 0;

        /// <summary>
        /// Backing field for the lazily created OnlineService instance.
        /// </summary>
        private static PhoenixOnlineService onlineService;
        internal bool Has220Error;
        private IServiceProvider serviceProvider;
        public string LoginHostUrl;
        public string AOHostUrl;
        public string JSONHostUrl;

        public PhoenixOnlineService()
        {
            // Default batch sizes given to the wrappers. For example, a keyword wrapper is built
            // with 400, a campaign wrapper with 40 and an adgroup wrapper with 100, and
            // EstimateKeywords uses 20. OnlineTimeOut and CommandTimeOut are not set here and stay
            // 0 until assigned.
            MaxNumberOfKeywordsInBatch = 400;
            MaxNumberOfAdsInBatch = 400;
            MaxNumberOfPlansInBatch = 40;
            MaxNumberOfUnitsInBatch = 100;
            MaxNumberOfEstimateKeywordsInBatch = 20;
            MaxNumberOfFoldersInBatch = 10;
            MaxNumberOfMonitorsInBatch = 1000;
            MaxNumberOfChangedUnits = 3;
            MaxNumberOfChangedCampaings = 15;
            MaxNumberOfSublinkAdsInBatch = 400;
        }

        /// <summary>
        /// Creates one shared instance on first read and returns that same instance afterwards. The
        /// wrapper factories below read OnlineTimeOut from here, so a timeout set on a different
        /// instance has no effect on them.
        /// </summary>
        public static PhoenixOnlineService OnlineService
        {
            get
            {
                if (onlineService == null)
                {
                    onlineService = new PhoenixOnlineService();
                }
                return onlineService;
            }
        }

        public IServiceProvider ServiceProvider
        {
            get { return serviceProvider; }
            set { serviceProvider = value; }
        }

        /// <summary>
        /// Forwards to static state on PhoenixSandBoxSwitcher, so a value set through any instance
        /// applies to the whole process; GetLastestNews also reads it to decide whether test-mode
        /// credentials may be used.
        /// </summary>
        public bool UseSandBox
        {
            get { return PhoenixSandBoxSwitcher.UseSandBox; }
            set { PhoenixSandBoxSwitcher.UseSandBox = value; }
        }

        /// <summary>
        /// Like HostUrlV3 below, this reads and writes a static host on PhoenixSandBoxSwitcher
        /// rather than a field of this instance.
        /// </summary>
        public string HostUrl
        {
            get { return PhoenixSandBoxSwitcher.ServiceHost; }
            set { PhoenixSandBoxSwitcher.ServiceHost = value; }
        }

        public string HostUrlV3
        {
            get { return PhoenixSandBoxSwitcher.ServiceHostV3; }
            set { PhoenixSandBoxSwitcher.ServiceHostV3 = value; }
        }

        public string PerformanceWorkingFolder
        {
            get;
            set;
        }

        /// <summary>
        /// Cancellation flag held in CommonUtil and shared by every instance; once Cancel sets it,
        /// it stays set until ResetCancel clears it.
        /// </summary>
        internal static bool IsCancel
        {
            get { return CommonUtil.IsCancel; }
            set { CommonUtil.IsCancel = value; }
        }

        /// <summary>
        /// Raised through OnProgressChanged, always with this service as sender.
        /// </summary>
        public event EventHandler<SEMManagementProgressEventArgs> ProgressEventHandler;

        #region Account
        /// <summary>
        /// Returns a bulk-job wrapper for an explicit user and account, using the singleton's
        /// timeout; DownloadChangedList and TryGetCampaginTimeList build the same wrapper type
        /// themselves, taking the user from account.ParentUser.
        /// </summary>
        public static GarveRel.PhoenixManagementObjects.OnlineService.IDownloadService GetAccountService(PhoenixUser user, PhoenixAccount account)
        {
            BulkJobServiceEncap client = new BulkJobServiceEncap(OnlineService.OnlineTimeOut, user, account);
            return client;
        }
        #endregion

        #region Material
        /// <summary>
        /// Maps an object detail type to the wrapper that handles it and passes that type's batch
        /// size limit from this instance. For an account the user comes from parent; for every
        /// other listed type the wrapper gets account.ParentUser. A type not listed in the switch
        /// leaves client null, and that null is returned to the caller.
        /// </summary>
        private IMaterialOnlineService GetMaterialService(SEMObjectDetailType objectType,
            SEMAccountBase account, SEMObjectBase parent)
        {
            IMaterialOnlineService client = null;
            PhoenixUser user = null;
            switch (objectType)
            {
                // Only the account case takes its user from the parent argument, so a caller
                // asking for accounts has to pass the user as parent, as RefreshObjects does with
                // account.Parent.
                case SEMObjectDetailType.PhoenixAccount:
                    client = new AccountServiceEncap(OnlineService.OnlineTimeOut, parent as PhoenixUser, account as PhoenixAccount);
                    user = parent as PhoenixUser;
                    break;
                case SEMObjectDetailType.PhoenixCampaign:
                    client = new CampaignServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfPlansInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAdGroup:
                    client = new AdgroupServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfUnitsInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
                case SEMObjectDetailType.PhoenixAd:
                    client = new CreativeServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfAdsInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
                case SEMObjectDetailType.PhoenixKeyword:
                    client = new KeywordServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfKeywordsInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
                case SEMObjectDetailType.PhoenixFolder:
                    client = new FolderServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfFoldersInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
                case SEMObjectDetailType.PhoenixMonitor:
                    client = new MonitorServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, MaxNumberOfMonitorsInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
               case SEMObjectDetailType.PhoenixSublinkAd:
                    client = new SublinkServiceEncp(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, this.MaxNumberOfSublinkAdsInBatch);
                    user = account.ParentUser as PhoenixUser;
                    if (user == null)
                    {
                        user = account.Parent as PhoenixUser;
                    }
                    break;
            }
            return client;
        }
        #endregion

        #region ISEMOnlineService Members
        /// <summary>
        /// Sets the shared flag and nothing else; it is not cleared by any operation in this class,
        /// so ResetCancel is needed before a later run.
        /// </summary>
        public void Cancel()
        {
            IsCancel = true;
        }

        public void ResetCancel()
        {
            IsCancel = false;
        }

        /// <summary>
        /// Looks up the cached change set for account.ID. When none is cached the filter stays null
        /// and is still passed on, so the wrapper receives null rather than an empty set, and the
        /// wrapper chosen by childObjectType then loads the children of parent.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetChildObjects(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType childObjectType)
        {
            ChangedItemsForAccount performanceChangedFileter = null;
            AccountChangedList.TryGetValue(account.ID, out performanceChangedFileter);
            IMaterialOnlineService client = this.GetMaterialService(childObjectType, account, parent);
            return client.GetObjectsByParent(performanceChangedFileter, parent);
        }

        public IEnumerable<SEMObjectBase> GetMonitorKeywords(SEMAccountBase account)
        {
            var client = new MonitorServiceEncap(OnlineService.OnlineTimeOut, account.ParentUser as PhoenixUser, account as PhoenixAccount, MaxNumberOfMonitorsInBatch);
            return client.GetObjectsByAccount(account);
        }

        /// <summary>
        /// A null or empty batch returns null before any wrapper is created. Otherwise the first
        /// object's detail type picks the wrapper and the whole batch is sent to it.
        /// </summary>
        public IEnumerable<long> CreateNewMonitors(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            if (objects == null || objects.Count() == 0)
            {
                return null;
            }

            SEMObjectDetailType type = objects.First().ObjectDetailType;

            IMaterialOnlineService client = this.GetMaterialService(type, account, parent);
            return client.CreateNewMonitors(parent, objects);
        }

        /// <summary>
        /// Dispatches the same way as CreateNewMonitors: the first object's detail type picks one
        /// wrapper for the whole batch, so a batch with mixed types is sent entirely to that one
        /// wrapper. A null or empty batch returns null.
        /// </summary>
        public IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            if (objects == null || objects.Count() == 0)
            {
                return null;
            }

            SEMObjectDetailType type = objects.First().ObjectDetailType;

            IMaterialOnlineService client = this.GetMaterialService(type, account, parent);
            return client.CreateObjects(parent, objects);
        }

        public IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, out IEnumerable<int> statusList)
        {
            statusList = null;
            return null;
        }

        /// <summary>
        /// Returns without contacting the server for a null or empty batch. Otherwise the first
        /// object's type chooses the wrapper, which receives both the edited objects and
        /// originalObjects.
        /// </summary>
        public void UpdateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            if (objects == null || objects.Count() == 0)
            {
                return;
            }

            SEMObjectDetailType type = objects.First().ObjectDetailType;

            IMaterialOnlineService client = this.GetMaterialService(type, account, parent);
            client.UpdateObjects(objects, originalObjects);
        }

        /// <summary>
        /// Dispatches like UpdateObjects, but only objects is passed to the wrapper's
        /// DeleteObjects.
        /// </summary>
        public void DeleteObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
            if (objects == null || objects.Count() == 0)
            {
                return;
            }

            SEMObjectDetailType type = objects.First().ObjectDetailType;

            IMaterialOnlineService client = this.GetMaterialService(type, account, parent);
            client.DeleteObjects(objects);
        }

        /// <summary>
        /// Passes user as the parent argument of GetMaterialService, which only the account type
        /// reads. failedObjects is first set to an empty dictionary so it is assigned even when an
        /// empty input returns null; on the normal path the wrapper's own dictionary replaces it.
        /// </summary>
        public IEnumerable<SEMObjectBase> ActiveObjects(IEnumerable<SEMObjectBase> semObjects,
               SEMAccountBase account, SEMUserBase user,
               out Dictionary<SEMObjectBase, string> failedObjects)
        {

            failedObjects = new Dictionary<SEMObjectBase, string>();
            if (semObjects.Count() < 1)
            {
                return null;
            }
            SEMObjectDetailType type = semObjects.FirstOrDefault().ObjectDetailType;
            IMaterialOnlineService client = this.GetMaterialService(type, account, user);
            return client.ActiveObjects(semObjects, out failedObjects);

        }
        #endregion

        #region ISEMObject<PhoenixAccount> Members





        /// <summary>
        /// Invokes subscribers synchronously on the calling thread, with this service as sender;
        /// when no handler is attached nothing happens.
        /// </summary>
        private void OnProgressChanged(SEMManagementProgressEventArgs args)
        {
            if (ProgressEventHandler != null)
            {
                ProgressEventHandler(this, args);
            }
        }

        /// <summary>
        /// Relays a progress event from another source to this service's subscribers, replacing the
        /// original sender with this service.
        /// </summary>
        private void Downloader_ProgressEventHandler(object sender, SEMManagementProgressEventArgs e)
        {
            OnProgressChanged(e);
        }

        #endregion

        #region ISEMOnlineService Members

        /// <summary>
        /// Test whether the online service is avaliable
        /// </summary>
        public void TestConnection()
        {
            // The server date is thrown away here; only success matters, and a failure surfaces as
            // the exception from the third failed attempt.
            DateTime serverDate;
            InternalTestConnection(out serverDate);

            // Duration is traced only after a successful connection, because an exception skips
            // this line.
            TraceUtils.GetInstance().TraceDuration();
        }

        public void TestConnection(out DateTime serverDate)
        {
            InternalTestConnection(out serverDate);

            TraceUtils.GetInstance().TraceDuration();
        }

        /// <summary>
        /// Only account objects are supported. Each one in the input triggers a full fetch of the
        /// accounts under account.Parent, so two account entries add that full list twice. Any
        /// other type throws NotSupportedException, and the results gathered so far are lost.
        /// </summary>
        public IEnumerable<SEMObjectBase> RefreshObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> objects)
        {
            List<SEMObjectBase> result = new List<SEMObjectBase>();
            foreach (SEMObjectBase obj in objects)
            {
                SEMObjectDetailType objType = obj.ObjectDetailType;

                switch (objType)
                {
                    case SEMObjectDetailType.PhoenixAccount:
                        result.AddRange(this.GetChildObjects(account, account.Parent, SEMObjectDetailType.PhoenixAccount));
                        break;

                    default:
                        
                        throw new NotSupportedException();
                }
            }
            return result;
        }

       
        
        /// <summary>
        /// Builds the wrapper with a null parent, so for the account type the wrapper gets no user;
        /// the result maps object IDs to status strings as the wrapper returns them.
        /// </summary>
        public Dictionary<long, string> GetLeafObjectsStatus(SEMAccountBase account,
            SEMObjectDetailType type, List<SEMObjectBase> allItems)
        {
            IMaterialOnlineService client = this.GetMaterialService(type, account, null);
            return client.GetObjectsStatus(allItems);
        }

        /// <summary>
        /// Wraps the single ID in an array and reuses the ID-based lookup; a null or empty result
        /// gives null, otherwise the first object found.
        /// </summary>
        public SEMObjectBase GetChildObject(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType childObjectType, long childObjectId)
        {
            var ret = GetChildObjects(account, parent, childObjectType, new long[] { childObjectId });
            if (ret == null || ret.Count() == 0)
            {
                return null;
            }

            return ret.FirstOrDefault();
        }

        /// <summary>
        /// Same cached change filter lookup as the parent-based overload, but the wrapper loads
        /// only the objects whose IDs are listed.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetChildObjects(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType childObjectType, IEnumerable<long> ids)
        {
            ChangedItemsForAccount performanceChangedFilter = null;
            AccountChangedList.TryGetValue(account.ID, out performanceChangedFilter);

            IMaterialOnlineService client = this.GetMaterialService(childObjectType, account, parent);
            return client.GetObjectsByIds(performanceChangedFilter, parent, ids);
        }

        #endregion

        #region Properties
        public int MaxNumberOfKeywordsInBatch { get; set; }
        public int MaxNumberOfPlansInBatch
        {
            get;
            set;
        }

        public int MaxNumberOfUnitsInBatch
        {
            get;
            set;
        }

        public int MaxNumberOfAdsInBatch
        {
            get;
            set;
        }

        public int MaxNumberOfEstimateKeywordsInBatch
        {
            get;
            set;
        }

        public int MaxNumberOfFoldersInBatch
        {
            get;
            set;
        }

        public int MaxNumberOfMonitorsInBatch
        {
            get;
            set;
        }
        public int MaxNumberOfChangedCampaings
        {
            get;
            set;
        }
        public int MaxNumberOfChangedUnits
        {
            get;
            set;
        }

        public int MaxNumberOfSublinkAdsInBatch
        {
            get;
            set;
        }

        #endregion

        #region ISEMOnlineService Members


        /// <summary>
        /// Read from the singleton by every wrapper factory in this class; it is 0 until set.
        /// </summary>
        public int OnlineTimeOut
        {
            get;
            set;
        }

        public int CommandTimeOut
        {
            get;
            set;
        }


        #endregion

        #region Private
        /// <summary>
        /// Requests the configured test URL, or a fixed fallback address when the setting is
        /// absent, and takes the server time from the response's Date header. retry counts
        /// attempts: the first failure sets it to 2 and waits 500 ms, the second sets 3 and waits
        /// again, and the third rethrows, so there are at most three requests and two waits.
        /// </summary>
        public void InternalTestConnection(out DateTime serverDate)
        {
            int retry = 1;
            while (true)
            {
                try
                {
                    var client = (HttpWebRequest)WebRequest.Create(
                        ConfigService.GetConfigService<IFileConfig>().GetAppSetting("PhoenixConnectionTestUrl") ?? "http://www.baidu.com");
                    using (var response = (HttpWebResponse)client.GetResponse())
                    {
                        // You can get any http header you want
                        if (!DateTime.TryParse(response.Headers.Get("Date"), out serverDate))
                        {
                            // An absent or unparsable Date header falls back to the local clock in
                            // UTC, so a successful connection always yields a date.
                            serverDate = DateTime.UtcNow;
                        }

                        // DateTime.TryParse turns a header ending in GMT into local time, so this
                        // converts it back to UTC; the UtcNow fallback is already UTC and is left
                        // unchanged.
                        serverDate = serverDate.ToUniversalTime();

                        // Leaving the loop here also disposes the response through the using
                        // block.
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, including the final one that is rethrown.
                    ExceptionHandler.LogError(ex);
                    if (retry >= 3)
                    {
                        throw;
                    }
                    else
                    {
                        retry++;
                        Thread.Sleep(500);
                    }
                }
            }
        }
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public bool GetServerTime(out string message, out DateTime serverDate)
        {
            // Both out parameters get defaults first because they have to be assigned on every
            // path, including the catch path.
            message = string.Empty;
            serverDate = DateTime.UtcNow;
            try
            {
                InternalTestConnection(out serverDate);
            }
            catch (Exception ex)
            {
                ExceptionHandler.LogError(ex);
                // On failure the caller gets false and a localized unavailability message, and
                // serverDate keeps its UtcNow default because no response was read.
                message = SR.OnlineServiceNotAvailable;
                return false;

            }
            return true;
        }

        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public DateTime GetServerTime()
        {
            DateTime serverDate = DateTime.UtcNow;
            try
            {
                InternalTestConnection(out serverDate);
            }
            catch (Exception ex)
            {
                // Failure is reported through DateTime.MinValue instead of an exception, so a
                // caller has to compare the result with it.
                serverDate = DateTime.MinValue;
                ExceptionHandler.LogError(ex);

            }
            return serverDate;
        }

        public void DownloadChangedList(SEMAccountBase account,
            IEnumerable<SEMCampaignBase> campaigns,
            Dictionary<DateTime?, List<long>> lastDownloadDateCampaignList,
            KeyValuePair<ChangedCampaignIdType[], DateTime?> changedCampainsByAccount,
            out Dictionary<long, DateTime?> campaignsEndTime,
            out List<ChangedCampaignIdType> totalChanges,
            out List<ChangedCampaignIdType> changedCampainIds,
            out List<ChangedAdgroupIdType> changedAdgroupIds,
            out List<ChangedItemType> changedCreativeIds,
            out List<ChangedItemType> changedKeywordIds,
            out List<ChangedNewCreativeType> changedSublinkAdIds
           )
        {
            // threadThDpend is the configured ThreadCount. Launching waits only while the running
            // count is above it, so with a value of 4 a fifth thread can still start when exactly
            // four are running.
            var configSvc = ConfigService.GetConfigService<IFileConfig>();
            var threadThDpend = configSvc.GetUserConfig<OptionConfig.OnlineManagerSection>().ThreadCount;
            // This one wrapper instance is shared by every thread the method starts.
            BulkJobServiceEncap service = new BulkJobServiceEncap(OnlineService.OnlineTimeOut,
               account.ParentUser as PhoenixUser, account as PhoenixAccount);

            // Outputs get empty values up front. Anonymous methods cannot capture out parameters,
            // so the threads fill the locals below, and those are copied to the outputs only after
            // all threads finish.
            campaignsEndTime = new Dictionary<long, DateTime?>();
            totalChanges = new List<ChangedCampaignIdType>();
            changedCampainIds = new List<ChangedCampaignIdType>();
            changedKeywordIds = new List<ChangedItemType>();
            changedCreativeIds = new List<ChangedItemType>();
            changedAdgroupIds = new List<ChangedAdgroupIdType>();
            changedSublinkAdIds = new List<ChangedNewCreativeType>();

            // Maps every change returned for a selected campaign to the start time it was queried
            // from. Its keys become totalChanges, and it feeds all three child passes.
            Dictionary<ChangedCampaignIdType, DateTime?> changedCampainIdStartTimelist = new Dictionary<ChangedCampaignIdType, DateTime?>();
            // Campaign ID mapped to the end time that the query for its time group returned; it
            // becomes campaignsEndTime.
            Dictionary<long, DateTime?> selectCampaignEndTime = new Dictionary<long, DateTime?>();

            List<ChangedCampaignIdType> changedCampaignIdTmplist = new List<ChangedCampaignIdType>();
            List<ChangedAdgroupIdType> changedAdgroupIdTmplist = new List<ChangedAdgroupIdType>();

            List<ChangedItemType> changeKeywordsTmpList = new List<ChangedItemType>();
            List<ChangedItemType> changeCreativesTmpList = new List<ChangedItemType>();
            List<ChangedNewCreativeType> changedSublinkAdsTmpList = new List<ChangedNewCreativeType>();

            // Groupings for the child passes: each start time maps to the campaign changes, one
            // per campaign, whose children are queried from that time.
            Dictionary<DateTime?, List<ChangedCampaignIdType>> lastDownloadDateAdgroupList = new Dictionary<DateTime?, List<ChangedCampaignIdType>>();
            Dictionary<DateTime?, List<ChangedCampaignIdType>> lastDownloadDateItemList = new Dictionary<DateTime?, List<ChangedCampaignIdType>>();
            Dictionary<DateTime?, List<ChangedCampaignIdType>> lastDownloadDateNewCreativeList = new Dictionary<DateTime?, List<ChangedCampaignIdType>>();
            // Set by any failing thread and checked after each wait loop, where it is rethrown. If
            // several threads fail, the last assignment wins and the other exceptions appear only
            // in the log.
            Exception threadException = null;
            {
                //dwonload campaign by threads.
                foreach (var time in lastDownloadDateCampaignList.Keys)
                {
                    while (count > threadThDpend)
                    {
                        System.Threading.Thread.Sleep(500);
                    }

                    // Incremented before the thread starts, so the wait loop after this foreach
                    // cannot see zero while a started thread has not yet begun running.
                    Interlocked.Increment(ref count);
                    ParameterizedThreadStart pts = delegate(object obj)
                      {
                          try
                          {
                              DateTime? lastdownTime = (DateTime?)obj;
                              // A null time group is skipped, and the finally block still
                              // decrements count.
                              if (!lastdownTime.HasValue)
                              {
                                  return;
                              }

                              var campaignChangedValueStatus = new ChangedCampaignIdType[0];
                              DateTime? currentTime = null;
                              // With campaigns null the whole account is being downloaded. For the
                              // group whose time equals the account's last download date, the
                              // account result passed in changedCampainsByAccount is reused when
                              // it carries an end time, which avoids a second identical query.
                              // Every other group queries the server.
                              if (campaigns == null)//download all campaigns.
                              {
                                  if (account.LastDownloadDate.Value.Equals(lastdownTime.Value))
                                  {
                                      if (changedCampainsByAccount.Value != null)
                                      {
                                          campaignChangedValueStatus = changedCampainsByAccount.Key;
                                          currentTime = changedCampainsByAccount.Value;
                                      }
                                      else
                                      {
                                          currentTime = service.GetChangedCampaignIDs(lastdownTime.Value, ref campaignChangedValueStatus, false);
                                      }

                                  }
                                  else
                                  {
                                      currentTime = service.GetChangedCampaignIDs(lastdownTime.Value, ref campaignChangedValueStatus, false);
                                  }
                              }
                              else   //download the campaigns which user need.
                              {
                                  currentTime = service.GetChangedCampaignIDs(lastdownTime.Value, ref campaignChangedValueStatus, false);
                              }

                              // Each campaign in this time group gets the group's end time, and
                              // from the group's result only the changes with that campaign ID are
                              // kept.
                              foreach (var campId in lastDownloadDateCampaignList[lastdownTime])
                              {
                                  // Every thread locks this same instance, so appends to the
                                  // shared collections happen one at a time; Dictionary and List
                                  // are not thread-safe for concurrent writes.
                                  lock (this)
                                  {
                                      selectCampaignEndTime.Add(campId, currentTime);
                                  }
                                  // Where is lazy, so the Count() check and the foreach below each
                                  // scan the group's changes again.
                                  var selectCampValueStatus = campaignChangedValueStatus.Where(x => x.campaignId == campId);
                                  if ((selectCampValueStatus != null) && (selectCampValueStatus.Count() > 0))
                                  {
                                      foreach (var campaignChange in selectCampValueStatus)
                                      {
                                              lock (this)
                                              {
                                                  changedCampainIdStartTimelist.Add(campaignChange, lastdownTime.Value);
                                                  // Only operator codes from ADD through CampaignUpdated count as
                                                  // campaign-level changes. Child-level codes are kept
                                                  // in changedCampainIdStartTimelist for the adgroup,
                                                  // item and new-creative passes below.
                                                  if (campaignChange.@operator >= (int)ChangedCampaignStatus.operationTypes.ADD && campaignChange.@operator <= (int)ChangedIdOperatorType.CampaignUpdated)
                                                  {
                                                      changedCampaignIdTmplist.Add(campaignChange);
                                                  }
                                              }
                                       }
                                   }
                               }

                           }
                           catch (Exception ex)
                           {
                               // Only the message is logged here; the full exception is kept for
                               // rethrowing later.
                               LogUtil.Warn("Exception occured when GetChangedCampaignID" + ex.Message);
                               threadException = ex;
                           }
                           finally
                           {
                               // Decrementing in finally keeps count correct even after an early
                               // return or a failure, and the wait loop below depends on that.
                               Interlocked.Decrement(ref count);
                           }
                       };

                    // One thread per time group. The group key reaches the thread as the start
                    // argument and is cast back to DateTime? inside the delegate.
                    new Thread(pts).Start(time);
                }

                // Polls every 200 ms until all campaign threads have finished, because the child
                // passes need the complete changedCampainIdStartTimelist.
                while (count > 0)
                {
                    Thread.Sleep(200);
                    LogUtil.Debug("DownloadChangedList:wait for downloading campaign, left " + count);
                }

                // Rethrowing here stops the method before any child query runs, so a failed
                // campaign pass produces no child results.
                if (threadException != null)
                {
                    throw threadException;
                }

                // Campaign IDs reported deleted among the campaign-level changes; changes under
                // these campaigns are left out of all three child passes.
                var deleteCampaignIDs = changedCampaignIdTmplist.Where(x => x.@operator == (int)ChangedCampaignStatus.operationTypes.DEL).Select(y =>y.campaignId).ToList();


                // Adgroup pass, for operators from ADGROUP to ADGROUPPLUSMETHOD. Only the first
                // such change per campaign is kept, then campaigns are grouped by start time so
                // each distinct time costs one query. For example, changes A(c1,t1), B(c1,t1),
                // C(c2,t1) and D(c3,t2) keep A, C and D and give groups t1:[A,C] and t2:[D], which
                // means two threads.
                var adgroupRangeChanges = changedCampainIdStartTimelist.Where(x => (!deleteCampaignIDs.Contains(x.Key.campaignId)) &&( x.Key.@operator >=(int)ChangedCampaignStatus.operationTypes.ADGROUP && x.Key.@operator <=(int)ChangedCampaignStatus.operationTypes.ADGROUPPLUSMETHOD));
                if (adgroupRangeChanges.Count() > 0)
                {
                    List<long> seenCampaignIds = new List<long>();
                    var firstChangePerCampaign = new List<KeyValuePair<ChangedCampaignIdType, DateTime?>>();
                    foreach (var change in adgroupRangeChanges)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!seenCampaignIds.Contains(change.Key.campaignId))
                            {
                                seenCampaignIds.Add(change.Key.campaignId);
                                firstChangePerCampaign.Add(change);
                            }
                        }
                    }
                    foreach (var change in firstChangePerCampaign)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!lastDownloadDateAdgroupList.Keys.Contains(change.Value))
                            {
                                List<ChangedCampaignIdType> campaignsAtTime = new List<ChangedCampaignIdType>();
                                campaignsAtTime.Add(change.Key);
                                lastDownloadDateAdgroupList.Add(change.Value, campaignsAtTime);
                            }
                            else
                            {
                                lastDownloadDateAdgroupList[change.Value].Add(change.Key);
                            }
                        }
                    }
                    foreach (var startTime in lastDownloadDateAdgroupList.Keys)
                    {
                        if (!startTime.HasValue)
                        {
                            LogUtil.Warn("How it possible GetChangedAdGroupID--zk trace");
                            continue;
                        }
                        // Adgroup, item and new-creative threads share one limit: the sum of their
                        // three counters is compared with threadThDpend.
                        while (adgroupCount + itemCount+ newCreativeCount> threadThDpend)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        Interlocked.Increment(ref adgroupCount);

                        ParameterizedThreadStart pts = delegate(object obj)
                        {
                            try
                            {
                                 var selectCampaignChangedValueStatus = new ChangedAdgroupIdType[0];
                                 DateTime? lastdownTime = (DateTime?)obj;
                                 // Looks up its own campaign list by key in
                                 // lastDownloadDateAdgroupList, which this method does not change
                                 // after the threads start.
                                 service.GetChangedAdgroupIDs(lastdownTime.Value, lastDownloadDateAdgroupList[lastdownTime], ref selectCampaignChangedValueStatus, true);

                                 // A null result from the wrapper is skipped instead of appended.
                                 lock (this)
                                 {
                                     if (selectCampaignChangedValueStatus != null)
                                         changedAdgroupIdTmplist.AddRange(selectCampaignChangedValueStatus);
                                 }
                             }
                             catch (Exception ex)
                             {
                                 threadException = ex;
                                 LogUtil.Warn("Exception occured when GetChangedAdGroupID" + ex.Message);
                             }
                             finally
                             {
                                 Interlocked.Decrement(ref adgroupCount);
                             }
                         };

                        // Adgroup threads are not waited for before the item pass starts. All
                        // three passes overlap and are joined by the single wait loop further
                        // down.
                        new Thread(pts).Start(startTime);
                    }
                   
                }
  

                //get creative and keyword
                var itemRangeChanges = changedCampainIdStartTimelist.Where(x => (!deleteCampaignIDs.Contains(x.Key.campaignId)) && x.Key.@operator >= (int)ChangedCampaignStatus.operationTypes.CREATIVE && x.Key.@operator <= (int)ChangedCampaignStatus.operationTypes.KEYWORDSADD);
                if (itemRangeChanges.Count() > 0)
                {
                    List<long> seenCampaignIds = new List<long>();
                    var firstChangePerCampaign = new List<KeyValuePair<ChangedCampaignIdType, DateTime?>>();
                    foreach (var change in itemRangeChanges)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!seenCampaignIds.Contains(change.Key.campaignId))
                            {
                                seenCampaignIds.Add(change.Key.campaignId);
                                firstChangePerCampaign.Add(change);
                            }
                        }
                    }

                    foreach (var change in firstChangePerCampaign)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!lastDownloadDateItemList.Keys.Contains(change.Value))
                            {
                                List<ChangedCampaignIdType> campaignsAtTime = new List<ChangedCampaignIdType>();
                                campaignsAtTime.Add(change.Key);
                                lastDownloadDateItemList.Add(change.Value, campaignsAtTime);
                            }
                            else
                            {
                                lastDownloadDateItemList[change.Value].Add(change.Key);
                            }
                        }
                    }

                    foreach (var startTime in lastDownloadDateItemList.Keys)
                    {
                        if (!startTime.HasValue)
                        {
                            LogUtil.Warn("How it possible GetChangedItemID--zk trace");
                            continue;
                        }

                        while (adgroupCount + itemCount+ newCreativeCount > threadThDpend)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        Interlocked.Increment(ref itemCount);
                        ParameterizedThreadStart pts = delegate(object obj)
                        {
                            {
                                try
                                {
                                    DateTime? lastTimeCPKW = (DateTime?)obj;
                                    var selectChangedKeywordvalueStatus = new ChangedItemType[0];
                                    var selectChangedCreativevalueStatus = new ChangedItemType[0];
                                    // Argument order differs from the adgroup call: here the
                                    // campaign list comes before the start time.
                                    service.GetChangedItemIDs(lastDownloadDateItemList[lastTimeCPKW], lastTimeCPKW.Value, ref selectChangedKeywordvalueStatus, ref selectChangedCreativevalueStatus);

                                    lock (this)
                                    {
                                        if (selectChangedKeywordvalueStatus != null)
                                        {
                                            changeKeywordsTmpList.AddRange(selectChangedKeywordvalueStatus);
                                        }

                                        if (selectChangedCreativevalueStatus != null)
                                        {
                                            changeCreativesTmpList.AddRange(selectChangedCreativevalueStatus);
                                        }

                                    }
                                }
                                catch (Exception ex)
                                {
                                    threadException = ex;
                                    LogUtil.Warn("Exception occured when GetChangedItemID" + ex.Message);
                                }
                                finally
                                {
                                    Interlocked.Decrement(ref itemCount);
                                }
                            }
                        };

                        new Thread(pts).Start(startTime);
                    }
                }

                // New-creative pass, for operators from NEWCREATIVE to NEWCREATIVEPLUSNEWCREATIVE.
                // It groups changes like the other passes, and its results end up in
                // changedSublinkAdIds.
                var newCreativeRangeChanges = changedCampainIdStartTimelist.Where(x => (!deleteCampaignIDs.Contains(x.Key.campaignId)) && x.Key.@operator >= (int)ChangedCampaignStatus.operationTypes.NEWCREATIVE && x.Key.@operator <= (int)ChangedCampaignStatus.operationTypes.NEWCREATIVEPLUSNEWCREATIVE);
                if (newCreativeRangeChanges.Count() > 0)
                {
                    List<long> seenCampaignIds = new List<long>();
                    var firstChangePerCampaign = new List<KeyValuePair<ChangedCampaignIdType, DateTime?>>();
                    foreach (var change in newCreativeRangeChanges)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!seenCampaignIds.Contains(change.Key.campaignId))
                            {
                                seenCampaignIds.Add(change.Key.campaignId);
                                firstChangePerCampaign.Add(change);
                            }
                        }
                    }

                    foreach (var change in firstChangePerCampaign)
                    {
                        if (change.Value.HasValue)
                        {
                            if (!lastDownloadDateNewCreativeList.Keys.Contains(change.Value))
                            {
                                List<ChangedCampaignIdType> campaignsAtTime = new List<ChangedCampaignIdType>();
                                campaignsAtTime.Add(change.Key);
                                lastDownloadDateNewCreativeList.Add(change.Value, campaignsAtTime);
                            }
                            else
                            {
                                lastDownloadDateNewCreativeList[change.Value].Add(change.Key);
                            }
                        }
                    }

                    foreach (var startTime in lastDownloadDateNewCreativeList.Keys)
                    {
                        if (!startTime.HasValue)
                        {
                            LogUtil.Warn("How it possible GetChangedNewCreativeID");
                            continue;
                        }

                        while (adgroupCount + itemCount+ newCreativeCount > threadThDpend)
                        {
                            System.Threading.Thread.Sleep(500);
                        }

                        Interlocked.Increment(ref newCreativeCount);
                        ParameterizedThreadStart pts = delegate(object obj)
                        {
                            {
                                try
                                {
                                    var selectCampaignChanged = new ChangedNewCreativeType[0];
                                    DateTime? lastTime = (DateTime?)obj;
                                    service.GetChangedNewCreativeIDs(lastTime.Value, lastDownloadDateNewCreativeList[lastTime], ref selectCampaignChanged, 1);

                                    lock (this)
                                    {
                                        if (selectCampaignChanged != null)
                                        {
                                            changedSublinkAdsTmpList.AddRange(selectCampaignChanged);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    threadException = ex;
                                    LogUtil.Warn("Exception occured when GetChangedNewCreativeID" + ex.Message);
                                }
                                finally
                                {
                                    Interlocked.Decrement(ref newCreativeCount);
                                }
                            }
                        };

                        new Thread(pts).Start(startTime);
                    }
                }

                // Joins all three child passes by polling every 500 ms until each counter is zero.
                while (adgroupCount > 0 || itemCount > 0 || newCreativeCount > 0)
                {
                    System.Threading.Thread.Sleep(500);
                    LogUtil.Debug("DownloadChangedList:wait for downloading adgroup and item and newCreative, left " + adgroupCount + " " + itemCount+" "+newCreativeCount);
                }

                // When a child thread has failed, the outputs keep the empty values assigned at
                // the start.
                if (threadException != null)
                {
                    throw threadException;
                }

                // Results are handed out only here, after every thread has finished, so callers
                // never receive a list that is still being appended to.
                campaignsEndTime = selectCampaignEndTime;
                // totalChanges holds every change collected in the campaign pass, including
                // child-level operators and changes under deleted campaigns.
                totalChanges = changedCampainIdStartTimelist.Keys.ToList();
                changedCampainIds = changedCampaignIdTmplist;
                changedAdgroupIds = changedAdgroupIdTmplist;
                changedKeywordIds = changeKeywordsTmpList;
                changedCreativeIds = changeCreativesTmpList;
                changedSublinkAdIds = changedSublinkAdsTmpList;
            }

            LogUtil.Info("Finish Get Change List--zk");
        }

        public DateTime TryGetCampaginTimeList(SEMAccountBase account,
            IEnumerable<SEMCampaignBase> campaigns,
            out DateTime accountEndTime,
            out KeyValuePair<ChangedCampaignIdType[], DateTime?> changedCampainsByAccount,
            out Dictionary<DateTime?, List<long>> lastDownloadDateCampaignIDList
            )
        {
            BulkJobServiceEncap service = new BulkJobServiceEncap(OnlineService.OnlineTimeOut,
                account.ParentUser as PhoenixUser, account as PhoenixAccount);
            // accountEndTime stays default(DateTime) unless the full-account query below runs.
            accountEndTime = default(DateTime);
            changedCampainsByAccount = default(KeyValuePair<ChangedCampaignIdType[], DateTime?>);
            // Campaign ID mapped to the time its changes should be queried from: the campaign's
            // own last download date, or the account's when the campaign has none.
            Dictionary<long, DateTime?> campaignLastDownloadDateList = new Dictionary<long, DateTime?>();
            lastDownloadDateCampaignIDList = new Dictionary<DateTime?, List<long>>();
            // A null campaigns argument means the whole account, whose campaigns come from
            // account.Campaigns.
            IEnumerable<SEMCampaignBase> workingCampaigns = campaigns == null ? account.Campaigns.Cast<SEMCampaignBase>() : campaigns;
            {
                foreach (var campaign in workingCampaigns)
                {
                    var campaignLastDownTime = campaign.LastDownloadDate;
                    if (campaignLastDownTime.HasValue)
                    {
                        campaignLastDownloadDateList.Add(campaign.ID, campaign.LastDownloadDate);
                    }
                    else
                    {
                        campaignLastDownloadDateList.Add(campaign.ID, account.LastDownloadDate);
                    }

                }
                // For a full download with a known account date, changes since that date are
                // fetched once and returned in changedCampainsByAccount, so DownloadChangedList
                // can reuse them. Campaigns reported with the ADD operator that are not yet known
                // locally are added with the account date, so their changes are queried too.
                if (campaigns == null)  //download all campaigns.
                {
                    if (account.LastDownloadDate.HasValue)
                    {
                        var campaignChangedValueStatus = new ChangedCampaignIdType[0];
                        accountEndTime = service.GetChangedCampaignIDs(account.LastDownloadDate.Value, ref campaignChangedValueStatus, false).Value;
                        changedCampainsByAccount = new KeyValuePair<ChangedCampaignIdType[], DateTime?>(campaignChangedValueStatus, accountEndTime);
                        var addedCampaigns = campaignChangedValueStatus.Where(x => x.@operator == (int)ChangedCampaignStatus.operationTypes.ADD);
                        foreach (var addedCampaign in addedCampaigns)
                        {
                            if (!campaignLastDownloadDateList.ContainsKey(addedCampaign.campaignId))
                            {
                                campaignLastDownloadDateList.Add(addedCampaign.campaignId, account.LastDownloadDate);
                            }
                        }
                    }
                }

                // Groups campaign IDs by start time. Example: account date T0, campaign 1 dated
                // T1, campaign 2 undated and newly added campaign 3 give {1:T1, 2:T0, 3:T0} and
                // the groups T1:[1] and T0:[2,3].
                foreach (var campaignStartTime in campaignLastDownloadDateList)
                {
                    if (!lastDownloadDateCampaignIDList.Keys.Contains(campaignStartTime.Value))
                    {

                        lastDownloadDateCampaignIDList.Add(campaignStartTime.Value, new List<long>() { campaignStartTime.Key });
                    }
                    else
                    {
                        lastDownloadDateCampaignIDList[campaignStartTime.Value].Add(campaignStartTime.Key);
                    }
                }

                // Returns the earliest start time across all campaigns. Min over DateTime? skips
                // nulls; when no campaigns remain, or all are null, it yields null and .Value
                // throws InvalidOperationException.
                return campaignLastDownloadDateList.Values.Min().Value;
            }

        }

        public void EstimateKeywords(SEMAccountBase account,
            IEnumerable<GarveRel.PhoenixManagementObjects.Estimate.PhoenixEstimateKeyword> keywords,
            string[] regionTargets)
        {
            // Assumes a PhoenixAccount. The wrapper is built from its ParentUser and this
            // instance's MaxNumberOfEstimateKeywordsInBatch, and the method itself returns
            // nothing.
            var accountimpl = account as PhoenixAccount;
            EditorServiceEncap client = new EditorServiceEncap(OnlineService.OnlineTimeOut,
                accountimpl.ParentUser, accountimpl, this.MaxNumberOfEstimateKeywordsInBatch);
            client.EstimateKeyword(keywords, regionTargets);

        }

        public IEnumerable<PhoenixNews> GetLastestNews(SEMAccountBase account, IEnumerable<PhoenixNews> existingNews, List<long> failedNewsIds)
        {
            // With no account, a placeholder PhoenixAccount is created only to carry a user for
            // the news wrapper.
            if (account == null)
            {
                //set default user
                account = new PhoenixAccount();
                EditorTNFSection section = null;
                // Any failure while reading the config section is treated as the section being
                // absent.
                try
                {
                    section = ConfigService.GetConfigService<IFileConfig>().GetUserConfig<EditorTNFSection>();

                }
                catch (Exception)
                {
                    section = null;
                }
                // Test-mode credentials are used only when the switch is on, the URL, user name
                // and password are all non-empty, and the sandbox is enabled. Otherwise the
                // built-in default credentials apply.
                if (section != null && section.TNFTestModeSwitch
                    && !String.IsNullOrEmpty(section.TNFTestModeUrl)
                    && !String.IsNullOrEmpty(section.TNFTestModeUserName)
                    && !String.IsNullOrEmpty(section.TNFTestModePassword)
                    && PhoenixSandBoxSwitcher.UseSandBox)
                {
                    account.ParentUser = new PhoenixUser(section.TNFTestModeUserName, section.TNFTestModePassword);
                }
                else
                {
                    account.ParentUser = new PhoenixUser(DefaultUserName, DefaultUserPassword);
                }
            }
            // A caller-supplied account needs a PhoenixUser as ParentUser; any other type reaches
            // the wrapper as null through the as-cast.
            EditorNewsServiceEncap client = new EditorNewsServiceEncap(OnlineService.OnlineTimeOut,
                account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetLastestNews(existingNews, failedNewsIds);

        }

        /// <summary>
        /// Credentials for the placeholder account that GetLastestNews builds when called without
        /// an account.
        /// </summary>
        private const string DefaultUserName = "news-reader";
        private const string DefaultUserPassword = "<news-password>";

        /// <summary>
        /// get white list
        /// </summary>
        public MobileWhiteListEntity GetMobileWhiteList(SEMAccountBase account)
        {
            // Uses a fixed timeout value of 1500 instead of OnlineTimeOut.
            EditorMobileServiceEncap client = new EditorMobileServiceEncap(1500,
                account.ParentUser as PhoenixUser, account as PhoenixAccount);
            var whitelist = client.GetMobileWhiteList(account.AccountId);
            // Rounds the ratio to two decimals with midpoints rounded away from zero, so 0.125
            // becomes 0.13, where the default to-even rounding would give 0.12.
            whitelist.MinSpecialBidPriceRatio = Math.Round(whitelist.MinSpecialBidPriceRatio, 2,
                MidpointRounding.AwayFromZero);
            return whitelist;
        }

        /// <summary>
        /// check the authorized function of account
        /// </summary>
        public List<string> GetUserAuth(SEMUserBase user, SEMAccountBase account, bool isFirstCall)
        {
            // Unlike most methods here, the user is passed in directly instead of coming from
            // account.ParentUser, and the batch size is fixed at 10000.
            EditorServiceEncap client = new EditorServiceEncap(OnlineService.OnlineTimeOut, user,
                account as PhoenixAccount, 10000);
            List<string> lists = client.GetUserAuth(isFirstCall);
            return lists;
        }

        /// <summary>
        /// key retrieval by seed words
        /// </summary>
        public KRUserResult[] GetKRBySeedWord(SEMAccountBase account, KRUserQuery query)
        {
            // Each key retrieval method builds a fresh wrapper per call, and no wrapper is kept
            // between calls.
            KRServiceEncap client = new KRServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetKRBySeedWord(query);
        }


        /// <summary>
        /// key retrieval with multiple seedwords.
        /// </summary>
        public KRUserResult[] GetKRByMultiSeedWord(SEMAccountBase account, KRUserQuery query)
        {
            KRServiceEncap client = new KRServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetKRByMultiSeedWord(query);
        }

        /// <summary>
        /// key retrieval module with special industry
        /// </summary>
        public KRUserResult[] GetKRByIndustry(SEMAccountBase account, KRUserQuery query)
        {
            KRServiceEncap client = new KRServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            // Unlike the seed-word queries, the account itself goes to the wrapper together with
            // the query.
            return client.GetKRByIndustry(account, query);
        }

        /// <summary>
        /// get the industry category in specified account & regions
        /// </summary>
        public KRUserNode[] GetIndustryCategory(SEMAccountBase account)
        {
            KRServiceEncap client = new KRServiceEncap(OnlineService.OnlineTimeOut,
                    account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetIndustryCategory(account);
        }

        /// <summary>
        ///key retrieval module for menual input seedwords
        /// </summary>
        public KRUserResult[] GetSpecificKRQuery(SEMAccountBase account, KRUserQuery query, SEMObjectBase semobject)
        {
            KRServiceEncap client = new KRServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetSpecificKRQuery(query, semobject);
        }

        /// <summary>
        /// Get the attribute of special words.
        /// </summary>
        public KeywordAttr[] GetAttributeByWord(SEMUserBase user, string[] words, int attrType)
        {
            // The user's first child, when there is one, supplies the account; with no children
            // the wrapper gets a null account. The final false sets this call apart from
            // GetKRGAttributeByWord, which passes true.
            ToolServiceEncap client = new ToolServiceEncap(OnlineService.OnlineTimeOut,
                    user as PhoenixUser, user.Children.Count > 0 ? user.Children[0] as PhoenixAccount : null);

            return client.GetAttributeByWord(words, attrType, false);
        }

        /// <summary>
        /// Get Attributes by word in key retrieval generalization tech plan
        /// </summary>
        public KeywordAttr[] GetKRGAttributeByWord(SEMAccountBase account, string[] seedwords, int attrType)
        {
            ToolServiceEncap client = new ToolServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            // Same wrapper call as GetAttributeByWord, but with the flag set to true and the
            // account taken directly.
            return client.GetAttributeByWord(seedwords, attrType, true);
        }

        /// <summary>
        /// Get Seed words and adgroup ids for key retrieval generalization tech plan
        /// </summary>
        public AdGroupResult[] GetKRGroupResult(SEMAccountBase account, long[] adGroupIDs
            , string[] seedwords, out string sessionID)
        {
            KRGServiceEncap client = new KRGServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            // sessionID is produced by the wrapper and handed back to the caller unchanged.
            return client.GetKrgResult(adGroupIDs, seedwords, out sessionID);
        }

        /// <summary>
        /// AO Package Interface
        /// </summary>
        /// <returns>The status of AO Package</returns>
        public AoPackageResponse GetAoPackageStatus(SEMAccountBase account, AoPackageRequest request)
        {
            // Each AO method below creates its own AOServiceEncap with the singleton timeout and
            // forwards one request to it.
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                    account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetAoPackageStatus(request);
        }

        /// <summary>
        /// Abstract Information Interface
        /// </summary>
        /// <returns>Abstract Information</returns>
        public AoAbsResponse GetAoAbstract(SEMAccountBase account, AoAbsRequest request)
        {
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                    account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetAoAbstract(request);
        }

        /// <summary>
        /// Detail Information Interface
        /// </summary>
        /// <returns>Detail information</returns>
        public AoDetailResponse GetAoDetail(SEMAccountBase account, AoDetailRequest request)
        {
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                    account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetAoDetail(request);
        }


        /// <summary>
        /// Add Core Words Interface
        /// </summary>
        public AddCoreWordResponse AddCoreWord(SEMAccountBase account, CoreWordRequest request)
        {
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.AddCoreWord(request);
        }

        /// <summary>
        /// Delete Core Words Interface
        /// </summary>
        public AoResponse DeleteCoreWord(SEMAccountBase account, CoreWordRequest request)
        {
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.DeleteCoreWord(request);
        }

        public AoResponse GenerateCoreWord(SEMAccountBase account, AoRequest request)
        {
            // Unlike AddCoreWord and DeleteCoreWord, this takes a plain AoRequest.
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GenerateCoreWord(request);

        }

        /// <summary>
        /// retrieve flash data
        /// </summary>
        public AoDataReigonResponse GetFlashData(SEMAccountBase account, AoDataReigonRequest request)
        {
            AOServiceEncap client = new AOServiceEncap(OnlineService.OnlineTimeOut,
                   account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetFlashData(request);
        }

        /// <summary>
        /// retrieve New / old user type
        /// </summary>
        public EosUserTypeResult GetUserType(SEMAccountBase account)
        {
            // The EOS methods follow the same pattern with AOEosServiceEncap; several take no
            // request and act on the account alone.
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetUserType();
        }

        /// <summary>
        /// retrieve Landpage association keywords
        /// </summary>
        public EosLandPageWordsResult GetLandPageWords(SEMAccountBase account)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetLandingPageWords();

        }

        /// <summary>
        /// retrieve Recommendation trades.
        /// </summary>
        public EosSecondTradeResult GetRecmTrade(SEMAccountBase account, EosRecmTradeRequest tradeReq)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetRecmTrade(tradeReq);
        }

        /// <summary>
        /// retrieve Recommendation Keywords
        /// </summary>
        public EosRecmWordResult GetRecmWord(SEMAccountBase account, EosRecmWordRequest wordsReq)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetRecmWord(wordsReq);

        }

        /// <summary>
        /// retrieve more Recommendation Keywords
        /// </summary>
        public EosRecmWordResult GetRecmMoreWord(SEMAccountBase account, EosRecmMoreWordRequest moreWordsReq)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetRecmMoreWord(moreWordsReq);

        }

        /// <summary>
        /// submit Schema generation task.
        /// </summary>
        public EosResult SubmitTaskForSchema(SEMAccountBase account, EosSchemaTaskRequest schemaReq)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            // No task state is kept here between SubmitTaskForSchema, GetTaskState, GetSchema,
            // GetDetailSchema and FinishTask; each call builds a fresh wrapper for the account.
            return client.SubmitTaskForSchema(schemaReq);
        }

        /// <summary>
        /// retrieve recommendation status.
        /// </summary>
        public EosTaskStateResult GetTaskState(SEMAccountBase account)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetTaskState();
        }

        /// <summary>
        /// retrieve recommendation schema.
        /// </summary>
        public EosSchemaRes GetSchema(SEMAccountBase account)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetSchema();
        }

        /// <summary>
        /// retrieve detail recommendation.
        /// </summary>
        public EosSchemaRes GetDetailSchema(SEMAccountBase account)
        {

            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetDetailSchema();
        }

        /// <summary>
        /// finish task.
        /// </summary>
        public EosResult FinishTask(SEMAccountBase account)
        {
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.FinishTask();

        }

        /// <summary>
        /// retrieve validation code.
        /// </summary>
        public EosValidationCodeResult GetValidationCode(SEMAccountBase account, EosValidateCodeRequest valCodeReq)
        {
            // As with the other EOS calls, exceptions from the wrapper pass to the caller
            // unchanged, because nothing here catches them.
            AOEosServiceEncap client = new AOEosServiceEncap(OnlineService.OnlineTimeOut,
                  account.ParentUser as PhoenixUser, account as PhoenixAccount);
            return client.GetValidationCode(valCodeReq);
        }
        #endregion
    }
}
