namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Unknown is 0, the default for an unset suggestion. The download sets the names after
    /// CoreWords; those that carry a kind's data are other names of that kind.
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
        ExchangeKeyword = NewKeyword,
        AccountSuppliment = Budget,
        PlanSuppliment = State,
        KeywordSuppliment = Price,
        RecommendKeyword = MatchType,
        NewUnitType = Quality,
        PlanShareLowest = Schedule,
        KeywordOfCoreWords = CoreWords,
        MoreKeyword = 17,
        Pause = State,
        DPA = 19,
        MODIFY_BAD_KEYWORD = 20,
        Word = NewKeyword,
        FinishPlan = State,
        // The names the optimisation screens switch on: those that read the same data as a kind
        // above (suggestbudget, suggestcyc, recmbid, recmwmatch, suggeststate, new words) are that kind.
        AdoptBid = Price,
        AdoptMatch = MatchType,
        AdoptState = State,
        Transfer = NewKeyword,
        Bid = Price,
        Pauses = State,
        ModifyKeyword = NewKeyword,
        Target = NewKeyword,
        LongTail = 108,
        AdRotate = State,
        SetValue = Budget,
        SetSchedule = Schedule,
        UpdateField = Budget,
        AddMaterial = Schedule,
        General = CoreWords,
        SearchWordPackage = 115,
        KeywordsAvgPrice = MatchType,
        KeywordsMarketPrice = Price,
        StopKeyword = State,
        KeywordForSearchWord = Price,
        PhraseMatchSuggestion = MatchType,
        ExcellentContentPlanSuggestion = State,
        KeywordForCorebox = NewKeyword,
        ExtendPlanSuggestion = Quality,
        BudgetOptimization = Budget,
        ScheduleOptimization = Schedule,
        MatchOptimization = MatchType,
        BidOptimization = Price,
        AddKeywordOptimization = NewKeyword,
        EnableOptimization = State,
        AOStat_NewKeywordsSuggestion = NewKeyword,
        AOStat_KeywordsPriceSuggestion = Price,
        AOStat_KeywordsMatchSuggestion = MatchType,
        AOStat_FreqMissSuggestion = State
    }
}
