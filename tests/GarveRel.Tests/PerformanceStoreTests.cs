/*
 * Tests for the account data store and the report code around it. Performance rows are written and
 * read back with their download orders, Beidou reports are stored and paged, report text files are
 * parsed into rows, date ranges are worked out, and Beidou exports are run far enough to see which
 * downloads they queue. Object pages, new unique names and the sibling duplicate helper are
 * covered as well. Each test gets its own temporary folder for its databases and files, and the
 * folder is deleted afterwards. Tests that change the shared current account or the order manager
 * put them back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveRel.Beidou;
using GarveRel.Beidou.Performance;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Search.AdManagement.Export;
using GarveRel.Search.AdManagement.Performance;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.Report.PerfOrder;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    // The account store's performance rows and orders, its pages of objects and new names (DataAccess),
    // and the duplicate helper the manager's validation uses.
    public class PerformanceStoreTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and nothing
        /// left by an earlier test can affect its asserts.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ps-" + Guid.NewGuid().ToString("N"));

        public PerformanceStoreTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes the .s3db databases and the report text files the tests
            // write there.
            Directory.Delete(dir, true);
        }

        private DataService CreateService(long accountId)
        {
            // The database path has to be registered before the service is created. The file name
            // carries the account id, and each test passes a different id (91, 92, 94, 93), so no
            // two tests share a store.
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "FC_" + accountId + ".s3db"));
            return DataServiceFactroy.CreateDataService(new PhoenixAccount { ID = accountId, ParentID = 5, Name = "account" }, null);
        }

        [Fact]
        public void PerformanceDownloadedAgainReplacesTheDaysRowAndDroppingTheTemporaryTableKeepsRowsAndOrders()
        {
            DataService service = CreateService(91);
            var day = new DateTime(2026, 11, 3);
            // Two keyword rows are stored for one day. The dictionary passed with them has one
            // entry, and the only order read back later has day as its OrderDate.
            service.Add.CreatePerf(new List<PerfPhoenixBase>
            {
                new PerfPhoenixKeyword { Date = day, AccountID = 91, CampaignID = 1, AdGroupID = 2, KeywordID = 3, Keyword = "flowers", Clicks = 4, Cost = 1.5 },
                new PerfPhoenixKeyword { Date = day, AccountID = 91, CampaignID = 1, AdGroupID = 2, KeywordID = 4, Keyword = "roses", Clicks = 1 },
            }, new Dictionary<DateTime, DateTime> { { day, day.AddDays(1) } });
            // Writing keyword 3 for the same day again replaces the stored row as a whole. The
            // asserts below find Clicks 9 and a null Cost, not the earlier 1.5. Keyword 4 is left
            // alone. The empty dictionary adds no second order.
            service.Update.UpdatePerf(new List<SEMObjectPerfBase>
            {
                new PerfPhoenixKeyword { Date = day, AccountID = 91, CampaignID = 1, AdGroupID = 2, KeywordID = 3, Keyword = "flowers", Clicks = 9, Cost = null },
            }, new Dictionary<DateTime, DateTime>());

            List<PerfPhoenixKeyword> rows = service.Query.GetPerformance(-1, -1, SEMObjectPerformanceType.PerfPhoenixKeyword, day, day)
                .Result.Cast<PerfPhoenixKeyword>().OrderBy(r => r.KeywordID).ToList();
            Assert.Equal(new long[] { 3, 4 }, rows.Select(r => r.KeywordID));
            Assert.Equal(9, rows[0].Clicks);
            Assert.Null(rows[0].Cost);
            Assert.Equal(day, rows[0].Date);
            // Reading from the day after to five days later finds nothing, so the rows sit only on
            // day, even though the first dictionary entry's value was the next day.
            Assert.Empty(service.Query.GetPerformance(-1, -1, SEMObjectPerformanceType.PerfPhoenixKeyword, day.AddDays(1), day.AddDays(5)).Result);
            Assert.Equal(new[] { day }, service.Query.GetAllPerfOrder().Select(o => o.OrderDate));

            // As a new report range is shown (PerformanceUtils.Operate): the downloaded performance stays.
            service.Delete.DropTableTmpPerf();
            // TotalCount still counts both keywords after the temporary table is dropped, and the
            // single order is kept too.
            Assert.Equal(2, service.Query.GetPerformance(-1, -1, SEMObjectPerformanceType.PerfPhoenixKeyword, day, day).TotalCount);
            Assert.Single(service.Query.GetAllPerfOrder());
        }

        [Fact]
        public void BeidouReportIsOrderedPerLevelObjectAndReadBackInPages()
        {
            DataService service = CreateService(92);
            var day = new DateTime(2026, 11, 4);
            // 1001 rows are one more than the page size the read uses, so the callback runs with
            // one full page and then a page of one.
            List<PerfBeidouBase> rows = Enumerable.Range(1, 1001)
                .Select(i => (PerfBeidouBase)new PerfBeidouAdgroup { Date = day, CampaignID = 7, AdGroupID = i, Clicks = i }).ToList();
            // Orders are made for the listed ids 5 and 6. Asking for 6 finds one order, while 7,
            // the rows' campaign ID but not in the list, finds none.
            service.Add.BeidouCreatePerf(rows, new List<long> { 5, 6 }, new Dictionary<DateTime, DateTime> { { day, day } }, SEMObjectPerformanceType.PerfBeidouAdGroup);

            var pages = new List<int>();
            // The rows are handed back page by page to the callback, which only records each
            // page's size.
            service.Query.QueryReportDataFromDB_Beidou(SEMObjectPerformanceType.PerfBeidouAdGroup, day, day, null, null, page => pages.Add(page.Count));
            Assert.Equal(new[] { 1000, 1 }, pages);
            Assert.Single(service.Query.GetAllPerfOrder(SEMObjectPerformanceType.PerfBeidouAdGroup, 6));
            Assert.Empty(service.Query.GetAllPerfOrder(SEMObjectPerformanceType.PerfBeidouAdGroup, 7));
            // A Beidou order is kept under its report type, so the overload with no arguments does
            // not see it.
            Assert.Empty(service.Query.GetAllPerfOrder());
        }

        [Fact]
        public void TheSiteReportTheReportWorkAsksForIsReadAsDisplaySiteRows()
        {
            string file = Path.Combine(dir, "site.txt");
            // The file has a tab-separated header and one data row. Site is field 7
            // ("sports.example") and clks is field 9 (3), which are the values the asserts check.
            File.WriteAllText(file, "date\taccountId\taccount\tcampaignId\tcampaign\tgroupId\tgroup\tsite\tsrchs\tclks\tcost\tctr\tcpm\tacp\r\n"
                + "20261104\t1\ta\t7\tc\t8\tg\tsports.example\t100\t3\t1.5\t0.03\t15\t0.5\r\n");
            // A site report with the Union distribution is read as PerfBeidouDisplaySite rows.
            // Assert.Single shows the one data line becomes exactly one row and the header is not
            // read as data.
            var report = new ReportResult(SEMObjectPerformanceType.PerfBeidouSite, DistributionTypes.Union);
            report.SetFullNameReportFile(file);

            PerfBeidouDisplaySite row = Assert.IsType<PerfBeidouDisplaySite>(Assert.Single(GarveRel.SEMObjectManagement.Beidou.BeidouPerformanceFileUtil.ProcessBeidouPerfReport(report)));
            Assert.Equal("sports.example", row.Site);
            Assert.Equal(3, row.Clicks);
        }

        // The interest report's zero test looks at its impressions (column 12): a row with impressions is kept.
        [Fact]
        public void AnInterestRowWithImpressionsIsRead()
        {
            string file = Path.Combine(dir, "interest.txt");
            // Fields 7 to 9 and 11 are zero. The interest is field 10 and srchs is field 12 (100),
            // so the row is kept and carries those values.
            File.WriteAllText(file, "date\taccountId\taccount\tcampaignId\tcampaign\tgroupId\tgroup\t-\t-\t-\tinterest\t-\tsrchs\tclks\tcost\tctr\tcpm\tacp\r\n"
                + "20261104\t1\ta\t7\tc\t8\tg\t0\t0\t0\tsports\t0\t100\t3\t1.5\t0.03\t15\t0.5\r\n");
            var report = new ReportResult(SEMObjectPerformanceType.PerfBeidouInterest, DistributionTypes.Union);
            report.SetFullNameReportFile(file);

            PerfBeidouDisplayInterest row = Assert.IsType<PerfBeidouDisplayInterest>(Assert.Single(GarveRel.SEMObjectManagement.Beidou.BeidouPerformanceFileUtil.ProcessBeidouPerfReport(report)));
            Assert.Equal("sports", row.Interest);
            Assert.Equal(100, row.Srchs);
        }

        [Fact]
        public void EachLevelsStoredReportRowsGoToTheirObject()
        {
            DataService service = CreateService(94);
            var day = new DateTime(2026, 11, 6);
            string file = Path.Combine(dir, "ad.txt");
            // The Phoenix ad report is written in GB2312 with Chinese headers. Its one row is
            // campaign 1, unit 2, ad 3 with 4 clicks, which is the only row that goes through the
            // file and the store.
            File.WriteAllText(file, "日期\t账户ID\t推广计划ID\t推广单元ID\t创意ID\t创意标题\t点击量\t消费\r\n2026-11-06\t94\t1\t2\t3\tspring sale\t4\t1.5\r\n",
                System.Text.Encoding.GetEncoding("GB2312"));
            var report = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAd, DistributionTypes.Search);
            report.SetFullNameReportFile(file);
            service.Add.CreatePerf(service.Account, new[] { report }, new Dictionary<DateTime, DateTime>());
            // The account, campaign and unit rows are added in memory after the stored ad row is
            // read, so all four levels share one dictionary. Their click counts (9, 8, 7) are all
            // different from the ad's 4.
            var rows = service.Query.GetPerformance(-1, -1, SEMObjectPerformanceType.PerfPhoenixAd, day, day).Result.Cast<PerfPhoenixBase>()
                .Concat(new PerfPhoenixBase[]
                {
                    new PerfPhoenixAccount { Date = day, AccountID = 94, Clicks = 9 },
                    new PerfPhoenixCampaign { Date = day, AccountID = 94, CampaignID = 1, Clicks = 8 },
                    new PerfPhoenixAdgroup { Date = day, AccountID = 94, CampaignID = 1, AdGroupID = 2, Clicks = 7 },
                });
            // As the report cache holds them (PhoenixReportLoader): by the row's key.
            Dictionary<PhoenixReportKey, SEMObjectSimplePerfBase> reports = rows.ToDictionary(r => r.ToReportKey(), r => ((SEMObjectPerfBase)r).ConvertToSimplePerformance());

            // The grid's and the statistics export's look-up: an object at each level finds its own row.
            SEMObjectBase account = service.Account, campaign = new PhoenixCampaign { ID = 1, Parent = account },
                group = new PhoenixAdGroup { ID = 2, Parent = campaign }, ad = new PhoenixAd { ID = 3, Parent = group };
            // The expected 9, 8, 7, 4 shows that every object gets the row at its own level, never
            // a parent's or a child's row. For example, the unit gets 7, not the ad's 4.
            Assert.Equal(new long?[] { 9, 8, 7, 4 }, new[] { account, campaign, group, ad }
                .Select(o => GarveRel.SEMObjectManagement.Report.PhoenixReportService.GetSEMObjectReport(o, reports)?.Clicks));
        }

        // The keyword report's longest range starts later than the account's; asking for it first
        // leaves the account's range as it was.
        [Fact]
        public void BeidouKeywordMaxDateRangeLeavesTheAccountsRange()
        {
            DateTime[] keyword, account;
            BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.MaxDateRange, SEMObjectDetailType.BeidouQTWord, out keyword);
            BeidouCommonDateRangeUtils.TryGetDateRange(BeidouCommonDateRange.MaxDateRange, SEMObjectDetailType.BeidouAccount, out account);
            // Each range's start is compared with its own constant, so a range that had been
            // changed by the keyword call would fail here.
            Assert.Equal(BeidouPerformanceConstants.BeidouKeywordMinimumStartDate, keyword[0]);
            Assert.Equal(BeidouPerformanceConstants.MinimumStartDate, account[0]);
        }

        // Around a last day of data, last week is the Monday-to-Sunday week before this one, on a Sunday too.
        [Fact]
        public void LastWeekAroundALastDayIsTheWeekBeforeThisOne()
        {
            DateTime today = DateTime.Today;
            // This goes back to the most recent Sunday before today. On a Wednesday (DayOfWeek 3)
            // it goes back 3 days, and on a Sunday it goes back 7, so today itself is never used.
            // The expected range runs from that Sunday minus 6, a Monday, to that Sunday.
            DateTime lastSunday = today.AddDays(today.DayOfWeek == DayOfWeek.Sunday ? -7 : -(int)today.DayOfWeek);
            // This makes yesterday the last day of data. The call with no arguments in the finally
            // block puts back the default, so later tests see the usual ranges.
            CommonDateRangeUtils.InitDateRange(today.AddDays(-1));
            try
            {
                Assert.Equal(new[] { lastSunday.AddDays(-6), lastSunday }, CommonDateRangeUtils.GetDateRange(CommonDateRange.LastWeek));
            }
            finally
            {
                CommonDateRangeUtils.InitDateRange();
            }
        }

        // The Beidou export of two fully checked campaigns, neither with its report stored, looks for what
        // to download for the units of both, in the unit report and in the keyword report (of new units).
        [Theory]
        [InlineData(SEMObjectDetailType.BeidouAdGroup, 95)]
        [InlineData(SEMObjectDetailType.BeidouQTWord, 97)]
        public void ExportOfTwoCheckedBeidouCampaignsChecksTheDataOfBoth(SEMObjectDetailType report, long accountId)
        {
            var account = new GarveRel.Beidou.Entity.BeidouAccount(accountId) { Name = "account" };
            // The account ids from the InlineData (95 and 97) keep the two cases in separate
            // database files.
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "BD_" + accountId + ".s3db"));
            var campaigns = new[] { 1701L, 1702L }.Select(id => new GarveRel.Beidou.Entity.BeidouCampaign { ID = id, Name = "plan" + id, Parent = account }).ToList();
            // The units get IDs 2701 and 2702, which is their campaign ID plus 1000. They are
            // marked New, which the keyword case depends on.
            var groups = campaigns.Select(c => new GarveRel.Beidou.Entity.BeidouAdGroup { ID = c.ID + 1000, Name = "unit", Parent = c, LocalStatus = SEMObjectStatus.New }).ToList();
            // Each unit is attached to the campaign whose ID matches its ParentID, so each
            // campaign ends up with exactly one child.
            campaigns.ForEach(c => c.Children.AddRange(groups.Where(g => g.ParentID == c.ID).ToArray()));
            account.Children.AddRange(campaigns.ToArray());
            // The whole tree is stored so that the export can find the campaigns and their units
            // in the account database.
            DataServiceFactroy.CreateDataService(account, null).Add.InsertDB(new SEMObjectBase[] { account }.Concat(campaigns).Concat(groups).ToArray());
            var checkedCampaigns = campaigns.Select(c => new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(c, CheckType.Checked)).ToList();
            // The manager is shared by all tests, so the account that was open is saved here and
            // put back in the finally block.
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            // The orders are cleared before the export so that the later Contains check sees only
            // what this export queued. They are cleared again in the finally block.
            DataPerfOrderManager.Manager.Init();
            try
            {
                var day = new DateTime(2026, 11, 7);
                // An account of no user is not confirmed, so the export ends once the download is found needed.
                Assert.False((bool)typeof(DownloadWithExportDialog).Assembly.GetType("GarveRel.Search.AdManagement.Performance.BeidouPerformanceUtils")
                    .GetMethod("EnsurePerformanceExistAndExport").Invoke(null, new object[] { checkedCampaigns, report,
                    day, day, ExportOptions.AccountPerformance, Path.Combine(dir, "export.csv") }));
                // The private "orders" field is read directly. Finding a key for unit 2702, which
                // belongs to the second campaign, shows that the units of both checked campaigns
                // were looked at, not only the first campaign's.
                Assert.Contains(DataPerfOrderKey.CreateKey(2702, SEMObjectPerformanceTypeUtils.GetCorrespondingPerformanceType(report)),
                    FormReading.Field<Dictionary<DataPerfOrderKey, DataPerfOrder>>(DataPerfOrderManager.Manager, "orders").Keys);
            }
            finally
            {
                DataPerfOrderManager.Manager.Init();
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
            }
        }

        // A fully checked campaign with no units has its own report missing but no unit's range to download;
        // the export goes on to the download all the same.
        [Fact]
        public void ExportOfACheckedBeidouCampaignWithoutUnitsGoesOn()
        {
            var account = new GarveRel.Beidou.Entity.BeidouAccount(96) { Name = "account" };
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "BD_96.s3db"));
            var campaign = new GarveRel.Beidou.Entity.BeidouCampaign { ID = 1801, Name = "plan", Parent = account };
            // Only the account and a campaign with no children are stored, so there is no unit
            // range to queue.
            DataServiceFactroy.CreateDataService(account, null).Add.InsertDB(new SEMObjectBase[] { account, campaign });
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            DataPerfOrderManager.Manager.Init();
            try
            {
                var day = new DateTime(2026, 11, 7);
                // As above, the unconfirmed account ends the export once the download is found needed.
                Assert.False((bool)typeof(DownloadWithExportDialog).Assembly.GetType("GarveRel.Search.AdManagement.Performance.BeidouPerformanceUtils")
                    .GetMethod("EnsurePerformanceExistAndExport").Invoke(null, new object[] { new[] { new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(campaign, CheckType.Checked) },
                    SEMObjectDetailType.BeidouAdGroup, day, day, ExportOptions.AccountPerformance, Path.Combine(dir, "export.csv") }));
            }
            finally
            {
                DataPerfOrderManager.Manager.Init();
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
            }
        }

        [Fact]
        public void ThePhoenixViewsPerformanceDownloadsArePhoenixReportWorks()
        {
            var day = new DateTime(2026, 11, 5);
            // The same check is made for both view types, and both must lead to a Phoenix report
            // work.
            foreach (WorkgroupType type in new[] { WorkgroupType.Account, WorkgroupType.Performance })
            {
                var condition = new ReportWorkerCondition(new PhoenixAccount { ID = 93, ParentID = 5, Name = "account" }, type, day, day);
                // The non-public instance method AppendDateRange(DateTime, DateTime) is called on
                // the condition with the same day twice.
                typeof(ReportWorkerCondition).GetMethod("AppendDateRange", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance,
                    null, new[] { typeof(DateTime), typeof(DateTime) }, null).Invoke(condition, new object[] { day, day });
                // Assert.Single requires exactly one work condition. It must not be a
                // BeidouDetailWorkCondition and its WorkgroupType must be PhoenixReport.
                WorkgroupCondition work = Assert.Single(condition.ToWorkgroupConditions());
                Assert.IsNotType<BeidouDetailWorkCondition>(work);
                Assert.Equal(WorkgroupType.PhoenixReport, work.WorkgroupType);
            }
        }

        [Fact]
        public void ObjectsComeInPagesOfTheFilterAndNewNamesTakeTheFirstFreeNumber()
        {
            DataService service = CreateService(93);
            var account = (PhoenixAccount)service.Account;
            // The names are built from the campaign type's display text with 1, 2 and 4 after it,
            // which leaves 3 as the first free number.
            string typeText = SEMObjectUtils.GetObjectTypeText(SEMObjectType.Campaign);
            service.Add.InsertDB(new SEMObjectBase[]
            {
                account,
                new PhoenixCampaign { ID = 11, ParentID = 93, Name = typeText + "1" },
                new PhoenixCampaign { ID = 12, ParentID = 93, Name = typeText + "2" },
                new PhoenixCampaign { ID = 13, ParentID = 93, Name = "spring" },
                new PhoenixCampaign { ID = 14, ParentID = 93, Name = typeText + "4" },
            });

            // The filter leaves out campaign 13, so 11, 12 and 14 match and TotalCount is 3.
            var filter = new SEMObjectFilter(null, null, SEMObjectDetailType.PhoenixCampaign, o => o.ID != 13);
            // A start of 1 and a count of 2 skip the first match (11) and return 12 and 14, which
            // shows the start is counted from zero.
            SEMObjectCommandResult<SEMObjectBase> page = service.Query.GetObjects(account, 1, 2, filter);
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(new long[] { 12, 14 }, page.Result.Select(o => o.ID));
            // A count of -1 is all of them, whatever the start (the data analysis asks from 1).
            Assert.Equal(3, service.Query.GetObjects(account, 1, -1, filter).ResultCount);
            // GetUniqueObjectname is not given the filter. The names ending in 1, 2 and 4 are
            // taken, so it returns the one ending in 3.
            Assert.Equal(typeText + "3", service.Query.GetUniqueObjectname(account, SEMObjectDetailType.PhoenixCampaign));
        }

        [Fact]
        public void DuplicateHelperFindsSiblingsOfTheSameNameWhileItLives()
        {
            var campaign = new PhoenixCampaign { ID = 1, Name = "plan" };
            var first = new PhoenixAdGroup { ID = 2, ParentID = 1, Name = "Shoes" };
            var second = new PhoenixAdGroup { ID = 3, ParentID = 1, Name = "shoes" };
            var other = new PhoenixAdGroup { ID = 4, ParentID = 1, Name = "boots" };
            // The Parent links are set after the children are added, so each unit's parent is this
            // campaign.
            campaign.Children.AddRange(new SEMObjectBase[] { first, second, other });
            foreach (SEMObjectBase child in campaign.Children)
            {
                child.Parent = campaign;
            }

            // The helper manager is built for first and other. While it is alive, the campaign's
            // ChildrenDuplicateHelper finds second ("shoes") as a duplicate of "Shoes", so a
            // difference only in letter case still counts as the same name, and "boots" has none.
            using (new SEMObjectDuplicateHelperManager(new SEMObjectBase[] { first, other }))
            {
                Assert.True(campaign.ChildrenDuplicateHelper.HasDuplicate(first));
                Assert.False(campaign.ChildrenDuplicateHelper.HasDuplicate(other));
            }
            // Disposing the manager clears the campaign's helper back to null.
            Assert.Null(campaign.ChildrenDuplicateHelper);
        }
    }
}
