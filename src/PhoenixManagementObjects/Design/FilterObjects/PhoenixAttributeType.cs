namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// Whether a filter attribute is a property of the object or its status.
    /// </summary>
    public enum PhoenixAttributeType
    {
        ObjectProperty,
        ObjectStatus,
    }
}
