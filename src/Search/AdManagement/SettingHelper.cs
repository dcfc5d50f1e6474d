using System;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using GarveRel.SEMObjects.Performance;

namespace GarveRel.Search.AdManagement
{
    /// <summary>
    /// Reads the user's settings (CustomerSettingHelper) as the editor uses them.
    /// </summary>
    public static class SettingHelper
    {
        /// <summary>
        /// The first day from which the current account's performance data stays valid, after the
        /// range chosen in the performance options (SEMObjectPerformanceOption): the last 7 or 30
        /// days, last month or this month up to today, or the custom number of days. With nothing
        /// chosen the option's default applies: from the first day of last month.
        /// </summary>
        public static DateTime GetValidityPerformanceStartDate()
        {
            long accountId = SEMObjectManagementManager.Manager.CurrentAccount == null ? -1 : SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
            CustomerSettings settings = CustomerSettingHelper.QuickEditorSettings;
            DateTime today = DateTime.Today;
            DateRangeType rangeType = DateRangeType.NotSet;
            string stored;
            if (settings.ValidityPerfDateRangeType.TryGetValue(accountId, out stored))
                Enum.TryParse(stored, out rangeType);

            int customDays;
            switch (rangeType)
            {
                case DateRangeType.LastSevenDays:
                    return today.AddDays(-7);
                case DateRangeType.LastThirtyDays:
                    return today.AddDays(-30);
                case DateRangeType.ThisMonthToToday:
                    return new DateTime(today.Year, today.Month, 1);
                case DateRangeType.Customer:
                    // The option shows 30 days until a count is saved.
                    if (!settings.ValidityPerfCustomerDays.TryGetValue(accountId, out customDays))
                        customDays = 30;
                    return today.AddDays(-customDays);
            }
            return new DateTime(today.Year, today.Month, 1).AddMonths(-1);
        }
    }
}
