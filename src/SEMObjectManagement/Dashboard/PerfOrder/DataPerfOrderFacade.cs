using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    /// <summary>
    /// Answers whether the dashboard performance of a span of days is downloaded, from the orders that
    /// DataPerfOrderManager holds (the days whose data is complete). Days are compared by date; the time of day is dropped.
    /// </summary>
    public static class DataPerfOrderFacade
    {
        /// <summary>
        /// True when every day from startDate to endDate has been downloaded.
        /// </summary>
        public static bool IsPerformanceComplete(DateTime startDate, DateTime endDate)
        {
            return DataPerfOrderManager.Manager.CurrentDataPerfOrder.CompletePerfDateRangeSet.IsContainDateTimeRange(startDate.Date, endDate.Date);
        }

        /// <summary>
        /// True when some day from startDate to endDate has not been downloaded completely.
        /// </summary>
        public static bool IsNeedDownload(DateTime startDate, DateTime endDate)
        {
            return !IsPerformanceComplete(startDate, endDate);
        }

        /// <summary>
        /// The spans of days of the request (its StartDate to EndDate) still to download, all figures of each;
        /// null when there is nothing to download.
        /// </summary>
        public static List<PerfCheckContent> CheckDownloadData(RequestParameter para)
        {
            List<PerfCheckContent> contents = OldReportGetNeedDownloadRange(para.StartDate, para.EndDate)
                .Select(r => new PerfCheckContent { DownloadType = DashboardDownloadTypes.All, StartDate = r[0], EndDate = r[1] }).ToList();
            return contents.Count == 0 ? null : contents;
        }

        /// <summary>
        /// The spans of days from startDate to endDate not downloaded yet, each as { first day, last day },
        /// in order; empty when all are.
        /// </summary>
        public static List<DateTime[]> OldReportGetNeedDownloadRange(DateTime startDate, DateTime endDate)
        {
            DateRangeSet wanted = new DateRangeSet(new ReportDateRange(startDate.Date, endDate.Date));
            DateRangeSet missing = DateRangeSet.DifferenceSet(wanted, DataPerfOrderManager.Manager.CurrentDataPerfOrder.CompletePerfDateRangeSet);
            return missing.GetDateRangeList().Select(r => new[] { r.Begin, r.End }).ToList();
        }
    }
}
