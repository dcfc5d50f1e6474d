using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Beidou.Entity;
using GarveRel.Search.AdManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Beidou;
using GarveRel.SEMObjectManagement.Beidou.KR;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;
using Newtonsoft.Json.Linq;
using Xunit;

namespace GarveRel.Tests
{
    // The combine manager and the KR validation manager are singletons: these tests must not run
    // side by side with each other.
    [Collection("BeidouSingletons")]
    public class BeidouUploadTests
    {
        private static List<SEMObjectBase> WordAds(int count, SEMObjectStatus status)
        {
            return Enumerable.Range(0, count)
                .Select(i => (SEMObjectBase)new BeidouWordCreative { ID = i + 1, LocalStatus = status })
                .ToList();
        }

        // The upload dialog's check reports an item that passes from its background worker; the
        // passed counts are written into the grid on the window's thread, as the errors are.
        [Fact]
        public void UploadDialogCountsAPassedItemOnTheWindowsThread()
        {
            BeidouUploadInfo info = BeidouUploadManager.Manager.UploadInfo;
            info.Reset();
            using (var dialog = new BeidouUploadDialog())
            {
                IntPtr handle = dialog.Handle;
                dialog.GetType().GetMethod("InitValidationGridView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                info.TotalCount = 1;
                var threads = new List<int>();
                FormReading.Field<DataGridView>(dialog, "dgvChanges").CellValueChanged += (s, e) => threads.Add(Thread.CurrentThread.ManagedThreadId);
                MethodInfo passed = dialog.GetType().GetMethod("uploadUtils_ValidateSuccess", BindingFlags.NonPublic | BindingFlags.Instance);
                var worker = new Thread(() => { try { passed.Invoke(dialog, new object[] { new BeidouCampaign { Name = "c" } }); } catch (TargetInvocationException) { } });
                try
                {
                    worker.Start();
                    while (!worker.Join(10)) Application.DoEvents();

                    Assert.Equal(1, info.ValidateSuccessCampaigns);
                    Assert.NotEmpty(threads);
                    Assert.All(threads, id => Assert.Equal(Thread.CurrentThread.ManagedThreadId, id));
                }
                finally
                {
                    info.Reset();
                }
            }
        }

        // Above 100 items the check redraws its counts only every few results (250 items: every
        // third), but each error it reports is listed in the error grid.
        [Fact]
        public void UploadDialogListsEveryErrorOfALargeCheck()
        {
            InCheckingDialog((dialog, info) =>
            {
                DataGridView errors = FormReading.Field<DataGridView>(dialog, "dgvValidationError");
                int countRows = errors.Rows.Count;
                info.TotalCount = 250;
                MethodInfo failed = dialog.GetType().GetMethod("uploadUtils_ValidateError", BindingFlags.NonPublic | BindingFlags.Instance);
                failed.Invoke(dialog, new object[] { new BeidouCampaign { Name = "c1" }, "budget too low" });
                failed.Invoke(dialog, new object[] { new BeidouCampaign { Name = "c2" }, "name too long" });

                Assert.Equal(countRows + 2, errors.Rows.Count);
            });
        }

        // A check that throws on its worker ends with its error as the title and offers nothing
        // for publishing, though one campaign had passed.
        [Fact]
        public void UploadDialogOffersNoPublishingAfterACheckThatThrew()
        {
            InCheckingDialog((dialog, info) =>
            {
                info.TotalCount = 2;
                info.ValidateSuccessCampaigns = 1;
                dialog.GetType().GetMethod("ValidateUploadObjectsCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(dialog, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(null, new InvalidOperationException("check failed"), false) });

                Assert.Equal("check failed", FormReading.Field<Label>(dialog, "lblCurrentInfo").Text);
                Assert.False(FormReading.Field<Control>(dialog, "btnPublish").Enabled);
            });
        }

        // Runs a step of the upload dialog's check with its count rows built, then clears the
        // shared upload counts.
        private static void InCheckingDialog(Action<BeidouUploadDialog, BeidouUploadInfo> step)
        {
            BeidouUploadInfo info = BeidouUploadManager.Manager.UploadInfo;
            info.Reset();
            using (var dialog = new BeidouUploadDialog())
            {
                IntPtr handle = dialog.Handle;
                dialog.GetType().GetMethod("InitValidationGridView", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, null);
                try
                {
                    step(dialog, info);
                }
                finally
                {
                    info.Reset();
                }
            }
        }

        // Under load the online manager hands each group's changed children to the combine
        // manager, which holds them until a batch is full (20 word ads) and then gives the whole
        // batch back, new ones to add and changed ones to update.
        [Fact]
        public void CombineManagerGivesBackWordAdsOnceABatchIsFull()
        {
            var manager = BeidouCombineChildMaterialManager.Manager;
            manager.Reset();

            Assert.Empty(manager.OnWorkItemQueued(WordAds(15, SEMObjectStatus.New), SEMObjectDetailType.BeidouWordAd));
            var full = manager.OnWorkItemQueued(WordAds(5, SEMObjectStatus.New), SEMObjectDetailType.BeidouWordAd);
            var changed = manager.OnWorkItemQueued(WordAds(3, SEMObjectStatus.Changed), SEMObjectDetailType.BeidouWordAd);

            Assert.Equal(new[] { UploadType.Add }, full.Keys.ToArray());
            Assert.Equal(20, full[UploadType.Add].Count);
            Assert.Empty(changed);
            Assert.Equal(new[] { 3 }, manager.GetAllRemainList().Select(l => l.Count));
            manager.Reset();
        }

        // Interests and exclude interests are sent in one list, so they share one buffer; and each
        // kind of child the online manager queues has a buffer (none throws).
        [Fact]
        public void CombineManagerKeepsInterestsWithExcludeInterests()
        {
            var manager = BeidouCombineChildMaterialManager.Manager;
            manager.Reset();
            var queued = new SEMObjectBase[]
            {
                new BeidouInterest { ID = 1, LocalStatus = SEMObjectStatus.New },
                new BeidouExcludeInterest { ID = 2, LocalStatus = SEMObjectStatus.New },
                new BeidouTrade { ID = 3, LocalStatus = SEMObjectStatus.New },
                new BeidouSite { ID = 4, LocalStatus = SEMObjectStatus.New },
                new BeidouExcludeSite { ID = 5, LocalStatus = SEMObjectStatus.New },
                new BeidouExcludeWord { ID = 6, LocalStatus = SEMObjectStatus.New },
                new BeidouExcludeIp { ID = 7, LocalStatus = SEMObjectStatus.New },
                new BeidouExcludePeople { ID = 8, LocalStatus = SEMObjectStatus.New },
                new BeidouImageCreative { ID = 9, LocalStatus = SEMObjectStatus.New },
            };

            foreach (var item in queued)
            {
                Assert.Empty(manager.OnWorkItemQueued(new List<SEMObjectBase> { item }, item.ObjectDetailType));
            }

            var remain = manager.GetAllRemainList();
            Assert.Equal(8, remain.Count);
            Assert.Contains(remain, l => l.Select(o => o.ID).OrderBy(id => id).SequenceEqual(new long[] { 1, 2 }));
            manager.Reset();
        }

        // Where the user's settings file has no online section (one written by an older version),
        // the upload manager still takes tasks: its thread and error limits are not 0.
        [Fact]
        public void TheUploadManagerTakesTasksWhereTheOnlineSettingsCannotBeRead()
        {
            FieldInfo configuration = typeof(ConfigService).GetField("configuration", BindingFlags.NonPublic | BindingFlags.Instance);
            FieldInfo[] managers = new[] { "instance", "uploadInstance", "maxThreadCount" }.Select(name => typeof(BeidouSEMOnlineManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static)).ToArray();
            object keptConfiguration = configuration.GetValue(ConfigService.Instance);
            object[] keptManagers = managers.Select(field => field.GetValue(null)).ToArray();
            string file = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllText(file, "<?xml version=\"1.0\"?><configuration></configuration>");
            try
            {
                configuration.SetValue(ConfigService.Instance, ConfigurationManager.OpenMappedExeConfiguration(new ExeConfigurationFileMap { ExeConfigFilename = file }, ConfigurationUserLevel.None));
                managers[2].SetValue(null, 0);    // as the class is first loaded
                typeof(BeidouSEMOnlineManager).TypeInitializer.Invoke(null, null);

                Assert.NotEqual(0, BeidouSEMOnlineManager.UploadManager.MaximumWorkerThreads);
                Assert.NotEqual(0, BeidouSEMOnlineManager.UploadManager.MaximumErrors);
            }
            finally
            {
                configuration.SetValue(ConfigService.Instance, keptConfiguration);
                typeof(BeidouSEMOnlineManager).TypeInitializer.Invoke(null, null);
                for (int i = 0; i < managers.Length; i++) managers[i].SetValue(null, keptManagers[i]);
                System.IO.File.Delete(file);
            }
        }

        // A publish batch that fails with an error other than the service's (the connection drops)
        // counts its ads as failed and done, and lists the error.
        [Fact]
        public void APublishBatchFailingWithAnyErrorIsCountedAndListed()
        {
            var upload = GarveRel.Search.AdManagement.BeidouUploadManager.Manager;
            var account = new BeidouAccount(new BeidouUser("publish-user", "pass"), 8301) { Name = "publish account" };
            var ad = new BeidouWordCreative { ID = 1, Name = "word ad", LocalStatus = SEMObjectStatus.Changed };
            Type failure = typeof(SEMOnlineManagerBase).GetNestedType("UploadErrorException", BindingFlags.NonPublic);
            var error = (Exception)Activator.CreateInstance(failure, account, new SEMObjectBase[] { ad }, null, new WebException("The connection was closed."));
            upload.UploadInfo.Reset();
            upload.CurrentAccount = account;
            try
            {
                // The online manager's state of a run, as each run starts with it.
                typeof(BeidouSEMOnlineManager).GetMethod("Reset", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(BeidouSEMOnlineManager.UploadManager, null);
                typeof(BeidouSEMOnlineManager).GetMethod("HandleError", BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SEMObjectBase), typeof(Exception) }, null)
                    .Invoke(BeidouSEMOnlineManager.UploadManager, new object[] { account, error });

                Assert.Equal(1, upload.UploadInfo.FailedWordAds);
                Assert.Equal(1, upload.UploadInfo.PublishCompleteCount);
                Assert.Single(upload.UploadInfo.AllErrorMessages);
            }
            finally
            {
                upload.CurrentAccount = null;
                upload.UploadInfo.Reset();
            }
        }

        // With retry on, a campaign task whose deletes all fail still adds its new campaign; the
        // failures come back afterwards, for the retry.
        [Fact]
        public void ACampaignTaskWhoseDeletesAllFailStillAddsItsNewCampaign()
        {
            new OnlineJobsTests();
            var account = new BeidouAccount(new BeidouUser("alice", "alice-pass-1"), 7001);
            string name = "Run " + Guid.NewGuid().ToString("N").Substring(0, 6);
            var task = new WorkTask { Parent = account, TaskType = SEMObjectDetailType.BeidouCampaign, Task = new List<SEMObjectBase> {
                new BeidouCampaign { ID = 29999, Name = "Gone", Budget = 50, LocalStatus = SEMObjectStatus.Deleted, Parent = account },
                new BeidouCampaign { ID = -1, Name = name, Budget = 50, LocalStatus = SEMObjectStatus.New, Parent = account } } };
            var manager = BeidouSEMOnlineManager.UploadManager;
            PropertyInfo current = typeof(SEMOnlineManagerBase).GetProperty("CurrentAccount", BindingFlags.NonPublic | BindingFlags.Instance);
            object opened = current.GetValue(manager);
            JArray campaigns = OnlineJobsTests.Server.Store.Items(OnlineJobsTests.Server.Store.FindUser("alice"), AdServer.Store.BCampaign);
            current.SetValue(manager, account);
            try
            {
                MethodInfo upload = typeof(BeidouSEMOnlineManager).GetMethod("UploadCampaign", BindingFlags.NonPublic | BindingFlags.Instance);
                var failed = Assert.Throws<TargetInvocationException>(() => upload.Invoke(manager, new object[] { task }));

                Assert.Equal(new long[] { 29999 }, ((SEMObjectOnlineServiceException)failed.InnerException).FailedObjectMessages.Keys.Select(c => c.ID));
                Assert.Contains(campaigns, c => (string)c["campaignName"] == name);
            }
            finally
            {
                current.SetValue(manager, opened);
                foreach (JToken added in campaigns.Where(c => (string)c["campaignName"] == name).ToList()) added.Remove();
            }
        }

        // A known account's cache folder is read under the lock that adds new ones, so no read
        // meets an add under way (another account's folder being added).
        [Fact]
        public void AKnownCacheFolderIsReadUnderTheLockThatAddsFolders()
        {
            var account = new BeidouAccount(new BeidouUser("cache-user", "pass"), 8302);
            string dir = CacheDirectoryManager.GetCacheDirectory(account), read = null;
            var reader = new Thread(() => read = CacheDirectoryManager.GetCacheDirectory(account));
            lock (typeof(CacheDirectoryManager).GetField("syncObj", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null))
            {
                reader.Start();
                Assert.False(reader.Join(200));
            }
            reader.Join();

            Assert.Equal(dir, read);
        }

        // A trade read back from the store has its TradeID but no catalog Trade; the upload's
        // count of a self-chosen group's trades takes it as a top-level trade.
        [Fact]
        public void UploadCountsATradeWithoutItsCatalogTrade()
        {
            var group = new BeidouAdGroup { ID = 20202, TargetRangeType = AdgroupTargetRangeType.Custom };
            var trade = new BeidouTrade { ID = 1, TradeID = 260, Price = 0.6, LocalStatus = SEMObjectStatus.Changed };
            group.AdgroupTrade.Add(trade);
            trade.Parent = group;

            Assert.Null(trade.Trade);
            Assert.Equal(new[] { trade }, GarveRel.Beidou.BeidouUtility.getAvailbleTradeForCount(new List<BeidouTrade> { trade }));
        }

        // A flushed batch is cut into upload lists of at most the type's size; trades and
        // interests go as one list whatever their number.
        [Theory]
        [InlineData(SEMObjectDetailType.BeidouWordAd, 45, new[] { 20, 20, 5 })]
        [InlineData(SEMObjectDetailType.BeidouTrade, 600, new[] { 600 })]
        [InlineData(SEMObjectDetailType.BeidouExcludeWord, 501, new[] { 500, 1 })]
        public void CombineManagerCutsBatchesByTheTypesSize(SEMObjectDetailType type, int count, int[] sizes)
        {
            var lists = BeidouCombineChildMaterialManager.Manager.GetUploadList(WordAds(count, SEMObjectStatus.New), type);

            Assert.Equal(sizes, lists.Select(l => l.Count));
        }

        private static BeidouAdGroup GroupWithKeywords(params string[] names)
        {
            var group = new BeidouAdGroup { ID = 100, Name = "g" };
            foreach (var name in names)
            {
                group.AdGroupQTTarget.Add(new BeidouQTWord { Name = name, LocalStatus = SEMObjectStatus.Original });
            }
            return group;
        }

        // Keyword recommendation adds keywords to ad groups: a keyword the group already targets
        // is ignored (one deleted locally no longer counts); in replace mode every keyword is new
        // and the group's current ones are deleted.
        [Theory]
        [InlineData(false, "c", "a", "")]
        [InlineData(true, "a,c", "", "a")]
        public void KRValidationSortsKeywordsIntoNewIgnoredAndDeleted(bool replace, string expectedNew, string expectedIgnored, string expectedDeleted)
        {
            var group = GroupWithKeywords("a", "b");
            group.AdGroupQTTarget.First(q => q.Name == "b").LocalStatus = SEMObjectStatus.Deleted;
            var manager = BeidouKRValidationManager.Instance;
            manager.Reset();

            manager.ValidateForImport(new List<SEMObjectBase> { group }, new List<string> { "a", "c" }, replace, false);

            Assert.Equal(expectedNew, string.Join(",", manager.NewKeywords.Select(k => k.Name)));
            Assert.Equal(expectedIgnored, string.Join(",", manager.IgnoreKeywords.Select(k => k.Name)));
            Assert.Equal(expectedDeleted, string.Join(",", manager.DeleteKeywords.Select(k => k.Name)));
            manager.Reset();
        }
    }
}
