/*
 * Ad group properties are numbered 0 to 13, then AdGroupName is 16; 14 and 15 are not assigned, so
 * the values are not a dense index.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixAdGroupProperty
    {
        LocalStatus = 0,
        LocalState = 1,
        CampaignName = 2,
        Name = 3,
        ExcludeWord = 4,
        MaxPrice = 5,
        Pause = 6,
        AdGroupStatus = 7,
        AdCount = 8,
        KeywordCount = 9,
        Status = 10,
        ExactNegativeWord = 11,
        ServerStatus = 12,
        DownloadRecentFilter = 13,
        AdGroupName = 16
    }
}
