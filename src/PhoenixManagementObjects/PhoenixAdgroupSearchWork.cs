/*
 * Requests the ad-group-level search report from the Phoenix download service through the
 * PhoenixDetailWork flow. InitParameter labels the result, and RequestPhoenixReport sends the
 * request with the condition's dates and returns the ID of the report. This mirrors the account
 * and campaign search works, with only the report type and detail level changed.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Adgroup Search
    /// </summary>
    internal class PhoenixAdgroupSearchWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return PhoenixReportFileExtension.PhoenixAdgroupSearch;
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameAdgroupSearch; }
        }

        public PhoenixAdgroupSearchWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        /// <summary>
        /// Result is assigned before base.InitParameter runs, so the performance type and
        /// distribution are set by the time the base step executes.
        /// </summary>
        protected override void InitParameter()
        {
            // Ad-group performance on the search network, report type 11 at detail level 5 (ad group).
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAdgroup, DistributionTypes.Search);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 11;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // A value field with a Specified flag is serialised only when that flag is true, so
            // these flags are what make platform and levelOfDetails reach the service.
            request.platformSpecified = true;
            request.platform = 1;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 5;
            // Same seven metrics as the account and campaign search reports.
            request.performanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "conversion" };
            // The returned string is the ID of the report, not its contents.
            return downloadService.getProfessionalReportId(request);
        }
    }
}
