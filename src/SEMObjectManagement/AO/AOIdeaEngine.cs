/*
 * Keeps one AOIdeaManager per account, keyed by the account's ID, in a single process-wide
 * instance. A manager is created empty on first request, and LoadAOPackage fills it from that
 * account's file. Remove either saves the manager to that file or deletes the file, then clears
 * the manager and drops it from the dictionary. Reads and writes of the dictionary are guarded by
 * locking the instance.
 */
using System.Collections.Generic;
using System.IO;

using GarveRel.Shared;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;

using GarveRel.LocationManagement;

using GarveRel.OptionConfig;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOIdeaEngine
    {
        /// <summary>
        /// Keyed by account ID; an entry stays until Remove drops it.
        /// </summary>
        private Dictionary<long, AOIdeaManager> ideaManagerDict;
        private static AOIdeaEngine _instance;
        private string prefix = "AO_";
        private string extendFileName = ".dat";

        private AOIdeaEngine()
        {
            ideaManagerDict = new Dictionary<long, AOIdeaManager>();
        }

        public static AOIdeaEngine Instance
        {
            get
            {
                // The null check is repeated inside the lock so that threads racing past the first
                // check still create only one instance.
                if (_instance == null)
                {
                    lock (typeof(AOIdeaEngine))
                    {
                        if (_instance == null)
                        {
                            _instance = new AOIdeaEngine();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// create empty manager
        /// </summary>
        /// <param name="account"></param>
        /// <returns></returns>
        public AOIdeaManager GetAOIdeaManager(SEMObjectBase account)
        {
            if (account == null)
            {
                return null;
            }
            // Remove holds this same lock while calling this method; C# locks are reentrant, so
            // the nested call does not block.
            lock (this)
            {
                if (!ideaManagerDict.ContainsKey(account.ID))
                {
                    ideaManagerDict.Add(account.ID, new AOIdeaManager());
                }
                return ideaManagerDict[account.ID];
            }
        }

        public AOIdeaManager CurrentAOIdeaManager {
            get { return this.GetAOIdeaManager(SEMObjectManagementManager.Manager.CurrentAccount);}
        }

        public void Add(SEMObjectBase account, AOIdeaManager manager)
        {
            lock (this)
            {
                // If the ID already has a manager, the passed manager is ignored rather than
                // replacing it.
                if (!ideaManagerDict.ContainsKey(account.ID))
                {
                    ideaManagerDict.Add(account.ID, manager);
                }
            }
        }

        public void Remove(SEMObjectBase account)
        {
            // Defaults to saving the manager before it is dropped.
            Remove(account, true);
        }

        public void Remove(SEMObjectBase account, bool saved){
            if(account == null)
            {
                return;
            }

            lock (this)
            {
                if (!ideaManagerDict.ContainsKey(account.ID))
                {
                    return;
                }

                // The entry is known to exist here, so this returns the stored manager instead of
                // creating one.
                AOIdeaManager manager = this.GetAOIdeaManager(account);

                if (manager != null)
                {
                    if (saved)
                    {
                        manager.Save(this.GetAOPackageFilePath(account));
                    }
                    else
                    {
                        manager.Delete(this.GetAOPackageFilePath(account));
                    }

                    manager.Clear();
                }

                ideaManagerDict.Remove(account.ID);
            }
        }

        public void LoadAOPackage(SEMObjectBase account)
        {
            string aoFilePath = GetAOPackageFilePath(account);
            // Creates an empty manager first if the account has none, so loading works for an
            // account seen for the first time.
            AOIdeaManager manager = GetAOIdeaManager(account);
            manager.Load(aoFilePath);            
        }  

        /// <summary>
        /// Example: account ID 42 gives "AO_42.dat" inside PathAO. The directory is ensured first
        /// so Save and Load have a folder to use.
        /// </summary>
        private string GetAOPackageFilePath(SEMObjectBase account){
            
            LocationUtils.EnsureDirectory(LocationInstance.PathAO);
            string aoFileName = prefix + account.ID.ToString() + extendFileName;
            return Path.Combine(LocationInstance.PathAO, aoFileName);
        }
    }
}
