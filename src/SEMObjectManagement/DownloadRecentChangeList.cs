/*
 * Builds a per-object record of what changed on the server since the last download for one
 * account, and hands it to DownloadRecentManager. Start runs three steps in order: it resets the
 * deleted-ID lists, asks PhoenixOnlineService for the last download times, then fetches and parses
 * the change lists. Parsing goes from campaigns to ad groups, then to creatives, keywords and
 * sublink ads, because each lower level skips changes whose parent is already marked Deleted.
 * Deleted objects found locally are then collected, with their children, into one
 * ChangedItemsForAccount. That object is registered under the account ID in the shared
 * AccountChangedList before it is filled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using com.phoenix.v3;
using GarveRel.SEMObjects;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared;
using GarveRel.OptionConfig;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 下载变动列表
    /// </summary>
    public class DownloadRecentChangeList
    {
        /// <summary>
        /// Account whose changes are downloaded; it is used for the service calls and local
        /// lookups, and its ID is the key in AccountChangedList.
        /// </summary>
        private SEMAccountBase account;
        /// <summary>
        /// Campaigns to check; when null, UpdateNoChangedCampaigns falls back to all of the
        /// account's campaigns.
        /// </summary>
        private IEnumerable<SEMCampaignBase> campaigns;
        private bool isIncludedFolders;

        /// <summary>
        /// Campaign IDs grouped by their last download date. TryGetCampaginTimeList fills it in
        /// GetRequestStartTime and the service's DownloadChangedList reads it, so
        /// GetRequestStartTime must run first.
        /// </summary>
        private Dictionary<DateTime?, List<long>> lastDownloadDateCampaignList;
        /// <summary>
        /// Campaign changes for the account paired with a date. It is another out value of
        /// TryGetCampaginTimeList and another input to the service's DownloadChangedList.
        /// </summary>
        private KeyValuePair<ChangedCampaignIdType[], DateTime?> changedCampainsByAccount;
        /// <summary>
        /// Per-type IDs that are still marked Deleted after CheckChangedObjects. Each list is
        /// written at the end of its Changed* method and read by CacheDeletedSEMObject.
        /// </summary>
        private List<long> deletedKeywordIds;
        private List<long> deletedAdIds;
        private List<long> deletedCampaignIds;
        private List<long> deletedAdgroupIds;
        private List<long> deletedSublinkAdIds;

        /// <summary>
        /// Set by Start once DownloadChangedList returns, including when that method returned early
        /// on hasException; not set when Start stops before it.
        /// </summary>
        public bool downloadCompelete;
        /// <summary>
        /// Checked between steps: when it is true at a check, the current method returns and none
        /// of the later steps run.
        /// </summary>
        public bool hasException;
        /// <summary>
        /// Receives a progress message before each phase. It is invoked without a null check, so it
        /// must be assigned before Start.
        /// </summary>
        public Action<string> RefreshProgress;

        /// <summary>
        /// 构造函数
        /// </summary>
        public DownloadRecentChangeList(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns, bool isIncludedFolders)
        {
            this.account = account;
            this.campaigns = campaigns;
            this.isIncludedFolders = isIncludedFolders;

            this.downloadCompelete = false;
            this.hasException = false;
        }

        /// <summary>
        /// 开始
        /// </summary>
        public void Start()
        {
            // Runs first so every deleted-ID list is an empty list rather than null. A Changed*
            // method that returns early on null input leaves its list empty for
            // CacheDeletedSEMObject to look up.
            InitParameter();

            if (this.hasException)
            {
                return;
            }

            // Must come before DownloadChangedList, which passes on lastDownloadDateCampaignList
            // and changedCampainsByAccount that are filled here.
            GetRequestStartTime();

            if (this.hasException)
            {
                return;
            }

            DownloadChangedList(account, campaigns);

            this.downloadCompelete = true;
        }

        /// <summary>
        /// 初始化参数
        /// </summary>
        private void InitParameter()
        {
            deletedKeywordIds = new List<long>();
            deletedAdIds = new List<long>();
            deletedCampaignIds = new List<long>();
            deletedAdgroupIds = new List<long>();
            deletedSublinkAdIds = new List<long>();
        }

        /// <summary>
        /// 获取上次更新时间
        /// </summary>
        private void GetRequestStartTime()
        {
            RefreshProgress(SR.GetLastDownloadDate_Recent);

            // The returned start time and the account end time are written straight into
            // DownloadRecentManager.Instance. The other two out values stay on this instance for
            // the next step.
            DownloadRecentManager.Instance.startTime = PhoenixOnlineService.OnlineService.TryGetCampaginTimeList(
                account, campaigns, out DownloadRecentManager.Instance.accountEndTime, out changedCampainsByAccount,
                out lastDownloadDateCampaignList);
        }

        /// <summary>
        /// 下载变动列表
        /// </summary>
        private void DownloadChangedList(SEMAccountBase account, IEnumerable<SEMCampaignBase> campaigns)
        {
            RefreshProgress(SR.GetChangedList_Recent);

            // Out values of the service call below: per-campaign end times, the full campaign
            // change list, and one change list per object type.
            Dictionary<long, DateTime?> campaignEndTime = null;
            // The full list is used only to find unchanged campaigns; campaignChangedIds feeds
            // ChangedCampaigns.
            List<ChangedCampaignIdType> totalCampaignChanges = null;   //计划变动总列表
            List<ChangedCampaignIdType> campaignChangedIds = null;     //计划变动列表
            List<ChangedAdgroupIdType> adgroupChangedIds = null;      //单元变动列表
            List<ChangedItemType> creativeChangedIds = null;       //创意变动列表
            List<ChangedItemType> keywordChangedIds = null; //关键词变动列表
            List<ChangedNewCreativeType> sublinkAdChangedIds = null; //子链变动列表

            // Fills every local declared above through out parameters; the shown code does not set
            // hasException, so the check below only acts if it is set elsewhere.
            PhoenixOnlineService.OnlineService.DownloadChangedList(
                account, campaigns, lastDownloadDateCampaignList, changedCampainsByAccount, out campaignEndTime,
                out totalCampaignChanges, out campaignChangedIds, out adgroupChangedIds, out creativeChangedIds, out keywordChangedIds,
                out sublinkAdChangedIds);

            if (this.hasException)
            {
                return;
            }

            // Every dictionary is created empty so the parsers and readers of AccountChangedList
            // can add and look up without null checks. CampaignIds is later replaced by
            // UpdateNoChangedCampaigns.
            var changedItems = new ChangedItemsForAccount();
            changedItems.AdItems = new Dictionary<long, SEMObjectServerStatus>();
            changedItems.KeywordItems = new Dictionary<long, SEMObjectServerStatus>();
            changedItems.AdgroupItems = new Dictionary<long, SEMObjectServerStatus>();
            changedItems.CampaignItems = new Dictionary<long, SEMObjectServerStatus>();
            changedItems.SublinkAdItems = new Dictionary<long, SEMObjectServerStatus>();
            changedItems.CampaignIds = new Dictionary<long, DateTime?>();

            changedItems.DeletedAds = new Dictionary<long, SEMObjectBase>();
            changedItems.DeletedKeywords = new Dictionary<long, SEMObjectBase>();
            changedItems.DeletedCampaigns = new Dictionary<long, SEMObjectBase>();
            changedItems.DeletedAdgroups = new Dictionary<long, SEMObjectBase>();
            changedItems.DeletedSublinkAds = new Dictionary<long, SEMObjectBase>();

            if (this.hasException)
            {
                return;
            }

            // The shared AccountChangedList is locked while adding. The object is registered
            // before it is filled, so entries parsed below are visible through the same reference.
            lock (PhoenixOnlineService.AccountChangedList)
            {
                PhoenixOnlineService.AccountChangedList.Add(account.ID, changedItems);
            }

            if (this.hasException)
            {
                return;
            }

            RefreshProgress(SR.ParseChangedList_Recent);

            // Order matters. Campaigns are parsed before ad groups, and both before creatives,
            // keywords and sublink ads, since those parsers read CampaignItems and AdgroupItems to
            // skip children of deleted parents.
            UpdateNoChangedCampaigns(changedItems, totalCampaignChanges, campaignEndTime);
            if (this.hasException)
            {
                return;
            }
            ChangedCampaigns(changedItems, campaignChangedIds);
            if (this.hasException)
            {
                return;
            }
            ChangedAdGroups(changedItems, adgroupChangedIds);
            if (this.hasException)
            {
                return;
            }
            ChangedCreatives(changedItems, creativeChangedIds);
            if (this.hasException)
            {
                return;
            }
            ChangedKeywords(changedItems, keywordChangedIds);
            if (this.hasException)
            {
                return;
            }
            ChangedSublinkAds(changedItems, sublinkAdChangedIds);
            if (this.hasException)
            {
                return;
            }

            // Runs after all parsers because it reads the deleted-ID lists they set and adds child
            // entries to their status maps.
            CacheDeletedSEMObject(changedItems);
            if (this.hasException)
            {
                return;
            }

            // Published to the manager only when every step above ran; an early return skips this
            // assignment.
            DownloadRecentManager.Instance.changedItems = changedItems;
        }

        /// <summary>
        /// Finds campaigns with no change code from 1 to 12 in the full change list and updates
        /// their last download date through DownloadRecentUtility. It then stores the per-campaign
        /// end times as changedItems.CampaignIds.
        /// </summary>
        private void UpdateNoChangedCampaigns(ChangedItemsForAccount changedItems, List<ChangedCampaignIdType> totalChanges, Dictionary<long, DateTime?> campaignsEndTime)
        {
            IEnumerable<SEMObjectBase> objs = null;
            if (campaigns == null)
            {
                objs = account.Campaigns;
            }
            else
            {
                objs = campaigns.Cast<SEMObjectBase>();
            }

            var noChangedCampaignIds = new List<long>();

            // Codes 1 to 12 are the ones the parsers below handle. For campaigns {10, 20, 30} and
            // changes {20 with code 4, 30 with code 15}, only code 4 counts, so 10 and 30 are
            // unchanged.
            noChangedCampaignIds.AddRange(
                objs.Select(x => x.ID).Except(totalChanges.Where(x => x.@operator <= 12).Select(x => x.campaignId)).ToList());

            if (noChangedCampaignIds != null && noChangedCampaignIds.Count > 0)
            {
                // campaignsEndTime is passed by ref, so the utility may update or replace it
                // before it is stored below.
                DownloadRecentUtility.UpdateCampaignLastDownloadDate(account, objs, noChangedCampaignIds, ref campaignsEndTime);
            }

            changedItems.CampaignIds = campaignsEndTime;
        }

        /// <summary>
        /// Folds campaign change codes into one status per campaign: 2 gives Deleted, 1 gives
        /// Modified and 3 gives New. Several changes to one campaign merge in list order, e.g.
        /// codes 3 then 2 for ID 7 first add New, then overwrite it with Deleted. Unlike the other
        /// parsers, this one has no null check on its input list.
        /// </summary>
        private void ChangedCampaigns(ChangedItemsForAccount changedItems, List<ChangedCampaignIdType> campaignChangedIds)
        {
            SEMObjectServerStatus newStatus;

            foreach (var change in campaignChangedIds)
            {
                newStatus = SEMObjectServerStatus.Nothing;
                // Existing entry: code 2 always overrides. Code 3 only upgrades Nothing to New,
                // and code 1 turns Nothing or New into Modified while leaving Deleted or Modified
                // as is.
                if (changedItems.CampaignItems.TryGetValue(change.campaignId, out newStatus))
                {
                    if (change.@operator == 2)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 1)
                    {
                        // A code 1 change is dropped whenever GetObject finds the campaign
                        // locally, so any earlier status for that campaign stays unchanged.
                        if (SEMObjectManagementManager.Manager.GetObject(change.campaignId, SEMObjectDetailType.PhoenixCampaign) != null)
                        {
                            continue;
                        }
                        if (newStatus == SEMObjectServerStatus.Nothing || newStatus == SEMObjectServerStatus.New)
                        {
                            newStatus = SEMObjectServerStatus.Modified;
                        }
                    }
                    else if (change.@operator == 3)
                    {
                        if (newStatus == SEMObjectServerStatus.Nothing)
                        {
                            newStatus = SEMObjectServerStatus.New;
                        }
                    }
                    changedItems.CampaignItems[change.campaignId] = newStatus;
                }
                else
                {
                    // First change seen for this campaign. An unknown code gives Nothing, which is
                    // logged and not stored.
                    if (change.@operator == 2)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 1)
                    {
                        if (SEMObjectManagementManager.Manager.GetObject(change.campaignId, SEMObjectDetailType.PhoenixCampaign) != null)
                        {
                            continue;
                        }
                        newStatus = SEMObjectServerStatus.Modified;
                    }
                    else if (change.@operator == 3)
                    {
                        newStatus = SEMObjectServerStatus.New;
                    }
                    else
                    {
                        newStatus = SEMObjectServerStatus.Nothing;
                    }

                    if (newStatus == SEMObjectServerStatus.Nothing)
                    {
                        LogUtil.Debug("计划服务器状态为nothing--kt");
                        continue;
                    }

                    changedItems.CampaignItems.Add(change.campaignId, newStatus);
                }
            }

            // Drops Deleted entries for campaigns not found locally, so only locally known
            // campaigns count as deleted below.
            CheckChangedObjects(changedItems.CampaignItems, SEMObjectDetailType.PhoenixCampaign);

            // Collected after the check above, so CacheDeletedSEMObject only looks up campaigns
            // that exist locally.
            deletedCampaignIds = changedItems.CampaignItems.Keys.Where(x => changedItems.CampaignItems[x] == SEMObjectServerStatus.Deleted).ToList();
        }

        /// <summary>
        /// Same merge as for campaigns with codes 5 (Deleted), 4 (Modified) and 6 (New). Ad groups
        /// whose campaign is marked Deleted are skipped here, but they are reached later when
        /// CacheDeletedSEMObject walks that campaign's children.
        /// </summary>
        private void ChangedAdGroups(ChangedItemsForAccount changedItems, List<ChangedAdgroupIdType> adgroupChangedIds)
        {
            if (adgroupChangedIds == null)
            {
                return;
            }

            SEMObjectServerStatus campaignStatus;
            SEMObjectServerStatus newStatus;

            foreach (var change in adgroupChangedIds)
            {
                campaignStatus = SEMObjectServerStatus.Nothing;
                // A campaign that survived CheckChangedObjects as Deleted causes the change to be
                // skipped. Campaigns removed by that check no longer block their ad groups.
                changedItems.CampaignItems.TryGetValue(change.campaignId, out campaignStatus);
                if (SEMObjectServerStatus.Deleted == campaignStatus)
                {
                    continue;
                }

                newStatus = SEMObjectServerStatus.Nothing;
                if (changedItems.AdgroupItems.TryGetValue(change.adgroupId, out newStatus))
                {
                    if (change.@operator == 5)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 4)
                    {
                        // As for campaigns, a code 4 change for an ad group found locally is
                        // dropped, keeping any earlier status.
                        if (SEMObjectManagementManager.Manager.GetObject(change.adgroupId, SEMObjectDetailType.PhoenixAdGroup) != null)
                        {
                            continue;
                        }
                        if (newStatus == SEMObjectServerStatus.Nothing || newStatus == SEMObjectServerStatus.New)
                        {
                            newStatus = SEMObjectServerStatus.Modified;
                        }
                    }
                    else if (change.@operator == 6)
                    {
                        if (newStatus == SEMObjectServerStatus.Nothing)
                        {
                            newStatus = SEMObjectServerStatus.New;
                        }
                    }
                    changedItems.AdgroupItems[change.adgroupId] = newStatus;
                }
                else
                {
                    // First change seen for this ad group; a result of Nothing is logged and not
                    // stored.
                    if (change.@operator == 5)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 4)
                    {
                        if (SEMObjectManagementManager.Manager.GetObject(change.adgroupId, SEMObjectDetailType.PhoenixAdGroup) != null)
                        {
                            continue;
                        }
                        newStatus = SEMObjectServerStatus.Modified;
                    }
                    else if (change.@operator == 6)
                    {
                        newStatus = SEMObjectServerStatus.New;
                    }

                    if (newStatus == SEMObjectServerStatus.Nothing)
                    {
                        LogUtil.Debug("单元服务器状态为nothing--kt");
                        continue;
                    }

                    changedItems.AdgroupItems.Add(change.adgroupId, newStatus);
                }
            }

            // Keeps only Deleted ad groups that exist locally, which is what deletedAdgroupIds
            // then lists.
            CheckChangedObjects(changedItems.AdgroupItems, SEMObjectDetailType.PhoenixAdGroup);

            deletedAdgroupIds = changedItems.AdgroupItems.Keys.Where(x => changedItems.AdgroupItems[x] == SEMObjectServerStatus.Deleted).ToList();
        }

        /// <summary>
        /// Merges creative changes with codes 8 (Deleted), 7 (Modified) and 9 (New), skipping
        /// changes whose campaign or ad group is marked Deleted. Unlike campaigns and ad groups, an
        /// existing entry only turns Modified from New, and code 9 on an existing entry keeps its
        /// status.
        /// </summary>
        private void ChangedCreatives(ChangedItemsForAccount changedItems, List<ChangedItemType> creativeChangeIds)
        {
            if (creativeChangeIds == null)
            {
                return;
            }

            SEMObjectServerStatus campaignStatus;
            SEMObjectServerStatus adgroupStatus;
            SEMObjectServerStatus newStatus;

            foreach (var change in creativeChangeIds)
            {
                campaignStatus = SEMObjectServerStatus.Nothing;
                adgroupStatus = SEMObjectServerStatus.Nothing;

                changedItems.CampaignItems.TryGetValue(change.campaignId, out campaignStatus);
                changedItems.AdgroupItems.TryGetValue(change.adgroupId, out adgroupStatus);

                // Either parent being Deleted is enough to skip; the creative is then added as
                // Deleted when its ad group is cached.
                if (SEMObjectServerStatus.Deleted == campaignStatus || SEMObjectServerStatus.Deleted == adgroupStatus)
                {
                    continue;
                }

                newStatus = SEMObjectServerStatus.Nothing;
                if (changedItems.AdItems.TryGetValue(change.id, out newStatus))
                {
                    if (change.@operator == 8)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 7)
                    {
                        // A code 7 change for a creative found locally is dropped, keeping any
                        // earlier status.
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixAd) != null)
                        {
                            continue;
                        }
                        if (newStatus == SEMObjectServerStatus.New)
                        {
                            newStatus = SEMObjectServerStatus.Modified;
                        }
                    }
                    changedItems.AdItems[change.id] = newStatus;
                }
                else
                {
                    // First change seen for this creative; codes 7, 8 and 9 set a status, and a
                    // result of Nothing is logged and skipped.
                    if (change.@operator == 8)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 7)
                    {
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixAd) != null)
                        {
                            continue;
                        }
                        newStatus = SEMObjectServerStatus.Modified;
                    }
                    else if (change.@operator == 9)
                    {
                        newStatus = SEMObjectServerStatus.New;
                    }

                    if (newStatus == SEMObjectServerStatus.Nothing)
                    {
                        LogUtil.Debug("创意服务器状态为nothing--kt");
                        continue;
                    }

                    changedItems.AdItems.Add(change.id, newStatus);
                }
            }

            // Keeps only Deleted creatives that exist locally before deletedAdIds is collected.
            CheckChangedObjects(changedItems.AdItems, SEMObjectDetailType.PhoenixAd);

            deletedAdIds = changedItems.AdItems.Keys.Where(x => changedItems.AdItems[x] == SEMObjectServerStatus.Deleted).ToList();
        }

        /// <summary>
        /// Same rules and codes (8 Deleted, 7 Modified, 9 New) as ChangedCreatives, applied to
        /// keywords and checked against PhoenixKeyword.
        /// </summary>
        private void ChangedKeywords(ChangedItemsForAccount changedItems, List<ChangedItemType> keywordChangedIds)
        {
            if (keywordChangedIds == null)
            {
                return;
            }

            SEMObjectServerStatus campaignStatus;
            SEMObjectServerStatus adgroupStatus;
            SEMObjectServerStatus newStatus;

            foreach (var change in keywordChangedIds)
            {
                campaignStatus = SEMObjectServerStatus.Nothing;
                adgroupStatus = SEMObjectServerStatus.Nothing;

                changedItems.CampaignItems.TryGetValue(change.campaignId, out campaignStatus);
                changedItems.AdgroupItems.TryGetValue(change.adgroupId, out adgroupStatus);

                // Skips keywords under a campaign or ad group that is marked Deleted;
                // CacheDeletedAdgroups adds them later.
                if (SEMObjectServerStatus.Deleted == campaignStatus || SEMObjectServerStatus.Deleted == adgroupStatus)
                {
                    continue;
                }

                newStatus = SEMObjectServerStatus.Nothing;
                if (changedItems.KeywordItems.TryGetValue(change.id, out newStatus))
                {
                    if (change.@operator == 8)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 7)
                    {
                        // A code 7 change for a keyword found locally is dropped.
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixKeyword) != null)
                        {
                            continue;
                        }
                        if (newStatus == SEMObjectServerStatus.New)
                        {
                            newStatus = SEMObjectServerStatus.Modified;
                        }
                    }
                    changedItems.KeywordItems[change.id] = newStatus;
                }
                else
                {
                    if (change.@operator == 8)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 7)
                    {
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixKeyword) != null)
                        {
                            continue;
                        }
                        newStatus = SEMObjectServerStatus.Modified;
                    }
                    else if (change.@operator == 9)
                    {
                        newStatus = SEMObjectServerStatus.New;
                    }

                    if (newStatus == SEMObjectServerStatus.Nothing)
                    {
                        LogUtil.Debug("关键词服务器状态为nothing--kt");
                        continue;
                    }

                    changedItems.KeywordItems.Add(change.id, newStatus);
                }
            }

            // Keeps only Deleted keywords that exist locally before deletedKeywordIds is
            // collected.
            CheckChangedObjects(changedItems.KeywordItems, SEMObjectDetailType.PhoenixKeyword);

            deletedKeywordIds = changedItems.KeywordItems.Keys.Where(x => changedItems.KeywordItems[x] == SEMObjectServerStatus.Deleted).ToList();
        }

        /// <summary>
        /// Same rules as ChangedCreatives with codes 11 (Deleted), 10 (Modified) and 12 (New),
        /// applied to sublink ads.
        /// </summary>
        private void ChangedSublinkAds(ChangedItemsForAccount changedItems, List<ChangedNewCreativeType> sublinkAdChangedIds)
        {
            if (sublinkAdChangedIds == null)
            {
                return;
            }

            SEMObjectServerStatus campaignStatus;
            SEMObjectServerStatus adgroupStatus;
            SEMObjectServerStatus newStatus;

            foreach (var change in sublinkAdChangedIds)
            {
                campaignStatus = SEMObjectServerStatus.Nothing;
                adgroupStatus = SEMObjectServerStatus.Nothing;

                changedItems.CampaignItems.TryGetValue(change.campaignId, out campaignStatus);
                changedItems.AdgroupItems.TryGetValue(change.adgroupId, out adgroupStatus);

                if (SEMObjectServerStatus.Deleted == campaignStatus || SEMObjectServerStatus.Deleted == adgroupStatus)
                {
                    continue;
                }

                newStatus = SEMObjectServerStatus.Nothing;
                if (changedItems.SublinkAdItems.TryGetValue(change.id, out newStatus))
                {
                    if (change.@operator == 11)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 10)
                    {
                        // A code 10 change for a sublink ad found locally is dropped.
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixSublinkAd) != null)
                        {
                            continue;
                        }
                        if (newStatus == SEMObjectServerStatus.New)
                        {
                            newStatus = SEMObjectServerStatus.Modified;
                        }
                    }
                    changedItems.SublinkAdItems[change.id] = newStatus;
                }
                else
                {
                    if (change.@operator == 11)
                    {
                        newStatus = SEMObjectServerStatus.Deleted;
                    }
                    else if (change.@operator == 10)
                    {
                        if (SEMObjectManagementManager.Manager.GetObject(change.id, SEMObjectDetailType.PhoenixSublinkAd) != null)
                        {
                            continue;
                        }
                        newStatus = SEMObjectServerStatus.Modified;
                    }
                    else if (change.@operator == 12)
                    {
                        newStatus = SEMObjectServerStatus.New;
                    }

                    if (newStatus == SEMObjectServerStatus.Nothing)
                    {
                        LogUtil.Debug("创意服务器状态为nothing--kt");
                        continue;
                    }

                    changedItems.SublinkAdItems.Add(change.id, newStatus);
                }
            }

            // Keeps only Deleted sublink ads that exist locally before deletedSublinkAdIds is
            // collected.
            CheckChangedObjects(changedItems.SublinkAdItems, SEMObjectDetailType.PhoenixSublinkAd);

            deletedSublinkAdIds = changedItems.SublinkAdItems.Keys.Where(x => changedItems.SublinkAdItems[x] == SEMObjectServerStatus.Deleted).ToList();
        }

        /// <summary>
        /// 检查变动当前是否已下载
        /// </summary>
        private void CheckChangedObjects(Dictionary<long, SEMObjectServerStatus> dicChangedItems, SEMObjectDetailType type)
        {
            // Removes Deleted entries whose object GetObject can't find locally; all other
            // statuses stay. A null or empty dictionary is left alone.
            if (dicChangedItems == null || dicChangedItems.Count == 0)
            {
                return;
            }

            // The IDs are copied to a list first, because removing keys while enumerating the
            // dictionary's own Keys would throw.
            var deletedIds = dicChangedItems.Keys.Where(x => dicChangedItems[x] == SEMObjectServerStatus.Deleted).ToList();

            foreach (var id in deletedIds)
            {
                if (SEMObjectManagementManager.Manager.GetObject(id, type) == null)
                {
                    dicChangedItems.Remove(id);
                }
            }
        }

        /// <summary>
        /// 缓存已删除对象
        /// </summary>
        private void CacheDeletedSEMObject(ChangedItemsForAccount changedItems)
        {
            // Each GetObjects task is waited on through Result, so this method blocks until each
            // lookup finishes. Ads, keywords and sublink ads go first, then ad groups, which also
            // add their own keywords, ads and sublink ads.
            CacheDeletedAds(SEMObjectManagementManager.Manager.GetObjects(account, deletedAdIds, SEMObjectDetailType.PhoenixAd).Result, changedItems);

            CacheDeletedKeywords(SEMObjectManagementManager.Manager.GetObjects(account, deletedKeywordIds, SEMObjectDetailType.PhoenixKeyword).Result, changedItems);

            CacheDeletedSublinkAds(SEMObjectManagementManager.Manager.GetObjects(account, deletedSublinkAdIds, SEMObjectDetailType.PhoenixSublinkAd).Result, changedItems);

            CacheDeletedAdgroups(SEMObjectManagementManager.Manager.GetObjects(account, deletedAdgroupIds, SEMObjectDetailType.PhoenixAdGroup).Result, changedItems);

            // Each deleted campaign is recorded and its Children go to CacheDeletedAdgroups, so a
            // campaign deletion cascades down to all of its locally known descendants.
            var deletedCampaigns = SEMObjectManagementManager.Manager.GetObjects(account, deletedCampaignIds, SEMObjectDetailType.PhoenixCampaign).Result;
            foreach (var campaign in deletedCampaigns)
            {
                // A duplicate ID is logged as an error and the first object is kept.
                if (!changedItems.DeletedCampaigns.ContainsKey(campaign.ID))
                {
                    changedItems.DeletedCampaigns.Add(campaign.ID, campaign);
                }
                else
                {
                    LogUtil.Error("添加删除的计划出错--kt");
                }
                CacheDeletedAdgroups(campaign.Children, changedItems);
            }
        }

        /// <summary>
        /// Records each object in DeletedKeywords and marks it Deleted in KeywordItems unless that
        /// map already holds a status for it. For example, a keyword of a deleted ad group with no
        /// change of its own is added as Deleted, while one already listed keeps its status.
        /// </summary>
        private void CacheDeletedKeywords(IEnumerable<SEMObjectBase> objectList, ChangedItemsForAccount changedItems)
        {
            if (objectList == null)
            {
                return;
            }

            foreach (var obj in objectList)
            {
                // The same ID can arrive both directly and through a deleted parent; the second
                // add is logged as an error and the first object kept.
                if (!changedItems.DeletedKeywords.ContainsKey(obj.ID))
                {
                    changedItems.DeletedKeywords.Add(obj.ID, obj);
                }
                else
                {
                    LogUtil.Error("添加删除的关键词出错--kt");
                }

                if (!changedItems.KeywordItems.ContainsKey(obj.ID))
                {
                    changedItems.KeywordItems.Add(obj.ID, SEMObjectServerStatus.Deleted);
                }
            }
        }

        /// <summary>
        /// Same as CacheDeletedKeywords for creatives, using DeletedAds and AdItems.
        /// </summary>
        private void CacheDeletedAds(IEnumerable<SEMObjectBase> objectList, ChangedItemsForAccount changedItems)
        {
            if (objectList == null)
            {
                return;
            }

            foreach (var obj in objectList)
            {
                if (!changedItems.DeletedAds.ContainsKey(obj.ID))
                {
                    changedItems.DeletedAds.Add(obj.ID, obj);
                }
                else
                {
                    LogUtil.Error("添加删除的创意出错--kt");
                }

                if (!changedItems.AdItems.ContainsKey(obj.ID))
                {
                    changedItems.AdItems.Add(obj.ID, SEMObjectServerStatus.Deleted);
                }
            }
        }

        /// <summary>
        /// Same as CacheDeletedKeywords for sublink ads, using DeletedSublinkAds and
        /// SublinkAdItems.
        /// </summary>
        private void CacheDeletedSublinkAds(IEnumerable<SEMObjectBase> objectList, ChangedItemsForAccount changedItems)
        {
            if (objectList == null)
            {
                return;
            }

            foreach (var obj in objectList)
            {
                if (!changedItems.DeletedSublinkAds.ContainsKey(obj.ID))
                {
                    changedItems.DeletedSublinkAds.Add(obj.ID, obj);
                }
                else
                {
                    LogUtil.Error("添加删除的蹊径子链出错");
                }

                if (!changedItems.SublinkAdItems.ContainsKey(obj.ID))
                {
                    changedItems.SublinkAdItems.Add(obj.ID, SEMObjectServerStatus.Deleted);
                }
            }
        }

        /// <summary>
        /// Records each ad group as deleted and cascades to its keywords, ads and sublink ads.
        /// Every object passed here, campaign Children included, must be a PhoenixAdGroup, or the
        /// as-casts below give null and the member access fails.
        /// </summary>
        private void CacheDeletedAdgroups(IEnumerable<SEMObjectBase> objectList, ChangedItemsForAccount changedItems)
        {
            if (objectList == null)
            {
                return;
            }

            foreach (var obj in objectList)
            {
                if (!changedItems.DeletedAdgroups.ContainsKey(obj.ID))
                {
                    changedItems.DeletedAdgroups.Add(obj.ID, obj);
                }
                else
                {
                    LogUtil.Error("添加删除的单元出错--kt");
                }

                // An ad group that already has a status keeps it; only missing ones are added as
                // Deleted.
                if (!changedItems.AdgroupItems.ContainsKey(obj.ID))
                {
                    changedItems.AdgroupItems.Add(obj.ID, SEMObjectServerStatus.Deleted);
                }

                // Keywords and SublinkAds are copied to arrays before recursing, while Ads is
                // passed as is.
                if ((obj as PhoenixAdGroup).Keywords != null)
                {
                    CacheDeletedKeywords((obj as PhoenixAdGroup).Keywords.ToArray(), changedItems);
                }

                if ((obj as PhoenixAdGroup).Ads != null)
                {
                    CacheDeletedAds((obj as PhoenixAdGroup).Ads, changedItems);
                }

                if ((obj as PhoenixAdGroup).SublinkAds != null)
                {
                    CacheDeletedSublinkAds((obj as PhoenixAdGroup).SublinkAds.ToArray(), changedItems);
                }

            }
        }
    }
}
