/*
 * Adgroup configuration error kinds, each a distinct power of two, so values can be OR-ed
 * together.
 */
namespace GarveRel.SEMObjectManagement.Beidou
{
    public enum AdgroupConfigError
    {
        BehaviorError = 1,
        GroupMarketError = 2,
        InterestError = 4
    }
}
