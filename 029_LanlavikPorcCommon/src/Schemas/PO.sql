-- Schema PO: the tables and table types that the Porc DAL's own queries (036, 029) read, write and pass as
-- table-valued parameters. Plainest form: each created when missing, with the columns those queries name.
IF SCHEMA_ID('PO') IS NULL EXEC ('CREATE SCHEMA PO')
GO
-- ---------------------------------------------------------------------------------------------------------------
-- Domains, users, profiles, portfolios, farms and production units, repositories, preferences, reports, views,
-- remarks, partnerships, tasks (Common, Administration, Company, 029).
-- ---------------------------------------------------------------------------------------------------------------

IF OBJECT_ID('PO.DomainDirectory') IS NULL
CREATE TABLE PO.DomainDirectory (
    Id int NOT NULL PRIMARY KEY,
    Name nvarchar(255) NOT NULL,
    ProviderClientId nvarchar(50) NULL
)
GO
IF OBJECT_ID('PO.UserDirectory') IS NULL
CREATE TABLE PO.UserDirectory (
    Id uniqueidentifier NOT NULL PRIMARY KEY,
    DomainId int NULL,
    ClientId nvarchar(50) NULL,
    FirstName nvarchar(100) NULL,
    LastName nvarchar(100) NULL,
    Email nvarchar(255) NULL,
    Login nvarchar(20) NOT NULL,
    Password nvarchar(255) NOT NULL,
    IsRoot bit NOT NULL
)
GO
IF TYPE_ID('PO.TypeTableId') IS NULL
CREATE TYPE PO.TypeTableId AS TABLE (
    DomainId int NOT NULL,
    Id uniqueidentifier NOT NULL
)
GO
-- End of the common tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Breeding: breeders, breeding events, batches, sow groups, tattooing, genealogy, livestock, results.
-- ---------------------------------------------------------------------------------------------------------------

-- End of the breeding tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Health, genetics, thirds and mobility.
-- ---------------------------------------------------------------------------------------------------------------

-- End of the health, genetics, thirds and mobility tables.
