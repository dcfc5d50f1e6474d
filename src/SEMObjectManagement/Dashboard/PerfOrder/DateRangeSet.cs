/*
 * Holds a set of whole-day date ranges, where Begin and End are both included days, and supports
 * union, intersection, complement and difference. Set operations turn each range into boundary
 * events from NodeDateTagList: +1 on its Begin day and -1 on its End day, merged per day and
 * sorted. A running sum over these events then yields the result ranges, and
 * LinkNeighbourDateRange joins results that touch on consecutive days. Complement shifts the
 * boundaries and unions them with a MinValue..MaxValue range, and difference is the intersection
 * with that complement. The constructors and GetDateRangeList clone ranges, so callers cannot
 * change the stored ones.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
namespace GarveRel.SEMObjectManagement.Dashboard.PerfOrder
{
    public class DateRangeSet : IEnumerable
    {
        /// <summary>
        /// When built from dates or by a set operation, the list is sorted by Begin and its ranges
        /// do not overlap. AllInOneRrange relies on that order.
        /// </summary>
        private List<ReportDateRange> _dateRangeList = new List<ReportDateRange>();

        public DateRangeSet()
        {
        }

        public DateRangeSet(ReportDateRange dateRange)
        {
            _dateRangeList.Add(dateRange.Clone() as ReportDateRange);
        }

        public DateRangeSet(DateRangeSet set)
        {
            foreach (var dateRange in set._dateRangeList)
            {
                _dateRangeList.Add(dateRange.Clone() as ReportDateRange);
            }
        }

        /// <summary>
        /// Times are cut to whole days, and duplicates are removed and sorted, before consecutive
        /// days are grouped. For example, Jan 1 10:00, Jan 2, Jan 2 and Jan 5 become [1,2,5],
        /// giving ranges [Jan 1..Jan 2] and [Jan 5..Jan 5]. Empty input leaves the set empty.
        /// </summary>
        public DateRangeSet(IEnumerable<DateTime> itDt)
        {
            itDt = itDt.Select(x => new DateTime(x.Year, x.Month, x.Day));
            itDt = itDt.Distinct();
            itDt = itDt.OrderBy(x => x);
            var arrayDt = itDt.ToArray();

            if (arrayDt == null || arrayDt.Length == 0)
            {
                return;
            }

            var isFirstDate = true;
            ReportDateRange dateRange = null;

            for (var i = 0; i < arrayDt.Length; i++)
            {
                var currentDate = arrayDt[i];

                if (isFirstDate)
                {
                    dateRange = new ReportDateRange();
                    isFirstDate = false;
                    dateRange.Begin = dateRange.End = currentDate;
                    continue;
                }

                if (dateRange.End.AddDays(1) == currentDate)
                {
                    dateRange.End = currentDate;
                    continue;
                }

                _dateRangeList.Add(dateRange);
                isFirstDate = true;
                // Steps back so that the date which broke the run is read again as the start of a
                // new range.
                i--;
            }

            // Adds the last range, which is still open after the loop.
            if (!isFirstDate)
            {
                _dateRangeList.Add(dateRange);
            }
        }

        /// <summary>
        /// Turns any list of ranges, even unsorted or overlapping ones, into merged ranges through
        /// the union scan.
        /// </summary>
        public static DateRangeSet CreateDateRangeSet(List<ReportDateRange> dateRangeList)
        {
            var nodes = new NodeDateTagList();
            nodes.AddNodes(dateRangeList);

            return AlgorithmUnionSet(nodes.GetNodes());
        }

        public int Count
        {
            get
            {
                return _dateRangeList.Count;
            }
        }

        public List<ReportDateRange> GetDateRangeList()
        {
            if (_dateRangeList == null)
            {
                return null;
            }

            var dateRangeList = new List<ReportDateRange>();
            foreach (var dateRange in _dateRangeList)
            {
                dateRangeList.Add(dateRange.Clone() as ReportDateRange);
            }
            return dateRangeList;
        }

        /// <summary>
        /// Enumerates clones, so changes made during enumeration do not reach the set.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return GetDateRangeList().GetEnumerator();
        }

        public bool IsContainDateTime(DateTime dt)
        {
            foreach (var dateRange in _dateRangeList)
            {
                if (dateRange.IsContainDateTime(dt))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsContainDateTimeRange(DateTime begin, DateTime end)
        {
            foreach (var dateRange in _dateRangeList)
            {
                if (dateRange.IsContainDateTimeRange(begin, end))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Spans from the first Begin to the last End with any gaps included, and returns null for
        /// an empty set.
        /// </summary>
        public ReportDateRange AllInOneRrange()
        {
            if (_dateRangeList.Count == 0)
            {
                return null;
            }

            return new ReportDateRange(_dateRangeList.First().Begin, _dateRangeList.Last().End);
        }

        #region 集合运算
        /// <summary>
        /// A day lies in the union when at least one range covers it, which is when the running sum
        /// of both sets' events is positive.
        /// </summary>
        public static DateRangeSet UnionSet(DateRangeSet set1, DateRangeSet set2)
        {
            var nodes = new NodeDateTagList();
            nodes.AddNodes(set1._dateRangeList);
            nodes.AddNodes(set2._dateRangeList);

            return AlgorithmUnionSet(nodes.GetNodes());
        }

        /// <summary>
        /// A day lies in both sets when the running sum reaches 2, with one from each set.
        /// </summary>
        public static DateRangeSet IntersectionSet(DateRangeSet set1, DateRangeSet set2)
        {
            var nodes = new NodeDateTagList();
            nodes.AddNodes(set1._dateRangeList);
            nodes.AddNodes(set2._dateRangeList);

            return AlgorithmIntersectionSet(nodes.GetNodes());
        }

        /// <summary>
        /// ConvertSubNodes runs before the full range is added, so only the set's own boundaries
        /// are shifted. For example, [Jan 5..Jan 9] gives -1 on Jan 4 and +1 on Jan 10, plus +1 at
        /// MinValue and -1 at MaxValue. The union scan then yields [Min..Jan 4] and [Jan 10..Max].
        /// </summary>
        public static DateRangeSet ComplementarySet(DateRangeSet set)
        {
            var nodes = new NodeDateTagList();
            nodes.AddNodes(set._dateRangeList);
            nodes.ConvertSubNodes();
            var workingScope = new DateRangeSet(new ReportDateRange(DateTime.MinValue, DateTime.MaxValue));
            nodes.AddNodes(workingScope._dateRangeList);

            return AlgorithmComplementarySet(nodes.GetNodes());
        }

        public static DateRangeSet DifferenceSet(DateRangeSet set1, DateRangeSet set2)
        {
            return IntersectionSet(set1, ComplementarySet(set2));
        }
        #endregion

        #region 相邻时间段合并
        /// <summary>
        /// Expects ranges in order and joins a range onto the previous one when it begins the day
        /// after that one ends, e.g. [1..3] and [4..6] become [1..6]. The End of the earlier range
        /// object is changed in place.
        /// </summary>
        private static List<ReportDateRange> LinkNeighbourDateRange(List<ReportDateRange> dateRangeList)
        {
            if (dateRangeList == null || dateRangeList.Count == 1)
            {
                return dateRangeList;
            }

            List<ReportDateRange> newDateRangeList = new List<ReportDateRange>();
            ReportDateRange temp = null;

            foreach (ReportDateRange dateRange in dateRangeList)
            {
                if (temp != null)
                {
                    if (temp.End.AddDays(1) == dateRange.Begin)
                    {
                        temp.End = dateRange.End;
                        continue;
                    }
                    else
                    {
                        newDateRangeList.Add(temp);
                    }
                }
                temp = dateRange;
            }

            if (temp != null)
            {
                newDateRangeList.Add(temp);
            }
            return newDateRangeList;
        }
        #endregion

        #region 集合运算素函数
        //并集素函数
        private static DateRangeSet AlgorithmUnionSet(IEnumerable<NodeDateTag> nodes)
        {
            // Scans events in date order with a running sum. The first day with a positive sum
            // opens a range, and a drop back to 0 closes it on that day. For example, [1..3] and
            // [2..6] give 1:+1, 2:+1, 3:-1, 6:-1, with sums 1, 2, 1, 0, which yields [1..6]. A sum
            // of 0 with nothing open comes from a day whose +1 and -1 cancel, such as [3..3], and
            // yields a one-day range.
            var dateRangeList = new List<ReportDateRange>();
            ReportDateRange tempDateRange = null;
            int sum = 0;

            foreach (var node in nodes)
            {
                sum += node.Value;

                if (sum > 0)
                {
                    if (tempDateRange == null)
                    {
                        tempDateRange = new ReportDateRange();
                        tempDateRange.Begin = node.DateTime;
                    }

                    continue;
                }

                if (sum == 0)
                {
                    if (tempDateRange != null)
                    {
                        tempDateRange.End = node.DateTime;
                        dateRangeList.Add(tempDateRange);
                        tempDateRange = null;
                    }
                    else
                    {
                        tempDateRange = new ReportDateRange();
                        tempDateRange.Begin = tempDateRange.End = node.DateTime;
                        dateRangeList.Add(tempDateRange);
                        tempDateRange = null;
                    }

                    continue;
                }

                // A negative sum would mean more ends than begins so far; this throws instead of
                // building ranges.
                throw new ArgumentException("iMarkValue < 0，不可能出现此情况");
            }
            //将可连接的时间段连接在一起
            dateRangeList = LinkNeighbourDateRange(dateRangeList);
            return new DateRangeSet() { _dateRangeList = dateRangeList };
        }

        //交集素函数
        private static DateRangeSet AlgorithmIntersectionSet(IEnumerable<NodeDateTag> nodes)
        {
            // Opens a range where the sum first reaches 2, and closes it on the day the sum drops
            // from 2. For A=[1..5] and B=[3..9], the sums are 1, 2, 1, 0, giving [3..5]. Days
            // whose boundaries cancel are handled by the one-day cases below.
            var dateRangeList = new List<ReportDateRange>();
            ReportDateRange tempDateRange = null;
            int sum = 0, sumPre = 0;

            foreach (var node in nodes)
            {
                sum += node.Value;

                if (sum == 2)
                {
                    if (tempDateRange == null)
                    {
                        tempDateRange = new ReportDateRange();
                        tempDateRange.Begin = node.DateTime;
                    }
                }
                else if (sumPre == 2)
                {
                    if (sum == 1 || sum == 0)
                    {
                        tempDateRange.End = node.DateTime;
                        dateRangeList.Add(tempDateRange);
                        tempDateRange = null;
                    }
                }
                else if (sumPre == 1 && sum == 1)
                {
                    tempDateRange = new ReportDateRange(node.DateTime);
                    dateRangeList.Add(tempDateRange);
                    tempDateRange = null;
                }
                else if (node.CountOverlaped >= 3)
                {
                    tempDateRange = new ReportDateRange(node.DateTime);
                    dateRangeList.Add(tempDateRange);
                    tempDateRange = null;
                }

                // Keeps the previous sum so that a drop from 2 can be seen.
                sumPre = sum;
            }

            //将可连接的时间段连接在一起
            dateRangeList = LinkNeighbourDateRange(dateRangeList);
            return new DateRangeSet() { _dateRangeList = dateRangeList };
        }

        //补集素函数
        private static DateRangeSet AlgorithmComplementarySet(IEnumerable<NodeDateTag> nodes)
        {
            // After ConvertSubNodes and the full-range events, the complement is whatever the
            // union scan covers.
            return AlgorithmUnionSet(nodes);
        }
        #endregion
    }
}
