/*
 * Requests the campaign-level search report from the Phoenix download service. The base
 * PhoenixDetailWork drives the work: InitParameter sets which performance type and distribution
 * the result holds, and RequestPhoenixReport submits a request dated from the work condition and
 * returns the ID of the report. Only the report type, the detail level and the result type set it
 * apart from the account and ad group search works.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Campaign Search
    /// </summary>
    internal class PhoenixCampaignSearchWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return PhoenixReportFileExtension.PhoenixCampaignSearch;
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameCampaignSearch; }
        }

        public PhoenixCampaignSearchWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        /// <summary>
        /// Result is assigned before base.InitParameter runs, so the performance type and
        /// distribution are set by the time the base step executes.
        /// </summary>
        protected override void InitParameter()
        {
            // Campaign performance on the search network, report type 10 at detail level 3 (campaign).
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixCampaign, DistributionTypes.Search);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 10;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // Without the Specified flags the serialiser would omit platform and levelOfDetails
            // from the request.
            request.platformSpecified = true;
            request.platform = 1;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 3;
            // Same seven metrics as the account and ad group search reports.
            request.performanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "conversion" };
            // The returned string is the ID of the report, not its contents.
            return downloadService.getProfessionalReportId(request);
        }
    }
}
