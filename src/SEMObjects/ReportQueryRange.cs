/*
 * A cache key for report queries, made of a time span, the object at the current level and a
 * performance type. Equals and GetHashCode both depend on the object's ID, the two times and the
 * type, so equal keys hash alike in dictionaries.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class ReportQueryRange
    {
        DateTime _startTime;
        DateTime _endTime;
        /// <summary>
        /// Only its ID is used, and Equals and ToString dereference it, so it must not be null.
        /// </summary>
        SEMObjectBase _currLevelObj;
        SEMObjectPerformanceType _perfType;

        public DateTime StartTime
        {
            get { return _startTime; }
        }
        public DateTime EndTime
        {
            get { return _endTime; }
        }

        /// <summary>
        /// 用作同Id下缓存数据
        /// </summary>
        public SEMObjectPerformanceType PerfType
        {
            get { return _perfType; }
        }

        public ReportQueryRange(DateTime startTime, DateTime endTime, SEMObjectBase currLevelObj, SEMObjectPerformanceType perfType)
        {
            _startTime = startTime;
            _endTime = endTime;
            _currLevelObj = currLevelObj;
            _perfType = perfType;
        }

        /// <summary>
        /// 用作缓存判断
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            ReportQueryRange other = obj as ReportQueryRange;

            if (other == null)
            {
                return false;
            }

            // Two ranges are equal when start, end, the level object's ID and the performance type
            // all match, even if the level objects are different instances.
            return _startTime == other._startTime && _endTime == other._endTime && _currLevelObj.ID == other._currLevelObj.ID && _perfType == other._perfType;
        }

        public override int GetHashCode()
        {
            // Hashes the ToString text, so equal keys give equal hashes because equal values
            // format identically.
            return this.ToString().GetHashCode();
        }

        /// <summary>
        /// 用作缓存判断
        /// </summary>
        public override string ToString()
        {
            // For example, ID 7, both dates and type joined with "|" into one string; dates format
            // under the current culture.
            return _currLevelObj.ID + "|" + _startTime + "|" + _endTime + "|" + _perfType;
        }
    }
}
