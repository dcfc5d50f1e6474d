/*
 * Holds a shared set of named filter attributes as public static instances, each pairing a
 * PhoenixAttributeType with an OperatorType. The static constructor calls InitData before the
 * class is first used, so every field is populated. CultureChangedHandler calls InitData again, so
 * each field is replaced with a new object whenever the CultureChanger singleton raises
 * cultureChanged, but only while a SubscribeCultureChangedEvent call is in effect. Because the
 * fields are replaced rather than changed in place, code that kept an earlier reference still
 * holds the old object, and reference comparisons against the current field then return false.
 */
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// Represents an attribute on a SEMObject object instance.
    /// </summary>
    public class PhoenixAttributeObject
    {
        /// <summary>
        /// InitData builds only these three with PhoenixAttributeType.ObjectStatus, all using
        /// OperatorType.ListProperty. Every other field below is built with ObjectProperty.
        /// </summary>
        public static PhoenixAttributeObject EditingStatus;
        public static PhoenixAttributeObject ValidationStatus;
        public static PhoenixAttributeObject Paused;

        /// <summary>
        /// InitData gives the name fields TextProperty, device, status and ShowProbType
        /// ListProperty, and mobile price ratio and budget NumericProperty. These fields are public
        /// and not readonly, so other code can reassign them, and the next InitData run overwrites
        /// any such change.
        /// </summary>
        public static PhoenixAttributeObject CampaignName;
        public static PhoenixAttributeObject CampaignDevice;
        public static PhoenixAttributeObject CampaignMobilePriceRatio;
        public static PhoenixAttributeObject CampaignStatus;
        public static PhoenixAttributeObject CampaignBudget;
        public static PhoenixAttributeObject ShowProbType;
        public static PhoenixAttributeObject FolderName;

        /// <summary>
        /// Built as text (name), list (status) and numeric (max price) attributes.
        /// </summary>
        public static PhoenixAttributeObject AdGroupName;
        public static PhoenixAttributeObject AdGroupStatus;
        public static PhoenixAttributeObject AdGroupMaxPrice;

        /// <summary>
        /// KeywordName is text, KeywordStatus and MatchType are list attributes, and KeywordPrice
        /// is numeric.
        /// </summary>
        public static PhoenixAttributeObject KeywordName;
        public static PhoenixAttributeObject KeywordStatus;
        public static PhoenixAttributeObject KeywordPrice;
        public static PhoenixAttributeObject MatchType;

        /// <summary>
        /// All of these use TextProperty except AdStatus, which uses ListProperty.
        /// </summary>
        public static PhoenixAttributeObject AdTitle;
        public static PhoenixAttributeObject AdDescription1;
        public static PhoenixAttributeObject AdDescription2;
        public static PhoenixAttributeObject AdShowUrl;
        public static PhoenixAttributeObject AdMobileShowUrl;
        public static PhoenixAttributeObject AdStatus;

        /// <summary>
        /// InitData builds all five as ObjectProperty with TextProperty. AnyTextField is an
        /// ordinary text attribute here, with no link to the other fields.
        /// </summary>
        public static PhoenixAttributeObject AnyTextField;
        public static PhoenixAttributeObject AdLinkUrl;
        public static PhoenixAttributeObject KeywordLinkUrl;
        public static PhoenixAttributeObject AdMobileLinkUrl;
        public static PhoenixAttributeObject KeywordMobileLinkUrl;

        /// <summary>
        /// InitData builds every metric in this group as ObjectProperty with NumericProperty.
        /// </summary>
        public static PhoenixAttributeObject AvgCPC;
        public static PhoenixAttributeObject AvgCPM;
        public static PhoenixAttributeObject AvgPosition;
        public static PhoenixAttributeObject Clicks;
        public static PhoenixAttributeObject Cost;
        public static PhoenixAttributeObject CTR;
        public static PhoenixAttributeObject Impressions;
        public static PhoenixAttributeObject Conversion;

        /// <summary>
        /// Both are built with ListProperty rather than NumericProperty.
        /// </summary>
        public static PhoenixAttributeObject Quality;
        public static PhoenixAttributeObject MobileQuality;

        /// <summary>
        /// Counts and the rate field alike are built with NumericProperty.
        /// </summary>
        public static PhoenixAttributeObject KeywordCountInGroup;
        public static PhoenixAttributeObject AdCountInGroup;
        public static PhoenixAttributeObject KeywordAdRateInGroup;

        /// <summary>
        /// Same shape as the group-level trio above: all NumericProperty.
        /// </summary>
        public static PhoenixAttributeObject KeywordCountInCampaign;
        public static PhoenixAttributeObject AdCountInCampaign;
        public static PhoenixAttributeObject KeywordAdRateInCampaign;

        /// <summary>
        /// Both use TextProperty.
        /// </summary>
        public static PhoenixAttributeObject Sublink;
        public static PhoenixAttributeObject SublinkURL;

        /// <summary>
        /// Each numbered sublink and its URL are TextProperty attributes. SublinkAdStatus is the
        /// only list attribute in this block.
        /// </summary>
        public static PhoenixAttributeObject Sublink1;
        public static PhoenixAttributeObject Sublink1URL;
        public static PhoenixAttributeObject Sublink2;
        public static PhoenixAttributeObject Sublink2URL;
        public static PhoenixAttributeObject Sublink3;
        public static PhoenixAttributeObject Sublink3URL;
        public static PhoenixAttributeObject Sublink4;
        public static PhoenixAttributeObject Sublink4URL;
        public static PhoenixAttributeObject Sublink5;
        public static PhoenixAttributeObject Sublink5URL;
        public static PhoenixAttributeObject SublinkAdStatus;

        /// <summary>
        /// Gets the type of the attribute. The type indicates which object the attribute can apply to.
        /// </summary>
        public PhoenixAttributeType AttributeType
        {
            get;
            private set;
        }

        /// <summary>
        /// InitData uses only NumericProperty, ListProperty and TextProperty here. Like
        /// AttributeType, it is fixed at construction.
        /// </summary>
        public OperatorType OperatorType
        {
            get;
            private set;
        }

        /// <summary>
        /// Initializes a new instance of the PhoenixAttributeObject class.
        /// </summary>
        public PhoenixAttributeObject(PhoenixAttributeType attributeType, OperatorType operatorType)
        {
            AttributeType = attributeType;
            this.OperatorType = operatorType;
        }

        /// <summary>
        /// Runs once per application domain, before any static member is touched or any instance is
        /// created, so the fields are never seen unset. If InitData throws here, the runtime turns
        /// that into a TypeInitializationException and the type cannot be used afterwards.
        /// </summary>
        static PhoenixAttributeObject()
        {
            InitData();
        }

        /// <summary>
        /// Each call adds another registration to the CultureChanger singleton's event, with no
        /// check for an existing one. Subscribing twice makes every culture change run InitData
        /// twice.
        /// </summary>
        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
        }

        /// <summary>
        /// Removes one registration of the handler, so it needs one call for each earlier subscribe
        /// call before culture changes stop rebuilding the fields.
        /// </summary>
        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
        }

        /// <summary>
        /// Ignores both sender and the event data and simply rebuilds all fields. Because it is
        /// public, it can also be called directly to force a rebuild.
        /// </summary>
        public static void CultureChangedHandler(object sender, CultureChangeEvent e)
        {
            InitData();
        }

        /// <summary>
        /// Assigns a freshly constructed object to every static field. No assignment reads another
        /// field, so the order of the statements does not change the result. Statements are grouped
        /// by operator type rather than by the order the fields are declared.
        /// </summary>
        private static void InitData()
        {
            // Performance metrics get numeric operators.
            AvgCPC = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            AvgCPM = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            AvgPosition = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            Clicks = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            Cost = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            CTR = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            Impressions = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            Conversion = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);

            // Status attributes are the only ones marked ObjectStatus. Changing their
            // AttributeType would move them out of that category for any code that branches on it.
            EditingStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectStatus, OperatorType.ListProperty);
            ValidationStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectStatus, OperatorType.ListProperty);
            Paused = new PhoenixAttributeObject(PhoenixAttributeType.ObjectStatus, OperatorType.ListProperty);

            // FolderName is assigned with the campaign block here, although it is declared
            // separately among those fields.
            FolderName = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            CampaignName = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            // Device, status and ShowProbType are filtered from a list of values, while the ratio
            // and budget below are numeric.
            CampaignDevice = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
            CampaignMobilePriceRatio = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            CampaignStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
            CampaignBudget = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            ShowProbType = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);

            AdGroupName = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdGroupStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
            AdGroupMaxPrice = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);

            KeywordName = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            KeywordStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
            KeywordPrice = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            MatchType = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);

            AdTitle = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdDescription1 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdDescription2 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdShowUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);

            // AnyTextField uses the same text operators as the concrete text fields assigned
            // around it.
            AnyTextField = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdLinkUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            KeywordLinkUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            KeywordMobileLinkUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            AdMobileLinkUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            // AdMobileShowUrl is declared with the ad fields but assigned here, among the URL
            // attributes.
            AdMobileShowUrl = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);

            // Quality scores get list operators, not numeric ones.
            Quality = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
            MobileQuality = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);

            // Rates and counts alike get numeric operators, in a different order from their
            // declarations.
            KeywordAdRateInCampaign = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            KeywordAdRateInGroup = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            KeywordCountInCampaign = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            KeywordCountInGroup = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            AdCountInCampaign = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);
            AdCountInGroup = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.NumericProperty);

            // The unnumbered sublink pair and each numbered pair below are text attributes.
            Sublink = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            SublinkURL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);

            Sublink1 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink1URL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink2 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink2URL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink3 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink3URL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink4 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink4URL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink5 = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            Sublink5URL = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.TextProperty);
            // SublinkAdStatus is the only sublink attribute with ListProperty and the last field
            // InitData assigns.
            SublinkAdStatus = new PhoenixAttributeObject(PhoenixAttributeType.ObjectProperty, OperatorType.ListProperty);
        }
    }
}
