/*
 * Builds a fixed, named set of filter conditions, each pairing a field, an attribute and a value
 * object taken from the static members of the same name on PhoenixFieldObject,
 * PhoenixAttributeObject and PhoenixValueObject. The static constructor fills every public static
 * condition once through InitData before any member of the class is first used. Callers can then
 * call SubscribeCultureChangedEvent so that each culture change runs InitData again and replaces
 * every condition with a fresh instance. A caller that kept a reference to an earlier condition
 * keeps the old instance, so code should read the static fields again after a culture change
 * rather than caching them.
 */
using GarveRel.Shared.CultureChanger;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
	/// <summary>
	/// A condition holds the three parts a filter needs (which field, which attribute, which value)
	/// plus a display name; instances are immutable from outside because every property has a
	/// private setter.
	/// </summary>
	public class PhoenixConditionObject
	{
		/// <summary>
		/// The three parts are stored exactly as passed to the constructor, with no checks, so a
		/// condition can hold a null attribute or value object.
		/// </summary>
		public PhoenixFieldObject FieldObject { get; private set; }
		public PhoenixAttributeObject AttributeObject { get; private set; }
		public PhoenixValueObject ValueObject { get; private set; }
		/// <summary>
		/// Copied once from the field object at construction, so it is a snapshot and does not
		/// change if the field object's Name changes later.
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// The public static conditions below are not readonly; InitData assigns every one of them,
		/// and reassigns them all on each culture change once the handler is subscribed.
		/// </summary>
		public static PhoenixConditionObject EditingStatus;
		public static PhoenixConditionObject ValidationStatus;
		public static PhoenixConditionObject Paused;
		
		public static PhoenixConditionObject CampaignName;
		public static PhoenixConditionObject CampaignDevice;
		public static PhoenixConditionObject CampaignMobilePriceRatio;
		public static PhoenixConditionObject CampaignStatus;
		public static PhoenixConditionObject CampaignBudget;
		public static PhoenixConditionObject ShowProbType;
		public static PhoenixConditionObject FolderName;


		public static PhoenixConditionObject AdGroupName;
		public static PhoenixConditionObject AdGroupStatus;
		public static PhoenixConditionObject AdGroupMaxPrice;
		public static PhoenixConditionObject KeywordName;
		public static PhoenixConditionObject KeywordStatus;
		public static PhoenixConditionObject KeywordPrice;
		public static PhoenixConditionObject MatchType;
		public static PhoenixConditionObject AdTitle;
		public static PhoenixConditionObject AdDescription1;
		public static PhoenixConditionObject AdDescription2;
		public static PhoenixConditionObject AdShowUrl;
		public static PhoenixConditionObject AdStatus;
        public static PhoenixConditionObject AdLinkUrl;
		public static PhoenixConditionObject AdMobileLinkUrl;
		public static PhoenixConditionObject AdMobileShowUrl;
        
        public static PhoenixConditionObject KeywordLinkUrl;
		public static PhoenixConditionObject KeywordMobileLinkUrl;
		
		public static PhoenixConditionObject AnyTextField;
		
		public static PhoenixConditionObject AvgCPC;
		public static PhoenixConditionObject AvgCPM;
		public static PhoenixConditionObject AvgPosition;
		public static PhoenixConditionObject Clicks;
		public static PhoenixConditionObject Cost;
		public static PhoenixConditionObject CTR;
		public static PhoenixConditionObject Impressions;
		public static PhoenixConditionObject Conversion;
		public static PhoenixConditionObject Quality;
		public static PhoenixConditionObject MobileQuality;
		public static PhoenixConditionObject KeywordCountInGroup;
		public static PhoenixConditionObject AdCountInGroup;
		public static PhoenixConditionObject KeywordAdRateInGroup;
		public static PhoenixConditionObject KeywordCountInCampaign;
		public static PhoenixConditionObject AdCountInCampaign;
		public static PhoenixConditionObject KeywordAdRateInCampaign;
		public static PhoenixConditionObject Sublink;
        public static PhoenixConditionObject SublinkURL;
		
		public static PhoenixConditionObject Sublink1;
		public static PhoenixConditionObject Sublink1URL;
		public static PhoenixConditionObject Sublink2;
		public static PhoenixConditionObject Sublink2URL;
		public static PhoenixConditionObject Sublink3;
		public static PhoenixConditionObject Sublink3URL;
		public static PhoenixConditionObject Sublink4;
		public static PhoenixConditionObject Sublink4URL;
		public static PhoenixConditionObject Sublink5;
		public static PhoenixConditionObject Sublink5URL;
		
		public static PhoenixConditionObject SublinkAdStatus;
        

        /// <summary>
        /// Reads fieldObject.Name before storing anything, so a null field object throws
        /// NullReferenceException here, while null attribute or value objects are accepted as they
        /// are.
        /// </summary>
        public PhoenixConditionObject(PhoenixFieldObject fieldObject, PhoenixAttributeObject attributeObject, PhoenixValueObject valueObject)
		{
			Name = fieldObject.Name;			
			FieldObject = fieldObject;
			AttributeObject = attributeObject;
			ValueObject = valueObject;
		}

		/// <summary>
		/// The runtime runs this once, before the first access to any static member or the first
		/// instance, so the static conditions are never seen unset through normal access; it does
		/// not subscribe to culture changes, so that must be done separately.
		/// </summary>
		static PhoenixConditionObject()
		{
			InitData();
		}

		/// <summary>
		/// Removes one registration of the handler; if it was added twice, one registration remains
		/// and InitData still runs on each culture change.
		/// </summary>
		public static void UnsubscribeCultureChangedEvent()
		{
            CultureChanger.Instance.cultureChanged -= CultureChangedHandler;
		}

		/// <summary>
		/// Registering is not guarded, so calling this twice adds the handler twice and each
		/// culture change then runs InitData twice; pair each call with
		/// UnsubscribeCultureChangedEvent.
		/// </summary>
		public static void SubscribeCultureChangedEvent()
		{
            CultureChanger.Instance.cultureChanged += CultureChangedHandler;
		}

		/// <summary>
		/// Ignores the sender and the event data and rebuilds every condition from the current
		/// static members of the three part classes.
		/// </summary>
		private static void CultureChangedHandler(object sender, CultureChangeEvent e)
		{
			InitData();
		}

		/// <summary>
		/// Creates a new condition for each static field from the same-named members of
		/// PhoenixFieldObject, PhoenixAttributeObject and PhoenixValueObject, reading whatever
		/// those members hold at the moment this runs. Fields are replaced one at a time in the
		/// order below, so while this runs some fields already hold new instances and later ones
		/// still hold the previous ones. A new static condition field needs a matching assignment
		/// here, or it stays null.
		/// </summary>
		private static void InitData()
		{
			// Performance metric conditions.
			AvgCPC = new PhoenixConditionObject(
												PhoenixFieldObject.AvgCPC,
												PhoenixAttributeObject.AvgCPC,
												PhoenixValueObject.AvgCPC);
			AvgCPM = new PhoenixConditionObject(
												PhoenixFieldObject.AvgCPM,
												PhoenixAttributeObject.AvgCPM,
												PhoenixValueObject.AvgCPM);
			AvgPosition = new PhoenixConditionObject(
												PhoenixFieldObject.AvgPosition,
												PhoenixAttributeObject.AvgPosition,
												PhoenixValueObject.AvgPosition);
			Clicks = new PhoenixConditionObject(
												PhoenixFieldObject.Clicks,
												PhoenixAttributeObject.Clicks,
												PhoenixValueObject.Clicks);
			Cost = new PhoenixConditionObject(
												PhoenixFieldObject.Cost,
												PhoenixAttributeObject.Cost,
												PhoenixValueObject.Cost);
			CTR = new PhoenixConditionObject(
												PhoenixFieldObject.CTR,
												PhoenixAttributeObject.CTR,
												PhoenixValueObject.CTR);
			Impressions = new PhoenixConditionObject(
												PhoenixFieldObject.Impressions,
												PhoenixAttributeObject.Impressions,
												PhoenixValueObject.Impressions);
			Conversion = new PhoenixConditionObject(
												PhoenixFieldObject.Conversion,
												PhoenixAttributeObject.Conversion,
												PhoenixValueObject.Conversion);
			
			// Local editing and validation state and the paused flag, which the type lists also
			// offer for campaigns, ad groups, keywords and ads.
			EditingStatus = new PhoenixConditionObject(PhoenixFieldObject.EditingStatus,
										  PhoenixAttributeObject.EditingStatus,
										  PhoenixValueObject.EditingStatus);
			ValidationStatus = new PhoenixConditionObject(PhoenixFieldObject.ValidationStatus,
										  PhoenixAttributeObject.ValidationStatus,
										  PhoenixValueObject.ValidationStatus);
			Paused = new PhoenixConditionObject(PhoenixFieldObject.Paused,
										  PhoenixAttributeObject.Paused,
										  PhoenixValueObject.Paused);
						
			// Folder condition, used by the folder and monitor filters.
			FolderName = new PhoenixConditionObject(PhoenixFieldObject.FolderName, 
										   PhoenixAttributeObject.FolderName, 
										   PhoenixValueObject.FolderName);
						
			// Campaign property condition
			CampaignName = new PhoenixConditionObject(
										  PhoenixFieldObject.CampaignName,
										  PhoenixAttributeObject.CampaignName, 
										  PhoenixValueObject.CampaignName);
			CampaignDevice = new PhoenixConditionObject(
										  PhoenixFieldObject.CampaignDevice,
										  PhoenixAttributeObject.CampaignDevice, 
										  PhoenixValueObject.CampaignDevice);
			CampaignMobilePriceRatio = new PhoenixConditionObject(
										  PhoenixFieldObject.CampaignMobilePriceRatio,
										  PhoenixAttributeObject.CampaignMobilePriceRatio, 
										  PhoenixValueObject.CampaignMobilePriceRatio);
			CampaignStatus = new PhoenixConditionObject(
										  PhoenixFieldObject.CampaignStatus,
										  PhoenixAttributeObject.CampaignStatus, 
										  PhoenixValueObject.CampaignStatus);
			CampaignBudget = new PhoenixConditionObject(
										  PhoenixFieldObject.CampaignBudget,
										  PhoenixAttributeObject.CampaignBudget, 
										  PhoenixValueObject.CampaignBudget);
			ShowProbType = new PhoenixConditionObject(
										  PhoenixFieldObject.ShowProbType,
										  PhoenixAttributeObject.ShowProbType, 
										  PhoenixValueObject.ShowProbType);
			// AdGroup property condition
			AdGroupName = new PhoenixConditionObject(
										  PhoenixFieldObject.AdGroupName,
										  PhoenixAttributeObject.AdGroupName, 
										  PhoenixValueObject.AdGroupName);
			AdGroupStatus = new PhoenixConditionObject(
										  PhoenixFieldObject.AdGroupStatus,
										  PhoenixAttributeObject.AdGroupStatus, 
										  PhoenixValueObject.AdGroupStatus);
			AdGroupMaxPrice = new PhoenixConditionObject(
										  PhoenixFieldObject.AdGroupMaxPrice,
										  PhoenixAttributeObject.AdGroupMaxPrice, 
										  PhoenixValueObject.AdGroupMaxPrice);
			// Keyword property condition
			KeywordName = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordName,
										  PhoenixAttributeObject.KeywordName, 
										  PhoenixValueObject.KeywordName);
			KeywordStatus = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordStatus,
										  PhoenixAttributeObject.KeywordStatus, 
										  PhoenixValueObject.KeywordStatus);
			KeywordPrice = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordPrice,
										  PhoenixAttributeObject.KeywordPrice, 
										  PhoenixValueObject.KeywordPrice);
			MatchType = new PhoenixConditionObject(
										  PhoenixFieldObject.MatchType,
										  PhoenixAttributeObject.MatchType, 
										  PhoenixValueObject.MatchType);
			// Ad property condition
			AdTitle = new PhoenixConditionObject(
										  PhoenixFieldObject.AdTitle,
										  PhoenixAttributeObject.AdTitle, 
										  PhoenixValueObject.AdTitle);
			AdDescription1 = new PhoenixConditionObject(
										  PhoenixFieldObject.AdDescription1,
										  PhoenixAttributeObject.AdDescription1, 
										  PhoenixValueObject.AdDescription1);
			AdDescription2 = new PhoenixConditionObject(
										  PhoenixFieldObject.AdDescription2,
										  PhoenixAttributeObject.AdDescription2, 
										  PhoenixValueObject.AdDescription2);
			AdShowUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.AdShowUrl,
										  PhoenixAttributeObject.AdShowUrl, 
										  PhoenixValueObject.AdShowUrl);
			AdStatus = new PhoenixConditionObject(
										  PhoenixFieldObject.AdStatus,
										  PhoenixAttributeObject.AdStatus, 
										  PhoenixValueObject.AdStatus);
			// AdLinkUrl is followed by the keyword link conditions before the mobile ad URLs; the
			// order here only matters for which fields are replaced first.
			AdLinkUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.AdLinkUrl,
										  PhoenixAttributeObject.AdLinkUrl, 
										  PhoenixValueObject.AdLinkUrl);
			KeywordLinkUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordLinkUrl,
										  PhoenixAttributeObject.KeywordLinkUrl, 
										  PhoenixValueObject.KeywordLinkUrl);
			KeywordMobileLinkUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordMobileLinkUrl,
										  PhoenixAttributeObject.KeywordMobileLinkUrl, 
										  PhoenixValueObject.KeywordMobileLinkUrl);
			AdMobileLinkUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.AdMobileLinkUrl,
										  PhoenixAttributeObject.AdMobileLinkUrl, 
										  PhoenixValueObject.AdMobileLinkUrl);
			AdMobileShowUrl = new PhoenixConditionObject(
										  PhoenixFieldObject.AdMobileShowUrl,
										  PhoenixAttributeObject.AdMobileShowUrl, 
										  PhoenixValueObject.AdMobileShowUrl);
			
			// A single condition covering any text field rather than one named property.
			AnyTextField = new PhoenixConditionObject(
										  PhoenixFieldObject.AnyTextField,
										  PhoenixAttributeObject.AnyTextField, 
										  PhoenixValueObject.AnyTextField);
										
			// Quality and MobileQuality are built from separate members, so a keyword's mobile
			// score is filtered apart from its main score.
			Quality = new PhoenixConditionObject(
										  PhoenixFieldObject.Quality,
										  PhoenixAttributeObject.Quality, 
										  PhoenixValueObject.Quality);
										
			MobileQuality = new PhoenixConditionObject(
										  PhoenixFieldObject.MobileQuality,
										  PhoenixAttributeObject.MobileQuality, 
										  PhoenixValueObject.MobileQuality);
			
			// Ratio and count conditions at campaign and ad group level.
			KeywordAdRateInCampaign = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordAdRateInCampaign,
										  PhoenixAttributeObject.KeywordAdRateInCampaign, 
										  PhoenixValueObject.KeywordAdRateInCampaign);
            
			KeywordAdRateInGroup = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordAdRateInGroup,
										  PhoenixAttributeObject.KeywordAdRateInGroup, 
										  PhoenixValueObject.KeywordAdRateInGroup);
			
			KeywordCountInCampaign = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordCountInCampaign,
										  PhoenixAttributeObject.KeywordCountInCampaign, 
										  PhoenixValueObject.KeywordCountInCampaign);
            
			KeywordCountInGroup = new PhoenixConditionObject(
										  PhoenixFieldObject.KeywordCountInGroup,
										  PhoenixAttributeObject.KeywordCountInGroup, 
										  PhoenixValueObject.KeywordCountInGroup);
			
			AdCountInCampaign = new PhoenixConditionObject(
										  PhoenixFieldObject.AdCountInCampaign,
										  PhoenixAttributeObject.AdCountInCampaign, 
										  PhoenixValueObject.AdCountInCampaign);
            
			AdCountInGroup = new PhoenixConditionObject(
										  PhoenixFieldObject.AdCountInGroup,
										  PhoenixAttributeObject.AdCountInGroup, 
										  PhoenixValueObject.AdCountInGroup);
										  
			// The general sublink and its URL, followed by five numbered sublink slots, each with
			// its own URL condition.
			Sublink = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink,
										  PhoenixAttributeObject.Sublink, 
										  PhoenixValueObject.Sublink);
			
			SublinkURL = new PhoenixConditionObject(
										  PhoenixFieldObject.SublinkURL,
										  PhoenixAttributeObject.SublinkURL, 
										  PhoenixValueObject.SublinkURL);
										
			Sublink1 = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink1,
										  PhoenixAttributeObject.Sublink1, 
										  PhoenixValueObject.Sublink1);
			
			Sublink1URL = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink1URL,
										  PhoenixAttributeObject.Sublink1URL, 
										  PhoenixValueObject.Sublink1URL);
			
			Sublink2 = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink2,
										  PhoenixAttributeObject.Sublink2, 
										  PhoenixValueObject.Sublink2);
			
			Sublink2URL = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink2URL,
										  PhoenixAttributeObject.Sublink2URL, 
										  PhoenixValueObject.Sublink2URL);
			
			Sublink3 = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink3,
										  PhoenixAttributeObject.Sublink3, 
										  PhoenixValueObject.Sublink3);
			
			Sublink3URL = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink3URL,
										  PhoenixAttributeObject.Sublink3URL, 
										  PhoenixValueObject.Sublink3URL);
			
			Sublink4 = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink4,
										  PhoenixAttributeObject.Sublink4, 
										  PhoenixValueObject.Sublink4);
			
			Sublink4URL = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink4URL,
										  PhoenixAttributeObject.Sublink4URL, 
										  PhoenixValueObject.Sublink4URL);
			
			Sublink5 = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink5,
										  PhoenixAttributeObject.Sublink5, 
										  PhoenixValueObject.Sublink5);
			
			Sublink5URL = new PhoenixConditionObject(
										  PhoenixFieldObject.Sublink5URL,
										  PhoenixAttributeObject.Sublink5URL, 
										  PhoenixValueObject.Sublink5URL);
			
			// Last assignment; until it runs during a rebuild, SublinkAdStatus still holds the
			// previous culture's instance.
			SublinkAdStatus = new PhoenixConditionObject(
										  PhoenixFieldObject.SublinkAdStatus,
										  PhoenixAttributeObject.SublinkAdStatus, 
										  PhoenixValueObject.SublinkAdStatus);
			
		}

	}
}
