/*
 * Holds one static BeidouFieldObject per filterable field. Each pairs a display title with the
 * property key a filter reads. The static constructor fills every field through InitData before
 * first use. InitData runs again on each culture-changed event only while the handler is
 * subscribed, and each run replaces every field with a new instance. BeidouConditionType and the
 * filter dialogs read these fields, and the conditions store only the Value strings.
 */
using GarveRel.Beidou.Entity;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The fields a Beidou filter can test: the column name shown to the user (Name, ColumnName)
    /// and the property key the filter reads (Value), an entity property enum member's name.
    /// Every static field is replaced by a new instance whenever InitData runs.
    /// </summary>
    public class BeidouFieldObject
    {
        /// <summary>
        /// Every object type can be filtered on these three fields. Their Values come from
        /// BeidouAdGroupProperty members.
        /// </summary>
        public static BeidouFieldObject EditingStatus;
        public static BeidouFieldObject ValidationStatus;
        public static BeidouFieldObject Paused;

        /// <summary>
        /// No single property: the any-text condition tests every text field of the object.
        /// </summary>
        public static BeidouFieldObject AnyTextField;

        /// <summary>
        /// Each group of fields below is keyed by the property enum of one entity type, except
        /// where InitData picks a shared member.
        /// </summary>
        public static BeidouFieldObject CampaignName;
        public static BeidouFieldObject CampaignStatus;
        public static BeidouFieldObject CampaignBudget;
        public static BeidouFieldObject CampaignSchedule;
        public static BeidouFieldObject CampaignDevice;
        public static BeidouFieldObject CampaignMobileDevice;
        public static BeidouFieldObject CampaignMobilePriceRatio;

        public static BeidouFieldObject AdGroupName;
        public static BeidouFieldObject AdGroupStatus;
        public static BeidouFieldObject AdGroupDisplayType;
        public static BeidouFieldObject AdGroupRegion;
        public static BeidouFieldObject AdGroupInterest;
        public static BeidouFieldObject AdGroupTargetRangeType;
        public static BeidouFieldObject AdGroupTargetType;
        public static BeidouFieldObject AdGroupPrice;
        public static BeidouFieldObject AdGroupExcludeGenderType;

        public static BeidouFieldObject WordCreativeName;
        public static BeidouFieldObject WordCreativeDescriptionSecond;
        public static BeidouFieldObject WordCreativeImg;
        public static BeidouFieldObject IamgeCreativeTilte;
        public static BeidouFieldObject ImageCreativeSize;
        public static BeidouFieldObject CreativeURL;
        public static BeidouFieldObject CreativeOnlineURL;
        public static BeidouFieldObject MobileLinkURL;
        public static BeidouFieldObject MobileShowURL;
        public static BeidouFieldObject CreativeStatus;

        public static BeidouFieldObject QTWordName;
        public static BeidouFieldObject QTWordDisplayStatus;
        public static BeidouFieldObject ExcludeQTName;
        public static BeidouFieldObject ExcludeIP;
        public static BeidouFieldObject ExcludePeopleName;
        public static BeidouFieldObject DisplaySiteName;
        public static BeidouFieldObject SiteURL;
        public static BeidouFieldObject SitePrice;
        public static BeidouFieldObject ExcludeSiteURL;
        public static BeidouFieldObject TradeName;
        public static BeidouFieldObject TradePrice;
        public static BeidouFieldObject InterestName;
        public static BeidouFieldObject ExcludeInterestName;

        /// <summary>
        /// Performance metrics. Each Value is the BeidouPerfProperty member of the same name.
        /// </summary>
        public static BeidouFieldObject Srchs;
        public static BeidouFieldObject Srchuv;
        public static BeidouFieldObject Srsur;
        public static BeidouFieldObject Clicks;
        public static BeidouFieldObject Clickuv;
        public static BeidouFieldObject CTR;
        public static BeidouFieldObject Cusur;
        public static BeidouFieldObject ACP;
        public static BeidouFieldObject Cocur;
        public static BeidouFieldObject CPM;
        public static BeidouFieldObject Cost;
        public static BeidouFieldObject DirectTrans;
        public static BeidouFieldObject InDirectTrans;

        /// <summary>
        /// Name is the text shown to the user; Value is the property key.
        /// </summary>
        public BeidouFieldObject(string name, string value)
        {
            // Both strings are stored unchanged. A null value is allowed and is used by
            // AnyTextField.
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// The runtime runs this before any static field is first read or any instance is created,
        /// so the fields below are set before their first use.
        /// </summary>
        static BeidouFieldObject()
        {
            InitData();
        }

        /// <summary>
        /// Fixed for the life of the instance. After InitData runs again, the static fields point
        /// at new objects, and a reference taken earlier still holds the old one.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The column title the column filters show before the condition's value.
        /// </summary>
        public string ColumnName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// The key a condition stores and compares with entity property names. It is null only for
        /// AnyTextField.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// Each call adds another delegate, so subscribing twice without unsubscribing makes
        /// InitData run twice per culture change.
        /// </summary>
        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Removing a handler that was never added does nothing.
        /// </summary>
        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Ignores both the sender and the event data and simply rebuilds every field.
        /// </summary>
        private static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        /// <summary>
        /// Names shared by several object types (campaign and ad group names) are keyed by the
        /// member the creative, site and interest entities share, as the grid columns are.
        /// </summary>
        private static void InitData()
        {
            // LocalStatus holds the editing state and LocalState holds the validation and transfer
            // flags. BeidouValueTypeCollection lists the choices for each.
            EditingStatus = new BeidouFieldObject("编辑状态", BeidouAdGroupProperty.LocalStatus.ToString());
            ValidationStatus = new BeidouFieldObject("校验状态", BeidouAdGroupProperty.LocalState.ToString());
            Paused = new BeidouFieldObject("启用/暂停", BeidouAdGroupProperty.Pause.ToString());
            // A null Value means no single property is tested.
            AnyTextField = new BeidouFieldObject("任意文本", null);

            // Keyed by the ad group entity's CampaignName member rather than a campaign property,
            // so one key works for every child type that shows its campaign.
            CampaignName = new BeidouFieldObject("推广计划", BeidouAdGroupProperty.CampaignName.ToString());
            CampaignStatus = new BeidouFieldObject("推广计划状态", BeidouCampaignProperty.Status.ToString());
            CampaignBudget = new BeidouFieldObject("每日预算", BeidouCampaignProperty.Budget.ToString());
            CampaignSchedule = new BeidouFieldObject("投放日程", BeidouCampaignProperty.Schedule.ToString());
            CampaignDevice = new BeidouFieldObject("投放设备", BeidouCampaignProperty.Device.ToString());
            CampaignMobileDevice = new BeidouFieldObject("移动设备", BeidouCampaignProperty.MobileDevice.ToString());
            CampaignMobilePriceRatio = new BeidouFieldObject("移动出价比例", BeidouCampaignProperty.MobilePriceRatio.ToString());

            // Keyed by the image creative's AdGroupName member, and the same key is used for every
            // child type that shows its ad group.
            AdGroupName = new BeidouFieldObject("推广组", BeidouImageCreativeProperty.AdGroupName.ToString());
            AdGroupStatus = new BeidouFieldObject("推广组状态", BeidouAdGroupProperty.AdGroupStatus.ToString());
            AdGroupDisplayType = new BeidouFieldObject("展现类型", BeidouAdGroupProperty.DisplayType.ToString());
            AdGroupRegion = new BeidouFieldObject("投放地域", BeidouAdGroupProperty.RegionTarget.ToString());
            AdGroupInterest = new BeidouFieldObject("兴趣", BeidouAdGroupProperty.AdGroupInterestType.ToString());
            AdGroupTargetRangeType = new BeidouFieldObject("投放网络", BeidouAdGroupProperty.TargetRangeType.ToString());
            AdGroupTargetType = new BeidouFieldObject("行为", BeidouAdGroupProperty.AdGroupTargetType.ToString());
            AdGroupPrice = new BeidouFieldObject("推广组出价", BeidouAdGroupProperty.Price.ToString());
            AdGroupExcludeGenderType = new BeidouFieldObject("性别", BeidouAdGroupProperty.ExcludeGenderType.ToString());

            // Values are bare enum member names, so fields from different enums share a Value when
            // the member names match. WordCreativeName and IamgeCreativeTilte are both "Title",
            // and CreativeStatus and CampaignStatus are both "Status". The object type a condition
            // applies to decides which property is read.
            WordCreativeName = new BeidouFieldObject("标题", BeidouCreativeProperty.Title.ToString());
            WordCreativeDescriptionSecond = new BeidouFieldObject("描述2", BeidouCreativeProperty.Description2.ToString());
            WordCreativeImg = new BeidouFieldObject("图标", BeidouWordCreativeProperty.Image.ToString());
            IamgeCreativeTilte = new BeidouFieldObject("图片名称", BeidouImageCreativeProperty.Title.ToString());
            ImageCreativeSize = new BeidouFieldObject("尺寸", BeidouImageCreativeProperty.ImageCreativeSize.ToString());
            CreativeURL = new BeidouFieldObject("点击链接", BeidouCreativeProperty.LinkUrl.ToString());
            CreativeOnlineURL = new BeidouFieldObject("显示链接", BeidouCreativeProperty.ShowUrl.ToString());
            MobileLinkURL = new BeidouFieldObject("移动点击链接", BeidouCreativeProperty.MobileLinkUrl.ToString());
            MobileShowURL = new BeidouFieldObject("移动显示链接", BeidouCreativeProperty.MobileShowUrl.ToString());
            CreativeStatus = new BeidouFieldObject("创意状态", BeidouCreativeProperty.Status.ToString());

            QTWordName = new BeidouFieldObject("关键词", BeidouQTWordProperty.QTWordName.ToString());
            QTWordDisplayStatus = new BeidouFieldObject("关键词状态", BeidouQTWordProperty.DisplayStatus.ToString());
            ExcludeQTName = new BeidouFieldObject("否定关键词", BeidouExcludeWordProperty.ExcludeWordName.ToString());
            ExcludeIP = new BeidouFieldObject("排除IP", BeidouExcludeIpProperty.IpAddress.ToString());
            ExcludePeopleName = new BeidouFieldObject("到访人群", BeidouExcludePeopleProperty.Name.ToString());
            // DisplaySiteName and SiteURL share a display name but have different keys (URL and
            // SiteURL), so they stay distinct in the condition lists.
            DisplaySiteName = new BeidouFieldObject("网站", BeidouDisplaySiteProperty.URL.ToString());
            SiteURL = new BeidouFieldObject("网站", BeidouSiteProperty.SiteURL.ToString());
            SitePrice = new BeidouFieldObject("网站出价", BeidouSiteProperty.SitePrice.ToString());
            ExcludeSiteURL = new BeidouFieldObject("过滤网站", BeidouExcludeSiteProperty.ExcludeSiteURL.ToString());
            TradeName = new BeidouFieldObject("行业", BeidouTradeProperty.TradeName.ToString());
            TradePrice = new BeidouFieldObject("行业出价", BeidouTradeProperty.TradePrice.ToString());
            InterestName = new BeidouFieldObject("一级兴趣/组合", BeidouInterestProperty.InterestName.ToString());
            // Has the same display name as InterestName, but the key is the excluded interest's
            // ParentInterestName.
            ExcludeInterestName = new BeidouFieldObject("一级兴趣/组合", BeidouExcludeInterestProperty.ParentInterestName.ToString());

            // The metrics keep their BeidouPerfProperty member names as keys.
            Srchs = new BeidouFieldObject("展现次数", BeidouPerfProperty.Srchs.ToString());
            Srchuv = new BeidouFieldObject("展现独立访客", BeidouPerfProperty.Srchuv.ToString());
            Srsur = new BeidouFieldObject("展现频次", BeidouPerfProperty.Srsur.ToString());
            Clicks = new BeidouFieldObject("点击次数", BeidouPerfProperty.Clicks.ToString());
            Clickuv = new BeidouFieldObject("点击独立访客", BeidouPerfProperty.Clickuv.ToString());
            CTR = new BeidouFieldObject("点击率", BeidouPerfProperty.CTR.ToString());
            Cusur = new BeidouFieldObject("独立访客点击率", BeidouPerfProperty.Cusur.ToString());
            ACP = new BeidouFieldObject("平均点击价格", BeidouPerfProperty.ACP.ToString());
            Cocur = new BeidouFieldObject("平均独立访客点击价格", BeidouPerfProperty.Cocur.ToString());
            CPM = new BeidouFieldObject("千次展现成本", BeidouPerfProperty.CPM.ToString());
            Cost = new BeidouFieldObject("总费用", BeidouPerfProperty.Cost.ToString());
            DirectTrans = new BeidouFieldObject("直接转化", BeidouPerfProperty.DirectTrans.ToString());
            InDirectTrans = new BeidouFieldObject("间接转化", BeidouPerfProperty.InDirectTrans.ToString());
        }
    }
}
