/*
 * Requests the account-level search report from the Phoenix download service. PhoenixDetailWork
 * supplies the download service and the date condition, and calls these overrides. InitParameter
 * labels the result, and RequestPhoenixReport asks for the report and returns the ID of the
 * report.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Account Search
    /// </summary>
    internal class PhoenixAccountSearchWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return PhoenixReportFileExtension.PhoenixAccountSearch;
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameAccountSearch; }
        }

        public PhoenixAccountSearchWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        /// <summary>
        /// Result is assigned before base.InitParameter runs, so the performance type and
        /// distribution are set by the time the base step executes.
        /// </summary>
        protected override void InitParameter()
        {
            // Account performance on the search network, report type 2 at detail level 2 (account).
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAccount, DistributionTypes.Search);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 2;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // In the generated service types, a value field with a matching Specified flag is
            // serialised only when that flag is true. Without these flags, platform and
            // levelOfDetails would not be sent.
            request.platformSpecified = true;
            request.platform = 1;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 2;
            // The same seven metrics are requested by the ad group and campaign search reports.
            request.performanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "conversion" };
            // The call returns the ID of the report, not its data.
            return downloadService.getProfessionalReportId(request);
        }
    }
}
