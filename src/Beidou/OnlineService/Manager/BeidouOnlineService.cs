/*
 * Builds a fresh service wrapper for each Beidou online call and returns what that wrapper's
 * single method yields. Each wrapper gets OnlineTimeOut, or a fixed value, plus a user and an
 * account obtained by "as" casts, so an argument of the wrong type arrives as null. The cancel
 * flag, sandbox switch and host address are static fields on other classes, so setting them
 * through any instance affects every instance. TestConnection makes up to three HTTP requests and
 * reads the server's Date header. Progress events are forwarded through a private delegate field.
 */
namespace GarveRel.Beidou.OnlineService.Manager
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Web;
    using GarveRel.Beidou.Entity;
    using GarveRel.Beidou.Manager;
    using GarveRel.Beidou.OnlineService.Proxy;
    using GarveRel.Beidou.OnlineService.Service;
    using GarveRel.Beidou.OnlineService.Util;
    using GarveRel.PhoenixManagementObjects.OnlineService;
    using AccountServiceEncap = GarveRel.Beidou.OnlineService.AccountServiceEncap;
    using AdgroupServiceEncap = GarveRel.Beidou.OnlineService.AdgroupServiceEncap;
    using CampaignServiceEncap = GarveRel.Beidou.OnlineService.CampaignServiceEncap;
    using CreativeServiceEncap = GarveRel.Beidou.OnlineService.CreativeServiceEncap;
    using KRServiceEncap = GarveRel.Beidou.OnlineService.KRServiceEncap;
    using ReportServiceEncap = GarveRel.Beidou.OnlineService.ReportServiceEncap;
    using ToolServiceEncap = GarveRel.Beidou.OnlineService.ToolServiceEncap;
    using GarveRel.SEMObjects;
    using GarveRel.Shared;
    using GarveRel.Beidou;
    using GarveRel.Shared.TraceManage;
    using GarveRel.Shared.Unity;

    [WatchHandler]
    public class BeidouOnlineService
    {
        /// <summary>
        /// Backing field for OnlineService; it stays null until that property is first read.
        /// </summary>
        private static BeidouOnlineService onlineService;
        internal bool Has220Error;
        private IServiceProvider serviceProvider;
        /// <summary>
        /// Delegate chain behind ProgressEventHandler; it is null while nobody is subscribed, which
        /// OnProgressChanged checks before invoking.
        /// </summary>
        private EventHandler<SEMManagementProgressEventArgs> iv;

        public BeidouOnlineService()
        {
        }

        /// <summary>
        /// Creates the instance on first access and returns that same object afterwards. The public
        /// constructor still allows separate instances, but they share the static settings below.
        /// </summary>
        public static BeidouOnlineService OnlineService
        {
            get
            {
                if (onlineService == null)
                {
                    onlineService = new BeidouOnlineService();
                }
                return onlineService;
            }
        }

        /// <summary>
        /// Reads and writes a static flag on CommonUtil, not per-instance state, so Cancel on one
        /// instance is seen by all.
        /// </summary>
        internal bool IsCancel
        {
            get
            {
                return GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.IsCancel;
            }
            set
            {
                GarveRel.PhoenixManagementObjects.OnlineService.CommonUtil.IsCancel = value;
            }
        }

        public IServiceProvider ServiceProvider
        {
            get
            {
                return serviceProvider;
            }
            set
            {
                serviceProvider = value;
            }
        }

        /// <summary>
        /// Proxies the static switch on BeidouSandBoxSwitcher; the value is process-wide, like
        /// IsCancel.
        /// </summary>
        public bool UseSandBox
        {
            get
            {
                return BeidouSandBoxSwitcher.UseSandBox;
            }
            set
            {
                BeidouSandBoxSwitcher.UseSandBox = value;
            }
        }

        /// <summary>
        /// Also static: setting the host on one instance changes it for every instance.
        /// </summary>
        public string HostUrl
        {
            get
            {
                return BeidouSandBoxSwitcher.ServiceHost;
            }
            set
            {
                BeidouSandBoxSwitcher.ServiceHost = value;
            }
        }

        /// <summary>
        /// Passed as the first constructor argument to most wrappers below, and 0 unless set.
        /// GetBeidouMobileWhiteList uses a fixed 1500 instead.
        /// </summary>
        public int OnlineTimeOut { get; set; }

        public int CommandTimeOut { get; set; }

        public string PerformanceWorkingFolder { get; set; }

        public string SqlConnectionString { get; set; }

        /// <summary>
        /// Custom accessors store handlers in iv; adding to a null delegate yields the single
        /// handler, and removing the last handler sets iv back to null.
        /// </summary>
        public event EventHandler<SEMManagementProgressEventArgs> ProgressEventHandler
        {
            add
            {
                iv += value;
            }
            remove
            {
                iv -= value;
            }
        }

        /// <summary>
        /// Tries up to three times. For example, if attempt 1 fails it logs, sets i to 2 and sleeps
        /// one second; attempt 2 fails, i becomes 3; attempt 3 fails and the exception is rethrown.
        /// So there are at most three requests and two waits.
        /// </summary>
        private void InternalTestConnection(out DateTime serverDate)
        {
            // The loop has no condition or increment; it ends only by break on success or by the
            // rethrow in the catch block.
            for (int i = 1; ; )
            {
                try
                {
                    // The URL comes from the BeidouConnectionTestUrl app setting, and the built-in
                    // address is used only when GetAppSetting returns null.
                    HttpWebRequest req = (HttpWebRequest)WebRequest.Create(GarveRel.Shared.ConfigManage.ConfigService.GetConfigService<GarveRel.Shared.ConfigManage.IFileConfig>().GetAppSetting("BeidouConnectionTestUrl") ?? "http://www.baidu.com");
                    // GetResponse throws WebException for HTTP error statuses, so those count as
                    // failed attempts. Disposing the response releases the connection before the
                    // next try.
                    using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                    {
                        // If the Date header is missing or cannot be parsed, the local clock's UTC
                        // time is used, so the call still succeeds with a server date.
                        if (!DateTime.TryParse(resp.Headers.Get("Date"), out serverDate))
                        {
                            serverDate = DateTime.UtcNow;
                        }

                        // A Date header ending in GMT parses to a local-kind time, which this
                        // converts back to UTC. The UtcNow fallback already has Utc kind and is
                        // left unchanged.
                        serverDate = serverDate.ToUniversalTime();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Every failed attempt is logged, including the third one that is then
                    // rethrown.
                    ExceptionHandler.LogError(ex);
                    if (i >= 3)
                    {
                        throw;
                    }

                    i++;
                    // Blocks the calling thread for one second between attempts.
                    System.Threading.Thread.Sleep(1000);
                }
            }
        }

        public void Cancel()
        {
            // The flag stays set until ResetCancel is called; nothing in this class clears it.
            this.IsCancel = true;
        }

        public void ResetCancel()
        {
            // Must be called before a new operation if Cancel was used earlier, because the shared
            // flag is not cleared otherwise.
            this.IsCancel = false;
        }

        #region common function
        /// <summary>
        /// Only BeidouAccount (the account, from its user) and BeidouCampaign (the campaigns) are handled. Any other child type returns null, not an
        /// empty sequence, so callers must check for null.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetChildObjects(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType childObjectType)
        {
            switch (childObjectType)
            {
                case SEMObjectDetailType.BeidouAccount:
                    {
                        // For the account, the parent is passed as the user, so the parent is
                        // expected to be a BeidouUser. Otherwise the "as" cast yields null.
                        AccountServiceEncap accountService = new AccountServiceEncap(this.OnlineTimeOut, parent as BeidouUser, account as BeidouAccount);
                        // The same parent object is both cast to the user and passed to
                        // GetObjectsByParent.
                        return accountService.GetObjectsByParent(parent);
                    }

                case SEMObjectDetailType.BeidouCampaign:
                    {
                        // For campaigns, the user is taken from the account's own Parent,
                        // not from the parent argument. The parent argument only picks which
                        // objects are fetched.
                        CampaignServiceEncap campaignEncap = new CampaignServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount, 400);
                        // The last argument is 400 here, but 100 in CreateCampaignService; what it
                        // controls is decided inside CampaignServiceEncap.
                        return campaignEncap.GetObjectsByParent(parent);
                    }
            }
            return null;
        }

        /// <summary>
        /// Discards the server date. If all three attempts fail, the exception propagates and
        /// TraceDuration is not reached.
        /// </summary>
        public void TestConnection()
        {
            DateTime serverTime;
            this.InternalTestConnection(out serverTime);
            TraceUtils.GetInstance().TraceDuration();
        }
        #endregion

        #region encap service

        /// <summary>
        /// Unlike the Create methods below, the user comes from the argument, not from
        /// account.Parent.
        /// </summary>
        public AccountFileServiceEncap GetAccountFileService(SEMAccountBase account, SEMObjectBase user)
        {
            return new AccountFileServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
        }

        /// <summary>
        /// The Create methods are virtual, so a subclass can return its own wrappers. Each casts
        /// account.Parent to the user, passing null when that parent is not a BeidouUser.
        /// </summary>
        public virtual AdgroupServiceEncap CreateAdgroupService(SEMAccountBase account)
        {
            return new AdgroupServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount, 100);
        }

        public virtual CampaignServiceEncap CreateCampaignService(SEMAccountBase account)
        {
            return new CampaignServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount, 100);
        }

        public virtual CreativeServiceEncap CreateCreativeService(SEMAccountBase account)
        {
            // The last argument is 20 here, against 100 for adgroups and campaigns.
            return new CreativeServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount, 20);
        }

        public virtual GroupConfigServiceEncap CreateAdgroupConfgiService(SEMAccountBase account)
        {
            // No numeric last argument is passed to this wrapper or to the interest, maker and
            // report wrappers below.
            return new GroupConfigServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount);
        }

        public virtual GarveRel.Beidou.OnlineService.Service.InterestServiceEncap CreateInterestService(SEMAccountBase account)
        {
            return new GarveRel.Beidou.OnlineService.Service.InterestServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount);
        }

        public virtual AdMakerServiceEncap CreateAdMakerService(SEMAccountBase account)
        {
            return new AdMakerServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount);
        }

        public virtual ReportServiceEncap CreateReportService(SEMAccountBase account)
        {
            return new ReportServiceEncap(this.OnlineTimeOut, account.Parent as BeidouUser, account as BeidouAccount);
        }

        /// <summary>
        /// Get all category
        /// </summary>
        public IEnumerable<CategoryType> GetAllCategory(SEMAccountBase account, SEMObjectBase user)
        {
            // A new CodeServiceEncap is created on every call, so nothing is cached between
            // GetAllCategory and GetAllRegion.
            CodeServiceEncap codeEncap = new CodeServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetAllCategory();
        }

        /// <summary>
        /// Get all region.
        /// </summary>
        public IEnumerable<RegionType> GetAllRegion(SEMAccountBase account, SEMObjectBase user)
        {
            CodeServiceEncap codeEncap = new CodeServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetAllRegion();
        }

        public PeopleType[] GetAllPeople(SEMAccountBase account, SEMObjectBase user)
        {
            PeopleServiceEncap peopleEncap = new PeopleServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return peopleEncap.GetAllPeople();
        }

        public CustomInterestType[] GetAllITGroup(SEMAccountBase account, SEMObjectBase user)
        {
            // Same wrapper type as CreateInterestService, but the user comes from the argument
            // instead of account.Parent.
            GarveRel.Beidou.OnlineService.Service.InterestServiceEncap itEncap = new GarveRel.Beidou.OnlineService.Service.InterestServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return itEncap.GetAllCustomInterest();
        }

        public InterestType[] GetAllIT(SEMAccountBase account, SEMObjectBase user)
        {
            GarveRel.Beidou.OnlineService.Service.InterestServiceEncap itEncap = new GarveRel.Beidou.OnlineService.Service.InterestServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return itEncap.GetAllInterest();
        }

        /// <summary>
        /// Get keywords by seed
        /// </summary>
        public BeidouKRResult[] GetKeywordBySeed(SEMAccountBase account, SEMObjectBase user, BeidouKRRequestKey request)
        {
            // The three keyword methods build identical KRServiceEncap objects and differ only in
            // which method they call with the request.
            KRServiceEncap codeEncap = new KRServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetKRBySeed(request);
        }

        public string[] GetKeywordSuggestionBySeed(SEMAccountBase account, SEMObjectBase user, BeidouKRRequestKey request)
        {
            KRServiceEncap codeEncap = new KRServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetKRSuggestBySeed(request);
        }

        public BeidouKRResponse GetKeywordAndSuggestBySeed(SEMAccountBase account, SEMObjectBase user, BeidouKRRequestKey request)
        {
            KRServiceEncap codeEncap = new KRServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetKRAndSuggestBySeed(request);
        }

        /// <summary>
        /// Get whether the account is in the beidou mobile white list.
        /// </summary>
        public bool GetBeidouMobileWhiteList(SEMAccountBase account, SEMObjectBase user, long accountid)
        {
            // Uses a fixed 1500 in place of OnlineTimeOut. The account ID is passed separately, so
            // it need not match the account argument.
            EditorMobileServiceEncap codeEncap = new EditorMobileServiceEncap(1500, user as BeidouUser, account as BeidouAccount);
            return codeEncap.GetBeidouMobileWhiteList(accountid);
        }
        #endregion

        #region FC Service

        /// <summary>
        /// Get all campaign.
        /// </summary>
        public FCCampaignType[] GetAllCampaign(SEMAccountBase account, SEMObjectBase user)
        {
            // Each FC method builds its own FCServiceEncap from the given user and account and
            // returns the wrapper's array unchanged.
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetAllCampaign();
        }

        /// <summary>
        /// The lower-case public names are part of this class's surface; renaming them changes what
        /// callers must call.
        /// </summary>
        public FCCampaignType[] getFCCampaignByFCCampaignId(SEMAccountBase account, SEMObjectBase user, long[] campIds)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.getFCCampaignByFCCampaignId(campIds);
        }

        public long[] getFCCampaignId(SEMAccountBase account, SEMObjectBase user)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.getFCCampaignId();
        }

        public FCUnitType[] GetFCUnitByFCCampaignId(SEMAccountBase account, SEMObjectBase user, long campId)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetFCUnitByFCCampaignId(campId);
        }

        public FCUnitType[] GetFCUnitByFCUnitId(SEMAccountBase account, SEMObjectBase user, long[] unitIds)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetFCUnitByFCUnitId(unitIds);
        }


        /// <summary>
        /// Returns only the unit IDs of one campaign; GetFCUnitByFCCampaignId returns the unit
        /// objects for that campaign.
        /// </summary>
        public long[] GetFCUnitIdByFCCampaignId(SEMAccountBase account, SEMObjectBase user, long campID)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetFCUnitIdByFCCampaignId(campID);
        }

        /// <summary>
        /// Takes many campaign IDs at once and returns campaign-unit pairs, not bare units.
        /// </summary>
        public FCCampaignUnitType[] GetFCUnitByFCCampaignIds(SEMAccountBase account, SEMObjectBase user, long[] campIDs)
        {
            FCServiceEncap fcEncap = new FCServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetFCUnitByFCCampaignIds(campIDs);
        }

        #endregion

        #region Tool

        public FCKeyword[] GetFCKeywordByUnitIds(SEMAccountBase account, SEMObjectBase user, long[] unitIDs)
        {
            // The wrapper is a ToolServiceEncap even though the local variable is named fcEncap.
            ToolServiceEncap fcEncap = new ToolServiceEncap(this.OnlineTimeOut, user as BeidouUser, account as BeidouAccount);

            return fcEncap.GetFCKeywordByUnitIds(unitIDs);
        }

        #endregion

        #region Object Members

        public IEnumerable<long> CreateNewMonitors(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            return null;
        }

        public IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects)
        {
            return null;
        }

        public IEnumerable<long> CreateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, out IEnumerable<int> statusList)
        {
            statusList = null;
            return null;
        }

        public void UpdateObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
        }

        public void DeleteObjects(SEMAccountBase account, SEMObjectBase parent, IEnumerable<SEMObjectBase> objects, List<SEMObjectBase> originalObjects)
        {
        }

        /// <summary>
        /// Each account in the input is reloaded from its user. Two accounts in the
        /// input add it twice, so the result can hold duplicates. Any other object type
        /// throws NotImplementedException, and an empty input returns an empty list.
        /// </summary>
        public IEnumerable<SEMObjectBase> RefreshObjects(SEMAccountBase account, IEnumerable<SEMObjectBase> objects)
        {
            List<SEMObjectBase> newObjects = new List<SEMObjectBase>();
            foreach (SEMObjectBase obj in objects)
            {
                switch (obj.ObjectDetailType)

                {
                    case SEMObjectDetailType.BeidouAccount:
                        // The matched object only triggers the reload; the fetch always uses the
                        // account argument and its Parent, not obj itself.
                        newObjects.AddRange(this.GetChildObjects(account, account.Parent, SEMObjectDetailType.BeidouAccount));
                        break;
                    default:
                        // The exception ends the loop, so accounts already added are not returned
                        // to the caller.
                        throw new NotImplementedException();
                }
            }
            return newObjects;
        }
        #endregion

        /// <summary>
        /// Raises the event synchronously with this instance as sender; the null check avoids a
        /// NullReferenceException when nobody is subscribed.
        /// </summary>
        private void OnProgressChanged(SEMManagementProgressEventArgs args)
        {
            if (iv != null)
            {
                iv(this, args);
            }
        }

        /// <summary>
        /// Re-raises an event from another source through this instance, so subscribers see this
        /// object as the sender, not the original one.
        /// </summary>
        private void Downloader_ProgressEventHandler(object sender, SEMManagementProgressEventArgs e)
        {
            OnProgressChanged(e);
        }

        /// <summary>
        /// Same retries and tracing as the parameterless overload, but returns the date in UTC,
        /// taken from the Date header or from the local clock as a fallback.
        /// </summary>
        public void TestConnection(out DateTime serverDate)
        {
            this.InternalTestConnection(out serverDate);
            TraceUtils.GetInstance().TraceDuration();
        }
    }
}
