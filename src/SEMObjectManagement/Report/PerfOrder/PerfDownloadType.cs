/*
 * Performance download kinds, where None equals zero and is the default.
 */
namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    public enum PerfDownloadType
    {
        None = 0,
        All = 1,
        Impression = 2
    }
}
