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
        /// <summary>
        /// A query is under way; it was cancelled; the network failed; the service refused the
        /// parameters; the day's quota is used up.
        /// </summary>
        LOADING,
        CANCELED,
        NETWORK_ERROR,
        INVALID_PARAMETER,
        EXCEED_QUOTA,
    }
}
