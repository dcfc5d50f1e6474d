/*
 * Query result states with explicit values 0 to 5, where Initial is 0.
 */
namespace GarveRel.Search.AdManagement.SearchTermReport
{
    public enum STQueryResultType
    {
        Initial = 0,
        Querying = 1,
        Succeed = 2,
        SucceedWithNoData = 3,
        Failed = 4,
        FailedWithErrorPSd = 5,
    }
}
