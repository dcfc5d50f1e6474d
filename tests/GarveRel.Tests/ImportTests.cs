using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GarveRel.Algorithms;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using GarveRel.SEMObjects.Design;
using GarveRel.Search.Presentation;
using GarveRel.Search.AdManagement.Controls;
using GarveRel.Search.AdManagement.Import;
using GarveRel.Search.AdManagement.Import.BeidouWizard;
using GarveRel.Search.AdManagement.Import.BeidouWizard.Manager;
using GarveRel.Search.AdManagement.Import.Wizard;
using Xunit;

namespace GarveRel.Tests
{
    public class ImportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "im-" + Guid.NewGuid().ToString("N"));

        public ImportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>The account summary export as AccountManagement.ExportSummary runs it (progress dialog and
        /// all), on a thread of its own so that an export that never returns fails the test. As in the program,
        /// that thread's control owns the dialogs (DialogService) and takes the worker's completion, which
        /// closes the dialog (Mono posts it through one control; see OnlineJobsTests).</summary>
        private static Exception ExportSummary(StreamWriter writer, PhoenixAccount account)
        {
            Exception failure = null;
            FieldInfo posting = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            var services = (Dictionary<Type, IPresentationService>)typeof(PresentationServiceContainer).GetField("services", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            object earlier = posting.GetValue(null);
            IPresentationService earlierDialogs;
            services.TryGetValue(typeof(DialogService), out earlierDialogs);
            var thread = new Thread(() =>
            {
                var anchor = new Control();
                anchor.CreateControl();
                posting.SetValue(null, anchor);
                services[typeof(DialogService)] = new DialogService(anchor.Handle);
                try
                {
                    using (var export = new ExportHTMLReportEngine(writer, true))
                        export.ExportObject(new ExportSource(account));
                }
                catch (Exception e)
                {
                    failure = e;
                }
                posting.SetValue(null, earlier);
                services.Remove(typeof(DialogService));
                if (earlierDialogs != null)
                    services.Add(typeof(DialogService), earlierDialogs);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(thread.Join(30000), "the export still waits");
            return failure;
        }

        [Fact]
        public void TheAccountSummaryHoldsTheCampaignsAdGroupsAndKeywordsWithTheirPrices()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8903);
            string file = Path.Combine(dir, "summary.html");
            Exception failure = ExportSummary(new StreamWriter(file, false, Encoding.UTF8), account);
            Assert.True(failure == null, "" + failure);
            string html = File.ReadAllText(file);
            Assert.Contains(": plan", html);
            Assert.Contains(": unit", html);
            Assert.Contains("<td>running shoes</td>", html);
            Assert.Contains(">0.90</td>", html);
        }

        // The keyword table's second heading stands above the keyword's status cells.
        [Fact]
        public void TheAccountSummaryHeadsTheKeywordStatusColumnWithStatus()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8905);
            string file = Path.Combine(dir, "summary.html");
            Exception failure = ExportSummary(new StreamWriter(file, false, Encoding.UTF8), account);
            Assert.True(failure == null, "" + failure);
            string html = File.ReadAllText(file);
            int table = html.LastIndexOf("<table>", html.IndexOf("<td>running shoes</td>"));
            string headings = html.Substring(table, html.IndexOf("</tr>", table) - table);
            Assert.Equal(PhoenixKeywordProperty.KeywordStatus.GetText(),
                System.Text.RegularExpressions.Regex.Matches(headings, "<th>(.*?)</th>")[1].Groups[1].Value);
        }

        // A write that fails (here on a closed stream) reaches the caller, which shows its message.
        [Fact]
        public void AnAccountSummaryWhoseWriteFailsHandsTheFailureToItsCaller()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8904);
            var stream = new MemoryStream();
            var writer = new StreamWriter(stream) { AutoFlush = true };
            stream.Dispose();
            Assert.IsType<ObjectDisposedException>(ExportSummary(writer, account));
        }

        // The import's duplicate check (ReadExcelEngine.BuildImportObjects) queues a stored child
        // for deletion when BloomFilter2.Add reports its key as already added.
        [Fact]
        public void BloomFilterAddReportsARepeatedKey()
        {
            BloomFilter2 filter = new BloomFilter2(10);
            Assert.True(filter.Add("campaign\nadgroup\nkeyword\n"));
            Assert.True(filter.Add("campaign\nadgroup\nother\n"));
            Assert.False(filter.Add("campaign\nadgroup\nkeyword\n"));
        }

        // The Beidou bulk import's preview of new ad groups shows each column the read manager names.
        [Fact]
        public void BeidouAdGroupImportPreviewShowsTheTargetingColumn()
        {
            var manager = new BeidouReadAdGroupManager(new ExParameter());
            manager.CreateNeedColumns();
            var adGroup = new BeidouAdGroup { AdGroupTargetType = AdgroupTargetInfoType.Query };
            using (var preview = new BeidouImportPreview(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, GarveRel.Search.AdManagement.Import.BeidouWizard.ImportPreviewType.New, false, manager.NeedColumns, false))
            {
                DataGridView grid = Find<DataGridView>(preview);
                Assert.Equal(BeidouObjectUtils.GetTargetInfoType(AdgroupTargetInfoType.Query), grid.Rows[0].Cells[BeidouAdGroupProperty.AdGroupTargetType.ToString()].Value);
            }
        }

        // The Phoenix import's preview of new ad groups shows the campaign and ad group the rows name.
        [Fact]
        public void PhoenixAdGroupImportPreviewShowsTheParentAndName()
        {
            var manager = new ReadAdGroupManager(new ExParameter());
            manager.CreateNeedColumns();
            var adGroup = new PhoenixAdGroup(2) { Name = "Group", ParentCampaign = new PhoenixCampaign(1) { Name = "Plan" } };
            using (var preview = new GarveRel.Search.AdManagement.Controls.ImportPreview(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.PhoenixAdGroup, GarveRel.Search.AdManagement.Controls.ImportPreviewType.New, false, manager.NeedColumns, false))
            {
                DataGridViewCellCollection cells = Find<DataGridView>(preview).Rows[0].Cells;
                Assert.Equal("Plan", cells[PhoenixAdGroupProperty.CampaignName.ToString()].Value);
                Assert.Equal("Group", cells[PhoenixAdGroupProperty.Name.ToString()].Value);
            }
        }

        // An ad group already in the account goes back to the refused rows under its campaign
        // column, each cell under its own header and the message in the reason column.
        [Fact]
        public void BeidouAdGroupFoundInTheAccountIsRefusedUnderItsCampaign()
        {
            var manager = new BeidouReadAdGroupManager(new ExParameter()) { TemplateParameter = new TemplateParameter { IncludeParent = true } };
            manager.CreateNeedColumns();
            manager.ReadObject.UnRecognizedTable = manager.BuildUnRecognized(new List<int> { 0 }, new object[1, 7], 0);
            var account = new BeidouAccount(new BeidouUser("import-user", "pass"), 8951) { Name = "account" };
            var campaign = new BeidouCampaign { ID = 1, Name = "plan", Parent = account };
            manager.ReadObject.DuplicateInAccount.Add(new BeidouAdGroup { ID = 2, Name = "unit", Pause = true, Price = 0.5, Parent = campaign });

            manager.RevertIgnoredObject("in the account");

            System.Data.DataRow row = manager.ReadObject.UnRecognizedTable.Rows[1];
            Assert.Equal(new object[] { "plan", "unit", BeidouObjectUtils.GetPaused(true) }, row.ItemArray.Take(3));
            Assert.Equal("in the account", row[row.Table.Columns.Count - 1]);
        }

        // An image creative already in the account goes back to the refused rows with its image
        // and links under their own headers and the message in the reason column.
        [Fact]
        public void BeidouImageCreativeFoundInTheAccountIsRefusedUnderItsColumns()
        {
            var manager = new BeidouReadImageAdManager(new ExParameter()) { TemplateParameter = new TemplateParameter { IncludeParent = true } };
            manager.CreateNeedColumns();
            manager.ReadObject.UnRecognizedTable = manager.BuildUnRecognized(new List<int> { 0 }, new object[1, 5], 0);
            var group = new BeidouAdGroup { ID = 2, Name = "unit", Parent = new BeidouCampaign { ID = 1, Name = "plan" } };
            manager.ReadObject.DuplicateInAccount.Add(new BeidouImageCreative { UploadImgPath = "a.jpg", LinkUrl = "http://a.example", ShowUrl = "a.example", Parent = group });

            manager.RevertIgnoredObject("in the account");

            Assert.Equal(new object[] { "plan", "unit", "a.jpg", "http://a.example", "a.example", "in the account" }, manager.ReadObject.UnRecognizedTable.Rows[1].ItemArray);
        }

        // An image creative row read under a campaign (a checked campaign node, not an ad group)
        // is refused, not a failure of the whole scan.
        [Fact]
        public void BeidouImageCreativeRowUnderACampaignIsRefused()
        {
            var manager = new BeidouReadImageAdManager(new ExParameter()) { TemplateParameter = new TemplateParameter() };
            manager.CreateNeedColumns();
            manager.InitTemplateMapping();
            ValidationResult result;
            manager.BeidouConvert(new BeidouCampaign { ID = 1, Name = "plan" }, new object[,] { { Path.Combine(dir, "none.jpg"), "http://a.example", "a.example" } }, 0, 0, out result);

            Assert.False(result.Success);
            Assert.Single(manager.ReadObject.BeidouIgnoreObjects);
        }

        // A template with a saved destination opens the destination page on that ad group.
        [Fact]
        public void ImportDestinationStartsAtTheTemplatesSavedAdGroup()
        {
            var account = new BeidouAccount(new BeidouUser("import-user", "pass"), 8952) { Name = "account" };
            var campaign = new BeidouCampaign { ID = 1, Name = "plan" };
            var saved = new BeidouAdGroup { ID = 3, Name = "b unit" };
            account.Children.Add(campaign);
            campaign.Children.Add(new BeidouAdGroup { ID = 2, Name = "a unit" });
            campaign.Children.Add(saved);
            var template = new TemplateParameter { ObjectType = SEMObjectType.OrderItem, DestParent = saved };
            using (var destination = new ImportDestination())
            {
                typeof(ImportDestination).GetMethod("Initialize", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(destination, new object[] { template, null, DestinationType.Import, new SEMObjectBase[] { account } });

                Assert.Same(saved, template.DestParent);
            }
        }

        // Deleting image creatives by sheet queues only the stored creative whose image a row names.
        [Fact]
        public void BeidouImageCreativeDeleteQueuesOnlyTheNamedImage()
        {
            ReadExcelEngine.GetTemplate(new TemplateParameter { DetailType = SEMObjectDetailType.BeidouImageAd, ObjectType = SEMObjectType.Ad });
            try
            {
                var group = new BeidouAdGroup { ID = 2, Name = "unit", Parent = new BeidouCampaign { ID = 1, Name = "plan" } };
                var named = new BeidouImageCreative { ID = 3, ImageURI = "a.jpg", Parent = group };
                var other = new BeidouImageCreative { ID = 4, ImageURI = "b.jpg", Parent = group };
                var row = new BeidouImageCreative { UploadImgPath = named.ImageFullName, Parent = group };

                ReadExcelEngine.BuildDeletedObjects(new SEMObjectBase[] { row }, new SEMObjectBase[] { named, other });

                Assert.Equal(new SEMObjectBase[] { named }, ReadExcelEngine.ImportManager.ReadObject.DeleteObjects);
            }
            finally
            {
                ReadExcelEngine.ImportManager = null;
            }
        }

        // An image creative found in the account takes every link the sheet gave it.
        [Fact]
        public void BeidouImageCreativeUpdateTakesTheReadLinks()
        {
            int showType = ReadExcelEngine.BeidouShowType;
            ReadExcelEngine.BeidouShowType = 1;    // default and mobile links
            try
            {
                var manager = new BeidouReadImageAdManager(new ExParameter()) { TemplateParameter = new TemplateParameter() };
                manager.CreateNeedColumns();
                manager.InitTemplateMapping();
                ValidationResult result;
                var read = (BeidouImageCreative)manager.BeidouConvert(new BeidouCampaign { ID = 1, Name = "plan" },
                    new object[,] { { "a.jpg", "http://a.example", "a.example", "http://m.example", "m.example" } }, 0, 0, out result);
                var stored = new BeidouImageCreative { ID = 3, LinkUrl = "http://old.example", ShowUrl = "old.example" };

                manager.Update(stored, read);

                Assert.Equal(new[] { "http://a.example", "a.example", "http://m.example", "m.example" },
                    new[] { stored.LinkUrl, stored.ShowUrl, stored.MobileLinkUrl, stored.MobileShowUrl });
            }
            finally
            {
                ReadExcelEngine.BeidouShowType = showType;
            }
        }

        /// <summary>
        /// The first made object whose key is none of the keys, but which a Bloom filter sized for
        /// size keys and holding them reports as added (a false positive).
        /// </summary>
        private static T FalsePositive<T>(IEnumerable<string> keys, int size, Func<int, T> make, Func<T, string> keyOf)
        {
            var filter = new BloomFilter2(size);
            foreach (string key in keys)
            {
                filter.Add(key);
            }
            for (int i = 0; ; i++)
            {
                T made = make(i);
                if (filter.Existed(keyOf(made)) && !keys.Contains(keyOf(made)))
                {
                    return made;
                }
            }
        }

        // The import's comparison with the stored ad groups takes a Bloom filter hit for a match
        // only when it really is one: a new row is new, a stored ad group is not queued as a
        // repeat of another, and a changed row is an update.
        [Fact]
        public void ImportComparisonTakesNoBloomFilterFalsePositiveForAMatch()
        {
            ReadExcelEngine.GetTemplate(new TemplateParameter { DetailType = SEMObjectDetailType.BeidouAdGroup, ObjectType = SEMObjectType.AdGroup });
            try
            {
                var keys = new BeidouDuplicateAdGroupManager();
                var campaign = new BeidouCampaign { ID = 1, Name = "plan" };
                List<SEMObjectBase> stored = Enumerable.Range(0, 50).Select(i => (SEMObjectBase)new BeidouAdGroup { Name = "unit " + i, Price = 1, Parent = campaign }).ToList();
                stored.Add(FalsePositive(stored.Select(keys.ComparableString), 51, i => new BeidouAdGroup { Name = "other " + i, Price = 1, Parent = campaign }, keys.ComparableString));
                var repeatRow = new BeidouAdGroup { Name = stored[50].Name, Price = 1, Parent = campaign };
                BeidouAdGroup newRow = FalsePositive(stored.Select(keys.ComparableString), 51, i => new BeidouAdGroup { Name = "new " + i, Parent = campaign }, keys.ComparableString);
                BeidouAdGroup changedRow = FalsePositive(stored.Select(keys.UpdatebleString), 51, i => new BeidouAdGroup { Name = "unit 0", Price = 2 + i / 100.0, Parent = campaign }, keys.UpdatebleString);

                ReadExcelEngine.BuildImportObjects(new SEMObjectBase[] { newRow, repeatRow, changedRow }, stored);

                ReadObject read = ReadExcelEngine.ImportManager.ReadObject;
                Assert.Equal(new SEMObjectBase[] { newRow }, read.NewObjects[campaign]);
                Assert.Equal(new SEMObjectBase[] { repeatRow }, read.DuplicateInAccount);
                Assert.Equal(new SEMObjectBase[] { changedRow }, read.UpdateObjects.Select(update => update.NewObject));
                Assert.DoesNotContain(stored[50], read.DeleteObjects);
            }
            finally
            {
                ReadExcelEngine.ImportManager = null;
            }
        }

        // Deleting by sheet queues exactly the stored keywords the rows name (each stored copy),
        // though a Bloom filter of the rows' keys takes another stored keyword, or a row, for one
        // already named.
        [Fact]
        public void DeleteBySheetTakesNoBloomFilterFalsePositiveForARow()
        {
            ReadExcelEngine.GetTemplate(new TemplateParameter { DetailType = SEMObjectDetailType.BeidouQTWord, ObjectType = SEMObjectType.OrderItem });
            try
            {
                var keys = new BeidouDuplicateQTWordManager();
                var group = new BeidouAdGroup { ID = 2, Name = "unit", Parent = new BeidouCampaign { ID = 1, Name = "plan" } };
                List<SEMObjectBase> rows = Enumerable.Range(0, 50).Select(i => (SEMObjectBase)new BeidouQTWord { Name = "word " + i, Parent = group }).ToList();
                rows.Add(FalsePositive(rows.Select(keys.ComparableString), 51, i => new BeidouQTWord { Name = "other " + i, Parent = group }, keys.ComparableString));
                List<SEMObjectBase> stored = rows.Select(row => (SEMObjectBase)new BeidouQTWord { Name = row.Name, Parent = group }).ToList();
                stored.Add(new BeidouQTWord { Name = "WORD 0", Parent = group });    // a second stored copy of a named keyword
                BeidouQTWord unnamed = FalsePositive(rows.Select(keys.ComparableString), 51, i => new BeidouQTWord { Name = "stored " + i, Parent = group }, keys.ComparableString);

                ReadExcelEngine.BuildDeletedObjects(rows, stored.Concat(new[] { unnamed }).ToList());

                ReadObject read = ReadExcelEngine.ImportManager.ReadObject;
                Assert.Equal(stored, read.DeleteObjects);
                Assert.Empty(read.DuplicateInAccount);
            }
            finally
            {
                ReadExcelEngine.ImportManager = null;
            }
        }

        // A sheet without data is refused as unrecognised, with no rows, and the scan ends.
        [Fact]
        public void ASheetWithoutDataIsRefusedWithNoRows()
        {
            try
            {
                ReadExcelEngine.PreScan(new SheetParameter(), new TemplateParameter { DetailType = SEMObjectDetailType.BeidouAdGroup, ObjectType = SEMObjectType.AdGroup });

                Assert.Equal(0, ReadExcelEngine.ImportManager.ReadObject.UnRecognizedTable.Rows.Count);
            }
            finally
            {
                ReadExcelEngine.ImportManager = null;
            }
        }

        // Keyword rows under an ad group the account lacks, in a campaign it has or lacks, create
        // those first, the ad group stored unpaused and with a maximum price of 0 where the sheet
        // gives neither.
        [Fact]
        public void AKeywordRowUnderAnAdGroupTheAccountLacksCreatesItWithThePauseAndPriceDefaults()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8906);
            SEMObjectBase campaign = account.Children.Single();
            SEMObjectManagementManager.Manager.CurrentUser = new PhoenixUser("wizard-user", string.Empty);
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            ReadExcelEngine.GetTemplate(new TemplateParameter { DetailType = SEMObjectDetailType.PhoenixKeyword, ObjectType = SEMObjectType.OrderItem, DestParent = account });
            try
            {
                ReadObject read = ReadExcelEngine.ImportManager.ReadObject;
                read.New = true;
                read.NewObjects.Add(new PhoenixAdGroup { Name = "new unit", Parent = campaign, ParentID = campaign.ID }, new List<SEMObjectBase> { new PhoenixOrderItem { Keyword = "new shoes", Price = 1 } });
                read.NewObjects.Add(new PhoenixAdGroup { Name = "other unit", Parent = new PhoenixCampaign { Name = "new plan", Parent = account } }, new List<SEMObjectBase> { new PhoenixOrderItem { Keyword = "other shoes", Price = 1 } });

                ReadExcelEngine.CreateParents(ReadExcelEngine.ImportManager);

                var stored = (PhoenixAdGroup)DataServiceFactroy.CreateDataService(account, null).Store.LoadByParent(SEMObjectDetailType.PhoenixAdGroup, campaign.ID).Single(g => g.Name == "new unit");
                Assert.Equal(new object[] { false, 0.0 }, new object[] { stored.Pause, stored.MaxPrice });
                Assert.Equal(new[] { "new plan/other unit", "plan/new unit" }, read.NewObjects.Keys.Select(g => g.Parent.Name + "/" + g.Name).OrderBy(n => n));
            }
            finally
            {
                ReadExcelEngine.ImportManager = null;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        private static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The bulk wizard as the tool strip opens it for the ad group: the pasted lines on its
        /// input page, Next (the scan), the validation and Finish (the import into the store).
        /// </summary>
        private static ReadObject RunWizard(SEMObjectBase adGroup, SEMObjectType type, SEMObjectDetailType detailType, DestinationType destination, params string[] lines)
        {
            var title = new TitleObject { Account = adGroup.GetParentByParentType(SEMObjectType.Account), DestParent = adGroup, ObjectType = type, DetailType = detailType };
            using (var wizard = new ImportWizard(title, destination))
            {
                var input = new ImportPreBulkInput(wizard);
                IntPtr handle = input.Handle;    // the scan's end is reported on the page's thread
                input.OnEnterWizardPage();
                input.Controls.OfType<WizardInputTextBox>().Single().BulkInputTextBox.Text = string.Join("\r\n", lines);
                input.OnLeaveWizardPage(new CancelEventArgs(), true);
                if (destination == DestinationType.Delete)
                {
                    ReadExcelEngine.ValidateForDelete();
                }
                else
                {
                    ReadExcelEngine.ValidateForImport();
                }
                ReadExcelEngine.ImportObjects(ReadExcelEngine.ImportManager);
                return ReadExcelEngine.ImportManager.ReadObject;
            }
        }

        [Fact]
        public void TheBulkWizardAddsThePastedKeywordsRefusesAMalformedLineAndDeletesOne()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8901);
            var adGroup = (PhoenixAdGroup)account.Children.Single().Children.Single();
            SEMObjectManagementManager.Manager.CurrentUser = new PhoenixUser("wizard-user", string.Empty);    // no password: no keyword research
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                ReadObject read = RunWizard(adGroup, SEMObjectType.OrderItem, SEMObjectDetailType.PhoenixKeyword, DestinationType.Import,
                    "blue sneakers,,1.5", "red sneakers,,2", "a keyword far longer than the forty letters allowed,,1");

                Assert.Equal(new[] { "blue sneakers/1.5", "red sneakers/2", "running shoes/1.2", "trail shoes/0.9" },
                    adGroup.Keywords.Select(k => k.Name + "/" + ((PhoenixOrderItem)k).Price).OrderBy(k => k));
                Assert.Equal(2, adGroup.Keywords.Where(k => k.Name.EndsWith("sneakers")).Select(k => k.ID).Where(id => id < 0).Distinct().Count());
                System.Data.DataRow refused = read.UnRecognizedTable.Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("a keyword far longer than the forty letters allowed", refused[0]);
                Assert.Contains("40", (string)refused[refused.Table.Columns.Count - 1]);

                // A new keyword deleted leaves the ad group and the store; a downloaded one waits for the upload.
                adGroup.Keywords.Single(k => k.Name == "trail shoes").LocalStatus = SEMObjectStatus.Original;
                RunWizard(adGroup, SEMObjectType.OrderItem, SEMObjectDetailType.PhoenixKeyword, DestinationType.Delete, "red sneakers", "trail shoes");

                Assert.Equal(new[] { "blue sneakers", "running shoes", "trail shoes" }, adGroup.Keywords.Select(k => k.Name).OrderBy(k => k));
                Assert.Equal(SEMObjectStatus.Deleted, adGroup.Keywords.Single(k => k.Name == "trail shoes").LocalStatus);
                Assert.DoesNotContain("red sneakers", DataServiceFactroy.CreateDataService(account, null).Store.LoadByParent(SEMObjectDetailType.PhoenixKeyword, adGroup.ID).Select(k => k.Name));
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        // The creative page's bulk input: the PC link and show URL columns (a campaign for all
        // devices) are read before the creative has its ad group; the ad group lists each new
        // creative once (adding them loaded its ads from the store, the new ones among them).
        [Fact]
        public void TheBulkWizardAddsThePastedCreativesOnceEachAndRefusesAnOverlongTitle()
        {
            PhoenixAccount account = DataAccessTests.StoreAndOpen(dir, 8902);
            var adGroup = (PhoenixAdGroup)account.Children.Single().Children.Single();
            SEMObjectManagementManager.Manager.CurrentUser = new PhoenixUser("wizard-user", string.Empty);
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                ReadObject read = RunWizard(adGroup, SEMObjectType.Ad, SEMObjectDetailType.PhoenixAd, DestinationType.Import,
                    "Blue sneakers sale,Light and fast,Free delivery,http://alice-shop.example/blue,alice-shop.example",
                    "A title far too long for any creative of this platform to take at all,d1,d2,http://alice-shop.example/x,alice-shop.example");

                Assert.Equal(new[] { "Blue sneakers sale", "light shoes" }, adGroup.Children.Select(a => a.Name).OrderBy(n => n));
                Assert.Equal("http://alice-shop.example/blue", ((PhoenixAd)adGroup.Children.First(a => a.Name == "Blue sneakers sale")).PCLinkUrl);
                Assert.StartsWith("A title far too long", (string)read.UnRecognizedTable.Rows.Cast<System.Data.DataRow>().Single()[0]);
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                SEMObjectManagementManager.Manager.CurrentUser = null;
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }
    }
}
