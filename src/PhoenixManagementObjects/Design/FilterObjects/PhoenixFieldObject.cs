/*
 * Builds a fixed catalogue of filter fields, each pairing a display label with a property key
 * string. The static constructor fills every field through InitData the first time the type is
 * used. After SubscribeCultureChangedEvent is called, each culture change runs InitData again and
 * replaces every field with a new instance, so the labels follow the new culture.
 * UnsubscribeCultureChangedEvent stops that refresh. PhoenixValueObject keeps a parallel catalogue
 * under the same field names that gives the value type for the same fields.
 */
using System;
using GarveRel.PhoenixManagementObjects;
using GarveRel.Shared.CultureChanger;
using GarveRel.SEMObjects.Design;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// An immutable label/key pair. The shared static fields are the only instances built here. A
    /// culture change swaps every field for a new object instead of editing it, so a reference
    /// taken earlier keeps its old label and is no longer the same object as the field.
    /// </summary>
    public class PhoenixFieldObject
    {
        #region Public Static Filed

        /// <summary>
        /// EditingStatus reads the keyword LocalStatus key. ValidationStatus reads KeywordStatus,
        /// the same key as the KeywordStatus field, so the two differ only in label and object
        /// identity.
        /// </summary>
        public static PhoenixFieldObject EditingStatus;
        public static PhoenixFieldObject ValidationStatus;
        public static PhoenixFieldObject Paused;
        public static PhoenixFieldObject ServerStatus;
        /// <summary>
        /// ServerStatus and DownloadRecentFilter get fixed literal labels instead of SR text, so
        /// they keep the same label after a culture change. PhoenixValueObject has no fields by
        /// these two names.
        /// </summary>
        public static PhoenixFieldObject DownloadRecentFilter;

        /// <summary>
        /// FolderName takes its key from PhoenixMonitorProperty. CampaignName and AdGroupName take
        /// theirs from PhoenixKeywordProperty, not from the campaign or ad group property enums.
        /// </summary>
        public static PhoenixFieldObject FolderName;

        //BCE Folder
        public static PhoenixFieldObject CampaignName;
        public static PhoenixFieldObject CampaignDevice;
        public static PhoenixFieldObject CampaignMobilePriceRatio;
        public static PhoenixFieldObject CampaignStatus;
        public static PhoenixFieldObject CampaignBudget;
        public static PhoenixFieldObject ShowProbType;

        //BCE Campaign
        public static PhoenixFieldObject AdGroupName;
        public static PhoenixFieldObject AdGroupStatus;
        public static PhoenixFieldObject AdGroupMaxPrice;

        //BCE AdGroup
        public static PhoenixFieldObject KeywordName;
        public static PhoenixFieldObject KeywordStatus;
        public static PhoenixFieldObject KeywordPrice;
        public static PhoenixFieldObject MatchType;
        
        //BCE Keyword
        public static PhoenixFieldObject AdTitle;
        public static PhoenixFieldObject AdDescription1;
        public static PhoenixFieldObject AdDescription2;
        public static PhoenixFieldObject AdShowUrl;
        public static PhoenixFieldObject AdStatus;

        //BCE KeywordAd

        public static PhoenixFieldObject AnyTextField;

        //more Fields
        public static PhoenixFieldObject AdLinkUrl;
        public static PhoenixFieldObject KeywordLinkUrl;
        public static PhoenixFieldObject KeywordMobileLinkUrl;
        public static PhoenixFieldObject AdMobileLinkUrl;
        public static PhoenixFieldObject AdMobileShowUrl;

        //Performance Fields
        public static PhoenixFieldObject AvgCPC;
        public static PhoenixFieldObject AvgCPM;
        public static PhoenixFieldObject AvgPosition;
        public static PhoenixFieldObject Clicks;
        public static PhoenixFieldObject Cost;
        public static PhoenixFieldObject CTR;
        public static PhoenixFieldObject Impressions;
        public static PhoenixFieldObject Conversion;

        //Transer Fileds
        public static PhoenixFieldObject Quality;
        public static PhoenixFieldObject MobileQuality;

        //Count Fileds
        public static PhoenixFieldObject KeywordCountInGroup;
        public static PhoenixFieldObject AdCountInGroup;
        /// <summary>
        /// The two rate fields join two count keys with a slash instead of naming a single
        /// property; the count fields below carry those keys one at a time.
        /// </summary>
        public static PhoenixFieldObject KeywordAdRateInGroup;

        public static PhoenixFieldObject KeywordCountInCampaign;
        public static PhoenixFieldObject AdCountInCampaign;
        public static PhoenixFieldObject KeywordAdRateInCampaign;

        //Sublinks
        public static PhoenixFieldObject Sublink;
        public static PhoenixFieldObject SublinkURL;
        public static PhoenixFieldObject Sublink1;
        public static PhoenixFieldObject Sublink1URL;
        public static PhoenixFieldObject Sublink2;
        public static PhoenixFieldObject Sublink2URL;
        public static PhoenixFieldObject Sublink3;
        public static PhoenixFieldObject Sublink3URL;
        public static PhoenixFieldObject Sublink4;
        public static PhoenixFieldObject Sublink4URL;
        public static PhoenixFieldObject Sublink5;
        public static PhoenixFieldObject Sublink5URL;
        public static PhoenixFieldObject SublinkAdStatus;

        #endregion Public Static Filed

        #region Constructor

        /// <summary>
        /// Stores both strings unchanged. The private setters keep them fixed for the object's
        /// lifetime.
        /// </summary>
        public PhoenixFieldObject(string name, string value)
        { 
            this.Name = name;
            this.Value = value;
        }

        /// <summary>
        /// Runs once per application domain, before the first access to any static member, so every
        /// field is filled before anyone reads it.
        /// </summary>
        static PhoenixFieldObject()
        {
            InitData();
        }
        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Needed for labels to follow culture changes; without it the fields keep the labels built
        /// by the static constructor. Calling it twice adds the handler twice, and InitData then
        /// runs twice per change.
        /// </summary>
        public static void SubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged += new GarveRel.Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        /// <summary>
        /// Removing a newly created delegate still detaches the earlier one, because delegates that
        /// wrap the same static method compare equal. If nothing is subscribed, nothing is removed.
        /// </summary>
        public static void UnsubscribeCultureChangedEvent()
        {
            CultureChanger.Instance.cultureChanged -= new GarveRel.Shared.CultureChanger.CultureChangedEventHandler(CultureChangedHandler);
        }

        #endregion

        #region Private Methods

        #region EventHandler

        /// <summary>
        /// Ignores the sender and event data; any culture change triggers a full rebuild of the
        /// catalogue.
        /// </summary>
        private static void CultureChangedHandler(object sender, GarveRel.Shared.CultureChanger.CultureChangeEvent e)
        {
            InitData();
        }
        #endregion

        /// <summary>
        /// Reassigns every field, static constructor and culture change alike. The label comes from
        /// the SR property read at that moment, and the key comes from an enum member name.
        /// Example: PhoenixPerformanceProperty.Clicks.ToString() gives "Clicks". A field added to
        /// the declarations above must also be assigned here, or it stays null.
        /// </summary>
        private static void InitData()
        {
            AvgCPC = new PhoenixFieldObject(SR.Performance_Column_AvgCPC, PhoenixPerformanceProperty.AvgCPC.ToString());
            AvgCPM = new PhoenixFieldObject(SR.Performance_Column_AvgCPM, PhoenixPerformanceProperty.AvgCPM.ToString());
            AvgPosition = new PhoenixFieldObject(SR.Performance_Column_AvgPosition, PhoenixPerformanceProperty.AvgPosition.ToString());
            Clicks = new PhoenixFieldObject(SR.Performance_Column_Clicks, PhoenixPerformanceProperty.Clicks.ToString());
            Cost = new PhoenixFieldObject(SR.Performance_Column_Cost, PhoenixPerformanceProperty.Cost.ToString());
            CTR = new PhoenixFieldObject(SR.Performance_Column_CTR, PhoenixPerformanceProperty.CTR.ToString());
            Impressions = new PhoenixFieldObject(SR.Performance_Column_Impressions, PhoenixPerformanceProperty.Impressions.ToString());
            // Conversion takes its label from Performance_Trans rather than a Performance_Column_
            // entry like the other performance fields.
            Conversion = new PhoenixFieldObject(SR.Performance_Trans, PhoenixPerformanceProperty.Conversion.ToString());

            FolderName = new PhoenixFieldObject(SR.Filter_FieldObject_FolderName, PhoenixMonitorProperty.FolderName.ToString());
            CampaignName = new PhoenixFieldObject(SR.Filter_FieldObject_CampaignName, PhoenixKeywordProperty.CampaignName.ToString());
            // Campaign device, ratio, status, budget and show-probability keys come from
            // PhoenixCampaignProperty, where CampaignName above comes from the keyword enum.
            CampaignDevice = new PhoenixFieldObject(SR.Filter_FieldObject_CampaignDevice, PhoenixCampaignProperty.Device.ToString());
            CampaignMobilePriceRatio = new PhoenixFieldObject(SR.Filter_FieldObject_CampaignMobilePriceRatio, PhoenixCampaignProperty.MobilePriceRatio.ToString());
            CampaignStatus = new PhoenixFieldObject(SR.Filter_FieldObject_CampaignStatus, PhoenixCampaignProperty.Status.ToString());
            CampaignBudget = new PhoenixFieldObject(SR.Filter_FieldObject_CampaignBudget, PhoenixCampaignProperty.Budget.ToString());
            ShowProbType = new PhoenixFieldObject(SR.Filter_FieldObject_ShowProbType, PhoenixCampaignProperty.ShowProb.ToString());

            AdGroupName = new PhoenixFieldObject(SR.Filter_FieldObject_AdGroupName, PhoenixKeywordProperty.AdGroupName.ToString());
            AdGroupStatus = new PhoenixFieldObject(SR.Filter_FieldObject_AdGroupStatus, PhoenixAdGroupProperty.Status.ToString());
            AdGroupMaxPrice = new PhoenixFieldObject(SR.Filter_FieldObject_AdGroupMaxPrice, PhoenixAdGroupProperty.MaxPrice.ToString());

            KeywordName = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordName, PhoenixKeywordProperty.Keyword.ToString());
            KeywordStatus = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordStatus, PhoenixKeywordProperty.KeywordStatus.ToString());
            KeywordPrice = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordPrice, PhoenixKeywordProperty.Price.ToString());
            MatchType = new PhoenixFieldObject(SR.Filter_FieldObject_MatchType, PhoenixKeywordProperty.MatchType.ToString());

            AdTitle = new PhoenixFieldObject(SR.Filter_FieldObject_AdTitle, PhoenixAdProperty.Title.ToString());
            AdDescription1 = new PhoenixFieldObject(SR.Filter_FieldObject_AdDescription1, PhoenixAdProperty.Description1.ToString());
            AdDescription2 = new PhoenixFieldObject(SR.Filter_FieldObject_AdDescription2, PhoenixAdProperty.Description2.ToString());
            AdShowUrl = new PhoenixFieldObject(SR.Filter_FieldObject_AdShowUrl, PhoenixAdProperty.ShowUrl.ToString());
            AdStatus = new PhoenixFieldObject(SR.Filter_FieldObject_AdStatus, PhoenixAdProperty.AdStatus.ToString());

            EditingStatus = new PhoenixFieldObject(SR.Filter_FieldObject_EditingStatus, PhoenixKeywordProperty.LocalStatus.ToString());
            // The same key as KeywordStatus on the line above KeywordPrice, so code that looks
            // fields up by Value cannot tell these two apart.
            ValidationStatus = new PhoenixFieldObject(SR.Filter_FieldObject_ValidationStatus, PhoenixKeywordProperty.KeywordStatus.ToString());
            Paused = new PhoenixFieldObject(SR.Filter_FieldObject_Paused, PhoenixKeywordProperty.Pause.ToString());
            AnyTextField = new PhoenixFieldObject(SR.Filter_FieldObject_AnyTextField, PhoenixKeywordProperty.AnyTextField.ToString());

            AdLinkUrl = new PhoenixFieldObject(SR.Filter_FieldObject_AdLinkUrl, PhoenixAdProperty.LinkUrl.ToString());
            KeywordLinkUrl = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordLinkUrl, PhoenixKeywordProperty.LinkUrl.ToString());
            KeywordMobileLinkUrl = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordMobileLinkUrl, PhoenixKeywordProperty.MobileLinkUrl.ToString());
            AdMobileLinkUrl = new PhoenixFieldObject(SR.Filter_FieldObject_AdMobileLinkUrl, PhoenixAdProperty.MobileLinkUrl.ToString());
            AdMobileShowUrl = new PhoenixFieldObject(SR.Filter_FieldObject_AdMobileShowUrl, PhoenixAdProperty.MobileShowUrl.ToString());

            Quality = new PhoenixFieldObject(SR.Filter_FieldObject_Quality, PhoenixKeywordProperty.Quality.ToString());
            MobileQuality = new PhoenixFieldObject(SR.Filter_FieldObject_MobileQuality, PhoenixKeywordProperty.MobileQuality.ToString());

            // Worked value: PhoenixCampaignProperty.KeywordCount and AdCount give "KeywordCount"
            // and "AdCount", so Value becomes "KeywordCount/AdCount". The group version below
            // builds the same string from PhoenixAdGroupProperty members.
            KeywordAdRateInCampaign = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordAdRateInCampaign, PhoenixCampaignProperty.KeywordCount.ToString() + "/" + PhoenixCampaignProperty.AdCount.ToString());
            KeywordCountInCampaign = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordCountInCampaign, PhoenixCampaignProperty.KeywordCount.ToString());
            AdCountInCampaign = new PhoenixFieldObject(SR.Filter_FieldObject_AdCountInCampaign, PhoenixCampaignProperty.AdCount.ToString());

            KeywordAdRateInGroup = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordAdRateInGroup, PhoenixAdGroupProperty.KeywordCount.ToString() + "/" + PhoenixAdGroupProperty.AdCount.ToString());
            KeywordCountInGroup = new PhoenixFieldObject(SR.Filter_FieldObject_KeywordCountInGroup, PhoenixAdGroupProperty.KeywordCount.ToString());
            AdCountInGroup = new PhoenixFieldObject(SR.Filter_FieldObject_AdCountInGroup, PhoenixAdGroupProperty.AdCount.ToString());

            // Sublink and SublinkURL are the general entries; Sublink1 to Sublink5 and their URLs
            // are numbered slots. Each has its own key from PhoenixSublinkAdProperty.
            Sublink = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink, PhoenixSublinkAdProperty.Sublink.ToString());
            SublinkURL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink_URL, PhoenixSublinkAdProperty.SublinkURL.ToString());
            Sublink1 = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink1, PhoenixSublinkAdProperty.Sublink1.ToString());
            Sublink1URL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink1_URL, PhoenixSublinkAdProperty.Sublink1URL.ToString());
            Sublink2 = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink2, PhoenixSublinkAdProperty.Sublink2.ToString());
            Sublink2URL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink2_URL, PhoenixSublinkAdProperty.Sublink2URL.ToString());
            Sublink3 = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink3, PhoenixSublinkAdProperty.Sublink3.ToString());
            Sublink3URL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink3_URL, PhoenixSublinkAdProperty.Sublink3URL.ToString());
            Sublink4 = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink4, PhoenixSublinkAdProperty.Sublink4.ToString());
            Sublink4URL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink4_URL, PhoenixSublinkAdProperty.Sublink4URL.ToString());
            Sublink5 = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink5, PhoenixSublinkAdProperty.Sublink5.ToString());
            Sublink5URL = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink5_URL, PhoenixSublinkAdProperty.Sublink5URL.ToString());
            SublinkAdStatus = new PhoenixFieldObject(SR.Filter_FieldObject_Sublink_Status, PhoenixSublinkAdProperty.SublinkAdStatus.ToString());

            // The literal labels here are rebuilt on every culture change but come out the same
            // text each time.
            ServerStatus = new PhoenixFieldObject("ServerStatus", PhoenixKeywordProperty.ServerStatus.ToString());
            DownloadRecentFilter = new PhoenixFieldObject("DownloadRecentFilter", PhoenixKeywordProperty.DownloadRecentFilter.ToString());
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Display text for the field as read from SR at the last InitData run; it does not update
        /// on an existing instance.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Property key built from enum member names, or a slash-joined pair of them for the rate
        /// fields; it does not depend on culture.
        /// </summary>
        public string Value { get; private set; }

        #endregion
    }
}
