namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Campaign status as the Beidou download stores it in BeidouCampaign.Status: the server's plan
    /// state mapped onto the numbers of GarveRel.Beidou.Entity.BeidouCampaignStatus.
    /// </summary>
    public enum SEMCampaignStatusTypes : short
    {
        /// <summary>Ended (BeidouCampaignStatus.Completed).</summary>
        Ended = 1,
        /// <summary>Taken offline, its budget spent (BeidouCampaignStatus.Offline).</summary>
        BudgetNoEnough = 3,
        /// <summary>Deleted (BeidouCampaignStatus.Delete).</summary>
        Delete = 4,
        /// <summary>Paused (BeidouCampaignStatus.Pause).</summary>
        PowerOff = 5,
        /// <summary>Running (BeidouCampaignStatus.Valid).</summary>
        Normal = 6
    }
}
