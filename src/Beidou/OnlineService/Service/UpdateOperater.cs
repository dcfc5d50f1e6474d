namespace GarveRel.Beidou.OnlineService.Service
{
    /// <summary>
    /// Whether an interest update adds the interests to their groups or deletes them.
    /// </summary>
    public enum UpdateOperater
    {
        Add = 0,
        Del = 1
    }
}
