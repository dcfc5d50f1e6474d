namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// Outcome of a query to the optimisation service, which may ask for a validation code.
    /// </summary>
    public enum EosQueryResultType
    {
        Initial,
        Successed,
        Failed,
        NeedVCode,
        FailedByVCode,
        LOADING,
        CANCELED,
        NETWORK_ERROR,
        INVALID_PARAMETER,
        EXCEED_QUOTA
    }
}
