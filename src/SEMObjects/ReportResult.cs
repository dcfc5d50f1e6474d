/*
 * Outcome of one report download: the performance and distribution types given at construction and
 * a report file name set later.
 */
namespace GarveRel.SEMObjects
{
    public class ReportResult
    {
        public SEMObjectPerformanceType PerformanceType { get; private set; }
        public DistributionTypes DistributionType { get; private set; }
        public string FullNameReportFile { get; private set; }

        public ReportResult(SEMObjectPerformanceType performanceType, DistributionTypes distributionType)
        {
            this.PerformanceType = performanceType;
            this.DistributionType = distributionType;
        }

        /// <summary>
        /// FullNameReportFile stays null until this is called.
        /// </summary>
        public void SetFullNameReportFile(string fullNameReportFile)
        {
            this.FullNameReportFile = fullNameReportFile;
        }
    }
}
