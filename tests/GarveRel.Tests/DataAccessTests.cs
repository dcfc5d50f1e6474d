/*
 * Exercises the SQLite account store from the bottom up: raw SQL through SQLiteHelper and the
 * connection pool, then the reflection property cache. Next come DataService adding, updating,
 * merging, deleting and querying small account trees whose tables are registered under Beidou
 * detail types. Last come Phoenix accounts written and reopened through StoreAndOpen, used for
 * pages, export, edits, ideas and monitor folders. Registered database paths, tables, ChangedMap
 * and the manager's current account are process-wide, so tests re-register or clear them when done
 * and unload each store they open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GarveRel.DataAccess;
using GarveRel.DataAccess.Core;
using GarveRel.DataAccess.FastReflection;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design;
using GarveRel.PhoenixManagementObjects.Design.AO;
using GarveRel.PhoenixManagementObjects.MaterialStatus;
using GarveRel.Search.AdManagement.Export;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.AO;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    public class DataAccessTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own directory from
        /// this field.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "da-" + Guid.NewGuid().ToString("N"));
        // The program's Beidou tables, which the store tests' own tables stand in for while they run.
        private readonly SEMObjectTable[] programTables = new[] { SEMObjectDetailType.BeidouAccount, SEMObjectDetailType.BeidouCampaign, SEMObjectDetailType.BeidouAdGroup }.Select(SEMObjectTable.Get).ToArray();

        /// <summary>
        /// The directory exists before any database path is registered under it; Dispose removes it
        /// together with every database the test left.
        /// </summary>
        public DataAccessTests()
        {
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Re-registering the saved tables undoes the Register calls in CreateStoreService, which
        /// replace the shared entries for the Beidou detail types. The field was filled when the
        /// instance was built, before any of those calls.
        /// </summary>
        public void Dispose()
        {
            Directory.Delete(dir, true);
            foreach (SEMObjectTable table in programTables)
            {
                SEMObjectTable.Register(table);
            }
        }

        // Like SEMObjectStatus and SEMObjectStates, which the mappings unbox from the reader.
        private enum ByteStatus : byte { Original, New, Changed }
        /// <summary>
        /// DirtyWhenUpload is 0x100000000 (2^32), just past the 32-bit range, so Error |
        /// DirtyWhenUpload is 4294967360 and survives only if the LocalState column keeps all 64
        /// bits.
        /// </summary>
        private enum LongState : long { None, Error = 64, DirtyWhenUpload = 0x100000000L }

        [Fact]
        public void StoreWritesAndReadsBackRowsWithTheTypesTheMappingsCast()
        {
            // The database file doesn't exist yet, and the INSERT below creates no table, so
            // Campaign must come from the Account schema registered for this connection string.
            string connectionString = "Data Source=" + Path.Combine(dir, "1.s3db");
            SQLiteConnectionPoolManager.RegisterSchema(connectionString, SQLiteSchema.Account);
            var updated = new DateTime(2026, 12, 1, 8, 30, 15);
            // Parameter names are given without the @ the SQL uses; ShowProb gets a null value,
            // and the enums are passed boxed as their enum types.
            SQLiteHelper.ExecuteNonQuery(connectionString,
                "INSERT INTO Campaign (Id, ParentId, Name, Budget, Pause, ShowProb, LocalStatus, LocalState, LastUpdateTime) " +
                "VALUES (@Id, @ParentId, @Name, @Budget, @Pause, @ShowProb, @LocalStatus, @LocalState, @LastUpdateTime)",
                new Dictionary<string, object>
                {
                    { "Id", 9000000001L }, { "ParentId", 7L }, { "Name", "it's a plan" }, { "Budget", 12.5 },
                    { "Pause", true }, { "ShowProb", null }, { "LocalStatus", ByteStatus.Changed }, { "LocalState", LongState.Error | LongState.DirtyWhenUpload },
                    { "LastUpdateTime", updated },
                });

            using (IDataReader reader = SQLiteHelper.ExecuteReader(connectionString,
                "SELECT * FROM Campaign WHERE ParentId = @ParentId", new Dictionary<string, object> { { "ParentId", 7L } }))
            {
                Assert.True(reader.Read());
                // 9000000001 is above int.MaxValue (2147483647), so this cast passes only if the
                // id is read back as a 64-bit long.
                Assert.Equal(9000000001L, (long)reader["Id"]);
                // The apostrophe would break a value spliced into the SQL text, so the value has
                // to go through the parameter.
                Assert.Equal("it's a plan", reader["Name"] as string);
                Assert.Equal(12.5, (double)reader["Budget"]);
                Assert.True((bool)reader["Pause"]);
                // The null parameter comes back as DBNull.Value, not null.
                Assert.Equal(DBNull.Value, reader["ShowProb"]);
                // A boxed value unboxes to an enum only if it holds that enum or its underlying
                // type, so these casts pass only when the reader returns a byte for LocalStatus
                // and a long for LocalState.
                Assert.Equal(ByteStatus.Changed, (ByteStatus)reader["LocalStatus"]);
                Assert.Equal(LongState.Error | LongState.DirtyWhenUpload, (LongState)reader["LocalState"]);
                Assert.Equal(updated, (DateTime)reader["LastUpdateTime"]);
                // Exactly one row has ParentId 7.
                Assert.False(reader.Read());
            }
        }

        [Fact]
        public void DecrptDBAcceptsAPlainStoreAndRefusesAnythingElse()
        {
            string plain = Path.Combine(dir, "plain.s3db");
            SQLiteSchema.EnsureDatabase(plain, SQLiteSchema.Account);
            // Returning without an exception is the whole check for the plain store.
            SQLiteConnectionPoolManager.DecrptDB("Data Source=" + plain, "key", "machine");

            string other = Path.Combine(dir, "other.s3db");
            // A 64-byte file that holds no database must be refused with InvalidDataException
            // rather than opened.
            File.WriteAllBytes(other, new byte[64]);
            Assert.Throws<InvalidDataException>(() => SQLiteConnectionPoolManager.DecrptDB("Data Source=" + other, "key", "machine"));
        }

        /// <summary>
        /// Three property kinds for the cache test: a string, a nullable double and an int.
        /// </summary>
        private class Row
        {
            public string Name { get; set; }
            public double? Price { get; set; }
            public int Quality { get; set; }
        }

        /// <summary>
        /// Name holds a string, so it is not read as a number. Price (1.5) and Quality (3) are
        /// read, the int widened to double. A property that doesn't exist gives false, and on false
        /// the out value is 0.
        /// </summary>
        [Theory]
        [InlineData("Name", false, 0)]
        [InlineData("Price", true, 1.5)]
        [InlineData("Quality", true, 3)]
        [InlineData("Missing", false, 0)]
        public void ReflectionCacheReadsOnlyPropertiesThatHoldANumber(string property, bool found, double expected)
        {
            var row = new Row { Name = "x", Price = 1.5, Quality = 3 };
            double value;
            Assert.Equal(found, ReflectionPropertyInfoCache.TryGetDoubleValue(row, property, out value));
            Assert.Equal(expected, value);

            // With Price null, TryGetValue reports false, so a null value counts as not found; the
            // accessor's SetValue still writes a boxed double into the double? property.
            row.Price = null;
            object raw;
            Assert.False(ReflectionPropertyInfoCache.TryGetValue(row, "Price", out raw));
            ReflectionPropertyInfoCache.GetPropertyAccessor(row, "Price").SetValue(row, 2.0);
            Assert.Equal(2.0, row.Price);
        }

        // An account tree of the store's tables, read back by mappings of its own (the tables of
        // the program's objects are in SEMObjectTable.Phoenix.cs and SEMObjectTable.Beidou.cs);
        // registered under Beidou detail types so as not to replace the program's Phoenix tables.
        private class StoreAccount : SEMAccountBase
        {
            public override string Name { get; set; }
            public override SEMObjectType ObjectType { get { return SEMObjectType.Account; } }
            public override SearchEngineType SearchEngineID { get { return SearchEngineType.Phoenix; } }
            public override SEMObjectDetailType ObjectDetailType { get { return SEMObjectDetailType.BeidouAccount; } }
            /// <summary>
            /// The child and parent detail types chain account to campaign to ad group, matching
            /// the parent types given to the tables in CreateStoreService.
            /// </summary>
            public override SEMObjectDetailType ChildObjectDetailType { get { return SEMObjectDetailType.BeidouCampaign; } }
            public override SEMObjectDetailType ParentObjectDetailType { get { return SEMObjectDetailType.BeidouUser; } }
            public override bool IsDuplicateWithObject(SEMObjectBase semObject) { return false; }
        }

        private class StoreCampaign : SEMObjectBase
        {
            public override string Name { get; set; }
            /// <summary>
            /// Kept in one text column and read back through XmlEncodingUtility.GetStringArray in
            /// the campaign mapping.
            /// </summary>
            public string[] ExcludeIp { get; set; }
            public bool? Pause { get; set; }
            public override SEMObjectType ObjectType { get { return SEMObjectType.Campaign; } }
            public override SearchEngineType SearchEngineID { get { return SearchEngineType.Phoenix; } }
            public override SEMObjectDetailType ObjectDetailType { get { return SEMObjectDetailType.BeidouCampaign; } }
            public override SEMObjectDetailType ChildObjectDetailType { get { return SEMObjectDetailType.BeidouAdGroup; } }
            public override SEMObjectDetailType ParentObjectDetailType { get { return SEMObjectDetailType.BeidouAccount; } }
            public override bool IsDuplicateWithObject(SEMObjectBase semObject) { return false; }
        }

        private class StoreAdGroup : SEMObjectBase
        {
            public override string Name { get; set; }
            public override SEMObjectType ObjectType { get { return SEMObjectType.AdGroup; } }
            public override SearchEngineType SearchEngineID { get { return SearchEngineType.Phoenix; } }
            public override SEMObjectDetailType ObjectDetailType { get { return SEMObjectDetailType.BeidouAdGroup; } }
            /// <summary>
            /// Unknown as the child type ends the tree at the ad group.
            /// </summary>
            public override SEMObjectDetailType ChildObjectDetailType { get { return SEMObjectDetailType.Unknown; } }
            public override SEMObjectDetailType ParentObjectDetailType { get { return SEMObjectDetailType.BeidouCampaign; } }
            public override bool IsDuplicateWithObject(SEMObjectBase semObject) { return false; }
        }

        /// <summary>
        /// Shared mapping for the three tables: create builds the type-specific object from the
        /// current row, then the common columns are copied with direct casts. So Id and ParentId
        /// must be stored as long, and the status columns as their enums' underlying types. An
        /// empty result gives an empty list.
        /// </summary>
        private static List<SEMObjectBase> Read(IDataReader reader, Func<IDataReader, SEMObjectBase> create)
        {
            var list = new List<SEMObjectBase>();
            while (reader.Read())
            {
                SEMObjectBase semObject = create(reader);
                semObject.ID = (long)reader["Id"];
                semObject.ParentID = (long)reader["ParentId"];
                semObject.LocalStatus = (SEMObjectStatus)reader["LocalStatus"];
                semObject.LocalState = (SEMObjectStates)reader["LocalState"];
                list.Add(semObject);
            }
            return list;
        }

        /// <summary>
        /// Registers the three tables under the Beidou detail types and points the account database
        /// for a null user at a file named after accountId. It then returns a service for a new
        /// StoreAccount with that id, so a later StoreAccount with the same id reaches the same
        /// file.
        /// </summary>
        private DataService CreateStoreService(long accountId)
        {
            SEMObjectTable.Register(new SEMObjectTable(SEMObjectDetailType.BeidouAccount, "Account", SEMObjectDetailType.BeidouUser,
                r => Read(r, x => new StoreAccount { Name = x["Name"] as string })));
            SEMObjectTable.Register(new SEMObjectTable(SEMObjectDetailType.BeidouCampaign, "Campaign", SEMObjectDetailType.BeidouAccount,
                r => Read(r, x => new StoreCampaign
                {
                    Name = x["Name"] as string,
                    ExcludeIp = XmlEncodingUtility.GetStringArray(x["ExcludeIp"] as string),
                    Pause = x["Pause"] == DBNull.Value ? (bool?)null : (bool)x["Pause"]
                })));
            SEMObjectTable.Register(new SEMObjectTable(SEMObjectDetailType.BeidouAdGroup, "AdGroup", SEMObjectDetailType.BeidouCampaign,
                r => Read(r, x => new StoreAdGroup { Name = x["Name"] as string })));
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, accountId + ".s3db"));
            return DataServiceFactroy.CreateDataService(new StoreAccount { ID = accountId, ParentID = 5 }, null);
        }

        [Fact]
        public void DataServiceSavesAnAccountTreeAndLoadsItBackUnderItsParents()
        {
            DataService service = CreateStoreService(77);
            // Starts as Original, so the edit below can be seen to change its status.
            var campaign = new StoreCampaign { ID = 1001, ParentID = 77, Name = "plan", ExcludeIp = new[] { "1.1.1.1", "2.2.2.2" }, Pause = true, LocalStatus = SEMObjectStatus.Original };
            var adGroup = new StoreAdGroup { ID = 2001, ParentID = 1001, Name = "unit" };
            service.Add.InsertDB(new SEMObjectBase[] { service.Account, campaign, adGroup });
            // Editing through the service marks the Original campaign Changed, as the reload
            // shows.
            service.Update.UpdateObjects(campaign, "Name", "plan 2");
            // The state is set on the ad group but read back on its parent: the campaign comes
            // back as DescendentDownloadError.
            service.Update.SetParentState(new[] { adGroup }, SEMObjectStates.DownloadError);
            service.Business.Unload(false);

            // A fresh account object with the same ID reads the same file, and Load rebuilds the
            // tree under its parents.
            DataService reloaded = DataServiceFactroy.CreateDataService(new StoreAccount { ID = 77, ParentID = 5 }, null);
            reloaded.Business.Load();

            var loadedCampaign = (StoreCampaign)reloaded.Account.Children.Single();
            Assert.Equal("plan 2", loadedCampaign.Name);
            Assert.Equal(SEMObjectStatus.Changed, loadedCampaign.LocalStatus);
            Assert.Equal(new[] { "1.1.1.1", "2.2.2.2" }, loadedCampaign.ExcludeIp);
            Assert.True(loadedCampaign.Pause);
            Assert.Equal(SEMObjectStates.DescendentDownloadError, loadedCampaign.LocalState);
            Assert.Equal("unit", loadedCampaign.Children.Single().Name);
            // GetObject returns the very instance in the loaded tree, not a second copy.
            Assert.Same(loadedCampaign, reloaded.Query.GetObject(1001, SEMObjectDetailType.BeidouCampaign));
            reloaded.Business.Unload(false);
        }

        [Fact]
        public void NewIdsCarryTheChildrenAlongAndDeletingTakesThemAway()
        {
            DataService service = CreateStoreService(78);
            // Negative ids are used for new objects here; the ad group's ParentID -1 points at the
            // campaign.
            var campaign = new StoreCampaign { ID = -1, ParentID = 78, Name = "new plan" };
            var adGroup = new StoreAdGroup { ID = -2, ParentID = -1, Name = "new unit" };
            service.Add.InsertDB(new SEMObjectBase[] { campaign, adGroup });

            // After the campaign takes 3001, its ad group is found under 3001, so the child's
            // ParentID is rewritten in the store as well.
            service.Update.UpdateObjectsIds(new[] { campaign }, new long[] { 3001 });
            Assert.Equal(3001, campaign.ID);
            Assert.Equal("new unit", service.Store.LoadByParent(SEMObjectDetailType.BeidouAdGroup, 3001).Single().Name);

            // Deleting the campaign also removes its ad group. Load with two nulls lists every row
            // of a type, and both lists come back empty.
            service.Delete.DeleteAllData(new[] { campaign }, false);
            Assert.Empty(service.Store.Load(SEMObjectDetailType.BeidouCampaign, null, null));
            Assert.Empty(service.Store.Load(SEMObjectDetailType.BeidouAdGroup, null, null));
            service.Business.Unload(false);
        }

        [Fact]
        public void NewObjectsStoredTogetherKeepARowAndAnIdEach()
        {
            DataService service = CreateStoreService(82);
            service.Add.InsertDB(new SEMObjectBase[] { service.Account, new StoreCampaign { ID = 1301, ParentID = 82, Name = "plan" } });
            service.Add.Insert(new List<SEMObjectBase> { new StoreAdGroup { ID = -1, ParentID = 1301, Name = "earlier" } });
            var first = new StoreAdGroup { ID = -1, ParentID = 1301, Name = "first" };
            var second = new StoreAdGroup { ID = -1, ParentID = 1301, Name = "second" };

            // Both objects come in with -1, the same id the earlier group was given.
            service.Add.Insert(new List<SEMObjectBase> { first, second });

            // Three rows remain, so objects inserted with the same id don't overwrite each other.
            Assert.Equal(new[] { "earlier", "first", "second" }, service.Store.LoadByParent(SEMObjectDetailType.BeidouAdGroup, 1301).Select(g => g.Name).OrderBy(n => n));
            // The -1 in the array is the earlier group's id. The sorted set is -3, -2, -1 only if
            // first and second end with -2 and -3 in some order, different from -1 and from each
            // other.
            Assert.Equal(new[] { -3L, -2L, -1L }, new[] { -1L, first.ID, second.ID }.OrderBy(id => id));
            // A query by the assigned id returns the inserted instance itself.
            Assert.Same(second, service.Query.GetObject(second.ID, SEMObjectDetailType.BeidouAdGroup));
            service.Business.Unload(false);
        }

        [Fact]
        public void DownloadMergeKeepsTheServerCopyThatLocalEditsLeaveAndSyncedValuesChange()
        {
            DataService service = CreateStoreService(79);
            var campaign = new StoreCampaign { ID = 1101, ParentID = 79, Name = "plan", Pause = true };
            service.Add.InsertDB(new SEMObjectBase[] { service.Account });

            // Merge brings the campaign in under the account as a downloaded object, and it then
            // has the backup copy read below.
            service.Business.Merge(service.Account, new SEMObjectBase[] { campaign }, SEMObjectDetailType.BeidouCampaign, true, true);
            // UpdateObjects changes only the working copy, so the backup keeps the name plan.
            service.Update.UpdateObjects(campaign, "Name", "local name");
            // UpdateObjectsAndBaks writes both copies, so the backup and the stored row both show
            // Pause false.
            service.Update.UpdateObjectsAndBaks(new SEMObjectBase[] { campaign }, "Pause", false);

            var bak = (StoreCampaign)service.Query.GetObjectsBak(new SEMObjectBase[] { campaign }, SEMObjectDetailType.BeidouCampaign, -1, -1).Result.Single();
            Assert.Equal("plan", bak.Name);
            Assert.False(bak.Pause);
            Assert.False(((StoreCampaign)service.Store.LoadById(SEMObjectDetailType.BeidouCampaign, 1101)).Pause);
            // Page 1, with a page size of 10, of the account's backups holds exactly the one
            // campaign.
            Assert.Equal(1, service.Query.GetObjectsBakByParent(service.Account, SEMObjectDetailType.BeidouCampaign, 1, 10).TotalCount);
            service.Business.Unload(false);
        }

        [Fact]
        public void ChangesRecordedInTheChangedMapAreWrittenToTheirAccountsStore()
        {
            DataService service = CreateStoreService(80);
            service.Add.InsertDB(new SEMObjectBase[] { service.Account, new StoreCampaign { ID = 1201, ParentID = 80, Name = "plan" },
                new StoreAdGroup { ID = 2201, ParentID = 1201, Name = "unit" } });
            service.Business.Unload(false);
            DataService reloaded = DataServiceFactroy.CreateDataService(new StoreAccount { ID = 80, ParentID = 5 }, null);
            reloaded.Business.Load();
            SEMObjectBase campaign = reloaded.Account.Children.Single();
            // ParentID 81 puts this campaign under another account.
            var other = new StoreCampaign { ID = 1202, ParentID = 81, Name = "other account" };

            campaign.Name = "plan 2";
            // The name edit, the ad group's removal and the other account's campaign all go into
            // the shared ChangedMap before a single UpdateChangedMap call.
            ChangedMap.Instance.Add(campaign);
            ChangedMap.Instance.Add(new SEMObjectCacheChanged(SEMObjectChangedAction.Remove, campaign.Children.Single()));
            ChangedMap.Instance.Add(other);
            // Only entries of this service's account are written; the other account's campaign is
            // left in the map.
            reloaded.Update.UpdateChangedMap();

            Assert.Equal("plan 2", reloaded.Store.LoadById(SEMObjectDetailType.BeidouCampaign, 1201).Name);
            Assert.Empty(reloaded.Store.Load(SEMObjectDetailType.BeidouAdGroup, null, null));
            Assert.Contains(ChangedMap.Instance.Values, c => c.ChangeObject == other);
            // ChangedMap.Instance is shared, so it is cleared before the next test reads it.
            ChangedMap.Instance.Clear();
            reloaded.Business.Unload(false);
        }

        /// <summary>
        /// Stores an account with a campaign, an ad group, two keywords and an ad, and loads it as
        /// the program opens an account (the services container hands the objects their site).
        /// </summary>
        private PhoenixAccount StoreAndOpen(long id)
        {
            return StoreAndOpen(dir, id);
        }

        /// <summary>
        /// Ids derive from id: for 8801 the campaign is 88011, the ad group 88012, the keywords
        /// 88013 and 88014, and the ad 88015. The objects are written and the store unloaded. A new
        /// account object with the same id is then loaded through the general services container,
        /// so the returned tree is what the store gives back.
        /// </summary>
        internal static PhoenixAccount StoreAndOpen(string dir, long id)
        {
            var account = new PhoenixAccount { ID = id, ParentID = 5, Name = "account" };
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "FC_" + id + ".s3db"));
            DataServiceFactroy.CreateDataService(account, null).Add.InsertDB(new SEMObjectBase[] {
                account,
                new PhoenixCampaign { ID = id * 10 + 1, ParentID = id, Name = "plan" },
                new PhoenixAdGroup { ID = id * 10 + 2, ParentID = id * 10 + 1, Name = "unit", TrackingId = 0 },
                new PhoenixOrderItem { ID = id * 10 + 3, ParentID = id * 10 + 2, Keyword = "running shoes", Price = 1.2, TrackingId = 0 },
                new PhoenixOrderItem { ID = id * 10 + 4, ParentID = id * 10 + 2, Keyword = "trail shoes", Price = 0.9, TrackingId = 0 },
                new PhoenixAd { ID = id * 10 + 5, ParentID = id * 10 + 2, Title = "light shoes" } });
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            var opened = new PhoenixAccount { ID = id, ParentID = 5 };
            DataServiceFactroy.CreateDataService(opened, SEMObjectServicesContainer.GeneralServiceContainer).Business.Load();
            return opened;
        }

        private static string[] Page(SEMObjectBase parent, SEMObjectDetailType type)
        {
            // The empty filter text lists every object of the type under parent, and the names are
            // sorted so store order doesn't matter.
            return new SEMObjectVirtualCollection<SEMObjectBase>(parent, new SEMObjectFilter(string.Empty, type)).Select(o => o.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void TheOpenAccountsPagesListTheObjectsUnderTheTreesNodes()
        {
            PhoenixAccount account = StoreAndOpen(8801);
            SEMObjectBase campaign = account.Children.Single();
            SEMObjectBase adGroup = campaign.Children.Single();

            Assert.Equal(new[] { "running shoes", "trail shoes" }, Page(adGroup, SEMObjectDetailType.PhoenixKeyword));
            // The ad was given only a Title, and its page lists that title as the Name.
            Assert.Equal(new[] { "light shoes" }, Page(adGroup, SEMObjectDetailType.LINK));
            Assert.Equal(new[] { "unit" }, Page(campaign, SEMObjectDetailType.PhoenixAdGroupRegion));
            // A campaign's keyword page reaches two levels down, through its ad group.
            Assert.Equal(new[] { "running shoes", "trail shoes" }, Page(campaign, SEMObjectDetailType.PhoenixKeyword));
            Assert.Equal(new[] { "unit" }, Page(account, SEMObjectDetailType.PhoenixAdGroup));
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
        }

        // A grid asks for a row by its index before it reads the page's count.
        [Fact]
        public void APagesRowReadBeforeItsCountIsTheStoredObject()
        {
            PhoenixAccount account = StoreAndOpen(8811);
            var page = new SEMObjectVirtualCollection<SEMObjectBase>(account, new SEMObjectFilter(string.Empty, SEMObjectDetailType.PhoenixCampaign));
            // Indexing comes first, with no Count read yet, and must still give the stored
            // campaign.
            Assert.Equal("plan", page[0].Name);
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
        }

        [Fact]
        public void TheAccountInformationExportListsEachObjectOnce()
        {
            PhoenixAccount account = StoreAndOpen(8802);
            var stream = new MemoryStream();
            // Disposing the writer flushes it into the stream; ToArray still works on the closed
            // MemoryStream.
            using (var writer = new StreamWriter(stream))
            {
                ExportManagement.Instance.Run(writer, new[] { new SEMObjectCheckTypePair<SEMObjectBase, CheckType>(account, CheckType.Checked) }, ExportOptions.AccountInformation);
            }
            string[] lines = System.Text.Encoding.UTF8.GetString(stream.ToArray()).Split('\n');
            // Assert.Single with a predicate fails if the text is on no line or on more than one.
            Assert.Single(lines, l => l.Contains("running shoes"));
            Assert.Single(lines, l => l.Contains("trail shoes"));
            Assert.Single(lines, l => l.Contains("light shoes"));
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
        }

        // An ad's mobile links are stored with it and come back when the ad is loaded.
        [Fact]
        public void AnAdsMobileLinksComeBackFromTheStore()
        {
            var account = new PhoenixAccount { ID = 8809, ParentID = 5, Name = "account" };
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "FC_8809.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            service.Add.InsertDB(new SEMObjectBase[] {
                account,
                new PhoenixCampaign { ID = 88091, ParentID = 8809, Name = "plan" },
                new PhoenixAdGroup { ID = 88092, ParentID = 88091, Name = "unit", TrackingId = 0 },
                new PhoenixAd { ID = 88095, ParentID = 88092, Title = "light shoes", MobileLinkUrl = "http://m.example.com/shoes", MobileShowUrl = "m.example.com" } });

            // Read straight from the store by id, so the links come from the stored row, not from
            // the inserted object.
            var ad = (PhoenixAd)service.Store.LoadById(SEMObjectDetailType.PhoenixAd, 88095);

            Assert.Equal(new[] { "http://m.example.com/shoes", "m.example.com" }, new[] { ad.MobileLinkUrl, ad.MobileShowUrl });
            service.Business.Unload(false);
        }

        // The recent download stores the end time of each campaign it left unchanged, also for a
        // campaign that has none.
        [Fact]
        public void TheRecentDownloadStoresTheCampaignsEndTimesAlsoWhereOneIsNone()
        {
            var account = new PhoenixAccount { ID = 8810, ParentID = 5, Name = "account" };
            ConnectionManager.AddDBFullName(null, DatabaseType.Account, Path.Combine(dir, "FC_8810.s3db"));
            DataService service = DataServiceFactroy.CreateDataService(account, null);
            // This campaign starts with a download date, but its end time below is null.
            var undated = new PhoenixCampaign { ID = 88101, ParentID = 8810, Name = "plan", LastDownloadDate = DateTime.Now };
            var dated = new PhoenixCampaign { ID = 88102, ParentID = 8810, Name = "plan 2" };
            service.Add.InsertDB(new SEMObjectBase[] { account, undated, dated });
            var day = new DateTime(2026, 12, 1);
            var endTimes = new Dictionary<long, DateTime?> { { 88101, null }, { 88102, day } };

            // Both ids are in the list of unchanged campaigns, so each gets the end time endTimes
            // holds for it.
            DownloadRecentUtility.UpdateCampaignLastDownloadDate(account, new SEMObjectBase[] { undated, dated }, new List<long> { 88101, 88102 }, ref endTimes);

            // The null end time overwrites the earlier date instead of being skipped.
            Assert.Null(((PhoenixCampaign)service.Store.LoadById(SEMObjectDetailType.PhoenixCampaign, 88101)).LastDownloadDate);
            Assert.Equal(day, ((PhoenixCampaign)service.Store.LoadById(SEMObjectDetailType.PhoenixCampaign, 88102)).LastDownloadDate);
            service.Business.Unload(false);
        }

        // A keyword edited in the grid or its editor goes through the manager's update; the views
        // (tree, grids, editors) hear each edit once, with the state its validation sets.
        [Fact]
        public void AKeywordEditIsStoredAndHeardOnce()
        {
            PhoenixAccount account = StoreAndOpen(8804);
            var keyword = (PhoenixOrderItem)((PhoenixAdGroup)account.Children.Single().Children.Single()).Keywords.First();
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            var changes = (ISEMObjectChangeService)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectChangeService));
            var heard = new List<string>();
            // The plural handler records the ids and the member, the single handler only the
            // member name.
            ComponentsChangeEventHandler hear = (s, e) => heard.Add(string.Join(",", e.Components.Cast<SEMObjectBase>().Select(o => o.ID)) + "." + e.Member.Name);
            System.ComponentModel.Design.ComponentChangedEventHandler hearOne = (s, e) => heard.Add(e.Member.Name);
            changes.ComponentsChanged += hear;
            changes.ComponentChanged += hearOne;
            try
            {
                SEMObjectManagementManager.Manager.UpdateObjects(new SEMObjectBase[] { keyword }, "Price", 1.5);
                // The second call passes the value in an object array; afterwards the stored price
                // is 1000.0.
                SEMObjectManagementManager.Manager.UpdateObjects(new SEMObjectBase[] { keyword }, "Price", new object[] { 1000.0 });

                // Both entries have the id form, so each edit raised ComponentsChanged once and
                // ComponentChanged never.
                Assert.Equal(new[] { keyword.ID + ".Price", keyword.ID + ".Price" }, heard);
                Assert.Equal(1000.0, ((PhoenixOrderItem)DataServiceFactroy.CreateDataService(account, null).Store.LoadById(SEMObjectDetailType.PhoenixKeyword, keyword.ID)).Price);
                // Validating the new price leaves a state other than Normal on the keyword.
                Assert.NotEqual(SEMObjectStates.Normal, keyword.LocalState);
            }
            finally
            {
                // The change service comes from the shared container, so the handlers are removed
                // and the current account cleared for later tests.
                changes.ComponentsChanged -= hear;
                changes.ComponentChanged -= hearOne;
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        // The summary's apply of the paused-campaigns and paused-ad-groups ideas sets them running.
        [Fact]
        public void ThePausedCampaignsAndAdGroupsIdeasSetThemRunning()
        {
            PhoenixAccount account = StoreAndOpen(8805);
            var campaign = (PhoenixCampaign)account.Children.Single();
            var group = (PhoenixAdGroup)campaign.Children.Single();
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                // Both objects are paused through the manager first, so the ideas have a pause to
                // undo.
                SEMObjectManagementManager.Manager.UpdateObjects(new SEMObjectBase[] { campaign, group }, "Pause", true);
                AOIdeaBase paused = new AOPlanIdea { ID = 106, SuggestType = SuggestType.PlanSuppliment,
                    OptimizeStrategy = AOStrategyFactory.Instance.GetStrategy(SEMObjectDetailType.PhoenixCampaign) };
                paused.DataItems.Add(new AOPlanIdeaItem(campaign.ID) { Target = campaign });
                AOIdeaBase pausedGroups = new AOUnitIdea { ID = 108, SuggestType = SuggestType.PlanSuppliment,
                    OptimizeStrategy = AOStrategyFactory.Instance.GetStrategy(SEMObjectDetailType.PhoenixAdGroup) };
                pausedGroups.DataItems.Add(new AOUnitIdeaItem(group.ID) { Target = group });

                // Each idea carries the strategy for its target's detail type, and applying them
                // sets Pause back to false.
                paused.PerformOptimization();
                pausedGroups.PerformOptimization();

                Assert.False(campaign.Pause);
                Assert.False(group.Pause);
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        // A word of the add-words idea applied from the summary goes into a new campaign and ad
        // group of the names the idea gives; the grids show each one's status (added here).
        [Fact]
        public void AnAppliedWordAndItsNewCampaignAndAdGroupShowTheirStatus()
        {
            PhoenixAccount account = StoreAndOpen(8808);
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                AOIdeaItemBase word = new AOKeywordIdeaItem(0);
                // The entries give the word and the names the new campaign and ad group are looked
                // up by below.
                foreach (var entry in new Dictionary<string, object> { { "showword", "light shoes" }, { "recmplanid", 0L }, { "recmplanname", "Light" }, { "recmunitid", 0L }, { "recmunitname", "Light" } })
                    word.AddEntry(entry.Key, entry.Value);
                AOIdeaBase words = new AOKeywordIdea { ID = 501, SuggestType = SuggestType.Word,
                    OptimizeStrategy = AOStrategyFactory.Instance.GetStrategy(SEMObjectDetailType.PhoenixKeyword) };
                words.DataItems.Add(word);

                words.PerformOptimization();

                // Single finds exactly one campaign named Light, holding one ad group with one
                // keyword.
                var campaign = (PhoenixCampaign)account.Children.Single(c => c.Name == "Light");
                var group = (PhoenixAdGroup)campaign.Children.Single();
                // None of the three status texts may be the status error text.
                Assert.DoesNotContain("status error", new[] { MaterialStatusEngine.GetCampaignStatusText(campaign.Status),
                    MaterialStatusEngine.GetAdGroupStatusText(group.Status),
                    MaterialStatusEngine.GetKeywordStatusText(((PhoenixOrderItem)group.Keywords.Single()).Status) });
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        // The quality idea's "add creative" opens the creative editor on the keyword's ad group.
        [Fact]
        public void TheQualityIdeasAddCreativeOpensTheKeywordsAdGroup()
        {
            PhoenixAccount account = StoreAndOpen(8806);
            var group = (PhoenixAdGroup)account.Children.Single().Children.Single();
            var item = new AOKeywordIdeaItem(group.Keywords.First().ID) { Target = group.Keywords.First() };
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            object opened = null;
            // NewAd is called by reflection on a background thread, so a dialog that never closes
            // won't keep the process alive.
            var user = new Thread(() => typeof(AOAdEditDialog).Assembly.GetType("GarveRel.PhoenixManagementObjects.Design.AO.AOOperationUtil")
                .GetMethod("NewAd").Invoke(null, new object[] { new List<AOIdeaItemBase> { item } })) { IsBackground = true };
            // WinForms dialogs need a single-threaded apartment, which must be set before Start.
            user.SetApartmentState(ApartmentState.STA);
            user.Start();
            try
            {
                // Polls every 100 ms for up to 150 rounds (15 seconds), stopping early once the
                // dialog is seen or once the thread has ended without showing one.
                for (int i = 0; i < 150 && opened == null && user.IsAlive; i++)
                {
                    Thread.Sleep(100);
                    AOAdEditDialog dialog = Application.OpenForms.OfType<AOAdEditDialog>().FirstOrDefault(f => f.Visible);
                    if (dialog != null)
                    {
                        // The dialog's parentAdgroup field must hold the keyword's ad group.
                        opened = FormReading.Field<SEMObjectBase>(dialog, "parentAdgroup");
                        // BeginInvoke runs Close on the thread that owns the dialog, which lets
                        // NewAd return and the thread end.
                        dialog.BeginInvoke(new Action(dialog.Close));
                    }
                }
                // Join waits up to 10 seconds for NewAd to return after the close.
                Assert.True(user.Join(10000));
                Assert.Same(group, opened);
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
        }

        private static int MonitorCount(PhoenixAccount account)
        {
            // Single fails unless the account's folder page holds exactly one folder.
            return new SEMObjectVirtualCollection<SEMObjectBase>(account, new SEMObjectFilter(string.Empty, SEMObjectDetailType.PhoenixFolder)).Cast<PhoenixFolder>().Single().MonitorCount;
        }

        // The folder's page (its keyword grid) lists them and the folder list counts them, after
        // adding, after deleting one from the page and after a new start.
        [Fact]
        public void AFolderMadeInTheMonitorViewListsAndCountsTheKeywordsPutInItAlsoAfterANewStart()
        {
            PhoenixAccount account = StoreAndOpen(8803);
            SEMObjectBase adGroup = account.Children.Single().Children.Single();
            SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(account);
            try
            {
                // The folder is made through the manager, then read back from the account's
                // folders.
                SEMObjectManagementManager.Manager.CreateObject(account, PhoenixObjectUtils.CreateFolder());
                SEMObjectBase folder = account.Folders.Single();

                // Both keywords of the ad group become monitors under the folder.
                SEMObjectManagementManager.Manager.AddObjectsToMonitor(folder, adGroup, SEMObjectDetailType.PhoenixKeyword, ((PhoenixAdGroup)adGroup).Keywords.Cast<SEMObjectBase>().ToList());

                Assert.Equal(2, folder.Children.Count);
                Assert.Equal(new[] { "running shoes", "trail shoes" }, Page(folder, SEMObjectDetailType.PhoenixKeyword));
                Assert.Equal(2, MonitorCount(account));
                // The row deleted is the folder page's entry for trail shoes, not the keyword
                // itself.
                SEMObjectManagementManager.Manager.DeleteObjects(new SEMObjectVirtualCollection<SEMObjectBase>(folder,
                    new SEMObjectFilter(string.Empty, SEMObjectDetailType.PhoenixKeyword)).Where(m => m.Name == "trail shoes").ToList());
                Assert.Equal(new[] { "running shoes" }, Page(folder, SEMObjectDetailType.PhoenixKeyword));
                Assert.Equal(1, MonitorCount(account));
            }
            finally
            {
                SEMObjectManagementManager.Manager.SetCurrentAccountWithoutEventFire(null);
                DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
            }
            // A new account object loaded from the same file is the new start; the deletion and
            // the count must persist.
            var reopened = new PhoenixAccount { ID = 8803, ParentID = 5 };
            DataServiceFactroy.CreateDataService(reopened, SEMObjectServicesContainer.GeneralServiceContainer).Business.Load();
            Assert.Equal(new[] { "running shoes" }, Page(reopened.Folders.Single(), SEMObjectDetailType.PhoenixKeyword));
            Assert.Equal(1, MonitorCount(reopened));
            DataServiceFactroy.CreateDataService(reopened, null).Business.Unload(false);
        }

        // A monitor deleted here stays on the page until the upload but is not counted; one whose
        // keyword is gone (a new keyword deleted) is neither listed nor counted.
        [Fact]
        public void AFoldersDeletedMonitorIsListedButNotCountedAndOneWithoutItsKeywordIsLeftOff()
        {
            PhoenixAccount account = StoreAndOpen(8807);
            // Written straight to the store: monitor 1 points at keyword 88073 (running shoes),
            // and monitor 2 at 88074 (trail shoes) with Deleted status. Monitor 3 points at 88079,
            // which StoreAndOpen never made, since its ids end at 88075.
            DataServiceFactroy.CreateDataService(account, null).Store.Save(new SEMObjectBase[]
            {
                new PhoenixFolder(88071) { ParentID = 8807, Name = "watch" },
                new PhoenixMonitor { ID = 1, ParentID = 88071, MaterialId = 88073 },
                new PhoenixMonitor { ID = 2, ParentID = 88071, MaterialId = 88074, LocalStatus = SEMObjectStatus.Deleted },
                new PhoenixMonitor { ID = 3, ParentID = 88071, MaterialId = 88079 }
            });

            // The page lists monitors 1 and 2, the deleted one included, while the count includes
            // only monitor 1.
            Assert.Equal(new[] { "running shoes", "trail shoes" }, Page(account.Folders.Single(), SEMObjectDetailType.PhoenixKeyword));
            Assert.Equal(1, MonitorCount(account));
            DataServiceFactroy.CreateDataService(account, null).Business.Unload(false);
        }
    }
}
