/*
 * Copies Beidou advertising objects (campaigns, ad groups, creatives and the targeting entries of
 * a group) into new, unsaved instances. A table of per-type converter methods is filled in the
 * constructor. The public ConvertTo overloads drop null or locally deleted sources, pick the
 * converter by the source's own detail type, and return null when none is registered. Ad group
 * conversion calls back into ConvertTo for each targeting entry and, when children are wanted, for
 * its creatives. Campaign conversion hands its children to the inherited ConvertChildren.
 * Targeting tied to an account is copied only when the source group belongs to the current
 * account.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.SEMObjects;
using GarveRel.Beidou.Entity;
using System.Windows.Forms;
using GarveRel.Beidou.Manager;
using GarveRel.OptionConfig;
using GarveRel.Beidou.MaterialStatus;

namespace GarveRel.SEMObjectManagement
{
    /// <summary>
    /// 北斗(PC)对象转换引擎
    /// </summary>
    internal sealed class BeidouObjectConversionEngine : BaseObjectConversionEngine
    {
        #region 数据变量

        /// <summary>
        /// Shared signature of every converter: the source, the object the copy will sit under (may
        /// be null), the requested detail type, and whether child objects are copied too.
        /// </summary>
        private delegate SEMObjectBase SEMObjectConverter(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren);

        /// <summary>
        /// Maps a source detail type to the method that copies it. It is filled once in the
        /// constructor and only read afterwards.
        /// </summary>
        private Dictionary<SEMObjectDetailType, SEMObjectConverter> converters;

        #endregion

        #region 公共方法

        public BeidouObjectConversionEngine()
            : base()
        {
            // Each detail type is registered once here; Dictionary.Add throws ArgumentException on
            // a repeated key, so registering a type twice fails construction. A type left out
            // makes every ConvertTo overload return null for it.
            this.converters = new Dictionary<SEMObjectDetailType, SEMObjectConverter>();
            converters.Add(SEMObjectDetailType.BeidouImageAd, FromBeidouImageAd);
            converters.Add(SEMObjectDetailType.BeidouWordAd, FromBeidouWordAd);
            converters.Add(SEMObjectDetailType.BeidouAdGroup, FromBeidouAdGroup);
            converters.Add(SEMObjectDetailType.BeidouQTWord, FromBeidouQTWord);
            converters.Add(SEMObjectDetailType.BeidouExcludeWord, FromBeidouExcludeWord);
            converters.Add(SEMObjectDetailType.BeidouCampaign, FromBeidouCampaign);
            converters.Add(SEMObjectDetailType.BeidouTrade, FromBeidouTrade);
            converters.Add(SEMObjectDetailType.BeidouSite, FromBeidouSite);
            converters.Add(SEMObjectDetailType.BeidouExcludeSite, FromBeidouExSite);
            converters.Add(SEMObjectDetailType.BeidouGroupPeople, FromBeidouPeople);
            converters.Add(SEMObjectDetailType.BeidouRTRelation, FromBeidouRT);
            converters.Add(SEMObjectDetailType.BeidouInterest, FromBeidouInterest);
            converters.Add(SEMObjectDetailType.BeidouExcludeInterest, FromBeidouExcludeInterest);
            converters.Add(SEMObjectDetailType.BeidouExcludeIp, FromBeidouExcludeIp);
            converters.Add(SEMObjectDetailType.BeidouExcludePeople, FromBeidouExcludePeople);
        }

        /// <summary>
        /// Converts with no destination parent and the source's own type as target type. With a
        /// null parent, creative copies call CopyImage without a group, keyword copies get Standard
        /// match mode, and ad group copies get no sites.
        /// </summary>
        public override SEMObjectBase ConvertTo(SEMObjectBase from, bool includeChildren)
        {
            SEMObjectBase t = null;
            // Deleted sources give null. Every loop in the ad group converter skips null results,
            // so locally deleted entries drop out of the copied collections.
            if (from == null || from.LocalStatus == SEMObjectStatus.Delete)
                return t;
            SEMObjectConverter c;
            // TryGetValue makes an unregistered type yield null instead of throwing.
            if (converters.TryGetValue(from.ObjectDetailType, out c))
            {
                t = c(from, null, from.ObjectDetailType, includeChildren);
            }
            return t;
        }

        /// <summary>
        /// The converter is still chosen by the source's detail type; targetType is only handed on
        /// to it.
        /// </summary>
        public override SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectDetailType targetType, bool includeChildren)
        {
            SEMObjectBase t = null;
            if (from == null || from.LocalStatus == SEMObjectStatus.Delete)
                return t;
            SEMObjectConverter c;
            if (converters.TryGetValue(from.ObjectDetailType, out c))
            {
                t = c(from, null, targetType, includeChildren);
            }
            return t;
        }

        /// <summary>
        /// Full form, used by the ad group converter for its creatives so they receive the group as
        /// toParent.
        /// </summary>
        public override SEMObjectBase ConvertTo(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            SEMObjectBase t = null;
            if (from == null || from.LocalStatus == SEMObjectStatus.Delete)
                return t;
            SEMObjectConverter c;
            if (converters.TryGetValue(from.ObjectDetailType, out c))
            {
                t = c(from, toParent, targetType, includeChildren);
            }
            return t;
        }

        #endregion

        #region Beidou 转换

        /// <summary>
        /// 北斗转换
        /// </summary>
        /// <param name="from"></param>
        /// <returns></returns>
        private SEMObjectBase FromBeidouAdGroup(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            // The unchecked cast below requires from to be a BeidouAdGroup, or it throws
            // InvalidCastException. Settings are copied field by field, then each targeting
            // collection is rebuilt from converted entries, then creatives if includeChildren is
            // set.
            BeidouAdGroup target = new BeidouAdGroup();
            BeidouAdGroup adgroup = (BeidouAdGroup)from;
            target.Name = adgroup.Name;
            target.Price = adgroup.Price;
            target.Pause = adgroup.Pause;
            // The status is set to a fixed code instead of being copied from the source.
            target.Status = 8;
            target.DisplayType = adgroup.DisplayType;

            target.ExcludeGenderType = adgroup.ExcludeGenderType;
            target.AdGroupQueryType = adgroup.AdGroupQueryType;
            target.AdGroupTargetType = adgroup.AdGroupTargetType;
            target.TargetRangeType = adgroup.TargetRangeType;
            // The changed flags are derived from the copied types rather than copied, so the new
            // group reports any targeting type other than None, and any range or interest type
            // other than All, as changed and it gets written out.
            target.ChangedTarget = adgroup.AdGroupTargetType != AdgroupTargetInfoType.None;
            target.AliveDays = adgroup.AliveDays;
            target.QTAliveDays = adgroup.QTAliveDays;

            target.ChangedRange = adgroup.TargetRangeType != AdgroupTargetRangeType.All;

            target.AdGroupInterestType = adgroup.AdGroupInterestType;
            target.InterestTypeChanged = adgroup.AdGroupInterestType != AdgroupInterestInfoType.All;

            // A null or empty region list leaves the target's region at its default.
            if (adgroup.RegionTarget != null && adgroup.RegionTarget.Length > 0)
            {
                target.RegionTarget = adgroup.RegionTarget;
            }
            // With no current account the id is -1, so the same-account test below fails unless
            // the source's AccountId is also -1.
            Int64 currentAccountId = SEMObjectManagementManager.Manager.CurrentAccount != null ? SEMObjectManagementManager.Manager.CurrentAccount.ID : -1;

            //是否跨账户同步
            bool includeSystemInterest = currentAccountId == adgroup.AccountId;
            #region 定向
            // Interests are copied only when the interest type is Custom, while exclusion
            // interests below are copied under any interest type.
            if (adgroup.AdGroupInterestType == AdgroupInterestInfoType.Custom &&
                adgroup.AdgroupInterest != null && adgroup.AdgroupInterest.Count > 0)
            {
                // These collections are created with the new group as owner, while the retargeting
                // and visiting collections further down are created with a null owner.
                target.AdgroupInterest = new SEMObjectCollection<BeidouInterest>(target);
                foreach (BeidouInterest item in adgroup.AdgroupInterest)
                {
                    //系统兴趣无跨账户同步功能
                    if (item.InterestType == BeidouInterestType.Single || includeSystemInterest)
                    {
                        // The two-argument ConvertTo is used, so the interest is converted with no
                        // parent; a deleted or unregistered entry returns null and is skipped.
                        BeidouInterest newItem = ConvertTo(item, false) as BeidouInterest;
                        if (newItem != null)
                        {
                            target.AdgroupInterest.Add(newItem);
                        }
                    }
                }
            }

            if (adgroup.AdgroupExcludeInterest != null && adgroup.AdgroupExcludeInterest.Count > 0)
            {
                target.AdgroupExcludeInterest = new SEMObjectCollection<BeidouExcludeInterest>(target);
                foreach (BeidouExcludeInterest item in adgroup.AdgroupExcludeInterest)
                {
                    //系统兴趣无跨账户同步功能
                    if (item.InterestType == BeidouInterestType.Single || includeSystemInterest)
                    {
                        BeidouExcludeInterest newItem =
                            ConvertTo(item, false) as BeidouExcludeInterest;
                        if (newItem != null)
                        {
                            target.AdgroupExcludeInterest.Add(newItem);
                        }
                    }
                }
            }
            #endregion

            // Trades and sites are copied only when the range is Custom; exclusion sites, words
            // and IPs below are copied regardless of range.
            if (adgroup.TargetRangeType == AdgroupTargetRangeType.Custom)
            {
                // A null or empty trade list leaves AdgroupTrade unset even though the range stays
                // Custom.
                if (adgroup.AdgroupTrade != null && adgroup.AdgroupTrade.Count > 0)
                {
                    target.AdgroupTrade = new SEMObjectCollection<BeidouTrade>(target);
                    foreach (BeidouTrade item in adgroup.AdgroupTrade)
                    {
                        //从非手机行业移动至手机专属行业
                        if ((BeidouMobileWhiteListService.Instance.IsMobileList()
                            || !BeidouTradeEngine.Instance.IsMobileOnlyTrade(item.ID)))
                        {
                            // Passing includeChildren false makes FromBeidouTrade copy the trade's
                            // price as well.
                            BeidouTrade newItem = ConvertTo(item, false) as BeidouTrade;
                            if (newItem != null)
                            {
                                target.AdgroupTrade.Add(newItem);
                            }
                        }
                    }
                }

                // The cast gives null when toParent is not a campaign, which the site condition
                // below relies on.
                BeidouCampaign camp = toParent as BeidouCampaign;
                // Sites are copied only when both the source group's campaign and the destination
                // campaign are for all devices (PC). With no BeidouCampaign as toParent, camp is null and no sites
                // are copied.
                if (adgroup.AdgroupSite != null && adgroup.AdgroupSite.Count > 0
                    && adgroup.CampDevice == DeviceType.All && camp != null && camp.Device == DeviceType.All)
                {
                    target.AdgroupSite = new SEMObjectCollection<BeidouSite>(target);
                    foreach (BeidouSite site in adgroup.AdgroupSite)
                    {
                        // Each site is converted without a parent; URL, price and trade id are
                        // kept.
                        BeidouSite newSite = ConvertTo(site, false) as BeidouSite;
                        if (newSite != null)
                        {
                            target.AdgroupSite.Add(newSite);
                        }
                    }
                }
            }

            if (adgroup.AdgroupExcludeSite != null && adgroup.AdgroupExcludeSite.Count > 0)
            {
                target.AdgroupExcludeSite = new SEMObjectCollection<BeidouExcludeSite>(target);
                foreach (BeidouExcludeSite site in adgroup.AdgroupExcludeSite)
                {
                    // Exclusion sites are copied by URL only, whatever the range type.
                    BeidouExcludeSite newSite = ConvertTo(site,false) as BeidouExcludeSite;
                    if (newSite != null)
                    {
                        target.AdgroupExcludeSite.Add(newSite);
                    }
                }
            }
            if(adgroup.AdGroupExWordTarget != null && adgroup.AdGroupExWordTarget.Count > 0)
            {
                target.AdGroupExWordTarget = new SEMObjectCollection<BeidouGroupTargetBase>(target);
                // The foreach casts each element to BeidouExcludeWord, so an entry of another type
                // in this collection throws InvalidCastException.
                foreach (BeidouExcludeWord exWord in adgroup.AdGroupExWordTarget)
                {
                    BeidouExcludeWord newExWord = ConvertTo(exWord, false) as BeidouExcludeWord;
                    if (newExWord != null)
                    {
                        target.AdGroupExWordTarget.Add(newExWord);
                    }
                }
            }

            // Only the collection that matches the group's targeting type is copied; for any type
            // not listed, such as None, the keyword, retargeting and visiting collections all stay
            // unset.
            switch (adgroup.AdGroupTargetType)
            {
                case AdgroupTargetInfoType.Query:
                    if (adgroup.AdGroupQTTarget != null && adgroup.AdGroupQTTarget.Count > 0)
                    {
                        target.AdGroupQTTarget = new SEMObjectCollection<BeidouGroupTargetBase>(target);
                        // Keywords go through the two-argument ConvertTo, so each copy is built
                        // with no destination group and gets Standard match mode.
                        foreach (BeidouQTWord item in adgroup.AdGroupQTTarget)
                        {
                            BeidouQTWord newItem = ConvertTo(item, false) as BeidouQTWord;
                            if (newItem != null)
                            {
                                target.AdGroupQTTarget.Add(newItem);
                            }
                        }
                    }
                    break;
                case AdgroupTargetInfoType.Retargeting:
                    //fctod00545029 RT定向无跨账户同步的权限
                    if (adgroup.AdGroupRT != null && adgroup.AdGroupRT.Count > 0)
                    {
                        // For a cross-account copy nothing is copied and RTChanged stays unset,
                        // even though the targeting type is still Retargeting and ChangedTarget is
                        // true.
                        if (includeSystemInterest)
                        {
                            target.AdGroupRT = new SEMObjectCollection<BeidouGroupTargetBase>(null);
                            foreach (BeidouRTRelation item in adgroup.AdGroupRT)
                            {
                                BeidouRTRelation newItem = ConvertTo(item, false) as BeidouRTRelation;
                                if (newItem != null)
                                {
                                    target.AdGroupRT.Add(newItem);
                                }
                            }
                            // RTChanged is set only when the relations were actually rebuilt.
                            target.RTChanged = true;
                        }
                    }
                    break;
                case AdgroupTargetInfoType.Visiting:
                    if (adgroup.AdGroupPeople != null && adgroup.AdGroupPeople.Count > 0)
                    {                        
                        // Same gate as retargeting: visiting people are copied only within the
                        // current account, and VTChanged is set only then.
                        if (includeSystemInterest)
                        {
                            target.AdGroupPeople = new SEMObjectCollection<BeidouGroupTargetBase>(null);
                            foreach (BeidouPeople item in adgroup.AdGroupPeople)
                            {
                                BeidouPeople newItem = ConvertTo(item, false) as BeidouPeople;
                                if (newItem != null)
                                {
                                    target.AdGroupPeople.Add(newItem);
                                }
                            }
                            target.VTChanged = true;
                        }
                    }
                    break;
            }

            if (adgroup.AdgroupExcludePeople != null && adgroup.AdgroupExcludePeople.Count > 0)
            {
                // Excluded people carry account-specific PeopleID values, so they are copied only
                // for a same-account copy, whatever the targeting type.
                if (includeSystemInterest)
                {
                    target.AdgroupExcludePeople = new SEMObjectCollection<BeidouExcludePeople>(target);
                    foreach (BeidouExcludePeople item in adgroup.AdgroupExcludePeople)
                    {
                        BeidouExcludePeople newItem = ConvertTo(item, false) as BeidouExcludePeople;
                        if (newItem != null)
                        {
                            target.AdgroupExcludePeople.Add(newItem);
                        }
                    }
                }
            }

            if (adgroup.AdGroupExcludeIp != null && adgroup.AdGroupExcludeIp.Count > 0)
            {
                // Exclusion IPs are copied by name with no account or range condition.
                target.AdGroupExcludeIp = new SEMObjectCollection<BeidouGroupTargetBase>(target);
                foreach (BeidouExcludeIp item in adgroup.AdGroupExcludeIp)
                {
                    BeidouExcludeIp newItem =
                        ConvertTo(item, false) as BeidouExcludeIp;
                    if (newItem != null)
                    {
                        target.AdGroupExcludeIp.Add(newItem);
                    }
                }
            }

            // Creatives are copied only on request, each with includeChildren false and the source
            // group passed as toParent.
            if (includeChildren)
            {
                if (adgroup.ImageCreatives != null && adgroup.ImageCreatives.Count > 0)
                {
                    target.ImageCreatives = new SEMObjectCollection<BeidouImageCreative>(target);
                    foreach (BeidouImageCreative item in adgroup.ImageCreatives)
                    {
                        // The explicit target type is only handed on; the converter is still
                        // picked by the creative's own detail type.
                        BeidouImageCreative newItem = 
                            ConvertTo(item, adgroup, SEMObjectDetailType.BeidouImageAd,
                            false) as BeidouImageCreative;
                        if (newItem != null)
                        {
                            target.ImageCreatives.Add(newItem);
                        }
                    }
                }
                if (adgroup.Children != null && adgroup.Children.Count > 0)
                {
                    target.Children = new SEMObjectCollection<SEMObjectBase>(target);
                    // The foreach casts every child to BeidouWordCreative, so Children must hold
                    // only word creatives or the loop throws.
                    foreach (BeidouWordCreative item in adgroup.Children)
                    {
                        BeidouWordCreative newItem =
                           ConvertTo(item, adgroup, SEMObjectDetailType.BeidouWordAd,
                           false) as BeidouWordCreative;
                        if (newItem != null)
                        {
                            target.Children.Add(newItem);
                        }
                    }
                }
            }
            return target;
        }

        /// <summary>
        /// The unchecked cast requires a BeidouImageCreative. Text, URLs and size are copied, and
        /// the status is reset.
        /// </summary>
        private SEMObjectBase FromBeidouImageAd(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouImageCreative target = new BeidouImageCreative();
            BeidouImageCreative ad = (BeidouImageCreative)from;

            target.Name = ad.Name;
            target.AdType = ad.AdType;
            target.ShowUrl = ad.ShowUrl;
            target.LinkUrl = ad.LinkUrl;
            target.MobileLinkUrl = ad.MobileLinkUrl;
            target.MobileShowUrl = ad.MobileShowUrl;
            // Status 0 and the New image status mark the copy as new material that has not been
            // submitted or reviewed; its image is sent with it on upload.
            target.Status = 0;
            target.ImageStatus = BeidouCreativeImageStatus.New;
            target.ImageOnlineURL = ad.ImageOnlineURL;
            target.Width = ad.Width;
            target.Height = ad.Height;

            // toParent is cast to BeidouAdGroup, giving null for any other parent. When CopyImage
            // returns a file name, the copy points at that file; when it returns null, ImageURI
            // keeps its default and only ImageOnlineURL is carried over.
            string fileName = ImageTool.CopyImage(from as BeidouImageCreative, toParent as BeidouAdGroup);
            if (fileName != null)
            {
                target.ImageURI = fileName;
                target.Width = ad.Width;
                target.Height = ad.Height;
            }

            // The URL parameter is copied for image creatives; the word creative converter does
            // not copy it.
            target.UrlParameter = ad.UrlParameter;

            return target;
        }

        /// <summary>
        /// The source is cast only to BeidouCreative, while the result is always a new
        /// BeidouWordCreative. It gets the same reset status and image handling as image creatives.
        /// </summary>
        private SEMObjectBase FromBeidouWordAd(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouWordCreative target = new BeidouWordCreative();
            BeidouCreative ad = (BeidouCreative)from;
            target.Name = ad.Name;
            target.AdType = ad.AdType;
            target.Description1 = ad.Description1;
            target.Description2 = ad.Description2;
            target.ShowUrl = ad.ShowUrl;
            target.LinkUrl = ad.LinkUrl;
            target.Status = 0;
            target.ImageStatus = BeidouCreativeImageStatus.New;
            target.ImageOnlineURL = ad.ImageOnlineURL;
            target.Width = ad.Width;
            target.Height = ad.Height;
            target.MobileLinkUrl = ad.MobileLinkUrl;
            target.MobileShowUrl = ad.MobileShowUrl;

            // As with image creatives, a null result from CopyImage leaves ImageURI at its
            // default.
            string fileName = ImageTool.CopyImage(from as BeidouCreative, toParent as BeidouAdGroup);
            if (fileName != null)
            {
                target.ImageURI = fileName;
                target.Width = ad.Width;
                target.Height = ad.Height;
            }
            return target;
        }

        /// <summary>
        /// Budget, pause state, mobile settings and schedule are copied. The status is reset to
        /// active, and the run time starts at the moment of conversion.
        /// </summary>
        private SEMObjectBase FromBeidouCampaign(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            if (from == null)
            {
                return null;
            }
            BeidouCampaign target = new BeidouCampaign();
            BeidouCampaign camp = (BeidouCampaign)from;
            target.Name = camp.Name;
            target.Budget = camp.Budget;
            target.Pause = camp.Pause;
            // The active status code is looked up by its label and parsed; int.Parse throws
            // FormatException if that code is not numeric.
            target.Status = int.Parse(MaterialStatusEngine.GetCampaignStatusCode(SR.Property_Status_Active));

            // The copy runs from the moment of conversion with no end time, whatever dates the
            // source had.
            target.StartTime = System.DateTime.Now;
            target.EndTime = null;
            // Accounts not on the mobile whitelist always get a campaign for all devices. Ad group
            // conversion copies sites only when this Device is All, so a kept mobile device drops
            // sites from groups moved under this campaign.
            target.Device = BeidouMobileWhiteListService.Instance.IsMobileList() ? camp.Device : DeviceType.All;
            // The copy's MobilePriceRatio is taken from RealMobilePriceRatio, not from
            // MobilePriceRatio.
            target.MobilePriceRatio = camp.RealMobilePriceRatio;
            target.MobileDevice = camp.MobileDevice;
            // An empty or null OS or schedule list leaves the target's default in place.
            if (camp.MobileOS != null && camp.MobileOS.Length > 0)
            {
                target.MobileOS = camp.MobileOS;
            }
            if (camp.Schedule != null && camp.Schedule.Length > 0)
            {
                target.Schedule = camp.Schedule;
            }
            if (target != null)
            {
                if (includeChildren)
                {
                    // Children are converted by the inherited ConvertChildren with the new
                    // campaign as destination.
                    ConvertChildren(from, target);
                }
            }
            return target;
        }

        /// <summary>
        /// Only the name and the match mode are copied. The match mode depends on the destination
        /// group.
        /// </summary>
        private SEMObjectBase FromBeidouQTWord(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouQTWord target = new BeidouQTWord();
            BeidouQTWord qt = (BeidouQTWord)from;
            #region JIRA号：AE-4401 推广组修改设置精确为不选中模式，复制后，新生成一个摘要不选中的推广组
            //fcwinapp169-44b4-31fc-517e-364b8cd432b4
            BeidouAdGroup adgp = toParent as BeidouAdGroup;
            // Match modes are kept only when the destination group targets by keyword with the
            // Advanced (precise) flag set in its query type bitmask. None is then turned into Standard,
            // and every other case falls back to Standard. A null toParent, as from the two-argument
            // ConvertTo, always yields Standard.
            if(adgp != null && adgp.AdGroupTargetType == AdgroupTargetInfoType.Query 
                && (adgp.AdGroupQueryType & (int)MatchingModel.Advanced) == (int)MatchingModel.Advanced)
            {
                // Example: a source keyword with None becomes Standard; any other match mode is
                // kept as is.
                target.MatchModel = (qt.MatchModel == MatchingModel.None)?MatchingModel.Standard:qt.MatchModel;
            }
            else
            {
                target.MatchModel = MatchingModel.Standard;
            }
            #endregion
            target.Name = qt.Name;
            return target;
        }

        /// <summary>
        /// Exclusion words are copied by name only.
        /// </summary>
        private SEMObjectBase FromBeidouExcludeWord(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouExcludeWord target = new BeidouExcludeWord();
            BeidouExcludeWord ex = (BeidouExcludeWord)from;
            target.Name = ex.Name;
            return target;
        }

        /// <summary>
        /// Exclusion IPs are copied by name only.
        /// </summary>
        private SEMObjectBase FromBeidouExcludeIp(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouExcludeIp target = new BeidouExcludeIp();
            BeidouExcludeIp ex = (BeidouExcludeIp)from;
            target.Name = ex.Name;
            return target;
        }

        /// <summary>
        /// Copies the people id, cookie count and alive days along with the name. Because PeopleID
        /// is tied to an account, the ad group converter calls this only for same-account copies.
        /// </summary>
        private SEMObjectBase FromBeidouExcludePeople(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouExcludePeople target = new BeidouExcludePeople();
            BeidouExcludePeople ex = (BeidouExcludePeople)from;
            target.Name = ex.Name;
            target.PeopleID = ex.PeopleID;
            target.CookieNum = ex.CookieNum;
            target.AliveDays = ex.AliveDays;
            return target;
        }

        /// <summary>
        /// The trade's price is copied only when includeChildren is false. The ad group converter
        /// always passes false, so copied trades keep their price there; with true the price stays
        /// at its default.
        /// </summary>
        private SEMObjectBase FromBeidouTrade(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouTrade target = new BeidouTrade();
            BeidouTrade trade = (BeidouTrade)from;
            target.Trade = trade.Trade;
            if (!includeChildren)
            {
                target.Price = trade.Price;
            }
            return target;
        }

        /// <summary>
        /// URL, price and trade id are copied; the ad group converter calls this only when both
        /// campaigns are for all devices.
        /// </summary>
        private SEMObjectBase FromBeidouSite(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouSite target = new BeidouSite();
            BeidouSite site = (BeidouSite)from;
            target.URL = site.URL;
            target.Price = site.Price;
            target.TradeId = site.TradeId;
            return target;
        }

        /// <summary>
        /// Exclusion sites are copied by URL only.
        /// </summary>
        private SEMObjectBase FromBeidouExSite(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouExcludeSite target = new BeidouExcludeSite();
            BeidouExcludeSite site = (BeidouExcludeSite)from;
            target.URL = site.URL;
            return target;
        }

        /// <summary>
        /// Same fields as excluded people; the ad group converter uses this only for visiting
        /// targeting within the current account.
        /// </summary>
        private SEMObjectBase FromBeidouPeople(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouPeople target = new BeidouPeople();
            BeidouPeople people = (BeidouPeople)from;
            target.Name = people.Name;
            target.PeopleID = people.PeopleID;
            target.CookieNum = people.CookieNum;
            target.AliveDays = people.AliveDays;
            return target;
        }

        /// <summary>
        /// Copies the linked plan and unit ids and names and the relation type as they are. The ad
        /// group converter calls this only when the source group belongs to the current account.
        /// </summary>
        private SEMObjectBase FromBeidouRT(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouRTRelation target = new BeidouRTRelation();
            BeidouRTRelation rt = (BeidouRTRelation)from;
            target.FcPlanID = rt.FcPlanID;
            target.FcPlanName = rt.FcPlanName;
            target.FcUnitID = rt.FcUnitID;
            target.FcUnitName = rt.FcUnitName;
            target.RelationType = rt.RelationType;
            return target;
        }

        private SEMObjectBase FromBeidouInterest(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouInterest target = new BeidouInterest();
            BeidouInterest interest = (BeidouInterest)from;
            // InterestType is copied before the branch so the copy keeps its kind. The ad group
            // converter passes entries that are not Single only for same-account copies.
            target.InterestType = interest.InterestType;
            // Single (system) interests are copied by their Interest value. Other types are copied by id
            // and name, so the id only makes sense inside the same account.
            if (interest.InterestType == BeidouInterestType.Single)
            {
                target.Interest = interest.Interest;
            }
            else
            {
                target.InterestID = interest.InterestID;
                target.Name = interest.Name;
            }
            return target;
        }

        private SEMObjectBase FromBeidouExcludeInterest(SEMObjectBase from, SEMObjectBase toParent, SEMObjectDetailType targetType, bool includeChildren)
        {
            BeidouExcludeInterest target = new BeidouExcludeInterest();
            BeidouExcludeInterest interest = (BeidouExcludeInterest)from;
            // InterestType is copied first so the copy keeps its kind. The ad group converter
            // passes exclusion entries that are not Single only for same-account copies.
            target.InterestType = interest.InterestType;
            // Same split as for interests: single entries by value, account-specific ones by id
            // and name.
            if (interest.InterestType == BeidouInterestType.Single)
            {
                target.Interest = interest.Interest;
            }
            else
            {
                target.InterestID = interest.InterestID;
                target.Name = interest.Name;
            }
            return target;
        }

        #endregion
    }
}
