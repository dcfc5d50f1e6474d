namespace GarveRel.Search.AdManagement.Beidou
{
    /// <summary>
    /// Field positions of a campaign record in a Beidou backup file, in the order
    /// BeidouBackupManagement.GetObjectSaveString writes them (7 fields, or 11 with the mobile fields).
    /// </summary>
    public enum CampColumIndex
    {
        CAMP_NAME = 0,
        BUDGET = 1,
        PAUSE = 2,
        SCHEDULE = 3,
        PARENT_ID = 4,
        START_TIME = 5,
        END_TIME = 6,
        CAMP_DEVICE = 7,
        MOBILE_PRICE_RATIO = 8,
        MOBILE_DEVICE = 9,
        MOBILE_OS = 10
    }
}
