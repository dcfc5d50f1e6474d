/*
 * Twenty-one sublink ad properties numbered 0 to 20 without gaps; five text and URL pairs sit at 5
 * to 14, with text on odd numbers and URL on even ones.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixSublinkAdProperty
    {
        CampaignName = 0,
        AdGroupName = 1,
        AdGroupStatus = 2,
        LocalStatus = 3,
        LocalState = 4,
        Sublink1 = 5,
        Sublink1URL = 6,
        Sublink2 = 7,
        Sublink2URL = 8,
        Sublink3 = 9,
        Sublink3URL = 10,
        Sublink4 = 11,
        Sublink4URL = 12,
        Sublink5 = 13,
        Sublink5URL = 14,
        SublinkAdStatus = 15,
        Pause = 16,
        Sublink = 17,
        SublinkURL = 18,
        ServerStatus = 19,
        DownloadRecentFilter = 20
    }
}
