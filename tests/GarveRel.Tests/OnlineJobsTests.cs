using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Search.AdManagement;
using GarveRel.Search.AdManagement.AccountManagement;
using GarveRel.Search.AdManagement.SecurityManager;
using GarveRel.Search.AdManagement.Startup;
using GarveRel.Search.AdManagement.RibbonPhoenix;
using GarveRel.Search.Presentation.Controls;
using GarveRel.Search.AdManagement.Controls.ObjectTree;
using GarveRel.Search.Presentation.Ribbon;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.DataAccess;
using GarveRel.Shared.CultureChanger;
using GarveRel.Beidou.Entity;
using AccountFileServiceEncap = GarveRel.Beidou.OnlineService.AccountFileServiceEncap;
using GarveRel.Beidou.OnlineService.Manager;
using GarveRel.OptionConfig;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PluginInterface;
using GarveRel.PluginManagement;
using GarveRel.PhoenixManagementObjects.OnlineService;
using GarveRel.PhoenixManagementObjects.Estimate;
using GarveRel.PhoenixManagementObjects.KR;
using GarveRel.PhoenixManagementObjects.KR.Result;
using GarveRel.Search.AdManagement.KR.KRG;
using GarveRel.Search.AdManagement.SearchTermReport;
using GarveRel.SEMObjectManagement.KR;
using GarveRel.SEMObjectManagement.SearchTermReport;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The online jobs through the program's own service classes against the stand-in server
    /// (stubs/AdServer), started on a free loopback port. The program's configuration is moved to
    /// that port: the EngineSandBoxSection slots (joined to the services as the service container
    /// joins them) and the addresses in appSettings.
    /// </summary>
    public class OnlineJobsTests
    {
        internal static readonly AdServer.Server Server;

        static OnlineJobsTests()
        {
            string storeFile = Path.Combine(Path.GetTempPath(), "adstore-" + Guid.NewGuid().ToString("N") + ".json");
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(AdServer.Server).Assembly.Location), "store.json"), storeFile);
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server = new AdServer.Server(new AdServer.Store(storeFile), port);
            Server.Start();

            // The user's configuration takes the program's settings, its addresses moved to the port.
            Func<string, string> onPort = url => url.StartsWith("http://127.0.0.1:") ? new UriBuilder(url) { Port = port }.Uri.ToString().TrimEnd('/') : url;
            Configuration program = ConfigurationManager.OpenMappedExeConfiguration(
                new ExeConfigurationFileMap { ExeConfigFilename = typeof(ConfigService).Assembly.Location + ".config" }, ConfigurationUserLevel.None);
            EngineSandBoxSection slots = ConfigService.GetConfigService<IFileConfig>().GetUserConfig<EngineSandBoxSection>();
            // (ConfigService offers no setter: its configuration object is taken as it holds it.)
            Configuration user = (Configuration)typeof(ConfigService).GetProperty("Configuration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ConfigService.Instance);
            KeyValueConfigurationCollection settings = user.AppSettings.Settings;
            foreach (KeyValueConfigurationElement setting in program.AppSettings.Settings)
            {
                settings.Remove(setting.Key);
                settings.Add(setting.Key, onPort(setting.Value));
            }
            EngineSandBoxSection programSlots = (EngineSandBoxSection)program.GetSection("EngineSandBoxSection");
            for (int i = 0; i < 6; i++)
            {
                slots.AllMappings[i].Url = onPort(programSlots.AllMappings[i].Url);
                slots.AllMappings[i].UseSandBox = false;
            }
        }

        /// <summary>The service hosts from the slots, as the service container joins them (other tests move them).</summary>
        public OnlineJobsTests()
        {
            EngineSandBoxSection slots = ConfigService.GetConfigService<IFileConfig>().GetUserConfig<EngineSandBoxSection>();
            PhoenixOnlineService phoenix = PhoenixOnlineService.OnlineService;
            phoenix.HostUrl = slots.AllMappings[0].Url;
            phoenix.LoginHostUrl = slots.AllMappings[2].Url;
            phoenix.AOHostUrl = slots.AllMappings[3].Url;
            phoenix.HostUrlV3 = slots.AllMappings[4].Url;
            phoenix.JSONHostUrl = slots.AllMappings[5].Url;
            phoenix.OnlineTimeOut = slots.AllMappings[0].TimeOut * 1000;
            BeidouOnlineService.OnlineService.HostUrl = slots.AllMappings[1].Url;
            BeidouOnlineService.OnlineService.OnlineTimeOut = slots.AllMappings[1].TimeOut * 1000;
            // The trace client takes its address from the configuration when first used, as at the
            // program's start; other tests may have used it before the address was moved to the port.
            GarveRel.Shared.TraceManage.HttpUtils.URL = ConfigService.GetConfigService<IFileConfig>()["TraceServerUrl"];
        }

        [Fact]
        public void AODownloadBuildsBudgetSuggestionsForTheCampaignsThatSpentTheirBudget()
        {
            // Roses' creative costs 46.5 a day of its budget of 50; the other campaigns spend less.
            PhoenixAccount account = Alice();
            var task = new GarveRel.SEMObjectManagement.AO.AODownloadTask(account);
            task.DownloadAOPackages(new[] { (int)AOPackageType.ExpandBusiness });
            Assert.Equal(GarveRel.SEMObjectManagement.AO.DownloadStatus.Finished, task.Status);
            AOPackage package = GarveRel.SEMObjectManagement.AO.AOIdeaEngine.Instance.GetAOIdeaManager(account).GetAOPackage(AOPackageType.ExpandBusiness);
            Assert.Equal(AOPackageStatus.DownLoadCompleted, package.Status);
            AOIdeaBase plans = package.AOIdeaList.Single(i => i.ID == 202);
            AOIdeaItemBase item = plans.SubIdeaList.Single().DataItems.Single();
            Assert.Equal(10103L, item.ID);
            Assert.Equal(75.0, (double)item.Properties["suggestbudget"]);
            Assert.Equal(1, package.UpdatedCount);
        }

        [Fact]
        public void AODownloadBuildsEveryPackagesIdeasFromTheAccount()
        {
            // Bags is paused with 300 impressions a day, trail shoes has two stars, running shoes
            // stands second and no keyword holds the words of the Roses creative.
            PhoenixAccount account = Alice();
            var task = new GarveRel.SEMObjectManagement.AO.AODownloadTask(account);
            task.DownloadAOPackages(new[] { 1, 3, 4, 5 });
            Assert.Equal(GarveRel.SEMObjectManagement.AO.DownloadStatus.Finished, task.Status);
            var manager = GarveRel.SEMObjectManagement.AO.AOIdeaEngine.Instance.GetAOIdeaManager(account);
            Func<AOPackageType, int, AOIdeaBase> idea = (type, id) => manager.GetAOPackage(type).AOIdeaList.Single(i => i.ID == id);
            Assert.Equal(10102L, idea(AOPackageType.EffectDump, 106).DataItems.Single().ID);
            Assert.Equal(10302L, idea(AOPackageType.QualityOptimization, 303).DataItems.Single().ID);
            // The quality chart: a week of days, the last counting one two-star and two three-star keywords.
            AOFlashData chart = manager.GetAOPackage(AOPackageType.QualityOptimization).FlashData;
            Assert.Equal(7, chart.Details.Count);
            Assert.Equal(new[] { "0", "1", "2" }, new[] { "star1num", "star2num", "star3num" }.Select(k => chart.Details.Last()[k]));
            Assert.Equal(2, (int)idea(AOPackageType.CoreWords, 401).DataItems.Single(i => i.ID == 10301).Properties["reason"]);
            AOIdeaItemBase flowers = idea(AOPackageType.AddWords, 501).DataItems.First(i => (string)i.Properties["showword"] == "fresh flowers");
            Assert.Equal(10203L, (long)flowers.Properties["recmunitid"]);

            AOIdeaBase found = GarveRel.SEMObjectManagement.AO.AOOnlineDataManager.Instance.GetSearchKeywords(account, new GarveRel.PhoenixManagementObjects.AO.Online.AoDetailRequest
                { opttypeid = 505, condition = new Dictionary<string, string> { { "searchword", "shoes" } } });
            Assert.Equal("light running shoes", found.DataItems.Single().Properties["showword"]);
        }

        /// <summary>
        /// The quick account build's Finish as LoadingForm runs it: the chosen words submitted, the
        /// task's state asked for until ready, the schema fetched and made into the campaigns the
        /// editor saves; an empty choice is refused.
        /// </summary>
        [Fact]
        public void TheQuickAccountBuildsSchemaMakesACampaignOfTheChosenWords()
        {
            PhoenixAccount account = Alice();
            var eos = GarveRel.SEMObjectManagement.AO.EosDataManager.Instance;
            var words = new List<string> { "fresh flowers delivered", "order fresh flowers" };
            try
            {
                Assert.Equal(EosUSerType.OldAccount, eos.GetUserType(account).UserType);
                Assert.Equal(EosResStatus.ParamError, eos.SubmitTaskForSchema(account, new GarveRel.PhoenixManagementObjects.AO.Online.EosSchemaTaskRequest(new List<string>(), 1, new List<int>())).Status);
                Assert.Equal(EosResStatus.OK, eos.SubmitTaskForSchema(account, new GarveRel.PhoenixManagementObjects.AO.Online.EosSchemaTaskRequest(words, 1, new List<int> { 1000 })).Status);
                Assert.Equal(EosSchemaStatus.Ready, eos.GetTaskState(account).State.SchemaStatus);

                var campaigns = GarveRel.PhoenixManagementObjects.Design.AO.EOSObjectConvertUtil.ConvertEosSchemaToPhoenixCampaigns(null, eos.GetSchema(account));

                PhoenixCampaign campaign = (PhoenixCampaign)campaigns.Single();
                Assert.Equal("fresh flowers", campaign.Name);
                PhoenixAdGroup group = (PhoenixAdGroup)campaign.Children.Single();
                Assert.Equal(words, group.Keywords.Select(k => k.Name));
                Assert.Equal("fresh flowers", ((PhoenixAd)group.Ads.Single()).Title);
                Assert.Equal(EosSchemaStatus.ImportSucceful, eos.GetTaskState(account).State.SchemaStatus);
            }
            finally { eos.FinishTask(account); }
        }

        static PhoenixAccount Alice()
        {
            PhoenixUser user = new PhoenixUser("alice", "alice-pass-1");
            return new PhoenixAccount(user, 7001);
        }

        [Theory]
        [InlineData("alice-pass-1", true)]
        [InlineData("bob-pass-2", false)]
        public void SignInChecksThePasswordThroughTheEncryptedLoginService(string password, bool signedIn)
        {
            PhoenixUser user = new PhoenixUser("alice", password);

            Assert.Equal(signedIn, new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user).DoLogin("", ""));
            Assert.Equal(signedIn, !string.IsNullOrEmpty(user.SessionID));
            Assert.Equal(signedIn ? 7001 : 0, user.UcID);
        }

        [Fact]
        public void SignInOfAnUnknownUserIsRefusedByTheReplyHeader()
        {
            PhoenixUser user = new PhoenixUser("nobody", "alice-pass-1");

            Assert.Throws<Exception>(() => new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user).DoLogin("", ""));
            Assert.Null(user.SessionID);
        }

        [Fact]
        public void TheSignedInSessionOpensTheAccountListAndAWrongPasswordDoesNot()
        {
            PhoenixUser user = new PhoenixUser("alice", "alice-pass-1"), wrong = new PhoenixUser("alice", "bob-pass-2");
            new EditorLoginServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user).DoLogin("", "");
            string[] roles;
            bool isToken;
            List<com.phoenix.v2.AccountList> beidou;

            com.phoenix.v2.AccountList[] accounts = new EditorServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, user)
                .GetAccountList(user, out roles, out isToken, out beidou, true).ToArray();

            Assert.Equal(new long[] { 7001 }, accounts.Select(a => a.userid));
            Assert.Contains("BEIDOU_WANGMENG", roles);
            Assert.Equal(new long[] { 7001 }, beidou.Select(a => a.userid));
            Assert.Throws<SEMObjectOnlineServiceException>(() => new EditorServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, wrong).GetAccountList(wrong, out roles, out isToken, out beidou, true));
        }

        [Fact]
        public void TheServerTimeIsTheStandInsClock()
        {
            DateTime time = PhoenixOnlineService.OnlineService.GetServerTime();
            DateTime beidou;
            BeidouOnlineService.OnlineService.TestConnection(out beidou);

            Assert.InRange(time, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            Assert.InRange(beidou, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
        }
        [Fact]
        public void TheAccountsObjectsDownloadThroughTheMaterialServices()
        {
            PhoenixAccount account = Alice();
            PhoenixOnlineService online = PhoenixOnlineService.OnlineService;

            SEMObjectBase[] campaigns = online.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).ToArray();
            SEMObjectBase[] adgroups = online.GetChildObjects(account, campaigns.Single(c => c.ID == 10101), SEMObjectDetailType.PhoenixAdGroup).ToArray();
            SEMObjectBase[] keywords = online.GetChildObjects(account, adgroups.Single(), SEMObjectDetailType.PhoenixKeyword).ToArray();
            SEMObjectBase[] ads = online.GetChildObjects(account, adgroups.Single(), SEMObjectDetailType.PhoenixAd).ToArray();

            Assert.Equal("Spring shoes", ((PhoenixCampaign)campaigns.Single(c => c.ID == 10101)).CampaignName);
            Assert.Equal(new long[] { 10201 }, adgroups.Select(g => g.ID));
            Assert.Equal(new long[] { 10301, 10302 }, keywords.Select(k => k.ID));
            Assert.Equal(new long[] { 10401 }, ads.Select(a => a.ID));
        }

        [Fact]
        public void TheBulkDownloadHandsOutTheAccountFilesWithTheirChecksums()
        {
            PhoenixAccount account = Alice();
            IDownloadService bulk = PhoenixOnlineService.GetAccountService(account.ParentUser, account);

            string fileId = bulk.SendAllObjectsRequest(new long[0]);
            Assert.True(bulk.IsGenerated(fileId));
            KeyValuePair<string, string> keywords = bulk.GetAllObjectsPath(fileId)[SEMObjectDetailType.PhoenixKeyword];
            byte[] file = new WebClient().DownloadData(keywords.Value);

            Assert.Equal(keywords.Key, BitConverter.ToString(MD5.Create().ComputeHash(file)).Replace("-", ""), StringComparer.OrdinalIgnoreCase);
        }

        [Fact]
        public void AnUploadKeepsTheValidCampaignAndRefusesTheOther()
        {
            PhoenixAccount account = Alice();
            PhoenixCampaign good = new PhoenixCampaign(account) { CampaignName = "Summer sandals", Budget = 100 };
            PhoenixCampaign refused = new PhoenixCampaign(account) { CampaignName = "Winter boots", Budget = 20 };

            SEMObjectOnlineServiceCreateException error = Assert.Throws<SEMObjectOnlineServiceCreateException>(
                () => PhoenixOnlineService.OnlineService.CreateObjects(account, account, new SEMObjectBase[] { good, refused }));
            long id = error.SuccessfulIds.Single();

            Assert.Equal(new SEMObjectBase[] { refused }, error.FailedObjectMessages.Keys);
            // The refusal (a budget under 50) shows the program's own text for its code, not the general error's.
            string text = PhoenixUploadErrorEngine.Instance.GetUploadErrorByCode(AdServer.Store.CodeRange).Content;
            Assert.NotEqual(PhoenixUploadErrorEngine.Instance.GetUploadErrorByCode(1).Content, text);
            Assert.Contains(text, error.FailedObjectMessages[refused]);
            Func<PhoenixCampaign> held = () => (PhoenixCampaign)PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Single(c => c.ID == id);
            Assert.Equal("Summer sandals", held().CampaignName);
            // Its budget cleared in the grid (0 or less is sent as 0, no budget) is taken.
            PhoenixCampaign before = held(), cleared = held();
            cleared.Budget = -1;
            PhoenixOnlineService.OnlineService.UpdateObjects(account, account, new SEMObjectBase[] { cleared }, new List<SEMObjectBase> { before });
            Assert.Null(held().Budget);
        }

        // An activation that the server refuses for one object (it answers that one with no id)
        // hands back the other as active and lays the refusal to the refused one.
        [Theory]
        [InlineData(SEMObjectDetailType.PhoenixAd, 10401)]
        [InlineData(SEMObjectDetailType.PhoenixKeyword, 10301)]
        public void AnActivationRefusedForOneObjectActivatesTheOtherAndBlamesTheRefusedOne(SEMObjectDetailType type, long known)
        {
            PhoenixAccount account = Alice();
            SEMObjectBase[] objects = new[] { known, 99999 }.Select(id => type == SEMObjectDetailType.PhoenixAd
                ? (SEMObjectBase)new PhoenixAd(new com.phoenix.v2.CreativeType { creativeId = id, status = 54 })
                : new PhoenixOrderItem(new com.phoenix.v2.KeywordType { keywordId = id, status = 45 })).ToArray();
            Dictionary<SEMObjectBase, string> failed;

            IEnumerable<SEMObjectBase> active = PhoenixOnlineService.OnlineService.ActiveObjects(objects, account, account.ParentUser, out failed);

            Assert.Equal(new[] { objects[0] }, active);
            Assert.Equal(new[] { objects[1] }, failed.Keys);
        }

        [Fact]
        public void TheLatestChangesAreListedFromTheTimeAskedFor()
        {
            PhoenixAccount account = Alice();
            PhoenixOnlineService online = PhoenixOnlineService.OnlineService;
            SEMObjectBase adgroup = online.GetChildObjects(account, online.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Single(c => c.ID == 10101), SEMObjectDetailType.PhoenixAdGroup).Single();
            SEMObjectBase before = online.GetChildObjects(account, adgroup, SEMObjectDetailType.PhoenixKeyword).Single(k => k.ID == 10302);
            PhoenixOrderItem keyword = (PhoenixOrderItem)online.GetChildObjects(account, adgroup, SEMObjectDetailType.PhoenixKeyword).Single(k => k.ID == 10302);
            DateTime since = DateTime.Now;
            account.LastDownloadDate = since;
            keyword.Price = keyword.Price + 0.1;
            online.UpdateObjects(account, adgroup, new SEMObjectBase[] { keyword }, new List<SEMObjectBase> { before });
            Dictionary<long, DateTime?> endTimes;
            List<com.phoenix.v3.ChangedCampaignIdType> all, campaigns;
            List<com.phoenix.v3.ChangedAdgroupIdType> adgroups;
            List<com.phoenix.v3.ChangedItemType> creatives, keywords;
            List<com.phoenix.v3.ChangedNewCreativeType> sublinks;

            online.DownloadChangedList(account, null, new Dictionary<DateTime?, List<long>> { { since, new List<long> { 10101, 10102 } } },
                default(KeyValuePair<com.phoenix.v3.ChangedCampaignIdType[], DateTime?>), out endTimes, out all, out campaigns, out adgroups, out creatives, out keywords, out sublinks);

            // Only the keyword changed since then, in its campaign; both campaigns are asked for up to the server's time.
            Assert.Equal(new[] { "10302:" + (int)ChangedIdOperatorType.ItemUpdated }, keywords.Select(k => k.id + ":" + k.@operator));
            Assert.Equal(new long[] { 10101 }, all.Select(c => c.campaignId).Distinct());
            Assert.Empty(creatives);
            Assert.All(new long[] { 10101, 10102 }, id => Assert.True(endTimes[id] >= since.AddSeconds(-1)));
        }

        [Fact]
        public void ALatestUpdateThatFailsLeavesTheAccountNoLongerSyncing()
        {
            // A user the server does not know: the change list is refused.
            PhoenixAccount account = new PhoenixAccount(new PhoenixUser("nobody", "nobody-pass"), 9999) { LastDownloadDate = DateTime.Now };
            DownloadManager.Manager.Reset();

            DownloadManager.Manager.Download(account, null, false, false);
            for (int i = 0; i < 120 && ServerSycnUtils.IsSyncedAccount(account); i++) Thread.Sleep(500);

            Assert.NotEmpty(DownloadRecentManager.Instance.TaskResult.ErrorMessages);
            Assert.False(ServerSycnUtils.IsSyncedAccount(account));
        }

        // A full download that fails after another account was opened from its dialog: the dashboard
        // download that was to follow it does not start.
        [Fact]
        public void AFullDownloadThatFailsStartsNoDashboardDownload()
        {
            PhoenixAccount account = new PhoenixAccount(new PhoenixUser("nobody", "nobody-pass"), 9998);
            DownloadManager manager = DownloadManager.Manager;
            Action<SEMAccountBase> dashboard = manager.DownloadDashboard;
            var started = new List<SEMAccountBase>();
            manager.Reset();
            manager.NeedDownloadDashboard = manager.IsChangedAccount = manager.CanDownloadDashboard = true;
            manager.DownloadDashboard = started.Add;
            try
            {
                manager.Download(account, null, true, false);
                for (int i = 0; i < 120 && manager.CurrentAccount != null; i++) Thread.Sleep(500);

                Assert.Null(manager.CurrentAccount);
                Assert.Empty(started);
            }
            finally
            {
                manager.DownloadDashboard = dashboard;
                manager.NeedDownloadDashboard = manager.IsChangedAccount = false;
            }
        }

        // The dialog of an earlier download, closed, still hears the end of the next full download;
        // it leaves its bar alone, so the download goes on to its end.
        [Fact]
        public void AClosedDownloadDialogLetsTheNextDownloadEnd()
        {
            using (var dialog = new DownloadDialog())
            {
                // Loaded (its handlers attached) and closed after its download had finished.
                IntPtr handle = dialog.Handle;
                DownloadManager.Manager.DownloadInfo.HasFinished = true;
                typeof(DownloadDialog).GetMethod("InitializeOnlineEvents", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                typeof(DownloadDialog).GetMethod("DownloadDialog_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { dialog, new FormClosingEventArgs(CloseReason.UserClosing, false) });
                dialog.Dispose();

                Exception failure = null;
                var worker = new Thread(() =>
                {
                    try { DownloadTaskManager.Instance.OnProcessEnded(new ProgressEndedArgs(DownloadTaskManager.Instance.TaskResult, string.Empty)); }
                    catch (Exception e) { failure = e; }
                });
                worker.Start();
                while (!worker.Join(10)) Application.DoEvents();
                Assert.Null(failure);
            }
        }

        [Fact]
        public void AKeywordReportIsMadeAndReadIntoTheStoreAsTheReportWorkStoresIt()
        {
            PhoenixAccount account = Alice();
            ReportServiceEncap reports = new ReportServiceEncap(PhoenixOnlineService.OnlineService.OnlineTimeOut, account.ParentUser, account);
            var day = new DateTime(2026, 12, 1);
            string reportId = reports.getProfessionalReportId(new com.phoenix.v2.ReportRequestType
            {
                reportType = 14, startDate = day, endDate = day.AddDays(1), levelOfDetailsSpecified = true, levelOfDetails = 11,
                performanceData = new[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "position", "conversion" }
            });
            Assert.Equal(3, reports.getReportState(reportId));
            var report = new ReportResult(SEMObjectPerformanceType.PerfPhoenixKeyword, DistributionTypes.Search);
            report.SetFullNameReportFile(Path.Combine(Path.GetTempPath(), "kw-report-" + Guid.NewGuid().ToString("N") + ".csv"));
            new WebClient().DownloadFile(reports.getReportFileUrl(reportId), report.FullNameReportFile);
            // The account's store, a file of this test's.
            ConnectionManager.AddDBFullName((SEMUserBase)account.Parent, DatabaseType.Account, Path.Combine(Path.GetTempPath(), "FC_7001-" + Guid.NewGuid().ToString("N") + ".s3db"));
            DataService store = DataServiceFactroy.CreateDataService(account, null);
            List<SEMObjectPerfBase> rows;
            try
            {
                store.Add.CreatePerf(account, new[] { report }, new Dictionary<DateTime, DateTime> { { day, day.AddDays(2) } });
                rows = store.Query.GetPerformance(-1, -1, SEMObjectPerformanceType.PerfPhoenixKeyword, day, day.AddDays(1)).Result.ToList();
            }
            finally
            {
                ConnectionManager.RemoveDBFullName((SEMUserBase)account.Parent, DatabaseType.Account);
            }

            PerfPhoenixKeyword running = rows.Cast<PerfPhoenixKeyword>().First(k => k.Keyword == "running shoes");
            Assert.Equal(new object[] { 10301L, 10201L, 10101L, day, 21L, 18.9, 420L, 0.05, 2L },
                new object[] { running.KeywordID, running.AdGroupID, running.CampaignID, running.Date, running.Clicks, running.Cost, running.Impressions, running.CTR, running.Conversion });
            Assert.Equal(6, rows.Count);    // a row per keyword and day
        }

        [Fact]
        public void TheViewReportsWorksBringTheConversionsOfEveryLevel()
        {
            // As "view report" runs them (ReportWorkerObject): the workgroup's reports, then into the account's store.
            PhoenixAccount account = Alice();
            var day = new DateTime(2026, 12, 1);
            string folder = Path.Combine(Path.GetTempPath(), "view-report-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            var works = new PhoenixPerformanceWorkgroup(new WorkgroupCondition(WorkgroupType.PhoenixReport, account, day, day, folder));
            works.Start();
            ConnectionManager.AddDBFullName((SEMUserBase)account.Parent, DatabaseType.Account, Path.Combine(folder, "FC_7001.s3db"));
            var conversions = new List<long?>();
            try
            {
                DataService store = DataServiceFactroy.CreateDataService(account, null);
                store.Add.CreatePerf(account, works.ResultGroup.Results, new Dictionary<DateTime, DateTime> { { day, day } });
                foreach (SEMObjectPerformanceType level in new[] { SEMObjectPerformanceType.PerfPhoenixAccount, SEMObjectPerformanceType.PerfPhoenixCampaign,
                    SEMObjectPerformanceType.PerfPhoenixAdgroup, SEMObjectPerformanceType.PerfPhoenixAd })
                    conversions.Add(store.Query.GetPerformance(-1, -1, level, day, day).Result.Cast<PerfPhoenixBase>().Max(r => r.Conversion));
            }
            finally
            {
                ConnectionManager.RemoveDBFullName((SEMUserBase)account.Parent, DatabaseType.Account);
            }
            // The account adds up its creatives' 2, 1 and 3 a day; the Roses campaign, ad group and creative have 3.
            Assert.Equal(new long?[] { 6, 3, 3, 3 }, conversions);
        }

        [Fact]
        public void TheDashboardsDownloadEndsAsSucceededAndFreesTheAccount()
        {
            // As the dashboard's Refresh asks (AccountOverview.DownloadData); its dialog closes on the same status change.
            PhoenixAccount account = new PhoenixAccount(new PhoenixUser("bob", "bob-pass-2"), 7002);    // (the window test opens alice's)
            var request = new GarveRel.SEMObjectManagement.Dashboard.RequestParameter { Platform = DistributionTypes.PhoenixFieldStrategy, Format = "tmprep",
                Name = "DashboardReport", StartDate = DateTime.Today.AddDays(-7), EndDate = DateTime.Today.AddDays(-1), Account = account, User = account.ParentUser };
            var dashboard = GarveRel.SEMObjectManagement.Dashboard.DashboardManager.Instance;
            Action reload = dashboard.ReLoadDataAction, started = dashboard.DownloadStarted;
            Action<int, DateTime> prompt = dashboard.RefreshPromt;
            dashboard.ReLoadDataAction = dashboard.DownloadStarted = null;    // (pages of earlier tests and the window test's)
            dashboard.RefreshPromt = null;
            // The account's store, a file of this test's.
            ConnectionManager.AddDBFullName((SEMUserBase)account.Parent, DatabaseType.Account, Path.Combine(Path.GetTempPath(), "FC_7002-" + Guid.NewGuid().ToString("N") + ".s3db"));
            GarveRel.SEMObjectManagement.Dashboard.DashboardState state;
            try
            {
                dashboard.Download(request);
                // (the state is set just before the account is freed)
                for (int i = 0; i < 300 && (dashboard.DownloadQueue[7002].CurrentState == GarveRel.SEMObjectManagement.Dashboard.DashboardState.Getting || dashboard.CurrentAccount != null); i++)
                    Thread.Sleep(100);
                state = dashboard.DownloadQueue[7002].CurrentState;
            }
            finally
            {
                dashboard.ReLoadDataAction = reload;
                dashboard.DownloadStarted = started;
                dashboard.RefreshPromt = prompt;
                dashboard.DownloadQueue.Remove(7002);
                ConnectionManager.RemoveDBFullName((SEMUserBase)account.Parent, DatabaseType.Account);
            }
            Assert.Equal(GarveRel.SEMObjectManagement.Dashboard.DashboardState.Succeed, state);
            Assert.Null(dashboard.CurrentAccount);    // the next account's download may start
        }

        [Theory]
        [InlineData(new[] { "shoes" }, new[] { "running shoes", "light running shoes", "trail shoes" })]
        [InlineData(new[] { "shoes", "bags" }, new[] { "running shoes", "light running shoes", "trail shoes", "leather bags", "hand-made leather bags" })]
        public void KeywordRecommendationsAreBuiltOfTheWordsOfTheStoresKeywordsAndCreatives(string[] seeds, string[] words)
        {
            // The sign-in's security manager joins the recommendation's request count to the services.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GarveRel.Search.AdManagement.SecurityManager.SecurityManager).TypeHandle);
            KRUserQuery query = KRKeywordDataManager.Instance.CreateKRUserQuery();
            query.UserSeed.Keyword = seeds;

            KRUserResult[] results = KRKeywordDataManager.Instance.GetKRUserResults(Alice(), query);

            Assert.Equal(words.OrderBy(w => w), results.Select(r => r.Word).OrderBy(w => w));
            Assert.Equal(990, results.Single(r => r.Word == "running shoes").BroadPV);    // the keyword's and the creative title's daily impressions
        }

        [Theory]
        [InlineData("alice", true)]
        [InlineData("bob", false)]
        public void KeywordAssemblyIsOfferedToTheUsersTheServerHandsItTo(string user, bool offered)
        {
            // A configuration saved today would be taken without asking the trace server.
            File.Delete(Path.Combine(LocationUtils.GetGenaralUserFolder("SAD"), user + "_" + user + ".xml"));
            GarveRel.Shared.TraceManage.TraceUtils.GetInstance().InitSmallAmountDataConfig(user, user);

            Assert.Equal(offered, GarveRel.SEMObjectManagement.AO.SmallFlowManager.Instance.CanAccessKeywordsAssemble);
        }

        [Fact]
        public void KeywordGroupingPutsAWordIntoTheAdGroupSharingItsWordsOrANewOne()
        {
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(Alice());
            try
            {
                KRGQueryManager groups = KRGQueryManager.Instance;

                int result = groups.DoQuery(new long[] { 10201, 10202 }, new[] { "light running shoes", "hiking boots" });

                Assert.Equal(KRGQueryManager.GroupsReceived | KRGQueryManager.AttributesReceived, result);
                Assert.Equal(new[] { "light running shoes" }, groups.KeyowrdGroupResult.Single(g => g.adgroupID == 10201).keywords);
                AdGroupResult added = groups.KeyowrdGroupResult.Single(g => g.isNewAgroup);
                Assert.Equal(new[] { "hiking boots" }, added.keywords);
                Assert.Equal("boots", added.adGroupName);
                Assert.Equal(7 * 570, groups.KeywordsAttr.Single(a => a.Word == "light running shoes").PV);
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                KRGQueryManager.DestroyKRGQueryManager();
            }
        }

        [Fact]
        public void AnEstimatedRankFollowsTheBidAmongTheBidsOnTheKeywordsWords()
        {
            Func<string, double, PhoenixEstimateKeyword> keyword = (word, bid) =>
                new PhoenixEstimateKeyword { Keyword = word, MatchType = com.phoenix.v2.KeywordTypeMatchType.AbroadMatch, Price = bid };
            PhoenixEstimateKeyword high = keyword("running shoes", 1.5), low = keyword("running shoes", 0.5), alone = keyword("hiking boots", 1.5);

            EstimateKeywordManagement.Instance.Estimate(Alice(), new[] { high, low, alone }, null);

            Assert.Equal("", high.phoenixEstimateResult.EstimateState);
            Assert.Equal("1", GarveRel.PhoenixManagementObjects.Design.PhoenixObjectUtils.GetEstimateRank(high.phoenixEstimateResult));
            Assert.Equal("3", GarveRel.PhoenixManagementObjects.Design.PhoenixObjectUtils.GetEstimateRank(low.phoenixEstimateResult));    // below "running shoes" at 1.20 and "trail shoes" at 0.90
            Assert.Equal("1", GarveRel.PhoenixManagementObjects.Design.PhoenixObjectUtils.GetEstimateRank(alone.phoenixEstimateResult));
        }

        [Fact]
        public void TheSearchTermReportListsTheSearchesThatBroughtUpEachKeyword()
        {
            var request = new com.phoenix.v2.ReportRequestType
            {
                reportType = com.phoenix.v2.ReportType.ST, performanceData = new[] { "click", "impression" },
                levelOfDetails = com.phoenix.v2.LevelOfDetails.ST, levelOfDetailsSpecified = true,
                unitOfTime = com.phoenix.v2.UnitOfTime.Summary, unitOfTimeSpecified = true,
                startDate = DateTime.Today.AddDays(-7), endDate = DateTime.Today.AddDays(-1)
            };

            List<STResult> rows = STDataManager.Instance.GetSearchTermResult(request, new List<SEMObjectBase> { Alice() }, STReportRequestTypeUtil.ToHashString(request));

            Assert.Equal(new[] { "light running shoes", "running shoes" }, rows.Where(r => r.KeywordID == 10301).Select(r => r.SearchTerm).OrderBy(t => t));
            Assert.Equal(new[] { "trail shoes" }, rows.Where(r => r.KeywordID == 10302).Select(r => r.SearchTerm));
            Assert.Contains(rows, r => r.KeywordID == 10303 && r.SearchTerm == "hand-made leather bags");
            Assert.Equal(7 * 21, rows.Where(r => r.KeywordID == 10301).Sum(r => r.TermClick));    // a week of the keyword's clicks
        }

        /// <summary>
        /// The news bar's data as the main window's load brings it: NewsManager asks the news
        /// service as the editor's built-in news user, keeps the news in the common store, and the
        /// bar shows the online ones at its full width (Mono measured only its padding, 2 pixels).
        /// The next refresh keeps them: NewsManager drops a cached item the service's answer lacks.
        /// </summary>
        [Fact]
        public void TheNewsIsReadIntoTheNewsBar()
        {
            string common = Path.Combine(Path.GetTempPath(), "common-" + Guid.NewGuid().ToString("N") + ".s3db");
            File.Copy(LocationInstance.FullNameCommonDB, common);
            string earlier = ConnectionManager.GetDBFullName(null, DatabaseType.Common);
            ConnectionManager.AddDBFullName(null, DatabaseType.Common, common);
            try
            {
                NewsManager.Instance.UpdateNews();
                List<PhoenixNews> news;
                using (var result = DataServiceFactroy.CreateDataService(null, null).Common.GetNews("Status=" + (int)NewsStatus.Online, "UpdateDate DESC"))
                    news = result.Result.ToList();
                var bar = new NewsControl(24, 200) { NewsList = news };
                var strip = new ToolStrip();
                strip.Items.Add(new ToolStripControlHost(bar) { AutoSize = true });
                strip.PerformLayout();

                Assert.Equal(new[] { "Budgets checked on upload", "Stand-in server" }, news.Select(n => n.Title));
                Assert.Equal(200, bar.Width);
                NewsManager.Instance.UpdateNews();
                using (var result = DataServiceFactroy.CreateDataService(null, null).Common.GetNews("Status=" + (int)NewsStatus.Online, "UpdateDate DESC"))
                    Assert.Equal(2, result.Result.Count());
            }
            finally
            {
                if (earlier == null) ConnectionManager.RemoveDBFullName(null, DatabaseType.Common);
                else ConnectionManager.AddDBFullName(null, DatabaseType.Common, earlier);
            }
        }

        [Fact]
        public void TheBeidouAccountAndItsCampaignsDownloadForTheRightPasswordOnly()
        {
            BeidouUser user = new BeidouUser("alice", "alice-pass-1");
            BeidouAccount account = new BeidouAccount(user, 7001);
            BeidouOnlineService online = BeidouOnlineService.OnlineService;

            BeidouAccount info = (BeidouAccount)online.GetChildObjects(account, user, SEMObjectDetailType.BeidouAccount).Single();
            SEMObjectBase[] campaigns = online.GetChildObjects(info, info, SEMObjectDetailType.BeidouCampaign).ToArray();

            Assert.Equal(820.0, info.Balance);
            Assert.Equal(new long[] { 20101 }, campaigns.Select(c => c.ID));
            // The interest editor's custom interests of the user.
            Assert.Equal(new[] { "Marathon runners" }, online.GetAllITGroup(info, user).Select(i => i.customItName));
            BeidouUser wrong = new BeidouUser("alice", "bob-pass-2");
            Assert.Throws<Exception>(() => online.GetChildObjects(new BeidouAccount(wrong, 7001), wrong, SEMObjectDetailType.BeidouAccount).ToList());    // the program's "user name or password wrong"
        }
        // An update of the group that keeps its price (an interest ticked) sends -1, "unchanged": the group keeps its price; a new price goes in cents.
        [Fact]
        public void ABeidouAdGroupsNewPriceIsPublishedInCentsAndAnUnchangedOneIsKept()
        {
            BeidouUser user = new BeidouUser("alice", "alice-pass-1");
            BeidouAdGroup original = new BeidouAdGroup { ID = 20201, Name = "Sport-sites", Price = 0.5 };
            BeidouAdGroup kept = new BeidouAdGroup { ID = 20201, Name = "Sport-sites", Price = 0.5 };
            BeidouAdGroup changed = new BeidouAdGroup { ID = 20201, Name = "Sport-sites", Price = 0.8 };
            List<BeidouAdGroup> regions, ips;
            var groups = BeidouOnlineService.OnlineService.CreateAdgroupService(new BeidouAccount(user, 7001));
            Func<JObject> group = () => Server.Store.Find(Server.Store.FindUser("alice"), AdServer.Store.BGroup, 20201);

            groups.UpdateAdditionalObjects(new SEMObjectBase[] { kept }, new List<SEMObjectBase> { original }, out regions, out ips);
            Assert.Equal(50, (int)group()["price"]);

            groups.UpdateAdditionalObjects(new SEMObjectBase[] { changed }, new List<SEMObjectBase> { original }, out regions, out ips);
            Assert.Equal(80, (int)group()["price"]);
        }

        [Fact]
        public void TheBeidouAccountFileDownloadsWithItsChecksum()
        {
            BeidouUser user = new BeidouUser("alice", "alice-pass-1");
            AccountFileServiceEncap files = BeidouOnlineService.OnlineService.GetAccountFileService(new BeidouAccount(user, 7001), user);

            string fileId = files.SendAllObjectsRequest(new long[0]);
            Assert.True(files.IsGenerated(fileId));
            KeyValuePair<string, string> path = files.GetAllObjectsPath(fileId);
            byte[] file = new WebClient().DownloadData(path.Value);

            Assert.Equal(path.Key, BitConverter.ToString(MD5.Create().ComputeHash(file)).Replace("-", ""), StringComparer.OrdinalIgnoreCase);
        }

        // Trades added to a group (addTrade) come back with the account's download: the download stores them under the group.
        [Fact]
        public void ABeidouAdGroupsAddedTradesComeBackWithTheAccountsDownload()
        {
            BeidouUser user = new BeidouUser("alice", "alice-pass-1");
            BeidouAccount account = new BeidouAccount(user, 7001);
            var group = new BeidouAdGroup { ID = 20202, TargetRangeType = AdgroupTargetRangeType.Custom };
            foreach (long id in new long[] { 260, 281 }) group.AdgroupTrade.Add(new BeidouTrade { ID = -id, TradeID = id, Parent = group });
            BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(account).AddTrades(group.AdgroupTrade.Cast<SEMObjectBase>().ToList());
            string store = Path.Combine(Path.GetTempPath(), "bd-" + Guid.NewGuid().ToString("N") + ".s3db");
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, store);
            try
            {
                GarveRel.SEMObjectManagement.Beidou.BeidouDownloadTaskManager manager = GarveRel.SEMObjectManagement.Beidou.BeidouDownloadTaskManager.Instance;
                manager.Reset();
                manager.DownloadAccount = account;
                manager.Campaigns = null;
                manager.Download();

                Assert.Equal(new long[] { 260, 281 }, DataServiceFactroy.CreateDataService(account, null).Store.Load(SEMObjectDetailType.BeidouTrade, null, null)
                    .Cast<BeidouTrade>().Where(t => t.ParentID == 20202).Select(t => t.TradeID).OrderBy(id => id));
            }
            finally
            {
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                File.Delete(store);
            }
        }

        // A second whole-account download replaces the first one's objects: a trade (no server id) keeps one row.
        [Fact]
        public void ASecondBeidouAccountDownloadKeepsOneRowPerTrade()
        {
            BeidouUser user = new BeidouUser("alice", "alice-pass-1");
            BeidouAccount account = new BeidouAccount(user, 7001);
            var group = new BeidouAdGroup { ID = 20201, TargetRangeType = AdgroupTargetRangeType.Custom };
            BeidouOnlineService.OnlineService.CreateAdgroupConfgiService(account).AddTrades(new SEMObjectBase[] { new BeidouTrade { ID = -1, TradeID = 260, Parent = group } });
            string store = Path.Combine(Path.GetTempPath(), "bd-" + Guid.NewGuid().ToString("N") + ".s3db");
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, store);
            try
            {
                GarveRel.SEMObjectManagement.Beidou.BeidouDownloadTaskManager manager = GarveRel.SEMObjectManagement.Beidou.BeidouDownloadTaskManager.Instance;
                for (int i = 0; i < 2; i++)
                {
                    manager.Reset();
                    manager.DownloadAccount = account;
                    manager.Campaigns = null;
                    manager.Download();
                }

                Assert.Equal(new long[] { 260 }, DataServiceFactroy.CreateDataService(account, null).Store.Load(SEMObjectDetailType.BeidouTrade, null, null)
                    .Cast<BeidouTrade>().Where(t => t.ParentID == 20201).Select(t => t.TradeID));
            }
            finally
            {
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                File.Delete(store);
            }
        }

        /// <summary>
        /// The program as Program.Main starts it (loading screen, main window with its Phoenix
        /// panel), against the stand-in: its account dialog opens, "add account" brings the
        /// sign-in dialog, the user signs in and the dialog lists the user's account. Opening the
        /// account asks to download it and for the password again; the download fills the open
        /// account. A campaign's budget, changed as the budget dialog changes it, is published
        /// with the ribbon's upload button (campaign choice, check, publish) and the stand-in then
        /// holds it; the tray icon names the user and offers its settings; a feedback package
        /// reaches the trace server and an empty one is refused. The menu's Exit closes the
        /// program, whose panels then no longer hear culture changes.
        /// </summary>
        [Fact]
        public void TheProgramSignsInDownloadsAndUploadsAChangeThroughItsWindow()
        {
            // An account store left by an earlier run would skip the download question.
            File.Delete(Path.Combine(LocationInstance.PathUsedDB, LocationUtils.GetDBFileName("7001")));
            var listed = new List<string>();
            var downloaded = new List<long>();
            var inTree = new List<long>();
            var afterUpload = new List<SEMObjectBase>();
            double?[] balanceAndBudget = null;
            string trayText = null;
            bool traySetting = false, feedbackSent = false, emptyFeedbackSent = true;
            byte[] feedback = null;
            List<PluginMaterialBase> campaignsForPlugins = null;
            MainEditorPanel panel = null;
            int step = 0, ticks = 0;
            Exception failure = null;
            var driver = new System.Windows.Forms.Timer { Interval = 500 };
            driver.Tick += (sender, e) =>
            {
                ticks++;
                if (ticks > 360)
                {
                    // Three minutes: the program is stuck. Closing it would wait on its own questions (a
                    // download still running, the tray), which nothing answers: the run ends here and says where.
                    driver.Stop();
                    Console.Error.WriteLine("The window test is stuck after step " + step + " (" + failure + "); open: " +
                        string.Join(", ", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + " [" + f.Text + "]")));
                    Environment.Exit(1);
                    return;
                }
                try
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault();
                    SEMObjectManagementManager manager = SEMObjectManagementManager.Manager;
                    if (top is UserLoginDialog && (step == 1 || step == 4))
                    {
                        // The sign-in of a new user, later the password if it is asked again before the download.
                        step++;
                        FormReading.Field<TextBox>(top, "textBoxUserName").Text = "alice";
                        FormReading.Field<TextBox>(top, "textBoxPassword").Text = "alice-pass-1";
                        top.BeginInvoke(new Action(FormReading.Field<Button>(top, "buttonLogin").PerformClick));
                    }
                    else if (top is AccountManagementDialog)
                    {
                        DataGridView accounts = FormReading.Field<DataGridView>(top, "dgvAccounts");
                        if (step == 0)
                        {
                            step = 1;
                            top.BeginInvoke(new Action(FormReading.Field<ToolStripButton>(top, "tsBtnAddAccount").PerformClick));
                        }
                        else if (step == 2 && (accounts.RowCount > 0 || ticks > 120))
                        {
                            // The list is read once the account list download has filled it (or after a minute).
                            step = 3;
                            listed.AddRange(accounts.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
                            top.BeginInvoke(new Action(FormReading.Field<Button>(top, "btnOpenAccount").PerformClick));
                        }
                    }
                    else if (top is SageMessageBox)
                    {
                        // Yes to the download of the empty account; OK to a notice.
                        step = step == 3 ? 4 : step;
                        top.BeginInvoke(new Action(FormReading.Field<Button>(top, "button1").PerformClick));
                    }
                    else if (top is BaiduQuickEditor && (step == 4 || step == 5) && manager.CurrentAccount.Children.Count > 0 && !ServerSycnUtils.IsSyncing())
                    {
                        step = 6;
                        downloaded.AddRange(manager.CurrentAccount.Children.Select(c => c.ID));
                        balanceAndBudget = new[] { ((PhoenixAccount)manager.CurrentAccount).Balance, ((PhoenixAccount)manager.CurrentAccount).Budget };
                        // The account tree shows the campaigns with their ad groups.
                        TreeView tree = FormReading.Descendants(FormReading.Descendants(top).OfType<PhoenixAdObjectTree>().First()).OfType<TreeView>().First();
                        inTree.AddRange(tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).Select(n => ((SEMObjectBase)n.Tag).ID));
                        manager.UpdateObject(manager.CurrentAccount.Children.Single(c => c.ID == 10101), "Budget", 321.5);
                        // A keyword and a creative as the bulk input adds them (its mobile url columns left empty).
                        SEMObjectBase group = manager.CurrentAccount.Children.Single(c => c.ID == 10101).Children.Single(g => g.ID == 10201);
                        manager.CreateObject(group, new PhoenixOrderItem { Name = "blue sneakers", Price = 1.5 });
                        PhoenixAd ad = GarveRel.PhoenixManagementObjects.Design.PhoenixObjectUtils.CreateAd();
                        ad.Title = "Blue sneakers sale"; ad.Description1 = "Light and fast"; ad.LinkUrl = "http://alice-shop.example/blue";
                        ad.ShowUrl = "alice-shop.example"; ad.MobileLinkUrl = ad.MobileShowUrl = string.Empty;
                        manager.CreateObject(group, ad);
                        RibbonButtonLarge upload = FormReading.Field<RibbonButtonLarge>(FormReading.Descendants(top).OfType<PhoenixEditorRibbonBar>().First(), "rbl_UpdateUpdates");
                        MethodInfo press = typeof(RibbonButtonBaseControl).GetMethod("PerformButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
                        top.BeginInvoke(new Action(() => press.Invoke(upload, null)));
                        // What a plug-in is handed of the open account when it asks for its campaigns.
                        campaignsForPlugins = PluginManager.Instance.MessageProc(new PluginMessage(PluginMessageCode.Request_GetCampaignData, new PluginGetParameter())).Result as List<PluginMaterialBase>;
                    }
                    else if (top is CampaignSelectDialog && step == 6)
                    {
                        step = 7;
                        top.BeginInvoke(new Action(FormReading.Field<Button>(top, "btnOK").PerformClick));
                    }
                    else if (top is UploadDialog)
                    {
                        // Publish once the check has passed, Close once the publish has ended.
                        Button publish = FormReading.Field<Button>(top, "btnPublish"), close = FormReading.Field<Button>(top, "btnCancel");
                        if (step == 7 && publish.Enabled)
                        {
                            step = 8;
                            top.BeginInvoke(new Action(publish.PerformClick));
                        }
                        else if (step == 8 && ((UploadDialog)top).IsPublishComplete)
                        {
                            step = 9;
                            top.BeginInvoke(new Action(close.PerformClick));
                        }
                    }
                    else if (top is BaiduQuickEditor && step == 9)
                    {
                        afterUpload.AddRange(manager.CurrentAccount.Children);
                        NotifyIcon tray = FormReading.Field<NotifyIcon>(top, "notifyIcon");
                        trayText = tray.Text;
                        traySetting = tray.ContextMenuStrip.Items["Setting"].Enabled;
                        // A feedback package as the feedback form has it built, sent by the trace client
                        // that the program started; then an empty one.
                        string package = Path.Combine(Path.GetTempPath(), "feedback-" + Guid.NewGuid().ToString("N") + ".zip");
                        using (var screenshot = new System.Drawing.Bitmap(40, 30))
                            FeedbackManagement.Instance.GenerateFeedbackPackage(screenshot, "The grid stays empty", null, package);
                        feedback = File.ReadAllBytes(package);
                        feedbackSent = GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceFeedback(package);
                        File.WriteAllBytes(package, new byte[0]);
                        emptyFeedbackSent = GarveRel.Shared.TraceManage.TraceUtils.GetInstance().TraceFeedback(package);
                        driver.Stop();
                        panel = FormReading.Descendants(top).OfType<MainEditorPanel>().First();
                        top.BeginInvoke(new Action(() => panel.ExitApp(panel, EventArgs.Empty)));
                    }
                }
                catch (Exception ex)
                {
                    // Mono lets an exception of a timer's handler leave the message loop; it is kept
                    // for the report, and the next tick reads the forms again (the loading screen's
                    // thread may have changed them while they were read).
                    failure = ex;
                }
            };
            // Under Mono, Windows Forms posts work back (a background worker's completion) through one
            // control, made by the first thread that made a control, and gives a timer to the first
            // thread that makes a window while its own thread has none. In the program's own process
            // both are its main thread; here earlier tests made controls on other threads, so this
            // thread makes that control, as the program's thread would, and gets it back afterwards.
            FieldInfo postingControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            object earlierPostingControl = postingControl.GetValue(null);
            var anchor = new Control();
            anchor.CreateControl();
            postingControl.SetValue(null, anchor);
            driver.Start();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, uiCulture = Thread.CurrentThread.CurrentUICulture;
            SynchronizationContext context = SynchronizationContext.Current;
            try
            {
                typeof(BaiduQuickEditor).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
            }
            finally
            {
                driver.Dispose();
                postingControl.SetValue(null, earlierPostingControl);
                anchor.Dispose();
                // Program.Main gave this thread a Windows Forms context; the next tests run without a message loop.
                SynchronizationContext.SetSynchronizationContext(context);
                Thread.CurrentThread.CurrentCulture = culture;
                Thread.CurrentThread.CurrentUICulture = uiCulture;
            }

            Assert.True(step == 9, "stopped after step " + step + ": " + failure);
            Assert.Contains("alice", listed);
            Assert.Subset(new HashSet<long>(downloaded), new HashSet<long> { 10101, 10102 });    // (other tests add and rename campaigns)
            Assert.Equal(new double?[] { 1523.5, 300 }, balanceAndBudget);    // the account file's row, as DownloadAccountTask takes it
            Assert.Subset(new HashSet<long>(inTree), new HashSet<long> { 10101, 10102, 10201, 10202 });
            Assert.Subset(new HashSet<long>(campaignsForPlugins.Select(c => c.ID)), new HashSet<long> { 10101, 10102 });
            PhoenixCampaign held = (PhoenixCampaign)PhoenixOnlineService.OnlineService.GetChildObjects(Alice(), Alice(), SEMObjectDetailType.PhoenixCampaign).Single(c => c.ID == 10101);
            Assert.Equal((double?)321.5, held.Budget);
            // The account reloaded after the publish holds each campaign once, the published one in step.
            Assert.Equal(afterUpload.Select(c => c.ID).Distinct().Count(), afterUpload.Count);
            Assert.Equal(SEMObjectStatus.Original, afterUpload.Single(c => c.ID == 10101).LocalStatus);
            // The new keyword and creative went up and are held as published.
            // (They leave the stand-in's store again: the other tests count its objects.)
            JObject alice = Server.Store.FindUser("alice");
            List<JToken> up = Server.Store.Items(alice, AdServer.Store.PKeyword).Where(k => (string)k["keyword"] == "blue sneakers")
                .Concat(Server.Store.Items(alice, AdServer.Store.PCreative).Where(k => (string)k["title"] == "Blue sneakers sale")).ToList();
            up.ForEach(o => o.Remove());
            Assert.Equal(new long?[] { 10201, 10201 }, up.Select(o => AdServer.Store.ToLong(o["adgroupId"])));
            var group10201 = (SEMAdGroupBase)afterUpload.Single(c => c.ID == 10101).Children.Single(g => g.ID == 10201);
            var keyword = (PhoenixOrderItem)group10201.Keywords.Single(k => k.Name == "blue sneakers");
            var creative = (PhoenixAd)group10201.Children.Single(a => a.Name == "Blue sneakers sale");
            Assert.Equal(SEMObjectStatus.Original, keyword.LocalStatus);
            Assert.Equal(SEMObjectStatus.Original, creative.LocalStatus);
            Assert.NotEqual("status error", GarveRel.PhoenixManagementObjects.MaterialStatus.MaterialStatusEngine.GetKeywordStatusText(keyword.Status));
            Assert.NotEqual("status error", GarveRel.PhoenixManagementObjects.MaterialStatus.MaterialStatusEngine.GetAdStatusText(creative.Status));
            Assert.EndsWith(" - alice", trayText);    // the tray icon names the open account's user and offers its settings
            Assert.True(traySetting, "the tray's Setting item is on");
            Assert.True(feedbackSent, "the feedback package was sent");    // the trace server that the configuration names has kept the package
            Assert.Equal(feedback, File.ReadAllBytes(Directory.GetFiles(Server.Traces.Folder, "*-Feedback.zip").OrderBy(f => f).Last()));
            Assert.False(emptyFeedbackSent);
            Assert.IsType<PhoenixMainTabPanel>(panel);
            Assert.True(panel.IsDisposed, "the main panel is disposed after exit");
            Assert.False(LoadingManager.Manager.IsLoading);
            CultureChanger.Instance.ApplyCulture(CultureChanger.CurrentCultureInfo);
        }
    }
}
