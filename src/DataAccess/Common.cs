using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

using GarveRel.DataAccess.Core;
using GarveRel.LocationManagement;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// What is reached without an account: the common store, the names of the account stores
    /// and what is read from them (the Phoenix objects and the news: Common.Phoenix.cs).
    /// </summary>
    public partial class Common
    {
        private readonly DataService dataService;

        /// <summary>
        /// The common store, its folder made and its tables registered on first use.
        /// </summary>
        private static readonly Lazy<string> commonConnectionString = new Lazy<string>(() =>
        {
            string dbFullName = LocationInstance.FullNameUsedCommonDB;
            LocationUtils.EnsureDirectory(Path.GetDirectoryName(dbFullName));
            string connectionString = ConnectionManager.GetConnectionString(dbFullName);
            SQLiteConnectionPoolManager.RegisterSchema(connectionString, SQLiteSchema.Common);
            return connectionString;
        });

        public Common(DataService dataService)
        {
            this.dataService = dataService;
        }

        public string GetDBFullName(SEMAccountBase account)
        {
            return DataService.GetDBFullName(account);
        }

        /// <summary>
        /// The users of the search engine stored in the downloaded account stores, each once, with
        /// the accounts of all their stores as children.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllUsers(SearchEngineType searchEngine)
        {
            string[] files = searchEngine == SearchEngineType.Beidou ? LocationUtils.GetUsedBeidouDBFullNames() : LocationUtils.GetUsedDBFullNames();
            var users = new List<SEMObjectBase>();
            var accounts = new Dictionary<long, List<SEMObjectBase>>();
            foreach (string file in files.Where(File.Exists))
            {
                var store = new SEMObjectStore(file);
                foreach (SEMObjectBase user in store.Load(GetUserType(searchEngine), null, null))
                {
                    if (!accounts.ContainsKey(user.ID))
                    {
                        users.Add(KnownUser(user, false));
                        accounts[user.ID] = new List<SEMObjectBase>();
                    }
                    accounts[user.ID].AddRange(store.LoadByParent(GetAccountType(searchEngine), user.ID));
                }
            }
            foreach (SEMObjectBase user in users)
            {
                SetAccounts(user, accounts[user.ID]);
            }
            return users;
        }

        /// <summary>
        /// Makes sure the account's store has the tables that keep performance (PerfData, PerformanceOrder),
        /// creating what it lacks. One table holds every day and distribution, so the dates and the
        /// distribution asked for need no table of their own. Nothing happens without an account.
        /// </summary>
        public void EnsurePerformanceTableExist(SEMAccountBase account, DateTime startDate, DateTime endDate, DistributionTypes showType)
        {
            if (account == null)
            {
                return;
            }
            SEMObjectStore store = new DataService(account, null).Store;
            using (Microsoft.Data.Sqlite.SqliteConnection connection = SQLiteConnectionPoolManager.GetConnection(store.ConnectionString))
            {
                SQLiteSchema.EnsureSchema(connection, SQLiteSchema.Account);
            }
        }

        private static string GetCommonConnectionString()
        {
            return commonConnectionString.Value;
        }
    }
}
