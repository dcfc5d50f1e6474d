/*
 * Downloads dashboard data for one account at a time and exposes it to the dashboard through
 * flags, callbacks and per-account queue entries. Download records the request in DownloadQueue,
 * then hands it to a thread-pool worker. The worker claims CurrentAccount in Init, refreshes the
 * account's own fields, queues report tasks on the shared DownloadManager for each date span that
 * CheckDownloadData returns, and polls until those tasks finish. Completion comes through two
 * paths: OnDownloadFinished marks the queue entry loadable and raises the update flags, and the
 * StatusChanged handler marks the entry succeeded or failed and clears CurrentAccount. A separate
 * load-data status, cancel flag and error list let a later loading phase be cancelled on its own.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using com.phoenix.v2;
using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using GarveRel.Shared;
using GarveRel.SEMObjectManagement.Dashboard.Report;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using GarveRel.PhoenixManagementObjects;
using System.IO;
using System.Threading;
using EditorControlLib;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    public class DashboardManager
    {
        #region Singleton
        /// <summary>
        /// Message logged by Init when a download for a different account arrives while
        /// CurrentAccount still holds the previous one.
        /// </summary>
        private const string ERROR_ = "下载初始化错误，上一个账户下载还没完成！";
        /// <summary>
        /// Static lock shared by singleton creation in Instance and by the claim of CurrentAccount
        /// in Init.
        /// </summary>
        private static object syncRoot = new Object();
        /// <summary>
        /// Runs only once, through Instance, so the StatusChanged subscription made by InitEvent is
        /// added a single time.
        /// </summary>
        private DashboardManager()
        {
            DownloadQueue = new Dictionary<long, DashboardAccountState>();
            InitEvent();
        }
        /// <summary>
        /// OnDownloadFinished sets this and the next two flags to true together; nothing in this
        /// class sets them back to false.
        /// </summary>
        public bool NeedUpdateAccountOverview { get; set; }
        public bool NeedUpdateChart { get; set; }
        public bool NeedUpdateRank { get; set; }
        /// <summary>
        /// Copied into each request by Download. When true, DownloadStarted is not raised, the
        /// reload branch of OnDownloadFinished is skipped and no RefreshUI callback is attached on
        /// success.
        /// </summary>
        public bool DownloadBack { get; set; }


        /// <summary>
        /// Keyed by account ID. Each entry counts how many times Download was requested for that
        /// account and carries the state that the completion handlers update.
        /// </summary>
        public Dictionary<long, DashboardAccountState> DownloadQueue { get; set; }


        public SEMAccountBase CurrentAccount { get; private set; }

        /// <summary>
        /// Holds the parameter of the latest Download call; each new call replaces it.
        /// </summary>
        public RequestParameter Parameter { get; private set; }
        private static DashboardManager instance;
        public Action ReLoadDataAction;
        public Action DownloadStarted;
        public Func<SEMAccountBase, bool> DownloadEntireAccount;
        public Action<int, DateTime> RefreshPromt;
        public Action<int, int, int> KeywordPerfPartialLoadedHandler;
        public Action<int, int, int> CreativePerfPartialLoadedHandler;
        public Action<int, int, int> ParentPerfPartialLoadedHandler;
        public Action LoadDataCheckCancel;
        public bool CanLoadData
        {
            get;
            private set;
        }
        /// <summary>
        /// Double-checked locking: the outer null test avoids taking the lock once the instance
        /// exists, and the inner test stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static DashboardManager Instance
        {
            get
            {
                // check for double-checked locking
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DashboardManager();
                        }
                    }
                }

                return instance;
            }
        }
        #endregion

        public SEMObjectResultChunk<SEMObjectBase> PerformanceData { get; private set; }
        /// <summary>
        /// Reflects the shared DownloadManager status, so a cancel or completion there is visible
        /// here.
        /// </summary>
        public OnlineManagerStatus Status
        {
            get { return DownloadManager.Instance.Status; }
        }


        /// <summary>
        /// Field initializers run before the constructor body, so processAction is already set when
        /// InitEvent subscribes to it.
        /// </summary>
        StrategyAction strategyAction = DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>();
        DownloadProcessAction processAction = DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>();

        /// <summary>
        /// Clears every callback field, LoadDataForeRunner included, but not LoadDataStatusChanged.
        /// </summary>
        public void UnregisterAllAction()
        {
            ReLoadDataAction = null;
            DownloadStarted = null;
            DownloadEntireAccount = null;
            RefreshPromt = null;
            KeywordPerfPartialLoadedHandler = null;
            CreativePerfPartialLoadedHandler = null;
            ParentPerfPartialLoadedHandler = null;
            LoadDataCheckCancel = null;
            LoadDataForeRunner = null;
        }
        /// <summary>
        /// Only bookkeeping runs on the caller's thread; the download itself runs on a pool thread.
        /// For account 7, a first call adds an entry with Count 1 and state Getting, and a second
        /// call raises Count to 2 and sets the state back to Getting.
        /// </summary>
        public void Download(RequestParameter para)
        {
            para.DownloadBack = DownloadBack;
            if (DownloadStarted != null && !DownloadBack)
            {
                DownloadStarted();
            }

            DashboardAccountState state = null;
            if (!DownloadQueue.TryGetValue(para.Account.ID, out state) || state == null)
            {
                DownloadQueue.Add(para.Account.ID, new DashboardAccountState() { CurrentState = DashboardState.Getting, Count = 1 });
            }
            else
            {
                DownloadQueue[para.Account.ID].Count++;
                DownloadQueue[para.Account.ID].CurrentState = DashboardState.Getting;
            }
            Parameter = para;
            // The WaitCallback binds to the private Download(object) overload, which receives para
            // as its state object.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(Download), para);
        }



        public void BuildEvents()
        {

        }

        public void Cancel()
        {
            DownloadManager.Instance.Cancel();
        }

        /// <summary>
        /// Shared list from DownloadManager; an empty list is what OnDownloadFinished and
        /// OnStatusChanged treat as success.
        /// </summary>
        public List<string> ErrorMessages
        {
            get { return DownloadManager.Instance.ErrorMessages; }
        }

        public void ClearCache()
        {
            ServiceDataManager.ClearDashboardData();
        }
        /// <summary>
        /// Compares date parts only. It returns false just when the requested range lies inside the
        /// cached range and the cache belongs to the parent's account. Otherwise it widens the
        /// cached range to cover the request: with days 3 to 10 cached and days 1 to 5 requested,
        /// it returns true with load range 1 to 10. For another account whose range is already
        /// covered, it returns true with the cached range unchanged.
        /// </summary>
        public bool NeedToLoadData(SEMObjectBase parent, DateTime startTime, DateTime endTime,
                                   out DateTime loadStartTime, out DateTime loadEndTime)
        {
            loadStartTime = ServiceDataManager.DashboardStartTime.Date;
            loadEndTime = ServiceDataManager.DashboardEndTime.Date;
            startTime = startTime.Date;
            endTime = endTime.Date;
            if (startTime >= loadStartTime && endTime <= loadEndTime && ServiceDataManager.DashboardDataAccountID == parent.AccountId)
            {
                return false;
            }
            if (startTime < loadStartTime)
            {
                loadStartTime = startTime;
            }
            if (endTime > loadEndTime)
            {
                loadEndTime = endTime;
            }

            return true;
        }

        void InitEvent()
        {
            processAction.StatusChanged += OnStatusChanged;
        }
        void RemoveEvent()
        {
            processAction.StatusChanged -= OnStatusChanged;
        }

        /// <summary>
        /// Worker body. Steps run in a fixed order: claim the account, test the connection,
        /// initialise DownloadManager, refresh the account, then download reports, with a cancel
        /// check before each download stage. Each exception path still calls OnDownloadFinished.
        /// When Init refuses the request, the method returns without calling it.
        /// </summary>
        void Download(object obj)
        {
            RequestParameter request = obj as RequestParameter;
            // Rebuilding from Year, Month and Day drops the time of day, so later span checks and
            // report requests work on whole days.
            request.StartDate = new DateTime(request.StartDate.Year, request.StartDate.Month, request.StartDate.Day);
            request.EndDate = new DateTime(request.EndDate.Year, request.EndDate.Month, request.EndDate.Day);

            try
            {

                if (!Init(request))
                {
                    return;
                }
                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(2);
                PhoenixOnlineService.OnlineService.TestConnection();

                DownloadManager.Instance.Init(request);

                //check account basics
                DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().OnCheckCanceledException();
                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(5);
                DownloadAccount(request.Account);

                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(3);
                DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().OnCheckCanceledException();
                DownloadReport(request);

                OnDownloadFinished(request.StartDate, request.EndDate);
            }
            catch (CanceledException)
            {
                // Cancellation is forwarded to DownloadManager, and OnDownloadFinished still runs
                // so the status ends up WorkCompleted.
                Cancel();
                OnDownloadFinished(request.StartDate, request.EndDate);
            }
            catch (SEMObjectOnlineServiceException ex)
            {
                LogUtil.Error(ex.Message, ex);
                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnTaskFailed(ex);
                OnDownloadFinished(request.StartDate, request.EndDate);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);

                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnTaskFailed(ex);
                OnDownloadFinished(request.StartDate, request.EndDate);
            }
        }

        /// <summary>
        /// The first test avoids the lock in the common refusal case, and the second repeats it
        /// under syncRoot so two workers for different accounts cannot both claim CurrentAccount. A
        /// request for the account already held is let through. After the claim, it resets the
        /// download counters, installs OnWaitTimeHandler as the wait strategy and creates a fresh
        /// temp folder.
        /// </summary>
        private bool Init(RequestParameter para)
        {
            if (CurrentAccount != null && CurrentAccount.ID != para.Account.ID)
            {
                //当前账号不为空，并且这在下载的账号不是当前账号，表明前一个账号还在下载数据，该账户本次下载无效。 
                //出现该问题很可能是因为界面程序的多线程问题。
                ExceptionHandler.LogError(new Exception(ERROR_));
                return false;
            }
            lock (syncRoot)
            {
                if (CurrentAccount != null && CurrentAccount.ID != para.Account.ID)
                {
                    ExceptionHandler.LogError(new Exception(ERROR_));
                    return false;
                }
                CurrentAccount = para.Account;
            }
            PerformanceData = null;
            DownloadManager.Instance.InitParameter();
            DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().CompletedLength = 0;
            DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().GetWaitTime = this.OnWaitTimeHandler;
            // The folder name is Report_ followed by the current time down to milliseconds, so
            // each request gets its own directory.
            para.Path = Path.Combine(LocationInstance.PathTemp, "Report_" + DateTime.Now.ToString("yyyyMMddHHmmss.fff"));

            CreateFileDirectory(para.Path);
            return true;
        }

        /// <summary>
        /// Only IOException is turned into a plain Exception carrying a localised message. The
        /// worker's general handler reports it as a failed task. Other exception types from
        /// Directory, such as UnauthorizedAccessException, propagate unchanged.
        /// </summary>
        private void CreateFileDirectory(string path)
        {
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
            }
            catch (IOException)
            {
                throw new Exception(EditorControlLib.SR.CreateFileDirectory_Exception);
            }
        }

        /// <summary>
        /// 查看需要下载的内容
        /// </summary>
        /// <param name="para"></param>
        public List<PerfCheckContent> CheckDownloadData(RequestParameter para)
        {
            return DataPerfOrderFacade.CheckDownloadData(para);
        }

        /// <summary>
        /// Queues one report task each for keywords, creatives, account, adgroups and campaigns,
        /// plus an optional sixth creative task, all over para's dates and metrics. It then starts
        /// DownloadManager. Each job receives the inverse of isOverride.
        /// </summary>
        private void DownloadFCReport(RequestParameter para,bool isOverride)
        {
            ReportRequestType keywordReportType = ReportManager.GetKeywordReport(para.StartDate, para.EndDate, para.PerformanceData);
            ReportRequest keywordRequest = new ReportRequest(para.Account, para.User, keywordReportType);
            ReportKeywordJob keywordJob = new ReportKeywordJob(DownloadManager.Instance.DownloadAction,!isOverride);
            DownloadManager.Instance.AddDownloadTask(para, keywordRequest, new List<DownloadJobBase>() { keywordJob }, "DashboardKeywordReport");

            ReportRequestType creativeReportType = ReportManager.GetIdeaReport(para.StartDate, para.EndDate, para.PerformanceData);
            ReportRequest creativeRequest = new ReportRequest(para.Account, para.User, creativeReportType);
            ReportAdJob creativeJob = new ReportAdJob(DownloadManager.Instance.DownloadAction, !isOverride);
            DownloadManager.Instance.AddDownloadTask(para, creativeRequest, new List<DownloadJobBase>() { creativeJob }, "DashboardCreativeReport");

            ReportRequestType accountReportType = ReportManager.GetAccountReport(para.StartDate, para.EndDate, para.PerformanceData);
            ReportRequest accountRequest = new ReportRequest(para.Account, para.User, accountReportType);
            ReportAccountJob accountJob = new ReportAccountJob(DownloadManager.Instance.DownloadAction, !isOverride);
            DownloadManager.Instance.AddDownloadTask(para, accountRequest, new List<DownloadJobBase>() { accountJob }, "DashboardAccountdReport");

            ReportRequestType adgroupReportType = ReportManager.GetAdgroupReport(para.StartDate, para.EndDate, para.PerformanceData);
            ReportRequest adgroupRequest = new ReportRequest(para.Account, para.User, adgroupReportType);
            ReportAdgroupJob adgroupJob = new ReportAdgroupJob(DownloadManager.Instance.DownloadAction, !isOverride);
            DownloadManager.Instance.AddDownloadTask(para, adgroupRequest, new List<DownloadJobBase>() { adgroupJob }, "DashboardAccountdReport");

            ReportRequestType campaignReportType = ReportManager.GetCampaignReport(para.StartDate, para.EndDate, para.PerformanceData);
            ReportRequest campaignRequest = new ReportRequest(para.Account, para.User, campaignReportType);
            ReportCampaignJob campaignJob = new ReportCampaignJob(DownloadManager.Instance.DownloadAction, !isOverride);
            DownloadManager.Instance.AddDownloadTask(para, campaignRequest, new List<DownloadJobBase>() { campaignJob }, "DashboardAccountdReport");

            //优化联盟5.0的创意数据
            ReportRequestType ideaUnioReportType = optimizateDatetime(para);
            if (ideaUnioReportType != null)
            {
                ReportRequest wmCreativeRequest = new ReportRequest(para.Account, para.User, ideaUnioReportType);
                ReportAdJob wmCreativeJob = new ReportAdJob(DownloadManager.Instance.DownloadAction, !isOverride);
                DownloadManager.Instance.AddDownloadTask(para, wmCreativeRequest, new List<DownloadJobBase>() { wmCreativeJob }, "DashboardWMCreativeReport");
            }

            DownloadManager.Instance.Download();
        }

        /// <summary>
        /// Clamps both ends of the span to a fixed cutoff date. When the clamped start equals the
        /// cutoff, which means the span starts on or after it, there is nothing before the cutoff
        /// and it returns null. A span starting before the cutoff and ending after it becomes
        /// start-to-cutoff.
        /// </summary>
        private ReportRequestType optimizateDatetime(RequestParameter para)
        {
            DateTime date = new DateTime(2012, 1, 1);
            DateTime starttime = para.StartDate;
            DateTime endtime = para.EndDate;
            if (para.EndDate > date)
            {
                endtime = date;
            }
            if (para.StartDate > date)
            {
                starttime = date;
            }
            if (starttime == date)
            {
                return null;
            }
            ReportRequestType IdeaUnioReportType = ReportManager.GetIdeaUnioReport(starttime, endtime, para.PerformanceData);
            return IdeaUnioReportType;
        }

        /// <summary>
        /// Asks CheckDownloadData which spans still need data, queues reports per span, waits for
        /// all of them, and then builds the performance order. A null result returns at once,
        /// skipping the wait, the order creation and the temp folder deletion. updateTime is taken
        /// before any download starts and is passed to CreatePerformanceOrder.
        /// </summary>
        private void DownloadReport(RequestParameter para)
        {
            List<PerfCheckContent> contents = this.CheckDownloadData(para);
            if (contents == null)
            {
                return;
            }
            DateTime updateTime = DateTime.Now;
            RequestParameter paraTemp;
            foreach(PerfCheckContent content in contents)
            {
                // Each span gets its own para.Clone() result, so the per-span dates and metrics
                // are set on that object rather than on para.
                paraTemp = para.Clone() as RequestParameter;
                if (content.DownloadType != DashboardDownloadTypes.None)
                {
                    // FC is tested as a flag, so any combination that includes FC takes the full
                    // metric set. The other branches compare for equality, so a combination that
                    // includes none of these exact values queues nothing for that span. Override
                    // is true for the FC and Other branches and false for the Impression and
                    // Conversion ones.
                    if ((content.DownloadType & DashboardDownloadTypes.FC) == DashboardDownloadTypes.FC)
                    {
                        paraTemp.PerformanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "position", "conversion" };
                        paraTemp.StartDate = content.StartDate;
                        paraTemp.EndDate = content.EndDate;
                        this.DownloadFCReport(paraTemp,true);
                    }
                    else if (content.DownloadType == DashboardDownloadTypes.Impression)
                    {
                        paraTemp.PerformanceData = new string[] { "impression", "ctr", "cpm" };
                        paraTemp.StartDate = content.StartDate;
                        paraTemp.EndDate = content.EndDate;
                        this.DownloadFCReport(paraTemp, false);
                    }
                    else if (content.DownloadType == DashboardDownloadTypes.Conversion)
                    {
                        paraTemp.PerformanceData = new string[] { "impression", "conversion" };
                        paraTemp.StartDate = content.StartDate;
                        paraTemp.EndDate = content.EndDate;
                        this.DownloadFCReport(paraTemp, false);
                    }
                    else if (content.DownloadType == (DashboardDownloadTypes.Conversion|DashboardDownloadTypes.Impression))
                    {
                        paraTemp.PerformanceData = new string[] { "impression", "ctr", "cpm", "conversion" };
                        paraTemp.StartDate = content.StartDate;
                        paraTemp.EndDate = content.EndDate;
                        this.DownloadFCReport(paraTemp, false);
                    }
                    else if(content.DownloadType == DashboardDownloadTypes.Other)
                    {
                        paraTemp.PerformanceData = new string[] { "click", "cost", "cpc", "ctr", "cpm", "position" };
                        paraTemp.StartDate = content.StartDate;
                        paraTemp.EndDate = content.EndDate;
                        this.DownloadFCReport(paraTemp, true);
                    }
                }
            }
            

            // Polls every 20 ms. A cancel raises CanceledException here, which unwinds to the
            // worker's handler instead of waiting for the tasks.
            while (!DownloadManager.Instance.IsCompleted)
            {
                DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().OnCheckCanceledException();
                Thread.Sleep(20);
            }

            // One more check after completion, so a cancel that lands as the tasks finish still
            // stops before the order is built.
            DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().OnCheckCanceledException();

            SEMObjectManagementManager.Manager.CreatePerformanceOrder(para.StartDate, para.EndDate, updateTime, para.Account);
            DataPerfOrderManager.Manager.PrepareData();
            // Only reached when nothing above threw; on cancel or error the worker's handlers run
            // and this deletion is not performed.
            DeleteFileDirectory(para.Path);
        }

        /// <summary>
        /// Recursive delete. Errors are logged and swallowed, so a folder that cannot be removed
        /// does not fail a completed download.
        /// </summary>
        private void DeleteFileDirectory(string Path)
        {
            try
            {
                if (Directory.Exists(Path))
                {
                    Directory.Delete(Path, true);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// 下载账户信息
        /// </summary>
        void DownloadAccount(SEMAccountBase account)
        {
            // A null account is logged and skipped without an exception, so the worker goes on to
            // the reports.
            if (account == null)
            {
                LogUtil.Error("出错，账户为空！@DashboardManager.DownloadAccount");
                return;
            }
            // The fresh copy is the first child returned for the account. If it is missing or not
            // a PhoenixAccount, newAccount stays null and no field is updated.
            IEnumerable<SEMObjectBase> children =
                PhoenixOnlineService.OnlineService.GetChildObjects(account, account.Parent, account.ObjectDetailType);
            DownloadManager.Instance.DownloadAction.GetAction<StrategyAction>().OnCheckCanceledException();
            PhoenixAccount newAccount = null;
            if (children != null && children.Count() > 0)
            {
                newAccount = children.First() as PhoenixAccount;
            }
            // All updates run inside a ChangedMapDisabler scope that is disposed even if an update
            // throws.
            using (ChangedMapDisabler disabler = new ChangedMapDisabler())
            {
                if (newAccount != null)
                {
                    // Balance is always written directly. The other five fields are written with
                    // UpdateObjectWithOutStatus only when the local account is not Modified;
                    // otherwise the same five values go to UpdateBaks.
                    SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "Balance", newAccount.Balance);
                    if (account.LocalStatus != SEMObjectStatus.Modified)
                    {
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "Budget", newAccount.Budget);
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "ExcludeIp", newAccount.ExcludeIp);
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "RegionTarget", newAccount.RegionTarget);
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "BudgetType", newAccount.BudgetType);
                        SEMObjectManagementManager.Manager.UpdateObjectWithOutStatus(account, "WeeklyBudget", newAccount.WeeklyBudget);
                    }
                    else
                    {
                        SEMObjectManagementManager.Manager.UpdateBaks(account, new List<SEMObjectBase>() { account }, "Budget", newAccount.Budget);
                        SEMObjectManagementManager.Manager.UpdateBaks(account, new List<SEMObjectBase>() { account }, "ExcludeIp", newAccount.ExcludeIp);
                        SEMObjectManagementManager.Manager.UpdateBaks(account, new List<SEMObjectBase>() { account }, "RegionTarget", newAccount.RegionTarget);
                        SEMObjectManagementManager.Manager.UpdateBaks(account, new List<SEMObjectBase>() { account }, "BudgetType", newAccount.BudgetType);
                        SEMObjectManagementManager.Manager.UpdateBaks(account, new List<SEMObjectBase>() { account }, "WeeklyBudget", newAccount.WeeklyBudget);
                    }
                }
            }
        }

        /// <summary>
        /// Set to true by OnDownloadFinished before it reads the rank and chart ranges below.
        /// </summary>
        public bool CanChanedDaterange
        {
            get;
            set;
        }
        public DateTime[] RankChanedDaterange
        {
            get;
            set;
        }
        public DateTime[] ChartChanedDaterange
        {
            get;
            set;
        }
        public Action<DateTime, DateTime, bool, DateTime[]> LoadDataForeRunner
        {
            get;
            set;
        }
        /// <summary>
        /// Runs at the end of every worker path. The reload branch needs no errors, a status other
        /// than Canceled or CancelPending, a queue entry for CurrentAccount, a ReLoadDataAction,
        /// DownloadBack false, and the downloaded account to be the one currently selected in
        /// SEMObjectManagementManager. In that branch it installs the partial-load progress
        /// handlers, clears the cached dashboard data and raises the three update flags.
        /// </summary>
        public void OnDownloadFinished(DateTime startDate, DateTime endDate)
        {
            if (ErrorMessages.Count == 0)
            {
                if (Status != OnlineManagerStatus.Canceled && Status != OnlineManagerStatus.CancelPending)
                {
                    DashboardAccountState state = null;
                    if (!DownloadQueue.TryGetValue(this.CurrentAccount.ID, out state) || state == null)
                    {
                        return;
                    }
                    // Marks the entry loadable as soon as the error and cancel checks pass, even
                    // when the reload branch below is skipped.
                    state.CanLoadData = true;

                    if (ReLoadDataAction != null && !DownloadBack && this.CurrentAccount.ID == SEMObjectManagementManager.Manager.CurrentAccount.ID)
                    {
                        this.ParentPerfPartialLoadedHandler = OnLoadedPartialParentHandler;
                        this.KeywordPerfPartialLoadedHandler = OnLoadedPartialKwHandler;
                        this.CreativePerfPartialLoadedHandler = OnLoadedPartialAdHandler;
                        this.LoadDataCheckCancel = strategyAction.CheckCanceledException;
                        ClearCache();

                        CanChanedDaterange = true;
                        try
                        {
                            // oldTime starts at this time yesterday. A rank or chart range with at
                            // least two entries can lower it to the earlier of their first
                            // elements.
                            DateTime checkDate = DateTime.Now.AddDays(-1);
                            DateTime oldTime = checkDate;
                            if (this.RankChanedDaterange != null && this.RankChanedDaterange.Length > 1)
                            {
                                oldTime = this.RankChanedDaterange[0];
                            }
                            if (this.ChartChanedDaterange != null && this.ChartChanedDaterange.Length > 1)
                            {
                                if (oldTime > this.ChartChanedDaterange[0])
                                {
                                    oldTime = this.ChartChanedDaterange[0];
                                }
                            }

                            DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(5, "正在完成加载，请稍候...");
                            NeedUpdateAccountOverview = true;
                            NeedUpdateChart = true;
                            NeedUpdateRank = true;
                        }
                        catch (CanceledException)
                        {
                            Cancel();
                            state.CanLoadData = false;
                        }
                        catch (Exception ex)
                        {
                            LogUtil.Error(ex.Message, ex);

                            DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnTaskFailed(ex);
                            state.CanLoadData = false;
                        }
                        // Cleared after the try whether it succeeded or not, so the progress
                        // handlers exist only during this reload step.
                        this.ParentPerfPartialLoadedHandler = null;
                        this.KeywordPerfPartialLoadedHandler = null;
                        this.CreativePerfPartialLoadedHandler = null;
                        this.LoadDataCheckCancel = null;
                    }
                }
            }
            // Reached on every path, including errors and cancellation, so the shared status
            // always ends as WorkCompleted.
            DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().CompletedLength = 0;
            DownloadManager.Instance.Status = OnlineManagerStatus.WorkCompleted;
        }

        /// <summary>
        /// Returns the next wait in milliseconds, by tier of the seed. First waits are 300, 2000,
        /// 5000 or 10000 ms. With seed 8000 the waits run 300, 9000, 11000, 13000. With seed 40000
        /// they run 5000, 15000 (3/8), 30000 (6/8), 35000.
        /// </summary>
        private int OnWaitTimeHandler(int seedMilliSeconds, int lastWaitedMilliSeconds)
        {
            int seedTime = 1000;

            // When the last wait exceeded three times the seed, it becomes the new seed and can
            // move the call into a higher tier. With seed 2000 and a last wait of 7000, the seed
            // becomes 7000 and the result is 9000.
            if (lastWaitedMilliSeconds > 3 * seedMilliSeconds)
            {
                seedMilliSeconds = lastWaitedMilliSeconds;
            }

            #region Wait Time
            if (seedMilliSeconds <= 10 * 1000)
            {
                if (lastWaitedMilliSeconds <= 0)
                {
                    seedTime = 300;
                }
                else
                {
                    if (lastWaitedMilliSeconds == 300)
                    {
                        seedTime = seedMilliSeconds + 1000;
                    }
                    else
                    {
                        seedTime = lastWaitedMilliSeconds + 2 * 1000;
                    }
                }
            }
            else if (seedMilliSeconds <= 20 * 1000)
            {
                if (lastWaitedMilliSeconds <= 0)
                {
                    seedTime = 2 * 1000;
                }
                else
                {
                    if (lastWaitedMilliSeconds == 2 * 1000)
                    {
                        seedTime = seedMilliSeconds + 2 * 1000;
                    }
                    else
                    {
                        seedTime = lastWaitedMilliSeconds + 2 * 1000;
                    }
                }
            }
            else if (seedMilliSeconds <= 60 * 1000)
            {
                if (lastWaitedMilliSeconds <= 0)
                {
                    seedTime = 5 * 1000;
                }
                else
                {
                    if (lastWaitedMilliSeconds == 5 * 1000)
                    {
                        seedTime = seedMilliSeconds * 3 / 8;
                    }
                    else if (lastWaitedMilliSeconds == seedMilliSeconds * 3 / 8)
                    {
                        seedTime = seedMilliSeconds * 6 / 8;
                    }
                    else
                    {
                        seedTime = lastWaitedMilliSeconds + 5 * 1000;
                    }
                }
            }
            else
            {
                if (lastWaitedMilliSeconds <= 0)
                {
                    seedTime = 10 * 1000;
                }
                else if (lastWaitedMilliSeconds == 10 * 1000)
                {
                    seedTime = 25 * 1000;
                }
                else if (lastWaitedMilliSeconds == 25 * 1000)
                {
                    seedTime = 40 * 1000;
                }
                else if ((seedMilliSeconds / 60000) > 10)
                {
                    seedTime = 60 * 1000;
                }
                else
                {
                    seedTime = lastWaitedMilliSeconds + 10 * 1000;
                }
            }
            #endregion

            return seedTime;
        }

        /// <summary>
        /// Success marks the entry Succeed, attaches RefreshPromt unless DownloadBack, and starts
        /// the entry's timer; failure marks it Failed. CurrentAccount is cleared only when an entry
        /// exists, and clearing it lets Init accept a different account next.
        /// </summary>
        private void OnDownloadCompleted(bool successful)
        {
            DashboardAccountState state = null;
            if (!DownloadQueue.TryGetValue(this.CurrentAccount.ID, out state) || state == null)
            {
                return;
            }
            if (successful)
            {
                state.CurrentState = DashboardState.Succeed;
                if (!DownloadBack)
                {
                    state.RefreshUI = RefreshPromt;
                }
                else
                {
                    state.RefreshUI = null;
                }
                state.StartTimer();
            }
            else
            {
                state.CurrentState = DashboardState.Failed;
            }
            CurrentAccount = null;

        }
        /// <summary>
        /// WorkCompleted and NotNeedWork count as success only when ErrorMessages is empty;
        /// Canceled counts as failure. Other statuses, CancelPending among them, change nothing.
        /// </summary>
        void OnStatusChanged(OnlineManagerStatus status)
        {
            switch (status)
            {
                case OnlineManagerStatus.WorkCompleted:
                case OnlineManagerStatus.NotNeedWork:
                    if (ErrorMessages.Count > 0)
                    {
                        OnDownloadCompleted(false);
                        return;
                    }

                    OnDownloadCompleted(true);
                    break;
                case OnlineManagerStatus.Canceled:
                    OnDownloadCompleted(false);
                    break;

            }
        }
        /// <summary>
        /// Ignores its arguments and reports a fixed progress value with the parent-loading
        /// message.
        /// </summary>
        void OnLoadedPartialParentHandler(int count, int totalCount, int currentItems)
        {
            LogUtil.Debug("正在载入账户、计划、单元报表数据...");
            DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(10, EditorControlLib.SR.LoadParents_Dashboard);
        }

        /// <summary>
        /// The guard skips zero values, so totalCount is never a divisor of zero. Progress is
        /// integer arithmetic: 3 of 7 items gives 30 / 7 = 4.
        /// </summary>
        void OnLoadedPartialKwHandler(int count, int totalCount, int currentItems)
        {
            if (count > 0 && totalCount > 0 && currentItems > 0)
            {
                LogUtil.Debug("正在载入关键词数据: " + count + " / " + totalCount + " " + currentItems);
                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(10 * currentItems / totalCount, EditorControlLib.SR.LoadKeywords_Dashboard(count,totalCount));
            }
        }
        void OnLoadedPartialAdHandler(int count, int totalCount, int currentItems)
        {
            if (count > 0 && totalCount > 0 && currentItems > 0)
            {
                LogUtil.Debug("正在载入创意数据: " + count + " / " + totalCount + " " + currentItems);
                DownloadManager.Instance.DownloadAction.GetAction<DownloadProcessAction>().OnProcessChanged(10 * currentItems / totalCount, EditorControlLib.SR.LoadCreatives_Dashboard(count,totalCount));
            }
        }
        private OnlineManagerStatus loadDataStatus;
        /// <summary>
        /// Setter under lock(this); setting the same value does nothing. A cancel request after
        /// WorkCompleted is ignored, and WorkCompleted arriving while CancelPending is stored as
        /// Canceled. For WorkCompleted or Canceled the handler runs twice: CancelPending followed
        /// by WorkCompleted calls it twice with Canceled.
        /// </summary>
        public OnlineManagerStatus LoadDataStatus
        {
            get
            {
                return this.loadDataStatus;
            }
            set
            {
                lock (this)
                {
                    if (this.loadDataStatus != value)
                    {
                        if ((value == OnlineManagerStatus.CancelPending ||
                            value == OnlineManagerStatus.Canceled) &&
                            this.loadDataStatus == OnlineManagerStatus.WorkCompleted)
                        {
                            return;
                        }
                        if ((value == OnlineManagerStatus.WorkCompleted) &&
                            this.loadDataStatus == OnlineManagerStatus.CancelPending)
                        {
                            this.loadDataStatus = OnlineManagerStatus.Canceled;
                        }
                        else
                        {
                            this.loadDataStatus = value;
                        }
                        if (this.LoadDataStatusChanged != null)
                        {
                            this.LoadDataStatusChanged(this.loadDataStatus);
                        }
                        if (value == OnlineManagerStatus.WorkCompleted || value == OnlineManagerStatus.Canceled)
                        {
                            if (this.LoadDataStatusChanged != null)
                            {
                                this.LoadDataStatusChanged(this.loadDataStatus);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Set by CancelLoadData, cleared by InitLoadData and read by
        /// CheckLoadDataThrowCanceledException.
        /// </summary>
        private bool loadDataCanceled;
        public Action<OnlineManagerStatus> LoadDataStatusChanged;
        public List<string> LoadDataErrorMessages = new List<string>();
        private object syncLoadDataObject = new Object();
        /// <summary>
        /// Writes the status field directly, bypassing the setter, so resetting to Idle raises no
        /// notification. The error list is replaced, not emptied.
        /// </summary>
        public void InitLoadData()
        {
            this.loadDataStatus = OnlineManagerStatus.Idle;
            this.loadDataCanceled = false;
            this.LoadDataErrorMessages = new List<string>();
        }

        /// <summary>
        /// Double-checked under syncLoadDataObject so the flag is set once. The flag is set even
        /// when loading has already completed, so later checks still throw, but the status then
        /// stays WorkCompleted instead of moving to CancelPending.
        /// </summary>
        public void CancelLoadData()
        {
            if (!this.loadDataCanceled)
            {
                lock (this.syncLoadDataObject)
                {
                    if (!this.loadDataCanceled)
                    {
                        this.loadDataCanceled = true;
                        if (this.LoadDataStatus == OnlineManagerStatus.WorkCompleted)
                        {
                            return;
                        }
                        this.LoadDataStatus = OnlineManagerStatus.CancelPending;
                    }
                }
            }
        }
        public void ProcessLoadDataException(string message)
        {
            this.LoadDataErrorMessages.Add(message);
        }

        /// <summary>
        /// Polling point for loading code: once CancelLoadData has run, every call throws until
        /// InitLoadData resets the flag.
        /// </summary>
        public void CheckLoadDataThrowCanceledException()
        {
            if (this.loadDataCanceled)
            {
                throw new CanceledException("Download Task is canceled!");
            }
        }
    }
}
