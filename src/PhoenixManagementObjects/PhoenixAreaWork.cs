/*
 * Detail work item that asks the Phoenix download service for a type 3 report over the condition's
 * date range. It labels the result as area performance with no distribution split and uses the
 * .par file extension.
 */
using GarveRel.SEMObjects;
using GarveRel.Shared;
using com.phoenix.v2;

namespace GarveRel.PhoenixManagementObjects
{
    internal class PhoenixAreaWork : PhoenixDetailWork
    {
        protected override string FileExtension
        {
            get
            {
                return ".par";
            }
        }

        protected override string WorkName
        {
            get { return SR.WorkItemNameArea; }
        }

        public PhoenixAreaWork(DetailWorkCondition workItemCondition)
            : base(workItemCondition)
        {
        }

        protected override void InitParameter()
        {
            Result = new ReportResult(SEMObjectPerformanceType.PerfPhoenixArea, DistributionTypes.Ignore);
            base.InitParameter();
        }

        protected override string RequestPhoenixReport()
        {
            ReportRequestType request = new ReportRequestType();
            request.reportType = 3;
            request.startDate = iCondition.StartDate;
            request.endDate = iCondition.EndDate;
            // Platform 0 is assigned but platformSpecified is left unset. The creative and keyword
            // works instead set it to true, together with levelOfDetailsSpecified.
            request.platform = 0;
            request.unitOfTime = 8;
            request.performanceData = new string[] { "cost", "cpc", "click", "impression", "ctr", "cpm", "position" };
            // Only the ID handed back by the service is returned; the report itself is not fetched
            // here.
            return downloadService.getProfessionalReportId(request);
        }
    }
}
