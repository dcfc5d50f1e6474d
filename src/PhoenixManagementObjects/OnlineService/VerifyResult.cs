/*
 * Five verification outcomes numbered 0 to 4, with Pass as 0.
 */
namespace GarveRel.PhoenixManagementObjects.OnlineService
{
    public enum VerifyResult
    {
        Pass = 0,
        Fail = 1,
        FailWithMax = 2,
        Blocked = 3,
        Other = 4
    }
}
