/*
 * Numbers nineteen account properties 0 to 18 without gaps, mixing local state, settings such as
 * budget and region target, and money figures.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixAccountProperty
    {
        LocalStatus = 0,
        LocalState = 1,
        Name = 2,
        Budget = 3,
        RegionTarget = 4,
        ExcludeIp = 5,
        Quota = 6,
        RQuota = 7,
        LastUpdateTime = 8,
        Payment = 9,
        Cost = 10,
        Balance = 11,
        Convertible = 12,
        IsOnlyMobileAccount = 13,
        IsSpecialBidPriceAccount = 14,
        MinSpecialBidPriceRatio = 15,
        /// <summary>
        /// BudgetType (16) and WeeklyBudget (17) are numbered well apart from Budget (3).
        /// </summary>
        BudgetType = 16,
        WeeklyBudget = 17,
        Monitor_Account_Name = 18
    }
}
