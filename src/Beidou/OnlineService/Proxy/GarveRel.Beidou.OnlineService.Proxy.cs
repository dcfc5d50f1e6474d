using System.CodeDom.Compiler;
using System.Web.Services;
using System.Xml.Serialization;

namespace GarveRel.Beidou.OnlineService.Proxy
{
    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addAdCompletedEventHandler(object sender, addAdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addCampaignCompletedEventHandler(object sender, addCampaignCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addExcludeIpCompletedEventHandler(object sender, addExcludeIpCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addExcludeKeywordCompletedEventHandler(object sender, addExcludeKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addExcludePeopleCompletedEventHandler(object sender, addExcludePeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addExcludeSiteCompletedEventHandler(object sender, addExcludeSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addGroupCompletedEventHandler(object sender, addGroupCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addInterestInfoCompletedEventHandler(object sender, addInterestInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addKeywordCompletedEventHandler(object sender, addKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addPackInfoCompletedEventHandler(object sender, addPackInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addRegionCompletedEventHandler(object sender, addRegionCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addRtRelationCompletedEventHandler(object sender, addRtRelationCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addSiteCompletedEventHandler(object sender, addSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addSitePriceCompletedEventHandler(object sender, addSitePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addTradeCompletedEventHandler(object sender, addTradeCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addTradePriceCompletedEventHandler(object sender, addTradePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void addVtPeopleCompletedEventHandler(object sender, addVtPeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void apiCompletedEventHandler(object sender, apiCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void copyAdCompletedEventHandler(object sender, copyAdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteAdCompletedEventHandler(object sender, deleteAdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteExcludeIpCompletedEventHandler(object sender, deleteExcludeIpCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteExcludeKeywordCompletedEventHandler(object sender, deleteExcludeKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteExcludePeopleCompletedEventHandler(object sender, deleteExcludePeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteExcludeSiteCompletedEventHandler(object sender, deleteExcludeSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteInterestInfoCompletedEventHandler(object sender, deleteInterestInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteKeywordCompletedEventHandler(object sender, deleteKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deletePackInfoCompletedEventHandler(object sender, deletePackInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteRegionCompletedEventHandler(object sender, deleteRegionCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteRtRelationCompletedEventHandler(object sender, deleteRtRelationCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteSiteCompletedEventHandler(object sender, deleteSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteSitePriceCompletedEventHandler(object sender, deleteSitePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteTradeCompletedEventHandler(object sender, deleteTradeCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteTradePriceCompletedEventHandler(object sender, deleteTradePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void deleteVtPeopleCompletedEventHandler(object sender, deleteVtPeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAccountFileIdCompletedEventHandler(object sender, getAccountFileIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAccountFileStateCompletedEventHandler(object sender, getAccountFileStateCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAccountFileUrlCompletedEventHandler(object sender, getAccountFileUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAccountInfoCompletedEventHandler(object sender, getAccountInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdByAdIdCompletedEventHandler(object sender, getAdByAdIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdByGroupIdCompletedEventHandler(object sender, getAdByGroupIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdIdByGroupIdCompletedEventHandler(object sender, getAdIdByGroupIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdInfoCompletedEventHandler(object sender, getAdInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAdvancedPackByIdCompletedEventHandler(object sender, getAdvancedPackByIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllAdvancedPackIdCompletedEventHandler(object sender, getAllAdvancedPackIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllCategoryCompletedEventHandler(object sender, getAllCategoryCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllCustomInterestCompletedEventHandler(object sender, getAllCustomInterestCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllKeywordPackIdCompletedEventHandler(object sender, getAllKeywordPackIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllPeopleCompletedEventHandler(object sender, getAllPeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getAllRegionCompletedEventHandler(object sender, getAllRegionCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getCampaignByCampaignIdCompletedEventHandler(object sender, getCampaignByCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getCampaignCompletedEventHandler(object sender, getCampaignCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getCampaignIdCompletedEventHandler(object sender, getCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getCustomInterestCompletedEventHandler(object sender, getCustomInterestCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getExcludeIpCompletedEventHandler(object sender, getExcludeIpCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getExcludeKeywordCompletedEventHandler(object sender, getExcludeKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getExcludePeopleCompletedEventHandler(object sender, getExcludePeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getExcludeSiteCompletedEventHandler(object sender, getExcludeSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCCampaignCompletedEventHandler(object sender, getFCCampaignCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCCampaignByFCCampaignIdCompletedEventHandler(object sender, getFCCampaignByFCCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCCampaignIdCompletedEventHandler(object sender, getFCCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCKeywordByUnitIdsCompletedEventHandler(object sender, getFCKeywordByUnitIdsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCUnitByFCCampaignIdCompletedEventHandler(object sender, getFCUnitByFCCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCUnitByFCCampaignIdsCompletedEventHandler(object sender, getFCUnitByFCCampaignIdsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCUnitByFCUnitIdCompletedEventHandler(object sender, getFCUnitByFCUnitIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCUnitIdByFCCampaignIdCompletedEventHandler(object sender, getFCUnitIdByFCCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getFCUnitIdByFCCampaignIdsCompletedEventHandler(object sender, getFCUnitIdByFCCampaignIdsCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getGroupByCampaignIdCompletedEventHandler(object sender, getGroupByCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getGroupByGroupIdCompletedEventHandler(object sender, getGroupByGroupIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getGroupIdByCampaignIdCompletedEventHandler(object sender, getGroupIdByCampaignIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getInterestInfoCompletedEventHandler(object sender, getInterestInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getKeywordCompletedEventHandler(object sender, getKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getKeywordByWordIdCompletedEventHandler(object sender, getKeywordByWordIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getKeywordPackByIdCompletedEventHandler(object sender, getKeywordPackByIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getPackByGroupPackIdCompletedEventHandler(object sender, getPackByGroupPackIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getPackInfoCompletedEventHandler(object sender, getPackInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getPeopleCompletedEventHandler(object sender, getPeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getPriceCompletedEventHandler(object sender, getPriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getRegionConfigCompletedEventHandler(object sender, getRegionConfigCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getReportFileUrlCompletedEventHandler(object sender, getReportFileUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getReportIdCompletedEventHandler(object sender, getReportIdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getReportStateCompletedEventHandler(object sender, getReportStateCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getSiteConfigCompletedEventHandler(object sender, getSiteConfigCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getSiteInfoCompletedEventHandler(object sender, getSiteInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getSiteUrlCompletedEventHandler(object sender, getSiteUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getTargetInfoCompletedEventHandler(object sender, getTargetInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void getTradeSitePriceCompletedEventHandler(object sender, getTradeSitePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void replaceAdCompletedEventHandler(object sender, replaceAdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setAdStatusCompletedEventHandler(object sender, setAdStatusCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setExcludeIpCompletedEventHandler(object sender, setExcludeIpCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setExcludeKeywordCompletedEventHandler(object sender, setExcludeKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setExcludePeopleCompletedEventHandler(object sender, setExcludePeopleCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setExcludeSiteCompletedEventHandler(object sender, setExcludeSiteCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setInterestInfoCompletedEventHandler(object sender, setInterestInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setKeywordCompletedEventHandler(object sender, setKeywordCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setPackInfoCompletedEventHandler(object sender, setPackInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setPriceCompletedEventHandler(object sender, setPriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setRegionConfigCompletedEventHandler(object sender, setRegionConfigCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setSiteConfigCompletedEventHandler(object sender, setSiteConfigCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setSiteUrlCompletedEventHandler(object sender, setSiteUrlCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setTargetInfoCompletedEventHandler(object sender, setTargetInfoCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void setTradeSitePriceCompletedEventHandler(object sender, setTradeSitePriceCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void updateAdCompletedEventHandler(object sender, updateAdCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void updateAdditionalGroupCompletedEventHandler(object sender, updateAdditionalGroupCompletedEventArgs e);

    [GeneratedCode("wsdl", "2.0.50727.3038")]
    public delegate void updateGroupCompletedEventHandler(object sender, updateGroupCompletedEventArgs e);

    public enum ScheduleTypeWeekDay
    {
        Fri = 5,
        Mon = 1,
        Sat = 6,
        Sun = 7,
        Thu = 4,
        Tue = 2,
        Wed = 3,
    }
}
