/*
 * Runs the Phoenix download, upload, latest-update and status-update jobs against the server that
 * OnlineJobsTests starts. Each test gets its own temporary directory, which holds the account's
 * database file. DownloadAll fills that database through the shared DownloadTaskManager.
 * DownloadAndOpen then loads it and makes the account current, and Dispose undoes both and removes
 * the directory. The server's JSON data and the static AccountChangedList are shared by all tests,
 * so every test that edits them restores them in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The Phoenix download and upload jobs, against the stand-in server that OnlineJobsTests starts.
    /// </summary>
    public class PhoenixDownloadTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so each test gets a fresh
        /// GUID-named directory and databases never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dl-" + Guid.NewGuid().ToString("N"));
        private readonly PhoenixUser user = new PhoenixUser("alice", "alice-pass-1");
        private readonly PhoenixAccount account;

        public PhoenixDownloadTests()
        {
            // Starts the stand-in server and points the services at it.
            new OnlineJobsTests();
            // The directory must exist before the database file inside it is registered and
            // written.
            Directory.CreateDirectory(dir);
            account = new PhoenixAccount(user, 7001);
            // The file name carries the account id 7001 given to the account on the line above.
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, Path.Combine(dir, "FC_7001.s3db"));
        }

        public void Dispose()
        {
            // Dispose runs after every test. It clears the current account that DownloadAndOpen
            // set, unloads the account's data, then deletes the directory recursively with the
            // database in it.
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            Directory.Delete(dir, true);
        }

        private DownloadTaskManager DownloadAll()
        {
            // The manager is a shared instance, so Reset clears what an earlier test left before
            // this run's settings are applied.
            DownloadTaskManager manager = DownloadTaskManager.Instance;
            manager.Reset();
            manager.DownloadAccount = account;
            // With no campaigns given, the whole account is downloaded; the full-download test
            // checks that against the server's campaign list.
            manager.Campaigns = null;
            manager.IsIncludedFolders = false;
            // The results are read from TaskResult right after this call returns.
            manager.Download();
            return manager;
        }

        /// <summary>The account downloaded and open, as after the download in the window.</summary>
        private DataService DownloadAndOpen()
        {
            DownloadAll();
            // Unlike the plain queries elsewhere, which pass null, this uses the general service
            // container. The account is loaded before it is made current, without firing events.
            DataService service = DataServiceFactroy.CreateDataService(account, SEMObjectServicesContainer.GeneralServiceContainer);
            service.Business.Load();
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            return service;
        }

        /// <summary>An object of alice's on the stand-in server.</summary>
        private static JObject OnServer(AdServer.Kind kind, long id)
        {
            // Returns the live JSON object in the test user's server store, so tests change server
            // data by editing it in place.
            return OnlineJobsTests.Server.Store.Find(OnlineJobsTests.Server.Store.FindUser("alice"), kind, id);
        }

        // The whole account: the server builds its files, each kind of object downloads and goes
        // into the account's store side by side.
        [Fact]
        public void TheFullDownloadStoresTheObjectsOfTheServersFiles()
        {
            DownloadTaskManager manager = DownloadAll();

            // A fresh data service reads what the download wrote to the database file.
            Query stored = DataServiceFactroy.CreateDataService(account, null).Query;
            Assert.Empty(manager.TaskResult.ErrorMessages);
            // Both id lists are sorted, so the order in which the server and the database return
            // campaigns does not matter.
            Assert.Equal(PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Select(c => c.ID).OrderBy(id => id),
                stored.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixCampaign).Result.Select(c => c.ID).OrderBy(id => id));
            int keywords = stored.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixKeyword).Result.Count();
            Assert.True(keywords >= 3);
            // The keyword count the task reports must match what was actually stored.
            Assert.Equal(keywords, manager.TaskResult.KeywordCount);
        }

        // A campaign changed on this machine goes to the server.
        [Fact]
        public void TheUploadSendsTheChangedCampaign()
        {
            DownloadAll();
            var campaign = (PhoenixCampaign)DataServiceFactroy.CreateDataService(account, null).Query
                .GetChildObjects(account, SEMObjectDetailType.PhoenixCampaign, null).Single(c => c.ID == 10102);
            // A random suffix means the name cannot already be on the server from an earlier run.
            string name = "Bags " + Guid.NewGuid().ToString("N").Substring(0, 6);
            campaign.Name = name;
            // The local status is set to Changed along with the name.
            campaign.LocalStatus = SEMObjectStatus.Changed;
            SEMOnlineManager uploader = SEMOnlineManager.GetTransientPhoenixOnlineManager();
            var done = new System.Threading.ManualResetEvent(false);
            // UploadChanges works in the background; the handler signals the event once the status
            // reaches WorkCompleted.
            uploader.StatusChanged += (s, e) => { if (uploader.Status == OnlineManagerStatus.WorkCompleted) done.Set(); };

            uploader.UploadChanges(account, new Dictionary<SEMObjectDetailType, HashSet<SEMObjectBase>> { { SEMObjectDetailType.PhoenixCampaign, new HashSet<SEMObjectBase> { campaign } } });

            // Waits at most 30 seconds; a timeout fails the test instead of hanging it.
            Assert.True(done.WaitOne(30000));
            Assert.Contains(name, PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Select(c => c.Name));
        }

        // A creative changed on the server since the download comes down with the latest update.
        [Fact]
        public void TheLatestUpdateStoresACreativeChangedOnTheServer()
        {
            DataService service = DownloadAndOpen();
            JObject creative = OnServer(AdServer.Store.PCreative, 10402);
            // The original title is kept so the finally block can put it back for the other tests.
            string title = (string)creative["title"];
            // The download date is set before the server edit and stamp, so the change is newer
            // than the last download.
            account.LastDownloadDate = DateTime.Now;
            creative["title"] = "Leather bags made by hand";
            AdServer.Changes.Stamp(AdServer.Store.PCreative, creative, false);
            try
            {
                // Reset, InitDownload, then Download, in that order on the shared manager.
                DownloadRecentManager.Instance.Reset();
                DownloadRecentManager.Instance.InitDownload(account, null, false);
                DownloadRecentManager.Instance.Download();

                // The title is read from the account's store, not from the server, to show that
                // the update was written locally.
                Assert.Equal("Leather bags made by hand", ((PhoenixAd)service.Store.LoadById(SEMObjectDetailType.PhoenixAd, 10402)).Title);
            }
            finally
            {
                // (As the download manager does when the update has ended.)
                PhoenixOnlineService.AccountChangedList.Remove(account.ID);
                // Restores the server's title so the other tests see the original creative.
                creative["title"] = title;
            }
        }

        // The status update gives the account's keywords (under its ad groups) the status and the
        // quality scores that the server holds.
        [Fact]
        public void TheStatusUpdateSetsTheKeywordsStatusAndQualityScores()
        {
            DataService service = DownloadAndOpen();
            JObject keyword = OnServer(AdServer.Store.PKeyword, 10302);
            // A deep clone taken before the edits, which the finally block swaps back in.
            JObject held = (JObject)keyword.DeepClone();
            keyword["status"] = 2;
            keyword["quality"] = 1;
            keyword["mobileQuality"] = 3;
            try
            {
                SEMOnlineManager.GetTransientPhoenixOnlineManager().DownloadKeywordAdStatus(account);

                var updated = (PhoenixOrderItem)service.Query.GetObject(10302, SEMObjectDetailType.PhoenixKeyword);
                // The status comes back as the string "2" while the quality scores are numbers;
                // comparing object arrays checks the types too.
                Assert.Equal(new object[] { "2", 1, 3 }, new object[] { updated.Status, updated.Quality, updated.MobileQuality });
                // Reading the stored keyword as well shows the quality was saved, not only set on
                // the queried object.
                Assert.Equal(1, ((PhoenixOrderItem)service.Store.LoadById(SEMObjectDetailType.PhoenixKeyword, 10302)).Quality);
            }
            finally
            {
                // Replace puts the clone back in the server's JSON tree where the edited object
                // was.
                keyword.Replace(held);
            }
        }

        /// <summary>
        /// Every item dictionary starts empty, so a test adds only the entries it needs;
        /// CampaignIds is left unset unless a test sets it.
        /// </summary>
        private static ChangedItemsForAccount Changes()
        {
            return new ChangedItemsForAccount
            {
                CampaignItems = new Dictionary<long, SEMObjectServerStatus>(),
                AdgroupItems = new Dictionary<long, SEMObjectServerStatus>(),
                KeywordItems = new Dictionary<long, SEMObjectServerStatus>(),
                AdItems = new Dictionary<long, SEMObjectServerStatus>(),
                SublinkAdItems = new Dictionary<long, SEMObjectServerStatus>(),
                DeletedCampaigns = new Dictionary<long, SEMObjectBase>()
            };
        }

        // While a latest update is under way, the account's campaigns come from the server by the
        // change list's ids, each with the status the list gives it.
        [Fact]
        public void DuringTheLatestUpdateTheChangedCampaignsComeFromTheServerWithTheirStatus()
        {
            ChangedItemsForAccount changes = Changes();
            changes.CampaignIds = new Dictionary<long, DateTime?> { { 10102, null } };
            changes.CampaignItems.Add(10102, SEMObjectServerStatus.Modified);
            // While the account is in this static list, child lookups for it follow the change
            // list; the finally block removes it so later calls are not limited to it.
            PhoenixOnlineService.AccountChangedList.Add(account.ID, changes);
            try
            {
                // Single fails unless exactly the one listed campaign, 10102, comes back.
                SEMObjectBase campaign = PhoenixOnlineService.OnlineService.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Single();

                Assert.Equal(10102, campaign.ID);
                Assert.Equal(SEMObjectServerStatus.Modified, campaign.ServerStatus);
            }
            finally
            {
                PhoenixOnlineService.AccountChangedList.Remove(account.ID);
            }
        }

        // While a latest update is under way, the changed objects under a campaign or an ad group
        // come from the server by the change list, each with the status the list gives it; one
        // changed under another parent stays out.
        [Theory]
        [InlineData(SEMObjectDetailType.PhoenixAdGroup, 10201, 10202)]
        [InlineData(SEMObjectDetailType.PhoenixKeyword, 10302, 10303)]
        [InlineData(SEMObjectDetailType.PhoenixAd, 10401, 10402)]
        [InlineData(SEMObjectDetailType.PhoenixSublinkAd, 10501, 10502)]
        public void DuringTheLatestUpdateTheChangedObjectsOfAParentComeFromTheServerWithTheirStatus(SEMObjectDetailType type, long changed, long elsewhere)
        {
            PhoenixOnlineService online = PhoenixOnlineService.OnlineService;
            // Campaign 10101 is the parent for ad groups. For the other kinds its only ad group is
            // the parent.
            SEMObjectBase parent = online.GetChildObjects(account, account, SEMObjectDetailType.PhoenixCampaign).Single(c => c.ID == 10101);
            if (type != SEMObjectDetailType.PhoenixAdGroup)
                parent = online.GetChildObjects(account, parent, SEMObjectDetailType.PhoenixAdGroup).Single();
            ChangedItemsForAccount changes = Changes();
            // Picks the change dictionary for the kind under test. For example, PhoenixKeyword
            // uses KeywordItems with 10302 (Modified) under the parent and 10303 (New) elsewhere.
            Dictionary<long, SEMObjectServerStatus> items = type == SEMObjectDetailType.PhoenixAdGroup ? changes.AdgroupItems
                : type == SEMObjectDetailType.PhoenixKeyword ? changes.KeywordItems : type == SEMObjectDetailType.PhoenixAd ? changes.AdItems : changes.SublinkAdItems;
            items.Add(changed, SEMObjectServerStatus.Modified);
            items.Add(elsewhere, SEMObjectServerStatus.New);
            JArray sublinks = OnlineJobsTests.Server.Store.Items(OnlineJobsTests.Server.Store.FindUser("alice"), AdServer.Store.PSublink);
            // The sublinks 10501 under ad group 10201 and 10502 under 10202 are added for every
            // case but matter only for the sublink ad case. They are appended to the live server
            // array.
            JObject[] added = { Sublink(10501, 10201), Sublink(10502, 10202) };
            foreach (JObject sublink in added) sublinks.Add(sublink);
            PhoenixOnlineService.AccountChangedList.Add(account.ID, changes);
            try
            {
                // Single fails if the entry changed under another parent also came back.
                SEMObjectBase child = online.GetChildObjects(account, parent, type).Single();

                Assert.Equal(changed, child.ID);
                Assert.Equal(SEMObjectServerStatus.Modified, child.ServerStatus);
            }
            finally
            {
                PhoenixOnlineService.AccountChangedList.Remove(account.ID);
                // Remove detaches each added sublink from the server array again.
                foreach (JObject sublink in added) sublink.Remove();
            }
        }

        private static JObject Sublink(long id, long adgroupId)
        {
            // One sublink row: its id, its ad group, pause and status flags, and a single sublink
            // info with a description and a URL.
            return new JObject(new JProperty("sublinkId", id), new JProperty("adgroupId", adgroupId), new JProperty("pause", false), new JProperty("status", 0),
                new JProperty("sublinkInfos", new JArray(new JObject(new JProperty("description", "Sale"), new JProperty("destinationUrl", "http://alice-shop.example/sale")))));
        }

        // Only new or changed objects need the server's files; deletions are known already, so with
        // nothing else changed no request is sent and every kind of object gets no file.
        [Theory]
        [InlineData(SEMObjectServerStatus.Modified, true)]
        [InlineData(SEMObjectServerStatus.Deleted, false)]
        public void TheRecentDownloadAsksTheServerForFilesOnlyWhenSomethingNewOrChanged(SEMObjectServerStatus status, bool asked)
        {
            ChangedItemsForAccount changes = Changes();
            changes.CampaignItems.Add(1, status);
            // The change list is set directly on the shared recent-download manager before the
            // pre-step runs.
            DownloadRecentManager.Instance.changedItems = changes;
            var steps = new List<string>();

            // Each progress message is collected in steps so the test can count them.
            var pre = new DownloadRecentPre(account, user, null, false) { RefreshProgress = steps.Add };
            pre.Start();

            Assert.True(pre.downloadCompelete);
            // Three progress steps are reported both when a request is made and when it is
            // skipped.
            Assert.Equal(3, steps.Count);
            // There is one file entry per object kind, five in all, even when no request is sent.
            Assert.Equal(5, pre.FileUrlDictionary.Count);
            // A Modified campaign leads to a request, so the campaign file URL and the file key
            // are set; with only a deletion, both stay empty.
            Assert.Equal(asked, !string.IsNullOrEmpty(pre.FileUrlDictionary[SEMObjectDetailType.PhoenixCampaign].Value));
            Assert.Equal(asked, !string.IsNullOrEmpty(pre.FileKey));
        }
    }
}
