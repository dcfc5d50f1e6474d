namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Creative status as the Beidou download stores it in BeidouCreative.Status: the server's state
    /// mapped onto the numbers of GarveRel.Beidou.Entity.BeidouCreativeStatus.
    /// </summary>
    public enum SEMCreativeStatusTypes
    {
        /// <summary>Paused (BeidouCreativeStatus.Pause).</summary>
        PowerOff = 9,
        /// <summary>Refused by the review (BeidouCreativeStatus.Refused).</summary>
        UnApproved = 10,
        /// <summary>Approved and running (BeidouCreativeStatus.Valid).</summary>
        Approved = 12
    }
}
