namespace GarveRel.PhoenixManagementObjects
{
    /// <summary>
    /// Role of the signed-in user.
    /// </summary>
    public enum RoleType
    {
        Inner = 0,
        Outer = 1,
        Agent = 2,
        // The user kinds the online services take as ucType: a customer of direct sales (an outer
        // user), an agent, and a master (manager) account.
        SEM_SALE = Outer,
        SEM_AGENT = Agent,
        SEM_MASTER = 3
    }
}
