namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// How keyword recommendations are asked for: by seed keywords, from a customer file, from an
    /// industry word list, or while picking keywords for a new account.
    /// </summary>
    public enum KRQueryType
    {
        Unknown,
        KRKeywordQuery,
        KRCustomQuery,
        KRIndustryQuery,
        PickKeyword,
        // Names the recommendation form gives the same queries.
        KeywordSeedQuery = KRKeywordQuery,
        CustomQuery = KRCustomQuery,
    }
}
