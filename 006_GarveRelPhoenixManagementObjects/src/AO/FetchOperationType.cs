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
    }
}
