/*
 * Four device choices numbered 0 to 3, with All as 0.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum DeviceStatus
    {
        All = 0,
        OnlyM = 1,
        PCOnly = 2,
        None = 3
    }
}
