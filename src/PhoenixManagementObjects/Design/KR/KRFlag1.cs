namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Single bits of a recommendation's Flag1: why a keyword was recommended. A result's Flag1
    /// may hold several of them at once.
    /// </summary>
    public static class KRFlag1
    {
        public const int KeywordWordSimilarToAdgroupName = 2;
        public const int IncludeIrrelevantSearches = 4;
        public const int HasCloseVarient = 8;
        public const int KeywordWordSimilarToAccountOrAdgroup = 16;
        public const int KeywordWordSimilarToAccountOrAdgroupAndIncludeIrrelevantSearches = 32;
        public const int HasHighRelatedSearch = 64;
    }
}
