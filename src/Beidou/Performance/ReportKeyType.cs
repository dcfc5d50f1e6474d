namespace GarveRel.Beidou.Performance
{
    /// <summary>
    /// How a Beidou report row is keyed: by object name (keywords, sites, interests, trades), by
    /// object id (campaigns, ad groups, ads), or as a display-network row.
    /// </summary>
    public enum ReportKeyType
    {
        Name = 0,
        ID = 1,
        Display = 2
    }
}
