/*
 * Detail work item that requests the same type 12, level 7 creative report as the placement work,
 * but on platform 1. The result is filed as ad performance under a Search distribution, with the
 * .pis extension.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    internal class PhoenixIdeaSearchWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return ".pis";
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameIdeaSearch; }
        }

        public PhoenixIdeaSearchWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        protected override void InitParameter()
        {
            // Creative performance on the search network; it differs from the placement work in
            // platform and the added position and conversion metrics.
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAd, DistributionTypes.Search);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            // Report type and level of detail match the placement work, so besides platform and
            // metrics the two differ only in the distribution given to Result.
            request.reportType = 12;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            request.platformSpecified = true;
            request.platform = 1;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 7;
            // These are the same eight metrics, in the same order, that the keyword-search work
            // requests.
            request.performanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "position", "conversion" };
            return downloadService.getProfessionalReportId(request);
        }
    }
}
