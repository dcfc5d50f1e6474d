namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Explicit values; All is 0 and the others follow in order from 1.
    /// </summary>
    public enum AOPackageType
    {
        All = 0,
        EffectDump = 1,
        ExpandBusiness = 2,
        QualityOptimization = 3,
        CoreWords = 4,
        AddWords = 5
    }
}
