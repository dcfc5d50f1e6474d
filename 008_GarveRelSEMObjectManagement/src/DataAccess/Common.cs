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
        /// The users of the search engine stored in the downloaded account stores, each once.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetAllUsers(SearchEngineType searchEngine)
        {
            string[] files = searchEngine == SearchEngineType.Beidou ? LocationUtils.GetUsedBeidouDBFullNames() : LocationUtils.GetUsedDBFullNames();
            SEMObjectDetailType userType = searchEngine == SearchEngineType.Beidou ? SEMObjectDetailType.BeidouUser : SEMObjectDetailType.PhoenixUser;
            var users = new List<SEMObjectBase>();
            var ids = new HashSet<long>();
            foreach (string file in files.Where(File.Exists))
            {
                foreach (SEMObjectBase user in new SEMObjectStore(file).Load(userType, null, null))
                {
                    if (ids.Add(user.ID))
                    {
                        users.Add(KnownUser(user, false));
                    }
                }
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
