using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    /// <summary>
    /// Answers whether the dashboard performance of a span of days is downloaded, from the orders that
    /// DataPerfOrderManager holds. Days are compared by date; the time of day is dropped.
    /// </summary>
    public static class DataPerfOrderFacade
    {
        /// <summary>
        /// True when every day from startDate to endDate has been downloaded.
        /// </summary>
        public static bool IsPerformanceComplete(DateTime startDate, DateTime endDate)
        {
            return DataPerfOrderManager.Manager.CompletePerfDateRangeSet.IsContainDateTimeRange(startDate.Date, endDate.Date);
        }

        /// <summary>
        /// The spans of days from startDate to endDate not downloaded yet, each as { first day, last day },
        /// in order; empty when all are.
        /// </summary>
        public static List<DateTime[]> OldReportGetNeedDownloadRange(DateTime startDate, DateTime endDate)
        {
            DateRangeSet wanted = new DateRangeSet(new ReportDateRange(startDate.Date, endDate.Date));
            DateRangeSet missing = DateRangeSet.DifferenceSet(wanted, DataPerfOrderManager.Manager.CompletePerfDateRangeSet);
            return missing.GetDateRangeList().Select(r => new[] { r.Begin, r.End }).ToList();
        }
    }
}
