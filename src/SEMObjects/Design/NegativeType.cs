namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// What the keywords of an import are: ordinary keywords, negative keywords of Phoenix
    /// ad groups, broad-match negative words, or not set.
    /// </summary>
    public enum NegativeType
    {
        Null,
        Positive,
        PhoenixNegativeKeyword,
        BroadMatch
    }
}
