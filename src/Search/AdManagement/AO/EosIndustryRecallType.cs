namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// How the industry words of an EosRecmTradeRequest are recalled: by product class alone, or
    /// by product class with the popular words that begin with the words given.
    /// </summary>
    public enum EosIndustryRecallType
    {
        CLASSIFY_PRODUCT = 0,
        CLASSIFY_PREFIX_POPULAR = 1
    }
}
