/*
 * Detail work item that requests a type 6 report on platform 1 with time unit 8 for the
 * condition's dates. The result is stored as keyword performance with no distribution split, under
 * the .prs extension.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Reverse Search Terms
    /// </summary>
    internal class PhoenixReverseSearchTermsWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return ".prs";
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameReverseSearchTerms; }
        }

        public PhoenixReverseSearchTermsWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        protected override void InitParameter()
        {
            // Result is keyword-level performance (search terms) with no distribution split.
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixKeyword, DistributionTypes.Ignore);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 6;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // Like the area work, this sets neither Specified flag nor a level of detail, and uses
            // time unit 8.
            request.platform = 1;
            request.unitOfTime = 8;
            // Only clicks and impressions are requested, so no cost, CPC, CTR, CPM or position
            // values are asked for.
            request.performanceData = new string[] { "click", "impression" };
            return downloadService.getProfessionalReportId(request);
        }
    }
}
