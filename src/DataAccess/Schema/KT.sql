-- Tables of a user's keyword tool store (LocationUtils.GetKTDBFullName), registered by
-- ConnectionManager for DatabaseType.KT.
-- KTCategory: both levels of the keyword tool's categories in one table, so that their IDs never
-- meet (KTCategoryCache keeps both levels by ID); ParentID is 0 for a first-level category and
-- the first-level category's ID for a second-level one.
-- KTKeyword: a local keyword under its second-level category; POS holds POS.GetPOSCode().
-- KTKeywordAttrUpdate: one row per refresh of keyword attributes (PV, POS): when and how many.
-- Every statement may run again on an existing database.

CREATE TABLE IF NOT EXISTS KTCategory (
    ID INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
    ParentID INTEGER NOT NULL DEFAULT 0,
    Name TEXT NOT NULL
);

CREATE INDEX IF NOT EXISTS IX_KTCategory_ParentID ON KTCategory (ParentID);

CREATE TABLE IF NOT EXISTS KTKeyword (
    ID INTEGER NOT NULL PRIMARY KEY AUTOINCREMENT,
    ParentID INTEGER NOT NULL,
    Keyword TEXT NOT NULL,
    PV INT NOT NULL DEFAULT -1,
    PVLastUpdateTime DATETIME,
    POS INT NOT NULL DEFAULT -1
);

CREATE INDEX IF NOT EXISTS IX_KTKeyword_ParentID ON KTKeyword (ParentID);

CREATE TABLE IF NOT EXISTS KTKeywordAttrUpdate (
    UserID INTEGER NOT NULL,
    UpdateTime DATETIME NOT NULL,
    KeywordCount INT NOT NULL
);
