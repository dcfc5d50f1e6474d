/*
 * Compares a target time with a server time converted to local time and judges whether they are
 * within MaximumDifferenceHours. Each public check stores the target, recomputes DifferenceDate
 * and then reads it, so the properties always reflect the last call.
 */
using System;
using System.Linq;

namespace GarveRel.SEMObjects
{
    public class DateTimeDifferenceCalculator
    {
        public const int MaximumDifferenceHours = 1; // 允许最大差额时间，按小时为单位

        public string AllowableDateTimeDifference
        {
            get
            {
                return String.Concat(MaximumDifferenceHours, SR.DateTimeDifferenceUnit);
            }
        }

        public DateTime ServerDateTime { get; protected set; }
        public DateTime LocalTimZoneServerDateTime { get; protected set; }

        public DateTime TargetDateTime { get; protected set; }

        public TimeSpan DifferenceDate { get; protected set; }

        public DateTimeDifferenceCalculator(DateTime serverDateTime)
        {
            ServerDateTime = serverDateTime;
            LocalTimZoneServerDateTime = ServerDateTime.ToLocalTime();
        }

        public TimeSpan CalculateDifferenceDate(DateTime targetDateTime)
        {
            TargetDateTime = targetDateTime;
            CalculatorDifference();
            return DifferenceDate;
        }

        public bool IsAllowableDifference(DateTime targetDateTime)
        {
            TargetDateTime = targetDateTime;
            CalculatorDifference();
            return IsAllowableDifference();
        }

        protected void CalculatorDifference()
        {
            // Positive when the target is earlier than the local server time, negative when it is
            // later.
            DifferenceDate = ServerDateTime.ToLocalTime() - TargetDateTime;
        }

        protected bool IsAllowableDifference()
        {
            // Allowed only when no whole day differs and the hour component is below 1; e.g. 59
            // minutes gives Hours 0 and true, 1 h 05 gives Hours 1 and false.
            return DifferenceDate.Days == 0 ? Math.Abs(DifferenceDate.Hours) < MaximumDifferenceHours : false;
        }
    }
}
