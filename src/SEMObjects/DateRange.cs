/*
 * Holds a start and end date pair that subclasses extend, with a display text and a typed cloning
 * helper.
 */
using System;
using System.Linq;

namespace GarveRel.SEMObjects
{
    public class DateRange : ICloneable
    {
        protected const string JoinChar = "~";

        public DateTime StartDate { get; protected set; }
        public DateTime EndDate { get; protected set; }

        public DateRange(DateTime startDate, DateTime endDate)
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        public virtual string GetDisplayDateRange()
        {
            // Each DateTime is formatted with its default ToString under the current culture and
            // joined by "~".
            return String.Concat(StartDate, JoinChar, EndDate);
        }

        public virtual object Clone()
        {
            return new DateRange(StartDate, EndDate);
        }

        /// <summary>
        /// Uses "as", so it returns null when the runtime type of Clone's result isn't T;
        /// subclasses must override Clone to keep their own type.
        /// </summary>
        public T Clone<T>() where T : DateRange
        {
            return Clone() as T;
        }
    }
}
