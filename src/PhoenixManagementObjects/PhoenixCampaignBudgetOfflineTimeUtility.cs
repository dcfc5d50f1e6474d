/*
 * Reads budget offline times from an array and counts only entries with flag 0 and an hour other
 * than 0. TryGetBudgetLatestOfflineTime first calls HasBudgetOfflineTime, which tests for such an
 * entry, and then picks the latest one. GetBudgetOfflineTimeDaysCount counts distinct dates,
 * capped at MAX_OFFLINE_TIME_COUNT.
 */
using System;
using System.Linq;
using GarveRel.PhoenixManagementObjects.OnlineService;

namespace GarveRel.PhoenixManagementObjects
{
    public static class PhoenixCampaignBudgetOfflineTimeUtility
    {
        public const int MAX_OFFLINE_TIME_COUNT = 7;

        public static bool TryGetBudgetLatestOfflineTime(PhoenixBudgetOfflineTime[] budgetOfflineTimeArray, out DateTime dateTime)
        {
            if (HasBudgetOfflineTime(budgetOfflineTimeArray))
            {
                // First cannot throw here, because HasBudgetOfflineTime has just found a match
                // using the same filter.
                dateTime = budgetOfflineTimeArray
                                    .Where(x => x.flag == 0 && x.time.Hour != 0)
                                    .OrderByDescending(x => x.time)
                                    .Take(1)
                                    .First()
                                    .time;
                return true;
            }

            // On false, dateTime is DateTime.MinValue, since an out parameter must be assigned.
            dateTime = DateTime.MinValue;
            return false;
        }

        public static bool HasBudgetOfflineTime(PhoenixBudgetOfflineTime[] budgetOfflineTimeArray)
        {
            if (budgetOfflineTimeArray != null)
            {
                // For example, 00:45 is left out because its hour is 0, while 01:00 counts.
                return budgetOfflineTimeArray.Any(x => x.flag == 0 && x.time.Hour != 0);
            }

            return false;
        }

        public static int GetBudgetOfflineTimeDaysCount(PhoenixBudgetOfflineTime[] budgetOfflineTimeArray)
        {
            int count = 0;
            if (budgetOfflineTimeArray != null)
            {
                // Times on the same date count once: 09:00 and 18:00 on one day plus 10:00 on the
                // next give 2.
                count = budgetOfflineTimeArray
                        .Where(x => x.flag == 0 && x.time.Hour != 0)
                        .GroupBy(x => x.time.Date)
                        .Count();
            }

            // A null array or no matches gives 0; ten distinct dates give 7.
            return Math.Min(count, MAX_OFFLINE_TIME_COUNT);
        }
    }
}
