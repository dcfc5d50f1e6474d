using GarveRel.SEMObjects;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// The Beidou detail types under the names the ad group uses for itself, its parent and its
    /// child collections; each is the matching Beidou member of <see cref="SEMObjectDetailType"/>.
    /// </summary>
    public static class BeidouObjectDetailType
    {
        public const SEMObjectDetailType Campaign = SEMObjectDetailType.BeidouCampaign;
        public const SEMObjectDetailType AdGroup = SEMObjectDetailType.BeidouAdGroup;

        /// <summary>Text (word) creatives, the ad group's children.</summary>
        public const SEMObjectDetailType Word = SEMObjectDetailType.BeidouWordAd;

        /// <summary>Image creatives.</summary>
        public const SEMObjectDetailType Creative = SEMObjectDetailType.BeidouImageAd;

        public const SEMObjectDetailType AdGroupQt = SEMObjectDetailType.BeidouQTWord;
        public const SEMObjectDetailType AdGroupExWord = SEMObjectDetailType.BeidouExcludeWord;
        public const SEMObjectDetailType AdGroupExcludeIp = SEMObjectDetailType.BeidouExcludeIp;
        public const SEMObjectDetailType AdGroupExcludePeople = SEMObjectDetailType.BeidouExcludePeople;
        public const SEMObjectDetailType AdGroupExcludeSite = SEMObjectDetailType.BeidouExcludeSite;
        public const SEMObjectDetailType AdGroupExcludeInterest = SEMObjectDetailType.BeidouExcludeInterest;
        public const SEMObjectDetailType AdGroupInterest = SEMObjectDetailType.BeidouInterest;
        public const SEMObjectDetailType AdGroupPeople = SEMObjectDetailType.BeidouGroupPeople;
        public const SEMObjectDetailType AdGroupRT = SEMObjectDetailType.BeidouRTRelation;
        public const SEMObjectDetailType AdGroupSite = SEMObjectDetailType.BeidouSiteAdd;
        public const SEMObjectDetailType AdGroupTrade = SEMObjectDetailType.BeidouTrade;
    }
}
