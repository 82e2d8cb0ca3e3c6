/*
 * Reads and writes the partnership tables of the PO schema. It loads partnership rows, their
 * function access entries and their linked repositories, finds which partnerships are linked to a
 * domain, farm groups, farms or production units, and adds or removes those links. The loaders and
 * writers share one shape: create a BusinessResult (with an empty Value for loaders), open a
 * PODataAccessSession bound to it, run parameterised commands, read rows only while the result
 * reports success, call Complete, and return the result. Lists of ids go to SQL Server as
 * table-valued parameters joined against the target table, so one round trip covers any number of
 * ids.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Common.Partnerships
{
    /// <summary>
    /// Holds no fields, so calls share no state here; every non-private method opens and disposes
    /// its own session.
    /// </summary>
    internal static class PartnershipDal
    {
        /// <summary>
        /// Maps each requested partnership id to the repository ids linked to it in
        /// PO.PartnershipRepository, grouping rows by PartnershipId: rows (P1,R1), (P1,R2), (P2,R3)
        /// give {P1: [R1, R2], P2: [R3]}. A requested id with no linked repository is not a key at
        /// all, so callers should use TryGetValue or ContainsKey, because the indexer throws
        /// KeyNotFoundException. An empty input gives an empty dictionary. An id passed twice joins
        /// twice, so its repository ids appear twice in its list.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> LoadRepositoryIds(IEnumerable<Guid> partnershipIds)
        {
            // The name @tableIds must match the name given to the DataAccessTableParameterGuid
            // below; the inner join keeps only partnerships that have at least one repository row.
            const string query = @"
                            SELECT r.PartnershipId, r.RepositoryId
                            FROM @tableIds t
                                INNER JOIN PO.PartnershipRepository r
                                ON r.PartnershipId = t.Value ";

            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            // Set before any database work so that, when the reading loop is skipped, the returned
            // Value is an empty dictionary rather than null.
            result.Value = new Dictionary<Guid, List<Guid>>();

            // The session receives the result object, and the success flag checked below is read
            // from that same object; leaving the using block disposes the session whether or not
            // Complete was reached.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    // Each input id becomes one row of the table parameter; the sequence is
                    // enumerated once here, so a lazy sequence is evaluated at this point and a
                    // null sequence throws NullReferenceException at the foreach.
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("tableIds");
                    foreach (Guid partnershipId in partnershipIds)
                    {
                        tableParam.AddLine(partnershipId);
                    }
                    cmd.Parameters.Add(tableParam.CreateSqlParameter());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only when the result still reports success after
                        // ExecuteReader; otherwise the dictionary stays empty and the failure is
                        // carried by the result.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                Guid repositoryId = dataReader.GetGuidValue("RepositoryId");
                                // The first row for a partnership creates its list and later rows
                                // for the same partnership append to it, which produces the
                                // grouping shown above.
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<Guid>());
                                }
                                result.Value[spartnershipId].Add(repositoryId);
                            }
                        }
                    }
                }
                // Complete runs only if nothing above threw; an exception leaves the using blocks,
                // disposing the reader, command and session without this call.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the ids of the partnerships linked to the given domain in PO.PartnershipDomain,
        /// one entry per matching row, in whatever order the server returns them, since the query
        /// has no ORDER BY. A domain with no links gives an empty list. The domain id is a plain
        /// scalar parameter because only one value is matched.
        /// </summary>
        public static BusinessResult<List<Guid>> LoadPartnershipDomainAuthorization(int domainId)
        {
            const string query = @"
                            SELECT p.PartnershipId
                            FROM PO.PartnershipDomain p
                            WHERE p.DomainId = @domainId ";

            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("PartnershipId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }


        /// <summary>
        /// For one domain, maps each partnership to those of the given farm groups it is linked to
        /// in PO.PartnershipFarmGroup. Every table row pairs the same domainId with one farm group
        /// id, and the join matches on both columns, so links held in other domains are ignored.
        /// Example: farm groups G1 and G2, where partnership P is linked to G1 only, give {P:
        /// [G1]}. A partnership that is absent from the dictionary has no link to any requested
        /// group.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> LoadPartnershipFarmGroupAuthorization(int domainId, List<Guid> farmGroupIds)
        {
            const string query = @"
                            SELECT p.PartnershipId, p.FarmGroupId
                            FROM @table t
                                INNER JOIN PO.PartnershipFarmGroup p
                                    ON p.DomainId = t.DomainId 
                                    AND p.FarmGroupId = t.Value ";

            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    // This table type carries a DomainId column next to Value, and the query joins
                    // on both t.DomainId and t.Value.
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid farmGroupId in farmGroupIds)
                    {
                        tableParam.AddLine(domainId, farmGroupId);
                    }

                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<Guid>());
                                }
                                result.Value[spartnershipId].Add(dataReader.GetGuidValue("FarmGroupId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }
        /// <summary>
        /// Same lookup as the farm group loader, against PO.PartnershipFarm: the result maps each
        /// partnership id to the requested farm ids it is linked to within domainId. Farms linked
        /// to no partnership contribute nothing, so a requested farm id can be missing from every
        /// list.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> LoadPartnershipFarmAuthorization(int domainId, List<Guid> farmIds)
        {
            const string query = @"
                            SELECT p.PartnershipId, p.FarmId
                            FROM @table t
                                INNER JOIN PO.PartnershipFarm p
                                    ON p.DomainId = t.DomainId 
                                    AND p.FarmId = t.Value";

            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid farmId in farmIds)
                    {
                        tableParam.AddLine(domainId, farmId);
                    }

                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<Guid>());
                                }
                                result.Value[spartnershipId].Add(dataReader.GetGuidValue("FarmId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps each partnership to the requested production units it is linked to directly in
        /// PO.PartnershipProductionUnit for the given domain. Links that reach a unit through its
        /// farm, farm group or domain are not considered here; LoadProductionUnitsActivePartnership
        /// walks those paths for a single partnership. The query uses only the table parameter,
        /// whose rows already carry the domain id.
        /// </summary>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> LoadPartnershipProductionUnitsAuthorization(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            const string query = @"
                            SELECT p.PartnershipId, p.ProductionUnitId 
                            FROM @table t
                                INNER JOIN PO.PartnershipProductionUnit p
                                    ON p.DomainId = t.DomainId
                                    AND p.ProductionUnitId = t.Value";

            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        tableParam.AddLine(domainId, productionUnitId);
                    }

                    cmd.SetParam(tableParam);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<Guid>());
                                }
                                result.Value[spartnershipId].Add(dataReader.GetGuidValue("ProductionUnitId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps each requested partnership to its access entries in PO.PartnershipAccess, one
        /// PartnershipFunction per row, with each list in the server's row order. A partnership
        /// with no access rows has no key, so a caller cannot tell it apart from an unknown
        /// partnership id.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<PartnershipFunction>>> LoadPartnershipsFunctions(IEnumerable<Guid> partnershipIds)
        {
            const string query = @"
                            SELECT p.PartnershipId, p.FunctionName, p.Exclude
                            FROM @table t
                                INNER JOIN PO.PartnershipAccess p
                                    ON p.PartnershipId = t.Value";

            BusinessResult<Dictionary<Guid, List<PartnershipFunction>>> result = new BusinessResult<Dictionary<Guid, List<PartnershipFunction>>>();
            result.Value = new Dictionary<Guid, List<PartnershipFunction>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    foreach (Guid partnershipId in partnershipIds)
                    {
                        tableParam.AddLine(partnershipId);
                    }
                    cmd.SetParam(tableParam);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<PartnershipFunction>());
                                }
                                // CreatePartnershipFunction reads the current row, so it must be
                                // called after Read has returned true and before the next Read.
                                result.Value[spartnershipId].Add(CreatePartnershipFunction(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Builds the same partnership-to-repository map as LoadRepositoryIds from
        /// PO.PartnershipRepository, with the table parameter named table and attached through
        /// SetParam. Missing keys and duplicates behave the same way: ids without repositories are
        /// absent, and an id passed twice repeats its repository ids.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, List<Guid>>> LoadPartnershipsRepositories(IEnumerable<Guid> partnershipIds)
        {
            const string query = @"
                            SELECT p.PartnershipId, p.RepositoryId
                            FROM @table t
                                INNER JOIN PO.PartnershipRepository p
                                    ON p.PartnershipId = t.Value";

            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    foreach (Guid partnershipId in partnershipIds)
                    {
                        tableParam.AddLine(partnershipId);
                    }
                    cmd.SetParam(tableParam);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid spartnershipId = dataReader.GetGuidValue("PartnershipId");
                                if (!result.Value.ContainsKey(spartnershipId))
                                {
                                    result.Value.Add(spartnershipId, new List<Guid>());
                                }
                                result.Value[spartnershipId].Add(dataReader.GetGuidValue("RepositoryId"));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads the Partnership entity for each requested id from PO.Partnership. Ids with no row
        /// are dropped without error, so the list can be shorter than the input, and its order
        /// follows the server rather than the input. Callers matching entries back to ids should
        /// use Partnership.Id. An id passed twice yields two separate Partnership objects.
        /// </summary>
        public static BusinessResult<List<Partnership>> LoadPartnerships(IEnumerable<Guid> partnershipIds)
        {
            const string query = @"
                            SELECT p.Id, p.Name, p.ImplementationClassName, p.StaticParameter, p.TestStaticParameter, p.UserParameterLevels
                            FROM @table t
                                INNER JOIN PO.Partnership p
                                    ON p.Id = t.Value";

            BusinessResult<List<Partnership>> result = new BusinessResult<List<Partnership>>();
            result.Value = new List<Partnership>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    foreach (Guid partnershipId in partnershipIds)
                    {
                        tableParam.AddLine(partnershipId);
                    }
                    cmd.SetParam(tableParam);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreatePartnershipEntity(dataReader));
                            }
                        }
                    }
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps the current reader row to a Partnership by column name, so the SELECT in
        /// LoadPartnerships must include Id, Name, ImplementationClassName, StaticParameter,
        /// TestStaticParameter and UserParameterLevels. UserParameterLevels is read as a short and
        /// cast to PartnershipLevel; a C# enum cast does not check that the number matches a named
        /// member, so an unexpected stored value passes through unchanged.
        /// </summary>
        private static Partnership CreatePartnershipEntity(DataAccessReaderResult dataReader)
        {
            return new Partnership()
            {
                Id = dataReader.GetGuidValue("Id"),
                Name = dataReader.GetStringValue("Name"),
                ImplementationClassName = dataReader.GetStringValue("ImplementationClassName"),
                UserParameterLevels = (PartnershipLevel)dataReader.GetValue<short>("UserParameterLevels"),
                StaticParameter = dataReader.GetStringValue("StaticParameter"),
                TestStaticParameter = dataReader.GetStringValue("TestStaticParameter"),
            };
        }

        /// <summary>
        /// Maps the current row of the access query to a PartnershipFunction, and the Exclude
        /// column becomes IsExcluded. PartnershipId is not read here because the caller already
        /// uses it as the dictionary key.
        /// </summary>
        private static PartnershipFunction CreatePartnershipFunction(DataAccessReaderResult dataReader)
        {
            return new PartnershipFunction
            {
                FunctionName = dataReader.GetStringValue("FunctionName"),
                IsExcluded = dataReader.GetValue<bool>("Exclude"),
            };
        }

        /// <summary>
        /// Links a partnership to one production unit within a domain. The insert is guarded by IF
        /// NOT EXISTS on the same three columns, so calling this again for an existing link adds no
        /// second row. Nothing is read back, so the result carries only success or failure.
        /// </summary>
        public static BusinessResult ActivateProductionUnitPartnership(int domainId, Guid productionUnitId, Guid partnershipId)
        {
            // The existence check and the insert are sent as one batch in a single command, so
            // testing and writing take one round trip.
            const string query = @"
                    IF NOT EXISTS ( SELECT 1 
                                    FROM PO.PartnershipProductionUnit 
                                    WHERE DomainId = @domainId 
                                        AND ProductionUnitId = @productionUnitId 
                                        AND PartnershipId = @partnershipId)
                    BEGIN
                        INSERT INTO PO.PartnershipProductionUnit(DomainId, ProductionUnitId, PartnershipId)
                        VALUES (@domainId, @productionUnitId, @partnershipId)
                    END ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("partnershipId", partnershipId);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Same guarded insert as ActivateProductionUnitPartnership, against PO.PartnershipFarm
        /// keyed by domain, farm and partnership. Once this link exists,
        /// LoadProductionUnitsActivePartnership returns every production unit of that farm in the
        /// domain for this partnership.
        /// </summary>
        public static BusinessResult ActivateFarmPartnership(int domainId, Guid farmId, Guid partnershipId)
        {
            const string query = @"
                    IF NOT EXISTS ( SELECT 1 
                                    FROM PO.PartnershipFarm
                                    WHERE DomainId = @domainId 
                                        AND FarmId = @farmId 
                                        AND PartnershipId = @partnershipId)
                    BEGIN
                        INSERT INTO PO.PartnershipFarm(DomainId, FarmId, PartnershipId)
                        VALUES (@domainId, @farmId, @partnershipId)
                    END ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", farmId);
                    cmd.SetParam("partnershipId", partnershipId);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Guarded insert into PO.PartnershipFarmGroup. Through the farm group path in
        /// LoadProductionUnitsActivePartnership, this link reaches every production unit whose farm
        /// belongs to the group within the same domain.
        /// </summary>
        public static BusinessResult ActivateFarmGroupPartnership(int domainId, Guid farmGroupId, Guid partnershipId)
        {
            const string query = @"
                    IF NOT EXISTS ( SELECT 1 
                                    FROM PO.PartnershipFarmGroup
                                    WHERE DomainId = @domainId 
                                        AND FarmGroupId = @farmGroupId 
                                        AND PartnershipId = @partnershipId)
                    BEGIN
                        INSERT INTO PO.PartnershipFarmGroup(DomainId, FarmGroupId, PartnershipId)
                        VALUES (@domainId, @farmGroupId, @partnershipId)
                    END ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmGroupId", farmGroupId);
                    cmd.SetParam("partnershipId", partnershipId);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Guarded insert into PO.PartnershipDomain with no entity column, so the link covers the
        /// whole domain. LoadProductionUnitsActivePartnership then returns every production unit of
        /// the domain for this partnership, and LoadPartnershipDomainAuthorization lists the
        /// partnership for the domain.
        /// </summary>
        public static BusinessResult ActivateDomainPartnership(int domainId, Guid partnershipId)
        {
            const string query = @"
                    IF NOT EXISTS ( SELECT 1 
                                    FROM PO.PartnershipDomain
                                    WHERE DomainId = @domainId 
                                        AND PartnershipId = @partnershipId)
                    BEGIN
                        INSERT INTO PO.PartnershipDomain(DomainId, PartnershipId)
                        VALUES (@domainId, @partnershipId)
                    END ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("partnershipId", partnershipId);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Returns the distinct production units of one domain on which a partnership is active
        /// through any of four paths: a direct link, a link to the unit's farm, a link to the
        /// farm's farm group, or a link to the whole domain. Each path is a separate query run in
        /// turn on the same session, and the ids are merged in a HashSet, so a unit reached by
        /// several paths appears once. Example: P linked directly to U1 and to farm F holding U1
        /// and U2 gives U1 from the first query and U1 and U2 from the second, so the result is U1
        /// and U2.
        /// </summary>
        public static BusinessResult<List<Guid>> LoadProductionUnitsActivePartnership(int domainId, Guid partnershipId)
        {
            // Every query names the single partnership through a one-row table parameter and
            // filters the link table by @domainId.
            const string queryDirect = @"
                            SELECT pp.ProductionUnitId
                            FROM @table t
                                INNER JOIN PO.PartnershipProductionUnit pp
                                    ON pp.PartnershipId = t.Value
                            WHERE pp.DomainId = @domainId";

            const string queryThroughFarm = @"
                            SELECT p.Id
                            FROM @table t
                                INNER JOIN PO.PartnershipFarm pf
                                    ON pf.PartnershipId = t.Value
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = pf.DomainId AND p.FarmId = pf.FarmId
                            WHERE pf.DomainId = @domainId";

            // Two joins are needed because farm groups hold farms and only farms hold production
            // units; each join repeats the DomainId match so rows from different domains never
            // pair up.
            const string queryThroughFarmGroup = @"
                            SELECT p.Id
                            FROM @table t
                                INNER JOIN PO.PartnershipFarmGroup pfg
                                    ON pfg.PartnershipId = t.Value
                                INNER JOIN PO.Farm f
                                    ON f.DomainId = pfg.DomainId AND f.FarmGroupId = pfg.FarmGroupId
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = f.DomainId AND p.FarmId = f.Id
                            WHERE pfg.DomainId = @domainId";

            // Joins on DomainId alone, so a domain-level link returns every production unit in the
            // domain.
            const string queryThroughDomain = @"
                            SELECT p.Id
                            FROM @table t
                                INNER JOIN PO.PartnershipDomain pd
                                    ON pd.PartnershipId = t.Value
                                INNER JOIN PO.ProductionUnit p
                                    ON p.DomainId = pd.DomainId
                            WHERE pd.DomainId = @domainId";

            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();
            // Collects ids across the four queries; an id already present is not added again.
            HashSet<Guid> tmpResult = new HashSet<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(queryDirect))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    tableParam.AddLine(partnershipId);
                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                tmpResult.Add(dataReader.GetGuidValue("ProductionUnitId"));
                            }
                        }
                    }
                }

                using (DataAccessCommand cmd = session.CreateSqlCommand(queryThroughFarm))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    tableParam.AddLine(partnershipId);
                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // IsSuccess is checked again before each read, so once a step leaves the
                        // result unsuccessful, the later commands still run but their rows are not
                        // read.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                tmpResult.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                using (DataAccessCommand cmd = session.CreateSqlCommand(queryThroughFarmGroup))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    tableParam.AddLine(partnershipId);
                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                tmpResult.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                using (DataAccessCommand cmd = session.CreateSqlCommand(queryThroughDomain))
                {
                    DataAccessTableParameterGuid tableParam = new DataAccessTableParameterGuid("table");
                    tableParam.AddLine(partnershipId);
                    cmd.SetParam(tableParam);
                    cmd.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                tmpResult.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                session.Complete();
                // The merged ids are copied into Value only if the result still reports success
                // after Complete, so a failure returns an empty list rather than a partial one;
                // the order follows HashSet enumeration, which is unspecified.
                if (result.IsSuccess)
                {
                    result.Value.AddRange(tmpResult);
                }
            }
            return result;
        }

        /// <summary>
        /// Deletes every direct partnership link of the given production units in the domain,
        /// whatever partnership each link names. Units still reached through a farm, farm group or
        /// domain link stay active for those partnerships in LoadProductionUnitsActivePartnership.
        /// An empty input deletes nothing.
        /// </summary>
        public static BusinessResult DeleteProductionUnitsPartnershipActivation(int domainId, IEnumerable<Guid> productionUnitIds)
        {
            // The join removes only rows that match both DomainId and an id from the table
            // parameter, so the same id in another domain is left alone.
            const string query = @"
                        DELETE pp
                        FROM PO.PartnershipProductionUnit pp
                            INNER JOIN @table t
                                ON pp.DomainId = t.DomainId
                                AND pp.ProductionUnitId = t.Value ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        tableParam.AddLine(domainId, productionUnitId);
                    }
                    cmd.SetParam(tableParam);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes all PO.PartnershipFarm links of the given farms in domainId, for every
        /// partnership. In LoadProductionUnitsActivePartnership, the production units of those
        /// farms drop out only when no direct, farm group or domain link still reaches them.
        /// </summary>
        public static BusinessResult DeleteFarmsPartnershipActivation(int domainId, IEnumerable<Guid> farmIds)
        {
            const string query = @"
                        DELETE pf
                        FROM PO.PartnershipFarm pf
                            INNER JOIN @table t
                                ON pf.DomainId = t.DomainId
                                AND pf.FarmId = t.Value ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid farmId in farmIds)
                    {
                        tableParam.AddLine(domainId, farmId);
                    }
                    cmd.SetParam(tableParam);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Deletes all PO.PartnershipFarmGroup links of the given farm groups within domainId,
        /// whatever the partnership; links of the same groups in other domains remain, because the
        /// join also matches DomainId.
        /// </summary>
        public static BusinessResult DeleteFarmGroupPartnershipActivation(int domainId, IEnumerable<Guid> farmGroupIds)
        {
            const string query = @"
                        DELETE pf
                        FROM PO.PartnershipFarmGroup pf
                            INNER JOIN @table t
                                ON pf.DomainId = t.DomainId
                                AND pf.FarmGroupId = t.Value ";

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand cmd = session.CreateSqlCommand(query))
                {
                    DataAccessTableParameterDomainGuid tableParam = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid farmGroupId in farmGroupIds)
                    {
                        tableParam.AddLine(domainId, farmGroupId);
                    }
                    cmd.SetParam(tableParam);

                    cmd.ExecuteNonQuery();
                }
                session.Complete();
            }
            return result;
        }
    }
}
