using GarveRel.DataAccess.Entites;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    /// <summary>
    /// The perf orders of one report at one level object (DataPerfOrderKey) as sets of days: All holds every
    /// day ordered; Complete those whose data was requested after the day was over (or at an unknown time), so
    /// that a day requested while it still ran is downloaded again.
    /// </summary>
    public class DataPerfOrder : DataPerfOrderBase
    {
        /// <summary>
        /// The days whose data is complete (a copy).
        /// </summary>
        public DateRangeSet CompletePerfDateRangeSet
        {
            get { return GetPerfDateRangeSetClone(PerfDateRangeSetType.Complete); }
        }

        /// <summary>
        /// Whether the day is among those held as having no impressions (NoImpression).
        /// </summary>
        public bool IsNoImpression(DateTime dt)
        {
            return IsContainData(dt.Date, PerfDateRangeSetType.NoImpression);
        }

        /// <summary>
        /// Whether the day is among those held as having no conversions (NoConversion).
        /// </summary>
        public bool IsNoConversion(DateTime dt)
        {
            return IsContainData(dt.Date, PerfDateRangeSetType.NoConversion);
        }

        protected override void CreatePerfDateRangeSet(IEnumerable<ReportOrderObject> order)
        {
            List<ReportOrderObject> orders = (order ?? Enumerable.Empty<ReportOrderObject>()).ToList();
            _perfDateRangeSetDict[PerfDateRangeSetType.All] = new DateRangeSet(orders.Select(o => o.OrderDate));
            _perfDateRangeSetDict[PerfDateRangeSetType.Complete] = new DateRangeSet(orders
                .Where(o => !o.RequestDate.HasValue || o.RequestDate.Value.Date > o.OrderDate.Date)
                .Select(o => o.OrderDate));
        }

        /// <summary>
        /// The spans of days from begin to end whose data is not complete, each to download whole; empty when
        /// all are complete.
        /// </summary>
        public override List<PerfCheckContent> CheckDownloadData(DateTime begin, DateTime end)
        {
            DateRangeSet missing = DateRangeSet.DifferenceSet(new DateRangeSet(new ReportDateRange(begin.Date, end.Date)),
                GetPerfDateRangeSetClone(PerfDateRangeSetType.Complete));
            return missing.GetDateRangeList().Select(r => ConvertToPerfCheckContent(PerfDownloadType.All, r)).ToList();
        }
    }
}
