/*
 * Unknown is -1, so 0, the default value, means NewAccount rather than unknown.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosUSerType
    {
        Unknown = -1,
        NewAccount = 0,
        OldAccount = 1
    }
}
