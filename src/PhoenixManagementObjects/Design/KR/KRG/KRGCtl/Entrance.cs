namespace GarveRel.PhoenixManagementObjects.Design.KR.KRG.KRGCtl
{
    /// <summary>
    /// How the user came to the choice of where recommended keywords go: an existing or a new
    /// campaign and ad group, a campaign, an ad group, or moving keywords.
    /// </summary>
    public enum Entrance
    {
        ChooseAlreadyExist,
        ChooseNewCreate,
        CampaignAdgroup,
        ChooseCampaign,
        ChooseAdgroup,
        ChooseTransferKeyword,
    }
}
