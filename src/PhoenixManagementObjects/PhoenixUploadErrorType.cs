/*
 * Seven error scopes numbered 0 to 6, from System to Report.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixUploadErrorType
    {
        System = 0,
        Account = 1,
        Plan = 2,
        Unit = 3,
        Keyword = 4,
        Idea = 5,
        Report = 6
    }
}
