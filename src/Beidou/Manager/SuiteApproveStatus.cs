namespace GarveRel.Beidou.Manager
{
    /// <summary>
    /// Review state of an ad-maker template suite, as sent to the template service when asking
    /// for the suites to list.
    /// </summary>
    public enum SuiteApproveStatus
    {
        APPROVE_STATUS_INIT = 0,
        APPROVE_STATUS_PENDING = 1,
        APPROVE_STATUS_PASS = 2
    }
}
