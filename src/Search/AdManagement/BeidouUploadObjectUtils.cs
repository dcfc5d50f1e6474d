/*
 * Collects the changed Beidou objects under an account and validates them before upload.
 * FindChangedObjectsAndValidate first scans campaigns and then each non-deleted ad group, filling
 * one list per object kind (ad groups, text and image ads, keywords, excluded words, sites,
 * trades, interests, excluded IPs and people). Each batch size is reported through FindChanges. It
 * then validates the lists in a fixed order: campaigns first, and ad groups before their children.
 * That way a child is rejected without being checked when its campaign or ad group already carries
 * the UploadError flag. Results leave through the ValidateError and ValidateSuccess events and the
 * ValidateSuccessObjects set, from which WorkingCampaigns and WorkingAdgroups are built; one
 * instance is reused by calling Clear between runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement;
using GarveRel.Beidou;
using GarveRel.Beidou.Entity;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Holds all per-run state in plain collections with no locking: the upload lists, the set of
    /// objects already validated, and the result sets. Cancel only sets a flag that the validation
    /// loops read between items.
    /// </summary>
    internal class BeidouUploadObjectUtils
    {
        //上传的源数据集，需要过滤掉的等
        private List<SEMObjectBase> uploadCampaignChanges;
        /// <summary>
        /// Each list receives the non-deleted objects of one kind found during scanning; the
        /// ValidateChanged methods read them in the order fixed by FindChangedObjectsAndValidate.
        /// </summary>
        private List<SEMObjectBase> uploadAdGroupChanges;
        private List<SEMObjectBase> uploadWordAdChanges;
        private List<SEMObjectBase> uploadImageAdChanges;
        private List<SEMObjectBase> uploadCTChanges;
        private List<SEMObjectBase> uploadQTChanges;
        private List<SEMObjectBase> uploadExcludeQTChanges;
        private List<SEMObjectBase> uploadSiteChanges;
        private List<SEMObjectBase> uploadExcludeSiteChanges;
        private List<SEMObjectBase> uploadTradeChanges;
        private List<SEMObjectBase> uploadInterestChanges;
        private List<SEMObjectBase> uploadExcludeInterestChanges;
        private List<SEMObjectBase> uploadExcludeIpChanges;
        private List<SEMObjectBase> uploadExcludePeopleChanges;

        /// <summary>
        /// Objects already validated in the current run. A campaign or ad group shared by many
        /// children is validated once through AddHasValidateObjects, and later children just read
        /// the UploadError flag that check left on it.
        /// </summary>
        private HashSet<SEMObjectBase> hasValidatedObjects;
        //验证用户的服务条件
        private ISEMObjectSemanticValidation validateSemanticService;
        /// <summary>
        /// Syntax is checked before semantics; an object with a syntax error is not given the
        /// semantic check at all.
        /// </summary>
        private ISEMObjectSyntaxValidation validateSyntaxService;
        private FilterExpression filterExpression;
        /// <summary>
        /// Set by Cancel, cleared by Clear. It is read once after scanning and before each item of
        /// every validation loop, so scanning always runs to the end.
        /// </summary>
        private bool isCanceled;

        /// <summary>
        /// While true, the validators still set or clear UploadError on objects but raise no events
        /// and record no successes. AddHasValidateObjects turns it on around parent checks so
        /// parents are not reported as upload results.
        /// </summary>
        private bool ignoreEvent;
        

        #region event
        /// <summary>
        /// The events are invoked directly without a null check, so each needs a handler before
        /// FindChangedObjectsAndValidate runs. FindChanges carries a batch size, not a running
        /// total: one call for all campaigns, one per campaign for its ad groups, and one per ad
        /// group for each child collection that is scanned.
        /// </summary>
        public event Action<int> FindChanges;
        /// <summary>
        /// The message is the first validation result's message, a fixed text for objects with a
        /// download error, or a text naming the account, campaign or ad group whose error blocked
        /// this object.
        /// </summary>
        public event Action<SEMObjectBase, string> ValidateError;
        public event Action<SEMObjectBase> ValidateSuccess;
        #endregion


        #region properties
        /// <summary>
        /// Filled only by AddWorkingCampaigns at the end of a run that was not canceled; each
        /// campaign or ad group appears once.
        /// </summary>
        public List<SEMCampaignBase> WorkingCampaigns { get; private set; }
        public List<SEMAdGroupBase> WorkingAdgroups { get; private set; }
        /// <summary>
        /// Holds objects that passed both checks while events were on; parents validated quietly
        /// through AddHasValidateObjects are never added here.
        /// </summary>
        public HashSet<SEMObjectBase> ValidateSuccessObjects { get; private set; }
        #endregion 

        /// <summary>
        /// Creates empty collections and resolves the syntax and semantic validation services from
        /// the shared general service container; both are used for every object validated later.
        /// </summary>
        public BeidouUploadObjectUtils()
            : base()
        {
            this.uploadCampaignChanges = new List<SEMObjectBase>();
            this.uploadAdGroupChanges = new List<SEMObjectBase>();
            this.uploadWordAdChanges = new List<SEMObjectBase>();
            this.uploadImageAdChanges = new List<SEMObjectBase>();
            this.uploadCTChanges = new List<SEMObjectBase>();
            this.uploadQTChanges = new List<SEMObjectBase>();
            this.uploadExcludeQTChanges = new List<SEMObjectBase>();
            this.uploadSiteChanges = new List<SEMObjectBase>();
            this.uploadExcludeSiteChanges = new List<SEMObjectBase>();
            this.uploadTradeChanges = new List<SEMObjectBase>();
            this.uploadInterestChanges = new List<SEMObjectBase>();
            this.uploadExcludeInterestChanges = new List<SEMObjectBase>();
            this.uploadExcludeIpChanges = new List<SEMObjectBase>();
            this.uploadExcludePeopleChanges = new List<SEMObjectBase>();
            this.WorkingCampaigns = new List<SEMCampaignBase>();
            this.WorkingAdgroups = new List<SEMAdGroupBase>();
            this.ValidateSuccessObjects = new HashSet<SEMObjectBase>();
            this.hasValidatedObjects = new HashSet<SEMObjectBase>();
            this.filterExpression = new FilterExpression();

            FilterElement semobjstateFilter = new FilterElement("LocalStatus", 0, FilterComparer.Equal);
            filterExpression.AddFilterElement(semobjstateFilter);
            this.validateSemanticService = (ISEMObjectSemanticValidation)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectSemanticValidation));
            this.validateSyntaxService = (ISEMObjectSyntaxValidation)SEMObjectServicesContainer.GeneralServiceContainer.GetService(typeof(ISEMObjectSyntaxValidation));
        }

        /// <summary>
        /// This resets every collection between runs. It also resets isCanceled, so a Cancel
        /// stops only the run in progress, not later runs on this instance.
        /// </summary>
        public void Clear()
        {
            this.uploadCampaignChanges.Clear();
            this.uploadAdGroupChanges.Clear();
            this.uploadWordAdChanges.Clear();
            this.uploadImageAdChanges.Clear();
            this.uploadCTChanges.Clear();
            this.uploadQTChanges.Clear();
            this.uploadExcludeQTChanges.Clear();
            this.uploadSiteChanges.Clear();
            this.uploadExcludeSiteChanges.Clear();
            this.uploadTradeChanges.Clear();
            this.uploadExcludeInterestChanges.Clear();
            this.uploadInterestChanges.Clear();
            this.uploadExcludePeopleChanges.Clear();
            this.uploadExcludeIpChanges.Clear();
            this.WorkingCampaigns.Clear();
            this.WorkingAdgroups.Clear();
            this.ValidateSuccessObjects.Clear();
            this.hasValidatedObjects.Clear();
            this.isCanceled = false;
        }

        /// <summary>
        /// Only raises the flag. The run stops at the next item of a validation loop or right after
        /// scanning. Objects already validated keep the state flags and events they produced.
        /// </summary>
        public void Cancel()
        {
            this.isCanceled = true;
        }

        /// <summary>
        /// 查找改变记录，并进行讯艾服务验证
        /// </summary>
        /// <param name="account"></param>
        /// <param name="campaigns"></param>
        public void FindChangedObjectsAndValidate(SEMObjectBase account, IEnumerable<SEMCampaignBase> campaigns)
        {
            // The returned list is every campaign considered, deleted ones included; each finder
            // below skips deleted campaigns and ad groups on its own.
            List<SEMObjectBase> modifiedCampaigns = this.FindChangedAccountAndCampaigns(account, campaigns);

            // The finders never read isCanceled, so the whole tree is scanned and every
            // FindChanges event is raised even if Cancel was called meanwhile.
            this.FindChangedAdGroups(modifiedCampaigns);
            this.FindChangedImageAds(modifiedCampaigns);
            this.FindChangedWordAds(modifiedCampaigns);
            this.FindChangedQTs(modifiedCampaigns);
            this.FindChangedExcludeQTs(modifiedCampaigns);
            this.FindChangedTrades(modifiedCampaigns);
            this.FindChangedSites(modifiedCampaigns);
            this.FindChangedExcludeSites(modifiedCampaigns);
            this.FindChangedInterests(modifiedCampaigns);
            this.FindChangedExcludeInterests(modifiedCampaigns);
            this.FindChangedExcludeIPs(modifiedCampaigns);
            this.FindChangedExcludePeople(modifiedCampaigns);

            // A cancel during scanning leaves the lists filled but nothing validated and no
            // working campaigns built.
            if (this.isCanceled) return;

            // Order matters: campaigns come first so ad groups can read their campaign's
            // UploadError flag, and ad groups come before every child kind for the same reason.
            // Each step returns false only when canceled, and || stops at the first false, so no
            // later kind is validated after a cancel.
            if (!this.ValidateChangedCampaigns(account)
                || !this.ValidateChangedAdGroups(account)
                || !this.ValidateChangedImageAds(account)
                || !this.ValidateChangedWordAds(account)
                || !this.ValidateChangedTrades(account)
                || !this.ValidateChangedSites(account)
                || !this.ValidateChangedExcludeSites(account)
                || !this.ValidateChangedQTs(account)
                || !this.ValidateChangedExcludeQTs(account)
                || !this.ValidateChangedCTs(account)
                || !this.ValidateChangedITs(account)
                || !this.ValidateChangedExcludeITs(account)
                || !this.ValidateChangedExcludeIPs(account)
                || !this.ValidateChangedExcludePeople(account))
            {
                return;
            }
            // Reached only when every step ran without a cancel; derives working ad groups and
            // campaigns from all objects that passed.
            this.AddWorkingCampaigns(this.ValidateSuccessObjects);
        }

        /// <summary>
        /// Interests and every child kind below go through ValidateChangedGroupChildren, which
        /// checks the account, then the grandparent, then the parent before validating the item
        /// itself.
        /// </summary>
        private bool ValidateChangedITs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadInterestChanges);
        }

        private bool ValidateChangedExcludeITs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadExcludeInterestChanges);
        }

        private bool ValidateChangedTrades(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadTradeChanges);
        }

        private bool ValidateChangedExcludeSites(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadExcludeSiteChanges);
        }
        private bool ValidateChangedSites(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadSiteChanges);
        }

        private bool ValidateChangedCTs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadCTChanges);
        }

        private bool ValidateChangedQTs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadQTChanges);
        }

        private bool ValidateChangedExcludeQTs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadExcludeQTChanges);
        }

        private bool ValidateChangedExcludeIPs(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadExcludeIpChanges);
        }

        private bool ValidateChangedExcludePeople(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadExcludePeopleChanges);
        }

        private bool ValidateChangedWordAds(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadWordAdChanges);
        }

        private bool ValidateChangedImageAds(SEMObjectBase account)
        {
            return this.ValidateChangedGroupChildren(account, this.uploadImageAdChanges);
        }
        /// <summary>
        /// Ad groups have one ancestor to check besides the account: their parent, validated
        /// quietly if not seen yet. When the account is flagged, every ad group is reported against
        /// the account and none is validated.
        /// </summary>
        private bool ValidateChangedAdGroups(SEMObjectBase account)
        {
            var itemsToValidate = new List<SEMObjectBase>();
            foreach (SEMObjectBase item in this.uploadAdGroupChanges)
            {
                if (this.isCanceled)
                    return false;
                // The account is never validated here; only the UploadError flag it already has is
                // read, once per item.
                if ((account.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                {
                    this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(account.ObjectType), account.Name));
                }
                else
                {
                    // Does nothing for a campaign already handled in ValidateChangedCampaigns,
                    // since it is in hasValidatedObjects; otherwise the parent is validated
                    // quietly now and may gain UploadError.
                    this.AddHasValidateObjects(item.Parent);
                    if ((item.Parent.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                    {
                        this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(item.Parent.ObjectType), item.Parent.Name));
                        // Marked as validated without a check, so a child's later
                        // AddHasValidateObjects call on this ad group does not validate it; the
                        // children then read whatever UploadError flag it had on entry.
                        this.hasValidatedObjects.Add(item);
                    }
                    else
                    {
                        itemsToValidate.Add(item);
                    }
                }
            }
            if (0 < itemsToValidate.Count)
            {
                // The passing ad groups are validated together in one call, inside one
                // SEMObjectDuplicateHelperManager scope built from the batch, and afterwards all
                // of them are marked validated whether they passed or not.
                this.ValidateUploadingObjects(itemsToValidate);
                AddHasValidateObjects(itemsToValidate);
            }
            return true;
        }
        /// <summary>
        /// Campaigns have only the account above them. When the account carries UploadError, each
        /// campaign is reported with a message naming the account and marked validated without a
        /// check, so its ad groups will not validate it later.
        /// </summary>
        private bool ValidateChangedCampaigns(SEMObjectBase account)
        {
            var itemsToValidate = new List<SEMObjectBase>();
            foreach (SEMObjectBase item in this.uploadCampaignChanges)
            {
                if (this.isCanceled)
                    return false;
                if ((account.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                {
                    this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(account.ObjectType), account.Name));
                    this.hasValidatedObjects.Add(item);
                }
                else
                {
                    itemsToValidate.Add(item);
                }
            }
            if (0 < itemsToValidate.Count)
            {
                // Campaigns use their own batch validator. A passing campaign that still had
                // UploadError gets the flag cleared, so the ad groups checked next see its current
                // state.
                this.ValidateUploadingCampaigns(itemsToValidate);
                AddHasValidateObjects(itemsToValidate);
            }
            return true;
        }

        /// <summary>
        /// Checks, in order, the account flag, the item's grandparent and its parent, stopping at
        /// the first one that carries UploadError; only items whose whole chain is clear are
        /// validated. Example: a site whose grandparent is flagged is reported with that
        /// grandparent's type text and name, and its parent is not validated for it.
        /// </summary>
        private bool ValidateChangedGroupChildren(SEMObjectBase account, List<SEMObjectBase> uploadList)
        {
            var itemsToValidate = new List<SEMObjectBase>();
            foreach (SEMObjectBase item in uploadList)
            {
                if (this.isCanceled)
                    return false;
                if ((account.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                {
                    this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(account.ObjectType), account.Name));
                }
                else
                {
                    // Validates the grandparent quietly only if it is not yet in
                    // hasValidatedObjects; otherwise the flag left by its earlier validation is
                    // what the next line reads.
                    this.AddHasValidateObjects(item.Parent.Parent);
                    if ((item.Parent.Parent.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                    {
                        this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(item.Parent.Parent.ObjectType), item.Parent.Parent.Name));
                    }
                    else
                    {
                        // The parent is reached only when the grandparent is clear, and like the
                        // grandparent it is validated at most once per run.
                        this.AddHasValidateObjects(item.Parent);
                        if ((item.Parent.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                        {
                            this.ValidateError(item, SR.Upload_ParentValidateFailedInfo(SEMObjectUtils.GetObjectTypeText(item.Parent.ObjectType), item.Parent.Name));
                        }
                        else
                        {
                            itemsToValidate.Add(item);
                        }
                    }
                }
            }
            // Items rejected because of an ancestor are reported but not added to
            // hasValidatedObjects; only the batch validated here is recorded.
            if (0 < itemsToValidate.Count)
            {
                this.ValidateUploadingObjects(itemsToValidate);
                this.AddHasValidateObjects(itemsToValidate);
            }
            return true;
        }

        /// <summary>
        /// Each campaign child is cast with as. A child that is not a BeidouAdGroup makes the cast
        /// null, and the property read then throws, so every ad group reached by these finders must
        /// be one. Excluded sites have no target range or device condition, unlike
        /// FindChangedSites.
        /// </summary>
        private void FindChangedExcludeSites(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    SEMObjectCollection<BeidouExcludeSite> adgsite = (adgroup as BeidouAdGroup).AdgroupExcludeSite;
                    if (adgsite == null || 0 == adgsite.Count) continue;
                    // Example: an ad group with three excluded sites, one of them Deleted, adds
                    // two items and raises FindChanges(2).
                    List<SEMObjectBase> sites = adgsite.Where(site => SEMObjectStatus.Deleted != site.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadExcludeSiteChanges.AddRange(sites);
                    this.FindChanges(sites.Count);
                }
            }
        }

        private void FindChangedSites(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    //请求类型为"搜索精确",设备类型不为移动推广的adgroup，所包含的网址才会正常执行
                    if ((adgroup as BeidouAdGroup).TargetRangeType != AdgroupTargetRangeType.Custom
                        || (adgroup as BeidouAdGroup).CampDevice != DeviceType.PC) continue;
                    // Reached only for ad groups with a Custom target range and a PC device; every
                    // other ad group contributes no sites, even if it holds some.
                    SEMObjectCollection<BeidouSite> adgsite = (adgroup as BeidouAdGroup).AdgroupSite;
                    if (adgsite == null || 0 == adgsite.Count) continue;
                    List<SEMObjectBase> sites = adgsite.Where(site => SEMObjectStatus.Deleted != site.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadSiteChanges.AddRange(sites);

                    this.FindChanges(sites.Count);
                }
            }
        }

        private void FindChangedTrades(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    //请求类型为"搜索精确",显示方式不为百青藤专用的adgroup，所包含的行业才会正常执行
                    if ((adgroup as BeidouAdGroup).TargetRangeType != AdgroupTargetRangeType.Custom
                        || (adgroup as BeidouAdGroup).DisplayType == AdgroupDisplayTypes.AdgroupQingTeng) continue;
                    SEMObjectCollection<BeidouTrade> adgtrade = (adgroup as BeidouAdGroup).AdgroupTrade;
                    if (adgtrade == null || 0 == adgtrade.Count) continue;
                    // getAvailbleTradeForCount narrows the list first and Deleted trades are
                    // dropped afterwards, so the queued items and the FindChanges count reflect
                    // both filters.
                    List<BeidouTrade> tradeList = BeidouUtility.getAvailbleTradeForCount(adgtrade.ToList());
                    List<SEMObjectBase> trades = tradeList.Where(trade => SEMObjectStatus.Deleted != trade.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadTradeChanges.AddRange(trades);
                    this.FindChanges(trades.Count);
                }
            }
        }

        private void FindChangedInterests(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    // Only ad groups whose interest type is since1Year contribute interests;
                    // excluded interests in FindChangedExcludeInterests have no such condition.
                    if ((adgroup as BeidouAdGroup).AdGroupInterestType != AdgroupInterestInfoType.since1Year) continue;
                    SEMObjectCollection<BeidouInterest> adgInterest = (adgroup as BeidouAdGroup).AdgroupInterest;
                    if (adgInterest == null || 0 == adgInterest.Count) continue;
                    // The collection is handed to getAvailbleInterest as plain SEMObjectBase
                    // items, and its result is filtered for Deleted and queued without a further
                    // cast.
                    var availableInterests = BeidouUtility.getAvailbleInterest(adgInterest.Cast<SEMObjectBase>().ToList());
                    var interestList = availableInterests.Where(interest => SEMObjectStatus.Deleted != interest.LocalStatus).ToList();
                    this.uploadInterestChanges.AddRange(interestList);
                    this.FindChanges(interestList.Count);
                }
            }
        }

        private void FindChangedExcludeInterests(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    SEMObjectCollection<BeidouExcludeInterest> adgExcludeInterest = (adgroup as BeidouAdGroup).AdgroupExcludeInterest;
                    if (adgExcludeInterest == null || 0 == adgExcludeInterest.Count) continue;
                    var availableExInterests = BeidouUtility.getAvailbleInterest(adgExcludeInterest.Cast<SEMObjectBase>().ToList());
                    var exInterestList = availableExInterests.Where(interest => SEMObjectStatus.Deleted != interest.LocalStatus).ToList();
                    this.uploadExcludeInterestChanges.AddRange(exInterestList);
                    this.FindChanges(exInterestList.Count);
                }
            }
        }

        private void FindChangedQTs(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    //如果定向方式不为关键词则略过（上传只发送关键词定向推广组的关键词）
                    if ((adgroup as BeidouAdGroup).AdGroupTargetType != AdgroupTargetInfoType.Query) continue;
                    // Positive keyword targets come from AdGroupQTTarget; excluded words come from
                    // AdGroupExWordTarget in FindChangedExcludeQTs, which has no target-type
                    // condition.
                    SEMObjectCollection<BeidouGroupTargetBase> adgQTTarget = (adgroup as BeidouAdGroup).AdGroupQTTarget;
                    if (adgQTTarget == null || 0 == adgQTTarget.Count) continue;
                    List<SEMObjectBase> qts = adgQTTarget.Where(target => SEMObjectStatus.Deleted != target.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadQTChanges.AddRange(qts);
                    this.FindChanges(qts.Count);
                }
            }
        }

        private void FindChangedExcludeQTs(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    SEMObjectCollection<BeidouGroupTargetBase> adgrpWordTarget = (adgroup as BeidouAdGroup).AdGroupExWordTarget;
                    if (adgrpWordTarget == null || 0 == adgrpWordTarget.Count) continue;
                    List<SEMObjectBase> qts = adgrpWordTarget.Where(target => SEMObjectStatus.Deleted != target.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadExcludeQTChanges.AddRange(qts);
                    this.FindChanges(qts.Count);
                }
            }
        }

        private void FindChangedExcludeIPs(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    // Excluded IPs share the BeidouGroupTargetBase element type with keyword
                    // targets but go to their own list, so they are validated as a separate batch.
                    SEMObjectCollection<BeidouGroupTargetBase> adgroupExcludeIP = (adgroup as BeidouAdGroup).AdGroupExcludeIp;
                    if (adgroupExcludeIP == null || 0 == adgroupExcludeIP.Count) continue;
                    var excludeIPs = adgroupExcludeIP.Where(ip => SEMObjectStatus.Deleted != ip.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadExcludeIpChanges.AddRange(excludeIPs);
                    this.FindChanges(excludeIPs.Count);
                }
            }
        }

        private void FindChangedExcludePeople(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    // Excluded people, like excluded IPs and sites, are queued for every
                    // non-deleted ad group, with no condition on the ad group's settings.
                    SEMObjectCollection<BeidouExcludePeople> adgroupExcludePeople = (adgroup as BeidouAdGroup).AdgroupExcludePeople;
                    if (adgroupExcludePeople == null || 0 == adgroupExcludePeople.Count) continue;
                    var excludePeoples = adgroupExcludePeople.Where(person => SEMObjectStatus.Deleted != person.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadExcludePeopleChanges.AddRange(excludePeoples);
                    this.FindChanges(excludePeoples.Count);
                }
            }
        }

        private void FindChangedWordAds(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    var children = (adgroup as BeidouAdGroup).Children;
                    // Only a null children collection is skipped. An empty one still reaches
                    // FindChanges, which is then raised with 0.
                    if (children == null) continue;
                    // The display type test reads the ad group, not the ad, so it gives the same
                    // answer for every child: an ad group whose DisplayType lacks the
                    // AdgroupCommon bit contributes no text ads, otherwise every non-deleted child
                    // is taken. Example: AdgroupCommon set and four children, one Deleted, queues
                    // three.
                    var wordAds = children.Where(ad => ad.LocalStatus != SEMObjectStatus.Deleted && ((adgroup as BeidouAdGroup).DisplayType & AdgroupDisplayTypes.AdgroupCommon) == AdgroupDisplayTypes.AdgroupCommon).Cast<SEMObjectBase>().ToList();
                    this.uploadWordAdChanges.AddRange(wordAds);
                    this.FindChanges(wordAds.Count);
                }
            }
        }

        private void FindChangedImageAds(List<SEMObjectBase> campaigns)
        {
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (campaign == null || SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;
                foreach (SEMObjectBase adgroup in campaign.Children)
                {
                    if (adgroup == null || SEMObjectStatus.Deleted == adgroup.LocalStatus) continue;
                    // Image creatives are read from ImageCreatives, apart from the Children
                    // collection that FindChangedWordAds scans.
                    SEMObjectCollection<BeidouImageCreative> adgrpImageCreatives = (adgroup as BeidouAdGroup).ImageCreatives;
                    if (adgrpImageCreatives == null || 0 == adgrpImageCreatives.Count) continue;
                    var imageAds = adgrpImageCreatives.Where(creative => SEMObjectStatus.Deleted != creative.LocalStatus).Cast<SEMObjectBase>().ToList();
                    this.uploadImageAdChanges.AddRange(imageAds);
                    this.FindChanges(imageAds.Count);
                }
            }
        }

        /// <summary>
        /// 找到所有将要上传的推广组对象
        /// </summary>
        /// <param name="campaigns"></param>
        private void FindChangedAdGroups(List<SEMObjectBase> campaigns)
        {
            // Entries are not null-checked here, so each campaign in the list must be non-null. Ad
            // groups are taken from Children with no type or setting condition, and FindChanges is
            // raised once per non-deleted campaign, with 0 when it has none.
            if (campaigns == null || 0 >= campaigns.Count)
                return;
            foreach (SEMObjectBase campaign in campaigns)
            {
                if (SEMObjectStatus.Deleted == campaign.LocalStatus)
                    continue;

                var changedAdGroups = campaign.Children.Where(adGroup => SEMObjectStatus.Deleted != adGroup.LocalStatus).ToList();
                this.uploadAdGroupChanges.AddRange(changedAdGroups);
                this.FindChanges(changedAdGroups.Count);
            }
        }

        /// <summary>
        /// 入口函数, 找到当前账户及推广计划。
        /// </summary>
        /// <param name="account">当前帐号</param>
        /// <param name="campaigns">过滤好的推广计划</param>
        /// <returns>修改的计划列表</returns>
        private List<SEMObjectBase> FindChangedAccountAndCampaigns(SEMObjectBase account, IEnumerable<SEMCampaignBase> campaigns)
        {
            List<SEMObjectBase> semObjects;
            // A null sequence falls back to all the account's children. An empty one takes this
            // branch and yields no campaigns, so the finders then find nothing.
            if (campaigns != null && 0 <= campaigns.Count())
            {
                semObjects = new List<SEMObjectBase>(campaigns.Cast<SEMObjectBase>());
                // Deleted campaigns stay in the returned list but are not queued. Example: five
                // campaigns with one Deleted queue four, raise FindChanges(4) and return all five.
                this.uploadCampaignChanges.AddRange(semObjects.Where(item => SEMObjectStatus.Deleted != item.LocalStatus));
            }
            else
            {
                semObjects = new List<SEMObjectBase>();
                var allChanged = account.Children.Where(campaign => SEMObjectStatus.Deleted != campaign.LocalStatus).ToList();
                this.uploadCampaignChanges.AddRange(allChanged);
                // The fallback likewise returns every child of the account, deleted ones included.
                semObjects.AddRange(account.Children);
            }

            // One event covers all campaigns, raised after either branch.
            this.FindChanges(this.uploadCampaignChanges.Count);
            return semObjects;
        }

        /// <summary>
        /// 验证对象, 会将对象的验证结果返回到对象里(如果有验证不过则会里面附有验证的错误信息) 如IsValid为True 则表明对象没有语法或语义错误.
        /// </summary>
        /// <param name="semObject">Object need be validate,include SEMAccountBase,SEMCampaignBase...</param>
        private void ValidateObject(SEMObjectBase semObject)
        {
            // Used for parents through AddHasValidateObjects. An object already flagged
            // DownloadError is skipped entirely: it is not validated and its UploadError flag is
            // left as it is.
            if ((semObject.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
            {
                if (!this.ignoreEvent)
                    this.ValidateError(semObject, SR.IgnoreDownloadErrorObject);
            }
            else
            {
                IEnumerable<SEMObjectValidationResult> result;
                // A failed TryValidate only counts when at least one result is an
                // SEMObjectValidationError; a failure with other result types falls through to the
                // semantic check.
                if (!this.validateSyntaxService.TryValidate(semObject, out result))
                {
                    if (result.Count(res => res is SEMObjectValidationError) > 0)
                    {
                        // A syntax error only adds UploadError to the object's state; unlike a
                        // semantic error, its results are not stored on the object.
                        SEMObjectManagementManager.Manager.SetObjectState(semObject, semObject.LocalState | SEMObjectStates.UploadError);
                        if (!this.ignoreEvent)
                            this.ValidateError(semObject, result.FirstOrDefault().Message);
                        return;
                    }
                }

                if (!this.validateSemanticService.TryValidate(semObject, out result))
                {
                    if (result.Count(res => res is SEMObjectValidationError) > 0)
                    {
                        SEMObjectManagementManager.Manager.SetObjectState(semObject, semObject.LocalState | SEMObjectStates.UploadError);
                        // Semantic results are attached to the object through the manager, in
                        // addition to the UploadError flag.
                        SEMObjectManagementManager.Manager.SetObjectsValidationErrors(new[] { semObject }.ToList(), result);
                        if (!this.ignoreEvent)
                            this.ValidateError(semObject, result.FirstOrDefault().Message);
                        return;
                    }
                }

                // A passing object loses a leftover UploadError, so a parent corrected since an
                // earlier run no longer blocks its children.
                if ((semObject.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                    SEMObjectManagementManager.Manager.ResetObjectState(semObject, SEMObjectStates.UploadError);
                // From AddHasValidateObjects, the only caller, ignoreEvent is always true, so a
                // passing parent is neither reported nor added to ValidateSuccessObjects.
                if (!this.ignoreEvent)
                {
                    this.AddValidateSuccessObjects(semObject);
                    this.ValidateSuccess(semObject);
                }
            }
        }

        private void AddValidateSuccessObjects(SEMObjectBase semObject)
        {
            if (!this.ValidateSuccessObjects.Contains(semObject))
            {
                this.ValidateSuccessObjects.Add(semObject);
            }
        }

        /// <summary>
        /// Adds a whole batch to the success set; a null or empty batch does nothing.
        /// </summary>
        private void AddValidateSuccessObjs(IEnumerable<SEMObjectBase> semObjs)
        {
            if (semObjs == null || 0 >= semObjs.Count())
            {
                return;
            }
            this.ValidateSuccessObjects.UnionWith(semObjs);
        }

        /// <summary>
        /// Validates an object at most once per run, with events off, then records it; the
        /// UploadError flag it leaves is what the caller reads next.
        /// </summary>
        private void AddHasValidateObjects(SEMObjectBase semObject)
        {
            if (!this.hasValidatedObjects.Contains(semObject))
            {
                this.ignoreEvent = true;
                this.ValidateObject(semObject);
                this.hasValidatedObjects.Add(semObject);
                this.ignoreEvent = false;
            }
        }


        /// <summary>
        /// Records a batch as validated without validating it; callers use it right after the same
        /// batch went through a batch validator.
        /// </summary>
        private void AddHasValidateObjects(IEnumerable<SEMObjectBase> semObjs)
        {
            this.ignoreEvent = true;
            this.hasValidatedObjects.UnionWith(semObjs);
            this.ignoreEvent = false;
        }
        /// <summary>
        /// 验证对象, 会将对象的验证结果返回到对象里(如果有验证不过则会里面附有验证的错误信息) 如IsValid为True 则表明对象没有语法或语义错误.
        /// </summary>
        /// <param name="semObjs">Object list need be validate,include SEMAccountBase,SEMCampaignBase...</param>
        private IEnumerable<SEMObjectBase> ValidateUploadingObjects(IEnumerable<SEMObjectBase> semObjs)
        {
            // Returns the objects that passed both checks while events were on. State changes for
            // failures and recoveries are applied in batches after the loop.
            IList<SEMObjectBase> validateSuccessObjects = new List<SEMObjectBase>();
            // The helper is built from the whole batch and stays alive until every batch state
            // update below has run.
            using (SEMObjectDuplicateHelperManager duplicateHelper = new SEMObjectDuplicateHelperManager(semObjs))
            {
                IEnumerable<SEMObjectValidationResult> syntaxResults = null;
                IList<SEMObjectBase> syntaxErrorObjects = new List<SEMObjectBase>();
                IList<SEMObjectBase> semanticErrorObjects = new List<SEMObjectBase>();
                IList<IEnumerable<SEMObjectValidationResult>> semanticErrors = new List<IEnumerable<SEMObjectValidationResult>>();
                IList<SEMObjectBase> validStateObjects = new List<SEMObjectBase>();

                foreach (SEMObjectBase obj in semObjs)
                {
                    syntaxResults = null;

                    // Objects with DownloadError are reported and skipped without any state
                    // change, so they are neither flagged nor counted as passed.
                    if ((obj.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
                    {
                        if (!this.ignoreEvent)
                            this.ValidateError(obj, SR.IgnoreDownloadErrorObject);
                        continue;
                    }

                    // As in ValidateObject, a failure without an SEMObjectValidationError falls
                    // through to the next check.
                    if (!this.validateSyntaxService.TryValidate(obj, out syntaxResults))
                    {
                        if (syntaxResults.Count(res => res is SEMObjectValidationError) > 0)
                        {
                            syntaxErrorObjects.Add(obj);
                            if (!this.ignoreEvent)
                                this.ValidateError(obj, syntaxResults.FirstOrDefault().Message);
                            
                            continue;
                        }
                    }

                    // The semantic results reuse the same variable; each list of results is stored
                    // at the same index as its object, in semanticErrors and semanticErrorObjects.
                    if (!this.validateSemanticService.TryValidate(obj, out syntaxResults))
                    {
                        if (syntaxResults.Count(res => res is SEMObjectValidationError) > 0)
                        {
                            semanticErrorObjects.Add(obj);
                            semanticErrors.Add(syntaxResults);
                            if (!this.ignoreEvent)
                                this.ValidateError(obj, syntaxResults.FirstOrDefault().Message);
                            continue;
                        }
                    }

                    // An object that passes but still carries UploadError from before is queued so
                    // the flag can be cleared.
                    if ((obj.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                    {
                        validStateObjects.Add(obj);
                    }
                    if (!this.ignoreEvent)
                    {
                        validateSuccessObjects.Add(obj);
                        this.ValidateSuccess(obj);
                    }
                }

                // Flags change only after the loop, so while looping every object still shows the
                // state it had on entry.
                if (0 < syntaxErrorObjects.Count)
                {
                    SEMObjectManagementManager.Manager.SetObjectsState(syntaxErrorObjects, SEMObjectStates.UploadError);
                }

                if (0 < semanticErrorObjects.Count)
                {
                    SEMObjectManagementManager.Manager.SetObjectsState(semanticErrorObjects, SEMObjectStates.UploadError);
                    // semanticErrorObjects and semanticErrors were filled together, so entry i of
                    // one belongs to entry i of the other.
                    SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(semanticErrorObjects, semanticErrors, SEMObjectStates.UploadError);
                }

                if (0 < validStateObjects.Count())
                {
                    // Clears UploadError in one batch call for every object that passed but had
                    // the flag.
                    SEMObjectManagementManager.Manager.ResetBatchObjectsState(validStateObjects, SEMObjectStates.UploadError);
                }

                if (0 < validateSuccessObjects.Count)
                {
                    // Successes are added to ValidateSuccessObjects here as well as returned, so
                    // callers can ignore the return value.
                    this.AddValidateSuccessObjs(validateSuccessObjects);
                }
            }
            return validateSuccessObjects;
        }

        /// <summary>
        /// 验证推广计划的对象, 会将对象的验证结果返回到对象里(如果有验证不过则会里面附有验证的错误信息) 如IsValid为True 则表明对象没有语法或语义错误.
        /// </summary>
        /// <param name="semObjs">Object list need be validate,include SEMAccountBase,SEMCampaignBase...</param>
        private IEnumerable<SEMObjectBase> ValidateUploadingCampaigns(IEnumerable<SEMObjectBase> semObjs)
        {
            // Follows the same steps as ValidateUploadingObjects for the campaign batch; keep the
            // two in step when the checking rules change.
            IList<SEMObjectBase> validateSuccessObjects = new List<SEMObjectBase>();
            using (SEMObjectDuplicateHelperManager duplicateHelper = new SEMObjectDuplicateHelperManager(semObjs))
            {
                IEnumerable<SEMObjectValidationResult> syntaxResults = null;
                IList<SEMObjectBase> syntaxErrorObjects = new List<SEMObjectBase>();
                IList<SEMObjectBase> semanticErrorObjects = new List<SEMObjectBase>();
                IList<IEnumerable<SEMObjectValidationResult>> semanticErrors = new List<IEnumerable<SEMObjectValidationResult>>();
                IList<SEMObjectBase> validStateObjects = new List<SEMObjectBase>();

                foreach (SEMObjectBase obj in semObjs)
                {
                    syntaxResults = null;

                    // Campaigns with a download error are reported and skipped without any change
                    // to their flags.
                    if ((obj.LocalState & SEMObjectStates.DownloadError) == SEMObjectStates.DownloadError)
                    {
                        if (!this.ignoreEvent)
                            this.ValidateError(obj, SR.IgnoreDownloadErrorObject);
                        continue;
                    }

                    if (!this.validateSyntaxService.TryValidate(obj, out syntaxResults))
                    {
                        if (syntaxResults.Count(res => res is SEMObjectValidationError) > 0)
                        {
                            syntaxErrorObjects.Add(obj);
                            if (!this.ignoreEvent)
                                this.ValidateError(obj, syntaxResults.FirstOrDefault().Message);

                            continue;
                        }
                    }

                    if (!this.validateSemanticService.TryValidate(obj, out syntaxResults))
                    {
                        if (syntaxResults.Count(res => res is SEMObjectValidationError) > 0)
                        {
                            semanticErrorObjects.Add(obj);
                            semanticErrors.Add(syntaxResults);
                            if (!this.ignoreEvent)
                                this.ValidateError(obj, syntaxResults.FirstOrDefault().Message);
                            continue;
                        }
                    }

                    // A passing campaign that still has UploadError is queued so that ad groups
                    // checked afterwards do not see the old flag.
                    if ((obj.LocalState & SEMObjectStates.UploadError) == SEMObjectStates.UploadError)
                    {
                        validStateObjects.Add(obj);
                    }
                    if (!this.ignoreEvent)
                    {
                        validateSuccessObjects.Add(obj);
                        this.ValidateSuccess(obj);
                    }
                }

                // Failed campaigns get UploadError only here, after the loop, and their ad groups
                // read that flag in ValidateChangedAdGroups.
                if (0 < syntaxErrorObjects.Count)
                {
                    SEMObjectManagementManager.Manager.SetObjectsState(syntaxErrorObjects, SEMObjectStates.UploadError);
                }

                if (0 < semanticErrorObjects.Count)
                {
                    SEMObjectManagementManager.Manager.SetObjectsState(semanticErrorObjects, SEMObjectStates.UploadError);
                    SEMObjectManagementManager.Manager.BatchSetObjectsValidationErrors(semanticErrorObjects, semanticErrors, SEMObjectStates.UploadError);
                }

                if (0 < validStateObjects.Count())
                {
                    SEMObjectManagementManager.Manager.ResetBatchObjectsState(validStateObjects, SEMObjectStates.UploadError);
                }

                if (0 < validateSuccessObjects.Count)
                {
                    this.AddValidateSuccessObjs(validateSuccessObjects);
                }
            }

            return validateSuccessObjects;
        }

        /// <summary>
        /// Maps each passed object to its ancestors. An ad group adds its campaign; any other
        /// object adds its nearest ad group ancestor and that ad group's campaign. When no ad group
        /// ancestor is returned, the object adds nothing, and Contains checks keep both lists free
        /// of duplicates. Example: two keywords under one ad group add that ad group and its
        /// campaign once each.
        /// </summary>
        private void AddWorkingCampaigns(IEnumerable<SEMObjectBase> semObjects)
        {
            SEMObjectBase adGroup;
            SEMObjectBase campaign;

            foreach (SEMObjectBase item in semObjects)
            {
                if (item is SEMAdGroupBase)
                {
                    campaign = item.GetParentByParentType<SEMCampaignBase>();
                    // Contains on a List scans it item by item, so each check costs time in
                    // proportion to the campaigns already collected.
                    if (campaign != null && !this.WorkingCampaigns.Contains(campaign as SEMCampaignBase))
                    {
                        this.WorkingCampaigns.Add(campaign as SEMCampaignBase);
                    }
                }
                else
                {
                    adGroup = item.GetParentByParentType<SEMAdGroupBase>();
                    if (adGroup != null)
                    {
                        if (!this.WorkingAdgroups.Contains(adGroup as SEMAdGroupBase))
                        {
                            this.WorkingAdgroups.Add(adGroup as SEMAdGroupBase);
                        }
                        // The campaign is looked up from the ad group rather than from the item,
                        // so a child always adds the campaign above its own ad group.
                        campaign = adGroup.GetParentByParentType<SEMCampaignBase>();
                        if (campaign != null && !this.WorkingCampaigns.Contains(campaign as SEMCampaignBase))
                        {
                            this.WorkingCampaigns.Add(campaign as SEMCampaignBase);
                        }
                    }
                }
            }
        }
    }
}
