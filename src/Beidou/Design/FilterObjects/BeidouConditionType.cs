/*
 * Builds, for each kind of Beidou object, the ordered list of property keys a filter may test on
 * that object. Each list is made from BeidouFieldObject static fields through Names, which keeps
 * only their Value strings and drops repeats. The constructor then puts the editing-status and
 * validation-status keys at the front of every list. The lists are built once per instance and
 * never rebuilt.
 */
using System.Collections.Generic;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// Lists, for each kind of Beidou object, the property names (BeidouFieldObject values) it
    /// can be filtered on. Filter elements on other properties do not apply to that object type.
    /// </summary>
    public class BeidouConditionType
    {
        /// <summary>
        /// The Value strings are read when this constructor runs. Values come from enum member
        /// names, not display text, so the lists stay valid after BeidouFieldObject.InitData
        /// replaces the field objects on a culture change.
        /// </summary>
        public BeidouConditionType()
        {
            this.CampaignCondition = Names(BeidouFieldObject.CampaignName, BeidouFieldObject.CampaignStatus,
                BeidouFieldObject.CampaignBudget, BeidouFieldObject.CampaignSchedule, BeidouFieldObject.CampaignDevice,
                BeidouFieldObject.CampaignMobileDevice, BeidouFieldObject.CampaignMobilePriceRatio, BeidouFieldObject.Paused);
            // CampaignName's Value comes from BeidouAdGroupProperty.CampaignName, so ad groups,
            // creatives, sites and the other child types all test the same key for the owning
            // campaign.
            this.AdGroupCondition = Names(BeidouFieldObject.AdGroupName, BeidouFieldObject.CampaignName,
                BeidouFieldObject.AdGroupStatus, BeidouFieldObject.Paused, BeidouFieldObject.AdGroupDisplayType,
                BeidouFieldObject.AdGroupRegion, BeidouFieldObject.AdGroupInterest, BeidouFieldObject.AdGroupTargetRangeType,
                BeidouFieldObject.AdGroupTargetType, BeidouFieldObject.AdGroupPrice, BeidouFieldObject.AdGroupExcludeGenderType);
            this.WordAdCondition = Names(BeidouFieldObject.WordCreativeName, BeidouFieldObject.WordCreativeDescriptionSecond,
                BeidouFieldObject.WordCreativeImg, BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName,
                BeidouFieldObject.CreativeURL, BeidouFieldObject.CreativeOnlineURL, BeidouFieldObject.MobileLinkURL,
                BeidouFieldObject.MobileShowURL, BeidouFieldObject.CreativeStatus, BeidouFieldObject.Paused);
            this.ImageAdCondition = Names(BeidouFieldObject.IamgeCreativeTilte, BeidouFieldObject.ImageCreativeSize,
                BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName, BeidouFieldObject.CreativeURL,
                BeidouFieldObject.CreativeOnlineURL, BeidouFieldObject.MobileLinkURL, BeidouFieldObject.MobileShowURL,
                BeidouFieldObject.CreativeStatus, BeidouFieldObject.Paused);
            this.QTWordCondition = Names(BeidouFieldObject.QTWordName, BeidouFieldObject.QTWordDisplayStatus,
                BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName);
            this.ExcludeQTWordCondition = Names(BeidouFieldObject.ExcludeQTName, BeidouFieldObject.CampaignName,
                BeidouFieldObject.AdGroupName);
            this.DisplaySiteCondition = Names(BeidouFieldObject.DisplaySiteName, BeidouFieldObject.CampaignName,
                BeidouFieldObject.AdGroupName);
            this.SiteCondition = Names(BeidouFieldObject.SiteURL, BeidouFieldObject.SitePrice,
                BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName);
            this.ExcludeSiteCondition = Names(BeidouFieldObject.ExcludeSiteURL, BeidouFieldObject.CampaignName,
                BeidouFieldObject.AdGroupName);
            this.TradeCondition = Names(BeidouFieldObject.TradeName, BeidouFieldObject.TradePrice,
                BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName);
            this.InterestCondition = Names(BeidouFieldObject.InterestName, BeidouFieldObject.ExcludeInterestName,
                BeidouFieldObject.CampaignName, BeidouFieldObject.AdGroupName);

            // Every object type can be filtered on its local editing and validation status.
            foreach (List<string> list in new[] { CampaignCondition, AdGroupCondition, WordAdCondition, ImageAdCondition,
                QTWordCondition, ExcludeQTWordCondition, DisplaySiteCondition, SiteCondition, ExcludeSiteCondition,
                TradeCondition, InterestCondition })
            {
                // Index 0 and then index 1 keep the order EditingStatus, ValidationStatus ahead of
                // the type's own keys. For example, QTWordCondition becomes [LocalStatus,
                // LocalState, QTWordName, DisplayStatus, CampaignName, AdGroupName].
                list.Insert(0, BeidouFieldObject.EditingStatus.Value);
                list.Insert(1, BeidouFieldObject.ValidationStatus.Value);
            }
        }

        /// <summary>
        /// The setters are private, but the List itself is returned as is, so a caller that adds to
        /// or removes from it changes it for every user of this instance.
        /// </summary>
        public List<string> CampaignCondition { get; private set; }
        public List<string> AdGroupCondition { get; private set; }
        public List<string> WordAdCondition { get; private set; }
        public List<string> ImageAdCondition { get; private set; }
        public List<string> QTWordCondition { get; private set; }
        public List<string> ExcludeQTWordCondition { get; private set; }
        public List<string> DisplaySiteCondition { get; private set; }
        public List<string> SiteCondition { get; private set; }
        public List<string> ExcludeSiteCondition { get; private set; }
        public List<string> TradeCondition { get; private set; }
        public List<string> InterestCondition { get; private set; }

        /// <summary>
        /// Returns the fields' Value strings in argument order, keeping only the first of any equal
        /// Values. For example, Names(CampaignName, AdGroupName, CampaignName) gives
        /// [CampaignName.Value, AdGroupName.Value]. No arguments give an empty list.
        /// </summary>
        private static List<string> Names(params BeidouFieldObject[] fields)
        {
            List<string> names = new List<string>();
            foreach (BeidouFieldObject field in fields)
            {
                // List.Contains is a linear scan, which is cheap for lists of about a dozen keys.
                if (!names.Contains(field.Value))
                {
                    names.Add(field.Value);
                }
            }
            return names;
        }
    }
}
