/*
 * Detail work item that requests a type 14 report at level of detail 11 on platform 1 for the
 * condition's dates. The result is filed as keyword performance under a Search distribution, with
 * the .pks extension.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Keyword Search
    /// </summary>
    internal class PhoenixKeywordSearchWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return ".pks";
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameKeywordSearch; }
        }

        public PhoenixKeywordSearchWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        protected override void InitParameter()
        {
            // Keyword performance paired with the Search distribution, the same pairing the
            // search-platform creative work uses for ad performance.
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixKeyword, DistributionTypes.Search);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 14;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            request.platformSpecified = true;
            request.platform = 1;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 11;
            // Matches the creative search work's metric list and order exactly, including position
            // and conversion.
            request.performanceData = new string[] { "click", "cost", "cpc", "impression", "ctr", "cpm", "position", "conversion" };
            return downloadService.getProfessionalReportId(request);
        }
    }
}
