namespace GarveRel.Search.AdManagement.AO
{
    /// <summary>
    /// The steps of the quick account build (fast add campaign) flow that are traced through
    /// TraceUtils.TraceFastAddCampaign: the entry shown, the user going on, the user cancelling.
    /// </summary>
    public enum FastAddCampaignStep
    {
        V7_FastAddCampaignStep_Show = 0,
        V7_FastAddCampaignStep_Next = 1,
        V7_FastAddCampaignStep_Canel = 2
    }
}
