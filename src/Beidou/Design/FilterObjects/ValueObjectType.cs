namespace GarveRel.Beidou.Design.FilterObjects
{
    /// <summary>
    /// Members 0 to 17 name object-specific statuses and attributes across campaigns, ad groups,
    /// creatives and keywords. Members 18 to 23 name generic value kinds: integer, percent,
    /// currency, paused status, text and any text. Every member has an explicit contiguous number,
    /// so inserting a member in the middle would shift nothing else, but renumbering an existing
    /// one changes what its integer means. Two gender entries, 10 and 11, are separated by the
    /// advanced variant. Members from 24 on name the kinds the local-status searches (DataType,
    /// Status) and the navigation search panel use.
    /// </summary>
    public enum ValueObjectType
    {
        /// <summary>
        /// 编辑状态
        /// </summary>
        EditingStatus = 0,

        /// <summary>
        /// 审核状态
        /// </summary>
        ValidationStatus = 1,

        /// <summary>
        /// 推广计划状态
        /// </summary>
        CampaignStatus = 2,

        /// <summary>
        /// 推广计划投放时段
        /// </summary>
        CampaignSchedule = 3,

        /// <summary>
        /// 推广计划投放设备
        /// </summary>
        CampaignDevice = 4,

        /// <summary>
        /// 推广计划投放移动设备
        /// </summary>
        CampaignMobileDevice = 5,

        /// <summary>
        /// 推广组状态
        /// </summary>
        AdGroupStatus = 6,
        /// <summary>
        /// 推广组投放地域类型
        /// </summary>
        AdGroupTargetRangeType = 7,

        /// <summary>
        /// 推广组定投类型
        /// </summary>
        AdGroupTargetType = 8,
        /// <summary>
        /// 推广组投放形式
        /// </summary>
        AdGroupDisplayType = 9,

        /// <summary>
        /// 推广组排除性别
        /// </summary>
        AdGroupExcludeGenderType = 10,

        /// <summary>
        /// 推广组排除性别--高级
        /// </summary>
        AdGroupExcludeGenderType_Advanced = 11,

        /// <summary>
        /// 推广组定投兴趣点
        /// </summary>
        AdGroupInterest = 12,


        /// <summary>
        /// 推广组定投地域
        /// </summary>
        AdGroupRegion = 13,

        /// <summary>
        /// 创意状态
        /// </summary>
        CreativeStatus = 14,


        /// <summary>
        /// 关键词状态
        /// </summary>
        QTWordDisplayStatus = 15,

        /// <summary>
        /// 尺寸
        /// </summary>
        ImageCreativeSize = 16,

        /// <summary>
        /// 推广类型
        /// </summary>
        WordCreativeImg = 17,

        /// <summary>
        /// 整数
        /// </summary>
        Int = 18,

        /// <summary>
        /// 百分比
        /// </summary>
        Percent = 19,

        /// <summary>
        /// 货币
        /// </summary>
        Currency = 20,

        /// <summary>
        /// 状态
        /// </summary>
        Paused=21,

        /// <summary>
        /// 文本
        /// </summary>
        Text=22,

        /// <summary>
        /// 任意文本
        /// </summary>
        AnyText=23,
        DataType = 24,
        Status = 25,
        BudgetStatus = 26,
        SchedulerStatus = 27,
        SchedulerPauseStatus = 28,
        QTWalicyType = 29,
        QTWordMatchType = 30,
        QTWordParamType = 31,
        SiteCategory = 32,
        SiteStatus = 33,
        Compound = 34
    }
}
