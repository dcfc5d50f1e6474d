/*
 * One compression kind, gzip, numbered 1; the default value 0 names no member.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum CompressType
    {
        gzip = 1
    }
}
