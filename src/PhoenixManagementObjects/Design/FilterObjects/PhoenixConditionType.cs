/*
 * Lists, for each kind of filtered item (campaigns, ad groups, keywords, ads, sublink ads,
 * folders, monitors) and for performance data, the string keys of the conditions that can be used
 * with it. Every list is built in the constructor, mostly from fixed literals and partly from
 * ToString() of PhoenixPerformanceProperty, PhoenixCampaignProperty, PhoenixKeywordProperty and
 * PhoenixAdProperty members. Each new instance gets its own lists, so changes to one instance's
 * lists do not reach another.
 */
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
	/// <summary>
	/// The setters are private, but the lists themselves are mutable, so a holder of an instance
	/// can still add or remove keys.
	/// </summary>
	public class PhoenixConditionType
	{
		public List<string> CampaignCondition { get; private set; }
		public List<string> AdGroupCondition { get; private set; }
        public List<string> AdsCondition { get; private set; }
        public List<string> SublinkAdsCondition { get; private set; }
		public List<string> KeywordCondition { get; private set; }
		public List<string> PerformanceCondition { get; private set; }
		/// <summary>
		/// AvgPosition is kept as a single key apart from PerformanceCondition, so code that walks
		/// the performance list does not see it.
		/// </summary>
		public string AvgPositoinCondition { get; private set; }
		public List<string> FolderCondition { get; private set;}

        /// <summary>
        /// Keys for monitor filters, which combine the folder name with keyword keys.
        /// </summary>
        public List<string> MonitorCondition { get; private set; }

		public PhoenixConditionType()
		{
			CampaignCondition = new List<string>();
			AdGroupCondition = new List<string>();
			KeywordCondition = new List<string>();
			AdsCondition = new List<string>();
			SublinkAdsCondition = new List<string>();
			PerformanceCondition = new List<string>();
			FolderCondition = new List<string>();
			MonitorCondition = new List<string>();

			// Performance keys come from property member names via ToString() rather than
			// literals; Conversion is not among them.
			AvgPositoinCondition = PhoenixPerformanceProperty.AvgPosition.ToString();
			PerformanceCondition.Add(PhoenixPerformanceProperty.Clicks.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.Cost.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.Impressions.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.AvgCPC.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.CTR.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.AvgCPM.ToString());
			PerformanceCondition.Add(PhoenixPerformanceProperty.Quality.ToString());

			// Keys are added in display-independent insertion order; List keeps that order, and
			// nothing here prevents duplicates.
			CampaignCondition.Add("LocalStatus");
			CampaignCondition.Add("LocalState");
			CampaignCondition.Add("Pause");
			CampaignCondition.Add("CampaignName");
			CampaignCondition.Add("Budget");
			CampaignCondition.Add("ShowProb");
			CampaignCondition.Add("CampaignStatus");
			// Device is the only campaign key taken from a property member; the rest are literals
			// that must match the keys used elsewhere exactly.
			CampaignCondition.Add(PhoenixCampaignProperty.Device.ToString());
			CampaignCondition.Add("KeywordCount");
			CampaignCondition.Add("AdCount");

			AdGroupCondition.Add("LocalStatus");
			AdGroupCondition.Add("LocalState");
			AdGroupCondition.Add("Pause");
			AdGroupCondition.Add("CampaignName");
			AdGroupCondition.Add("AdGroupName");
			AdGroupCondition.Add("MaxPrice");
			AdGroupCondition.Add("AdGroupStatus");
			AdGroupCondition.Add("KeywordCount");
			AdGroupCondition.Add("AdCount");

			KeywordCondition.Add("LocalStatus");
			KeywordCondition.Add("LocalState");
			KeywordCondition.Add("Pause");
			KeywordCondition.Add("CampaignName");
			KeywordCondition.Add("AdGroupName");
			KeywordCondition.Add("Keyword");
			KeywordCondition.Add("Price");
			KeywordCondition.Add("MatchType");
            // The keyword list holds both "LinkUrl" and "KeywordLinkUrl" as separate keys.
            KeywordCondition.Add("LinkUrl");
            KeywordCondition.Add(PhoenixKeywordProperty.MobileLinkUrl.ToString());
			KeywordCondition.Add("KeywordStatus");
			KeywordCondition.Add("Quality");
			KeywordCondition.Add(PhoenixKeywordProperty.MobileQuality.ToString());
			KeywordCondition.Add("KeywordLinkUrl");

			// The ad list starts with "AdLinkUrl" and also holds "LinkUrl" further down, so both
			// keys are offered for ads.
			AdsCondition.Add("AdLinkUrl");
			AdsCondition.Add("LocalStatus");
			AdsCondition.Add("LocalState");
			AdsCondition.Add("Pause");
			AdsCondition.Add("CampaignName");
			AdsCondition.Add("AdGroupName");
			AdsCondition.Add("Title");
			AdsCondition.Add("Description1");
			AdsCondition.Add("Description2");
			AdsCondition.Add("ShowUrl");
			AdsCondition.Add("LinkUrl");
			AdsCondition.Add(PhoenixAdProperty.MobileShowUrl.ToString());
			AdsCondition.Add(PhoenixAdProperty.MobileLinkUrl.ToString());
			AdsCondition.Add("AdStatus");

			// Sublink ads use only the five numbered sublink slots and their URLs, not the general
			// Sublink or SublinkURL keys.
			SublinkAdsCondition.Add("LocalStatus");
			SublinkAdsCondition.Add("LocalState");
			SublinkAdsCondition.Add("Pause");
			SublinkAdsCondition.Add("CampaignName");
			SublinkAdsCondition.Add("AdGroupName");
			SublinkAdsCondition.Add("Sublink1");
			SublinkAdsCondition.Add("Sublink1URL");
			SublinkAdsCondition.Add("Sublink2");
			SublinkAdsCondition.Add("Sublink2URL");
			SublinkAdsCondition.Add("Sublink3");
			SublinkAdsCondition.Add("Sublink3URL");
			SublinkAdsCondition.Add("Sublink4");
			SublinkAdsCondition.Add("Sublink4URL");
			SublinkAdsCondition.Add("Sublink5");
			SublinkAdsCondition.Add("Sublink5URL");
			SublinkAdsCondition.Add("SublinkAdStatus");

			// Folders offer only status, state, name and keyword count keys.
			FolderCondition.Add("LocalStatus");
			FolderCondition.Add("LocalState");
			FolderCondition.Add("FolderName");
			FolderCondition.Add("KeywordCount");

			// Like the keyword list, but with "FolderName" added and the mobile link key placed
			// last.
			MonitorCondition.Add("LocalStatus");
			MonitorCondition.Add("LocalState");
			MonitorCondition.Add("Pause");
			MonitorCondition.Add("CampaignName");
			MonitorCondition.Add("AdGroupName");
			MonitorCondition.Add("FolderName");
			MonitorCondition.Add("Keyword");
			MonitorCondition.Add("Price");
			MonitorCondition.Add("MatchType");
			MonitorCondition.Add("LinkUrl");
			MonitorCondition.Add("KeywordStatus");
			MonitorCondition.Add("Quality");
			MonitorCondition.Add(PhoenixKeywordProperty.MobileQuality.ToString());
			MonitorCondition.Add("KeywordLinkUrl");
			MonitorCondition.Add(PhoenixKeywordProperty.MobileLinkUrl.ToString());
		}

	}
}
