/*
 * Builds the two lists of filter conditions from BeidouConditionObject's static instances.
 * AdvancedCollection is filled first with 25 conditions. Collection starts as a copy of it and
 * gains the 30 others, so it covers all 55 IDs, 0 to 54, once each. Both lists hold the instances
 * that existed when the manager was built.
 */
using System.Collections.Generic;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The Beidou filter conditions: Collection holds every condition (the column filters look
    /// theirs up by ID), AdvancedCollection those the advanced filter dialog offers, whose values
    /// it can edit (lists, money and text).
    /// </summary>
    public class BeidouConditionCollectionManager
    {
        public BeidouConditionCollectionManager()
        {
            // Grouped as general status and text conditions first, then campaign, ad group,
            // creative and QTWord conditions.
            this.AdvancedCollection = new List<BeidouConditionObject>
            {
                BeidouConditionObject.Paused,
                BeidouConditionObject.EditingStatus,
                BeidouConditionObject.ValidationStatus,
                BeidouConditionObject.AnyTextField,

                BeidouConditionObject.CampaignName,
                BeidouConditionObject.CampaignStatus,
                BeidouConditionObject.CampaignBudget,

                BeidouConditionObject.AdGroupName,
                BeidouConditionObject.AdGroupStatus,
                BeidouConditionObject.AdGroupPrice,
                BeidouConditionObject.AdGroupDisplayType,
                BeidouConditionObject.AdGroupTargetRangeType,
                BeidouConditionObject.AdGroupTargetType,
                BeidouConditionObject.AdGroupExcludeGenderType,

                BeidouConditionObject.WordCreativeName,
                BeidouConditionObject.WordCreativeDescriptionSecond,
                BeidouConditionObject.IamgeCreativeTilte,
                BeidouConditionObject.ImageCreativeSize,
                BeidouConditionObject.CreativeURL,
                BeidouConditionObject.CreativeOnlineURL,
                BeidouConditionObject.MobileLinkURL,
                BeidouConditionObject.MobileShowURL,
                BeidouConditionObject.CreativeStatus,

                BeidouConditionObject.QTWordName,
                BeidouConditionObject.QTWordDisplayStatus
            };

            // A separate list, so adding to Collection leaves AdvancedCollection unchanged.
            this.Collection = new List<BeidouConditionObject>(this.AdvancedCollection);
            // These 30 never reach the advanced dialog: the remaining list properties, the site,
            // trade, interest and exclusion texts, the two prices and the numbers from Srchs to
            // InDirectTrans.
            foreach (BeidouConditionObject condition in new[]
            {
                BeidouConditionObject.CampaignSchedule, BeidouConditionObject.CampaignDevice,
                BeidouConditionObject.CampaignMobileDevice, BeidouConditionObject.CampaignMobilePriceRatio,
                BeidouConditionObject.AdGroupRegion, BeidouConditionObject.AdGroupInterest,
                BeidouConditionObject.WordCreativeImg, BeidouConditionObject.ExcludeQTWordName,
                BeidouConditionObject.ExcludePeopleName, BeidouConditionObject.DisplaySiteName,
                BeidouConditionObject.SiteURL, BeidouConditionObject.SitePrice, BeidouConditionObject.ExcludeSiteURL,
                BeidouConditionObject.TradeName, BeidouConditionObject.TradePrice, BeidouConditionObject.InterestName,
                BeidouConditionObject.ExcludeInterestName,
                BeidouConditionObject.Srchs, BeidouConditionObject.Srchuv, BeidouConditionObject.Srsur,
                BeidouConditionObject.Clicks, BeidouConditionObject.Clickuv, BeidouConditionObject.CTR,
                BeidouConditionObject.Cusur, BeidouConditionObject.ACP, BeidouConditionObject.Cocur,
                BeidouConditionObject.CPM, BeidouConditionObject.Cost, BeidouConditionObject.DirectTrans,
                BeidouConditionObject.InDirectTrans
            })
            {
                // The references are read once here; if BeidouConditionObject rebuilds its statics
                // on a culture change, this manager keeps the old instances and their old names,
                // so a new manager is needed to show the new ones.
                this.Collection.Add(condition);
            }
        }

        /// <summary>
        /// Only the setters are private; callers can still add to and remove from the lists
        /// themselves.
        /// </summary>
        public List<BeidouConditionObject> Collection { get; private set; }

        public List<BeidouConditionObject> AdvancedCollection { get; private set; }
    }
}
