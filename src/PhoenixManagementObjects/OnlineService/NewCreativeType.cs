/*
 * One new creative kind, SublinkAd, numbered 1; the default value 0 names no member.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum NewCreativeType
    {
        SublinkAd = 1
    }
}
