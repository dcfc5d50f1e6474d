/*
 * Two states, with Offline as 0 and Online as 1.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum NewsStatus
    {
        Offline = 0,
        Online = 1
    }
}
