/*
 * Routes cache, lookup and update calls for the current or a given SEM account to a data service
 * built by DataServiceFactroy, usually through its Business, Query, Update or Common part. Beidou
 * updates cast Business to BeidouBusiness and find the account by walking up from a parent object.
 * UpdateBeidouVT and UpdateBeidouRT also wrap their work in a nested progress level. The Phoenix
 * reads return an int code, where 3 means no current account, and the FC methods reshape those
 * results into campaign/unit trees or keyword name lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;

using GarveRel.SEMObjects;
using GarveRel.DataAccess;
using GarveRel.Shared;
using GarveRel.Beidou.Entity;
using GarveRel.Beidou;
using GarveRel.PhoenixManagementObjects;

namespace GarveRel.SEMObjectManagement
{
    public sealed partial class SEMObjectManagementManager : SEMManagementManagerBase, ISEMObjectManagementExt, ISEMObjectManagement
    {
        /// <summary>
        /// Unloads the account's cached business data synchronously. The as-cast turns a
        /// non-account object into a null account before it reaches the factory.
        /// </summary>
        public void CleanCache(SEMObjectBase account)
        {
            if (account == null) return;
            DataServiceFactroy.CreateDataService(account as SEMAccountBase, this.serviceProvider).Business.Unload(false);
        }

        /// <summary>
        /// Same as the one-argument overload, except the async flag is passed through to Unload
        /// instead of the fixed false.
        /// </summary>
        public void CleanCache(SEMObjectBase account, bool async)
        {
            if (account == null) return;
            DataServiceFactroy.CreateDataService(account as SEMAccountBase, this.serviceProvider).Business.Unload(async);
        }
        
        /// <summary>
        /// Only Beidou_CreativePeopleItem opts out of in-memory validation; every other detail type
        /// falls to the default branch and returns true.
        /// </summary>
        public bool IsNeedValidateMemory(SEMObjectDetailType semObjectDetailType)
        {
            switch (semObjectDetailType)
            {
                case SEMObjectDetailType.Beidou_CreativePeopleItem:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Resolves the id against the data service of currentAccount, not an account passed in.
        /// </summary>
        public SEMObjectBase GetObject(long id, SEMObjectDetailType detailType)
        {
            return DataServiceFactroy.CreateDataService(CurrentAccount, this.serviceProvider).Query.GetObject(id, detailType);
        }

        /// <summary>
        /// The factory is called with no account and no provider. The object is cast to
        /// SEMAccountBase for Common, so a non-account object is passed as null.
        /// </summary>
        public string GetDBFullName(SEMObjectBase obj)
        {
            return DataServiceFactroy.CreateDataService(null, null).Common.GetDBFullName(obj as SEMAccountBase);
        }

        /// <summary>
        /// Static and uses no instance state, so it can be called without a manager; it simply
        /// forwards to DBHelper.
        /// </summary>
        public static object GetSortByPropertyValue(SEMObjectBase val, string colname)
        {
            return DBHelper.GetSortByPropertyValue(val, colname);
        }

        /// <summary>
        /// Page number and page size go to the query unchanged; any paging validation happens in
        /// Query.
        /// </summary>
        public SEMObjectCommandResult<SEMObjectBase> GetObjectsBak(SEMAccountBase account, IEnumerable<SEMObjectBase> semObjects, SEMObjectDetailType type, int currentPageNum, int perPageCount)
        {
            return DataServiceFactroy.CreateDataService(account, this.serviceProvider).Query.GetObjectsBak(semObjects, type, currentPageNum, perPageCount);
        }
        
        public SEMObjectCommandResult<SEMObjectBase> GetObjectsBakByParent(SEMAccountBase account, SEMObjectBase parent, SEMObjectDetailType type, int currentPageNum, int perPageCount)
        {
            return DataServiceFactroy.CreateDataService(account, this.serviceProvider).Query.GetObjectsBakByParent(parent, type, currentPageNum, perPageCount);
        }

        /// <summary>
        /// Loads data for the currentAccount field, so it must be set before this is called.
        /// </summary>
        public void EnsureDataLoaded()
        {
            DataServiceFactroy.CreateDataService(currentAccount, this.serviceProvider).Business.EnsureDataLoaded();
        }

        /// <summary>
        /// Flushes the changed-object map of the current account through the Update part.
        /// </summary>
        public void CheckAndUpdateChangedQueue()
        {
            DataServiceFactroy.CreateDataService(this.currentAccount, this.serviceProvider).Update.UpdateChangedMap();
        }

        /// <summary>
        /// SQL is generated from the current account and user, then executed by a fresh
        /// RegionCategoryService.
        /// </summary>
        public void CreatBeidouCategory()
        {
            RegionCategoryService service = new RegionCategoryService();
            service.InsertCategory(RegionCategoryUtil.GenerateInsertSql(this.currentAccount, this.currentUser));
        }

        public void CreateRegion()
        {
            RegionCategoryUtil.CreateRegion(this.currentAccount, this.currentUser);
        }

        /// <summary>
        /// Opens a second progress level and reports 0.4 after the database update. It reports
        /// another 0.4 after revalidating the parent in memory, then closes the level. The account
        /// comes from the parent's Account ancestor.
        /// </summary>
        public void UpdateBeidouVT(SEMObjectBase parent, IEnumerable<BeidouPeople> semObjects)
        {
            SEMAccountBase account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            // 开始第二级任务
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateVT(parent, semObjects);

            // 报告完成进度
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            //内存校验
            using (ProgressTaskDisabler disbler = new ProgressTaskDisabler())
            {
                // Validation runs inside a ProgressTaskDisabler scope that is disposed before the
                // second 0.4 step is reported.
                var parents = new List<SEMObjectBase>();
                parents.Add(parent);
                // Only the single parent is passed, with the property name list AdGroupTargetType
                // and the flag false.
                this.ValidateInMemoryObjects(parents, new string[] { "AdGroupTargetType" }, false);
            }

            // 报告完成进度
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            // 终止第二级任务
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// Runs the post-download state update on the account's Business, cast to BeidouBusiness.
        /// </summary>
        public void UpdateStateAfterDownload(SEMAccountBase account)
        {
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateStateAfterDownload();
        }

        /// <summary>
        /// Pushes the given objects' trade/site prices to the database through BeidouBusiness.
        /// </summary>
        public void UpdateSiteTradePriceInAllAccountDownload(SEMAccountBase account, IEnumerable<SEMObjectBase> objs)
        {
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateTradeSitePriceDB(objs);
        }

        /// <summary>
        /// Same progress and validation sequence as UpdateBeidouVT, but applied to RT relations.
        /// </summary>
        public void UpdateBeidouRT(SEMObjectBase parent, IEnumerable<BeidouRTRelation> semObjects)
        {
            SEMAccountBase account = parent.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;

            // 开始第二级任务
            TaskRunner.TaskRunnerInstance.BeginNewLevelProgressTask();

            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateRT(parent, semObjects);

            // 报告完成进度
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            //内存校验
            using (ProgressTaskDisabler disbler = new ProgressTaskDisabler())
            {
                var parents = new List<SEMObjectBase>();
                parents.Add(parent);
                this.ValidateInMemoryObjects(parents, new string[] { "AdGroupTargetType" }, false);
            }

            // 报告完成进度
            TaskRunner.TaskRunnerInstance.EndProgressTask(TaskRunner.TaskRunnerInstance.AddProgressTask(0.4));

            // 终止第二级任务
            TaskRunner.TaskRunnerInstance.EndNewLevelProgressTask();
        }

        /// <summary>
        /// Each entry pairs a creative type with an id and one URL string. A null or empty list, or
        /// a parent with no Account ancestor, returns before any service is created.
        /// </summary>
        public void UpdateAllAccountCreativeImageURL(SEMObjectBase parentObject, List<KeyValuePair<BeidouCreativeType, KeyValuePair<long, string>>> adList)
        {
            if (adList == null || adList.Count() == 0) return;
            SEMAccountBase account = parentObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            if (account == null) return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateCreativeImageURLDB(adList);
        }

        /// <summary>
        /// Same guards as the other overload, but each id carries a pair of strings instead of one.
        /// </summary>
        public void UpdateAllAccountCreativeImageURL(SEMObjectBase parentObject, List<KeyValuePair<BeidouCreativeType, KeyValuePair<long, KeyValuePair<string, string>>>> adList)
        {
            if (adList == null || adList.Count() == 0) return;
            SEMAccountBase account = parentObject.GetParentByParentType(SEMObjectType.Account) as SEMAccountBase;
            if (account == null) return;
            DataService dataService = DataServiceFactroy.CreateDataService(account, this.serviceProvider);
            (dataService.Business as BeidouBusiness).UpdateCreativeImageURLDB(adList);
        }

        /// <summary>
        /// The out values are set first, so an early return still gives empty lists and an empty
        /// message. The result is 3 when there is no current account; otherwise it is whatever
        /// GetAllPhoenixCampGroup returns.
        /// </summary>
        public int GetCurrentPhoenixCampsAndGroupsFromDB(out List<PhoenixCampaign> camps, out List<PhoenixAdGroup> groups, out string errorMessage)
        {
            camps = new List<PhoenixCampaign>();
            groups = new List<PhoenixAdGroup>();
            errorMessage = "";
            if (this.currentAccount == null)
                return 3; // 用户未找到

            // The query is keyed only by the account's ID; the factory below gets no account or
            // provider.
            long accountId = this.currentAccount.ID;

            // 使用DB查询最新的推广组
            int retCode = DataServiceFactroy.CreateDataService(null, null).Common.GetAllPhoenixCampGroup(accountId, out camps, out groups, out errorMessage);

            return retCode;
        }

        /// <summary>
        /// Uses the same code convention as the campaign read: 3 for no current account, otherwise
        /// the Common result for this one group.
        /// </summary>
        public int GetCurrentPhoenixKeywordsFromDB(long groupId, out List<PhoenixOrderItem> keywords, out string errorMessage)
        {
            keywords = new List<PhoenixOrderItem>();
            errorMessage = "";
            if (this.currentAccount == null)
                return 3; // 用户未找到

            return DataServiceFactroy.CreateDataService(null, null).Common.GetAllPhoenixKeywords(this.currentAccount.ID, groupId, out keywords, out errorMessage);
        }

        /// <summary>
        /// Overload for several groups in a single query, with the same early return code of 3.
        /// </summary>
        public int GetCurrentPhoenixKeywordsFromDB(long[] groupIds, out List<PhoenixOrderItem> keywords, out string errorMessage)
        {
            keywords = new List<PhoenixOrderItem>();
            errorMessage = "";
            if (this.currentAccount == null)
                return 3; // 用户未找到

            return DataServiceFactroy.CreateDataService(null, null).Common.GetAllPhoenixKeywords(this.currentAccount.ID, groupIds, out keywords, out errorMessage);
        }

        /// <summary>
        /// Builds a two-level tree of BeidouFCCampaign nodes holding BeidouFCUnit children. A
        /// failure code is returned unchanged with an empty list.
        /// </summary>
        public int GetCurrentPhoenixCampsFromDB(out List<BeidouFCBase> camps, out string errorMessage)
        {
            List<PhoenixCampaign> phoenixCamps = null;
            List<PhoenixAdGroup> phoenixGroups = null;
            camps = new List<BeidouFCBase>();
            int retCode = this.GetCurrentPhoenixCampsAndGroupsFromDB(out phoenixCamps, out phoenixGroups, out errorMessage);
            // Both lists must be non-empty. Iteration runs over groups, so a campaign with no
            // groups never appears.
            if (retCode == 0 && phoenixCamps.Count > 0 && phoenixGroups.Count > 0)
            {
                // Example: groups A and B have ParentID 1 and group C has ParentID 2, giving keys
                // 1 and 2. If campaign 2 is missing or marked DELETE, only campaign 1 with units A
                // and B is added.
                foreach (var campaignGroups in phoenixGroups.GroupBy(g => g.ParentID))
                {
                    // Linear search of the campaigns for each group key; if several campaigns
                    // share an ID, the first one wins.
                    var camp = phoenixCamps.Where(cam => cam.ID == campaignGroups.Key).FirstOrDefault();
                    if(camp != null && camp.LocalStatus != SEMObjectStatus.DELETE)
                    {
                        BeidouFCCampaign fcCampaign = new BeidouFCCampaign(camp.ID, camp.Name);
                        // Groups are viewed as SEMObjectBase to read LocalStatus, ID and Name. A
                        // campaign whose groups are all deleted is still added, with no children.
                        foreach (var adGroup in campaignGroups.Cast<SEMObjectBase>())
                        {
                            if(adGroup.LocalStatus != SEMObjectStatus.DELETE)
                            {
                                BeidouFCUnit fcUnit = new BeidouFCUnit(adGroup.ID, adGroup.Name);
                                fcCampaign.Children.Add(fcUnit);
                            }
                        }
                        camps.Add(fcCampaign);
                    }
                }
            }
            return retCode;
        }

        /// <summary>
        /// Flattens the group's keywords to their names, dropping those marked DELETE. On a
        /// non-zero code the list stays empty and the code is returned.
        /// </summary>
        public int GetCurrentFCKeywordsFromDB(long groupId, out List<string> keywords, out string errMsg)
        {
            List<PhoenixOrderItem> phoenixKeywords = null;
            keywords = new List<string>();
            int retCode = this.GetCurrentPhoenixKeywordsFromDB(groupId, out phoenixKeywords, out errMsg);
            if (retCode == 0 && phoenixKeywords.Count > 0)
            {
                keywords = phoenixKeywords.Where(j => j.LocalStatus != SEMObjectStatus.DELETE).Select(j => j.Name).ToList();
            }
            return retCode;
        }

        /// <summary>
        /// Array version of the name flattening; keywords from all groups end up in one list with
        /// no deduplication.
        /// </summary>
        public int GetCurrentFCKeywordsFromDB(long[] groupIds, out List<string> keywords, out string errMsg)
        {
            List<PhoenixOrderItem> phoenixKeywords = null;
            keywords = new List<string>();
            int retCode = this.GetCurrentPhoenixKeywordsFromDB(groupIds, out phoenixKeywords, out errMsg);
            if (retCode == 0 && phoenixKeywords.Count > 0)
            {
                keywords = phoenixKeywords.Where(j => j.LocalStatus != SEMObjectStatus.DELETE).Select(j => j.Name).ToList();
            }
            return retCode;
        }
    }
}
