/*
 * Answers an editor's read requests for an account's campaign, ad group and keyword objects,
 * either from a local database through NativeDataService or from the server through
 * OnlineDataService. Object creation, Load and Unload go only to the local side. Each public read
 * checks preferNativeFetch, then HasNativeData, and only then picks a source. When the account is
 * the manager's current account, the in-memory tree is used instead of a database read. The native
 * loaders rebuild the campaign, ad group and keyword hierarchy by matching each object's ParentID
 * against dictionaries keyed by ID, report progress through the shared Monitor instance, and
 * return null when a step throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GarveRel.SEMObjects;
using GarveRel.DataAccess.Core;
using GarveRel.OptionConfig;
using GarveRel.LocationManagement;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjectManagement.KT.Monitor;

namespace GarveRel.SEMObjectManagement.KT.Service
{
    using Monitor = GarveRel.SEMObjectManagement.KT.Monitor.Monitor;

    /// <summary>
    /// Holds one account and two data services that the constructor builds for it; no method
    /// replaces them afterwards.
    /// </summary>
    public class EditorDataService
    {
        /// <summary>
        /// Its ID is compared with the manager's current account to decide whether in-memory
        /// objects take the place of database reads.
        /// </summary>
        private SEMAccountBase account;

        /// <summary>
        /// Writes and database queries go through the native service, while the online service
        /// serves only the fallback reads.
        /// </summary>
        private NativeDataService nativeDataService;
        private OnlineDataService onlineDataService;

        /// <summary>
        /// Defaults to false. When set, GetAllCampaigns stays on the local side even when
        /// HasNativeData is false, but only while preferNativeFetch is true; the keyword and
        /// single-campaign reads do not consult it.
        /// </summary>
        private bool neverFetchFromServer;
        public bool NeverFetchFromServer
        {
            get { return neverFetchFromServer; }
            set { neverFetchFromServer = value; }
        }

        /// <summary>
        /// Prefers local data by default, so reads go online only when no local campaigns are
        /// found.
        /// </summary>
        public EditorDataService(SEMAccountBase account)
            : this(account, true)
        {
        }

        /// <summary>
        /// When false, every read goes straight to the online service and HasNativeData is never
        /// called.
        /// </summary>
        private bool preferNativeFetch = true;

        public EditorDataService(SEMAccountBase account, bool preferNative)
        {
            this.account = account;
            this.preferNativeFetch = preferNative;

            this.nativeDataService = new NativeDataService(account);
            this.onlineDataService = new OnlineDataService(account);
        }

        /// <summary>
        /// if native fetch is preferred and local data exists (or server fetching is disabled),
        /// load the campaigns from the local database, otherwise fetch them online
        /// </summary>
        /// <returns></returns>
        public IEnumerable<SEMObjectBase> GetAllCampaigns(bool includeKeywords)
        {
            // Example: with native fetch preferred, no local campaigns and NeverFetchFromServer
            // false, campaigns come from the server; setting NeverFetchFromServer makes the same
            // call load from the database, which can then return null because no campaigns are
            // stored.
            if (this.preferNativeFetch)
            {
                if (this.HasNativeData() || NeverFetchFromServer)
                {
                    return this.GetAllCampaignsFromNative(includeKeywords);
                }
                else
                {
                    return this.onlineDataService.GetAllCampaigns(includeKeywords);
                }
            }
            else
            {
                return this.onlineDataService.GetAllCampaigns(includeKeywords);
            }
        }

        /// <summary>
        /// if native fetch is preferred and local data exists, load from the local database,
        /// otherwise fetch online
        /// </summary>
        /// <param name="parent"></param>
        /// <returns></returns>
        public IEnumerable<SEMObjectBase> GetKeywords(SEMObjectBase parent)
        {
            // Only HasNativeData decides the source here, and the online service receives the same
            // parent object.
            if (this.preferNativeFetch)
            {
                if (HasNativeData())
                {
                    return this.GetKeywordsFromNative(parent);
                }
                else
                {
                    return this.onlineDataService.GetKeywords(parent);
                }
            }
            else
            {
                return this.onlineDataService.GetKeywords(parent);
            }
        }
        
        /// <summary>
        /// if native fetch is preferred and local data exists, load from the local database,
        /// otherwise fetch online
        /// </summary>
        /// <param name="campaign"></param>
        /// <returns></returns>
        public SEMObjectBase GetCampaign(SEMObjectBase campaign)
        {
            // On the local path the campaign passed in is the same object that gets filled with
            // keywords and returned.
            if (this.preferNativeFetch)
            {
                if (HasNativeData())
                {
                    return this.GetCampaignFromNative(campaign);
                }
                else
                {
                    return this.onlineDataService.GetCampaign(campaign);
                }
            }
            else
            {
                return this.onlineDataService.GetCampaign(campaign);
            }
        }

        /// <summary>
        /// Creation only touches the local store; nothing in this method sends the new object to
        /// the server.
        /// </summary>
        public void CreateObject(SEMObjectBase parent, SEMObjectBase child)
        {
            this.nativeDataService.CreateObject(parent, child);
        }

        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children)
        {
            this.nativeDataService.CreateObjects(parent, children);
        }

        public void CreateObjects(SEMObjectBase parent, IEnumerable<SEMObjectBase> children, bool needSiblingValidate)
        {
            this.nativeDataService.CreateObjects(parent, children, needSiblingValidate);
        }

        public void Load()
        {
            this.nativeDataService.Load();
        }

        public void Unload()
        {
            this.nativeDataService.Unload();
        }

        /// <summary>
        /// Reads children of the given type from the database without the current-account or online
        /// fallback that the other reads apply.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjectsByParentFromDB(
            SEMObjectBase parent,
            SEMObjectDetailType childType)
        {
            return this.nativeDataService.GetObjectsByParentFromDB(parent, childType);
        }

        /// <summary>
        /// load campaigns from local database
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SEMObjectBase> GetAllCampaignsFromNative(bool includeKeywords)
        {
            //if this account is the current optimize account, 
            //we should return the local data which contains unsync operations.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                // The in-memory children are returned as they are, so includeKeywords and the
                // progress reports play no part on this path.
                return SEMObjectManagementManager.Manager.CurrentAccount.Children;
            }

            try
            {
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetching_Campaigns, "");
                Monitor.MonitorInstance.ReportProgress(20);

                // Campaigns come from a query over all stored objects of the campaign type, not
                // one scoped by parent.
                SEMObjectCommandResult<SEMObjectBase> result =
                    this.nativeDataService.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixCampaign);

                //nothing to show
                if (result.Result != null && result.Result.Count() == 0)
                {
                    // An empty campaign list yields null rather than an empty sequence, and the ad
                    // group and keyword queries are skipped.
                    return null;
                }

                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Campaign_Succeed, "");
                Monitor.MonitorInstance.ReportProgress(40);

                #region load adgroup from native

                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetching_Adgroup, "");

                SEMObjectCommandResult<SEMObjectBase> childResult =
                    this.nativeDataService.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixAdGroup);

                // The dictionaries let each child find its parent by ID in a single pass;
                // adGroupDic is used later to attach keywords.
                Dictionary<long, SEMObjectBase> campaignDic = new Dictionary<long, SEMObjectBase>();
                Dictionary<long, SEMObjectBase> adGroupDic = new Dictionary<long, SEMObjectBase>();

                // For duplicate campaign IDs the first object seen is kept, and later copies are
                // left out of the result.
                foreach (SEMObjectBase camp in result.Result)
                {
                    if (!campaignDic.ContainsKey(camp.ID))
                    {
                        campaignDic.Add(camp.ID, camp);
                    }
                }

                if (childResult.Result != null)
                {
                    foreach (SEMObjectBase child in childResult.Result)
                    {
                        SEMObjectBase campaign;
                        // An ad group whose ParentID matches no loaded campaign is left out, so it
                        // cannot receive keywords either. Example: an ad group with ParentID 7 is
                        // attached only if a campaign with ID 7 was loaded.
                        campaignDic.TryGetValue(child.ParentID, out campaign);
                        if (campaign != null)
                        {
                            campaign.Children.Add(child);
                            child.Parent = campaign;

                            if (!adGroupDic.ContainsKey(child.ID))
                            {
                                adGroupDic.Add(child.ID, child);
                            }
                        }
                    }
                }

                #endregion

                Monitor.MonitorInstance.ReportProgress(60);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Adgroup_Succeed, "");

                // Without keywords the method stops at 60 percent progress and returns campaigns
                // that carry only their ad groups.
                if (!includeKeywords)
                {
                    return campaignDic.Values;
                }

            
                #region load keywords from native

                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetching_Keywords, "");

                // All stored keywords are read at once and matched to the indexed ad groups by
                // ParentID.
                SEMObjectCommandResult<SEMObjectBase> childResultKeywords =
                    this.nativeDataService.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixKeyword);

                if (childResultKeywords.Result != null)
                {
                    foreach (SEMObjectBase child in childResultKeywords.Result)
                    {
                        SEMObjectBase adGroup;
                        adGroupDic.TryGetValue(child.ParentID, out adGroup);
                        // A keyword is attached only when its parent is a PhoenixAdGroup; a
                        // missing parent or any other kind of object drops it.
                        PhoenixAdGroup parent = adGroup as PhoenixAdGroup;
                        if (parent != null)
                        {
                            parent.Keywords.Add(child as SEMOrderItemBase);
                            child.Parent = parent;
                        }
                    }
                }

                Monitor.MonitorInstance.ReportProgress(100);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Keywords_Succeed, "");

                #endregion
                // Only campaigns are returned directly; ad groups and keywords are reached through
                // their parents.
                return campaignDic.Values;
            }
            catch
            {
                // Any exception is swallowed and turns into null, the same value used for an empty
                // campaign list.
                return null; 
            }
        }

        /// <summary>
        /// load keywords from native
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SEMObjectBase> GetKeywordsFromNative(SEMObjectBase parent)
        {
            // The list starts empty so that a null database result still returns an empty list
            // rather than null.
            List<SEMObjectBase> children = new List<SEMObjectBase>();
            //if this account is the current optimize account, 
            //we should return the local data which contains unsync operations.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                // The predicate accepts every object, so all keyword children the manager holds
                // for this parent are returned.
                children = SEMObjectManagementManager.Manager.GetChildObjects(
                    parent,
                    SEMObjectDetailType.PhoenixKeyword,
                    m => true);

                return children;
            }

            try
            {
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetching_Keywords, "");

                // Unlike the campaign loader, this query is scoped to the given parent.
                SEMObjectCommandResult<SEMObjectBase> result =
                    this.nativeDataService.GetObjectsByParentFromDB(parent, SEMObjectDetailType.PhoenixKeyword);

                if (result.Result != null)
                {
                    children.AddRange(result.Result);
                }

                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Keywords_Succeed, "");

                return children;
            }
            catch
            {
                // A failure returns null, while an empty read returns an empty list, so callers
                // can tell the two apart.
                return null;
            }
        }

        private SEMObjectBase GetCampaignFromNative(SEMObjectBase camp)
        {
            //if this account is the current optimize account, 
            //we should return the local data which contains unsync operations.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                // The object is returned as given, with no keywords added from the database.
                return camp;
            }

            try
            {
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetching_Campaigns, "");
                Monitor.MonitorInstance.ReportProgress(30);

                // The campaign's existing children are indexed by ID, keeping the first of any
                // duplicates, so keywords can be matched to them.
                Dictionary<long, SEMObjectBase> adGroupDic =
                    new Dictionary<long, SEMObjectBase>();

                foreach (SEMObjectBase child in camp.Children)
                {
                    if (!adGroupDic.ContainsKey(child.ID))
                    {
                        adGroupDic.Add(child.ID, child);
                    }
                }

                // This reads every keyword the native service returns, not only this campaign's;
                // those whose ParentID is not one of this campaign's ad groups are ignored.
                SEMObjectCommandResult<SEMObjectBase> childResult =
                    this.nativeDataService.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixKeyword);

                if (childResult.Result != null)
                {
                    foreach (SEMObjectBase child in childResult.Result)
                    {
                        // Keywords already held are skipped by ID, so repeating the call adds no
                        // duplicates; unlike the full loader, this step does not set the keyword's
                        // Parent.
                        if (adGroupDic.ContainsKey(child.ParentID))
                        {
                            PhoenixAdGroup parent = adGroupDic[child.ParentID] as PhoenixAdGroup;
                            // Keywords the ad group does not already hold are appended to it.
                            if (!parent.Keywords.Any(k => k.ID == child.ID))
                            {
                                parent.Keywords.Add(child as SEMOrderItemBase);
                            }
                        }
                    }
                }

                // Progress jumps from 30 to 100 because this loader has a single query step.
                Monitor.MonitorInstance.ReportProgress(100);
                Monitor.MonitorInstance.ReportMessage(SR.KT_Fetch_Campaign_Succeed, "");

                return camp;
            }
            catch
            {
                // On any exception the caller receives null instead of the campaign it passed in.
                return null;
            }
        }

        private bool HasNativeData()
        {
            //if this account is the current optimize account, 
            //we should return the local data which contains unsync operations.
            if (SEMObjectManagementManager.Manager.CurrentAccount != null &&
                SEMObjectManagementManager.Manager.CurrentAccount.ID == this.account.ID)
            {
                // An in-memory account counts as having local data only when it holds at least one
                // child.
                return SEMObjectManagementManager.Manager.CurrentAccount.Children.Count > 0;
            }



            try
            {
                // Local data means at least one stored campaign object; stored ad groups or
                // keywords alone do not count.
                SEMObjectCommandResult<SEMObjectBase> result =
                        this.nativeDataService.GetObjectsByObjectDetailTypeFromDB(SEMObjectDetailType.PhoenixCampaign);
                if (result.Result != null && result.Result.Count() > 0)
                {
                    return true;
                }

                return false;
            }
            catch
            {
                // A failing query counts as no local data, which sends reads online when native
                // fetch is preferred, except GetAllCampaigns when NeverFetchFromServer is set.
                return false;
            }
        }
    }
}
