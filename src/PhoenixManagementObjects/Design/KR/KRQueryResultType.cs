namespace GarveRel.PhoenixManagementObjects.Design.KR
{
    /// <summary>
    /// Outcome of a keyword recommendation query.
    /// </summary>
    public enum KRQueryResultType
    {
        Unkonwn,
        Successed,
        NoResult,
        Failed,
        FailedWithoutPSd,
        FailedWithErrorPSd,
    }
}
