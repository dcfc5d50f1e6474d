namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Role of the signed-in user.
    /// </summary>
    public enum RoleType
    {
        Inner = 0,
        Outer = 1,
        Agent = 2
    }
}
