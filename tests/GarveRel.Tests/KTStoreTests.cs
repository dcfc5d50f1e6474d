/*
 * Tests the keyword tool's per-user SQLite store and the static limits on keywords. Each instance
 * registers a fresh user's KT database in its own temporary folder with ConnectionManager and
 * opens a DALDataService on it; Dispose closes that file's pooled connection before deleting the
 * folder. AddTree builds a first-level category, a second-level child and its keywords, and most
 * store tests start from it. Other tests go through the per-user file that KTDataService resolves,
 * the shared KTObjectManagementManager singleton, a keyword control's refresh run on an STA
 * thread, and KTObjectValidation's checks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using GarveRel.DataAccess;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.PhoenixManagementObjects.Design.KT.Keyword;
using GarveRel.PhoenixManagementObjects.KT;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjectManagement.KT;
using GarveRel.SEMObjectManagement.KT.Service;
using GarveRel.SEMObjects;
using Xunit;

namespace GarveRel.Tests
{
    /// <summary>
    /// The keyword tool's store (a user's KT database, as ConnectionManager registers it) and its
    /// limits on keywords.
    /// </summary>
    public class KTStoreTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own folder and database
        /// file.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "kt-" + Guid.NewGuid().ToString("N"));
        private readonly DALDataService store;

        public KTStoreTests()
        {
            Directory.CreateDirectory(dir);
            // A random user name keeps this user's database registration apart from every other
            // instance's.
            PhoenixUser user = new PhoenixUser("kt-" + Guid.NewGuid().ToString("N"), "pass");
            ConnectionManager.AddDBFullName(user, DatabaseType.KT, Path.Combine(dir, "kt.s3db"));
            store = new DALDataService(ConnectionManager.GetDBFullName(user, DatabaseType.KT));
        }

        public void Dispose()
        {
            // The pooled connection can keep the database file open, so it is closed before the
            // folder and file are deleted.
            SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(Path.Combine(dir, "kt.s3db")));
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Returns the second-level category, whose ParentID leads back to the first-level one for
        /// tests that need it.
        /// </summary>
        private KTSecondCategory AddTree(string first, string second, params string[] keywords)
        {
            KTCategory category = new KTCategory { Name = first };
            store.KTCategoryService.Insert(new SEMCategoryBase[] { category });
            KTSecondCategory secondCategory = new KTSecondCategory { Name = second };
            // The first-level category's ID is only known after the Insert above, so the parent
            // must be inserted first.
            secondCategory.ParentID = category.ID;
            store.KTCategoryService.Insert(new SEMCategoryBase[] { secondCategory });
            store.KTKeywordService.CreateKeywords(secondCategory, keywords.Select(k => new KTLocalKeyword { Keyword = k }).ToList());
            return secondCategory;
        }

        [Fact]
        public void UserOpeningTheKeywordLibraryGetsItsOwnStoreFromTheTemplate()
        {
            PhoenixUser user = new PhoenixUser("kt-" + Guid.NewGuid().ToString("N"), "pass");
            // This file lies outside the temporary folder that Dispose deletes, so the finally
            // block closes and deletes it itself.
            string file = LocationUtils.GetKTDBFullName(user.ID.ToString());
            try
            {
                KTObjectManagementManager.Manager.CurrentUser = user;

                DALDataService own = new DALDataService(KTDataService.GetKTDBFullName(user));
                own.KTCategoryService.Insert(new SEMCategoryBase[] { new KTCategory { Name = "shoes" } });
                Assert.Equal(file, KTDataService.GetKTDBFullName(user));
                Assert.Equal(new[] { "shoes" }, own.KTCategoryService.GetAllCategories(false).Select(c => c.Name));
            }
            finally
            {
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
                File.Delete(file);
            }
        }

        // Two threads asking at once for the categories of a user not loaded yet get the same
        // tree, also the one that waited while the other made it.
        [Fact]
        public void TwoThreadsAskingForANewUsersCategoriesGetTheSameTree()
        {
            KTObjectManagementManager manager = KTObjectManagementManager.Manager;
            // A user ID taken from the clock's ticks, so the manager has not loaded a category
            // tree for it yet.
            PhoenixUser user = new PhoenixUser(DateTime.Now.Ticks);
            ALLKTCategory waited = null, made;
            Thread other = new Thread(() => waited = manager.GetCategoriesForUser(user));
            // C# locks are reentrant, so this thread's own call below is not blocked by the lock
            // it already holds.
            lock (typeof(KTObjectManagementManager))
            {
                other.Start();
                // Waits at most 500 × 10 ms = 5 s for the other thread to block, so that it is
                // still waiting while this thread builds the tree.
                for (int i = 0; i < 500 && (other.ThreadState & ThreadState.WaitSleepJoin) == 0; i++) Thread.Sleep(10);
                made = manager.GetCategoriesForUser(user);
            }
            other.Join();

            Assert.Same(made, waited);
        }

        [Fact]
        public void StoredTreeLoadsBackCategoryByCategoryWithItsKeywordCounts()
        {
            AddTree("shoes", "running", "trail shoes", "road shoes");
            AddTree("bags", "travel", "backpack");

            // Passing true gives each first-level category its children and a count of keywords
            // that have not been loaded yet.
            var categories = store.KTCategoryService.GetAllCategories(true).Cast<KTCategory>().ToList();

            Assert.Equal(new[] { "shoes", "bags" }, categories.Select(c => c.Name));
            Assert.Equal(new[] { 2L, 1L }, categories.Select(c => c.NotLoadKwTotCount));
            KTSecondCategory running = (KTSecondCategory)categories[0].Children.Single();
            Assert.Same(categories[0], running.Parent);

            // Only the first category's keywords are loaded: its 2 keywords, not the third one
            // under "bags".
            Assert.Equal(2, store.KTKeywordService.LoadKeywordsForCategory(categories.Take(1)));
            Assert.True(running.HasLoaded());
            Assert.Equal(new[] { "trail shoes", "road shoes" }, running.GetKeywords().Select(k => k.Name));
            Assert.All(running.GetKeywords(), k => Assert.Same(running, k.Parent));
            // A loaded category is not loaded twice.
            Assert.Equal(0, store.KTKeywordService.LoadKeywordsForSecondCategory(running));
            // The total counts the keywords in the store, including the third one that was never
            // loaded.
            Assert.Equal(3L, store.KTKeywordService.GetKeywordsTotalCount());
        }

        [Theory]
        [InlineData("shoes", "first", 2)]
        [InlineData("shoes", "second", 2)]
        [InlineData("shoes", "root", 3)]
        [InlineData("Shoes", "root", 0)]
        public void QueryFindsTheTextUnderTheCategoryOnly(string query, string scope, int expected)
        {
            KTSecondCategory running = AddTree("shoes", "running", "trail shoes", "road shoes");
            AddTree("more", "other", "shoes bag");
            // The first-level scope is a new category with only its ID set, so the query works
            // from the ID alone.
            SEMCategoryBase category = scope == "second" ? (SEMCategoryBase)running
                : scope == "first" ? new KTCategory { ID = running.ParentID } : (SEMCategoryBase)new ALLKTCategory();

            // "shoes" finds 2 keywords under its own tree and 3 from the root, which adds "shoes
            // bag"; "Shoes" finds none, so the match is case-sensitive.
            Assert.Equal(expected, store.KTKeywordService.QueryKeywords(query, category).Count);
        }

        [Fact]
        public void DeletingAFirstLevelCategoryTakesItsCategoriesAndKeywordsAlong()
        {
            KTSecondCategory running = AddTree("shoes", "running", "trail shoes");
            AddTree("bags", "travel", "backpack");

            // Only the ID is set, and that is enough for the delete to find the category and its
            // children.
            store.KTCategoryService.Delete(new KTCategory { ID = running.ParentID });

            Assert.Equal(new[] { "bags" }, store.KTCategoryService.GetAllCategories(false).Select(c => c.Name));
            Assert.Equal(new[] { "backpack" }, store.KTKeywordService.GetAllKeywords().Select(k => k.Keyword));
        }

        [Fact]
        public void KeywordAttributesAndTheRefreshCountAreKept()
        {
            KTSecondCategory running = AddTree("shoes", "running", "trail shoes");
            KTLocalKeyword keyword = store.KTKeywordService.GetAllKeywords().Single();
            keyword.PV = 120;
            keyword.POS = POS.Noun;
            store.KTKeywordService.UpdateKeyword(keyword);
            // Details are added under id 7 twice and under id 8 once: 7 sums to 30 + 12 = 42, and
            // 8 sums to 5.
            store.KTKeywordService.InsertKeywordAttrUpdateDetails(7, DateTime.Now, 30);
            store.KTKeywordService.InsertKeywordAttrUpdateDetails(7, DateTime.Now, 12);
            store.KTKeywordService.InsertKeywordAttrUpdateDetails(8, DateTime.Now, 5);

            KTLocalKeyword read = store.KTKeywordService.GetAllKeywords().Single();
            Assert.Equal(120, read.PV);
            Assert.Same(POS.Noun, read.POS);
            Assert.Equal(running.ID, read.ParentID);
            Assert.Equal(42L, store.KTKeywordService.GetTotalUpdatedKeywordAttrCount(7));
            // Clearing id 7 leaves id 8's history, so 8 still sums to 5.
            store.KTKeywordService.ClearHistoryKeywordAttrDetails(7);
            Assert.Equal(0L, store.KTKeywordService.GetTotalUpdatedKeywordAttrCount(7));
            Assert.Equal(5L, store.KTKeywordService.GetTotalUpdatedKeywordAttrCount(8));
        }

        // Refreshing the ranking and traffic of a first-level category's keywords asks the
        // stand-in for no more keywords than the user's quota of 50000 leaves: 2 of its 3 here.
        [Fact]
        public void RefreshOfAFirstLevelCategoryTakesNoMoreKeywordsThanTheQuotaLeaves()
        {
            // Creating an OnlineJobsTests runs its static constructor, which starts the local
            // AdServer and points the online services' hosts at its port.
            new OnlineJobsTests();
            PhoenixUser user = new PhoenixUser("alice", "alice-pass-1");
            user.Children.Add(new PhoenixAccount(user, 7001));
            string file = LocationUtils.GetKTDBFullName(user.ID.ToString());
            // The manager is a shared singleton, so its current user is saved here and restored in
            // the finally block.
            SEMUserBase before = KTObjectManagementManager.Manager.CurrentUser;
            Exception error = null;
            try
            {
                KTObjectManagementManager.Manager.CurrentUser = user;
                DALDataService own = new DALDataService(KTDataService.GetKTDBFullName(user));
                KTCategory shoes = new KTCategory { Name = "shoes" };
                own.KTCategoryService.Insert(new SEMCategoryBase[] { shoes });
                KTSecondCategory running = new KTSecondCategory { Name = "running", ParentID = shoes.ID };
                own.KTCategoryService.Insert(new SEMCategoryBase[] { running });
                own.KTKeywordService.CreateKeywords(running, new[] { "trail shoes", "road shoes", "running shoes" }.Select(k => new KTLocalKeyword { Keyword = k }).ToList());
                SEMCategoryBase category = own.KTCategoryService.GetAllCategories(true).Single();

                // The control is a Windows Forms control, so it is built and run on a thread in a
                // single-threaded apartment.
                Thread ui = new Thread(() =>
                {
                    try
                    {
                        using (KeywordsManagementCtrl control = new KeywordsManagementCtrl())
                        {
                            // 49998 refreshes are already recorded against the 50000 quota, so
                            // only 2 remain for the 3 keywords.
                            own.KTKeywordService.InsertKeywordAttrUpdateDetails(user.ID, DateTime.Now, 49998);
                            control.SetKeywordCollection(category, new SEMKTObjectCollection<SEMLocalKeywordBase>());
                            // DoRefresh is private, so it is called through reflection with the
                            // count already used.
                            typeof(KeywordsManagementCtrl).GetMethod("DoRefresh", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { 49998L });
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception on this thread would not fail the test, so it is kept and
                        // checked after the thread is joined.
                        error = e;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                // A background thread cannot keep the process alive if the refresh hangs past the
                // 60 s join below.
                ui.IsBackground = true;
                ui.Start();

                Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the refresh did not end");
                Assert.Null(error);
                // 49998 already recorded plus the 2 keywords refreshed makes exactly 50000.
                Assert.Equal(50000L, own.KTKeywordService.GetTotalUpdatedKeywordAttrCount(user.ID));
            }
            finally
            {
                if (before != null)
                {
                    KTObjectManagementManager.Manager.CurrentUser = before;
                }
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData(40, true)]
        [InlineData(41, false)]
        [InlineData(0, false)]
        public void KeywordLengthCountsBytesOfTheChineseEncoding(int bytes, bool valid)
        {
            // A Chinese character counts two bytes: 20 of them make 40.
            string keyword = new string('鞋', bytes / 2) + new string('a', bytes % 2);
            // 40 bytes is 20 Chinese characters and is valid. 41 bytes is 20 Chinese characters
            // plus 'a' and is too long. 0 bytes is an empty string and is refused.
            Assert.Equal(valid, KTObjectValidation.ValidateKeywordMaxLength(keyword));
        }

        [Theory]
        [InlineData(4990, 10, 0)]
        [InlineData(4990, 11, 1)]
        [InlineData(5000, 1, 2)]
        public void SecondCategoryTakesAtMost5000Keywords(int existing, int adding, int expected)
        {
            KTSecondCategory category = new KTSecondCategory();
            for (int i = 0; i < existing; i++)
            {
                category.Children.Add(new KTLocalKeyword());
            }
            // 4990 + 10 = 5000 still fits and gives 0. 4990 + 11 = 5001 goes over and gives 1. A
            // category already holding 5000 gives 2 for even one more keyword.
            Assert.Equal(expected, KTObjectValidation.ValidateKeywordsCountOfSecondCategoy(adding, category));
        }

        [Fact]
        public void ReportLineKeepsItsEmptyFieldsInPlace()
        {
            // The two tabs in a row make an empty field, which is kept, so the line gives 4 fields
            // in their order.
            Assert.Equal(new[] { "20261201", "", "-", "3" }, DownloadTaskUtil.ParseCSVNoRemoveEmpty("20261201\t\t-\t3", "\t"));
        }
    }
}
