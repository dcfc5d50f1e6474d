using System.Collections.Generic;

namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// The text conditions a Beidou any-text search checks, one filter element each. Each
    /// instance builds its own list, so a caller that removes entries changes only its copy.
    /// </summary>
    public class BeidouAnyTextFieldConditionCollectionManager
    {
        public BeidouAnyTextFieldConditionCollectionManager()
        {
            this.Collection = new List<BeidouConditionObject>
            {
                BeidouConditionObject.CampaignName,
                BeidouConditionObject.AdGroupName,
                BeidouConditionObject.WordCreativeName,
                BeidouConditionObject.WordCreativeDescriptionSecond,
                BeidouConditionObject.IamgeCreativeTilte,
                BeidouConditionObject.CreativeURL,
                BeidouConditionObject.CreativeOnlineURL,
                BeidouConditionObject.MobileLinkURL,
                BeidouConditionObject.MobileShowURL,
                BeidouConditionObject.QTWordName,
                BeidouConditionObject.ExcludeQTWordName,
                BeidouConditionObject.ExcludePeopleName,
                BeidouConditionObject.DisplaySiteName,
                BeidouConditionObject.SiteURL,
                BeidouConditionObject.ExcludeSiteURL,
                BeidouConditionObject.TradeName,
                BeidouConditionObject.InterestName,
                BeidouConditionObject.ExcludeInterestName
            };
        }

        public List<BeidouConditionObject> Collection { get; private set; }
    }
}
