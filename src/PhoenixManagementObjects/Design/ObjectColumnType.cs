/*
 * Enumerates the grid columns, grouped by the prefix of the object level they belong to: Common,
 * Keyword, Ad, AdGroup and Campaign. No member has an explicit value, so each one's integer is its
 * position, starting at zero with CommonPaused.
 */
namespace GarveRel.PhoenixManagementObjects.Design
{
    /// <summary>
    /// The columns of the Phoenix object grids whose header and filter texts
    /// ObjectColumnTextDefinition keeps.
    /// </summary>
    public enum ObjectColumnType
    {
        CommonPaused,
        KeywordName,
        KeywordStatus,
        KeywordMonitorsCount,
        KeywordPrice,
        KeywordQuality,
        KeywordMobileQuality,
        KeywordMatchType,
        KeywordLinkUrl,
        KeywordMLinkUrl,
        AdTitle,
        AdDescription1,
        AdDescription2,
        AdLinkUrl,
        AdShowUrl,
        AdMLinkUrl,
        AdMShowUrl,
        AdStatus,
        AdGroupName,
        AdGroupStatus,
        AdGroupMaxPrice,
        AdGroupExcludeWord,
        CampaignName,
        CampaignDevice,
        CampaignMobilePriceRatio,
        CampaignStatus,
        CampaignBudget,
        CampaignShowProbType,
        CampaignSchedule,
        CampaignRegionTarget,
        CampaignExcludeWord,
        CampaignExcludeIP,
        /// <summary>
        /// Appending a member keeps the numbers of all the others; inserting one earlier renumbers
        /// every member after it.
        /// </summary>
        CampaignBudgetOfflineTime,
    }
}
