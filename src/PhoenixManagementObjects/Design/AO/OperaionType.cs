namespace GarveRel.PhoenixManagementObjects.Design.AO
{
    /// <summary>
    /// What the ad edit dialog of a suggestion opens for: a new ad, or the given one.
    /// </summary>
    public enum OperaionType
    {
        Add,
        Edit
    }
}
