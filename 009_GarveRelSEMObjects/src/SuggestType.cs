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
        ExchangeKeyword = 9,
        AccountSuppliment = 10,
        PlanSuppliment = 11,
        KeywordSuppliment = 12,
        RecommendKeyword = 13,
        NewUnitType = 14,
        PlanShareLowest = 15,
        KeywordOfCoreWords = 16,
        MoreKeyword = 17,
        Pause = 18,
        DPA = 19,
        MODIFY_BAD_KEYWORD = 20,
        Word = 21,
        FinishPlan = 22
    }
}
