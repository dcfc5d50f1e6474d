namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Values are grouped by engine: the Phoenix types are 40100 to 42460 (the dashboard ranking
    /// levels 43000 to 43100), the Beidou types 50100 to 57270, and the KT types 44000 to 44700.
    /// </summary>
    public enum SEMObjectDetailType
    {
        /// <summary>
        /// 0 is the default for an unset detail type.
        /// </summary>
        Unknown = 0x00,

        PhoenixUser = 40100,
        PhoenixAccount = 40200,
        PhoenixCampaign = 40300,
        PhoenixAdGroup = 40400,
        PhoenixAd = 40500,
        PhoenixKeyword = 40600,
        /// <summary>
        /// A real-time unit: an ad group that keyword suggestions are asked for by its own id.
        /// </summary>
        REALTIMEUNIT = 40700,
        /// <summary>
        /// Negative keywords of a campaign, and of an ad group.
        /// </summary>
        CAMPAIGNNEGATIVEKEYWORD = 40800,
        ADGROUPNEGATIVEKEYWORD = 40900,
        /// <summary>
        /// The level of the dashboard ranking whose items are PhoenixOrderItem objects.
        /// </summary>
        PhoenixOrderItem = 40950,
        PhoenixFolder = 41000,
        PhoenixMonitor = 41100,
        PhoenixSublinkAd = 41200,

        PhoenixNews = 42100,
        /// <summary>
        /// A schedule (the hours an object runs) kept as an object of the account.
        /// </summary>
        SCHEDULE = 42200,

        BeidouUser = 50100,
        BeidouAccount = 50200,
        BeidouCampaign = 50300,
        BeidouAdGroup = 50400,
        BeidouAd = 50500,
        BeidouGroupMarket = 53000,
        BeidouSiteAdd = 53100,
        BeidouExcludeSite = 53200,
        BeidouQTWord = 53300,
        BeidouTrade = 53400,
        BeidouExcludeWord = 53500,
        BeidouImageAd = 53600,
        BeidouWordAd = 53700,
        BeidouGroupPeople = 53800,
        /// <summary>
        /// One item of a creative's people targeting (not validated in memory).
        /// </summary>
        Beidou_CreativePeopleItem = 53810,
        BeidouRTRelation = 53900,
        BeidouInterest = 55000,
        BeidouExcludeInterest = 55100,
        BeidouInterestTab = 55200,
        BeidouDisplaySite= 56200,
        BeidouExcludeIp = 56300,
        BeidouExcludePeople = 56400,

        /// <summary>
        /// These sit between the Phoenix and Beidou blocks by value, although they are listed last.
        /// </summary>
        KTCategory = 44000,
        KTSecondCategory = 44100,
        KTLocalKeyword = 44200,
        KTAllCategory = 44300,
        // Site kinds that BeidouUtility.IsExcludeType counts as exclusion types (no statistics).
        BeidouSite = 56500,
        BeidouComplexSite = 56600,
        /// <summary>
        /// The Beidou performance by platform (a grid of performance only).
        /// </summary>
        PlatformData = 56700,
        /// <summary>
        /// Pages of the Beidou editor that pick the exclusion page beside them.
        /// </summary>
        BeidouExecutionUnit = 56800,
        BeidouDevice = 56900,

        /// <summary>
        /// Real-time campaigns and keywords, beside the real-time unit (40700).
        /// </summary>
        CampaignRT = 40710,
        KeywordRT = 40720,
        /// <summary>
        /// Ad groups as the performance grid shows them; the ad group page's grid lists the ad
        /// groups (with their regions) under this name.
        /// </summary>
        AdgroupPerformanceOfPhoenix = 40410,
        PhoenixAdGroupRegion = PhoenixAdGroup,
        /// <summary>
        /// Levels of the dashboard ranking, and its colour-signs view.
        /// </summary>
        Rank_Account = PhoenixAccount,
        Rank_Campaign = PhoenixCampaign,
        Rank_PresetCampaign = 43020,
        Rank_CampaignFolder = ColorSigns,
        Rank_Adgroup = PhoenixAdGroup,
        Rank_Creative = PhoenixAd,
        Rank_Keyword = PhoenixKeyword,
        ColorSigns = 43100,

        /// <summary>
        /// The root of the optional negative keywords in the keyword library.
        /// </summary>
        OptionalNegativeKeywordRoot = 44400,

        /// <summary>
        /// Phoenix pages, reports and object kinds of the editor, after SCHEDULE (42200).
        /// </summary>
        SpecialAccountDetail = 42300,
        AccountChart = 42310,
        AccountGroup = 42320,
        BasicInfo = 42330,
        PhoenixIdeaGroup = 42340,
        LINK = PhoenixAd,
        URL_LINK = PhoenixSublinkAd,
        SITE = PhoenixFolder,
        SEM_WM_ACCOUNT = 42380,
        AdGroup_Performance_Data = 42390,
        DuplicateKeywordType = 42400,
        OptimizerViewType = 42410,
        ActionLogType = 42420,
        SEM_Corewords = 42430,
        SEM_ReferWord = 42440,
        offlineMobileAd = 42450,
        PlanQSScoreIdeaPerformance = 42460,

        /// <summary>
        /// Beidou pages, reports and object kinds of the editor, after BeidouDevice (56900).
        /// </summary>
        BEIDOU_VT = 57000,
        BudgetType = 57010,
        Beidou_Controls = 57020,
        BeidouExcludeDefault = 57030,
        OptimizationObject = 57040,
        BeidouSpecialAccountDetail = 57050,
        MOBILE = 57060,
        BEIDOU_TargetObject = 57200,
        BeidouKeywordStat = 57210,
        BeidouRelevanceSite = 57220,
        BeidouUnitPerformance = 57230,
        BeidouUnitSchedule = 57240,
        BeidouProjectPerformance = 57250,
        BeidouProjectSchedule = 57260,
        BeidouProjectRegionalArea = 57270,

        /// <summary>
        /// Account, campaign and ad group as the KT tree shows them, after OptionalNegativeKeywordRoot (44400).
        /// </summary>
        KTAccount = 44500,
        KTCampaign = 44600,
        KTAdGroup = 44700,
    }
}
