namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Unknown is 0, the default for an unset suggestion.
    /// </summary>
    public enum SuggestType
    {
        Unknown = 0,
        Budget = 1,
        State = 2,
        Schedule = 3,
        MatchType = 4,
        Price = 5,
        Quality = 6,
        NewKeyword = 7,
        CoreWords = 8,
        // The kinds the optimisation screens switch on. Each has its own value (100 onwards) since
        // several of them stand side by side in one switch.
        AdoptBid = 100,
        AdoptMatch = 101,
        AdoptState = 102,
        Transfer = 103,
        Bid = 104,
        Pauses = 105,
        ModifyKeyword = 106,
        Target = 107,
        LongTail = 108,
        AdRotate = 109,
        SetValue = 110,
        SetSchedule = 111,
        UpdateField = 112,
        AddMaterial = 113,
        General = 114,
        SearchWordPackage = 115,
        KeywordsAvgPrice = 116,
        KeywordsMarketPrice = 117,
        StopKeyword = 118,
        KeywordForSearchWord = 119,
        PhraseMatchSuggestion = 120,
        ExcellentContentPlanSuggestion = 121,
        KeywordForCorebox = 122,
        ExtendPlanSuggestion = 123,
        BudgetOptimization = 124,
        ScheduleOptimization = 125,
        MatchOptimization = 126,
        BidOptimization = 127,
        AddKeywordOptimization = 128,
        EnableOptimization = 129,
        AOStat_NewKeywordsSuggestion = 130,
        AOStat_KeywordsPriceSuggestion = 131,
        AOStat_KeywordsMatchSuggestion = 132,
        AOStat_FreqMissSuggestion = 133
    }
}
