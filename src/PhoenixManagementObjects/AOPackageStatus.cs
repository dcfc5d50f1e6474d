/*
 * Four package states numbered 0 to 3, from Initial to DownLoadCompleted.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum AOPackageStatus
    {
        Initial = 0,
        Downloading = 1,
        DownLoadFailed = 2,
        DownLoadCompleted = 3
    }
}
