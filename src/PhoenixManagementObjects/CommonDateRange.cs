namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// CustomDateRange needs explicit dates; NullDateRange marks that no range is chosen.
    /// </summary>
    public enum CommonDateRange
    {
        Yesterday = 0,
        Last7Days = 1,
        LastWeek = 2,
        ThisMonth = 3,
        LastMonth = 4,
        MaxDateRange = 5,
        CustomDateRange = 6,
        NullDateRange = 7,
        ForJihua = 8,
        OriginDateRange = 9,
        // The search marketing report that ForJihua stands for (both shown as Report_ViewSearchMarketingReport).
        SearchMarketingReport = ForJihua,
        Today = 11
    }
}
