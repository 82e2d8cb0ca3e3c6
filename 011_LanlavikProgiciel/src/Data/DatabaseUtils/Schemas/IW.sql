-- Schema IW: the framework tables that the IP layer reads and writes (resources, maintenance planning, the statuses of
-- the base backup services' processes), the table types of the framework's table-valued parameters and, for the common
-- base of an instance (IW-Master), the list of its application domains.
-- Plainest form: each table and type created when missing, the procedure written anew.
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
IF OBJECT_ID('IW.ProcessStatus') IS NULL
CREATE TABLE IW.ProcessStatus (
    IdProcess uniqueidentifier NOT NULL PRIMARY KEY,
    State int NOT NULL,
    Rate float NOT NULL,
    Label nvarchar(max) NULL,
    Details nvarchar(max) NULL,
    LastRequest bit NOT NULL,
    StepStart int NULL,
    StepCur int NULL,
    StepEnd int NULL
)
GO
IF TYPE_ID('IW.TypeTable_Guid') IS NULL
CREATE TYPE IW.TypeTable_Guid AS TABLE (Value uniqueidentifier NOT NULL)
GO
IF TYPE_ID('IW.TypeTable_Int') IS NULL
CREATE TYPE IW.TypeTable_Int AS TABLE (Value int NOT NULL)
GO
IF OBJECT_ID('IW.PSGetApplicationDomains') IS NOT NULL DROP PROCEDURE IW.PSGetApplicationDomains
GO
-- The domains of the instance's application databases (DomainLocationSearchWithProcStoAndCacheProvider): each database
-- that has an IP.Domain table and the extended properties ApplicationName, DataSetLabel and VersionBase gives a row per
-- domain (database, application, data set label, version, domain id and name), kept when it matches what is given (the
-- client by its licences); @esCheckSum is the list's checksum, by which the caller keeps its cached list.
CREATE PROCEDURE IW.PSGetApplicationDomains
    @eApplicationName nvarchar(255) = NULL, @eDomainId int = NULL, @eClientId nvarchar(50) = NULL,
    @eDataSetLabelParam nvarchar(255) = NULL, @esCheckSum int = NULL OUTPUT
AS
BEGIN
    SET NOCOUNT ON
    DECLARE @domains TABLE (DataBaseName nvarchar(128), ApplicationName nvarchar(255), DataSetLabel nvarchar(255),
        VersionBase nvarchar(50), DomainId int, DomainName nvarchar(255), ClientId nvarchar(50))
    DECLARE @sql nvarchar(max)
    DECLARE @base nvarchar(128) = (SELECT MIN(name) FROM sys.databases WHERE database_id > 4 AND state = 0 AND HAS_DBACCESS(name) = 1)
    WHILE @base IS NOT NULL
    BEGIN
        SET @sql = N'USE ' + QUOTENAME(@base) + N';
            IF OBJECT_ID(N''IP.Domain'') IS NOT NULL
            SELECT DB_NAME(), CONVERT(nvarchar(255), a.value), CONVERT(nvarchar(255), l.value), CONVERT(nvarchar(50), v.value), d.Id, d.Name, c.ClientId
            FROM IP.Domain d
                JOIN sys.extended_properties a ON a.class = 0 AND a.name = N''ApplicationName''
                JOIN sys.extended_properties l ON l.class = 0 AND l.name = N''DataSetLabel''
                JOIN sys.extended_properties v ON v.class = 0 AND v.name = N''VersionBase''
                LEFT JOIN IP.Licence c ON c.DomainId = d.Id'
        INSERT INTO @domains EXEC (@sql)
        SET @base = (SELECT MIN(name) FROM sys.databases WHERE database_id > 4 AND state = 0 AND HAS_DBACCESS(name) = 1 AND name > @base)
    END
    DELETE FROM @domains WHERE (@eApplicationName IS NOT NULL AND ApplicationName <> @eApplicationName)
        OR (@eDomainId IS NOT NULL AND DomainId <> @eDomainId) OR (@eClientId IS NOT NULL AND (ClientId IS NULL OR ClientId <> @eClientId))
        OR (@eDataSetLabelParam IS NOT NULL AND DataSetLabel <> @eDataSetLabelParam)
    SET @esCheckSum = (SELECT CHECKSUM_AGG(CHECKSUM(DataBaseName, ApplicationName, DataSetLabel, VersionBase, DomainId, DomainName))
        FROM (SELECT DISTINCT DataBaseName, ApplicationName, DataSetLabel, VersionBase, DomainId, DomainName FROM @domains) found)
    SELECT DISTINCT DataBaseName, ApplicationName, DataSetLabel, VersionBase, DomainId, DomainName FROM @domains
END
GO
