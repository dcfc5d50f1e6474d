/*
 * Works on the SQLite stores that keep users and their accounts: creating, finding and deleting
 * users, picking an id's Phoenix or Beidou account by editor mode, loading a restored store file
 * and deleting monitors. Each test gets a new instance, and with it a new random account id and a
 * new temp folder. Dispose closes the pooled connections of that id's two store files before
 * deleting them and the folder.
 */
using System;
using System.IO;
using System.Linq;
using GarveRel.Beidou.Entity;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    // Tests the users kept in the account stores (DataAccess Common and Delete).
    public class UserStoreTests : IDisposable
    {
        /// <summary>
        /// A random id in the range 900000000000 to 900000999999, drawn anew for each test
        /// instance, keeps the store files of separate tests apart.
        /// </summary>
        private readonly long accountId = 900000000000L + new Random().Next(1000000);
        private readonly string dir = Path.Combine(Path.GetTempPath(), "us-" + Guid.NewGuid().ToString("N"));

        public UserStoreTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            string file = Path.Combine(LocationInstance.PathUsedDB, LocationUtils.GetDBFileName(accountId.ToString()));
            // The pooled connection is closed first, because a connection left open keeps the file
            // in use and File.Delete can fail on it.
            SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
            File.Delete(file);
            file = Path.Combine(LocationInstance.PathBeidouDB, LocationUtils.GetBeidouDBFileName(accountId.ToString()));
            SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
            File.Delete(file);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CreatedUserIsFoundByItsAccountAndDeletedWithItsStore()
        {
            Common common = DataServiceFactroy.CreateDataService().Common;
            var user = new PhoenixUser("user-" + accountId, "secret", new[] { 1, 7 }, false);
            common.CreateUser(user, new PhoenixAccount(accountId) { Name = "account" });

            // The signed-in user holds its stored account, as the tree and the account dialog read it.
            Assert.Equal(accountId, common.GetAllUsers(SearchEngineType.Phoenix).Single(u => u.ID == user.ID).Children.Single().ID);
            SEMObjectBase found = common.GetUserByAccountId(accountId);
            // The lookup returns the very object that was created, not a copy loaded from the
            // store.
            Assert.Same(user, found);
            Assert.Equal("user-" + accountId, ((PhoenixUser)found).UserName);
            Assert.Equal(new[] { 1, 7 }, ((PhoenixUser)found).UserRoles);
            Assert.Equal(accountId, found.Children.Single().ID);
            // GetLastUser returns the user only when both the account id and the user id match.
            Assert.Equal(found.ID, common.GetLastUser(accountId, found.ID).Single().ID);
            Assert.Empty(common.GetLastUser(accountId, found.ID + 1));

            common.DeleteUser(found);
            // After DeleteUser, the account id no longer leads to any user.
            Assert.Null(common.GetUserByAccountId(accountId));
        }

        [Fact]
        public void TheAccountOfOneIdIsFoundOnTheEditorsPlatform()
        {
            // The switch opens the other platform's account of the same id (its user has the same id too).
            Common common = DataServiceFactroy.CreateDataService().Common;
            var phoenixUser = new PhoenixUser("both-" + accountId, "secret");
            var beidouUser = new BeidouUser("both-" + accountId, "secret");
            common.CreateUser(phoenixUser, new PhoenixAccount(accountId) { Name = "account" });
            common.CreateUser(beidouUser, new BeidouAccount(accountId) { Name = "account" });
            // The mode is a static flag that other tests rely on, so it is saved here and put back
            // in finally.
            bool wasPhoenix = SEMObjectServicesContainer.IsPhoenixEditor;
            try
            {
                // With the mode off, the same id yields the Beidou user together with its Beidou
                // account.
                SEMObjectServicesContainer.IsPhoenixEditor = false;
                SEMObjectBase found = common.GetUserByAccountId(accountId);
                Assert.Same(beidouUser, found);
                Assert.IsType<BeidouAccount>(found.Children.Single());
                SEMObjectServicesContainer.IsPhoenixEditor = true;
                Assert.Same(phoenixUser, common.GetUserByAccountId(accountId));
                // Each account keeps its own data service and store.
                Assert.EndsWith(LocationUtils.GetBeidouDBFileName(accountId.ToString()),
                    DataServiceFactroy.CreateDataService((SEMAccountBase)found.Children.Single(), null).Store.DBFullName);
                Assert.Equal(Path.Combine(LocationInstance.PathUsedDB, LocationUtils.GetDBFileName(accountId.ToString())),
                    DataServiceFactroy.CreateDataService((SEMAccountBase)phoenixUser.Children.Single(), null).Store.DBFullName);
            }
            finally
            {
                SEMObjectServicesContainer.IsPhoenixEditor = wasPhoenix;
            }
        }

        [Fact]
        public void RefreshUserTakesARestoredStoreAndRefusesAFileThatIsNoStore()
        {
            Common common = DataServiceFactroy.CreateDataService().Common;
            string restored = Path.Combine(dir, "restored.s3db");
            var user = new PhoenixUser("restored-" + accountId, "secret");
            var account = new PhoenixAccount(accountId + 1) { Name = "account", ParentID = user.ID };
            // Writes a store holding a user and an account that is linked to that user through
            // ParentID.
            new SEMObjectStore(restored).Save(new SEMObjectBase[] { user, account });
            // The pool's connection from the save is closed before RefreshUser opens the file.
            SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(restored));
            string broken = Path.Combine(dir, "broken.s3db");
            File.WriteAllText(broken, "not a database");

            Assert.True(common.RefreshUser(restored));
            // After a successful refresh, the user's account database is mapped to the restored
            // file.
            Assert.Equal(restored, ConnectionManager.GetDBFullName(user, DatabaseType.Account));
            // A text file is not a store, so the refresh returns false instead of throwing.
            Assert.False(common.RefreshUser(broken));
            // Closed so that Dispose can delete the temp folder holding the file.
            SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(restored));
        }

        [Fact]
        public void DeleteMonitorsRemovesOnlyTheMonitorsOfTheObjects()
        {
            var account = new PhoenixAccount(accountId + 2) { ParentID = 5 };
            // Registers the temp file under a null object for the Account database type;
            // RemoveDBFullName at the end undoes the registration.
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "monitors.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Store.Save(new SEMObjectBase[]
            {
                new PhoenixMonitor { ID = 1, ParentID = 50, MaterialId = 10 },
                new PhoenixMonitor { ID = 2, ParentID = 50, MaterialId = 11 }
            });

            // Monitors are matched to the given objects by MaterialId: order item 10 removes
            // monitor 1 (MaterialId 10) and leaves monitor 2 (MaterialId 11).
            service.Delete.DeleteMonitors(new SEMObjectBase[] { new PhoenixOrderItem { ID = 10 } });

            Assert.Equal(new long[] { 2 }, service.Store.Load(SEMObjectDetailType.PhoenixMonitor, null, null).Select(m => m.ID).ToArray());
            SQLiteConnectionPoolManager.CloseConnection(service.Store.ConnectionString);
            ConnectionManager.RemoveDBFullName(null, DatabaseType.Account);
        }
    }
}
