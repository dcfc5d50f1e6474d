/*
 * Twenty-one monitor properties numbered 0 to 20 without gaps; names shared with
 * PhoenixKeywordProperty carry different numbers here, for example Price is 11 here but 10 there.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixMonitorProperty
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
        FolderName = 10,
        Price = 11,
        Pause = 12,
        LinkUrl = 13,
        Quality = 14,
        EstimateState = 15,
        EstimateRank = 16,
        RegionTarget = 17,
        KeywordInFoldersCount = 18,
        MobileLinkUrl = 19,
        MonitorsCount = 20
    }
}
