namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// The "noshowreason" code of a core-word suggestion item whose reason is KeywordActivity: why
    /// the keyword is not shown. GroupPause (2) and CurrentBid (0x10) are the values
    /// AOCoreWordsMainCtrl compares; AddAdGroupList and UpdatePlanBudget take the free bits 4 and 8.
    /// </summary>
    public enum NoShowReason
    {
        GroupPause = 0x02,
        AddAdGroupList = 0x04,
        UpdatePlanBudget = 0x08,
        CurrentBid = 0x10
    }
}
