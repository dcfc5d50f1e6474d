/*
 * Fixed report name strings; because they are const, referencing code compiles the values in, so
 * changing one requires recompiling its users.
 */
namespace GarveRel.Search.AdManagement
{
    public static class ReportingServiceConstants
    {
        public const string DownloadObjectReportName = "download Object";
        public const string DownloadPerfReportName = "download Perf.";
        public const string UploadReportName = "upload";
        public const string ValidationReportName = "Validation";
    }
}
