/*
 * Eight result codes, 0 to 7, with OK as 0; PartOK (5) is a separate code, so testing for OK alone
 * misses it.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum EosResStatus
    {
        OK = 0,
        BadTaskState = 1,
        SystemError = 2,
        ReachTaskCountLimit = 3,
        ParamError = 4,
        PartOK = 5,
        NeedValidationCode = 6,
        ValidationCodeError = 7
    }
}
