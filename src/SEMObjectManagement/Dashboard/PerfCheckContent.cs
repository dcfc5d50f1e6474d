using System;

namespace GarveRel.SEMObjectManagement.Dashboard
{
    /// <summary>
    /// One range of days whose dashboard data is missing, and which kinds of it to download.
    /// </summary>
    public class PerfCheckContent
    {
        public DashboardDownloadTypes DownloadType { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
