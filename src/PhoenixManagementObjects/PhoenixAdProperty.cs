/*
 * Twenty-three ad properties numbered 0 to 22 without gaps: names, local status, ad text, PC and
 * mobile URLs, status and filters.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixAdProperty
    {
        CampaignName = 0,
        AdGroupName = 1,
        AdGroupStatus = 2,
        LocalStatus = 3,
        LocalState = 4,
        Title = 5,
        Description1 = 6,
        Description2 = 7,
        ShowUrl = 8,
        LinkUrl = 9,
        MobileLinkUrl = 10,
        MobileShowUrl = 11,
        AdLinkUrl = 12,
        AdMobileLinkUrl = 13,
        RedirectUrl = 14,
        AdStatus = 15,
        Pause = 16,
        PCLinkUrl = 17,
        PCShowUrl = 18,
        /// <summary>
        /// The ForSort entries (19, 20) have their own numbers, apart from PCLinkUrl and PCShowUrl
        /// (17, 18).
        /// </summary>
        PCLinkUrlForSort = 19,
        PCShowUrlForSort = 20,
        ServerStatus = 21,
        DownloadRecentFilter = 22
    }
}
