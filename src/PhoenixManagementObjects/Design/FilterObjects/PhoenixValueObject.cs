/*
 * Keeps a catalogue of filter fields, each tagged with the ValueObjectType that says how a filter
 * value for that field is typed. The field names match those in PhoenixFieldObject, except
 * ServerStatus and DownloadRecentFilter, which appear only there. The static constructor fills
 * every field through InitData. After SubscribeCultureChangedEvent, each culture change runs
 * InitData again. The rebuilt objects carry the same types as before but are new instances. Many
 * fields share a general type such as Text, Currency or Int, while status and enum-like fields get
 * a type of their own.
 */
using System;
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// Define the value type for the FilterOpterData to check its value type.
    /// </summary>
    public class PhoenixValueObject
    {
        #region Public Static Field

        /// <summary>
        /// The status fields each have a dedicated type, unlike ValidationStatus and KeywordStatus
        /// in PhoenixFieldObject, which share a key. Here ValidationStatus and KeywordStatus get
        /// different types.
        /// </summary>
        public static PhoenixValueObject EditingStatus;
        public static PhoenixValueObject ValidationStatus;
        public static PhoenixValueObject Paused;

        /// <summary>
        /// FolderName, the name fields, ad text and most URL fields all map to the shared Text
        /// type; the entries in between use specific types.
        /// </summary>
        public static PhoenixValueObject FolderName;

        //BCE Folder
        public static PhoenixValueObject CampaignName;
        public static PhoenixValueObject CampaignDevice;
        public static PhoenixValueObject CampaignMobilePriceRatio;
        public static PhoenixValueObject CampaignStatus;
        public static PhoenixValueObject CampaignBudget;
        public static PhoenixValueObject ShowProbType;

        //BCE Campaign
        public static PhoenixValueObject AdGroupName;
        public static PhoenixValueObject AdGroupStatus;
        public static PhoenixValueObject AdGroupMaxPrice;

        //BCE AdGroup
        public static PhoenixValueObject KeywordName;
        public static PhoenixValueObject KeywordStatus;
        public static PhoenixValueObject KeywordPrice;
        public static PhoenixValueObject MatchType;

        //BCE Keyword
        public static PhoenixValueObject AdTitle;
        public static PhoenixValueObject AdDescription1;
        public static PhoenixValueObject AdDescription2;
        public static PhoenixValueObject AdShowUrl;
        public static PhoenixValueObject AdStatus;

        //BCE KeywordAd

        public static PhoenixValueObject AnyTextField;
        //more Fields
        public static PhoenixValueObject AdLinkUrl;
        public static PhoenixValueObject KeywordLinkUrl;
        public static PhoenixValueObject KeywordMobileLinkUrl;
        public static PhoenixValueObject AdMobileLinkUrl;
        public static PhoenixValueObject AdMobileShowUrl;

        //Performance Fields
        public static PhoenixValueObject AvgCPC;
        public static PhoenixValueObject AvgCPM;
        public static PhoenixValueObject AvgPosition;
        public static PhoenixValueObject Clicks;
        public static PhoenixValueObject Cost;
        public static PhoenixValueObject CTR;
        public static PhoenixValueObject Impressions;

        public static PhoenixValueObject Conversion;

        //Transer Fileds
        public static PhoenixValueObject Quality;
        public static PhoenixValueObject MobileQuality;

        //Count Fileds
        public static PhoenixValueObject KeywordCountInGroup;
        public static PhoenixValueObject AdCountInGroup;
        /// <summary>
        /// The rate fields get Float2 and the plain counts get Int, even though both groups are
        /// built from the same counts in PhoenixFieldObject.
        /// </summary>
        public static PhoenixValueObject KeywordAdRateInGroup;

        public static PhoenixValueObject KeywordCountInCampaign;
        public static PhoenixValueObject AdCountInCampaign;
        public static PhoenixValueObject KeywordAdRateInCampaign;

        //Sublinks
        public static PhoenixValueObject Sublink;
        public static PhoenixValueObject SublinkURL;
        public static PhoenixValueObject Sublink1;
        public static PhoenixValueObject Sublink1URL;
        public static PhoenixValueObject Sublink2;
        public static PhoenixValueObject Sublink2URL;
        public static PhoenixValueObject Sublink3;
        public static PhoenixValueObject Sublink3URL;
        public static PhoenixValueObject Sublink4;
        public static PhoenixValueObject Sublink4URL;
        public static PhoenixValueObject Sublink5;
        public static PhoenixValueObject Sublink5URL;
        public static PhoenixValueObject SublinkAdStatus;
        #endregion Public Static Field

        #region Public Proerties

        /// <summary>
        /// Set only by the constructor. Because a culture change replaces the objects, comparing
        /// ValueType is the stable way to check a field's type; comparing references taken before
        /// the change fails.
        /// </summary>
        public ValueObjectType ValueType { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the type without checking it, so any ValueObjectType member can be used.
        /// </summary>
        public PhoenixValueObject(ValueObjectType valueType)
        {
            this.ValueType = valueType;
        }

        /// <summary>
        /// Runs once before the first access to any static member, so no field is null when first
        /// read.
        /// </summary>
        static PhoenixValueObject()
        {
            InitData();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Calling this twice attaches the handler twice. Unsubscribe removes one copy per call,
        /// because delegates over the same static method compare equal.
        /// </summary>
        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new CultureChangedEventHandler(CultureChangedHandler);
        }

        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new CultureChangedEventHandler(CultureChangedHandler);
        }

        #endregion

        #region Private Methods

        #region EventHandler

        /// <summary>
        /// Public, unlike the matching handler in PhoenixFieldObject, so code outside the class can
        /// rebuild the catalogue directly. It ignores both arguments.
        /// </summary>
        public static void CultureChangedHandler(Object sender, CultureChangeEvent e)
        {
            InitData();
        }
        #endregion

        /// <summary>
        /// Rebuilds every field in one pass. Nothing here reads culture data, so each field gets
        /// back the same ValueObjectType; only object identity changes. A new field declared above
        /// must be assigned here too, or it stays null.
        /// </summary>
        private static void InitData()
        {
            AvgCPC = new PhoenixValueObject(ValueObjectType.AvgCPC);
            AvgCPM = new PhoenixValueObject(ValueObjectType.AvgCPM);
            AvgPosition = new PhoenixValueObject(ValueObjectType.AvgPosition);
            Clicks = new PhoenixValueObject(ValueObjectType.Clicks);
            Cost = new PhoenixValueObject(ValueObjectType.Cost);
            CTR = new PhoenixValueObject(ValueObjectType.CTR);
            Impressions = new PhoenixValueObject(ValueObjectType.Impressions);

            Conversion = new PhoenixValueObject(ValueObjectType.Conversion);

            EditingStatus = new PhoenixValueObject(ValueObjectType.EditingStatus);
            ValidationStatus = new PhoenixValueObject(ValueObjectType.ValidationStatus);
            Paused = new PhoenixValueObject(ValueObjectType.Paused);

            // FolderName and CampaignName are plain Text, while CampaignDevice and CampaignStatus
            // have their own types, which other code can use to check a value against a fixed set.
            FolderName = new PhoenixValueObject(ValueObjectType.Text);
            CampaignName = new PhoenixValueObject(ValueObjectType.Text);
            CampaignDevice = new PhoenixValueObject(ValueObjectType.CampaignDevice);
            // The mobile price ratio is typed as Currency, the same as budget and prices, not as a
            // float like the rate fields.
            CampaignMobilePriceRatio = new PhoenixValueObject(ValueObjectType.Currency);
            CampaignStatus = new PhoenixValueObject(ValueObjectType.CampaignStatus);
            CampaignBudget = new PhoenixValueObject(ValueObjectType.Currency);
            ShowProbType = new PhoenixValueObject(ValueObjectType.ShowProbType);

            AdGroupName = new PhoenixValueObject(ValueObjectType.Text);
            AdGroupStatus = new PhoenixValueObject(ValueObjectType.AdGroupStatus);
            AdGroupMaxPrice = new PhoenixValueObject(ValueObjectType.Currency);

            KeywordName = new PhoenixValueObject(ValueObjectType.Text);
            KeywordStatus = new PhoenixValueObject(ValueObjectType.KeywordStatus);
            KeywordPrice = new PhoenixValueObject(ValueObjectType.Currency);
            MatchType = new PhoenixValueObject(ValueObjectType.MatchType);

            AdTitle = new PhoenixValueObject(ValueObjectType.Text);
            AdDescription1 = new PhoenixValueObject(ValueObjectType.Text);
            AdDescription2 = new PhoenixValueObject(ValueObjectType.Text);
            AdShowUrl = new PhoenixValueObject(ValueObjectType.Text);
            AdStatus = new PhoenixValueObject(ValueObjectType.AdStatus);

            // AnyTextField is the only field with the AnyText type; the named text fields use
            // Text.
            AnyTextField = new PhoenixValueObject(ValueObjectType.AnyText);

            AdLinkUrl = new PhoenixValueObject(ValueObjectType.Text);
            KeywordLinkUrl = new PhoenixValueObject(ValueObjectType.Text);
            KeywordMobileLinkUrl = new PhoenixValueObject(ValueObjectType.Text);
            AdMobileLinkUrl = new PhoenixValueObject(ValueObjectType.Text);
            AdMobileShowUrl = new PhoenixValueObject(ValueObjectType.Text);
            // Quality and MobileQuality each have a separate type rather than sharing one.
            Quality = new PhoenixValueObject(ValueObjectType.KeywordQuality);
            MobileQuality = new PhoenixValueObject(ValueObjectType.KeywordMobileQuality);

            // Float2 for the keyword/ad rates, whose keys in PhoenixFieldObject join two counts
            // with a slash.
            KeywordAdRateInCampaign = new PhoenixValueObject(ValueObjectType.Float2);
            KeywordAdRateInGroup = new PhoenixValueObject(ValueObjectType.Float2);

            // The four count fields share Int.
            KeywordCountInCampaign = new PhoenixValueObject(ValueObjectType.Int);
            KeywordCountInGroup = new PhoenixValueObject(ValueObjectType.Int);
            AdCountInCampaign = new PhoenixValueObject(ValueObjectType.Int);
            AdCountInGroup = new PhoenixValueObject(ValueObjectType.Int);

            // Only the general Sublink, SublinkURL and SublinkAdStatus entries get dedicated
            // types; the numbered slots Sublink1 to Sublink5 and their URLs are plain Text.
            Sublink = new PhoenixValueObject(ValueObjectType.Sublink);
            SublinkURL = new PhoenixValueObject(ValueObjectType.SublinkURL);
            Sublink1 = new PhoenixValueObject(ValueObjectType.Text);
            Sublink1URL = new PhoenixValueObject(ValueObjectType.Text);
            Sublink2 = new PhoenixValueObject(ValueObjectType.Text);
            Sublink2URL = new PhoenixValueObject(ValueObjectType.Text);
            Sublink3 = new PhoenixValueObject(ValueObjectType.Text);
            Sublink3URL = new PhoenixValueObject(ValueObjectType.Text);
            Sublink4 = new PhoenixValueObject(ValueObjectType.Text);
            Sublink4URL = new PhoenixValueObject(ValueObjectType.Text);
            Sublink5 = new PhoenixValueObject(ValueObjectType.Text);
            Sublink5URL = new PhoenixValueObject(ValueObjectType.Text);
            SublinkAdStatus = new PhoenixValueObject(ValueObjectType.SublinkAdStatus);
        }

        #endregion
    }
}
