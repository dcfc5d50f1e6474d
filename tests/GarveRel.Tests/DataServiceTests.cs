using System;
using System.IO;
using System.Linq;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    // Tests the account store's data service (part 008), which waits for parts 009 and 005.
    public class DataServiceTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ds-" + Guid.NewGuid().ToString("N"));

        public DataServiceTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AccountTreeSavedThroughTheServiceLoadsBackUnderItsParents()
        {
            var account = new PhoenixAccount { ID = 77, ParentID = 5, Name = "account", Budget = 300 };
            var campaign = new PhoenixCampaign { ID = 1001, ParentID = 77, Name = "plan", ExcludeIp = new[] { "1.1.1.1", "2.2.2.2" }, Pause = true };
            var adGroup = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", MaxPrice = 1.5, Pause = false, TrackingId = 0 };
            var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8, Quality = 3, Pause = false, TrackingId = 0 };
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "FC_77.s3db"));

            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] { account, campaign, adGroup, keyword });
            service.Update.UpdateObjects(campaign, "Name", "plan 2");
            service.Business.Unload(false);

            var loadedAccount = new PhoenixAccount { ID = 77, ParentID = 5 };
            DataService reloaded = DataServiceFactroy.CreateDataService(loadedAccount, null);
            reloaded.Business.Load();

            var loadedCampaign = (PhoenixCampaign)loadedAccount.Children.Single();
            Assert.Equal("plan 2", loadedCampaign.Name);
            Assert.Equal(new[] { "1.1.1.1", "2.2.2.2" }, loadedCampaign.ExcludeIp);
            Assert.True(loadedCampaign.Pause);
            var loadedGroup = (PhoenixAdGroup)loadedCampaign.Children.Single();
            Assert.Equal(1.5, loadedGroup.MaxPrice);
            Assert.Equal("flowers", ((PhoenixOrderItem)loadedGroup.Children.Single()).Keyword);
            reloaded.Business.Unload(false);
        }
    }
}
