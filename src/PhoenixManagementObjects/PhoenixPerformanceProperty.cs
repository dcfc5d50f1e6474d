/*
 * Performance fields run 0 to 18 and DestinationUrl is 20, leaving 19 unassigned; the
 * underscore-prefixed entries run from 8 to 16.
 */
namespace GarveRel.PhoenixManagementObjects
{
    public enum PhoenixPerformanceProperty
    {
        Clicks = 0,
        Cost = 1,
        AvgCPC = 2,
        Impressions = 3,
        CTR = 4,
        AvgCPM = 5,
        AvgPosition = 6,
        Date = 7,
        _AccountName = 8,
        _CampaignName = 9,
        _AdGroupName = 10,
        _Title = 11,
        _Description1 = 12,
        _Description2 = 13,
        _ShowUrl = 14,
        _Keyword = 15,
        _Distribution = 16,
        Conversion = 17,
        Quality = 18,
        DestinationUrl = 20
    }
}
