/*
 * Twelve change codes numbered from 1 in groups of three (added, deleted, updated) for campaign,
 * adgroup, item and sublink ad, in that order.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum ChangedIdOperatorType
    {
        CampaignAdded = 1,
        CampaignDeleted = 2,
        CampaignUpdated = 3,

        AdgroupAdded = 4,
        AdgroupDeleted = 5,
        AdgroupUpdated = 6,

        ItemAdded = 7,
        ItemDeleted = 8,
        ItemUpdated = 9,

        SublinkAdAdded = 10,
        SublinkAdDeleted = 11,
        SublinkAdUpdated = 12
    }
}
