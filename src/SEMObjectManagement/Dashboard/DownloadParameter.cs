namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// Where a job downloads its report file from and to: the file's URL, how much of it is
    /// already on disk, and the request it belongs to (whose Path is the target folder).
    /// </summary>
    public class DownloadParameter
    {
        public RequestParameter RequestPara { get; set; }

        public string FileUrl { get; set; }

        /// <summary>
        /// Bytes already downloaded; the download resumes from here.
        /// </summary>
        public long Offset { get; set; }

        /// <summary>
        /// The report kind, the first part of the local file name.
        /// </summary>
        public string DownloadTypeName { get; set; }

        public string FileExtension { get; set; }
    }
}
