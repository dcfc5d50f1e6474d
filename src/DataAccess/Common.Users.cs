using System.Collections.Generic;
using System.IO;
using System.Linq;

using GarveRel.DataAccess.Core;
using GarveRel.LocationManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The users kept in the account stores: each account has a store file of its own holding the
    /// account and its user (the User row, the account's parent). A user is read with its
    /// accounts of that store as its children.
    /// </summary>
    public partial class Common
    {
        // The user object the program last took for each stored user (by type and id): the one
        // made at sign-in or read with its accounts. GetAllUsers hands out that object, so what the
        // sign-in sets on the users it reads (password, session) reaches the user of the open account.
        private static readonly Dictionary<string, SEMObjectBase> knownUsers = new Dictionary<string, SEMObjectBase>();

        private static SEMObjectBase KnownUser(SEMObjectBase user, bool replace)
        {
            lock (knownUsers)
            {
                SEMObjectBase known;
                string key = user.GetType().Name + ":" + user.ID;
                if (replace || !knownUsers.TryGetValue(key, out known))
                {
                    knownUsers[key] = known = user;
                }
                return known;
            }
        }

        /// <summary>
        /// The user of the editor's platform that owns the account of that id, with the accounts
        /// of its stores as children; null when no store of that platform holds the account (an
        /// account has one id on both platforms).
        /// </summary>
        public SEMObjectBase GetUserByAccountId(long accountId)
        {
            var parameters = new Dictionary<string, object> { { "@accountId", accountId } };
            SearchEngineType engine = SEMObjectServicesContainer.IsPhoenixEditor ? SearchEngineType.Phoenix : SearchEngineType.Beidou;
            foreach (string file in GetUserDBFullNames(engine).Where(File.Exists))
            {
                var store = new SEMObjectStore(file);
                SEMObjectBase account = store.LoadById(GetAccountType(engine), accountId);
                SEMObjectBase user = account != null
                    ? store.LoadById(GetUserType(engine), account.ParentID)
                    : store.Load(GetUserType(engine), "AccountId = @accountId", parameters).FirstOrDefault();
                if (user != null)
                {
                    return GetAllUsers(engine).First(u => u.ID == user.ID);
                }
            }
            return null;
        }

        /// <summary>
        /// The user last opened (its id and the id of its account, as the configuration keeps
        /// them), with its accounts; empty when no store holds that account under that user.
        /// </summary>
        public IEnumerable<SEMObjectBase> GetLastUser(long accountId, long userId)
        {
            SEMObjectBase user = GetUserByAccountId(accountId);
            return user != null && user.ID == userId ? new[] { user } : new SEMObjectBase[0];
        }

        /// <summary>
        /// Stores the user and the account (as its child) in the account's store, the store
        /// created when it does not exist yet.
        /// </summary>
        public void CreateUser(SEMObjectBase user, SEMObjectBase account)
        {
            account.Parent = user;
            var store = new SEMObjectStore(DataService.GetDBFullName((SEMAccountBase)account));
            LocationUtils.EnsureDirectory(Path.GetDirectoryName(store.DBFullName));
            store.Save(new[] { user, account });
            SEMObjectBase known = KnownUser(user, true);
            if (!known.Children.Any(a => a.ID == account.ID))
            {
                known.Children.Add(account);
            }
        }

        /// <summary>
        /// Removes a user (with the stores of its accounts) or one account (with its store): the
        /// files are closed and deleted, and the loaded data of the accounts forgotten.
        /// </summary>
        public void DeleteUser(SEMObjectBase semObject)
        {
            if (semObject == null)
            {
                return;
            }
            var files = new List<string>();
            var user = semObject as SEMUserBase;
            IEnumerable<SEMAccountBase> accounts;
            if (user != null)
            {
                accounts = user.Children.OfType<SEMAccountBase>().ToList();
                files.Add(ConnectionManager.GetDBFullName(user, DatabaseType.Account));
            }
            else
            {
                accounts = new[] { semObject as SEMAccountBase }.Where(a => a != null).ToList();
            }
            foreach (SEMAccountBase account in accounts)
            {
                files.Add(DataService.GetDBFullName(account));
                DataServiceFactroy.Remove(account);
            }
            foreach (string file in files.Where(f => !string.IsNullOrEmpty(f)).Distinct())
            {
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(file));
                if (File.Exists(file))
                {
                    File.Delete(file);
                }
            }
            if (user != null)
            {
                ConnectionManager.RemoveDBFullName(user, DatabaseType.Account);
            }
        }

        /// <summary>
        /// Reads the users of a store file put in place (a restored backup) and registers the file
        /// as their account store. False when the file cannot be read as a store (one of an older
        /// version, or no database).
        /// </summary>
        public bool RefreshUser(string dbFullName)
        {
            if (string.IsNullOrEmpty(dbFullName) || !File.Exists(dbFullName))
            {
                return false;
            }
            SearchEngineType engine = string.Equals(Path.GetDirectoryName(Path.GetFullPath(dbFullName)).TrimEnd(Path.DirectorySeparatorChar),
                Path.GetFullPath(LocationInstance.PathBeidouDB).TrimEnd(Path.DirectorySeparatorChar))
                ? SearchEngineType.Beidou : SearchEngineType.Phoenix;
            List<SEMObjectBase> users;
            try
            {
                var store = new SEMObjectStore(dbFullName);
                users = store.Load(GetUserType(engine), null, null);
                foreach (SEMObjectBase user in users)
                {
                    WithAccounts(store, engine, user);
                }
            }
            catch (System.Exception)
            {
                SQLiteConnectionPoolManager.CloseConnection(ConnectionManager.GetConnectionString(dbFullName));
                return false;
            }
            foreach (SEMUserBase user in users.OfType<SEMUserBase>())
            {
                ConnectionManager.AddDBFullName(user, DatabaseType.Account, dbFullName);
                foreach (SEMAccountBase account in user.Children.OfType<SEMAccountBase>())
                {
                    DataServiceFactroy.Remove(account);
                }
            }
            return true;
        }

        private static SEMObjectBase WithAccounts(SEMObjectStore store, SearchEngineType engine, SEMObjectBase user)
        {
            user.Children.AddRange(store.LoadByParent(GetAccountType(engine), user.ID));
            return user;
        }

        /// <summary>
        /// Makes the stored accounts the user's children: an account the user already holds stays
        /// that object (the open account), an account no longer stored is dropped.
        /// </summary>
        private static void SetAccounts(SEMObjectBase user, List<SEMObjectBase> stored)
        {
            if (user.Children.Select(a => a.ID).OrderBy(id => id).SequenceEqual(stored.Select(a => a.ID).OrderBy(id => id)))
            {
                return;
            }
            List<SEMObjectBase> accounts = stored.Select(a => user.Children.FirstOrDefault(c => c.ID == a.ID) ?? a).ToList();
            user.Children = null;
            user.Children.AddRange(accounts);
        }

        private static string[] GetUserDBFullNames(SearchEngineType engine)
        {
            return engine == SearchEngineType.Beidou ? LocationUtils.GetUsedBeidouDBFullNames() : LocationUtils.GetUsedDBFullNames();
        }

        private static SEMObjectDetailType GetUserType(SearchEngineType engine)
        {
            return engine == SearchEngineType.Beidou ? SEMObjectDetailType.BeidouUser : SEMObjectDetailType.PhoenixUser;
        }

        private static SEMObjectDetailType GetAccountType(SearchEngineType engine)
        {
            return engine == SearchEngineType.Beidou ? SEMObjectDetailType.BeidouAccount : SEMObjectDetailType.PhoenixAccount;
        }
    }
}
