using System.CodeDom.Compiler;

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void getKRAndSuggestBySeedCompletedEventHandler(object sender, getKRAndSuggestBySeedCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void getKRBySeedCompletedEventHandler(object sender, getKRBySeedCompletedEventArgs e);

[GeneratedCode("wsdl", "2.0.50727.3038")]
public delegate void getKRSuggestBySeedCompletedEventHandler(object sender, getKRSuggestBySeedCompletedEventArgs e);

namespace GarveRel.Beidou
{
    public enum BeidouExcludeSiteProperty
    {
        AdGroupName = 5,
        CampaignName = 4,
        ExcludeSiteURL = 3,
        LocalState = 1,
        LocalStatus = 0,
        URL = 2,
        AdgroupId = 6,
        CampaignId = 7
    }

    public enum BeidouPerfDataProperty
    {
        ACP = 4,
        ArrivalRate = 11,
        AvgResTime = 13,
        Clicks = 1,
        Clickuv = 7,
        Cocur = 10,
        Cost = 2,
        CPM = 5,
        CTR = 3,
        Cusur = 9,
        Date = 16,
        DirectTrans = 14,
        HopeRate = 12,
        InDirectTrans = 15,
        Srchs = 0,
        Srchuv = 6,
        Srsur = 8
    }

    public enum BeidouPerfProperty
    {
        ACP = 4,
        AdgroupName = 18,
        ArrivalRate = 11,
        AvgResTime = 13,
        CampaignName = 17,
        Clicks = 1,
        Clickuv = 7,
        Cocur = 10,
        Cost = 2,
        CPM = 5,
        CTR = 3,
        Cusur = 9,
        Date = 16,
        DirectTrans = 14,
        HopeRate = 12,
        ImgLocalUri = 19,
        ImgTitle = 20,
        InDirectTrans = 15,
        Name = 22,
        ParentCateName = 21,
        Srchs = 0,
        Srchuv = 6,
        Srsur = 8,
        Quantity = 23
    }

    public enum BeidouStatRange
    {
        Account = 1,
        AdGroup = 3,
        Campaign = 2,
        Word = 4
    }

    public enum BeidouTradeProperty
    {
        AdGroupName = 7,
        CampaignName = 6,
        Description1 = 8,
        Description2 = 9,
        LocalState = 1,
        LocalStatus = 0,
        Name = 3,
        ParentCategoryName = 2,
        Price = 10,
        TradeName = 4,
        TradePrice = 5
    }
}
