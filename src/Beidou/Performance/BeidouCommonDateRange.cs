namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// The date ranges offered for Beidou performance data. Several names stand for the same
    /// range: the date range control and the export dialog use the short names, the range
    /// table in <see cref="BeidouCommonDateRangeUtils"/> the long ones.
    /// </summary>
    public enum BeidouCommonDateRange
    {
        None = 0,
        Yesterday = 1,
        Last7Days = 2,
        LastWeek = 3,
        ThisMonth = 4,
        LastMonth = 5,
        /// <summary>From the earliest date with data up to yesterday.</summary>
        MaxDateRange = 6,
        /// <summary>The range last chosen by the user.</summary>
        RecentlyUse = 7,
        /// <summary>A range the user entered.</summary>
        CustomDateRange = 8,

        DR_Yesterday = Yesterday,
        Recent7 = Last7Days,
        AllTime = MaxDateRange,
        Recent30 = MaxDateRange,
        RecentUse = RecentlyUse,
        Avalid = RecentlyUse,
        DR_RecentDay = RecentlyUse,
        Custom = CustomDateRange
    }
}
