namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// What the loading form fetches from the optimisation service.
    /// </summary>
    public enum FetchOperationType
    {
        Schema,
        Business,
        Keywords,
        MoreKeywords,
        // Names the account-building wizard gives the same operations.
        /// <summary>The trade list recommended for a business description.</summary>
        RECM_TRADE_LIST = Business,
        /// <summary>The keywords recommended for the chosen trades and regions.</summary>
        RECM_KEYWORD = Keywords,
        /// <summary>The result of a schema task already finished on the server.</summary>
        GetTaskSchemaResult = Schema,
    }
}
