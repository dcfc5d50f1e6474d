/*
 * Holds performance order records keyed by their OrderDate, plus one set of date ranges per
 * PerfDateRangeSetType that a subclass builds from the same records. Records come either from the
 * manager in PrepareAllPerfOrder or from the caller in UpdateAllPerfOrder. Both paths clear the
 * old records, sort the new ones by date, keep one per date and then hand the sorted list to
 * CreatePerfDateRangeSet. The containment queries and range-set accessors answer from those sets,
 * and give false, an empty set or null for a type that was never built.
 */
using GarveRel.DataAccess.Entites;
using GarveRel.SEMObjects;
using GarveRel.SEMObjectManagement.Dashboard.PerfOrder;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarveRel.SEMObjectManagement.Report.PerfOrder
{
    public abstract class DataPerfOrderBase
    {
        /// <summary>
        /// One record per exact OrderDate value, so GetPerfOrder needs the same DateTime, time part
        /// included.
        /// </summary>
        protected Dictionary<DateTime, ReportOrderObject> _dicPerformance;
        /// <summary>
        /// Only the subclass's CreatePerfDateRangeSet fills this, since this class never adds to
        /// it.
        /// </summary>
        protected Dictionary<PerfDateRangeSetType, DateRangeSet> _perfDateRangeSetDict;

        protected DataPerfOrderBase()
        {
            _dicPerformance = new Dictionary<DateTime, ReportOrderObject>();
            _perfDateRangeSetDict = new Dictionary<PerfDateRangeSetType, DateRangeSet>();
        }

        public DateRangeSet GetPerfDateRangeSetClone(PerfDateRangeSetType type)
        {
            DateRangeSet dateRangeSet = null;
            // A missing or null entry is treated as an empty set.
            if (!_perfDateRangeSetDict.TryGetValue(type, out dateRangeSet) || dateRangeSet == null)
            {
                dateRangeSet = new DateRangeSet();
            }

            // The result is always a new DateRangeSet built from the stored or empty set, never
            // the stored instance.
            return new DateRangeSet(dateRangeSet);
        }

        public virtual DateRangeSet ActualCompletePerfDateRangeSet
        {
            get
            {
                // Unlike GetPerfDateRangeSetClone, this returns the stored instance itself, and
                // null when no Complete set exists.
                if (_perfDateRangeSetDict.ContainsKey(PerfDateRangeSetType.Complete))
                {
                    return _perfDateRangeSetDict[PerfDateRangeSetType.Complete];
                }

                return null;
            }
        }

        public virtual void PrepareAllPerfOrder(DataPerfOrderKey condition)
        {
            _dicPerformance.Clear();

            IEnumerable<ReportOrderObject> orders = null;

            // A positive LevelID narrows the query to that level, while zero or a negative value
            // queries by performance type alone.
            if (condition.LevelID > 0)
            {
                orders = SEMObjectManagementManager.Manager.GetAllPerfOrderBeidou(condition.PerfType, condition.LevelID);
            }
            else
            {
                orders = SEMObjectManagementManager.Manager.GetAllPerfOrderBeidou(condition.PerfType);
            }

            // ToList fixes the sorted order once, so the loop and CreatePerfDateRangeSet see the
            // same sequence. OrderBy is stable, so among records sharing a date the earliest one
            // in source order is kept.
            IEnumerable<ReportOrderObject> orderReadyToUse = orders.OrderBy(x => x.OrderDate).ToList();
            foreach (var order in orderReadyToUse)
            {
                if (!_dicPerformance.ContainsKey(order.OrderDate))
                {
                    _dicPerformance.Add(order.OrderDate, order);
                }
            }

            // The subclass receives the full sorted list, including extra records for an
            // already-seen date, not only the ones kept in the dictionary.
            CreatePerfDateRangeSet(orderReadyToUse);
        }

        public void UpdateAllPerfOrder(IEnumerable<ReportOrderObject> order)
        {
            // Same steps as PrepareAllPerfOrder, but the records come from the caller instead of
            // the manager.
            _dicPerformance.Clear();

            IEnumerable<ReportOrderObject> orderReadyToUse = order.OrderBy(x => x.OrderDate).ToList();
            foreach (var item in orderReadyToUse)
            {
                if (!_dicPerformance.ContainsKey(item.OrderDate))
                {
                    _dicPerformance.Add(item.OrderDate, item);
                }
            }

            CreatePerfDateRangeSet(orderReadyToUse);
        }

        protected abstract void CreatePerfDateRangeSet(IEnumerable<ReportOrderObject> order);

        public ReportOrderObject GetPerfOrder(DateTime dt)
        {
            if (_dicPerformance.ContainsKey(dt))
            {
                return _dicPerformance[dt];
            }

            return null;
        }

        public bool IsContainDataAll(DateTime begin, DateTime end)
        {
            return IsContainData(begin, end, PerfDateRangeSetType.All);
        }

        public bool IsContainDataAll(DateTime dt)
        {
            return IsContainData(dt, PerfDateRangeSetType.All);
        }

        public bool IsContainData(DateTime begin, DateTime end, PerfDateRangeSetType type)
        {
            // Gives false when no set of this type has been built, even if records are loaded.
            if (_perfDateRangeSetDict.ContainsKey(type))
            {
                return _perfDateRangeSetDict[type].IsContainDateTimeRange(begin, end);
            }
            return false;
        }

        public bool IsContainData(DateTime dt, PerfDateRangeSetType type)
        {
            if (_perfDateRangeSetDict.ContainsKey(type))
            {
                return _perfDateRangeSetDict[type].IsContainDateTime(dt);
            }
            return false;
        }

        public abstract List<PerfCheckContent> CheckDownloadData(DateTime begin, DateTime end);

        protected PerfCheckContent ConvertToPerfCheckContent(PerfDownloadType type, ReportDateRange dr)
        {
            return new PerfCheckContent() { DownloadType = type, StartDate = dr.Begin, EndDate = dr.End };
        }
    }
}
