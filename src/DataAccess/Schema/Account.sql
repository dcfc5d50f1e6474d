-- Tables of an account's local store (one database file per user, see LocationInstance.PathUsedDB).
-- Columns and declared types are the ones the entity mappings (ConvertReaderTo...) read, typed
-- so that their casts hold: TINYINT reads back as Byte (SEMObjectStatus, SEMObjectServerStatus),
-- SMALLINT as Int16, INT as Int32, INTEGER as Int64 (ids, SEMObjectStates), BOOLEAN as Boolean,
-- DATETIME as DateTime, DOUBLE as Double, TEXT as String (lists and XML blobs as text).
-- Every statement may run again on an existing database.

CREATE TABLE IF NOT EXISTS User (
    Id INTEGER NOT NULL PRIMARY KEY,
    AccountId INTEGER,
    UserName TEXT,
    Password TEXT,
    UserRoles TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS Account (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT,
    Budget DOUBLE,
    RegionTarget TEXT,
    ExcludeIp TEXT,
    Quota INT,
    RQuota INT,
    payment DOUBLE,
    cost DOUBLE,
    balance DOUBLE,
    ReviewedServerSideChange BOOLEAN NOT NULL DEFAULT 0,
    LastDownloadDate DATETIME,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS Campaign (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    AccountId INTEGER,
    Name TEXT,
    Budget DOUBLE,
    ExcludeIp TEXT,
    ExcludeWord TEXT,
    ExactNegativeWord TEXT,
    Pause BOOLEAN,
    RegionTarget TEXT,
    Schedule TEXT,
    ShowProb INT,
    CampaignStatus TEXT,
    BudgetOfflineTime TEXT,
    LastDownloadDate DATETIME,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_Campaign_ParentId ON Campaign (ParentId);

CREATE TABLE IF NOT EXISTS AdGroup (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT,
    TrackingId INTEGER,
    ExcludeWord TEXT,
    ExactNegativeWord TEXT,
    Pause BOOLEAN,
    AdGroupStatus TEXT,
    MaxPrice DOUBLE,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_AdGroup_ParentId ON AdGroup (ParentId);

-- Keywords (PhoenixOrderItem).
CREATE TABLE IF NOT EXISTS Keyword (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    AccountId INTEGER,
    TrackingId INTEGER,
    Keyword TEXT,
    LinkUrl TEXT,
    MobileLinkUrl TEXT,
    MUrlRef TEXT,
    Price DOUBLE,
    MatchType INT,
    Pause BOOLEAN,
    KeywordStatus TEXT,
    Quality INT,
    Blob TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_Keyword_ParentId ON Keyword (ParentId);

-- Creatives (PhoenixAd).
CREATE TABLE IF NOT EXISTS Creative (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    TrackingId INTEGER,
    Title TEXT,
    description1 TEXT,
    description2 TEXT,
    linkUrl TEXT,
    showUrl TEXT,
    MobileLinkUrl TEXT,
    MobileShowUrl TEXT,
    MUrlRef TEXT,
    Pause BOOLEAN,
    AdStatus TEXT,
    Blob TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_Creative_ParentId ON Creative (ParentId);

CREATE TABLE IF NOT EXISTS SublinkAd (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Sublink1 TEXT, Sublink1URL TEXT,
    Sublink2 TEXT, Sublink2URL TEXT,
    Sublink3 TEXT, Sublink3URL TEXT,
    Sublink4 TEXT, Sublink4URL TEXT,
    Sublink5 TEXT, Sublink5URL TEXT,
    Pause BOOLEAN,
    SublinkAdStatus TEXT,
    Blob TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_SublinkAd_ParentId ON SublinkAd (ParentId);

-- Monitor folders of the account (PhoenixFolder.ConvertReaderToPhoenixFolders); their monitors follow.
CREATE TABLE IF NOT EXISTS Folder (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT,
    MonitorCount INT,
    LocalMonitorCount INT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS Monitor (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    MaterialId INTEGER,
    MaterialType INT,
    TrackingId INTEGER,
    AdGroupId INTEGER,
    CampaignId INTEGER,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_Monitor_ParentId ON Monitor (ParentId);

-- Performance of an object (SEMObjectSimplePerfBase.ConvertFromReader), joined on Id.
CREATE TABLE IF NOT EXISTS Performance (
    Id INTEGER NOT NULL,
    ObjectType INT NOT NULL,
    Impressions INTEGER,
    Clicks INTEGER,
    Cost DOUBLE,
    CTR DOUBLE,
    AvgCPC DOUBLE,
    AvgCPM DOUBLE,
    AvgPosition DOUBLE,
    Conversion DOUBLE,
    PRIMARY KEY (Id, ObjectType)
);

-- Performance orders: the days whose performance has been downloaded, with the time it was
-- requested (PerformanceOrderObject). PerfType is the SEMObjectPerformanceType of a report's
-- order (ReportOrderObject), Undefine (0) for the account's dashboard order; LevelId the object
-- the report covers, 0 for the whole account.
CREATE TABLE IF NOT EXISTS PerformanceOrder (
    OrderDate DATETIME NOT NULL,
    RequestDate DATETIME,
    PerfType INT NOT NULL DEFAULT 0,
    LevelId INTEGER NOT NULL DEFAULT 0,
    PRIMARY KEY (OrderDate, PerfType, LevelId)
);

-- Performance rows of the downloaded reports, one a day and report row: PerfType is the
-- SEMObjectPerformanceType, RowKey the row's report key (object ids, and the distribution of a
-- Phoenix row), LevelId the ad group (Beidou) or campaign (Phoenix) the row belongs to, MaterialId
-- the Beidou material. ClrType and Data hold the row object (its type and its properties as JSON).
CREATE TABLE IF NOT EXISTS PerfData (
    PerfType INT NOT NULL,
    PerfDate DATETIME NOT NULL,
    RowKey TEXT NOT NULL,
    LevelId INTEGER NOT NULL DEFAULT 0,
    MaterialId INTEGER NOT NULL DEFAULT 0,
    ClrType TEXT NOT NULL,
    Data TEXT NOT NULL,
    PRIMARY KEY (PerfType, PerfDate, RowKey)
);
CREATE INDEX IF NOT EXISTS IX_PerfData_Date ON PerfData (PerfType, PerfDate);

-- Beidou objects (GarveRel.Beidou.Entity, SEMObjectTable.Beidou.cs), in a Beidou account's store: a column holds
-- the object's property of its name; a property that marks a change comes after the values whose setters may set it.
CREATE TABLE IF NOT EXISTS BeidouUser (
    Id INTEGER NOT NULL PRIMARY KEY,
    AccountId INTEGER, UserName TEXT, Password TEXT, UserRoles TEXT, IsTokenUser BOOLEAN, UcID INTEGER,
    Target TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);

CREATE TABLE IF NOT EXISTS BeidouAccount (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, Balance DOUBLE, ReviewedServerSideChange BOOLEAN NOT NULL DEFAULT 0, LastDownloadDate DATETIME,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouAccount_ParentId ON BeidouAccount (ParentId);

CREATE TABLE IF NOT EXISTS BeidouCampaign (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, Budget DOUBLE, Pause BOOLEAN, Schedule TEXT, StartTime DATETIME, EndTime DATETIME, Device INT,
    MobileDevice INT, MobileOS TEXT, MobilePriceRatio DOUBLE, Status INT, LastDownloadDate DATETIME,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouCampaign_ParentId ON BeidouCampaign (ParentId);

CREATE TABLE IF NOT EXISTS BeidouAdGroup (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, Price DOUBLE, Pause BOOLEAN, Status INT, ExcludeIp TEXT, RegionTarget TEXT,
    ServerDisplayType INT, DisplayType INT, ExcludeGenderType INT, TargetRangeType INT, AdGroupInterestType INT,
    AdGroupTargetType INT, AdGroupQueryType INT, AliveDays INT, QTAliveDays INT, ChangedTarget BOOLEAN,
    VTChanged BOOLEAN, RTChanged BOOLEAN, ChangedRange BOOLEAN, InterestTypeChanged BOOLEAN,
    ExcluedeIPChanged BOOLEAN, RegionTargetChanged BOOLEAN,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouAdGroup_ParentId ON BeidouAdGroup (ParentId);

CREATE TABLE IF NOT EXISTS BeidouWordCreative (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    AdType INT, Title TEXT, Description1 TEXT, Description2 TEXT, LinkUrl TEXT, ShowUrl TEXT,
    MobileLinkUrl TEXT, MobileShowUrl TEXT, UrlParameter TEXT, Pause BOOLEAN, Status INT, PauseChanged BOOLEAN,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouWordCreative_ParentId ON BeidouWordCreative (ParentId);

CREATE TABLE IF NOT EXISTS BeidouImageCreative (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    AdType INT, ImgTitle TEXT, LinkUrl TEXT, ShowUrl TEXT, MobileLinkUrl TEXT, MobileShowUrl TEXT,
    UrlParameter TEXT, ImageOnlineURL TEXT, ImageURI TEXT, UploadImgPath TEXT, Width INT, Height INT,
    Size INTEGER, ImageStatus INT, Pause BOOLEAN, Status INT, PauseChanged BOOLEAN,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouImageCreative_ParentId ON BeidouImageCreative (ParentId);

CREATE TABLE IF NOT EXISTS BeidouQTWord (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, MatchModel INT, DisplayStatus INT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouQTWord_ParentId ON BeidouQTWord (ParentId);

CREATE TABLE IF NOT EXISTS BeidouInterest (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    InterestID INTEGER, InterestType INT, Name TEXT, Price DOUBLE,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouInterest_ParentId ON BeidouInterest (ParentId);

CREATE TABLE IF NOT EXISTS BeidouTrade (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    TradeID INTEGER, Name TEXT, Price DOUBLE, HasChoosedAllSubTrades BOOLEAN, PriceChanged BOOLEAN,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouTrade_ParentId ON BeidouTrade (ParentId);

CREATE TABLE IF NOT EXISTS BeidouSite (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    TradeId INTEGER, Name TEXT, URL TEXT, Price DOUBLE,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouSite_ParentId ON BeidouSite (ParentId);

CREATE TABLE IF NOT EXISTS BeidouExcludeIp (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouExcludeIp_ParentId ON BeidouExcludeIp (ParentId);

CREATE TABLE IF NOT EXISTS BeidouPeople (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    PeopleID INTEGER, Name TEXT, AliveDays INT, CookieNum INTEGER,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouPeople_ParentId ON BeidouPeople (ParentId);

CREATE TABLE IF NOT EXISTS BeidouExcludeWord (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouExcludeWord_ParentId ON BeidouExcludeWord (ParentId);

CREATE TABLE IF NOT EXISTS BeidouExcludeSite (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, URL TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouExcludeSite_ParentId ON BeidouExcludeSite (ParentId);

CREATE TABLE IF NOT EXISTS BeidouExcludeInterest (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    InterestID INTEGER, InterestType INT, Name TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouExcludeInterest_ParentId ON BeidouExcludeInterest (ParentId);

CREATE TABLE IF NOT EXISTS BeidouExcludePeople (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    PeopleID INTEGER, Name TEXT, AliveDays INT, CookieNum INTEGER,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouExcludePeople_ParentId ON BeidouExcludePeople (ParentId);

CREATE TABLE IF NOT EXISTS BeidouRTRelation (
    Id INTEGER NOT NULL PRIMARY KEY,
    ParentId INTEGER NOT NULL,
    Name TEXT, RelationType INT, FcPlanID INTEGER, FcUnitID INTEGER, FcPlanName TEXT, FcUnitName TEXT,
    LocalStatus TINYINT NOT NULL DEFAULT 0,
    LocalState INTEGER NOT NULL DEFAULT 0,
    ServerStatus TINYINT NOT NULL DEFAULT 0,
    HasChangedChild BOOLEAN NOT NULL DEFAULT 0,
    LastUpdateTime DATETIME NOT NULL
);
CREATE INDEX IF NOT EXISTS IX_BeidouRTRelation_ParentId ON BeidouRTRelation (ParentId);
