-- Schema IW: the framework tables that the IP layer reads and writes (resources, maintenance planning).
-- Plainest form: each table created when missing, nothing else.
IF SCHEMA_ID('IW') IS NULL EXEC ('CREATE SCHEMA IW')
GO
IF OBJECT_ID('IW.Resource') IS NULL
CREATE TABLE IW.Resource (
    Id nvarchar(255) NOT NULL PRIMARY KEY
)
GO
IF OBJECT_ID('IW.ResourceString') IS NULL
CREATE TABLE IW.ResourceString (
    ResourceId nvarchar(255) NOT NULL,
    LanguageId nvarchar(10) NOT NULL,
    CountryId nvarchar(10) NOT NULL,
    Text nvarchar(max) NULL,
    Target nvarchar(50) NOT NULL,
    PRIMARY KEY (ResourceId, LanguageId, CountryId, Target)
)
GO
IF OBJECT_ID('IW.MaintenancePlanning') IS NULL
CREATE TABLE IW.MaintenancePlanning (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    PlannedBegin datetime NOT NULL,
    PlannedEnd datetime NOT NULL,
    PlannedDuration int NOT NULL,
    State int NOT NULL,
    Type int NOT NULL
)
GO
