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
        UnKnown = -1,
        // Packages and idea kinds with no value above; 100 onwards so they meet none of the others.
        Sample = 101,
        Ideatype = 102,
        TradeMark = 103,
        /// <summary>Words the user added by hand, not tied to a recommendation.</summary>
        NoAutoRelation = 104,
        NewCustomRecommend = 105,
        GenericSuggestion = 106,
        /// <summary>Ideas that add a unit, a group or a plan.</summary>
        AddunitIdea = 107,
        AddgroupIdea = 108,
        AddplanIdea = 109,
        /// <summary>The region, time, creative and idea packages of the ribbon.</summary>
        RegionPackage = 110,
        TimePackage = 111,
        CreativePackage = 112,
        IdeaPackage = 113
    }
}
