using GarveRel.SEMObjects;
using System;

namespace GarveRel.Beidou.Entity
{
    /// <summary>
    /// Flags enum where All is 0, so All carries no bit: testing (value &amp; All) is always zero,
    /// and a value with no gender bits set reads as All.
    /// </summary>
    [Flags]
    public enum APIAdgroupGenderTypes : short
    {
        All = 0,
        Female = 8,
        Male = 4,
        Unknown = 0x10
    }

    /// <summary>
    /// None is 0 and Fix, Float and Patch are separate bits, so several display types can be
    /// set at once. Text is Fix: a group carries its word creatives only where it is fixed
    /// (GetRealAllChildrenCollections), and the server gives no other bit for text. Mobile,
    /// SearchDynamic and XianduanPlusOnly are kinds of group the editor shows but does not target
    /// by site or trade; NotSupportTypeNow marks a type the server gave that this editor does not
    /// support. Their bits (0x10 to 0x80) are above the three the server takes.
    /// Slot is Patch (the import's "贴片").
    /// </summary>
    [Flags]
    public enum AdgroupDisplayTypes : short
    {
        Fix = 1,
        Float = 2,
        None = 0,
        Patch = 4,
        Text = Fix,
        Mobile = 0x10,
        SearchDynamic = 0x20,
        XianduanPlusOnly = 0x40,
        NotSupportTypeNow = 0x80,
        AdgroupCommon = 0x100,
        AdgroupQingTeng = 0x200,
        PcOnly = 0x400,
        SLIDE = 0x800,
        Slot = Patch,
        Spot = 0x2000,
        Suppended = 0x4000
    }

    /// <summary>
    /// Unlike the gender flags above, None is 0 and each gender has its own bit, so a value lists
    /// exactly the genders left out.
    /// </summary>
    [Flags]
    public enum AdgroupExcludeGenderTypes : short
    {
        Female = 1,
        Male = 2,
        None = 0,
        Unknown = 4
    }

    /// <summary>
    /// INVALID is All (a restored group's interest type counts as changed unless it is All, as a
    /// new group's does) and since1Year is Custom (the upload sends a group's interests only then,
    /// as the group counts them as its children only then).
    /// </summary>
    public enum AdgroupInterestInfoType
    {
        All = 1,
        Custom = 0,
        INVALID = All,
        since1Year = Custom
    }

    public enum AdgroupQueryInfoType
    {
        CT = 2,
        HCT = 4,
        QueryBehavior = 1
    }

    public enum AdgroupTargetInfoType
    {
        /// <summary>
        /// Content sits at 0x3e8 (1000), far from the small values 0 to 3, so it never collides
        /// with them.
        /// </summary>
        Content = 0x3e8,
        None = 0,
        Query = 1,
        Retargeting = 3,
        Visiting = 2,
        KeywordNoPlanCover = 4,
        Special = 5
    }

    /// <summary>
    /// Custom and All are the site ranges the server takes (isAllSite); Double is Custom (the
    /// import's "自选" network), RANGE_TRADE is Custom (the export's trades, which a group has
    /// only then) and NotSet is All (the site import's "投放网络为全网"). KeywordBased and
    /// KeywordBasedAndDistinctiveBehavior target by keywords (and, for the latter, by behaviour too)
    /// instead of by site, with values of their own.
    /// </summary>
    public enum AdgroupTargetRangeType
    {
        All = 1,
        Custom = 0,
        KeywordBased = 2,
        KeywordBasedAndDistinctiveBehavior = 3,
        Double = Custom,
        NotSet = All,
        PcDevice = 6,
        RANGE_TRADE = Custom,
        TargetBaiduPic = 8
    }

    /// <summary>
    /// Members are ordered by number, not name, and hex literals are plain ints; new members need
    /// an unused number.
    /// </summary>
    public enum BeidouAdGroupProperty
    {
        AdGroupInterestType = 20,
        AdGroupName = 3,
        AdGroupStatus = 6,
        AdGroupTargetType = 11,
        CampaignName = 4,
        ChangedRange = 0x10,
        ChangedTarget = 15,
        DisplayType = 8,
        ExcludeGenderType = 0x13,
        ExcludeIp = 13,
        IntrstDel = 0x1a,
        LocalState = 1,
        LocalStatus = 0,
        Name = 2,
        Pause = 7,
        Price = 12,
        QtWordDel = 0x19,
        QTAliveDays = 14,
        RegionTarget = 9,
        RTChanged = 0x12,
        ServerDisplayType = 0x15,
        SiteAdd = 0x17,
        SiteDel = 0x18,
        Status = 5,
        TargetRangeType = 10,
        TradeAdd = 0x16,
        VTChanged = 0x11,
        AdGroupId = 27,
        CampaignId = 29
    }

    /// <summary>
    /// Values 1 to 5 mirror a campaign-level state and 6 to 8 the group's own state; the numbers
    /// are stored and sent, so keep them fixed.
    /// </summary>
    public enum BeidouAdGroupStatus
    {
        CampaignCompleted = 3,
        CampaignDeleted = 1,
        CampaignOffline = 5,
        CampaignPaused = 2,
        CampaignPending = 4,
        Deleted = 6,
        Pause = 7,
        Valid = 8,
        // States no server value gives (the server sends 0, 1 and 2 for a group, read as 8, 7
        // and 6); the entity reads them from its campaign.
        ParentNoTimeRange = 9,
        ParentNoAdArea = 10,
        UnitRefused = 11
    }

    public enum BeidouCTWordProperty
    {
        AdgroupName = 5,
        CampaignName = 4,
        CTWordName = 3,
        LocalState = 1,
        LocalStatus = 0,
        Name = 2
    }

    public enum BeidouCampaignProperty
    {
        AdCount = 13,
        Budget = 4,
        BudgetOfflineTime = 0x10,
        CampaignName = 0x12,
        CampaignStatus = 3,
        Device = 0x13,
        EndTime = 6,
        ExactNegativeWord = 0x11,
        ExcludeIp = 7,
        ExcludeWord = 8,
        KeywordCount = 14,
        LocalState = 1,
        LocalStatus = 0,
        MobileDevice = 0x15,
        MobileOS = 0x16,
        MobilePriceRatio = 20,
        Name = 2,
        Pause = 9,
        RegionTarget = 10,
        Schedule = 11,
        ShowProb = 12,
        StartTime = 5,
        Status = 15,
        Id = 23,
        SubLinks = 24,
        UserStatus = 25
    }

    /// <summary>
    /// These numbers differ from the Campaign* members of the ad group and creative status enums,
    /// so map between them by name, not by value.
    /// </summary>
    public enum BeidouCampaignStatus
    {
        Completed = 1,
        Delete = 4,
        Offline = 3,
        Pause = 5,
        Pending = 2,
        Valid = 6,
        // States no server value gives (the server sends 0 to 5, read as 6 minus the value).
        NotInRange = 7,
        InvalidAdPlace = 8
    }

    public enum BeidouCreativeImageStatus
    {
        New = 1,
        Original = 0,
        // A copy's creative brought in with its image file: the image goes up with it.
        COMPLETE = New
    }

    public enum BeidouCreativeProperty
    {
        Description1 = 0,
        Description2 = 1,
        LinkUrl = 2,
        LocalUri = 7,
        MobileLinkUrl = 8,
        MobileShowUrl = 9,
        Pause = 5,
        ShowUrl = 3,
        Status = 4,
        Title = 6
    }

    /// <summary>
    /// The numbering runs from ad group states, through campaign states, to the creative's own
    /// states; don't renumber, as the values are persisted.
    /// </summary>
    public enum BeidouCreativeStatus
    {
        AdgroupDeleted = 1,
        AdgroupPaused = 2,
        CampaignCompleted = 5,
        CampaignDeleted = 3,
        CampaignOffline = 7,
        CampaignPaused = 4,
        CampaignPending = 6,
        Checking = 11,
        Deleted = 8,
        None = 0,
        Pause = 9,
        Refused = 10,
        Valid = 12,
        // The ad group of the creative is refused (no server value gives it).
        UNITRefused = 13,
        // Paused on the server while not paused locally.
        PauseFromServer = 14
    }

    public enum BeidouCreativeType
    {
        Flash = 3,
        Image = 2,
        Mixed = 5,
        Word = 1
    }

    public enum BeidouDisplaySiteProperty
    {
        AdGroupName = 3,
        CampaignName = 2,
        Price = 1,
        URL = 0
    }

    public enum BeidouExcludeInterestProperty
    {
        AdGroupName = 5,
        CampaignName = 4,
        LocalState = 1,
        LocalStatus = 0,
        Name = 3,
        ParentInterestName = 2
    }

    public enum BeidouExcludeIpProperty
    {
        AdgroupName = 5,
        CampaignName = 4,
        IpAddress = 3,
        LocalState = 1,
        LocalStatus = 0,
        Name = 2,
        AdgroupId = 6,
        CampaignId = 7
    }

    public enum BeidouExcludePeopleProperty
    {
        AdgroupName = 4,
        CampaignName = 3,
        LocalState = 1,
        LocalStatus = 0,
        Name = 2
    }

    public enum BeidouExcludeWordProperty
    {
        AdgroupName = 5,
        CampaignName = 4,
        ExcludeWordName = 3,
        LocalState = 1,
        LocalStatus = 0,
        Name = 2
    }

    public enum BeidouFCObjectDetailType
    {
        BeidouFCCampaign = 1,
        BeidouFCUnit = 2,
        Unkown = 0
    }

    public enum BeidouImageCreativeProperty
    {
        AdGroupName = 4,
        CampaignName = 3,
        Image = 2,
        ImageCreativeSize = 5,
        ImgTitle = 6,
        LinkUrl = 8,
        LocalState = 1,
        LocalStatus = 0,
        LocalUri = 13,
        MobileLinkUrl = 14,
        MobileShowUrl = 15,
        Pause = 11,
        ShowUrl = 9,
        Size = 7,
        Status = 10,
        Title = 12,
        AdgroupId = 16,
        CampaignId = 17,
        PicUrlOrName = 18,
        Url = 19
    }

    public enum BeidouInterestProperty
    {
        AdGroupName = 6,
        CampaignName = 5,
        InterestName = 4,
        LocalState = 1,
        LocalStatus = 0,
        Name = 3,
        ParentInterestName = 2,
        Price = 7
    }

    public enum BeidouInterestType
    {
        Composition = 1,
        Single = 0
    }

    public enum BeidouQTWordProperty
    {
        AdgroupName = 5,
        AnyTextField = 7,
        CampaignName = 4,
        DisplayStatus = 6,
        LocalState = 1,
        LocalStatus = 0,
        MatchModel = 8,
        Name = 2,
        QTWordName = 3
    }

    public enum BeidouSiteProperty
    {
        AdGroupName = 6,
        CampaignName = 5,
        LocalState = 1,
        LocalStatus = 0,
        Price = 7,
        SitePrice = 4,
        SiteURL = 3,
        TradeId = 8,
        URL = 2,
        AdgroupId = 9,
        CampaignId = 10
    }

    public enum BeidouWordCreativeProperty
    {
        AdGroupName = 4,
        CampaignName = 3,
        CreativeOnlineURL = 7,
        CreativeStatus = 8,
        CreativeURL = 6,
        Description1 = 9,
        Description2 = 10,
        Image = 11,
        LinkUrl = 12,
        LocalState = 1,
        LocalStatus = 0,
        LocalUri = 16,
        MobileLinkUrl = 0x11,
        MobileShowUrl = 0x12,
        Pause = 15,
        ShowUrl = 13,
        Status = 14,
        Title = 2,
        WordCreativeName = 5,
        AdgroupId = 19,
        CampaignId = 20,
        ImageFullName = 22
    }

    /// <summary>
    /// All is 0 and is the default when nothing is chosen.
    /// </summary>
    public enum DeviceType
    {
        All = 0,
        OnlyM = 1,
        // A campaign on all devices (PC and mobile) is the PC campaign: sites, the PC ratio.
        PC = All
    }

    /// <summary>
    /// Standard is 0, so it is the default value of an unset field.
    /// </summary>
    public enum MatchingModel
    {
        Advanced = 1,
        None = 2,
        Standard = 0,
        EXACT = 3,
        MODIFIED = 4
    }

    /// <summary>
    /// All is 0 here too, so an empty device set means every device; Other, iPhone, Android and
    /// iPad are single bits and may be combined.
    /// </summary>
    [Flags]
    public enum MobileDevices : short
    {
        All = 0,
        Android = 4,
        iPad = 8,
        iPhone = 2,
        Other = 1,
        /// <summary>Every device ticked (Other, iPhone, Android and iPad); stored as All.</summary>
        Unlimit = Other | iPhone | Android | iPad
    }

    public enum RTRelationType
    {
        Plan = 1,
        Unit = 0
    }
}
