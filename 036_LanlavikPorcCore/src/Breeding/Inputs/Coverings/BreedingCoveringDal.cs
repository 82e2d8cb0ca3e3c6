/*
 * Reads and writes covering (saillie) breeding events in SQL Server, each method opening its own
 * PODataAccessSession bound to its BusinessResult. Complete is called only after the steps guarded
 * by IsSuccess checks have passed. A covering is stored as a generic PO.BreedingEvent row, a
 * PO.BreedingCovering row, up to four ordered PO.BreedingCoveringBoar rows and, for ordinary
 * coverings, remark values. The add, update and delete methods write these through
 * BreedingEventDal, the two table-valued parameter builders near the end and RemarkDal. The load
 * methods run one main query, map rows through the Create*Entity helpers, then attach boar ids,
 * sow group ids or remarks from follow-up queries keyed by the ids just read.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>  
    /// Couche DAL pour la gestion des Saillies
    /// </summary>
    internal static class BreedingCoveringDal
    {
        #region LoadBreedingCoverings
        /// <summary>
        /// Charge les saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="filter">Filtre sur la période</param>   
        public static BusinessResult<BreedingCoveringLoaded> LoadBreedingCoveringsLoaded(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Value is created before any query runs, so the caller always receives the container
            // object; its Coverings and Sows lists only receive items from loads that succeeded.
            BusinessResult<BreedingCoveringLoaded> result = new BusinessResult<BreedingCoveringLoaded>();
            result.Value = new BreedingCoveringLoaded();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Chargement des saillies
                BusinessResult<List<BreedingCovering>> resultCoverings = LoadBreedingCoverings(domainId, productionUnitId, filter);
                // Merge folds the covering load's outcome into this result, so one failing
                // sub-load turns every later IsSuccess check false and keeps the session from
                // being completed.
                result.Merge(resultCoverings);

                if (result.IsSuccess)
                {
                    // The coverings added here are the same instances that get SowsGroupIds and
                    // RemarkValues assigned further down, so those later assignments are visible
                    // through result.Value.Coverings.
                    result.Value.Coverings.AddRange(resultCoverings.Value);
                }

                // Chargement des informations des truies associées aux saillies
                List<Guid> sowIds = resultCoverings.Value.Select(covering => covering.SowId).Distinct().ToList();
                if (result.IsSuccess)
                {
                    // The list-based overload is used here; it fetches sow details by id through a
                    // table parameter, with no register-number search and no state filter.
                    BusinessResult<List<CoveringSow>> resultSows = LoadCoveringSows(domainId, productionUnitId, sowIds);
                    result.Merge(resultSows);
                    if (result.IsSuccess)
                    {
                        result.Value.Sows.AddRange(resultSows.Value);
                    }
                }

                // Chargement des GPD liés aux truies des saillies
                BusinessResult<Dictionary<Guid, List<Guid>>> resultSowGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                result.Merge(resultSowGroups);

                if (result.IsSuccess)
                {
                    foreach (BreedingCovering covering in resultCoverings.Value)
                    {
                        // Both a null dictionary and a missing key leave the covering's
                        // SowsGroupIds untouched, so a sow without an entry keeps whatever value
                        // the covering already had.
                        if (resultSowGroups.Value != null && resultSowGroups.Value.ContainsKey(covering.SowId))
                        {
                            // Several coverings of the same sow receive the same list instance
                            // from the dictionary, not separate copies.
                            covering.SowsGroupIds = resultSowGroups.Value[covering.SowId];
                        }
                    }

                    // Chargement des remarques
                    BusinessResult<Dictionary<Guid, RemarkValues>> resultRemarkValues = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    // Coverings whose Id GuidHelper reports as null or empty are left out, so the
                    // remark query only receives ids of actual events.
                    List<Guid> breedingEventIds = resultCoverings.Value.Where(covering => GuidHelper.IsNullOrEmpty(covering.Id) == false).Select(covering => covering.Id).ToList();
                    // Remarks are requested for the Event concept with the Covering sub-kind; the
                    // returned dictionary is keyed by breeding event id, which is the covering's
                    // own Id.
                    resultRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Covering, breedingEventIds);
                    result.Merge(resultRemarkValues);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingCovering covering in resultCoverings.Value)
                        {
                            // A covering without remarks has no key in the dictionary and keeps
                            // the RemarkValues it already had.
                            if (resultRemarkValues.Value.ContainsKey(covering.Id))
                            {
                                covering.RemarkValues = resultRemarkValues.Value[covering.Id];
                            }
                        }

                        // On commit la transaction
                        dataAccessSession.Complete();
                    }
                }
            }

            // On failure the caller still gets whatever was filled into Value so far, together
            // with the merged errors.
            return result;
        }

        /// <summary>
        /// Charge les saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="filter">Filtre sur la période</param>       
        public static BusinessResult<List<BreedingCovering>> LoadBreedingCoverings(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Starting with an empty list means a period without coverings returns success with
            // zero items.
            BusinessResult<List<BreedingCovering>> result = new BusinessResult<List<BreedingCovering>>();
            result.Value = new List<BreedingCovering>();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Chargement des données des saillies
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT be.Id, be.BatchId, be.BreederId as SowId, be.EventDate, be.Parity, be.IsReal, be.LocalizationId
                        , bc.CoveringTypeId, bc.OperatorThirdId, bc.DayMoment, bc.BoarBreedId
                    FROM PO.BreedingEvent be
                        INNER JOIN PO.BreedingCovering bc
                            ON bc.DomainId = be.DomainId AND bc.BreedingEventId = be.Id
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON be.DomainId = pb.DomainId AND be.ProductionUnitId = pb.ProductionUnitId AND be.BreederId = pb.BreederId
                    WHERE be.DomainId = @domainId 
                        AND be.ProductionUnitId = @productionUnitId 
                        AND be.Kind = '{0}'
                        AND (@firstDate IS NULL OR be.EventDate >= @firstDate)
                        AND (@lastDate IS NULL OR be.EventDate <= @lastDate)
                        AND (@batchId IS NULL OR be.batchId = @batchId)
                    ORDER BY be.EventDate DESC, pb.RegisterNo",
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)))
                {
                    // Paramétrages de la requete
                    dataAccessCommand.SetParam("domainId", domainId);
                    // The INNER JOIN on PO.ProductionUnitBreeder keeps only coverings of sows
                    // registered in this unit and supplies RegisterNo, which orders coverings that
                    // share the same EventDate.
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    // When a filter value reaches SQL as NULL, its '@x IS NULL OR ...' clause is
                    // true for every row, so each bound is optional: with only DateFrom set, all
                    // coverings on or after it are returned whatever their batch.
                    dataAccessCommand.SetParam("firstDate", filter.DateFrom);
                    dataAccessCommand.SetParam("lastDate", filter.DateTo);
                    dataAccessCommand.SetParam("batchId", filter.BatchId);

                    // The reader is only consumed when the result still reports success after the
                    // command ran; otherwise the list stays empty.
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row becomes a BreedingCovering through CreateEntity; boar
                                // ids are not part of this query and are filled in by the second
                                // query below.
                                BreedingCovering entity = CreateEntity(dataReader);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                // The boar query is skipped once the main query failed, so no boar lookup runs on
                // a partial list.
                if (result.IsSuccess)
                {
                    // Chargement des verrats associés aux saillies
                    List<Guid> coveringIds = result.Value.Select(covering => covering.Id).ToList();
                    // The returned lists hold boar ids in OrderNo order, which is what lets list
                    // position decide the boar slot below.
                    BusinessResult<Dictionary<Guid, List<Guid>>> resultBoars = LoadCoveringBoarIds(domainId, coveringIds);
                    result.Merge(resultBoars);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingCovering covering in result.Value)
                        {
                            // A covering missing from the dictionary keeps its four boar slots as
                            // CreateEntity left them.
                            if (resultBoars.Value.ContainsKey(covering.Id))
                            {
                                // List positions 0 to 3 map to BoarId1 to BoarId4; for example a
                                // covering with two boar rows gets BoarId1 and BoarId2 and leaves
                                // BoarId3 and BoarId4 as they were. Entries past the fourth are
                                // not read.
                                if (resultBoars.Value[covering.Id].Count > 0)
                                {
                                    covering.BoarId1 = resultBoars.Value[covering.Id][0];
                                }

                                if (resultBoars.Value[covering.Id].Count > 1)
                                {
                                    covering.BoarId2 = resultBoars.Value[covering.Id][1];
                                }

                                if (resultBoars.Value[covering.Id].Count > 2)
                                {
                                    covering.BoarId3 = resultBoars.Value[covering.Id][2];
                                }

                                if (resultBoars.Value[covering.Id].Count > 3)
                                {
                                    covering.BoarId4 = resultBoars.Value[covering.Id][3];
                                }
                            }
                        }
                    }
                }

                // Si tout s'est bien passé, on commit la transaction
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Permet de charger les identifiants des verrats de chaque saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="breedingEventIds">Liste des identifiants des saillies</param>
        public static BusinessResult<Dictionary<Guid, List<Guid>>> LoadCoveringBoarIds(int domainId, List<Guid> breedingEventIds)
        {
            // Result maps each covering id to its boar ids in stored order; coverings with no boar
            // rows produce no key at all.
            BusinessResult<Dictionary<Guid, List<Guid>>> result = new BusinessResult<Dictionary<Guid, List<Guid>>>();
            result.Value = new Dictionary<Guid, List<Guid>>();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Récupération des données depuis la base de données
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT bb.BreedingEventId, bb.BreederId
                    FROM @tableIds t
                        INNER JOIN PO.BreedingCoveringBoar bb
                            ON t.DomainId = bb.DomainId AND t.Id = bb.BreedingEventId
                    ORDER BY bb.BreedingEventId, bb.OrderNo"))
                {
                    // Paramétrer la requete
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    // Rows come back grouped by event id and, inside each event, sorted by
                    // OrderNo, which the grouping loop below depends on.
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            Dictionary<Guid, List<Guid>> dictionary = new Dictionary<Guid, List<Guid>>();
                            Guid lastBreedingEventId = Guid.Empty;

                            while (dataReader.Read())
                            {
                                // Grouping relies on ORDER BY bb.BreedingEventId: all rows of one
                                // covering arrive consecutively, so a new list is opened exactly
                                // when the id differs from the previous row. If the same id came
                                // back later, Dictionary.Add would throw on the duplicate key.
                                if (GuidHelper.IsEqual(lastBreedingEventId, dataReader.GetGuidValue("BreedingEventId")) == false)
                                {
                                    dictionary.Add(dataReader.GetGuidValue("BreedingEventId"), new List<Guid>());
                                }

                                // The tracker is refreshed on every row before the boar id is
                                // appended, so the append always targets the list of the current
                                // event.
                                lastBreedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                // Appending in read order makes list index 0 the boar with the
                                // lowest OrderNo, index 1 the next, and so on.
                                dictionary[lastBreedingEventId].Add(dataReader.GetGuidValue("BreederId"));
                            }

                            // Assigned after the loop, so a result that failed before reading
                            // keeps the empty dictionary created at the start.
                            result.Value = dictionary;
                        }
                    }
                }

                // On commit la transaction
                dataAccessSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Returns the unit's female sows still present whose last event of the current parity
        /// allows a new covering, optionally narrowed by localization, sow group, batch, time since
        /// weaning and sow category. The SQL text is built by successive appends to CommandText, so
        /// the order of the blocks below is the order of the final statement: joins, WHERE, extra
        /// AND clauses, then ORDER BY.
        /// </summary>
        internal static BusinessResult<List<SowToCover>> LoadSowsToCover(int domainId, Guid productionUnitId, CoveringSowParams filter, DateTime today)
        {
            BusinessResult<List<SowToCover>> result = new BusinessResult<List<SowToCover>>();
            result.Value = new List<SowToCover>();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Préparation de la requête permettant de récupérer les informations résumées de chaque truies
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT b.Id as SowId, b.AdditionalNo
                        , pb.RegisterNo, pb.EarTagNo, pb.LocalizationId
                        , l.EntryDate, l.EntryParity                                                    -- Informations d'entrée
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , case when lastEventLastParity.ProductionUnitId = l.ProductionUnitId THEN lastEventLastParity.BatchId else lastEventLastParity.TransferBatchId end AS LastEventLastParityBatchId
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id",
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.Entry),
                    EnumHelper.GetDataValue(BreedingEventKind.Output)))
                {
                    // The localization filter is a JOIN, so it has to be appended before the WHERE
                    // clause added next; the inner join drops sows whose LocalizationId is not in
                    // the list, including sows with no LocalizationId at all.
                    if (EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) == false)
                    {
                        dataAccessCommand.CommandText += @" INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
                        // The parameter name passed here must match @localizationIds in the
                        // appended join text.
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    // The base WHERE keeps females with no OutputDate whose last-parity event is
                    // absent (only the entry so far), a Mating or FailedMating, a
                    // PregnancyChecking of nature Belated, or a Weaning of nature Pregnancy or
                    // Partial. String.Format with the invariant culture puts each enum's stored
                    // code at its placeholder; {7} takes the last argument, Belated, while {5} and
                    // {6} take Pregnancy and Partial.
                    dataAccessCommand.CommandText += String.Format(
                                CultureInfo.InvariantCulture,
                                @" WHERE pb.DomainId = @domainId 
                                AND pb.ProductionUnitId = @productionUnitId 
                                AND b.Sex = '{0}'
                                AND l.OutputDate IS NULL 
                                AND (lastEventLastParity.Kind IS NULL         -- => le dernier evt est une entrée
                                    OR lastEventLastParity.Kind = '{1}'
                                    OR lastEventLastParity.Kind = '{2}'
                                    OR (lastEventLastParity.Kind = '{3}' and lastEventLastParity.Nature = '{7}' )
                                    OR (lastEventLastParity.Kind  = '{4}' 
                                        and (lastEventLastParity.Nature = '{5}' or lastEventLastParity.Nature = '{6}')
                                        ) 
                                    ) ",
                                EnumHelper.GetDataValue(Sex.Female),
                                EnumHelper.GetDataValue(BreedingEventKind.Mating),
                                EnumHelper.GetDataValue(BreedingEventKind.FailedMating),
                                EnumHelper.GetDataValue(BreedingEventKind.PregnancyChecking),
                                EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                                EnumHelper.GetDataValue(BreedingEventNature.Pregnancy),
                                EnumHelper.GetDataValue(BreedingEventNature.Partial),
                                EnumHelper.GetDataValue(BreedingEventNature.Belated));

                    // A sow passes the group filter when it belongs to at least one listed group;
                    // the correlated subquery ties the membership rows to the sow's own domain and
                    // production unit.
                    if (EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds) == false)
                    {
                        dataAccessCommand.CommandText += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";

                        // The parameter name must match @sowsGroupIds used inside the subquery
                        // text just appended.
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                    }

                    if (GuidHelper.IsNullOrEmpty(filter.SowBatchId) == false)
                    {
                        // Sows already in a cycle (EntryParity above 0 or a first covering
                        // recorded) must have their last-parity event in the requested batch,
                        // using BatchId when that event belongs to this unit and TransferBatchId
                        // otherwise. Gilts never covered (EntryParity 0 and no FirstCoveringDate)
                        // pass whatever the batch, and a cycled sow with no last-parity event
                        // compares NULL and is dropped.
                        dataAccessCommand.CommandText += @" AND (((l.EntryParity > 0 OR l.FirstCoveringDate IS NOT NULL) 
                                                        AND (case when lastEventLastParity.ProductionUnitId = l.ProductionUnitId THEN lastEventLastParity.BatchId else lastEventLastParity.TransferBatchId end) = @filterBatchId ) 
                                                        OR (l.EntryParity = 0 AND l.FirstCoveringDate IS NULL))";
                        // filterBatchId is only declared when its clause was appended, so the
                        // parameter list always matches the text.
                        dataAccessCommand.SetParam("filterBatchId", filter.SowBatchId);
                    }

                    if (filter.FilterWeanedSince.HasValue)
                    {
                        // With FilterWeanedSince = N, a cycled sow whose last-parity event is a
                        // weaning is kept only when EventDate plus N days falls before today's
                        // date: with N = 3 and a weaning on day 10, day 13 must be earlier than
                        // today, so the sow appears from day 14. Sows whose last event is not a
                        // weaning, and never-covered gilts, are unaffected.
                        dataAccessCommand.CommandText += @" AND (((l.EntryParity > 0 OR l.FirstCoveringDate IS NOT NULL) 
                                                        AND (lastEventLastParity.Kind IS NULL OR lastEventLastParity.Kind != '" + EnumHelper.GetDataValue(BreedingEventKind.Weaning) + @"' OR DateAdd(Day,@filterWeanedSince,lastEventLastParity.EventDate) < Convert(date, @today))) 
                                                    OR (l.EntryParity = 0 AND l.FirstCoveringDate IS NULL)) ";
                        dataAccessCommand.SetParam("filterWeanedSince", filter.FilterWeanedSince);
                        // today comes from the caller, not the database clock, and Convert(date,
                        // @today) drops its time part before the comparison.
                        dataAccessCommand.SetParam("today", today);
                    }

                    // The category clause is only added when the flags differ: with all three true
                    // every category is wanted, and with all three false the inner test adds
                    // nothing, so both cases return every category.
                    if (filter.IsSow == false || filter.IsCycledGilt == false || filter.IsNotCycledGilt == false)
                    {
                        if (filter.IsSow || filter.IsCycledGilt || filter.IsNotCycledGilt)
                        {
                            // The chosen conditions are joined with OR inside one parenthesis.
                            // Example: IsSow false, IsCycledGilt true, IsNotCycledGilt true gives
                            // AND ( (cycled gilt) OR (not cycled gilt)).
                            dataAccessCommand.CommandText += @"AND (";

                            if (filter.IsSow)
                            {
                                // Sow: entered with a parity above 0, or covered at least once in
                                // this unit.
                                dataAccessCommand.CommandText += @"  (l.EntryParity > 0 or l.FirstCoveringDate IS NOT NULL)";
                            }

                            // OR is prefixed only when the sow condition was already written, so
                            // the parenthesis never starts with an operator.
                            if (filter.IsCycledGilt)
                            {
                                // Cycled gilt: entered at parity 0 and never covered, but with a
                                // last-parity event whose parity is 1.
                                dataAccessCommand.CommandText += (filter.IsSow ? @" OR " : @" ") + @" (l.EntryParity = 0 AND (l.LastEventLastParityId IS NOT NULL AND lastEventLastParity.Parity = 1)
                                    AND l.FirstCoveringDate IS NULL)";
                            }

                            if (filter.IsNotCycledGilt)
                            {
                                // Not-cycled gilt: the current parity, taken from the last-parity
                                // event when there is one and from EntryParity otherwise, is 0.
                                dataAccessCommand.CommandText += (filter.IsSow || filter.IsCycledGilt ? @" OR " : @" ") + @" (CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity 
                                        ELSE lastEventLastParity.Parity END = 0)";
                            }

                            // Closes the parenthesis opened above; it is only reached when at
                            // least one flag wrote a condition inside it.
                            dataAccessCommand.CommandText += ")";
                        }
                    }

                    // Rows are ordered by last-parity event kind in descending code order, then
                    // oldest event first, then parity and register number; sows with no such event
                    // have a NULL kind, which SQL Server sorts last in descending order.
                    dataAccessCommand.CommandText += @"  ORDER BY lastEventLastParity.Kind desc, lastEventLastParity.EventDate, lastEventLastParity.Parity, pb.RegisterNo";

                    // paraménge la requête
                    dataAccessCommand.SetParam("domainId", domainId);
                    // domainId and productionUnitId are the only parameters declared in every
                    // case; each optional parameter was declared together with its clause.
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Rows are only read when the command left the result successful;
                        // otherwise the returned list is empty.
                        if (result.IsSuccess)
                        {
                            // s'il y a des enregistrements, on boucle dessus
                            while (dataReader.Read())
                            {
                                // CreateSowToCoverEntity reads the columns selected by the base
                                // query, including the computed LastEventLastParityBatchId.
                                SowToCover entity = CreateSowToCoverEntity(dataReader);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Searches the unit's female sows still present whose register number starts with text,
        /// returning at most nb rows in register order. Its state filter accepts a
        /// PregnancyChecking of any nature and also a Covering as last-parity event, unlike
        /// LoadSowsToCover.
        /// </summary>
        internal static BusinessResult<List<CoveringSow>> LoadCoveringSows(int domainId, Guid productionUnitId, string text, int nb)
        {
            BusinessResult<List<CoveringSow>> result = new BusinessResult<List<CoveringSow>>();
            result.Value = new List<CoveringSow>();
            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {

                // Each CROSS APPLY aggregates without GROUP BY, so it yields exactly one row per
                // sow even when nothing matches and no sow is dropped: MaxDate and MaxParity
                // become NULL, CoveringCount 0. The first finds the latest covering strictly
                // before the last event, the second counts coverings of the current parity
                // (EntryParity when no last-parity event exists), the third finds the most recent
                // other event up to the last event's date, entries and outputs excluded.
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT TOP(@nb) pb.BreederId as SowId, pb.RegisterNo, pb.EarTagNo, b.AdditionalNo, pb.LocalizationId
                        , l.EntryDate                                                                   -- Informations d'entrée
                        , l.EntryNature
                        , l.EntryParity
                        , l.OutputDate                                                                  -- Informations de sortie
                        , l.OutputNature
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , lastEvent.EventDate AS LastEventDate                                          -- Informations du dernier évènement repro en date
                        , lastEvent.Kind AS LastEventKind
                        , lastEvent.Nature AS LastEventNature
                        , lastEvent.Parity AS LastEventParity
                        , lastEvent.LocalizationId as LastEventLocalizationId
                        , l.LastEventId
                        , CoveringMaxDateBeforeLastEvent.MaxDate as CoveringMaxDateBeforeLastEvent 
                        , CoveringMaxDateBeforeLastEvent.MaxParity as CoveringParityBeforeLastEvent
                        , CountCovering.CoveringCount as LastParityCoveringCount
                        , cast(substring(NextToLastEvent.MaxDate, 1, 10) as DATE) as NextToLastEventDate
                        , substring(NextToLastEvent.MaxDate, 11, 1) as NextToLastEventKind
                        , b.BirthDate
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                           ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId

                        LEFT OUTER JOIN PO.BreedingEvent lastEvent ON l.DomainId = lastEvent.DomainId 
                            AND l.BreederId = lastEvent.BreederId AND l.LastEventId = lastEvent.Id
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id

                        CROSS APPLY (SELECT MAX(be.EventDate) AS MaxDate, MAX(be.Parity) as MaxParity				 	-- Date et rang de saillie la plus récente avant le dernier évènement
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId 
                                AND be.Kind = '{6}'
                                AND be.EventDate < lastEvent.EventDate) AS CoveringMaxDateBeforeLastEvent

                        CROSS APPLY (Select COUNT(be.Id) as CoveringCount                   --  Nb de saillies du dernier rang
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId
                                AND be.Kind = '{6}'
                                AND be.Parity = CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity 
                                                ELSE lastEventLastParity.Parity END ) AS CountCovering
    
                        CROSS APPLY (SELECT MAX(cast(be.EventDate as CHAR(10))+be.Kind) AS MaxDate 			 	-- Date de l'avant-dernier évènement repro																
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId 
                                AND be.EventDate <= lastEvent.EventDate 
                                AND be.Id != lastEvent.Id 
                                AND be.Kind != '{1}' AND be.Kind != '{2}') AS NextToLastEvent

                    WHERE pb.DomainId = @domainId 
                                AND pb.ProductionUnitId = @productionUnitId 
                                AND b.Sex = '{0}'
                                AND l.OutputDate IS NULL
                                AND (LastEventLastParityId IS NULL         -- => le dernier evt est une entrée
                                    OR lastEventLastParity.Kind = '{3}'
                                    OR lastEventLastParity.Kind = '{4}'
                                    OR lastEventLastParity.Kind = '{5}'
                                    OR lastEventLastParity.Kind = '{6}'
                                    OR (lastEventLastParity.Kind = '{7}' and (lastEventLastParity.Nature = '{8}' or lastEventLastParity.Nature = '{9}')))
                                AND SUBSTRING(pb.RegisterNo, 1, LEN(@text)) = @text
                    ORDER BY pb.RegisterNo",
                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(BreedingEventKind.Entry),
                    EnumHelper.GetDataValue(BreedingEventKind.Output),
                    EnumHelper.GetDataValue(BreedingEventKind.Mating),
                    EnumHelper.GetDataValue(BreedingEventKind.FailedMating),
                    EnumHelper.GetDataValue(BreedingEventKind.PregnancyChecking),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.Pregnancy),
                    EnumHelper.GetDataValue(BreedingEventNature.Partial)))
                {
                    // When the sow has no last event, every comparison with its NULL date matches
                    // nothing, so the first and third applied values come back NULL for that sow.
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    // The prefix test compares the first LEN(@text) characters of RegisterNo with
                    // text: text 12 matches register 1204 but not 3120.
                    dataAccessCommand.SetParam("text", text);
                    // nb feeds TOP(@nb); with ORDER BY pb.RegisterNo the rows kept are those with
                    // the lowest register numbers among the matches.
                    dataAccessCommand.SetParam("nb", nb);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The same mapper as the id-based overload, since both queries
                                // select the same column names.
                                CoveringSow entity = CreateCoveringSowEntity(dataReader);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                // CoveringSow.Id holds the sow id, so the group dictionary is keyed the same way
                // as in the other overload.
                List<Guid> sowIds = result.Value.Select(covering => covering.Id).Distinct().ToList();
                BusinessResult<Dictionary<Guid, List<Guid>>> resultSowGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                // The group outcome is merged, so a failing group query also keeps the session
                // from being completed.
                result.Merge(resultSowGroups);

                if (result.IsSuccess)
                {
                    // Récupération lien entre saillie et GPD
                    foreach (CoveringSow covering in result.Value)
                    {
                        // Both a null dictionary and a missing key leave the sow's SowsGroupIds
                        // untouched.
                        if (resultSowGroups.Value != null && resultSowGroups.Value.ContainsKey(covering.Id))
                        {
                            covering.SowsGroupIds = resultSowGroups.Value[covering.Id];
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les informations relatives aux truies d'une saillie
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="sowIds">identifiants des trujes</param>        
        public static BusinessResult<List<CoveringSow>> LoadCoveringSows(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            // Loads the same columns as the search overload for the given sow ids, with no sex,
            // presence or state condition, so a sow already output is still returned with its
            // OutputDate and OutputNature.
            BusinessResult<List<CoveringSow>> result = new BusinessResult<List<CoveringSow>>();
            result.Value = new List<CoveringSow>();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Préparation de la requête permettant de récupérer les informations résumées de chaque truies
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT pb.BreederId as SowId, pb.RegisterNo, pb.EarTagNo, b.AdditionalNo, pb.LocalizationId
                        , l.EntryDate                                                                   -- Informations d'entrée
                        , l.EntryNature
                        , l.EntryParity
                        , l.OutputDate                                                                  -- Informations de sortie
                        , l.OutputNature
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , lastEvent.EventDate AS LastEventDate                                          -- Informations du dernier évènement repro en date
                        , lastEvent.Kind AS LastEventKind
                        , lastEvent.Nature AS LastEventNature
                        , lastEvent.Parity AS LastEventParity
                        , lastEvent.LocalizationId as LastEventLocalizationId
                        , l.LastEventId
                        , CoveringMaxDateBeforeLastEvent.MaxDate as CoveringMaxDateBeforeLastEvent 
                        , CoveringMaxDateBeforeLastEvent.MaxParity as CoveringParityBeforeLastEvent
                        , CountCovering.CoveringCount as LastParityCoveringCount
                        , cast(substring(NextToLastEvent.MaxDate, 1, 10) as DATE) as NextToLastEventDate
                        , substring(NextToLastEvent.MaxDate, 11, 1) as NextToLastEventKind
                        , b.BirthDate
                        FROM @tableIds t
                        INNER JOIN PO.ProductionUnitBreeder pb
                           ON t.DomainId = pb.DomainId AND t.ProductionUnitId = pb.ProductionUnitId AND t.Id = pb.BreederId 
                        INNER JOIN PO.Breeder b
                            ON pb.DomainId = b.DomainId AND pb.BreederId = b.Id
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                        
                        LEFT OUTER JOIN PO.BreedingEvent lastEvent ON l.DomainId = lastEvent.DomainId 
                            AND l.BreederId = lastEvent.BreederId AND l.LastEventId = lastEvent.Id
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id
        
                        CROSS APPLY (SELECT MAX(be.EventDate) AS MaxDate, Max(be.parity) as MaxParity 	    -- Date et rang de saillie la plus récente avant le dernier évènement									
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId 
                                AND be.Kind = '{2}'
                                AND be.EventDate < lastEvent.EventDate) AS CoveringMaxDateBeforeLastEvent
        
                        CROSS APPLY (Select COUNT(be.Id) as CoveringCount           -- Nb de saillie du dernier rang
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId
                                AND be.Kind = '{2}'
                                AND be.Parity = CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity 
                                                ELSE lastEventLastParity.Parity END ) AS CountCovering
            
                        CROSS APPLY (SELECT MAX(cast(be.EventDate as CHAR(10))+be.Kind) AS MaxDate 	        -- Date de l'avant-dernier évènement									
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId 
                                AND be.EventDate <= lastEvent.EventDate 
                                AND be.Id != lastEvent.Id
                                AND be.Kind != '{0}' AND be.Kind != '{1}') AS NextToLastEvent",
                    EnumHelper.GetDataValue(BreedingEventKind.Entry),
                    EnumHelper.GetDataValue(BreedingEventKind.Output),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)))
                {
                    // The table parameter is joined on domain, unit and sow id, so an id of a sow
                    // from another unit, or with no Livestock row here, produces no row.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // s'il y a des enregistrements, on boucle dessus
                            while (dataReader.Read())
                            {
                                // The column names selected here must stay identical to those of
                                // the search overload, since both share this mapper.
                                CoveringSow entity = CreateCoveringSowEntity(dataReader);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                // Chargement des GPD associés aux truies
                BusinessResult<Dictionary<Guid, List<Guid>>> resultSowGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                // Group ids are looked up with the sowIds passed in, not with the ids actually
                // read, so ids that produced no row are also sent.
                result.Merge(resultSowGroups);

                if (result.IsSuccess)
                {
                    // Récupération lien entre saillie et GPD
                    foreach (CoveringSow covering in result.Value)
                    {
                        // CoveringSow.Id is the sow id, matching the keys of the group dictionary.
                        if (resultSowGroups.Value != null && resultSowGroups.Value.ContainsKey(covering.Id))
                        {
                            covering.SowsGroupIds = resultSowGroups.Value[covering.Id];
                        }
                    }
                }

                // Si tout s'est bien passé, on commit la transaction
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }
        #endregion

        #region CreateEntity
        /// <summary>
        /// Convertit un enregistrement en entité
        /// </summary>
        /// <param name="dataReader">enregistrement</param>      
        private static BreedingCovering CreateEntity(DataAccessReaderResult dataReader)
        {
            // Maps one covering row; LoadBreedingCoverings and LoadFertilizingCoverings select the
            // same column names for this reason. Nullable GUID columns become null, Parity is read
            // as a SQL smallint then widened to int, and when the DayMoment code string is null or
            // empty DayMoment is null, otherwise it is converted through
            // EnumHelper.GetValueOfEnum.
            BreedingCovering entity = new BreedingCovering
            {
                Id = dataReader.GetGuidValue("Id"),
                SowId = dataReader.GetGuidValue("SowId"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                CoveringDate = dataReader.GetValue<DateTime>("EventDate"),
                CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId"),
                ThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId"),
                DayMoment = String.IsNullOrEmpty(dataReader.GetStringValue("DayMoment")) ? null : (DayMoment?)EnumHelper.GetValueOfEnum<DayMoment>(dataReader.GetStringValue("DayMoment")),
                BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId"),
                Parity = (int)dataReader.GetValue<short>("Parity"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
                IsReal = dataReader.GetValue<bool>("IsReal")
            };

            return entity;
        }

        /// <summary>
        /// Convertie un enregistrement en entité CoveringSow
        /// </summary>
        /// <param name="dataReader">enregistrement</param>
        private static CoveringSow CreateCoveringSowEntity(DataAccessReaderResult dataReader)
        {
            // Column names follow the SELECT lists of both LoadCoveringSows overloads; renaming a
            // column in one query requires the same name in the other.
            CoveringSow entity = new CoveringSow();

            entity.Id = dataReader.GetGuidValue("SowId");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");
            // BirthDate comes from PO.Breeder and may be NULL.
            entity.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");

            // Informations d'entrée
            entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // EntryNature is converted without the emptiness check used for the kinds and natures
            // below, so the query has to return a code for it.
            entity.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            // A NULL EntryParity is read as 0, the value the SQL filters treat as a gilt's parity.
            entity.EntryParity = dataReader.GetNullableValue<short>("EntryParity") ?? 0;

            // Informations de sortie
            entity.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");

            // Informations de dernier évènement repro du dernier rang
            entity.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            // Kind and nature columns come from LEFT JOINs and are NULL when the sow has no such
            // event; the enum property is then simply not assigned.
            string lastEventLastParityKind = dataReader.GetStringValue("LastEventLastParityKind");
            if (String.IsNullOrEmpty(lastEventLastParityKind) == false)
            {
                entity.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventLastParityKind);
            }

            string lastEventLastParityNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (String.IsNullOrEmpty(lastEventLastParityNature) == false)
            {
                entity.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventLastParityNature);
            }

            // Stays null for a sow whose only event so far is its entry.
            entity.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");

            // Informations du dernier évènement repro en date
            entity.LastEventId = dataReader.GetGuidValue("LastEventId");
            // LastEvent* values describe the latest reproduction event by date, while
            // LastEventLastParity* values describe the last event of the current parity; the two
            // can differ.
            entity.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");

            string lastEventKind = dataReader.GetStringValue("LastEventKind");
            if (String.IsNullOrEmpty(lastEventKind) == false)
            {
                entity.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventKind);
            }

            string lastEventNature = dataReader.GetStringValue("LastEventNature");
            if (String.IsNullOrEmpty(lastEventNature) == false)
            {
                entity.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventNature);
            }

            entity.LastEventParity = dataReader.GetNullableValue<short>("LastEventParity");
            entity.LastEventLocalizationId = dataReader.GetNullableValue<Guid>("LastEventLocalizationId");

            // Informations du dernier évènement repro hors saillies
            entity.NextToLastEventDate = dataReader.GetNullableValue<DateTime>("NextToLastEventDate");
            // NextToLastEventKind is the character after the first ten of the date-and-kind string
            // built in SQL; when no other event exists the string, and so the kind, is NULL.
            string nextToLastEventKind = dataReader.GetStringValue("NextToLastEventKind");

            if (String.IsNullOrEmpty(nextToLastEventKind) == false)
            {
                entity.NextToLastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(nextToLastEventKind);
            }

            // On spécifie là si la truie a déjà eu des saillies
            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // ExistCovering only tells whether a first covering date is recorded, not which parity
            // that covering belongs to.
            entity.ExistCovering = firstCoveringDate != null;

            // If the last event of the current parity is a covering, that event is the last
            // covering and the latest covering dated before the sow's last event is the one
            // preceding it. Example: coverings on day 1 and day 2, the day-2 one being the last
            // event, give LastCoveringDate day 2 and PreviousCoveringDate day 1.
            if (entity.LastEventLastParityKind == BreedingEventKind.Covering)
            {
                entity.LastCoveringDate = entity.LastEventLastParityDate;
                entity.LastCoveringParity = entity.LastEventLastParityParity;
                entity.PreviousCoveringDate = dataReader.GetNullableValue<DateTime>("CoveringMaxDateBeforeLastEvent");
                entity.PreviousCoveringParity = dataReader.GetNullableValue<short>("CoveringParityBeforeLastEvent");
            }
            else
            {
                // Otherwise the latest covering dated before the last event becomes the last
                // covering. Example: a covering on day 1 followed by a failed mating on day 20 as
                // last event gives LastCoveringDate day 1.
                entity.LastCoveringDate = dataReader.GetNullableValue<DateTime>("CoveringMaxDateBeforeLastEvent");
                entity.LastCoveringParity = dataReader.GetNullableValue<short>("CoveringParityBeforeLastEvent");
                entity.PreviousCoveringDate = null;
                entity.PreviousCoveringParity = null;
            }

            entity.PreviousCoveringParity = dataReader.GetNullableValue<short>("CoveringParityBeforeLastEvent");
            // COUNT never yields NULL, so the value is read as a plain int; 0 means no covering in
            // the current parity.
            entity.LastParityCoveringCount = dataReader.GetValue<int>("LastParityCoveringCount");

            // LocalizationId is the sow's current place from ProductionUnitBreeder, distinct from
            // LastEventLocalizationId read above.
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return entity;
        }
        /// <summary>
        /// Convertie un enregistrement en entité SowToCover
        /// </summary>
        /// <param name="dataReader">enregistrement</param>
        private static SowToCover CreateSowToCoverEntity(DataAccessReaderResult dataReader)
        {
            // Maps the LoadSowsToCover columns; here the LastEvent* properties hold the last event
            // of the current parity, not the latest event by date as in CoveringSow.
            SowToCover entity = new SowToCover();

            entity.Id = dataReader.GetGuidValue("SowId");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");

            // Informations d'entrée
            entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // A NULL EntryParity is read as 0, as in CreateCoveringSowEntity.
            entity.EntryParity = dataReader.GetNullableValue<short>("EntryParity") ?? 0;

            // Informations de dernier évènement repro du dernier rang
            entity.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            string lastEventLastParityKind = dataReader.GetStringValue("LastEventLastParityKind");
            if (String.IsNullOrEmpty(lastEventLastParityKind) == false)
            {
                entity.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventLastParityKind);
            }

            string lastEventLastParityNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (String.IsNullOrEmpty(lastEventLastParityNature) == false)
            {
                entity.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventLastParityNature);
            }

            entity.LastEventParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            // LastEventBatchId is the batch chosen by the SQL CASE: the event's BatchId when it
            // happened in this unit, its TransferBatchId otherwise.
            entity.LastEventBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            // On spécifie là si la truie a déjà eu des saillies
            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // HasCovering has the same meaning as ExistCovering: a first covering date is recorded
            // for the sow.
            entity.HasCovering = firstCoveringDate != null;
            // LocalizationId comes from ProductionUnitBreeder, the column the localization filter
            // joins on.
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return entity;
        }
        #endregion

        #region AddBreedingCoverings
        /// <summary>
        /// Ajoute les saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="breedingCoverings">saillies</param>
        public static BusinessResult AddBreedingCoverings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingCovering> breedingCoverings)
        {
            // Delegates with isCoveringBeforeEntry false: the events get nature Nil, keep their
            // own IsReal, and their remarks are saved.
            return AddBreedingCoverings(domainId, farmId, productionUnitId, breedingCoverings, false);
        }

        /// <summary>
        /// Ajoute les saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="breedingCoverings">saillies</param>
        /// <param name="isCoveringBeforeEntry">Saillie avant entrée</param>
        public static BusinessResult AddBreedingCoverings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingCovering> breedingCoverings, bool isCoveringBeforeEntry)
        {
            // Steps run in a fixed order: generic BreedingEvent rows first, then
            // PO.BreedingCovering rows keyed by the same event ids, then boar rows, then remarks;
            // each later step is skipped once a merge reports failure.
            BusinessResult result = new BusinessResult();

            // Création de la session
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Création de la liste des saillies génériques
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                // Each covering becomes a generic event with the same Id, so the covering, boar
                // and remark rows written later all key on that id.
                foreach (BreedingCovering covering in breedingCoverings)
                {
                    // Coverings entered before the sow's entry get nature BeforeEntry and are
                    // always stored as real; other coverings get nature Nil and keep their own
                    // IsReal.
                    BreedingEvent breedingEvent = new BreedingEvent
                    {
                        Id = covering.Id,
                        ProductionUnitId = productionUnitId,
                        BatchId = covering.BatchId,
                        BreederId = covering.SowId,
                        EventDate = covering.CoveringDate,
                        Kind = BreedingEventKind.Covering,
                        Parity = covering.Parity,
                        Nature = (isCoveringBeforeEntry == false) ? BreedingEventNature.Nil : BreedingEventNature.BeforeEntry,
                        IsReal = isCoveringBeforeEntry ? true : covering.IsReal,
                        LocalizationId = covering.LocalizationId,
                    };

                    breedingEvents.Add(breedingEvent);
                }

                // Création des informations gérées par les saillies
                BusinessResult resultBreedingEvent = BreedingEventDal.AddBreedingEvents(domainId, breedingEvents);
                // The PO.BreedingCovering insert below only runs when the generic event rows were
                // written, so it never targets events that failed to be created.
                result.Merge(resultBreedingEvent);

                // sauvegarde des champs liés à la saillie
                if (result.IsSuccess)
                {
                    // One INSERT ... SELECT copies every covering from the table parameter in a
                    // single round trip; each row's DomainId comes from the domainId argument, not
                    // from the covering.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(
                           @"
                            INSERT INTO PO.BreedingCovering(DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId)
                            SELECT DomainId, BreedingEventId, CoveringTypeId, OperatorThirdId, DayMoment, BoarBreedId
                            FROM @tableBreedingCoverings"))
                    {
                        // The parameter name must match @tableBreedingCoverings in the statement
                        // text; the builder adds the @ prefix when missing.
                        dataAccessCommand.Parameters.Add(CreateTableBreedingCoveringsSqlParameter(domainId, breedingCoverings, "tableBreedingCoverings"));

                        dataAccessCommand.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // On récupère toutes les saillies qui comporte au moins un verrat
                    List<BreedingCovering> coveringsWithBoars = breedingCoverings.Where(covering =>
                                            covering.BoarId1.HasValue
                                            || covering.BoarId2.HasValue
                                            || covering.BoarId3.HasValue
                                            || covering.BoarId4.HasValue).ToList();

                    // Boar rows are written only for coverings with at least one boar slot set;
                    // when none has one, no boar command runs at all.
                    if (coveringsWithBoars.Count > 0)
                    {
                        BusinessResult resultBoar = AddBreedingCoveringBoars(domainId, coveringsWithBoars);
                        // A boar insert failure is merged and prevents both the remark save and
                        // Complete.
                        result.Merge(resultBoar);
                    }
                }

                // Sauvegarde des remarques
                if (result.IsSuccess && isCoveringBeforeEntry == false)
                {
                    // One entry per covering id: Dictionary.Add throws on a repeated id, so the
                    // list must not hold the same covering twice. Every entry shares the same
                    // empty categoryLimits dictionary.
                    Dictionary<Guid, RemarkValuesToSave> remarkValuesDictionary = new Dictionary<Guid, RemarkValuesToSave>();
                    Dictionary<RemarksCategoryControlField, decimal> categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();

                    foreach (BreedingCovering covering in breedingCoverings)
                    {
                        remarkValuesDictionary.Add(covering.Id, new RemarkValuesToSave() { CategoryLimits = categoryLimits, RemarkValues = covering.RemarkValues });
                    }

                    // sauvegarde des remarques
                    BusinessResult resultRemark = RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Event, remarkValuesDictionary);
                    // Remark errors are merged like the others, so Complete only runs when events,
                    // covering rows, boars and remarks were all saved.
                    result.Merge(resultRemark);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute les verrats des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="coveringsWithBoars">Liste des saillies contenant les ids des verrats</param>  
        public static BusinessResult AddBreedingCoveringBoars(int domainId, List<BreedingCovering> coveringsWithBoars)
        {
            // Inserts every boar row built by CreateTableBreedingCoveringBoarsSqlParameter in one
            // statement; OrderNo values come from that builder, not from the covering.
            BusinessResult result = new BusinessResult();

            // Création de la session
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Création de la requête permettant de sauvegarder les verrats
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(
                       @"
                        INSERT INTO PO.BreedingCoveringBoar(DomainId, BreedingEventId, BreederId, OrderNo)
                        SELECT DomainId, BreedingEventId, BreederId, OrderNo
                        FROM @tableBreedingCoveringBoars"))
                {
                    // Coverings with no boar slot set contribute no record; the callers only pass
                    // coverings with at least one slot set.
                    dataAccessCommand.Parameters.Add(CreateTableBreedingCoveringBoarsSqlParameter(domainId, coveringsWithBoars, "tableBreedingCoveringBoars"));
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        #endregion

        #region UpdateBreedingCoverings
        /// <summary>
        /// Met à jour des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="breedingCoverings">saillies</param>
        public static BusinessResult UpdateBreedingCoverings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingCovering> breedingCoverings)
        {
            // Delegates with isCoveringBeforeEntry false: events get nature Nil and remarks are
            // updated.
            return UpdateBreedingCoverings(domainId, farmId, productionUnitId, breedingCoverings, false);
        }

        /// <summary>
        /// Met à jour des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farmId">identifiant de l'exploitation</param>
        /// <param name="productionUnitId">identifiant de l'unité de production</param>
        /// <param name="breedingCoverings">saillies</param>
        /// <param name="isCoveringBeforeEntry">Saillie avant entrée</param>
        public static BusinessResult UpdateBreedingCoverings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingCovering> breedingCoverings, bool isCoveringBeforeEntry)
        {
            // Update mirrors the add: generic events first, then covering columns, then the boar
            // rows are replaced by deleting all existing rows for these ids and inserting the
            // current slots, then remarks.
            BusinessResult result = new BusinessResult();

            // Création de la session
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Création de la liste des saillies génériques
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                foreach (BreedingCovering covering in breedingCoverings)
                {
                    // Nature is recomputed from isCoveringBeforeEntry on every update, and IsReal
                    // is taken from the covering as given.
                    BreedingEvent breedingEvent = new BreedingEvent
                    {
                        Id = covering.Id,
                        ProductionUnitId = productionUnitId,
                        BatchId = covering.BatchId,
                        BreederId = covering.SowId,
                        EventDate = covering.CoveringDate,
                        Kind = BreedingEventKind.Covering,
                        Parity = covering.Parity,
                        Nature = (isCoveringBeforeEntry == false) ? BreedingEventNature.Nil : BreedingEventNature.BeforeEntry,
                        IsReal = covering.IsReal,
                        LocalizationId = covering.LocalizationId,
                    };

                    breedingEvents.Add(breedingEvent);
                }

                // Mise à jour des informations gérées par les saillies
                BusinessResult resultBreedingEvent = BreedingEventDal.UpdateBreedingEvents(domainId, breedingEvents);
                result.Merge(resultBreedingEvent);

                // sauvegarde des champs liés à la saillie
                if (result.IsSuccess)
                {
                    // UPDATE ... FROM joins PO.BreedingCovering to the table parameter on domain
                    // and event id; a covering with no existing row is not inserted by this
                    // statement.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(
                           @"
                            UPDATE bc 
                            SET CoveringTypeId = t.CoveringTypeId
                                ,OperatorThirdId = t.OperatorThirdId
                                ,DayMoment = t.DayMoment
                                ,BoarBreedId = t.BoarBreedId
                            FROM PO.BreedingCovering bc
                                INNER JOIN @tableBreedingCoverings t ON bc.DomainId = t.DomainId AND bc.BreedingEventId = t.BreedingEventId"))
                    {
                        dataAccessCommand.Parameters.Add(CreateTableBreedingCoveringsSqlParameter(domainId, breedingCoverings, "tableBreedingCoverings"));

                        dataAccessCommand.ExecuteNonQuery();
                    }
                }

                // Suppression des anciens verrats associés aux saillies à modifier
                List<Guid> breedingEventIds = breedingCoverings.Select(covering => covering.Id).ToList();
                // Deleting every boar row of these coverings before inserting lets cleared slots
                // disappear: a covering that had two boars and now has one ends with a single row
                // with OrderNo 1.
                BusinessResult resultBoarDelete = DeleteBreedingCoveringBoars(domainId, breedingEventIds);
                result.Merge(resultBoarDelete);

                // Ajout des verrats mise à jour
                // On récupère toutes les saillies qui comporte au moins un verrat
                List<BreedingCovering> coveringsWithBoars = breedingCoverings.Where(covering =>
                                        covering.BoarId1.HasValue
                                        || covering.BoarId2.HasValue
                                        || covering.BoarId3.HasValue
                                        || covering.BoarId4.HasValue).ToList();

                // A covering whose slots are all empty keeps no boar row after the delete above.
                if (coveringsWithBoars.Count > 0)
                {
                    BusinessResult resultBoar = AddBreedingCoveringBoars(domainId, coveringsWithBoars);
                    result.Merge(resultBoar);
                }

                // Sauvegarde des remarques
                if (result.IsSuccess && isCoveringBeforeEntry == false)
                {
                    Dictionary<Guid, RemarkValuesToSave> remarkValuesDictionary = new Dictionary<Guid, RemarkValuesToSave>();
                    Dictionary<RemarksCategoryControlField, decimal> categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();

                    foreach (BreedingCovering covering in breedingCoverings)
                    {
                        // Keyed by covering id; a repeated id in the list makes Dictionary.Add
                        // throw.
                        remarkValuesDictionary.Add(covering.Id, new RemarkValuesToSave() { CategoryLimits = categoryLimits, RemarkValues = covering.RemarkValues });
                    }

                    // sauvegarde des remarques
                    BusinessResult resultRemark = RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Event, remarkValuesDictionary);
                    result.Merge(resultRemark);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprimer des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="ids">identifiants des saillies à supprimer</param>        
        public static BusinessResult DeleteBreedingCoverings(int domainId, List<Guid> ids)
        {
            // Delegates with isCoveringBeforeEntry false, so the coverings' remarks are deleted
            // too.
            return DeleteBreedingCoverings(domainId, ids, false);
        }

        /// <summary>
        /// Supprimer des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="ids">identifiants des saillies à supprimer</param>
        /// <param name="isCoveringBeforeEntry">Saillie avant entrée</param>
        public static BusinessResult DeleteBreedingCoverings(int domainId, List<Guid> ids, bool isCoveringBeforeEntry)
        {
            // Deletion runs in the reverse order of the add: boar rows, then covering rows, then
            // remarks for ordinary coverings, then the generic events last.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();

            // Création de la session
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Suppression des verrats associés aux saillies
                BusinessResult resultBoarDelete = DeleteBreedingCoveringBoars(domainId, ids);
                result.Merge(resultBoarDelete);

                // Suppression des saillies
                if (result.IsSuccess)
                {
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(
                           @"
                        DELETE b
                        FROM PO.BreedingCovering b
                            INNER JOIN @tableIds t ON b.BreedingEventId = t.Id AND b.DomainId = t.DomainId"))
                    {
                        // Rows are matched on both event id and domain, so ids belonging to
                        // another domain are not touched.
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                        dataAccessCommand.ExecuteNonQuery();
                    }
                }

                // Suppression des remarques
                if (result.IsSuccess && isCoveringBeforeEntry == false)
                {
                    // Remarks are removed only for ordinary coverings, matching
                    // AddBreedingCoverings, which never saves remarks for before-entry coverings.
                    BusinessResult resultRemark = RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Event, ids);
                    result.Merge(resultRemark);
                }

                // Suppression des événements repro génériques
                if (result.IsSuccess)
                {
                    // The generic event rows go last, after every row keyed on their ids in this
                    // method has been removed.
                    BusinessResult resultBreedingEvent = BreedingEventDal.DeleteBreedingEvents(domainId, ids);
                    result.Merge(resultBreedingEvent);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Delete les verrats des saillies
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="coveringIds">Liste des identifiants des saillies</param>   
        public static BusinessResult DeleteBreedingCoveringBoars(int domainId, List<Guid> coveringIds)
        {
            // Removes all boar rows of the given coverings whatever their OrderNo; ids with no
            // boar rows delete nothing.
            BusinessResult result = new BusinessResult();

            // Création de la session
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Création de la requête permettant de supprimer les verrats
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(
                       @"
                        DELETE b
                        FROM PO.BreedingCoveringBoar b
                            INNER JOIN @tableIds t ON b.DomainId = t.DomainId AND b.BreedingEventId = t.Id "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "tableIds"));

                    dataAccessCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée le paramètre SQL table des saillies
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedingCoverings">Liste des saillies</param>
        /// <param name="parameterName">Nom du parmètre</param>
        /// <returns>Paramètre SQL</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Careful microsoft bug")]
        internal static SqlParameter CreateTableBreedingCoveringsSqlParameter(int domainId, List<BreedingCovering> breedingCoverings, string parameterName)
        {
            // Récupération du nom du paramètre
            string sqlParameterName = parameterName;
            // The @ prefix is added when missing, so tableBreedingCoverings and
            // @tableBreedingCoverings give the same parameter name as used in the SQL text.
            if (false == parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            // TypeName must name the database table type whose column order matches the
            // SqlMetaData array below; a mismatch fails when the command runs.
            sqlParameter.TypeName = "[PO].[TypeTableBreedingCovering]";

            // For a null or empty list Value is set to null instead of an empty record list, since
            // SqlClient rejects a structured parameter given an empty sequence of SqlDataRecord;
            // the INSERT or UPDATE then sees no rows.
            if (breedingCoverings != null && breedingCoverings.Count > 0)
            {
                // Création de la liste des éléments
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // Définition du mappage des colonnes du paramètre de type table avec le modèles des éléments
                Microsoft.SqlServer.Server.SqlMetaData[] metaDatas = new Microsoft.SqlServer.Server.SqlMetaData[] 
                { 
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int), 
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier), 
                    new Microsoft.SqlServer.Server.SqlMetaData("CoveringTypeId", SqlDbType.UniqueIdentifier), 
                    new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier), 
                    new Microsoft.SqlServer.Server.SqlMetaData("DayMoment", SqlDbType.Char, 1), 
                    new Microsoft.SqlServer.Server.SqlMetaData("BoarBreedId", SqlDbType.UniqueIdentifier)
                };

                // Parcourt des valeurs de la liste des modèles
                foreach (BreedingCovering breedingCovering in breedingCoverings)
                {
                    // Création d'un élément
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaDatas);

                    // Sauvegarde de la valeur du modèle dans l'element
                    record.SetInt32(0, domainId);
                    // Column indexes follow the metadata order: 0 DomainId, 1 BreedingEventId, 2
                    // CoveringTypeId, 3 OperatorThirdId, 4 DayMoment, 5 BoarBreedId. Fields left
                    // unset stay DBNull in a new SqlDataRecord, so absent optional values are
                    // written as NULL.
                    record.SetGuid(1, breedingCovering.Id);

                    if (breedingCovering.CoveringTypeId.HasValue)
                    {
                        record.SetGuid(2, breedingCovering.CoveringTypeId.Value);
                    }

                    if (breedingCovering.ThirdId.HasValue)
                    {
                        // ThirdId is written to the OperatorThirdId column, the same column
                        // CreateEntity reads back into ThirdId.
                        record.SetGuid(3, breedingCovering.ThirdId.Value);
                    }

                    if (breedingCovering.DayMoment.HasValue)
                    {
                        // DayMoment is stored as its data code in a one-character column, the form
                        // CreateEntity converts back to the enum.
                        record.SetString(4, EnumHelper.GetDataValue<DayMoment>(breedingCovering.DayMoment.Value));
                    }

                    if (breedingCovering.BoarBreedId.HasValue)
                    {
                        record.SetGuid(5, breedingCovering.BoarBreedId.Value);
                    }

                    // Ajout de l'élément dans la liste
                    records.Add(record);
                }

                // A List<SqlDataRecord> is an IEnumerable<SqlDataRecord>, which SqlClient accepts
                // as the value of a structured parameter.
                sqlParameter.Value = records;
            }
            else
            {
                sqlParameter.Value = null;
            }

            //// On retourne le paramètre
            return sqlParameter;
        }

        /// <summary>
        /// Crée le paramètre SQL table des saillies
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="breedingCoverings">Liste des saillies</param>
        /// <param name="parameterName">Nom du parmètre</param>
        /// <returns>Paramètre SQL</returns>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Careful microsoft bug")]
        internal static SqlParameter CreateTableBreedingCoveringBoarsSqlParameter(int domainId, List<BreedingCovering> breedingCoverings, string parameterName)
        {
            // Récupération du nom du paramètre
            string sqlParameterName = parameterName;
            if (false == parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                sqlParameterName = "@" + parameterName;
            }

            SqlParameter sqlParameter = new SqlParameter(sqlParameterName, SqlDbType.Structured);
            sqlParameter.Direction = ParameterDirection.Input;
            // Records follow PO.TypeTableBreedingCoveringBoar: one record per set boar slot, not
            // one per covering.
            sqlParameter.TypeName = "[PO].[TypeTableBreedingCoveringBoar]";
            // As in the covering builder, an empty or null list yields a null value instead of an
            // empty record sequence.
            if (breedingCoverings != null && breedingCoverings.Count > 0)
            {
                // Création de la liste des éléments
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // Définition du mappage des colonnes du paramètre de type table avec le modèles des éléments
                Microsoft.SqlServer.Server.SqlMetaData[] metaDatas = new Microsoft.SqlServer.Server.SqlMetaData[] 
                { 
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int), 
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier), 
                    new Microsoft.SqlServer.Server.SqlMetaData("BreederId", SqlDbType.UniqueIdentifier), 
                    new Microsoft.SqlServer.Server.SqlMetaData("OrderNo", SqlDbType.Int)
                };

                // Parcourt des valeurs de la liste des modèles
                foreach (BreedingCovering breedingCovering in breedingCoverings)
                {
                    // orderNo restarts at 1 for each covering and only advances when a slot is
                    // set, so gaps close: BoarId1 empty, BoarId2 = X and BoarId4 = Y store X with
                    // OrderNo 1 and Y with OrderNo 2, and after LoadCoveringBoarIds X comes back
                    // as BoarId1 and Y as BoarId2.
                    int orderNo = 1;
                    if (breedingCovering.BoarId1.HasValue)
                    {
                        // Création d'un élément
                        Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaDatas);

                        // Sauvegarde de la valeur du modèle dans l'element
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, breedingCovering.Id);
                        record.SetGuid(2, breedingCovering.BoarId1.Value);
                        // Post-increment writes the current number, then advances it for the next
                        // set slot.
                        record.SetInt32(3, orderNo++);

                        // Ajout de l'élément dans la liste
                        records.Add(record);
                    }

                    // Numbered after any earlier set slot; with BoarId1 empty this slot gets
                    // OrderNo 1.
                    if (breedingCovering.BoarId2.HasValue)
                    {
                        // Création d'un élément
                        Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaDatas);

                        // Sauvegarde de la valeur du modèle dans l'element
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, breedingCovering.Id);
                        record.SetGuid(2, breedingCovering.BoarId2.Value);
                        record.SetInt32(3, orderNo++);

                        // Ajout de l'élément dans la liste
                        records.Add(record);
                    }

                    if (breedingCovering.BoarId3.HasValue)
                    {
                        // Création d'un élément
                        Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaDatas);

                        // Sauvegarde de la valeur du modèle dans l'element
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, breedingCovering.Id);
                        record.SetGuid(2, breedingCovering.BoarId3.Value);
                        record.SetInt32(3, orderNo++);

                        // Ajout de l'élément dans la liste
                        records.Add(record);
                    }

                    // At most four records per covering can come from these four slots, matching
                    // the four slots LoadBreedingCoverings fills back.
                    if (breedingCovering.BoarId4.HasValue)
                    {
                        // Création d'un élément
                        Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metaDatas);

                        // Sauvegarde de la valeur du modèle dans l'element
                        record.SetInt32(0, domainId);
                        record.SetGuid(1, breedingCovering.Id);
                        record.SetGuid(2, breedingCovering.BoarId4.Value);
                        record.SetInt32(3, orderNo++);

                        // Ajout de l'élément dans la liste
                        records.Add(record);
                    }
                }

                sqlParameter.Value = records;
            }
            else
            {
                sqlParameter.Value = null;
            }

            //// On retourne le paramètre
            return sqlParameter;
        }
        #endregion

        /// <summary>
        /// Permet de Load les covering a partir des ids de bf
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="farrowingIds">identifiants des mises bas</param>
        /// <returns>Dictionary (bfId, covering)</returns>
        public static BusinessResult<Dictionary<Guid, BreedingCovering>> LoadFertilizingCoverings(int domainId, IEnumerable<Guid> farrowingIds)
        {
            // Maps each farrowing event id to the latest covering of the same sow in the same
            // parity, with boar ids filled in; a farrowing id with no such covering has no key in
            // the dictionary.
            BusinessResult<Dictionary<Guid, BreedingCovering>> result = new BusinessResult<Dictionary<Guid, BreedingCovering>>();
            result.Value = new Dictionary<Guid, BreedingCovering>();

            // Création de la session
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(result))
            {
                // Chargement des données des saillies
                using (DataAccessCommand dataAccessCommand = dataAccessSession.CreateSqlCommand(
                    @"
                    SELECT be.Id, be.BatchId, be.BreederId as SowId, be.EventDate, be.Parity, be.IsReal, be.LocalizationId
                        , bc.CoveringTypeId, bc.OperatorThirdId, bc.DayMoment, bc.BoarBreedId
                        , bf.Id as FarrowingId
                    FROM @table t
                        INNER JOIN PO.BreedingEvent bf
                            ON t.DomainId = bf.DomainId 
                            AND t.Id = bf.Id
                        INNER JOIN PO.BreedingEvent be
                            ON be.DomainId = bf.DomainId
                            AND be.BreederId = bf.BreederId
                        INNER JOIN PO.BreedingCovering bc
                            ON bc.DomainId = be.DomainId 
                            AND bc.BreedingEventId = be.Id
                    WHERE bf.DomainId = @domainId 
                        AND be.Kind = '{0}'
                        AND be.Parity = bf.Parity ",
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)))
                {
                    // Paramétrages de la requete
                    dataAccessCommand.SetParam("domainId", domainId);
                    // The farrowing ids go in a table parameter; the query joins each to its event
                    // row, then to every Covering event of the same breeder with the same parity.
                    // No ORDER BY is given, so the loop below picks the latest itself.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "table"));                    

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // One row per candidate covering: a farrowing whose parity has
                                // three coverings yields three rows with the same FarrowingId.
                                Guid farrowingId = dataReader.GetGuidValue("FarrowingId");
                                BreedingCovering entity = CreateEntity(dataReader);
                                if (result.Value.ContainsKey(farrowingId))
                                {
                                    // The stored covering is replaced when
                                    // DateHelper.IsLessThan(stored date, new date) holds: with the
                                    // day-5 covering stored and IsLessThan(day 5, day 7) true, the
                                    // day-7 row takes its place.
                                    if (DateHelper.IsLessThan(result.Value[farrowingId].CoveringDate, entity.CoveringDate))
                                    {
                                        result.Value[farrowingId] = entity;
                                    }
                                }
                                else
                                {
                                    // The first covering read for a farrowing is stored as is and
                                    // only replaced by later rows that pass the date test.
                                    result.Value.Add(farrowingId, entity);
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Chargement des verrats associés aux saillies
                    List<Guid> coveringIds = result.Value.Values.Select(covering => covering.Id).ToList();
                    BusinessResult<Dictionary<Guid, List<Guid>>> resultBoars = LoadCoveringBoarIds(domainId, coveringIds);
                    result.Merge(resultBoars);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingCovering covering in result.Value.Values)
                        {
                            // Same slot mapping as in LoadBreedingCoverings: list positions 0 to 3
                            // fill BoarId1 to BoarId4, and a covering without boar rows keeps its
                            // slots unset.
                            if (resultBoars.Value.ContainsKey(covering.Id))
                            {
                                if (resultBoars.Value[covering.Id].Count > 0)
                                {
                                    covering.BoarId1 = resultBoars.Value[covering.Id][0];
                                }

                                if (resultBoars.Value[covering.Id].Count > 1)
                                {
                                    covering.BoarId2 = resultBoars.Value[covering.Id][1];
                                }

                                if (resultBoars.Value[covering.Id].Count > 2)
                                {
                                    covering.BoarId3 = resultBoars.Value[covering.Id][2];
                                }

                                if (resultBoars.Value[covering.Id].Count > 3)
                                {
                                    covering.BoarId4 = resultBoars.Value[covering.Id][3];
                                }
                            }
                        }
                    }
                }

                // Si tout s'est bien passé, on commit la transaction
                if (result.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return result;
        }
    }
}
