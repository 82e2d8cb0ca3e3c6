/*
 * Loads production-unit data for collective period results through PODataAccessSession SQL
 * commands. Each method fills its own BusinessResult, passes it to the session, and checks
 * IsSuccess before completing. Two methods choose the production unit ids in scope: active
 * FarrowToFeederUnit units of a domain, optionally limited to one farm group, or the units in a
 * user/profile portfolio. A third method gives the same kind of list for several users. Two
 * further methods take an id list as a table-valued parameter and merge per-unit LiveStock
 * aggregates with ArtificialWeaning aggregates into date intervals or last-event dates.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Has no fields; each method opens and completes its own session, so calls do not depend on
    /// one another.
    /// </summary>
    internal static class CollectivePeriodResultsDal
    {
        #region LoadObservationDates

        /// <summary>
        /// Recherche les dates d'observations de l'élevage
        /// </summary>
        /// <returns>Dictionnaire Key: productionUnitId, Value : DateTimeInterval startDate et endDate des observations </returns>
        internal static BusinessResult<Dictionary<Guid, DateTimeInterval>> LoadObservationDates(int domainId, List<Guid> productionUnitIds)
        {
            // Value starts as an empty dictionary, so callers get a non-null map even when no unit
            // has rows; the two local maps hold the raw per-source aggregates until they are
            // merged.
            BusinessResult<Dictionary<Guid, DateTimeInterval>> result = new BusinessResult<Dictionary<Guid, DateTimeInterval>>();
            result.Value = new Dictionary<Guid, DateTimeInterval>();
            Dictionary<Guid, DateTimeInterval> observationResult = new Dictionary<Guid, DateTimeInterval>();
            Dictionary<Guid, DateTimeInterval> weaningResult = new Dictionary<Guid, DateTimeInterval>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Per requested unit, takes the earliest LiveStock EntryDate and latest
                // LastEventDateInUP; the inner join against the table parameter limits rows to the
                // given ids, and a unit with no LiveStock row produces no row at all.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT min(l.EntryDate) as StartDate, max(l.LastEventDateInUP) as EndDate, pu.Id 
                    FROM @typeTableProductionUnit pu
                    INNER JOIN PO.LiveStock l ON pu.DomainId = l.DomainId AND pu.Id = l.ProductionUnitId
                    WHERE l.DomainId = @domainId
                    Group By pu.Id"))
                {
                    command.SetParam("domainId", domainId);
                    // The table parameter is built from domainId and the id list and named to
                    // match @typeTableProductionUnit in the SQL; a fresh one is created for each
                    // command.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid guid = reader.GetGuidValue("Id");
                            // GROUP BY pu.Id gives one row per id, so Add does not meet a repeated
                            // key within one query.
                            observationResult.Add(guid, new DateTimeInterval { StartDate = reader.GetValue<DateTime>("StartDate"), EndDate = reader.GetValue<DateTime>("EndDate") });
                        }
                    }
                }
                // Same shape as the first query, but the interval is the first and last
                // ArtificialWeaning date of each unit.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT min(be.WeaningDate) as StartDate, max(be.WeaningDate) as EndDate, pu.Id 
                    FROM @typeTableProductionUnit pu
                        INNER JOIN PO.ArtificialWeaning be 
                            ON pu.DomainId = be.DomainId 
                            AND pu.Id = be.ProductionUnitId
                    WHERE be.DomainId = @domainId
                    Group By pu.Id"))
                {
                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid guid = reader.GetGuidValue("Id");
                            weaningResult.Add(guid, new DateTimeInterval { StartDate = reader.GetValue<DateTime>("StartDate"), EndDate = reader.GetValue<DateTime>("EndDate") });
                        }
                    }
                }
                // Both reads are finished here; the merge below only works on the in-memory maps.
                session.Complete();

                // Walks the requested ids in their given order. Example: LiveStock spans day 10 to
                // day 60 and weaning spans day 5 to day 50, so the merged interval is day 5 to day
                // 60.
                foreach (Guid guid in productionUnitIds)
                {
                    DateTimeInterval interval = null;
                    if (observationResult.ContainsKey(guid))
                    {
                        interval = observationResult[guid];
                    }
                    // Weaning dates can only widen an interval that LiveStock already gave; a unit
                    // with weaning rows but no LiveStock row keeps interval null and is skipped.
                    // The interval object is the one held in observationResult and is changed in
                    // place.
                    if (interval != null
                        && weaningResult.ContainsKey(guid)
                        && DateHelper.IsLessThan(weaningResult[guid].StartDate, interval.StartDate))
                    {
                        interval.StartDate = weaningResult[guid].StartDate;
                    }
                    if (interval != null
                        && weaningResult.ContainsKey(guid)
                        && DateHelper.IsGreaterThan(weaningResult[guid].EndDate, interval.EndDate))
                    {
                        interval.EndDate = weaningResult[guid].EndDate;
                    }

                    if (interval != null)
                    {
                        // Ids in productionUnitIds need to be distinct, since Add throws on a
                        // repeated key.
                        result.Value.Add(guid, interval);
                    }
                }
            }
            return result;
        }
        #endregion LoadObservationDates

        #region LoadProductionUnitsPortFolio

        /// <summary>
        /// Without a farm group, returns active FarrowToFeederUnit units whose farm group is not of
        /// Domain type, followed by units found in PortFolioDelegation. With a farm group, returns
        /// active units of that group's farms. On failure Value stays an empty list.
        /// </summary>
        public static BusinessResult<List<Guid>> LoadAllAvailableProductionUnitIds(int domainId, Guid? farmGroupId)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            List<Guid> productionUnitIds = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                //Pour les groupes qui ne sont pas de type domaine
                if (farmGroupId.IsNullOrEmpty())
                {
                    // The activity flag's numeric value is passed as the argument for {0}. The
                    // bitwise test keeps any unit whose Activity has that bit set, even alongside
                    // other activity bits.
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
						SELECT p.Id
						FROM PO.ProductionUnit p
							INNER JOIN PO.Farm f ON f.DomainId = p.DomainId AND f.Id = p.FarmId
							INNER JOIN PO.FarmGroup g ON g.DomainId = f.DomainId AND g.Id = f.FarmGroupId
						WHERE p.DomainId = @domainId
							AND p.Active = 1 
                            AND p.Activity & {0} > 0
							AND g.Type != @farmGroupType",
                        (int)ProductionUnitActivity.FarrowToFeederUnit))
                    {
                        command.SetParam("domainId", domainId);
                        // Compares g.Type with the numeric value of FarmGroupType.Domain, which
                        // excludes units belonging to domain-type farm groups.
                        command.SetParam("farmGroupType", EnumHelper.GetNumericValue(FarmGroupType.Domain));

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            // Rows are read only if the command ran without error; otherwise the
                            // reader is disposed unread.
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    productionUnitIds.Add(reader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                    // The delegation query runs only if the first one succeeded. Its rows are not
                    // filtered on Active or on group type. Its ids are appended to the same list
                    // with no de-duplication, so a unit returned by both queries appears twice.
                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand command = session.CreateSqlCommand(
                            @"
							SELECT d.ProductionUnitId
							FROM PO.PortFolioDelegation d
								INNER JOIN PO.ProductionUnit p
									ON p.DomainId = d.DomainId
										AND p.Id = d.ProductionUnitId
							WHERE d.DomainId = @domainId
                                AND d.Data = 1
								AND p.activity & {0} > 0",
                            (int)ProductionUnitActivity.FarrowToFeederUnit))
                        {
                            command.SetParam("domainId", domainId);
                            using (DataAccessReaderResult reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    productionUnitIds.Add(reader.GetGuidValue("ProductionUnitId"));
                                }
                            }
                        }
                    }
                }
                else
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(
                        @"
						SELECT p.Id
						FROM PO.ProductionUnit p
							INNER JOIN PO.Farm f 
                                ON f.DomainId = p.DomainId AND f.Id = p.FarmId
						WHERE p.DomainId = @domainId
							AND p.Active = 1
                            AND p.activity & {0} > 0
							AND f.FarmGroupId= @farmGroupId",
                        (int)ProductionUnitActivity.FarrowToFeederUnit))
                    {
                        command.SetParam("domainId", domainId);
                        // In this branch farmGroupId holds a value, so the query is restricted to
                        // farms of that group only.
                        command.SetParam("farmGroupId", farmGroupId);

                        using (DataAccessReaderResult reader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (reader.Read())
                                {
                                    productionUnitIds.Add(reader.GetGuidValue("Id"));
                                }
                            }
                        }
                    }
                }

                // The session is completed only when every executed command succeeded.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            if (result.IsSuccess)
            {
                // Ids are copied into Value only on success, so a failed call never returns a
                // partially read list.
                result.Value.AddRange(productionUnitIds);
            }

            return result;
        }

        /// <summary>
        /// Permet de charger les UP du portefeuille de l'utilisateur et du profil passés en paramètre.
        /// </summary>
        /// <param name="userId">Id de l'utilisateur (cf. champs en base : UserProjectId)</param>
        /// <param name="profileId">Id du profil ayant servi à constituer le portefeuille de l'utilisateur (cf. champs en base : ProfileId)</param>
        public static BusinessResult<List<Guid>> LoadProductionUnitsPortFolio(
            int domainId, Guid userId, Guid profileId, Guid? farmGroupId)
        {
            // Returns the units in the portfolio of one user and profile that have the
            // FarrowToFeederUnit activity bit, optionally limited to one farm group; unlike the
            // other loaders, the query has no Active filter.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                string joinFarm = string.Empty;
                string whereConditionOnFarmGroup = string.Empty;

                // Template placeholders: {0} is the activity flag, {1} an optional join to
                // PO.Farm, {2} an optional farm-group condition; both optional parts stay empty
                // when farmGroupId has no value.
                string sqlQuery =
                        @"						
                        SELECT ProductionUnitId
						FROM PO.PortFolio pf
						    INNER JOIN PO.ProductionUnit p
							    ON p.DomainId = pf.DomainId
								    AND p.Id = pf.ProductionUnitId
                            {1}
						WHERE pf.DomainId = @domainId
							AND pf.UserProjectId = @userId 
							AND pf.ProfileId = @profileId
                            AND p.Activity & {0} > 0 
                            {2} ";

                // The command starts with empty text because the final SQL depends on farmGroupId;
                // parameters are set first and CommandText is assigned before ExecuteReader.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("userId", userId);
                    command.SetParam("profileId", profileId);

                    if (farmGroupId.HasValue)
                    {
                        // The parameter is added only together with the join and condition that
                        // reference @farmGroupId, so the SQL and its parameters stay consistent.
                        command.SetParam("farmGroupId", farmGroupId);
                        joinFarm = @" INNER JOIN PO.Farm f
							        ON p.DomainId = f.DomainId
								    AND p.FarmId = f.Id ";
                        whereConditionOnFarmGroup = @" AND f.FarmGroupId = @farmGroupId ";
                    }

                    // Only the flag value and fixed SQL fragments are formatted into the text;
                    // user-supplied ids stay as parameters.
                    command.CommandText = string.Format(sqlQuery, (int)ProductionUnitActivity.FarrowToFeederUnit, joinFarm, whereConditionOnFarmGroup);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetValue<Guid>("ProductionUnitId"));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }

            }

            return result;
        }
        #endregion LoadProductionUnitsPortFolio

        #region LoadPeriodResultProductionUnitLastWeaningDate
        /// <summary>
        /// Chargement des dernières dates d'evenèments et derniers sevrages par élevage
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, CollectivePeriodResultLastEvents>> LoadPeriodResultProductionUnitLastWeaningDate(int domainId, List<Guid> productionUnitIds)
        {
            // For each requested unit, computes the latest event date and latest weaning date,
            // taking both LiveStock and ArtificialWeaning into account.
            BusinessResult<Dictionary<Guid, CollectivePeriodResultLastEvents>> result = new BusinessResult<Dictionary<Guid, CollectivePeriodResultLastEvents>>();
            result.Value = new Dictionary<Guid, CollectivePeriodResultLastEvents>();
            Dictionary<Guid, CollectivePeriodResultLastEvents> liveStockResult = new Dictionary<Guid, CollectivePeriodResultLastEvents>();
            Dictionary<Guid, DateTime?> artificialWeaningResult = new Dictionary<Guid, DateTime?>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // MAX over LiveStock columns can come back NULL when every value in the group is
                // NULL, which is why both columns are read with GetNullableValue.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT max(l.LastEventDateInUP) as ObservationDate, max(l.LastWeaningDateInUPWithoutPartial) as MaxWeaningDate, pu.Id 
                    FROM @typeTableProductionUnit pu
                    INNER JOIN PO.LiveStock l ON pu.DomainId = l.DomainId AND pu.Id = l.ProductionUnitId
                    WHERE l.DomainId = @domainId
                    Group By pu.Id"))
                {
                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid guid = reader.GetGuidValue("Id");
                            liveStockResult.Add(guid, new CollectivePeriodResultLastEvents { ObservationDateMax = reader.GetNullableValue<DateTime>("ObservationDate"), LastWeaningDate = reader.GetNullableValue<DateTime>("MaxWeaningDate") });
                        }
                    }
                }
                // Latest ArtificialWeaning date per unit. A row exists only where the join
                // matched, so the value is read as a non-null DateTime.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT max(aw.WeaningDate) as MaxWeaningDate, pu.Id 
                    FROM @typeTableProductionUnit pu
                        INNER JOIN PO.ArtificialWeaning aw 
                            ON pu.DomainId = aw.DomainId 
                            AND pu.Id = aw.ProductionUnitId
                    WHERE aw.DomainId = @domainId
                    Group By pu.Id"))
                {
                    command.SetParam("domainId", domainId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "typeTableProductionUnit"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            Guid guid = reader.GetGuidValue("Id");
                            artificialWeaningResult.Add(guid, reader.GetValue<DateTime>("MaxWeaningDate"));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
                // Merge per id. The weaning date is the later of the LiveStock value and the
                // ArtificialWeaning value; when the LiveStock value is missing or null, the
                // ArtificialWeaning value is used.
                foreach (Guid guid in productionUnitIds)
                {
                    DateTime? maxWeaningDate = new DateTime?();
                    maxWeaningDate = null;
                    if (liveStockResult.ContainsKey(guid))
                    {
                        maxWeaningDate = liveStockResult[guid].LastWeaningDate;
                    }
                    if (artificialWeaningResult.ContainsKey(guid))
                    {
                        if (!maxWeaningDate.HasValue
                            || DateHelper.IsGreaterThan(artificialWeaningResult[guid].Value, maxWeaningDate))
                        {
                            maxWeaningDate = artificialWeaningResult[guid].Value;
                        }
                    }

                    // The observation date is raised to the artificial weaning date in the same
                    // way. Example: last LiveStock event on day 40 and artificial weaning on day
                    // 45 give an observation date of day 45.
                    DateTime? maxObservationDate = new DateTime?();
                    maxObservationDate = null;
                    if (liveStockResult.ContainsKey(guid))
                    {
                        maxObservationDate = liveStockResult[guid].ObservationDateMax;
                    }
                    if (artificialWeaningResult.ContainsKey(guid))
                    {
                        if (!maxObservationDate.HasValue
                            || DateHelper.IsGreaterThan(artificialWeaningResult[guid].Value, maxObservationDate))
                        {
                            maxObservationDate = artificialWeaningResult[guid].Value;
                        }
                    }
                    // A unit is returned only if either source supplied an observation date. A
                    // unit with ArtificialWeaning rows but no LiveStock row is still included,
                    // because its weaning date serves as the observation date.
                    if (maxObservationDate.HasValue)
                    {
                        result.Value.Add(guid, new CollectivePeriodResultLastEvents { ObservationDateMax = maxObservationDate, LastWeaningDate = maxWeaningDate });
                    }
                }
            }

            return result;
        }
        #endregion

        #region LoadUserPortFolios
        /// <summary>
        /// Returns the active FarrowToFeederUnit units found in the portfolios of any of the given
        /// users, across every profile. A unit appears once per matching portfolio row; duplicates
        /// are not removed.
        /// </summary>
        internal static BusinessResult<List<Guid>> LoadUserPortFolios(int domainId, List<Guid> userIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            List<Guid> productionUnits = new List<Guid>();
            using (var session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command =
                    session.CreateSqlCommand(
                    @"
                    SELECT pf.ProductionUnitId 
                    FROM @TypeTableIds u
                    INNER JOIN PO.PortFolio pf
	                    ON pf.DomainId = u.DomainId
		                    AND pf.UserProjectId = u.Id
                    -- Si niveau d'appel = domaine, pas de restriction de la liste au groupe d'exploitation.
                    INNER JOIN PO.ProductionUnit p
	                    ON p.DomainId = pf.DomainId
		                    AND p.Id = pf.ProductionUnitId
                    WHERE p.DomainId = @domainId AND p.Active=1 and p.activity & {0} > 0"
                    , (int)ProductionUnitActivity.FarrowToFeederUnit))
                {
                    command.SetParam("domainId", domainId);
                    // The user ids go through the same table-parameter helper, named TypeTableIds
                    // here, and are joined on pf.UserProjectId.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, userIds, "TypeTableIds"));
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            productionUnits.Add(reader.GetGuidValue("ProductionUnitId"));
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // As in the other list loaders, ids reach Value only when the whole read succeeded.
            if (result.IsSuccess)
            {
                result.Value.AddRange(productionUnits);
            }

            return result;
        }


        #endregion
    }

}
