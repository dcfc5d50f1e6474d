using System;

namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    /// <summary>
    /// An inclusive range of report days, Begin to End. Two ranges with the same days are equal,
    /// so a range can key the report caches.
    /// </summary>
    public class ReportDateRange : ICloneable
    {
        public ReportDateRange()
        {
        }

        public ReportDateRange(DateTime begin, DateTime end)
        {
            Begin = begin;
            End = end;
        }

        /// <summary>
        /// A range of the one day given.
        /// </summary>
        public ReportDateRange(DateTime day)
            : this(day, day)
        {
        }

        public DateTime Begin { get; set; }

        public DateTime End { get; set; }

        /// <summary>
        /// Whether the moment lies within Begin..End, both ends included.
        /// </summary>
        public bool IsContainDateTime(DateTime dt)
        {
            return Begin <= dt && dt <= End;
        }

        /// <summary>
        /// Whether the whole range begin..end lies within this one.
        /// </summary>
        public bool IsContainDateTimeRange(DateTime begin, DateTime end)
        {
            return Begin <= begin && end <= End;
        }

        public object Clone()
        {
            return new ReportDateRange(Begin, End);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ReportDateRange;
            return other != null && other.Begin == Begin && other.End == End;
        }

        public override int GetHashCode()
        {
            return Begin.GetHashCode() ^ (End.GetHashCode() * 397);
        }
    }
}
