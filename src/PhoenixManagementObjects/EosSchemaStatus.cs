/*
 * Twelve states, 0 to 11, starting at Initial; the import outcomes 4, 5 and 7 are not adjacent,
 * because Failed (6) sits between them.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosSchemaStatus
    {
        Initial = 0,
        Running = 1,
        Ready = 2,
        Importing = 3,
        ImportSucceful = 4,
        ImportPartSucceful = 5,
        Failed = 6,
        ImportFailed = 7,
        NotReady = 8,
        NoTask = 9,
        NoProfile = 10,
        Timeout = 11
    }
}
