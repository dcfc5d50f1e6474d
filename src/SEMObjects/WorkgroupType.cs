namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Implicit values from 0 in declaration order.
    /// </summary>
    public enum WorkgroupType
    {
        PhoenixReport,
        BeidouReport,
        BeidouUnionSite,
        // The account and keyword performance downloads of the Phoenix view: the Phoenix report.
        Account = PhoenixReport,
        Performance = PhoenixReport,
        KeywordPerformance = 3,
        PerfGroupReport,
        EditorSearch
    }
}
