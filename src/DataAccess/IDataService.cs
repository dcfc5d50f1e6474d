namespace GarveRel.DataAccess
{
    /// <summary>
    /// The data service without an account: what lives in the common store.
    /// </summary>
    public interface IDataService
    {
        Common Common { get; }
    }
}
