namespace GarveRel.DataAccess
{
    /// <summary>
    /// The data service of one account: the SEM objects of its store, by kind of work.
    /// </summary>
    public interface ISEMObjectDataService : IDataService
    {
        Add Add { get; }

        Update Update { get; }

        Query Query { get; }

        Business Business { get; }

        Delete Delete { get; }
    }
}
