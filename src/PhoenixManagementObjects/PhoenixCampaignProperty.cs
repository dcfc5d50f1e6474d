/*
 * Twenty-one campaign properties numbered 0 to 20 without gaps, covering local state, settings,
 * counts, budget offline time, device and mobile price ratios.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixCampaignProperty
    {
        LocalStatus = 0,
        LocalState = 1,
        Name = 2,
        CampaignStatus = 3,
        Budget = 4,
        ExcludeIp = 5,
        ExcludeWord = 6,
        Pause = 7,
        RegionTarget = 8,
        Schedule = 9,
        ShowProb = 10,
        AdCount = 11,
        KeywordCount = 12,
        Status = 13,
        BudgetOfflineTime = 14,
        ExactNegativeWord = 15,
        Device = 16,
        MobilePriceRatio = 17,
        LogicMobilePriceRatio = 18,
        ServerStatus = 19,
        DownloadRecentFilter = 20
    }
}
