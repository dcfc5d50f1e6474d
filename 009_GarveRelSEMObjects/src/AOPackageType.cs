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
        AddWords = 5,
        /// <summary>The packages below are not served by number in a package request.</summary>
        File = 6,
        Local = 7,
        CoreWordExtension = 8,
        UserInfo = 9,
        Competitor = 10,
        FeedBack = 11,
        /// <summary>No package: a filter of this type matches none.</summary>
        UnKnown = -1
    }
}
