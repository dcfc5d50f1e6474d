/*
 * Detail work item that requests a type 12 report at level of detail 7 on platform 2 for the
 * condition's dates. The result is filed as ad performance with a Union distribution, under the
 * .pip extension.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Idea Placement
    /// </summary>
    internal class PhoenixIdeaPlacementWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return ".pip";
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameIdeaPlacement; }
        }

        public PhoenixIdeaPlacementWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        protected override void InitParameter()
        {
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixAd, DistributionTypes.Union);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 12;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // Each Specified flag is set to true next to its value, pairing platform and
            // levelOfDetails with their flags in the request.
            request.platformSpecified = true;
            request.platform = 2;
            request.levelOfDetailsSpecified = true;
            request.levelOfDetails = 7;
            // Six metrics are requested, without the position and conversion figures that the
            // platform 1 creative work adds.
            request.performanceData = new string[] { "cost", "cpc", "click", "impression", "ctr", "cpm" };
            return downloadService.getProfessionalReportId(request);
        }
    }
}
