namespace GarveRel.PhoenixManagementObjects.Design.Dashboard.Rank
{
    /// <summary>
    /// Date ranges the rank date picker offers.
    /// </summary>
    public enum RankTimePhrase
    {
        RankYesterday,
        RankLast7Day,
        RankThisWeek,
        RankLastWeek,
        RankThisMonth,
        RankLastMonth,
        RankCustom,
    }
}
