namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The "reason" code of a core-word suggestion item. The values are the ones the other readers
    /// of "reason" compare (AOCoreWordsMainCtrl, CoreWordsFilterCtrl, AOCoreWordsIdea: 1, 2 and
    /// 0x100 are bid reasons, 2 is "not first on the left", 0x20 "not effective"); UnitZero,
    /// Quality and LowQuality take the free bits 4, 8 and 0x40.
    /// </summary>
    public enum Reason
    {
        KeywordPriceTooLow = 0x01,
        CurrentBidBelowFirstPage = 0x02,
        UnitZero = 0x04,
        Quality = 0x08,
        KeywordActivity = 0x20,
        LowQuality = 0x40,
        CurrentIdealInvalidSearchBid = 0x100
    }
}
