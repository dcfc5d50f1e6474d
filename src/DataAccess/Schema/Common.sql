-- Tables of the common store (LocationInstance.FullNameUsedCommonDB), shared by all users.
-- News: the news items the service sends, as NewsManager keeps them (PhoenixNews); Status and
-- ClientStatus hold the numbers of NewsStatus and NewsClientStatus, which its queries compare.
-- Every statement may run again on an existing database.

CREATE TABLE IF NOT EXISTS News (
    ID INTEGER NOT NULL PRIMARY KEY,
    Title TEXT,
    Summary TEXT,
    Link TEXT,
    Weight INT NOT NULL DEFAULT 0,
    Color TEXT,
    IsBold BOOLEAN NOT NULL DEFAULT 0,
    Status INT NOT NULL DEFAULT 0,
    ClientStatus INT NOT NULL DEFAULT 0,
    AddDate DATETIME,
    UpdateDate DATETIME,
    ClientAddDate DATETIME
);

-- Beidou regions and categories, as the Beidou code service lists them (RegionCategoryUtil):
-- RegionId, Name, ParentId and Type of each region; each category as the XML of its CategoryType,
-- numbered in the order the service lists them.
CREATE TABLE IF NOT EXISTS Region (
    RegionId INT NOT NULL PRIMARY KEY,
    Name TEXT,
    ParentId INT,
    Type INT
);

CREATE TABLE IF NOT EXISTS Category (
    Seq INT NOT NULL PRIMARY KEY,
    Data TEXT
);
