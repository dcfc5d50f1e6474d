/*
 * Seven service kinds numbered 0 to 6, from AccountService to NewCreativeService; FolderService is
 * 5.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum ServiceType
    {
        AccountService = 0,
        CampaignService = 1,
        AdgroupService = 2,
        KeywordService = 3,
        CreativeService = 4,
        FolderService = 5,
        NewCreativeService = 6
    }
}
