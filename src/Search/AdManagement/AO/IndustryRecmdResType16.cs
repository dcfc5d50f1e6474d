namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// Sort of industry recommendation results, result set 16: words of the same industry by
    /// their share.
    /// </summary>
    public enum IndustryRecmdResType16 : long
    {
        IND_RECM_SAME_PER = 16
    }
}
