-- Schema PO: the tables and table types that the Porc DAL's own queries (036, 029) read, write and pass as
-- table-valued parameters. Plainest form: each created when missing, with the columns those queries name.
IF SCHEMA_ID('PO') IS NULL EXEC ('CREATE SCHEMA PO')
GO
-- ---------------------------------------------------------------------------------------------------------------
-- Domains, users, profiles, portfolios, farms and production units, repositories, preferences, reports, views,
-- remarks, partnerships, tasks (Common, Administration, Company, 029).
-- ---------------------------------------------------------------------------------------------------------------

-- End of the common tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Breeding: breeders, breeding events, batches, sow groups, tattooing, genealogy, livestock, results.
-- ---------------------------------------------------------------------------------------------------------------

-- End of the breeding tables.

-- ---------------------------------------------------------------------------------------------------------------
-- Health, genetics, thirds and mobility.
-- ---------------------------------------------------------------------------------------------------------------

-- End of the health, genetics, thirds and mobility tables.
