/*
 * Names which set of objects a download covers.
 */
namespace GarveRel.SEMObjectManagement
{
    public enum DownloadType
    {
        RecentChanges,
        AllObjects,
        Status
    }
}
