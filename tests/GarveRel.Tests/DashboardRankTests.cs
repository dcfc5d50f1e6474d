/*
 * Builds a one-account store in a temporary directory and writes a campaign, an ad group and a
 * keyword, with one day of performance. It then makes that account the manager's current one and
 * reads the rank grid at the account and keyword levels. The test changes process-wide state: the
 * database path registered for the user, the manager's current account and IsNowLoading, and
 * RankManagement's IsNeedGetPerf. The path, the account and the loading flag are put back in
 * finally, where the store is also unloaded before its directory is removed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class DashboardRankTests
    {
        // The dashboard's rank part over the open account's store, as its level menu loads it: the account
        // level lists the account itself with its figures, the keyword level names each keyword's
        // campaign and ad group.
        [Fact]
        public void TheRankListsTheAccountWithItsFiguresAndTheKeywordsWithTheirCampaignAndAdGroup()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rank-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            PhoenixUser user = new PhoenixUser("rank-tests", "pass");
            var account = new PhoenixAccount(user, 7501);
            var day = new DateTime(2026, 10, 7);
            // CreateDataService finds the account's database through this registration for the
            // user and DatabaseType.Account.
            ConnectionManager.AddDBFullName(user, DatabaseType.Account, Path.Combine(dir, "FC_7501.s3db"));
            DataService store = DataServiceFactroy.CreateDataService(account, null);
            // The ids chain the tree: campaign 7511 under account 7501, ad group 7521 under 7511,
            // keyword 7531 under 7521. The keyword's performance row repeats the same ids.
            store.Add.InsertDB(new SEMObjectBase[]
            {
                account, new PhoenixCampaign { ID = 7511, ParentID = 7501, Name = "Bags" }, new PhoenixAdGroup { ID = 7521, ParentID = 7511, Name = "Leather bags" },
                new PhoenixOrderItem { ID = 7531, ParentID = 7521, Keyword = "leather bag" }
            });
            store.Add.CreatePerf(new List<PerfPhoenixBase>
            {
                new PerfPhoenixAccount { Date = day, AccountID = 7501, Clicks = 84, Cost = 89.4 },
                new PerfPhoenixKeyword { Date = day, AccountID = 7501, CampaignID = 7511, AdGroupID = 7521, KeywordID = 7531, Keyword = "leather bag", Clicks = 12, Cost = 19.2 },
            }, new Dictionary<DateTime, DateTime> { { day, day } });
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            // The report is read without its progress dialog, as while an account loads (the dialog's
            // owner is the main window, which the window test makes and closes).
            bool loading = SEMObjectManagementManager.Manager.IsNowLoading;
            SEMObjectManagementManager.Manager.IsNowLoading = true;
            try
            {
                using (var rank = new DashBoardRank(new RankGridView()))
                {
                    // The range and the perf flag are set first, because assigning SemObjectType
                    // is what loads the grid, as the assertions straight after it show.
                    rank.DateRange = new[] { day, day };
                    RankManagement.Instance.IsNeedGetPerf = true;
                    rank.SemObjectType = SEMObjectDetailType.PhoenixAccount;
                    RankResult row = Assert.Single(rank.dashGridView.TotalDataCollection);
                    // Boxed values compare by type too, so Id and Clicks must come back as long
                    // and Consume as double; an int 84 would not equal 84L.
                    Assert.Equal(new object[] { 7501L, 84L, 89.4 }, new object[] { row.Id, row.Clicks, row.Consume });

                    RankManagement.Instance.IsNeedGetPerf = true;
                    rank.SemObjectType = SEMObjectDetailType.PhoenixKeyword;
                    row = Assert.Single(rank.dashGridView.TotalDataCollection);
                    // The campaign and ad group names come from the stored tree, since the
                    // performance row carries only their ids.
                    Assert.Equal(new object[] { "leather bag", "Bags", "Leather bags", 12L }, new object[] { row.ObjectName, row.CampaignName, row.GroupName, row.Clicks });
                }
            }
            finally
            {
                SEMObjectManagementManager.Manager.IsNowLoading = loading;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
                store.Business.Unload(false);
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
                Directory.Delete(dir, true);
            }
        }
    }
}
