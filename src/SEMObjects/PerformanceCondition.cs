/*
 * A date range tied to an account that also stores both dates as short date text.
 */
using System;

namespace GarveRel.SEMObjects
{
    public class PerformanceCondition : DateRange
    {
        private string displayDateRange;

        public SEMAccountBase Account { get; protected set; }

        public string StartDateText { get; protected set; }
        public string EndDateText { get; protected set; }

        public PerformanceCondition(SEMAccountBase account, DateTime startDate, DateTime endDate)
            : base(startDate, endDate)
        {
            this.Account = account;

            // The text is fixed under the culture current at construction and does not follow
            // later culture changes.
            this.StartDateText = startDate.ToShortDateString();
            this.EndDateText = endDate.ToShortDateString();
        }

        public override string GetDisplayDateRange()
        {
            // Built on the first call and cached; later changes to StartDateText or EndDateText
            // through the protected setters are not reflected.
            if (displayDateRange == null)
            {
                displayDateRange = StartDateText + JoinChar + EndDateText;
            }
            return displayDateRange;
        }

        public override object Clone()
        {
            // The override keeps Clone<PerformanceCondition>() non-null; the copy recomputes its
            // texts under the culture current at that time.
            return new PerformanceCondition(Account, StartDate, EndDate);
        }
    }
}
