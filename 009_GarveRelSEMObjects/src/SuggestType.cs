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
        CoreWords = 8
    }
}
