/*
 * Defines a fixed catalogue of 55 filter conditions as static fields. Each pairs a
 * BeidouFieldObject with an attribute, which says whether status or a property is tested and which
 * operator family applies, and with a value object saying what kind of value is compared. The
 * static constructor fills every field through InitData before any of them is read. Once
 * SubscribeCultureChangedEvent has been called, InitData runs again on each culture change. It
 * then replaces every field with a new object that keeps the same ID but takes the field's current
 * Name, so code holding instances should match them by ID rather than by reference.
 */
using GarveRel.Shared.CultureChanger;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// One condition of the Beidou filters: the field it tests, its attribute (status or property,
    /// and the operators offered) and the kind of value it compares. The static fields are the
    /// fixed set the filter dialogs and the grid columns (through their Tag) offer; each has its
    /// own ID, which the column filters store and look the condition up by.
    /// </summary>
    public class BeidouConditionObject
    {
        /// <summary>
        /// Set only by InitData; the declaration order differs from the ID order and carries no
        /// meaning.
        /// </summary>
        public static BeidouConditionObject EditingStatus;
        public static BeidouConditionObject ValidationStatus;
        public static BeidouConditionObject Paused;
        public static BeidouConditionObject AnyTextField;
        public static BeidouConditionObject CampaignName;
        public static BeidouConditionObject CampaignStatus;
        public static BeidouConditionObject CampaignBudget;
        public static BeidouConditionObject CampaignSchedule;
        public static BeidouConditionObject CampaignDevice;
        public static BeidouConditionObject CampaignMobileDevice;
        public static BeidouConditionObject CampaignMobilePriceRatio;
        public static BeidouConditionObject AdGroupName;
        public static BeidouConditionObject AdGroupStatus;
        public static BeidouConditionObject AdGroupDisplayType;
        public static BeidouConditionObject AdGroupRegion;
        public static BeidouConditionObject AdGroupInterest;
        public static BeidouConditionObject AdGroupTargetRangeType;
        public static BeidouConditionObject AdGroupTargetType;
        public static BeidouConditionObject AdGroupPrice;
        public static BeidouConditionObject AdGroupExcludeGenderType;
        public static BeidouConditionObject WordCreativeName;
        public static BeidouConditionObject WordCreativeDescriptionSecond;
        public static BeidouConditionObject WordCreativeImg;
        public static BeidouConditionObject IamgeCreativeTilte;
        public static BeidouConditionObject ImageCreativeSize;
        public static BeidouConditionObject CreativeURL;
        public static BeidouConditionObject CreativeOnlineURL;
        public static BeidouConditionObject MobileLinkURL;
        public static BeidouConditionObject MobileShowURL;
        public static BeidouConditionObject CreativeStatus;
        public static BeidouConditionObject QTWordName;
        public static BeidouConditionObject QTWordDisplayStatus;
        public static BeidouConditionObject ExcludeQTWordName;
        public static BeidouConditionObject ExcludePeopleName;
        public static BeidouConditionObject DisplaySiteName;
        public static BeidouConditionObject SiteURL;
        public static BeidouConditionObject SitePrice;
        public static BeidouConditionObject ExcludeSiteURL;
        public static BeidouConditionObject TradeName;
        public static BeidouConditionObject TradePrice;
        public static BeidouConditionObject InterestName;
        public static BeidouConditionObject ExcludeInterestName;
        /// <summary>
        /// Srchs through InDirectTrans are the numeric statistic conditions, IDs 41 to 53; only
        /// Collection offers them, not the advanced dialog.
        /// </summary>
        public static BeidouConditionObject Srchs;
        public static BeidouConditionObject Srchuv;
        public static BeidouConditionObject Srsur;
        public static BeidouConditionObject Clicks;
        public static BeidouConditionObject Clickuv;
        public static BeidouConditionObject CTR;
        public static BeidouConditionObject Cusur;
        public static BeidouConditionObject ACP;
        public static BeidouConditionObject Cocur;
        public static BeidouConditionObject CPM;
        public static BeidouConditionObject Cost;
        public static BeidouConditionObject DirectTrans;
        public static BeidouConditionObject InDirectTrans;

        /// <summary>
        /// Name is copied from fieldObject.Name here and never re-read, so a culture change reaches
        /// Name only through a new instance built by InitData; a null fieldObject throws.
        /// </summary>
        public BeidouConditionObject(int id, BeidouFieldObject fieldObject, BeidouAttributeObject attributeObject, BeidouValueObject valueObject)
        {
            this.ID = id;
            this.Name = fieldObject.Name;
            this.FieldObject = fieldObject;
            this.AttributeObject = attributeObject;
            this.ValueObject = valueObject;
        }

        /// <summary>
        /// Runs before the first use of any static member, so the fields are never read unbuilt.
        /// </summary>
        static BeidouConditionObject()
        {
            InitData();
        }

        /// <summary>
        /// The stable key that saved column filters store and use to look conditions up.
        /// </summary>
        public int ID { get; private set; }

        public string Name { get; private set; }

        public BeidouFieldObject FieldObject { get; private set; }

        public BeidouAttributeObject AttributeObject { get; private set; }

        public BeidouValueObject ValueObject { get; private set; }

        /// <summary>
        /// Lets controls that display objects through ToString show the field's name.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// Each call adds the handler once more, so two calls rebuild twice per change until two
        /// Unsubscribe calls remove them; with no call at all, names stay in the culture of first
        /// use.
        /// </summary>
        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Rebuilds every field with new instances; objects already held elsewhere keep their old
        /// Name but share the same ID.
        /// </summary>
        private static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        /// <summary>
        /// IDs follow this order and stay the same across rebuilds, so saved column filters keep
        /// pointing at the same condition.
        /// </summary>
        private static void InitData()
        {
            // Status conditions pair ObjectStatus with ListProperty and a value type of their own,
            // so each offers its own fixed list; seven are built this way: EditingStatus,
            // ValidationStatus, Paused, CampaignStatus, AdGroupStatus, CreativeStatus and
            // QTWordDisplayStatus.
            EditingStatus = new BeidouConditionObject(0, BeidouFieldObject.EditingStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.EditingStatus));
            ValidationStatus = new BeidouConditionObject(1, BeidouFieldObject.ValidationStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.ValidationStatus));
            Paused = new BeidouConditionObject(2, BeidouFieldObject.Paused,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.Paused));
            // Text properties use ObjectProperty, TextProperty and a plain Text value; eighteen
            // conditions follow this pattern, from CampaignName to ExcludeInterestName.
            CampaignName = new BeidouConditionObject(3, BeidouFieldObject.CampaignName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            CampaignStatus = new BeidouConditionObject(4, BeidouFieldObject.CampaignStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.CampaignStatus));
            // Numeric properties use NumericProperty, and the value kind sets what the number is:
            // Currency here and for the prices, Percent for ratios, Int for counts.
            CampaignBudget = new BeidouConditionObject(5, BeidouFieldObject.CampaignBudget,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            // A property rather than a status, yet offered as a list: ObjectProperty with
            // ListProperty and a value type named after the condition; eleven conditions, from
            // CampaignSchedule to ImageCreativeSize, use this pairing.
            CampaignSchedule = new BeidouConditionObject(6, BeidouFieldObject.CampaignSchedule,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.CampaignSchedule));
            CampaignDevice = new BeidouConditionObject(7, BeidouFieldObject.CampaignDevice,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.CampaignDevice));
            CampaignMobileDevice = new BeidouConditionObject(8, BeidouFieldObject.CampaignMobileDevice,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.CampaignMobileDevice));
            // The only campaign condition that compares a Percent value.
            CampaignMobilePriceRatio = new BeidouConditionObject(9, BeidouFieldObject.CampaignMobilePriceRatio,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Percent));
            AdGroupName = new BeidouConditionObject(10, BeidouFieldObject.AdGroupName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            AdGroupStatus = new BeidouConditionObject(11, BeidouFieldObject.AdGroupStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupStatus));
            AdGroupDisplayType = new BeidouConditionObject(12, BeidouFieldObject.AdGroupDisplayType,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupDisplayType));
            AdGroupRegion = new BeidouConditionObject(13, BeidouFieldObject.AdGroupRegion,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupRegion));
            AdGroupInterest = new BeidouConditionObject(14, BeidouFieldObject.AdGroupInterest,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupInterest));
            AdGroupTargetRangeType = new BeidouConditionObject(15, BeidouFieldObject.AdGroupTargetRangeType,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupTargetRangeType));
            AdGroupTargetType = new BeidouConditionObject(16, BeidouFieldObject.AdGroupTargetType,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupTargetType));
            // AdvancedCollection lists AdGroupPrice right after AdGroupStatus, while its ID is 17;
            // list order and IDs are independent.
            AdGroupPrice = new BeidouConditionObject(17, BeidouFieldObject.AdGroupPrice,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            AdGroupExcludeGenderType = new BeidouConditionObject(18, BeidouFieldObject.AdGroupExcludeGenderType,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.AdGroupExcludeGenderType));
            WordCreativeName = new BeidouConditionObject(19, BeidouFieldObject.WordCreativeName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            WordCreativeDescriptionSecond = new BeidouConditionObject(20, BeidouFieldObject.WordCreativeDescriptionSecond,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            // WordCreativeImg is a list property kept out of AdvancedCollection, so only
            // Collection offers it.
            WordCreativeImg = new BeidouConditionObject(21, BeidouFieldObject.WordCreativeImg,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.WordCreativeImg));
            IamgeCreativeTilte = new BeidouConditionObject(22, BeidouFieldObject.IamgeCreativeTilte,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            // ImageCreativeSize is a list property, while the creative conditions on either side
            // of it are text properties.
            ImageCreativeSize = new BeidouConditionObject(23, BeidouFieldObject.ImageCreativeSize,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.ImageCreativeSize));
            CreativeURL = new BeidouConditionObject(24, BeidouFieldObject.CreativeURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            CreativeOnlineURL = new BeidouConditionObject(25, BeidouFieldObject.CreativeOnlineURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            MobileLinkURL = new BeidouConditionObject(26, BeidouFieldObject.MobileLinkURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            MobileShowURL = new BeidouConditionObject(27, BeidouFieldObject.MobileShowURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            CreativeStatus = new BeidouConditionObject(28, BeidouFieldObject.CreativeStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.CreativeStatus));
            // QTWordName is a text property; QTWordDisplayStatus, which follows it, is a status
            // list.
            QTWordName = new BeidouConditionObject(29, BeidouFieldObject.QTWordName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            QTWordDisplayStatus = new BeidouConditionObject(30, BeidouFieldObject.QTWordDisplayStatus,
                new BeidouAttributeObject(BeidouAttributeType.ObjectStatus, OperatorType.ListProperty), new BeidouValueObject(ValueObjectType.QTWordDisplayStatus));
            // The field object here is BeidouFieldObject.ExcludeQTName, so this condition's Name
            // comes from that field and not from one named like the condition.
            ExcludeQTWordName = new BeidouConditionObject(31, BeidouFieldObject.ExcludeQTName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            ExcludePeopleName = new BeidouConditionObject(32, BeidouFieldObject.ExcludePeopleName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            DisplaySiteName = new BeidouConditionObject(33, BeidouFieldObject.DisplaySiteName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            SiteURL = new BeidouConditionObject(34, BeidouFieldObject.SiteURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            // SitePrice, like TradePrice further on, compares Currency between text conditions of
            // the same group.
            SitePrice = new BeidouConditionObject(35, BeidouFieldObject.SitePrice,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            ExcludeSiteURL = new BeidouConditionObject(36, BeidouFieldObject.ExcludeSiteURL,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            TradeName = new BeidouConditionObject(37, BeidouFieldObject.TradeName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            TradePrice = new BeidouConditionObject(38, BeidouFieldObject.TradePrice,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            InterestName = new BeidouConditionObject(39, BeidouFieldObject.InterestName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            ExcludeInterestName = new BeidouConditionObject(40, BeidouFieldObject.ExcludeInterestName,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.Text));
            // Srchs, Srchuv, Srsur, Clicks and Clickuv all compare Int values with numeric
            // operators.
            Srchs = new BeidouConditionObject(41, BeidouFieldObject.Srchs,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            Srchuv = new BeidouConditionObject(42, BeidouFieldObject.Srchuv,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            Srsur = new BeidouConditionObject(43, BeidouFieldObject.Srsur,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            Clicks = new BeidouConditionObject(44, BeidouFieldObject.Clicks,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            Clickuv = new BeidouConditionObject(45, BeidouFieldObject.Clickuv,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            // CTR and Cusur compare Percent values.
            CTR = new BeidouConditionObject(46, BeidouFieldObject.CTR,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Percent));
            Cusur = new BeidouConditionObject(47, BeidouFieldObject.Cusur,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Percent));
            // ACP, Cocur, CPM and Cost compare Currency values.
            ACP = new BeidouConditionObject(48, BeidouFieldObject.ACP,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            Cocur = new BeidouConditionObject(49, BeidouFieldObject.Cocur,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            CPM = new BeidouConditionObject(50, BeidouFieldObject.CPM,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            Cost = new BeidouConditionObject(51, BeidouFieldObject.Cost,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Currency));
            // DirectTrans and InDirectTrans compare Int values.
            DirectTrans = new BeidouConditionObject(52, BeidouFieldObject.DirectTrans,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            InDirectTrans = new BeidouConditionObject(53, BeidouFieldObject.InDirectTrans,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.NumericProperty), new BeidouValueObject(ValueObjectType.Int));
            // AnyTextField takes the last ID, 54, though AdvancedCollection lists it fourth; it is
            // the only condition with an AnyText value. A new condition would take 55, so that
            // existing IDs, and the saved filters that use them, keep their meaning.
            AnyTextField = new BeidouConditionObject(54, BeidouFieldObject.AnyTextField,
                new BeidouAttributeObject(BeidouAttributeType.ObjectProperty, OperatorType.TextProperty), new BeidouValueObject(ValueObjectType.AnyText));
        }
    }
}
