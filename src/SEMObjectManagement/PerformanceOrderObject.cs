/*
 * Allows an order once there is no request date, or once more than 12 hours have passed since the
 * request.
 */
namespace GarveRel.SEMObjectManagement
{
    using System;

    public class PerformanceOrderObject
    {
        public bool Enabled
        {
            get
            {
                if (this.RequestDate.HasValue)
                {
                    // Also true from 13:00 onward whenever the request was made.
                    return (((DateTime.Now - this.RequestDate.Value).TotalHours > 12.0) || (DateTime.Now.Hour > 12));
                }
                return true;
            }
        }

        public DateTime OrderDate { get; set; }

        public DateTime? RequestDate { get; set; }
    }
}
