/*
 * Round-trips account stores through the data service. Each test points a user's account database
 * at a file in a fresh temp directory and creates a DataService for an account. It writes objects
 * with Add.InsertDB and changes them through Update or the management manager. It then either
 * loads them back into a new account object with Business.Load or reads the store directly with
 * Store.Load. The constructor clears the factory's registered services and Dispose registers the
 * general container again, so these tests see the bare store while later tests get the services
 * back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GarveRel.Beidou.Design;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou.Interest;
using GarveRel.Beidou.Manager;
using GarveRel.DataAccess;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    // Tests the account store's data service.
    // Runs alone: the program's services, which other tests register at any time, change how a
    // store's tree loads.
    [CollectionDefinition("DataServiceAlone", DisableParallelization = true)]
    public class DataServiceAloneCollection
    {
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so every test gets its own temp directory and its
    /// own constructor and Dispose pair.
    /// </summary>
    [Collection("DataServiceAlone")]
    public class DataServiceTests : IDisposable
    {
        /// <summary>
        /// A GUID in "N" form gives each instance a directory name that no other test shares, so
        /// store files never collide.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "ds-" + Guid.NewGuid().ToString("N"));
        // Users of their own: the stores of no user are shared with the tests of other classes.
        private readonly PhoenixUser phoenixUser = new PhoenixUser("ds-tests", "pass");
        /// <summary>
        /// Each Beidou test maps this user's account database to its own file and removes the
        /// mapping when it ends, so the next test starts without it.
        /// </summary>
        private readonly BeidouUser beidouUser = new BeidouUser("ds-tests", "pass");

        /// <summary>
        /// Runs before every test in the class.
        /// </summary>
        public DataServiceTests()
        {
            // The directory must exist before any store file is created in it.
            Directory.CreateDirectory(dir);
            // The program's services (registered once any test reaches them) give the objects
            // loaded a site, which loads their children itself; these tests read the store's tree.
            DataServiceFactroy.Register(null);
        }

        /// <summary>
        /// Runs after every test, including one whose asserts failed.
        /// </summary>
        public void Dispose()
        {
            // The services are registered again before the files are deleted, so tests that run
            // after this collection find them in place.
            DataServiceFactroy.Register(SEMObjectServicesContainer.GeneralServiceContainer);
            // The recursive delete removes every store file; each test unloads its service before
            // this runs.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AccountTreeSavedThroughTheServiceLoadsBackUnderItsParents()
        {
            // The tree is linked only by ids: campaign 1001 has ParentID 177 (the account), group
            // 2001 points at 1001, and keyword 3001 points at 2001.
            var account = new PhoenixAccount(phoenixUser, 177) { Name = "account", Budget = 300 };
            var campaign = new PhoenixCampaign { ID = 1001, ParentID = 177, Name = "plan", ExcludeIp = new[] { "1.1.1.1", "2.2.2.2" }, Pause = true };
            var adGroup = new PhoenixAdGroup { ID = 2001, ParentID = 1001, Name = "unit", MaxPrice = 1.5, Pause = false, TrackingId = 0 };
            var keyword = new PhoenixOrderItem { ID = 3001, ParentID = 2001, Keyword = "flowers", Price = 0.8, Quality = 3, Pause = false, TrackingId = 0 };
            // The store file is mapped before the service is created over it.
            ConnectionManager.AddDBFullName(phoenixUser, DatabaseType.Account, Path.Combine(dir, "FC_177.s3db"));

            // No service container is passed, which matches the null registration made in the
            // constructor.
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            // Parents are listed before their children.
            service.Add.InsertDB(new SEMObjectBase[] { account, campaign, adGroup, keyword });
            // Renames the campaign after it is stored; the assert below expects "plan 2" back, not
            // the inserted "plan".
            service.Update.UpdateObjects(campaign, "Name", "plan 2");
            // The first service is unloaded before a second one is created over the same file.
            service.Business.Unload(false);

            // A fresh account with no children; only the user and id 177 tie it to the stored
            // rows.
            var loadedAccount = new PhoenixAccount(phoenixUser, 177);
            DataService reloaded = DataServiceFactroy.CreateDataService(loadedAccount, null);
            // Load fills Children; each Single() below also asserts that exactly one object came
            // back at that level.
            reloaded.Business.Load();

            var loadedCampaign = (PhoenixCampaign)loadedAccount.Children.Single();
            Assert.Equal("plan 2", loadedCampaign.Name);
            // The excluded addresses come back as the same array, in the same order.
            Assert.Equal(new[] { "1.1.1.1", "2.2.2.2" }, loadedCampaign.ExcludeIp);
            Assert.True(loadedCampaign.Pause);
            var loadedGroup = (PhoenixAdGroup)loadedCampaign.Children.Single();
            Assert.Equal(1.5, loadedGroup.MaxPrice);
            Assert.Equal("flowers", ((PhoenixOrderItem)loadedGroup.Children.Single()).Keyword);
            reloaded.Business.Unload(false);
        }

        [Fact]
        public void BeidouAccountTreeLoadsBackWithEachKindOfChildInItsList()
        {
            var account = new BeidouAccount(beidouUser, 178) { Name = "account" };
            var campaign = new BeidouCampaign { ID = 1101, ParentID = 178, Name = "plan", Budget = 100, Pause = false };
            var adGroup = new BeidouAdGroup { ID = 2101, ParentID = 1101, Name = "unit", Price = 0.8, Pause = false, ExcludeIp = new[] { "1.1.1.1" } };
            // The status and VTChanged flag are set before insertion, so the asserts after the
            // reload show that they were persisted.
            adGroup.LocalStatus = SEMObjectStatus.Changed;
            adGroup.VTChanged = true;
            // Eight children of different kinds, all with ParentID 2101; after loading, only the
            // word creative is in Children and each other kind is in its own typed list.
            SEMObjectBase[] children =
            {
                new BeidouWordCreative { ID = 3101, ParentID = 2101, Title = "Light shoes", Description1 = "Free delivery", Pause = false },
                new BeidouImageCreative { ID = 3102, ParentID = 2101, Width = 300, Height = 250, ImageURI = "banner.png", Pause = false },
                new BeidouQTWord { ID = 3103, ParentID = 2101, Name = "marathon" },
                new BeidouInterest { ID = 3104, ParentID = 2101, InterestID = 12, Price = 0.5 },
                new BeidouTrade { ID = 3105, ParentID = 2101, Trade = BeidouTradeEngine.Instance.StaticTradeList.First() },
                new BeidouSite { ID = 3106, ParentID = 2101, URL = "sport.example" },
                new BeidouExcludeIp { ID = 3107, ParentID = 2101, Name = "2.2.2.2" },
                new BeidouPeople { ID = 3108, ParentID = 2101, PeopleID = 9, Name = "runners" }
            };
            // Index 4 is the BeidouTrade, which is also placed in the group's trade list before
            // saving.
            adGroup.AdgroupTrade.Add((BeidouTrade)children[4]);
            ConnectionManager.AddDBFullName(beidouUser, DatabaseType.Account, Path.Combine(dir, "BD_178.s3db"));

            DataService service = DataServiceFactroy.CreateDataService(account, null);
            // The children are appended after the account, campaign and group, so parents again
            // come first.
            service.Add.InsertDB(new SEMObjectBase[] { account, campaign, adGroup }.Concat(children));
            service.Business.Unload(false);

            var loadedAccount = new BeidouAccount(beidouUser, 178);
            DataService reloaded = DataServiceFactroy.CreateDataService(loadedAccount, null);
            reloaded.Business.Load();

            // Walks down from the account to its single campaign and then to that campaign's
            // single ad group.
            var loadedGroup = (BeidouAdGroup)((BeidouCampaign)loadedAccount.Children.Single()).Children.Single();
            Assert.Equal(0.8, loadedGroup.Price);
            Assert.Equal(new[] { "1.1.1.1" }, loadedGroup.ExcludeIp);
            Assert.True(loadedGroup.VTChanged);
            Assert.Equal("Light shoes", ((BeidouWordCreative)loadedGroup.Children.Single()).Title);
            // Width and height are compared as one pair: 300 by 250.
            Assert.Equal(new[] { 300, 250 }, new[] { loadedGroup.ImageCreatives.Single().Width, loadedGroup.ImageCreatives.Single().Height });
            Assert.Equal("marathon", loadedGroup.AdGroupQTTarget.Single().Name);
            Assert.Equal(12, loadedGroup.AdgroupInterest.Single().InterestID);
            // The trade is matched by Name against the same static list entry that was used to
            // create it.
            Assert.Equal(BeidouTradeEngine.Instance.StaticTradeList.First().Name, loadedGroup.AdgroupTrade.Single().Name);
            Assert.Equal("sport.example", loadedGroup.AdgroupSite.Single().URL);
            Assert.Equal("2.2.2.2", loadedGroup.AdGroupExcludeIp.Single().Name);
            Assert.Equal(9, ((BeidouPeople)loadedGroup.AdGroupPeople.Single()).PeopleID);
            Assert.Equal(SEMObjectStatus.Changed, loadedGroup.LocalStatus);
            reloaded.Business.Unload(false);
            ConnectionManager.RemoveDBFullName(beidouUser, DatabaseType.Account);
        }

        // A download stores what the server holds; an upload sends a change against that backup copy.
        [Fact]
        public void DownloadedObjectsKeepTheServersCopyForTheUpload()
        {
            // Only the account is inserted; the group's ParentID 1101 points at a campaign that is
            // not in this store.
            var account = new BeidouAccount(beidouUser, 181);
            var adGroup = new BeidouAdGroup { ID = 2301, ParentID = 1101, Name = "unit", Price = 0.5 };
            ConnectionManager.AddDBFullName(beidouUser, DatabaseType.Account, Path.Combine(dir, "BD_181.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] { account });

            // The group goes through the manager as an object created for the account, which
            // writes both the object and the backup copy that GetObjectsBak reads.
            GarveRel.SEMObjectManagement.SEMObjectManagementManager.Manager.AllAccountCreateObjects(account, new SEMObjectBase[] { adGroup });

            // Result blocks until the query task finishes.
            var bak = service.Query.GetObjectsBak(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, -1, -1).Result;
            Assert.Equal(0.5, ((BeidouAdGroup)bak.Single()).Price);

            // A change keeps the server's copy until the upload has sent it and set the object unchanged.
            service.Update.UpdateObjects(new SEMObjectBase[] { adGroup }, "Price", 0.8);
            // After the price changes to 0.8, the backup still holds 0.5.
            Assert.Equal(0.5, ((BeidouAdGroup)service.Query.GetObjectsBak(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, -1, -1).Result.Single()).Price);
            // Marks the object unchanged through the same update path.
            service.Update.UpdateObjects(new SEMObjectBase[] { adGroup }, "LocalStatus", SEMObjectStatus.UnChanged);
            // Worked: the backup holds 0.5, the change to 0.8 leaves it at 0.5, and marking the
            // object unchanged brings it to 0.8.
            Assert.Equal(0.8, ((BeidouAdGroup)service.Query.GetObjectsBak(new SEMObjectBase[] { adGroup }, SEMObjectDetailType.BeidouAdGroup, -1, -1).Result.Single()).Price);
            service.Business.Unload(false);
            ConnectionManager.RemoveDBFullName(beidouUser, DatabaseType.Account);
        }

        // Two of a kind ticked or added under an ad group (industries in the trade window, sites, excluded sites,
        // interests, excluded interests, excluded audiences) are two new objects: each is stored under an id of its own.
        [Theory]
        [InlineData(SEMObjectDetailType.BeidouTrade)]
        [InlineData(SEMObjectDetailType.BeidouSiteAdd)]
        [InlineData(SEMObjectDetailType.BeidouExcludeSite)]
        [InlineData(SEMObjectDetailType.BeidouInterest)]
        [InlineData(SEMObjectDetailType.BeidouExcludeInterest)]
        [InlineData(SEMObjectDetailType.BeidouExcludePeople)]
        public void TwoNewObjectsOfAKindUnderAnAdGroupAreStoredAsTwo(SEMObjectDetailType type)
        {
            // Parents are linked through Parent here rather than ParentID.
            var account = new BeidouAccount(beidouUser, 182);
            var campaign = new BeidouCampaign { ID = 1401, Name = "plan", Parent = account };
            var adGroup = new BeidouAdGroup { ID = 2401, Name = "unit", Parent = campaign };
            ConnectionManager.AddDBFullName(beidouUser, DatabaseType.Account, Path.Combine(dir, "BD_182.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] { account, campaign, adGroup });
            // create(i) builds the i-th object of the chosen kind. Trades come from the root
            // static trades (those with no ParentID) and interests from RootStaticInterests, so
            // create(0) and create(1) differ, and those lists need at least two entries; excluded
            // audiences get pid 90201 and 90202.
            Func<int, SEMObjectBase> create = i =>
                type == SEMObjectDetailType.BeidouTrade ? BeidouObjectUtils.CreateTrade(BeidouTradeEngine.Instance.StaticTradeList.Where(t => !t.ParentID.HasValue).ElementAt(i))
                : type == SEMObjectDetailType.BeidouSiteAdd ? BeidouObjectUtils.CreateSiteAdd()
                : type == SEMObjectDetailType.BeidouExcludeSite ? BeidouObjectUtils.CreateSiteDel()
                : type == SEMObjectDetailType.BeidouInterest ? BeidouObjectUtils.CreateInterest(BeidouInterestEngine.Instance.RootStaticInterests[i])
                : type == SEMObjectDetailType.BeidouExcludeInterest ? BeidouObjectUtils.CreateInterestDel(BeidouInterestEngine.Instance.RootStaticInterests[i])
                : (SEMObjectBase)BeidouObjectUtils.CreateExcludePeople(new GarveRel.Beidou.OnlineService.Proxy.PeopleType { pid = 90201 + i });

            try
            {
                // Both objects are created under the group in a single call.
                SEMObjectManagementManager.Manager.CreateObjects(adGroup, new List<SEMObjectBase> { create(0), create(1) });

                // Reads the store directly, not the objects in memory; a count of 2 means neither
                // object replaced the other.
                Assert.Equal(2, service.Store.Load(type, null, null).Count);
            }
            finally
            {
                // Runs in finally so that a failed assert still releases the store and its mapping
                // before Dispose deletes the directory.
                service.Business.Unload(false);
                ConnectionManager.RemoveDBFullName(beidouUser, DatabaseType.Account);
            }
        }

        // Append text with "copy" ticked (the Beidou dialog's copy) adds a copy of the creative that carries the new title.
        [Fact]
        public void TheAppendToolsCopyOfABeidouCreativeCarriesTheNewTitle()
        {
            var account = new BeidouAccount(beidouUser, 183);
            var campaign = new BeidouCampaign { ID = 1501, Name = "plan", Parent = account };
            var adGroup = new BeidouAdGroup { ID = 2501, Name = "unit", Parent = campaign };
            var creative = new BeidouWordCreative { ID = 3501, Title = "Light running shoes", Description1 = "Free delivery", Description2 = "Order today",
                LinkUrl = "http://alice-shop.example/run", ShowUrl = "alice-shop.example", Parent = adGroup };
            ConnectionManager.AddDBFullName(beidouUser, DatabaseType.Account, Path.Combine(dir, "BD_183.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] { account, campaign, adGroup, creative });
            // The account that was current before is kept so it can be restored in finally.
            SEMAccountBase opened = SEMObjectManagementManager.Manager.CurrentAccount;
            // The test account is made current without firing events.
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            // The editor flag is saved so SwitchServices can put it back afterwards.
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            // The Beidou editor's services, as the platform switch sets them (the copy is made by the Beidou conversion).
            SwitchServices(false);
            try
            {
                // The dialog is built over a selection that holds only the creative.
                using (var dialog = new GarveRel.Beidou.Design.EditTool.BeidouAdvancedAppendTextDialog(new GarveRel.SEMObjects.Design.SelectedObject(null, new List<SEMObjectBase> { creative })))
                {
                    // The dialog's OK with "copy" ticked: the new titles as its append tool gives them, then its copy.
                    List<SEMObjectBase> objects;
                    List<string> values;
                    string property;
                    // Runs the dialog's append tool, read from its appendTextObject field, on the
                    // Title with "New " as the text; per the assert below, "Light running shoes"
                    // becomes "New Light running shoes".
                    FormReading.Field<GarveRel.SEMObjects.Design.IAdvancedAppendText>(dialog, "appendTextObject").RunAppendText(new[] { creative }, "Title", "New ", true, out objects, out property, out values);
                    // Builds the change in the shape CopyAndAppend takes: the property name,
                    // mapped to the objects and their new values.
                    var change = new KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>(property, new KeyValuePair<List<SEMObjectBase>, List<string>>(objects, values));
                    // The private method is found by name through reflection; if it is renamed,
                    // GetMethod returns null and the Invoke call throws.
                    dialog.GetType().GetMethod("CopyAndAppend", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(dialog, new object[] { new List<KeyValuePair<string, KeyValuePair<List<SEMObjectBase>, List<string>>>> { change } });
                }
                // The titles are sorted so load order does not matter; the original creative keeps
                // its title and the copy carries the new one.
                Assert.Equal(new[] { "Light running shoes", "New Light running shoes" },
                    service.Store.Load(SEMObjectDetailType.BeidouWordAd, null, null).Select(c => ((BeidouWordCreative)c).Title).OrderBy(t => t));
            }
            finally
            {
                // Restores the setup in reverse order: services first, then the current account,
                // then the store.
                SwitchServices(wasPhoenix);
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(opened);
                service.Business.Unload(false);
                ConnectionManager.RemoveDBFullName(beidouUser, DatabaseType.Account);
            }
        }

        /// <summary>
        /// Clears the general container and sets the editor flag before reading
        /// GeneralServiceContainer, so the manager receives the container fetched after the flag
        /// changes.
        /// </summary>
        private static void SwitchServices(bool phoenix)
        {
            SEMObjectServicesContainer.ClearGeneralServiceContainer();
            SEMObjectServicesContainer.IsPhoenixEditor = phoenix;
            SEMObjectManagementManager.Manager.SetManagerProvider(SEMObjectServicesContainer.GeneralServiceContainer);
        }

        // A number of another type (a long) set to a double? price is stored as the price's type.
        [Fact]
        public void ANumberOfAnotherTypeIsStoredInAPriceProperty()
        {
            var account = new BeidouAccount(beidouUser, 180);
            // The site's ParentID 2101 points at a group that is not in this store.
            var site = new BeidouSite { ID = 3201, ParentID = 2101, URL = "sport.example", Price = 0.5 };
            ConnectionManager.AddDBFullName(beidouUser, DatabaseType.Account, Path.Combine(dir, "BD_180.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] { account, site });

            // Passes -1 as a boxed long to a property of type double?.
            service.Update.UpdateObjects(new SEMObjectBase[] { site }, "Price", -1L);

            // The value is checked on the object in memory: -1L is stored as -1.0.
            Assert.Equal(-1.0, site.Price);
            service.Business.Unload(false);
            ConnectionManager.RemoveDBFullName(beidouUser, DatabaseType.Account);
        }
    }
}
