namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Work to run on a job before its file is downloaded.
    /// </summary>
    internal delegate void DownloadPreProcess(DownloadJobBase job);
}
