namespace GarveRel.SEMObjectManagement.Beidou
{
    /// <summary>
    /// Ad group status as the Beidou download stores it in BeidouAdGroup.Status (8 less the server's
    /// state): the numbers of GarveRel.Beidou.Entity.BeidouAdGroupStatus.
    /// </summary>
    public enum SEMAdGroupStatusTypes
    {
        /// <summary>Paused (BeidouAdGroupStatus.Pause, server state 1).</summary>
        PowerOff = 7
    }
}
