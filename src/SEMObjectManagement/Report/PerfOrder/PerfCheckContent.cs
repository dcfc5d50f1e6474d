using System;

namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    /// <summary>
    /// One range of days whose report data is missing, and what to download for it.
    /// </summary>
    public class PerfCheckContent
    {
        public PerfDownloadType DownloadType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
