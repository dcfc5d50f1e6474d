namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Filters of the core-words list.
    /// </summary>
    public enum FilterType
    {
        All,
        NotLeft,
        NotLeftFirst,
        QualityDump,
        NotEffective,
    }
}
