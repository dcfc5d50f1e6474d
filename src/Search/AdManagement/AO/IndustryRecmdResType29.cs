namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Sort of keyword recommendation results, result set 29: words related to the keywords by
    /// their share.
    /// </summary>
    public enum IndustryRecmdResType29 : long
    {
        KEYWORD_RECM_SAME_PER = 29
    }
}
