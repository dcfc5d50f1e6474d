/*
 * Works out the latest day whose data counts as available, using a daily cutoff time.
 */
using System;

namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public class STUtil
    {
        public static DateTime GetLastAvailableDay(Int32 hour, Int32 minute, Int32 second)
        {
            DateTime cutoff;
            DateTime now = DateTime.Now;
            cutoff = new DateTime(now.Year, DateTime.Now.Month, DateTime.Now.Day, hour, minute, second);
            // Example: with a cutoff of 10:00:00, a call at 11:00 returns yesterday and a call at
            // 09:00 returns the day before yesterday.
            if (DateTime.Now >= cutoff)
            {
                return DateTime.Today.AddDays(-1);
            }
            else
            {
                return DateTime.Today.AddDays(-2);
            }
        }
    }
}
