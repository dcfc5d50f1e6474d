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
        Account,
        Performance,
        KeywordPerformance,
        PerfGroupReport,
        EditorSearch
    }
}
