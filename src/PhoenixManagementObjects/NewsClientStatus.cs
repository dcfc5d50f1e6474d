/*
 * Two read states, with UnReaded as 0 and Readed as 1.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum NewsClientStatus
    {
        UnReaded = 0,
        Readed = 1
    }
}
