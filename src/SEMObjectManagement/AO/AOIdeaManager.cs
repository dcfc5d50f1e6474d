/*
 * Holds the downloaded optimization suggestion packages and serves filtered lists of ideas from
 * them, keeping at most one package per type when packages arrive through AddPackage. Packages
 * come in through AddPackage or Load. DataBind then walks every idea and sub-idea, attaching
 * strategies and resolving each data item's Target to a loaded SEM object or to a newly built
 * keyword. GetAllIdeas and GetOriginalIdea read that bound data, Save and Load persist the list
 * with BinaryFormatter, and Clear undoes the binding before emptying the list. AddPackage and both
 * public DataBind overloads lock on the instance.
 */
using System;
using System.Collections.Generic;
using GarveRel.PhoenixManagementObjects;
using GarveRel.SEMObjects;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Linq;
using GarveRel.PhoenixManagementObjects.AO.Online;
using GarveRel.Shared;

namespace GarveRel.SEMObjectManagement.AO
{
    public class AOIdeaManager
    {
        /// <summary>
        /// GetAOPackage returns the first package of a type, and AddPackage never adds a second
        /// package of a type already present.
        /// </summary>
        private List<AOPackage> packages = new List<AOPackage>();

        private int currentRegionId = -1;

        /// <summary>
        /// Read and written only through HasCallGeneratedCWSuccessful; nothing in this class sets
        /// it.
        /// </summary>
        private bool hasCallGeneratedCW;

        public AOIdeaManager()
        {
        }

        /// <summary>
        /// 优化建议包列表
        /// </summary>
        public List<AOPackage> Packages
        {
            get
            {
                return packages;
            }
        }

        /// <summary>
        /// 将优化建议包加入管理列表
        /// </summary>
        /// <param name="package"></param>
        public void AddPackage(AOPackage package)
        {
            // The lookup and the remove/add run under one lock, shared with DataBind, so two
            // arrivals of the same type cannot both add and the list does not change while
            // DataBind enumerates it.
            lock (this)
            {
                var existPackge = this.GetAOPackage(package.PackageType);

                // A type not yet held is added. A failed download always replaces the stored
                // package, and a completed one replaces it only while the stored one is still
                // Downloading. Anything else is dropped; for example, a Downloading package
                // arriving while a completed one is stored leaves the stored one in place.
                if (existPackge == null)
                {
                    packages.Add(package);
                }
                else if (package.Status == AOPackageStatus.DownLoadFailed ||
                    (package.Status == AOPackageStatus.DownLoadCompleted && existPackge.Status == AOPackageStatus.Downloading))
                {
                    packages.Remove(existPackge);
                    packages.Add(package);
                }
            }
        }

        /// <summary>
        /// 根据默认筛选条件AOFilter中的包类型，取出全部优化建议
        /// </summary>
        /// <returns></returns>
        public List<AOIdeaBase> GetAllIdeas(AOFilter filter)
        {
            var totalIdeas = new List<AOIdeaBase>();

            // With no filter or no current account the result is an empty list, never null; the
            // account is needed to ask AODownloadManager whether a package is still downloading.
            if (null == filter || null == SEMObjectManagementManager.Manager.CurrentAccount)
            {
                return totalIdeas;
            }

            List<AOIdeaBase> ideaList = new List<AOIdeaBase>();

            // 全部优化建议
            if (filter.PackageType == AOPackageType.All && null != packages)
            {

                // Highest rank comes first: FeedBack, Competitor, UserInfo, CoreWordExtension,
                // Local, then unranked types. OrderByDescending is stable, so equal ranks keep
                // list order. Packages still downloading for the account, or holding no ideas, are
                // skipped; a specific type goes through the same checks below.
                foreach (AOPackage package in packages.OrderByDescending(x => GetRank(x.PackageType)))
                {
                    if (AODownloadManager.Instance.IsPackageDownloading(SEMObjectManagementManager.Manager.CurrentAccount, 
                        package.PackageType) || package.IsEmpty())
                    {
                        continue;
                    }

                    ideaList.AddRange(package.AOIdeaList);
                }               
            }
            else
            {
                AOPackage package = GetAOPackage(filter.PackageType);
                if (null != package 
                    && !AODownloadManager.Instance.IsPackageDownloading(SEMObjectManagementManager.Manager.CurrentAccount,
                    package.PackageType)
                    && !package.IsEmpty())
                {
                    ideaList.AddRange(package.AOIdeaList);
                }
            }

            foreach (AOIdeaBase idea in ideaList)
            {
                //按推广计划筛选时，账户层级的建议也需要显示
                if (filter.ObjectDetailType.HasValue)
                {
                    // A campaign filter also lets account-level ideas through, while any other
                    // detail-type filter keeps only ideas of exactly that type; without
                    // ObjectDetailType every idea goes on to IsSatisfiedForDisplay.
                    if ((filter.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign)
                        && (idea.ObjectDetailType == SEMObjectDetailType.PhoenixCampaign
                        || idea.ObjectDetailType == SEMObjectDetailType.PhoenixAccount))
                    {
                        //do nothing
                    }
                    else if (filter.ObjectDetailType.Value != idea.ObjectDetailType)
                    {
                        continue;
                    }
                }

                AOIdeaBase filteredIdea = null;
                // IsSatisfiedForDisplay decides visibility and supplies the idea to show, which
                // may differ from the stored one; a true result with a null idea is still dropped.
                if (idea.IsSatisfiedForDisplay(filter, out filteredIdea) && null != filteredIdea)
                {
                    totalIdeas.Add(filteredIdea);
                }
            }
    
            return totalIdeas;
        }


        /// <summary>
        /// 获取优化建议
        /// </summary>
        /// <param name="idea"></param>
        /// <returns></returns>
        public AOIdeaBase GetUpdatedIdea(AOIdeaBase idea, AOFilter filter)
        {
            AOIdeaBase updateIdea = null;
            // A null idea returns null without any check; otherwise the out idea is returned when
            // the check passes, and it can itself be null.
            if (null != idea && idea.IsSatisfiedForDisplay(filter, out updateIdea))
            {
                return updateIdea;
            }

            return null;
        }

        /// <summary>
        /// 获得优化建议包
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public AOPackage GetAOPackage(AOPackageType type)
        {
            // Linear search in list order; returns null when no package of that type is held.
            foreach (AOPackage package in packages)
            {
                if (package.PackageType == type)
                {
                    return package;
                }
            }

            return null;
        }

        /// <summary>
        /// 返回与被刷新的建议完全等价的建议
        /// </summary>
        /// <param name="idea"></param>
        /// <returns>与被刷新的建议完全等价的建议，若找不到，则返回null</returns>
        public AOIdeaBase GetOriginalIdea(AOIdeaBase idea)
        {
            AOIdeaBase originalIdea = null;

            if (null != Packages)
            {
                // Every matching idea in every non-empty package is examined without breaking out,
                // so when several match, the last one found is returned.
                foreach (AOPackage pkg in Packages)
                {
                    if (!pkg.IsEmpty())
                    {
                        foreach (AOIdeaBase ip in pkg.AOIdeaList)
                        {
                            if (idea.ID == ip.ID)
                            {
                                // For IDs 202, 103 and 104 the stored idea is a group: the match
                                // is the sub-idea whose first data item has the same ID as the
                                // given idea's first data item, so both DataItems lists need at
                                // least one entry.
                                if (idea.ID == 202 || idea.ID == 103 || idea.ID == 104)
                                {
                                    foreach (AOIdeaBase ipSub in ip.SubIdeaList)
                                    {
                                        if (ipSub.DataItems[0].ID == idea.DataItems[0].ID)
                                        {
                                            originalIdea = ipSub;
                                        }
                                    }
                                    continue;
                                }

                                if (idea.ID == 303)
                                {
                                    // For ID 303 the stored idea matches only when both carry an
                                    // equal "startype" value; a given idea without that key never
                                    // matches.
                                    if (idea.Properties.ContainsKey("startype")
                                        && idea.Properties["startype"].Equals(ip.Properties["startype"]))
                                    {
                                        originalIdea = ip;
                                    }
                                    continue;
                                }

                                originalIdea = ip;
                            }
                        }
                    }
                }
            }

            return originalIdea;
        }

        /// <summary>
        /// 优化建议包是否为空
        /// </summary>
        /// <returns></returns>
        public bool IsEmpty()
        {
            if (packages.Count == 0)
            {
                return true;
            }

            return packages.All(x => x.IsEmpty());
        }

        /// <summary>
        /// 当前地域ID,-1表示不限
        /// </summary>
        public int CurrentRegionId
        {
            get { return currentRegionId; }
            set { currentRegionId = value; }
        }

        public bool HasCallGeneratedCWSuccessful
        {
            get 
            {
                return this.hasCallGeneratedCW;
            }
            set
            {
                this.hasCallGeneratedCW = value;
            }
        }

        #region private methods

        /// <summary>
        /// 返回优化建议包的排序优先级，值越大越靠前
        /// </summary>
        /// <param name="pkgType"></param>
        /// <returns></returns>
        private int GetRank(AOPackageType pkgType)
        {
            // Types not listed get -1, so they sort after every ranked package in GetAllIdeas.
            if (pkgType == AOPackageType.Local)
            {
                return 1;
            }   
            else if (pkgType == AOPackageType.CoreWordExtension)
            {
                return 2;
            }
            else if (pkgType == AOPackageType.UserInfo)
            {
            return 3;
            }
            else if (pkgType == AOPackageType.Competitor)
            {
                return 4;
            }
            else if (pkgType == AOPackageType.FeedBack)
            {
                return 5;
            }

            return -1;
        }

        #endregion private methods

        /// <summary>
        /// 在从OTA下载推广计划和单元之后调用此方法
        /// </summary>
        public void DataBind()
        {
            lock (this)
            {
                foreach (AOPackage pkg in this.packages)
                {
                    if (pkg.AOIdeaList != null)
                    {
                        // Packages whose Status is still Downloading are left unbound here; the
                        // DataBind(AOPackage) overload binds a package's ideas regardless of
                        // status.
                        if (pkg.Status != AOPackageStatus.Downloading)
                        {
                            foreach (AOIdeaBase idea in pkg.AOIdeaList)
                            {
                                this.DataBind(idea);
                            }
                        }
                    }
                }
            }
        }

        public void DataBind(AOPackage p)
        {
            // The lock is re-entrant, so a thread already holding it may call this; a null package
            // or a null idea list does nothing.
            lock (this)
            {
                if (p != null && p.AOIdeaList != null)
                {
                    foreach (AOIdeaBase idea in p.AOIdeaList)
                    {
                        this.DataBind(idea);
                    }
                }
            }
        }

        /// <summary>
        /// 把AO单里的数据转换为对象
        /// </summary>
        /// <param name="idea"></param>
        private void DataBind(AOIdeaBase idea)
        {
            // Sub-ideas are bound first, recursively, so one call binds a group idea and
            // everything nested under it; ideas without data items get no strategies and no
            // targets.
            if (idea.SubIdeaList != null && idea.SubIdeaList.Count > 0)
            {
                foreach (AOIdeaBase subIdea in idea.SubIdeaList)
                {
                    this.DataBind(subIdea);
                }
            }

            if (null != idea.DataItems && idea.DataItems.Count > 0)
            {
                idea.OptimizeStrategy = AOStrategyFactory.Instance.GetStrategy(idea.ObjectDetailType);

                if (idea.ObjectDetailType == SEMObjectDetailType.PhoenixKeyword)
                {
                    // Only keyword ideas get a display strategy; ideas of other types keep
                    // whatever IdeaShowStrategy they already had.
                    idea.IdeaShowStrategy = AODisplayStrategyFactory.Instance.GetStrategy(idea.ObjectDetailType);
                }

                foreach (AOIdeaItemBase item in idea.DataItems)
                {
                    // A positive ID resolves to the already loaded object with that ID and detail
                    // type. An ID of 0 or below builds a new keyword from the item, which is the
                    // case for every item made by AOOnlineDataManager.BuildSuggestion.
                    if (item.ID > 0)
                    {
                        item.Target = SEMObjectManagementManager.Manager.GetObject(item.ID, item.ObjectDetailType);
                    }
                    else
                    {
                        item.Target = PhoenixUtility.CreateKeyword(item);
                    }
                }

                //If exist status==2
                if (idea.SuggestType == SuggestType.MoreKeyword)
                {
                    // For recommended-keyword suggestions, each item whose word already exists
                    // under the suggested campaign and group is marked Exist; items not found keep
                    // their status.
                    foreach (AOIdeaItemBase item in idea.DataItems)
                    {
                        if (this.HasKeywordExists(item))
                        {
                            item.Status = OptimizeStatus.Exist;
                        }
                    }
                }
            }
        }

        private bool HasKeywordExists(AOIdeaItemBase item)
        {
            try
            {
                // These are the keys BuildSuggestion fills. The (long) casts unbox, so the IDs
                // must have been stored as long, as Int64.Parse does there; a value of another
                // type throws and the catch reports false.
                string keyword = item.Properties["showword"] as string;
                string campName = (string)item.Properties["recmplanname"];

                string adgroupName = (string)item.Properties["recmunitname"];
                long campID = (long)item.Properties["recmplanid"];
                long adgroupID = (long)item.Properties["recmunitid"];

                SEMObjectBase campObj = SEMObjectManagementManager.Manager.GetObject(campID, SEMObjectDetailType.PhoenixCampaign);

                // The campaign is looked up by ID first. If it is absent or ToBeDeleted, the
                // account's first child with an exactly equal, non-empty name is used, and a
                // campaign that is still missing or ToBeDeleted means the keyword does not exist.
                if (campObj == null || campObj.LocalStatus == SEMObjectStatus.ToBeDeleted)
                {
                    campObj = SEMObjectManagementManager.Manager.CurrentAccount.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(campName));
                }

                if (campObj == null || campObj.LocalStatus == SEMObjectStatus.ToBeDeleted)
                {
                    return false;
                }

                SEMObjectBase adgroupObj = SEMObjectManagementManager.Manager.GetObject(adgroupID, SEMObjectDetailType.PhoenixAdGroup);

                // The group uses the same fallback from ID to name, searching by name only among
                // the resolved campaign's children.
                if (adgroupObj == null || adgroupObj.LocalStatus == SEMObjectStatus.ToBeDeleted)
                {
                    adgroupObj = campObj.Children.FirstOrDefault(x => !string.IsNullOrEmpty(x.Name) && x.Name.Equals(adgroupName));
                }

                if (adgroupObj == null || adgroupObj.LocalStatus == SEMObjectStatus.ToBeDeleted)
                {
                    return false;
                }

                // A keyword counts only if it is not ToBeDeleted and its name equals the suggested
                // word exactly, by case-sensitive comparison; a group that is not a PhoenixAdGroup
                // throws and ends in the catch.
                var keywordObj = (adgroupObj as PhoenixAdGroup).Keywords.FirstOrDefault(x => x.LocalStatus != SEMObjectStatus.ToBeDeleted &&
                                                                                        !string.IsNullOrEmpty(x.Name) &&
                                                                                        x.Name.Equals(keyword));
                return keywordObj != null;
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
                return false;
            }
        }

        #region for suggestions serialization

        /// <summary>
        /// 序列化地保存在文件中
        /// </summary>
        /// <param name="fileName"></param>
        public void Save(string fileName)
        {
            try
            {
                // Nothing is written when no package holds ideas, and this early return also
                // leaves any file already at that path in place.
                if (packages.Count == 0 || packages.All(x => x.IsEmpty()))
                {
                    return;
                }

                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // The whole package list, with everything reachable from it, goes into one
                    // binary stream; any failure is logged and swallowed, so callers see no error.
                    formatter.Serialize(fs, packages);
                }
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
            }
        }

        /// <summary>
        /// 从磁盘中还原优化建议包
        /// </summary>
        /// <param name="fileName"></param>
        public void Load(string fileName)
        {
            try
            {
                // A missing file leaves the current packages untouched and skips DataBind.
                if (!File.Exists(fileName))
                {
                    return;
                }

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // If the stream does not hold a List<AOPackage>, the cast gives null and the
                    // current packages are kept, though DataBind still runs on them.
                    var tempPackages = formatter.Deserialize(fs) as List<AOPackage>;
                    if (tempPackages != null)
                    {
                        // Every restored package is flagged NeedFlashDataUpdated, and the DataBind
                        // that follows resolves item Targets and strategies again against the
                        // objects loaded now.
                        tempPackages.ForEach(x => x.NeedFlashDataUpdated = true);
                        packages = tempPackages;
                    }
                }

                DataBind();
            }
            catch(Exception e)
            {
                LogUtil.Error(e.Message);
            }
        }

        /// <summary>
        /// 删除磁盘中保存的序列化文件
        /// </summary>
        /// <param name="fileName"></param>
        public void Delete(string fileName)
        {
            try
            {
                // A missing file is not an error; a failing delete is logged and swallowed.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
            }
            catch (Exception e)
            {
                LogUtil.Error(e.Message);
            }
        }

        /// <summary>
        /// 清除处理对象从服务器返回的信息
        /// </summary>
        public void Clear()
        {
            //Release reference of object cached by data_items
            foreach (AOPackage package in this.packages)
            {
                if (package.AOIdeaList != null)
                {
                    foreach (AOIdeaBase idea in package.AOIdeaList)
                    {
                        this.ReleaseReference(idea);
                    }
                }
            }
            // Bindings are released for all ideas first, then each package clears itself, and
            // finally the list is emptied, after which GetAOPackage returns null for every type
            // and IsEmpty is true.
            foreach (AOPackage package in this.packages)
            {
                package.Clear();
            }
            this.packages.Clear();
        }

        /// <summary>
        /// Release reference of object cached by data_items
        /// </summary>
        /// <param name="idea"></param>
        private void ReleaseReference(AOIdeaBase idea)
        {
            // Mirrors DataBind(AOIdeaBase): sub-ideas are handled first, then the strategies and
            // every item's Target set there are reset to null, so the ideas stop referencing
            // loaded SEM objects.
            if (idea.SubIdeaList != null && idea.SubIdeaList.Count > 0)
            {
                foreach (AOIdeaBase item in idea.SubIdeaList)
                {
                    this.ReleaseReference(item);
                }
            }

            idea.IdeaShowStrategy = null;
            idea.OptimizeStrategy = null;

            if (idea.DataItems != null)
            {
                idea.DataItems.ForEach(x => x.Target = null);
            }
        }
        #endregion
    }
}
