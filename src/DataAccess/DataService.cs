using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using GarveRel.LocationManagement;
using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The data service of one account: its store (the account's database file, named by
    /// LocationUtils), the objects loaded from it and the validation errors found on them.
    /// </summary>
    public class DataService : ISEMObjectDataService
    {
        private readonly object syncRoot = new object();
        private readonly Dictionary<SEMObjectDetailType, Dictionary<long, SEMObjectBase>> objects = new Dictionary<SEMObjectDetailType, Dictionary<long, SEMObjectBase>>();
        private SEMObjectStore store;
        private Add add;
        private Update update;
        private Query query;
        private Business business;
        private Common common;
        private Delete delete;

        public DataService(SEMAccountBase account, IServiceProvider serviceProvider)
        {
            this.Account = account;
            this.ServiceProvider = serviceProvider;
        }

        public SEMAccountBase Account { get; private set; }

        public IServiceProvider ServiceProvider { get; internal set; }

        /// <summary>
        /// The change service of the service provider, null without one. What the store itself
        /// sets on loaded objects is set with it disabled, so that it does not come back to the
        /// store as an edit.
        /// </summary>
        internal ISEMObjectChangeService ChangeService
        {
            get { return this.ServiceProvider == null ? null : this.ServiceProvider.GetService(typeof(ISEMObjectChangeService)) as ISEMObjectChangeService; }
        }

        /// <summary>
        /// The store of the account; null without an account.
        /// </summary>
        public SEMObjectStore Store
        {
            get
            {
                lock (syncRoot)
                {
                    if (store == null && this.Account != null)
                    {
                        string dbFullName = GetDBFullName(this.Account);
                        LocationUtils.EnsureDirectory(Path.GetDirectoryName(dbFullName));
                        store = new SEMObjectStore(dbFullName);
                    }
                    return store;
                }
            }
        }

        /// <summary>
        /// Whether the account's objects have been loaded (Business.Load).
        /// </summary>
        public bool IsLoaded { get; internal set; }

        /// <summary>
        /// The validation errors of the account's objects, by object.
        /// </summary>
        internal Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>> ValidationErrors { get; } = new Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>>();

        public Add Add
        {
            get { lock (syncRoot) { return add ?? (add = new Add(this)); } }
        }

        public Update Update
        {
            get { lock (syncRoot) { return update ?? (update = new Update(this)); } }
        }

        public Query Query
        {
            get { lock (syncRoot) { return query ?? (query = new Query(this)); } }
        }

        public Business Business
        {
            get
            {
                lock (syncRoot)
                {
                    // A Beidou account's store has the Beidou operations too (BeidouBusiness).
                    return business ?? (business = this.Account != null && this.Account.SearchEngineID == SearchEngineType.Beidou
                        ? new BeidouBusiness(this) : new Business(this));
                }
            }
        }

        public Common Common
        {
            get { lock (syncRoot) { return common ?? (common = new Common(this)); } }
        }

        public Delete Delete
        {
            get { lock (syncRoot) { return delete ?? (delete = new Delete(this)); } }
        }

        /// <summary>
        /// The database file of the account: the one registered for its user
        /// (ConnectionManager), else the account's file in the folder of downloaded stores.
        /// </summary>
        public static string GetDBFullName(SEMAccountBase account)
        {
            if (account == null)
            {
                return null;
            }
            string registered = ConnectionManager.GetDBFullName(account.Parent as SEMUserBase, DatabaseType.Account);
            if (!string.IsNullOrEmpty(registered))
            {
                return registered;
            }
            if (account.SearchEngineID == SearchEngineType.Beidou)
            {
                return Path.Combine(LocationInstance.PathBeidouDB, LocationUtils.GetBeidouDBFileName(account.ID.ToString()));
            }
            return Path.Combine(LocationInstance.PathUsedDB, LocationUtils.GetDBFileName(account.ID.ToString()));
        }

        /// <summary>
        /// The loaded object of the type and id, or null.
        /// </summary>
        internal SEMObjectBase GetLoaded(SEMObjectDetailType detailType, long id)
        {
            lock (syncRoot)
            {
                Dictionary<long, SEMObjectBase> byId;
                SEMObjectBase semObject;
                return objects.TryGetValue(detailType, out byId) && byId.TryGetValue(id, out semObject) ? semObject : null;
            }
        }

        /// <summary>
        /// Keeps the objects as loaded, each new one sited with the service provider (its
        /// management service loads its children and stores its changes); an object already
        /// loaded under the same type and id is the one returned in its place.
        /// </summary>
        internal List<SEMObjectBase> Track(IEnumerable<SEMObjectBase> semObjects)
        {
            var result = new List<SEMObjectBase>();
            var added = new List<SEMObjectBase>();
            lock (syncRoot)
            {
                foreach (SEMObjectBase semObject in semObjects)
                {
                    Dictionary<long, SEMObjectBase> byId;
                    if (!objects.TryGetValue(semObject.ObjectDetailType, out byId))
                    {
                        byId = new Dictionary<long, SEMObjectBase>();
                        objects.Add(semObject.ObjectDetailType, byId);
                    }
                    SEMObjectBase loaded;
                    if (byId.TryGetValue(semObject.ID, out loaded))
                    {
                        result.Add(loaded);
                    }
                    else
                    {
                        byId.Add(semObject.ID, semObject);
                        result.Add(semObject);
                        added.Add(semObject);
                    }
                }
            }
            if (this.ServiceProvider != null)
            {
                // Not a user: its children are the stored accounts Common gives it, which the
                // manager could not load for it (it finds a user's account among its children).
                List<SEMObjectBase> sited = added.Where(o => o.ObjectType != SEMObjectType.User).ToList();
                new CommandResultWrapper<SEMObjectBase>(new SEMObjectCommandResult<SEMObjectBase>(sited.Count, sited), this.ServiceProvider).Result.Count();
            }
            return result;
        }

        internal void Forget(IEnumerable<SEMObjectBase> semObjects)
        {
            lock (syncRoot)
            {
                foreach (SEMObjectBase semObject in semObjects)
                {
                    Dictionary<long, SEMObjectBase> byId;
                    if (objects.TryGetValue(semObject.ObjectDetailType, out byId))
                    {
                        byId.Remove(semObject.ID);
                    }
                }
            }
        }

        /// <summary>
        /// Moves a loaded object to its new id.
        /// </summary>
        internal void Rekey(SEMObjectBase semObject, long oldId)
        {
            lock (syncRoot)
            {
                Dictionary<long, SEMObjectBase> byId;
                if (objects.TryGetValue(semObject.ObjectDetailType, out byId) && byId.Remove(oldId))
                {
                    byId[semObject.ID] = semObject;
                }
            }
        }

        internal void ForgetAll()
        {
            lock (syncRoot)
            {
                objects.Clear();
                this.ValidationErrors.Clear();
                this.IsLoaded = false;
            }
        }
    }
}
