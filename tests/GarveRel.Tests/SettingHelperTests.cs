/*
 * Checks which start date the validity performance range takes for each stored range type. It
 * swaps the private static settings of CustomerSettingHelper, found by reflection, for settings
 * built in the test, and puts the original back in finally.
 */
using System;
using System.Reflection;
using GarveRel.Search.AdManagement;
using GarveRel.SEMObjectManagement;
using GarveRel.SEMObjects.Design;
using Xunit;

namespace GarveRel.Tests
{
    public class SettingHelperTests
    {
        [Theory]
        [InlineData(null, null)]
        [InlineData("LastSevenDays", null)]
        [InlineData("ThisMonthToToday", null)]
        [InlineData("Customer", 12)]
        [InlineData("Customer", null)]
        public void ValidityStartFollowsTheChosenRange(string rangeType, int? customDays)
        {
            FieldInfo field = typeof(CustomerSettingHelper).GetField("quickEditorSettings", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = field.GetValue(null);
            try
            {
                CustomerSettings settings = new CustomerSettings();
                // Settings are keyed by account, so the test stores its values under the current
                // account's id, or under -1 when no account is open.
                long accountId = SEMObjectManagementManager.Manager.CurrentAccount == null ? -1 : SEMObjectManagementManager.Manager.CurrentAccount.AccountId;
                if (rangeType != null)
                    settings.ValidityPerfDateRangeType.Add(accountId, rangeType);
                if (customDays != null)
                    settings.ValidityPerfCustomerDays.Add(accountId, customDays.Value);
                field.SetValue(null, settings);

                DateTime today = DateTime.Today;
                // The expected date is seven days back, the first of this month, or today minus
                // the custom day count (30 when none is stored, so Customer with 12 gives today
                // minus 12 days). With no range type it is the first day of last month.
                DateTime expected =
                    rangeType == "LastSevenDays" ? today.AddDays(-7)
                    : rangeType == "ThisMonthToToday" ? new DateTime(today.Year, today.Month, 1)
                    : rangeType == "Customer" ? today.AddDays(-(customDays ?? 30))
                    : new DateTime(today.Year, today.Month, 1).AddMonths(-1);
                Assert.Equal(expected, SettingHelper.GetValidityPerformanceStartDate());
            }
            finally
            {
                field.SetValue(null, saved);
            }
        }
    }
}
