/*
 * Names each kind of value a filter condition can compare; thirteen members share their names with
 * the lists of PhoenixValueTypeCollection. No member sets a number, so each takes its position as
 * its value, starting at 0 with EditingStatus.
 */
namespace GarveRel.PhoenixManagementObjects.Design.FilterObjects
{
    /// <summary>
    /// Kind of value a filter condition of the Phoenix objects compares: a status or attribute
    /// of one object type (listed values), a performance figure, or a generic number or text.
    /// </summary>
    public enum ValueObjectType
    {
        /// <summary>编辑状态</summary>
        EditingStatus,
        /// <summary>审核状态</summary>
        ValidationStatus,
        /// <summary>暂停状态</summary>
        Paused,
        /// <summary>推广计划设备</summary>
        CampaignDevice,
        /// <summary>推广计划状态</summary>
        CampaignStatus,
        /// <summary>推广计划创意展现方式</summary>
        ShowProbType,
        /// <summary>推广单元状态</summary>
        AdGroupStatus,
        /// <summary>关键词状态</summary>
        KeywordStatus,
        /// <summary>匹配方式</summary>
        MatchType,
        /// <summary>创意状态</summary>
        AdStatus,
        /// <summary>附加创意</summary>
        Sublink,
        /// <summary>附加创意状态</summary>
        SublinkAdStatus,
        /// <summary>附加创意链接</summary>
        SublinkURL,
        /// <summary>关键词计算机质量度</summary>
        KeywordQuality,
        /// <summary>关键词移动质量度</summary>
        KeywordMobileQuality,
        /// <summary>平均点击价格</summary>
        AvgCPC,
        /// <summary>千次展现消费</summary>
        AvgCPM,
        /// <summary>平均排名</summary>
        AvgPosition,
        /// <summary>点击</summary>
        Clicks,
        /// <summary>消费</summary>
        Cost,
        /// <summary>点击率</summary>
        CTR,
        /// <summary>展现</summary>
        Impressions,
        /// <summary>转化</summary>
        Conversion,
        /// <summary>整数</summary>
        Int,
        /// <summary>两位小数</summary>
        Float2,
        /// <summary>货币</summary>
        Currency,
        /// <summary>文本</summary>
        Text,
        /// <summary>任意文本</summary>
        AnyText,
        /// <summary>
        /// The undocumented members continue the numbering: Percent is 28 because the documented
        /// members above hold 0 to 27. Inserting a member anywhere shifts the value of every later
        /// one.
        /// </summary>
        Percent,
        Url,
        OneDecimal,
        ThreeDecimals,
        FourDecimals,
        Rate,
        Competitiveness,
        Long,
        Rank,
        Count,
        Enum,
        Regex,
        ObjectStatus,
        LocationMode,
        CreativeEffectMode,
        SwitchMode,
        /// <summary>
        /// DayOfWeek1, DayOfWeek2 and DayofWeek are three distinct members, 44 to 46, whose names
        /// differ only by suffix and letter case.
        /// </summary>
        DayOfWeek1,
        DayOfWeek2,
        DayofWeek,
        IPThreshold,
        CompeteStatus,
        OneLocation,
        CanPromoted,
        DevicePrefer,
        PhraseType,
        DownloadRecentFilter,
        NameField,
        Price,
        Bid,
        Date,
        DateRange,
        CreativeIDField,
        CreativeURLField,
        CreativeStringField,
        RegionField,
        PromoteCost,
        StatusMessage,
        SublinkLength,
        SublinkName,
        CampaignLevelName,
        AdgroupLevelName,
        KeywordLevelName,
        CampaignLevelDeliveryMode,
        CampaignModifyEdstatus,
        /// <summary>
        /// The numbered series are consecutive values: CampaignModifyEdstatus1 to 7 are 72 to 78,
        /// and PriceCol1 to 6 are 82 to 87.
        /// </summary>
        CampaignModifyEdstatus1,
        CampaignModifyEdstatus2,
        CampaignModifyEdstatus3,
        CampaignModifyEdstatus4,
        CampaignModifyEdstatus5,
        CampaignModifyEdstatus6,
        CampaignModifyEdstatus7,
        AdgroupModifyEdstatus,
        AdgroupLevelMtQs,
        AdgroupLevelQs,
        PriceCol1,
        PriceCol2,
        PriceCol3,
        PriceCol4,
        PriceCol5,
        PriceCol6,
        DefaultCpcPercent,
        AdgroupModifyBidRatio,
        RealPriceCpcFlux,
        RefPriceCpcFlux,
        /// <summary>
        /// The last member, with value 92. Appending after it is the only change that leaves every
        /// existing value as it is.
        /// </summary>
        RefPriceCpcPos
    }
}
