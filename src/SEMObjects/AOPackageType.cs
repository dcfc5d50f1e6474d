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
        /// <summary>The package whose download clears the add-words page's search words.</summary>
        File = AddWords,
        /// <summary>The packages below are not served by number in a package request.</summary>
        Local = 7,
        CoreWordExtension = 8,
        UserInfo = 9,
        Competitor = 10,
        FeedBack = 11,
        /// <summary>No package: a filter of this type matches none.</summary>
        UnKnown = -1,
        // Packages and idea kinds with no value above; 100 onwards so they meet none of the others.
        /// <summary>The package of idea 303 (its star filter): the quality package.</summary>
        Sample = QualityOptimization,
        Ideatype = 102,
        TradeMark = 103,
        /// <summary>Words the user added by hand, not tied to a recommendation.</summary>
        NoAutoRelation = 104,
        NewCustomRecommend = 105,
        GenericSuggestion = 106,
        /// <summary>The three packages shown by the common idea page (all but core words and add words).</summary>
        AddunitIdea = EffectDump,
        AddgroupIdea = ExpandBusiness,
        AddplanIdea = QualityOptimization,
        /// <summary>The region, time, creative and idea packages of the ribbon.</summary>
        RegionPackage = ExpandBusiness,
        TimePackage = EffectDump,
        CreativePackage = QualityOptimization,
        IdeaPackage = AddWords
    }
}
