/*
 * Two directions, with Request as 0 and Response as 1.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum ReportType
    {
        Request = 0,
        Response = 1
    }
}
