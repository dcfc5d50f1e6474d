namespace GarveRel.Beidou.OnlineService.UploadError
{
    /// <summary>
    /// Level of an upload error line: the object level that the error belongs to, as named in the
    /// second column of the error resource.
    /// </summary>
    public enum BeidouUploadErrorType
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
