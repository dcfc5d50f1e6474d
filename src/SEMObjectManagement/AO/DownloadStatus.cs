/*
 * Lists the stages of a download; Initial is the default value.
 */
namespace GarveRel.SEMObjectManagement.AO
{
    public enum DownloadStatus
    {
        Initial,
        Downloading,
        Cancel,
        Failed,
        Finished
    }
}
