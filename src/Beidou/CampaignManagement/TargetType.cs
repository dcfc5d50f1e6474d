namespace GarveRel.Beidou.CampaignManagement
{
    /// <summary>
    /// Target type of a keyword recommendation request.
    /// </summary>
    public enum TargetType
    {
        /// <summary>
        /// The wireless (mobile) audience; the default of a new request key.
        /// </summary>
        WIRELESS = 0
    }
}
