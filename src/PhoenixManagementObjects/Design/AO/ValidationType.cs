namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Request a validation code is asked for.
    /// </summary>
    public enum ValidationType
    {
        RecommendKeyword,
        RecommendTrade,
        TradeRerf,
    }
}
