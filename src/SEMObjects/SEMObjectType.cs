namespace GarveRel.SEMObjects
{
    /// <summary>
    /// Values are not in declaration order. SiteAdd to Trade are 31 to 34 but are listed after
    /// ImageAd and WordAd, which are 36 and 37.
    /// </summary>
    public enum SEMObjectType
    {
        #region 推新中的几种对象
        User = 1,
        Account = 2,
        Campaign = 3,
        AdGroup = 4,
        Ad = 5,

        OrderItem = 6,
        NegativeOrderItem = 7,
        Website = 8,
        NagativeWebsite = 9,

        /// <summary>
        /// 存放计划和推广组
        /// </summary>
        Folder = 10,
        Monitor = 11,
        SublinkAd = 12,

        News = 21,
        #endregion

        #region 北斗中的几种对象
        /// <summary>
        /// The Beidou values run from 30 to 39 and 50 to 52, and continue at 60 to 64 and 200 and up below.
        /// </summary>
        GroupMarket = 30,
        ImageAd = 36,
        WordAd = 37,
        SiteAdd = 31,
        SiteDel = 32,
        QTWord = 33,
        Trade = 34,
        People = 38,
        RT = 39,
        Interest = 50,
        ExcludeInterest = 51,
        InterestTab = 52,
        #endregion

        #region 词库中的几种对象
        /// <summary>
        /// 40 to 43 lie between the Beidou ranges.
        /// </summary>
        Category = 40,
        SecondCategory = 41,
        LocalKeyword = 42,
        AllCategory = 43,
        #endregion

        //北斗关键词
        BeidouKeyword = 60,

        /// <summary>
        /// Continues the numbering after BeidouKeyword, which is 60.
        /// </summary>
        QtWordDel = 61,

        /// <summary>
        /// 北斗网站定向
        /// </summary>
        DisplaySite=62,

        /// <summary>
        /// 北斗规定ip
        /// </summary>
        ExcludeIp=63,

        /// <summary>
        /// 北斗规定人群
        /// </summary>
        ExcludePeople=64,
        /// <summary>
        /// No object type: the default (0) of an unset type, e.g. a page or parent not chosen yet.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// The colour-signs view of the dashboard ranking.
        /// </summary>
        ColorSigns = 70,
        /// <summary>
        /// Beidou exclusion pages: by title, by region package, by device.
        /// </summary>
        TitleFile = 71,
        RegionPkgs = 72,
        Device = 73,

        /// <summary>
        /// Phoenix pages, filters and object kinds of the editor that no type above names. They fill
        /// 13 to 20 and 22 to 29, since the filters take every value below GroupMarket (30) for Phoenix.
        /// </summary>
        GlobalMonitorLink = 13,
        Phone = 14,
        Location = 15,
        KeywordDuplicateinAccount = 16,
        CampaignNegativeKeyword = 17,
        AdGroupNegativeKeyword = 18,
        Regional = 19,
        MediaKeyword = 20,
        AccountRwTemplatesType = 22,
        WapLink = 23,
        SEM_ReferWord = 24,
        SEM_Corewords = 25,
        offlineMobileAd = 26,
        LINK = Ad,
        URL_LINK = SublinkAd,
        SublinkKeyword = 29,

        /// <summary>
        /// A group of accounts in the editor tree (of neither engine).
        /// </summary>
        AccountGroup = 100,

        /// <summary>
        /// Beidou pages, filters and object kinds of the editor that no type above names: 200 and up.
        /// </summary>
        BD_TopicKeywordPage = 200,
        MOBILE_KEYWORD = 201,
        BEIDOU_LOCEXD = 202,
        BeidouAdgroupCreative = 203,
        SiteCheckListSetting = 206,
        Mobile = 207,
        Statistics = 208,
        Schedule = 209,
        Idea = 210,
        Feed = 211,
        Beidou_ExcludePlatformWordPackage = 222,
        Beidou_ExcludeMobilePlatformWordPackage = 223,
        Beidou_ExcludeMobileCrowd = 224,
        Beidou_DuplicateinAccount = 225,
        BeidouPasterAD = 226,
        Backup = 227,
        Beidou_InterestGroup = 228,
    }
}
