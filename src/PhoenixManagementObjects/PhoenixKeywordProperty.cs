/*
 * Keyword properties run 0 to 30 without gaps, then DateTime is 32 and Bid is 33; 31 is not
 * assigned.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixKeywordProperty
    {
        Text = 0,
        LocalStatus = 1,
        LocalState = 2,
        Tracking = 3,
        CampaignName = 4,
        AdGroupName = 5,
        AdGroupStatus = 6,
        Keyword = 7,
        MatchType = 8,
        KeywordStatus = 9,
        Price = 10,
        Pause = 11,
        LinkUrl = 12,
        MobileLinkUrl = 13,
        KeywordLinkUrl = 14,
        KeywordMobileLinkUrl = 15,
        Quality = 16,
        EstimateState = 17,
        EstimateRank = 18,
        RegionTarget = 19,
        FolderName = 20,
        MonitorsCount = 21,
        AnyTextField = 22,
        CampaignDevice = 23,
        PCLinkUrl = 24,
        PCLinkUrlForSort = 25,
        MobileQuality = 26,
        ServerStatus = 27,
        DownloadRecentFilter = 28,
        CampaignId = 29,
        AdGroupId = 30,
        /// <summary>
        /// Because 31 is skipped, an array indexed by these values needs 34 slots.
        /// </summary>
        DateTime = 32,
        Bid = 33
    }
}
