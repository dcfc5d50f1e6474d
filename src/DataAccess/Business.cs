using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using GarveRel.SEMObjects;

namespace GarveRel.DataAccess
{
    /// <summary>
    /// The account's store as a whole: loading its object tree, merging downloaded objects into
    /// it, unloading it.
    /// </summary>
    public class Business
    {
        private readonly DataService dataService;

        public Business(DataService dataService)
        {
            this.dataService = dataService;
        }

        /// <summary>
        /// Loads the account's objects from its store and hangs them under their parents, level
        /// by level from the account's campaigns down; without change notification, as loading
        /// creates nothing.
        /// </summary>
        public void Load()
        {
            SEMAccountBase account = this.dataService.Account;
            if (account == null)
            {
                return;
            }
            ServiceDataManager.SetAccountState(account.ID, SEMObjectTreeState.SW_StateLoadingObjectTree);
            using (new ChangeNotificationDisabler(this.dataService.ChangeService))
            try
            {
                // The account's user is the one in memory (signed in), not a copy read from the store.
                this.dataService.Track(account.Parent == null ? new SEMObjectBase[] { account } : new[] { account, account.Parent });
                var level = new List<SEMObjectBase> { account };
                while (level.Count > 0)
                {
                    var next = new List<SEMObjectBase>();
                    foreach (SEMObjectBase parent in level)
                    {
                        // An account's monitor folders are its Folders, read when first asked for.
                        foreach (SEMObjectTable table in SEMObjectTable.GetChildTables(parent.ObjectDetailType).Where(t => t.DetailType != SEMObjectDetailType.PhoenixFolder))
                        {
                            List<SEMObjectBase> children = this.dataService.Query.GetChildObjects(parent, table.DetailType, null);
                            // A parent with a site loads its children through it, each kind into its own
                            // collection; one without gets them here.
                            List<SEMObjectBase> missing = parent.Site != null ? new List<SEMObjectBase>() : children.Where(c => !parent.HasChild(c)).ToList();
                            if (missing.Count > 0)
                            {
                                // A Beidou ad group keeps each kind of child (image creatives,
                                // keywords, targets) in a list of its own, which AddChildren picks.
                                if (parent.SearchEngineID == SearchEngineType.Beidou && parent.Children != null)
                                {
                                    parent.AddChildren(missing);
                                }
                                else
                                {
                                    parent.Children.AddRange(missing);
                                }
                            }
                            next.AddRange(children);
                        }
                    }
                    level = next;
                }
                this.dataService.IsLoaded = true;
            }
            finally
            {
                ServiceDataManager.SetAccountState(account.ID, SEMObjectTreeState.NoData);
            }
        }

        public void EnsureDataLoaded()
        {
            if (!this.dataService.IsLoaded)
            {
                Load();
            }
        }

        /// <summary>
        /// Forgets the loaded objects and loads them again from the store.
        /// </summary>
        public void Reload()
        {
            this.dataService.ForgetAll();
            if (this.dataService.Account != null)
            {
                // The account's children are read again: the ones loaded before are forgotten.
                this.dataService.Account.Children = null;
            }
            Load();
        }

        public void Unload()
        {
            Unload(false);
        }

        /// <summary>
        /// Forgets the account's loaded objects and closes its store (in the background when
        /// async), so that its file is free.
        /// </summary>
        public void Unload(bool async)
        {
            this.dataService.ForgetAll();
            if (this.dataService.Account != null)
            {
                DataServiceFactroy.Remove(this.dataService.Account);
                ServiceDataManager.SetAccountState(this.dataService.Account.ID, SEMObjectTreeState.NoData);
            }
            SEMObjectStore store = this.dataService.Store;
            if (store == null)
            {
                return;
            }
            if (async)
            {
                ThreadPool.QueueUserWorkItem(state => SQLiteConnectionPoolManager.CloseConnection(store.ConnectionString));
            }
            else
            {
                SQLiteConnectionPoolManager.CloseConnection(store.ConnectionString);
            }
        }

        /// <summary>
        /// Merges downloaded objects of the type under the parent into the store: new ones are
        /// added, stored ones replaced when isOverwrite, and with removeNonexistentObjects the
        /// stored ones of the type under the parent that the download no longer has are deleted.
        /// </summary>
        public void Merge(SEMObjectBase parentObject, IEnumerable<SEMObjectBase> semObjects, SEMObjectDetailType objectDetailType,
            bool isOverwrite, bool removeNonexistentObjects)
        {
            List<SEMObjectBase> downloaded = semObjects == null ? new List<SEMObjectBase>() : semObjects.Where(o => o != null).ToList();
            List<SEMObjectBase> stored = parentObject == null
                ? this.dataService.Store.Load(objectDetailType, null, null)
                : this.dataService.Store.LoadByParent(objectDetailType, parentObject.ID);
            var storedIds = new HashSet<long>(stored.Select(o => o.ID));
            List<SEMObjectBase> toSave = isOverwrite ? downloaded : downloaded.Where(o => !storedIds.Contains(o.ID)).ToList();
            this.dataService.Add.InsertDB(toSave);
            this.dataService.Store.SaveBak(toSave);
            if (removeNonexistentObjects)
            {
                var downloadedIds = new HashSet<long>(downloaded.Select(o => o.ID));
                this.dataService.Delete.DeleteAllData(stored.Where(o => !downloadedIds.Contains(o.ID)).ToList(), false);
            }
        }

        /// <summary>
        /// Stores the objects switched live online as the server now has them: their rows and
        /// their backup copies.
        /// </summary>
        public void Active(IEnumerable<SEMObjectBase> changedItems)
        {
            List<SEMObjectBase> list = changedItems.Where(o => o != null).ToList();
            this.dataService.Add.InsertDB(list);
            this.dataService.Store.SaveBak(list);
        }

        /// <summary>
        /// Stores matched objects of the type: each replaces its stored row.
        /// </summary>
        public void Merge(IEnumerable<SEMObjectBase> mergeObejcts, SEMObjectDetailType objectDetailType)
        {
            if (mergeObejcts == null)
            {
                return;
            }
            this.dataService.Add.InsertDB(mergeObejcts.Where(o => o != null && o.ObjectDetailType == objectDetailType));
        }

        /// <summary>
        /// As above, for the objects listed under their parents.
        /// </summary>
        public void Merge(IDictionary<SEMObjectBase, List<SEMObjectBase>> mergeObejcts, SEMObjectDetailType objectDetailType)
        {
            if (mergeObejcts == null)
            {
                return;
            }
            Merge(mergeObejcts.Values.Where(l => l != null).SelectMany(l => l), objectDetailType);
        }

        /// <summary>
        /// Sets the validation errors of each object (those of dicErrors under its key, none when
        /// it has no entry) with the error state.
        /// </summary>
        public void SetObjectsValidationErrors(IEnumerable<SEMObjectBase> semObjects,
            Dictionary<SEMObjectKey, IEnumerable<SEMObjectValidationResult>> dicErrors, SEMObjectStates errorState)
        {
            if (semObjects == null)
            {
                return;
            }
            foreach (SEMObjectBase semObject in semObjects.Where(o => o != null))
            {
                IEnumerable<SEMObjectValidationResult> errors;
                dicErrors.TryGetValue(new SEMObjectKey(semObject), out errors);
                this.dataService.Update.SetObjectValidationErrors(semObject, errorState, errors);
            }
        }
    }
}
