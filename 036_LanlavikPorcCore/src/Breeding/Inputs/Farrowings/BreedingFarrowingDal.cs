/*
 * Reads and writes sow farrowings in SQL Server. It lists the sows that can farrow, and loads sows
 * with their optional presences, sow-group ids and recent breeding events. It loads recorded
 * farrowings with a child flag, remarks and piglet mortalities, and it adds, updates or deletes
 * farrowings. Each method opens a PODataAccessSession tied to its BusinessResult, runs its own
 * SQL, then calls other DAL classes in turn, merging each result and skipping later steps once one
 * fails. Enum values reach the SQL through format placeholders filled from
 * EnumHelper.GetDataValue, and ids reach it as plain or table-valued parameters. Write methods
 * complete their session only when every step succeeded.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
    using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
    using Microsoft.SqlServer.Server;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Stateless: each method builds its own session, commands and result, so no call depends on an
    /// earlier one except through the database.
    /// </summary>
    public static class BreedingFarrowingDal
    {
        #region Farrowing

        #region Generic
        /// <summary>
        /// Charge la liste des truies susceptibles d'avoir des mises bas.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="filter">Le filtre de sélection des truies.</param>            
        /// <param name="today">La date du jour.</param>            
        /// <returns>Objet résultat métier contenant la liste des truies à faire vêler.</returns>
        internal static BusinessResult<List<SowToFarrow>> LoadSowsToFarrow(int domainId, Guid productionUnitId, SowToFarrowParams filter, DateTime today)
        {
            // Builds the list of sows still present in the unit whose last event of their last
            // parity is either a mating or an ultrasonography with a positive or doubtful nature.
            // The filter can narrow this by localization, sow group, batch and a minimum number of
            // days since the latest mating. A null filter keeps only the fixed conditions. The
            // list starts empty, so callers get an empty list rather than null when an error stops
            // loading.
            var result = new BusinessResult<List<SowToFarrow>>();
            result.Value = new List<SowToFarrow>();

            // Without a production unit id the method returns at once with an error and the empty
            // list, before any database work.
            if (productionUnitId.IsNullOrEmpty())
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
                return result;
            }

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The command is created with empty text because the SQL is assembled in pieces
                // below and only assigned to CommandText once formatted.
                using (var dataCommand = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // The base query takes entry and exit data from the livestock row, the
                    // unit-specific numbers and localization from ProductionUnitBreeder, and the
                    // last event of the last parity through LastEventLastParityId. Its batch
                    // column uses BatchId when that event was recorded in the sow's current unit,
                    // and TransferBatchId otherwise, so the batch is expressed in this unit's
                    // terms.
                    string sql = @"
                        SELECT b.Id as BreederId, b.AdditionalNo, p.RegisterNo , p.EarTagNo, p.LocalizationId
                            , l.EntryDate						-- Informations d'entrée 
                            , l.EntryParity
                            , l.OutputDate      				-- Informations de sortie
                            , bep.EventDate As LastEventLastParityDate		-- Dernier evt du dernier rang                    
                            , bep.Kind As LastEventLastParityKind
                            , bep.Nature As LastEventLastParityNature
                            , bep.Parity As LastEventLastParityParity
                            , CASE When bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId	-- La bande de l'UP courante.
                    FROM PO.Livestock l
                    INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId 
                        AND p.ProductionUnitId = l.ProductionUnitId 
                        AND p.BreederId = l.BreederId
                    INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                        AND b.Id = l.BreederId
                    INNER JOIN po.BreedingEvent bep                                     -- Dernier évènement du dernier rang
                        ON bep.DomainId=l.DomainId	
                        AND bep.BreederId = l.BreederId  
                        AND bep.Id = l.LastEventLastParityId";
                    // Joins have to precede the WHERE clause, so the localization join and the
                    // CROSS APPLY are appended here and the conditions afterwards. The
                    // localization join drops every sow whose localization is not in the
                    // table-valued parameter.
                    if (filter != null && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        sql += " INNER JOIN @localizationIds loc ON loc.DomainId = p.DomainId AND loc.Id = p.LocalizationId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }
                    if (filter != null)
                    {
                        if (filter.CoveringFarrowingIntervalMin.HasValue)
                        {
                            // CROSS APPLY over an aggregate yields exactly one row per sow. MAX
                            // spans matings of every parity, not just the last one, and is NULL
                            // when the sow has none. The '{1}' placeholder is filled later by
                            // string.Format with the mating kind, the same value the WHERE clause
                            // uses.
                            sql += @" CROSS APPLY (SELECT MAX(be.EventDate) AS CoveringMaxDate 
                            FROM PO.BreedingEvent be 
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId  = l.BreederId
                                AND be.Kind = '{1}') AS Covering";
                        }
                    }

                    // '{0}' is the female sex value, and '{1}' to '{4}' are mating,
                    // ultrasonography, positive and doubtful. OutputDate IS NULL keeps only sows
                    // still in the unit. The whole string goes through string.Format, so any
                    // literal brace added to this SQL would have to be doubled.
                    sql += @" WHERE l.DomainId = @domainId
                                    AND l.ProductionUnitId = @productionUnitId 
                                    AND b.Sex = '{0}'    
                                    AND l.OutputDate IS NULL
                                    AND (bep.Kind = '{1}'
                                        OR (bep.Kind = '{2}' 
                                            AND (bep.Nature = '{3}' OR bep.Nature = '{4}'))) ";
                    if (filter != null)
                    {
                        // Keeps only sows listed in at least one of the requested sow groups of
                        // the same production unit.
                        if (filter != null && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                        {
                            sql += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                            dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                        }
                        // The batch test mirrors the CASE in the select list. When the last event
                        // was recorded in this unit its BatchId must match; otherwise its
                        // TransferBatchId must.
                        if (filter.BatchId.HasValue)
                        {
                            sql += @" AND ((bep.ProductionUnitId = @productionUnitId AND bep.BatchId = @batchId)
                                                OR (bep.ProductionUnitId != @productionUnitId AND bep.TransferBatchId = @batchId))";
                            dataCommand.SetParam("batchId", filter.BatchId);
                        }
                        if (filter.CoveringFarrowingIntervalMin.HasValue)
                        {
                            // Example: latest mating on day 0, @dateFrom on day 115 and a minimum
                            // of 110 gives DATEDIFF 115 >= 110, so the sow is kept; with a minimum
                            // of 116 she is dropped. A sow with no mating has a NULL date, the
                            // comparison is unknown, and she is excluded.
                            sql += " AND DATEDIFF(DAY, Covering.CoveringMaxDate, @dateFrom) >= @coveringUltrasonographyMin";
                            // The reference date is the filter's DateFrom when set, otherwise the
                            // today argument.
                            dataCommand.SetParam("dateFrom", filter.DateFrom.HasValue ? filter.DateFrom : today);
                            dataCommand.SetParam("coveringUltrasonographyMin", filter.CoveringFarrowingIntervalMin);
                        }
                    }
                        
                    
                    // The argument order fixes what {0} to {4} mean in every fragment appended
                    // above. InvariantCulture keeps the data values from being altered by the
                    // current culture.
                    dataCommand.CommandText = string.Format(CultureInfo.InvariantCulture, sql, EnumHelper.GetDataValue(Sex.Female),
                                                                                               EnumHelper.GetDataValue(BreedingEventKind.Mating),
                                                                                               EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography),
                                                                                               EnumHelper.GetDataValue(BreedingEventNature.Positive),
                                                                                               EnumHelper.GetDataValue(BreedingEventNature.Doubtful));

                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        // Rows are mapped only while the result still reports success; otherwise
                        // the empty list is returned along with the errors.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateSowToFarrowEntity(dataReader));
                            }
                        }
                    }
                }

                // Unlike the write methods, this read completes the session without checking
                // result.IsSuccess.
                dataAccessSession.Complete();
            }

            return result;
        }


        /// <summary>
        /// Charge la liste des truies susceptibles de mettre bas, correspondant à un texte (autocomplete).
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="text">Le texte du préfixe de la truie</param>
        /// <param name="nb">Le nombre de truies.</param>
        /// <returns>Objet résultat métier contenant la liste des truies à faire vêler.</returns>
        internal static BusinessResult<List<FarrowingSow>> LoadSows(int domainId, Guid productionUnitId, string text, int nb)
        {
            // Autocomplete lookup. It returns at most nb present females of the unit whose
            // register number starts with text, ordered by register number. It then attaches
            // presences, sow-group ids and recent breeding events, each loaded only if every
            // earlier step succeeded.
            var result = new BusinessResult<List<FarrowingSow>>();
            result.Value = new List<FarrowingSow>();


            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // TOP(@nb) applies after ORDER BY, so the first nb register numbers in order come
                // back. The prefix test compares the first LEN(@text) characters: text "12"
                // matches "1205" but not "3120". The LEFT JOIN keeps sows with no recorded last
                // event. Other sows qualify only if that event is an oestrus, mating,
                // ultrasonography or abortion, or a standard or adoptive weaning.
                string sql = @"
                        SELECT TOP(@nb) pb.BreederId as SowId, pb.RegisterNo, pb.LocalizationId
                            , b.BirthDate,b.ToCull                                                          -- Informations du reproducteur                            
                        FROM PO.Breeder b
                            INNER JOIN PO.ProductionUnitBreeder pb
                               ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                            INNER JOIN PO.Livestock l
                                ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                            LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                                ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id
                        WHERE pb.DomainId = @domainId
                            AND pb.ProductionUnitId = @productionUnitId 
                            AND b.Sex = '{7}'
                            AND l.OutputDate IS NULL
                            AND SUBSTRING(pb.RegisterNo, 1, LEN(@text)) = @text
                            AND (l.LastEventLastParityId IS NULL
                                OR LastEventLastParity.Kind = '{0}'                 -- Chaleur
                                OR LastEventLastParity.Kind = '{1}'                 -- Saillie    
                                OR LastEventLastParity.Kind = '{2}'                 -- Echo
                                OR LastEventLastParity.Kind = '{3}'                 -- Avortement
                                OR (LastEventLastParity.Kind = '{4}'                -- Sevrage
                                    AND (LastEventLastParity.Nature = '{5}'         -- Standard
                                        OR LastEventLastParity.Nature = '{6}')      -- Adoptif
                                    )
                                )
                        ORDER BY pb.RegisterNo";


                // The trailing numbers show which placeholder each value fills. The sex value is
                // {7} even though it appears first in the SQL, so reordering these arguments would
                // change the filter.
                string query = string.Format(CultureInfo.InvariantCulture,
                    sql,
                    EnumHelper.GetDataValue(BreedingEventKind.Oestrus),             // 0
                    EnumHelper.GetDataValue(BreedingEventKind.Mating),              // 1
                    EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography),     // 2
                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),            // 3
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),             // 4
                    EnumHelper.GetDataValue(BreedingEventNature.StandardWeaning),   // 5
                    EnumHelper.GetDataValue(BreedingEventNature.Adopted),           // 6
                    EnumHelper.GetDataValue(Sex.Female)                             // 7
                    );

                // Formatting happens before the command is created, so only ids and text travel as
                // parameters, and the enum values are part of the SQL text.
                using (var dataCommand = dataAccessSession.CreateSqlCommand(query))
                {
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);
                    dataCommand.SetParam("text", text);
                    dataCommand.SetParam("nb", nb);
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateFarrowingSowEntity(dataReader));
                            }
                        }
                    }
                }

                // The ids come from the rows actually returned and are deduplicated before the
                // three follow-up loads reuse them. With no rows, each load receives an empty
                // list.
                var breederIds = result.Value.Select(item => item.Id).Distinct().ToList();

                if (result.IsSuccess)
                {
                    // Presences are matched by sow id. A sow missing from the returned dictionary
                    // keeps whatever Presences it had when created.
                    var temp = BreederDAL.LoadBreedersPresences(domainId, breederIds);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.Presences = temp.Value[sow.Id];
                            }
                        }

                    }
                }

                if (result.IsSuccess)
                {
                    // Unlike the other two lookups, this one also tolerates a null dictionary,
                    // leaving SowsGroupIds unassigned in that case.
                    var temp = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, breederIds);
                    result.Merge(temp);
                    if (result.IsSuccess && temp.Value != null)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.SowsGroupIds = temp.Value[sow.Id];
                            }
                        }
                    }
                }

                // LoadBreedingEvents only creates entries for sows that have at least one
                // qualifying event, so the others keep Events unassigned.
                if (result.IsSuccess)
                {
                    // Chargement des evenements
                    var temp = LoadBreedingEvents(domainId, productionUnitId, breederIds);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.Events = temp.Value[sow.Id];
                            }
                        }
                    }
                }

                // The session is completed whatever the outcome of the enrichment steps, since the
                // returned result carries any error.
                dataAccessSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des truies susceptibles d'avoir des mises bas.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="sowIds">Les identifiants des truies.</param>
        /// <param name="sowPart">Donnees sur la truie voulues</param>
        /// <returns>Objet résultat métier contenant la liste des truies à faire vêler.</returns>
        internal static BusinessResult<List<FarrowingSow>> LoadSows(int domainId, Guid productionUnitId, List<Guid> sowIds, FarrowingSowPart sowPart)
        {
            // Produces the same sow shape as the autocomplete overload, but for a known set of
            // ids, and each enrichment depends on a FarrowingSowPart flag. Flags that are not set
            // leave the matching properties unloaded. Flags combine: Presence | Events loads
            // presences and events but no sow-group ids.
            var result = new BusinessResult<List<FarrowingSow>>();
            result.Value = new List<FarrowingSow>();


            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The table-valued parameter carries domain, unit and sow id. An id with no
                // ProductionUnitBreeder row in that unit produces no sow. This query applies no
                // sex, output or event condition.
                using (var dataCommand = dataAccessSession.CreateSqlCommand(@"
                        SELECT pb.BreederId as SowId, pb.RegisterNo, pb.LocalizationId
                            , b.BirthDate, b.ToCull                                                           -- Informations du reproducteur
                        FROM @table t
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = t.DomainId AND b.Id = t.Id
                            INNER JOIN PO.ProductionUnitBreeder pb
                               ON pb.DomainId = t.DomainId 
                                AND pb.ProductionUnitId = t.ProductionUnitId 
                                AND pb.BreederId = t.Id"))
                {
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "table"));
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateFarrowingSowEntity(dataReader));
                            }
                        }
                    }
                }

                // The enrichment lookups use the caller's sowIds, not the ids read back. A
                // requested id without a row is therefore still queried, but its data is never
                // attached to anything.
                if (result.IsSuccess && sowPart.HasFlag(FarrowingSowPart.Presence))
                {
                    var temp = BreederDAL.LoadBreedersPresences(domainId, sowIds);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.Presences = temp.Value[sow.Id];
                            }
                        }

                    }
                }

                if (result.IsSuccess && sowPart.HasFlag(FarrowingSowPart.SowsGroup))
                {
                    var temp = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(temp);
                    if (result.IsSuccess && temp.Value != null)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.SowsGroupIds = temp.Value[sow.Id];
                            }
                        }
                    }
                }

                // Events are loaded last, so a failure in the presence or sow-group step leaves
                // them unloaded.
                if (result.IsSuccess && sowPart.HasFlag(FarrowingSowPart.Events))
                {
                    // Chargement des evenements
                    var temp = LoadBreedingEvents(domainId, productionUnitId, sowIds);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var sow in result.Value)
                        {
                            if (temp.Value.ContainsKey(sow.Id))
                            {
                                sow.Events = temp.Value[sow.Id];
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }

            return result;
        }
        #endregion

        #region Liste

        /// <summary>
        /// Récupération des mises bas sur une période.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="filter">Le filtre de sélection.</param>
        /// <returns>Les mises bas sur une période.</returns>
        internal static BusinessResult<List<BreedingFarrowing>> LoadFarrowings(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Loads the unit's farrowing events joined to their detail rows, flags those with a
            // registered child, then attaches remarks and piglet mortalities. filter is
            // dereferenced without a check, so it must not be null. Any of DateFrom, DateTo and
            // BatchId left null disables that condition through the @x IS NULL tests.
            var result = new BusinessResult<List<BreedingFarrowing>>();
            result.Value = new List<BreedingFarrowing>();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // Both date bounds are inclusive. The inner join on BreedingFarrowing drops any
                // farrowing event that has no detail row.
                string query = @"
                        SELECT ef.Id as FarrowingId, ef.EventDate as FarrowingDate, ef.BreederId, ef.BatchId, ef.Parity, ef.LocalizationId
                            , f.Liveborn, f.Stillborn, f.Mummified, f.MaleLiveborn, f.Adopted, f.Removed, f.Dead, f.Kept
                            , f.LivebornWeight, f.OperatorThirdId, f.ChildBreedId
                        FROM PO.BreedingEvent ef
                            INNER JOIN PO.BreedingFarrowing f 
                                ON f.DomainId = ef.DomainId AND f.BreedingEventId = ef.Id
                        WHERE ef.DomainId = @domainId
                            AND ef.ProductionUnitId = @productionUnitId
                            AND ef.Kind = '{0}'
                            AND (@farrowingStartDate IS NULL OR ef.EventDate >= @farrowingStartDate) 
                            AND (@farrowingEndDate IS NULL OR ef.EventDate <= @farrowingEndDate)
                            AND (@batchId IS NULL OR ef.batchId = @batchId)";

                // Only the event kind is formatted into the text. The dates and batch stay
                // parameters so that null can switch their conditions off.
                string sql = string.Format(CultureInfo.InvariantCulture, query,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing));

                using (var dataCommand = dataAccessSession.CreateSqlCommand(sql))
                {
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);
                    dataCommand.SetParam("farrowingStartDate", filter.DateFrom);
                    dataCommand.SetParam("farrowingEndDate", filter.DateTo);
                    dataCommand.SetParam("batchId", filter.BatchId);

                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Lecture du résultat
                            while (dataReader.Read())
                            {
                                BreedingFarrowing breedingFarrowing = CreateFarrowingEntity(dataReader);
                                result.Value.Add(breedingFarrowing);
                            }
                        }
                    }
                }

                // Recherche des portées ayant des fils
                if (result.IsSuccess)
                {
                    // GetFarrowingIdsWithChild may return the same id once per child, and each
                    // repeat simply sets ExistChild to true again.
                    var temp = GetFarrowingIdsWithChild(domainId, result.Value);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var farrowingId in temp.Value)
                        {
                            // Each returned id is located by a linear search over the loaded
                            // farrowings; ids not in the list are ignored.
                            var resultBreedingFarrowing = result.Value.FirstOrDefault(item => item.Id.IsEqual(farrowingId));
                            if (resultBreedingFarrowing != null)
                                resultBreedingFarrowing.ExistChild = true;
                        }
                    }
                }

                // Chargement des remarques et des mortalités
                if (result.IsSuccess)
                {
                    // The result object is replaced by the one from LoadRemarksAndMortalities. It
                    // wraps the same list, and no earlier error can be lost because this runs only
                    // while the result is still successful.
                    result = LoadRemarksAndMortalities(domainId, result.Value);
                }
                dataAccessSession.Complete();

            }
            return result;
        }

        /// <summary>
        /// Chargement des mises bas
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine. </param>
        /// <param name="farrowingIds">Liste des identifiants des mises bas</param>
        /// <returns>Objet résultat métier contenant les données demandées</returns>
        internal static BusinessResult<List<BreedingFarrowing>> LoadFarrowings(int domainId, List<Guid> farrowingIds)
        {
            // Performs the same loading as the period overload, but selects by event id through a
            // table-valued parameter. It applies no production-unit condition. Ids that are not
            // farrowing events with a detail row yield nothing.
            var result = new BusinessResult<List<BreedingFarrowing>>();
            result.Value = new List<BreedingFarrowing>();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                string query = @"
                        SELECT ef.Id as FarrowingId, ef.EventDate as FarrowingDate, ef.BreederId, ef.BatchId, ef.Parity, ef.LocalizationId
                            , f.Liveborn, f.Stillborn, f.Mummified, f.MaleLiveborn, f.Adopted, f.Removed, f.Dead, f.Kept
                            , f.LivebornWeight, f.OperatorThirdId, f.ChildBreedId
                        FROM @table t 
                            INNER JOIN PO.BreedingEvent ef
                                ON ef.DomainId = t.DomainId AND ef.Id = t.Id
                            INNER JOIN PO.BreedingFarrowing f 
                                ON f.DomainId = ef.DomainId AND f.BreedingEventId = ef.Id";

                string sql = query;

                using (var dataCommand = dataAccessSession.CreateSqlCommand(sql))
                {
                    // This CreateTableIdSqlParameter overload takes no production unit, and the
                    // join uses only domain and id.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "table"));
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Lecture du résultat
                            while (dataReader.Read())
                            {
                                BreedingFarrowing breedingFarrowing = CreateFarrowingEntity(dataReader);
                                result.Value.Add(breedingFarrowing);
                            }
                        }
                    }
                }

                // Recherche des portées ayant des fils
                if (result.IsSuccess)
                {
                    var temp = GetFarrowingIdsWithChild(domainId, result.Value);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (var farrowingId in temp.Value)
                        {
                            var resultBreedingFarrowing = result.Value.FirstOrDefault(item => item.Id.IsEqual(farrowingId));
                            if (resultBreedingFarrowing != null)
                                resultBreedingFarrowing.ExistChild = true;
                        }
                    }
                }

                // Chargement des remarques et des mortalités
                if (result.IsSuccess)
                {
                    // As in the period overload, the farrowings are enriched in place and the
                    // returned result wraps the same list.
                    result = LoadRemarksAndMortalities(domainId, result.Value);
                }

                dataAccessSession.Complete();
            }

            return result;
        }


        /// <summary>
        /// Recherche des portées ayant des fils.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farrowings">La liste des portées.</param> 
        /// <returns>Objet résultat métier contenant  la liste identifiants des portées ayant des fils</returns>
        private static BusinessResult<List<Guid>> GetFarrowingIdsWithChild(int domainId, List<BreedingFarrowing> farrowings)
        {
            // Finds which farrowings already have offspring registered. A child is a breeder
            // recorded in Genealogy with the sow as parent and a birth date equal to the farrowing
            // date. Example: sow S farrowing on day D is flagged when some breeder has
            // ParentBreederId S and BirthDate D.
            var result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The birth date test is a plain equality, so any difference between the stored
                // birth date and the farrowing date, time included, means no match.
                string query = @"
                        SELECT t.FarrowingId 
                        FROM @table t
	                        INNER JOIN PO.Genealogy g
		                        ON g.DomainId = t.DomainId AND g.ParentBreederId = t.MotherId
	                        INNER JOIN PO.Breeder b 
		                        ON b.DomainId = g.DomainId AND b.Id = g.BreederId
                        WHERE b.DomainId = t.DomainId AND b.BirthDate = t.BirthDate ";

                string sql = query;

                using (var dataCommand = dataAccessSession.CreateSqlCommand(sql))
                {
                    // The table rows use FarrowingDate.Value, so every farrowing passed here must
                    // have a date.
                    dataCommand.Parameters.Add(CreateTableBreedingFarrowingSearchChildSqlParameter(domainId, farrowings, "table"));
                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Lecture du résultat
                            while (dataReader.Read())
                            {
                                // A farrowing with several children returns one row per child, so
                                // ids can repeat.
                                result.Value.Add(dataReader.GetGuidValue("FarrowingId"));
                            }
                        }
                    }
                }
                dataAccessSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement les remarques et les mortalités des porcelets des portées.
        /// </summary>
        /// <param name="domainId">Id du domaine.</param>
        /// <param name="farrowings">Les portées</param>
        /// <returns>Les portées avec leurs remarques et mortalités</returns>
        private static BusinessResult<List<BreedingFarrowing>> LoadRemarksAndMortalities(int domainId, List<BreedingFarrowing> farrowings)
        {
            // Attaches to each given farrowing its farrowing remarks, piglet remarks and piglet
            // mortality values. The returned result wraps the same list instance, so the caller's
            // objects are changed in place.
            var result = new BusinessResult<List<BreedingFarrowing>>();
            result.Value = farrowings;

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // Farrowings with an empty Id are left out of every lookup and so receive no
                // remarks or mortalities.
                List<Guid> farrowingIds = result.Value.Where(item => !item.Id.IsNullOrEmpty()).Select(item => item.Id).ToList();

                // Farrowing remarks are keyed by farrowing id under the BreedingFarrowing concept
                // and AboutBreedingFarrowing sub-concept. Piglet remarks below use the Piglets
                // concept with no sub-concept, keyed by the same farrowing ids.
                BusinessResult<Dictionary<Guid, RemarkValues>> resultRemarkValues = RemarkDal.LoadRemarkValues(domainId
                    , RemarkConceptKind.BreedingFarrowing, RemarkSubConceptKind.AboutBreedingFarrowing, farrowingIds);

                result.Merge(resultRemarkValues);

                if (result.IsSuccess)
                {
                    foreach (BreedingFarrowing breedingFarrowing in result.Value)
                    {
                        if (resultRemarkValues.Value.ContainsKey(breedingFarrowing.Id))
                        {
                            breedingFarrowing.FarrowingRemarkValues = resultRemarkValues.Value[breedingFarrowing.Id];
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // resultRemarkValues is reused for the second lookup once the first
                    // dictionary's values have been copied onto the farrowings.
                    resultRemarkValues = RemarkDal.LoadRemarkValues(domainId
                    , RemarkConceptKind.Piglets, RemarkSubConceptKind.None, farrowingIds);

                    result.Merge(resultRemarkValues);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingFarrowing breedingFarrowing in result.Value)
                        {
                            if (resultRemarkValues.Value.ContainsKey(breedingFarrowing.Id))
                            {
                                breedingFarrowing.PigletsRemarkValues = resultRemarkValues.Value[breedingFarrowing.Id];
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Each step runs only if all earlier ones succeeded, so a failure while
                    // loading remarks leaves mortalities unloaded.
                    var temp = PigletMortalityDal.LoadPigletMortalityValues(domainId, farrowingIds, false);
                    result.Merge(temp);
                    if (result.IsSuccess)
                    {
                        foreach (BreedingFarrowing breedingFarrowing in result.Value)
                        {
                            if (temp.Value.ContainsKey(breedingFarrowing.Id))
                            {
                                breedingFarrowing.PigletMortalityValues = temp.Value[breedingFarrowing.Id];
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }

            return result;
        }


        #endregion

        #region Evenements Truie
        /// <summary>
        /// Chargement les evenements des truies pour les mises bas.
        /// <para>Charge les evenements de rang N et N-1</para>
        /// <para>Ne charge pas les inséminations et gestations </para>
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="sowsIds">La liste des identifiants des truies.</param>
        /// <returns>La liste des evenements par truie</returns>
        private static BusinessResult<Dictionary<Guid, List<BreedingEvent>>> LoadBreedingEvents(int domainId, Guid productionUnitId, List<Guid> sowsIds)
        {
            // Returns, for each sow id, its breeding events of the current parity and of the
            // parity before, excluding inseminations and gestations. Within a sow, events are
            // ordered by parity, date and kind. A sow with no last event in this unit's livestock
            // gets no dictionary entry.
            var result = new BusinessResult<Dictionary<Guid, List<BreedingEvent>>>();
            result.Value = new Dictionary<Guid, List<BreedingEvent>>();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The first statement stores each sow's last-event parity in a
                // PO.TypeTableSowParity table variable, and the second fetches the events using
                // it. Example: last parity 3 returns events of parities 3 and 2; last parity 1
                // returns parities 1 and 0. Only the parity lookup is restricted to this
                // production unit; the events themselves come from any unit.
                using (var dataCommand = dataAccessSession.CreateSqlCommand(@"
                        declare @tableParity PO.TypeTableSowParity

                        INSERT INTO @tableParity(DomainId, SowId, Parity)
                        SELECT e.DomainId, e.BreederId, e.Parity
                        FROM @table t
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = t.DomainId
                                AND l.ProductionUnitId = t.ProductionUnitId
                                AND l.BreederId = t.Id
                            INNER JOIN PO.BreedingEvent e
                                ON l.DomainId = e.DomainId
                                AND l.BreederId = e.BreederId
                                AND l.LastEventLastParityId = e.Id

                        SELECT b.Id, b.ProductionUnitId, b.BatchId, b.BreederId, b.EventDate, b.Kind, b.Parity, b.Nature, b.IsReal, b.LocalizationId
                        FROM @tableParity t 
                            INNER JOIN PO.BreedingEvent b
                                ON b.DomainId = t.DomainId AND b.BreederId = t.SowId
                        WHERE (b.Parity = t.Parity
                            OR b.Parity = t.Parity - 1)
                            AND b.Kind != '{0}'
                            AND b.Kind != '{1}'
                        ORDER BY b.BreederId, b.Parity, b.EventDate, b.Kind"
                    ,
                    // {0}
                    EnumHelper.GetDataValue(BreedingEventKind.Insemination),
                    // {1}
                   EnumHelper.GetDataValue(BreedingEventKind.Gestation)))
                {
                    // The table carries domain, unit and sow id, which is what the livestock join
                    // in the first statement matches on.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowsIds, "table"));

                    using (var dataReader = dataCommand.ExecuteReader())
                    {
                        // Rows arrive grouped by breeder because of the ORDER BY, so a new list is
                        // started only when the breeder id differs from the previous row. If one
                        // breeder's rows were not contiguous, Dictionary.Add would throw on the
                        // repeated key.
                        Guid oldBreederId = Guid.Empty;

                        while (dataReader.Read())
                        {
                            Guid breederId = dataReader.GetGuidValue("BreederId");

                            if (!oldBreederId.IsEqual(breederId))
                            {
                                result.Value.Add(breederId, new List<BreedingEvent>());
                                oldBreederId = breederId;
                            }

                            // Appending in read order keeps each sow's events in parity, date and
                            // kind order.
                            result.Value[breederId].Add(CreateBreedingEventEntity(dataReader));
                        }
                    }
                }

                dataAccessSession.Complete();
            }
            return result;
        }
        #endregion

        #endregion

        #region CRUD


        /// <summary>
        /// Ajout des portées.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="farrowings">Les données des portées.</param>
        /// <param name="sows">Les données sur les truies.</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult AddBreedingFarrowings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingFarrowing> farrowings, List<FarrowingSow> sows)
        {
            // Writes new farrowings in a fixed order: farrowing events, detail rows, batch
            // sequence reallocation, farrowing remarks, piglet remarks and piglet mortalities.
            // Each step runs only if all earlier ones succeeded, and the session completes only on
            // full success. sows is used only to find each farrowing's fertilizing covering.
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();

                foreach (BreedingFarrowing breedingFarrowing in farrowings)
                {
                    // The event takes the farrowing's Id, so the event and its detail row share
                    // one key. The event is placed in the given production unit, marked real, and
                    // has no nature.
                    BreedingEvent breedingEvent = new BreedingEvent()
                    {
                        // Evenement de mise bas
                        Id = breedingFarrowing.Id,
                        ProductionUnitId = productionUnitId,
                        BatchId = breedingFarrowing.BatchId,
                        BreederId = breedingFarrowing.SowId,
                        EventDate = breedingFarrowing.FarrowingDate,
                        Kind = BreedingEventKind.Farrowing,
                        Parity = breedingFarrowing.Parity,
                        Nature = BreedingEventNature.None,
                        LocalizationId = breedingFarrowing.LocalizationId,
                        IsReal = true

                    };
                    breedingEvents.Add(breedingEvent);
                }


                // Events are written before the detail rows because each detail row refers to its
                // event through BreedingEventId, the same id the load methods join on.
                var resultBreedingEvent = BreedingEventDal.AddBreedingEvents(domainId, breedingEvents);
                result.Merge(resultBreedingEvent);

                if (result.IsSuccess)
                {
                    // Ajout des informations de mise bas.
                    using (var dataCommand = dataAccessSession.CreateSqlCommand(@"
                            INSERT INTO PO.BreedingFarrowing(DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId)
                            SELECT DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId
                            FROM @table"))
                    {
                        // The whole list is inserted with one INSERT ... SELECT from the
                        // table-valued parameter, one row per farrowing.
                        dataCommand.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, farrowings, "table"));
                        dataCommand.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // Mise à jour des séquences de bande
                    var reallocateBatchSequences = new List<ReallocateBatchSequence>();

                    // Only farrowings with a batch whose sow appears in sows get a sequence; the
                    // rest are skipped without an error.
                    foreach (var farrowing in farrowings.Where(item => item.BatchId.HasValue))
                    {
                        FarrowingSow sow = sows.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                        if (sow != null)
                        {
                            BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);
                            // StartDate is the fertilizing covering's date, read through .Value,
                            // so that covering must carry a date. The sequence uses the
                            // farrowing's batch and parity.
                            reallocateBatchSequences.Add(new ReallocateBatchSequence()
                            {
                                BreederId = farrowing.SowId,
                                BatchId = farrowing.BatchId.Value,
                                StartDate = fertilizeCovering.EventDate.Value,
                                Parity = farrowing.Parity
                            });
                        }
                    }

                    // ReallocateBatchSequences is called only when at least one sequence was
                    // built.
                    if (reallocateBatchSequences.Count > 0)
                    {
                        result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, reallocateBatchSequences));
                    }

                }

                if (result.IsSuccess)
                {
                    // Ajout des remarques.
                    var remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    // Only farrowings with at least one remark value are saved. Each entry carries
                    // the litter counts from CreateCategoryLimits next to the values.
                    // Dictionary.Add throws if two farrowings share an Id.
                    foreach (var breedingFarrowing in farrowings.Where(item => item.FarrowingRemarkValues != null
                                                                                && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(item.FarrowingRemarkValues.Values)))
                    {
                        remarkValuesToSave.Add(breedingFarrowing.Id, new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(breedingFarrowing),
                            RemarkValues = breedingFarrowing.FarrowingRemarkValues
                        });
                    }
                    if(remarkValuesToSave.Count > 0)
                    {
                        result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.BreedingFarrowing, remarkValuesToSave));
                    }

                }

                // Piglet remarks are saved with the same category limits, computed from the same
                // litter counts.
                if (result.IsSuccess)
                {
                    // Ajout des remarques sur les porcelets
                    var remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    foreach (var breedingFarrowing in farrowings.Where(item => item.PigletsRemarkValues != null
                                                                                && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(item.PigletsRemarkValues.Values)))
                    {
                        remarkValuesToSave.Add(breedingFarrowing.Id, new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(breedingFarrowing),
                            RemarkValues = breedingFarrowing.PigletsRemarkValues
                        });
                    }
                    if (remarkValuesToSave.Count > 0)
                    {
                        result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Piglets, remarkValuesToSave));
                    }
                }

                // Ajout des mortalités.
                if (result.IsSuccess)
                {
                    // Only farrowings with a non-empty mortality list are sent, keyed by farrowing
                    // id. ToDictionary throws on duplicate ids.
                    Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValuesDictionary = farrowings.Where(item => !item.PigletMortalityValues.IsNullOrEmpty()).ToDictionary(item => item.Id, item => item.PigletMortalityValues);
                    if (pigletMortalityValuesDictionary.Count > 0)
                    {
                        result.Merge(PigletMortalityDal.AddPigletMortalityValues(domainId, pigletMortalityValuesDictionary));
                    }
                }

                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Création de chaleurs fictives après ajout d'une mise bas.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="farrowingProductionUnitId">L'identifiant de la production unit principale.</param>
        /// <param name="farrowings">Les données des portées.</param>
        /// <param name="sows">Les données sur les truies.</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult AddFictiveCoverings(int domainId, Guid farmId, Guid farrowingProductionUnitId, List<BreedingFarrowing> farrowings, List<FarrowingSow> sows)
        {
            // Creates coverings for farrowings whose fertilizing covering has IsReal false. Each
            // covering is placed in the production unit where the sow was present on the covering
            // day, and coverings are saved per unit through BreedingCoveringDal. The method opens
            // no session of its own and does not stop after an error: it attempts every unit's
            // save and merges all results.
            var result = new BusinessResult();

            var coveringsToSave = new Dictionary<Guid, List<BreedingCovering>>();

            // Farrowings whose sow is not in sows are skipped.
            foreach (var farrowing in farrowings)
            {
                FarrowingSow sow = sows.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                if (sow != null)
                {
                    BreedingEvent fertilizedCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);

                    if (!fertilizedCovering.IsReal)
                    {
                        // sow.Presences is dereferenced without a null check, so the sows need
                        // their presences, which LoadSows loads when FarrowingSowPart.Presence is
                        // requested. A presence matches when its entry is on or before the
                        // covering day and it has no output or an output after that day. Example:
                        // a covering on day 10 matches a presence from day 1 to day 15, but not
                        // one whose output is day 10. With no match, no covering is created.
                        BreederRangePresence presence = sow.Presences.FirstOrDefault(item => item.EntryDate.IsLessThanOrEqualTo(fertilizedCovering.EventDate, DateComparisonType.DateAndTimeDay)
                                                                                            && (!item.OutputDate.HasValue || item.OutputDate.Value.IsGreaterThan(fertilizedCovering.EventDate, DateComparisonType.DateAndTimeDay)));
                        if (presence != null)
                        {
                            // Coverings are grouped by the presence's production unit, each unit
                            // getting its list on first use.
                            if (!coveringsToSave.ContainsKey(presence.ProductionUnitId))
                            {
                                coveringsToSave.Add(presence.ProductionUnitId, new List<BreedingCovering>());
                            }

                            // The farrowing's batch is kept only when the covering falls in the
                            // farrowing's own production unit; a covering in another unit gets no
                            // batch.
                            Guid? batchId = farrowing.BatchId;
                            if (!presence.ProductionUnitId.IsEqual(farrowingProductionUnitId))
                            {
                                batchId = null;
                            }

                            // The covering reuses the fertilizing covering's Id, date, sow and
                            // IsReal flag, takes parity 1 when the parity is null, and gets an
                            // empty remark set under the BreedingFarrowing concept.
                            BreedingCovering covering = new BreedingCovering()
                            {
                                // Saillie
                                BatchId = batchId,
                                CoveringDate = fertilizedCovering.EventDate,
                                Id = fertilizedCovering.Id,
                                IsReal = fertilizedCovering.IsReal,
                                Parity = fertilizedCovering.Parity.GetValueOrDefault(1),
                                SowId = fertilizedCovering.BreederId,
                                RemarkValues = new RemarkValues()
                                {
                                    ConceptKind = RemarkConceptKind.BreedingFarrowing,
                                    SubConceptKind = RemarkSubConceptKind.ArtificialInsemination,
                                    Values = new List<RemarkValue>()
                                }
                            };

                            coveringsToSave[presence.ProductionUnitId].Add(covering);
                        }
                    }
                }
            }

            // Each unit's coverings are saved with one call, so coverings spread over two units
            // lead to two calls.
            if (!coveringsToSave.IsNullOrEmpty())
            {
                foreach (var productionUnitId in coveringsToSave.Keys)
                {
                    result.Merge(BreedingCoveringDal.AddBreedingCoverings(domainId, farmId, productionUnitId, coveringsToSave[productionUnitId]));
                }
            }


            return result;
        }


        /// <summary>
        /// Mise à jour des portées.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="productionUnitId">L'identifiant de la bande.</param>
        /// <param name="farrowings">Les données des portées.</param>
        /// <param name="sows">Les données sur les truies.</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult UpdateBreedingFarrowings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingFarrowing> farrowings, List<FarrowingSow> sows)
        {
            // Mirrors AddBreedingFarrowings with updates in place of inserts: events first, then
            // detail rows, batch sequences, both remark kinds, and mortalities. The farrowings
            // must already exist. The detail update joins on BreedingEventId, so ids without a
            // detail row are left untouched.
            var result = new BusinessResult();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();

                foreach (BreedingFarrowing breedingFarrowing in farrowings)
                {
                    BreedingEvent breedingEvent = new BreedingEvent()
                    {
                        // Evenement de mise bas
                        Id = breedingFarrowing.Id,
                        ProductionUnitId = productionUnitId,
                        BatchId = breedingFarrowing.BatchId,
                        BreederId = breedingFarrowing.SowId,
                        EventDate = breedingFarrowing.FarrowingDate,
                        Kind = BreedingEventKind.Farrowing,
                        Parity = breedingFarrowing.Parity,
                        Nature = BreedingEventNature.None,
                        LocalizationId = breedingFarrowing.LocalizationId,
                        IsReal = true

                    };
                    breedingEvents.Add(breedingEvent);
                }


                // Events are updated before the detail rows, keeping the same order as on
                // insertion.
                var resultBreedingEvent = BreedingEventDal.UpdateBreedingEvents(domainId, breedingEvents);
                result.Merge(resultBreedingEvent);

                if (result.IsSuccess)
                {
                    // Mise à jour des informations de mise bas.
                    using (var dataCommand = dataAccessSession.CreateSqlCommand(@"
                            UPDATE f
                            SET f.OperatorThirdId = t.OperatorThirdId
                                , f.Liveborn = t.Liveborn
                                , f.Stillborn = t.Stillborn
                                , f.Mummified = t.Mummified
                                , f.MaleLiveborn = t.MaleLiveborn
                                , f.Adopted = t.Adopted
                                , f.Removed = t.Removed
                                , f.Dead = t.Dead
                                , f.Kept = t.Kept
                                , f.LivebornWeight = t.LivebornWeight
                                , f.ChildBreedId = t.ChildBreedId
                            FROM @table t
                                INNER JOIN PO.BreedingFarrowing f ON f.DomainId = t.DomainId AND f.BreedingEventId = t.BreedingEventId"))
                    {
                        // The UPDATE copies every detail column from the table row, so a nullable
                        // value left null on the farrowing becomes NULL in the database.
                        dataCommand.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, farrowings, "table"));
                        dataCommand.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // Mise à jour des séquences de bande
                    var reallocateBatchSequences = new List<ReallocateBatchSequence>();

                    // Batch sequences are rebuilt from the current fertilizing covering, so a
                    // change of batch or covering date is reflected in the reallocation.
                    foreach (var farrowing in farrowings.Where(item => item.BatchId.HasValue))
                    {
                        FarrowingSow sow = sows.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                        if (sow != null)
                        {
                            BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);
                            reallocateBatchSequences.Add(new ReallocateBatchSequence()
                            {
                                BreederId = farrowing.SowId,
                                BatchId = farrowing.BatchId.Value,
                                StartDate = fertilizeCovering.EventDate.Value,
                                Parity = farrowing.Parity
                            });
                        }
                    }

                    if (reallocateBatchSequences.Count > 0)
                    {
                        result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, reallocateBatchSequences));
                    }

                }

                if (result.IsSuccess)
                {
                    // Mise à jour des remarques.
                    var remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    // Farrowings whose remarks are null or have no values are not sent to this
                    // step.
                    foreach (var breedingFarrowing in farrowings.Where(item => item.FarrowingRemarkValues != null
                                                                                && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(item.FarrowingRemarkValues.Values)))
                    {
                        remarkValuesToSave.Add(breedingFarrowing.Id, new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(breedingFarrowing),
                            RemarkValues = breedingFarrowing.FarrowingRemarkValues
                        });
                    }
                    if (remarkValuesToSave.Count > 0)
                    {
                        result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.BreedingFarrowing, remarkValuesToSave));
                    }
                }

                if (result.IsSuccess)
                {
                    // Mise à jour des remarques sur les porcelets.
                    var remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
                    foreach (var breedingFarrowing in farrowings.Where(item => item.PigletsRemarkValues != null
                                                                                && !Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(item.PigletsRemarkValues.Values)))
                    {
                        remarkValuesToSave.Add(breedingFarrowing.Id, new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(breedingFarrowing),
                            RemarkValues = breedingFarrowing.PigletsRemarkValues
                        });
                    }
                    if (remarkValuesToSave.Count > 0)
                    {
                        result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Piglets, remarkValuesToSave));
                    }
                }

                // Mise à jour des mortalités.
                if (result.IsSuccess)
                {
                    // Unlike the add path, every farrowing is sent here, including those whose
                    // mortality list is null or empty, keyed by farrowing id. For a non-empty
                    // farrowings list the count check always passes, and ToDictionary throws on
                    // duplicate ids.
                    Dictionary<Guid, List<PigletMortalityValue>> pigletMortalityValuesDictionary = farrowings.ToDictionary(item => item.Id, item => item.PigletMortalityValues);
                    if (pigletMortalityValuesDictionary.Count > 0)
                    {
                        result.Merge(PigletMortalityDal.UpdatePigletMortalityValues(domainId, pigletMortalityValuesDictionary));
                    }
                }

                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Création d'un dictionnaire des limites pour les categories de vie d'une portée.
        /// </summary>
        /// <param name="farrowing">La portée.</param>
        /// <returns>Dictionnaire des limites pour les categories de vie d'une portée</returns>
        private static Dictionary<RemarksCategoryControlField, decimal> CreateCategoryLimits(BreedingFarrowing farrowing)
        {
            // Example: 12 born alive, mummified unknown and 1 stillborn give BornAlive 12,
            // Mummified 0 and Stillborn 1, all as decimals.
            return new Dictionary<RemarksCategoryControlField, decimal>
            {
                {RemarksCategoryControlField.BornAlive, farrowing.LivebornNumber},
                {RemarksCategoryControlField.Mummified, farrowing.MummifiedNumber.GetValueOrDefault(0)},
                {RemarksCategoryControlField.Stillborn, farrowing.StillbornNumber}
            };
        }


        /// <summary>
        /// Supprime les mises bas.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="ids">Les identifiants des événements de mise bas.</param>
        /// <returns>Résultat métier</returns>
        internal static BusinessResult DeleteBreedingFarrowings(int domainId, List<Guid> ids)
        {
            // Deletes farrowings in this order: detail rows, farrowing and piglet remarks, piglet
            // mortalities, piglet health treatments, tattooing records linked to the farrowings,
            // and finally the breeding events that the other records are keyed by. Each step runs
            // only if every earlier one succeeded, and the session completes only when all did.
            var result = new BusinessResult<List<Guid>>();

            using (var dataAccessSession = new PODataAccessSession(result))
            {
                // The join ignores ids that have no detail row, but the later steps still run for
                // them.
                using (var dataCommand = dataAccessSession.CreateSqlCommand(@"
                        DELETE f
                        FROM @table t 
                            INNER JOIN PO.BreedingFarrowing f
                                ON f.DomainId = t.DomainId AND f.BreedingEventId = t.Id"))
                {
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "table"));
                    dataCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.BreedingFarrowing, ids));
                }

                if (result.IsSuccess)
                {
                    result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Piglets, ids));
                }

                if (result.IsSuccess)
                {
                    result.Merge(PigletMortalityDal.DeletePigletMortalityValues(domainId, ids));
                }

                if (result.IsSuccess)
                {
                    result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatmentsFromBreedingEvents(domainId, ids));
                }

                if (result.IsSuccess)
                {
                    result.Merge(TattooingDal.DeleteTattooingFarrowings(domainId, ids));
                }

                if (result.IsSuccess)
                {
                    // The breeding events go last, after every record that refers to their ids has
                    // been removed.
                    result.Merge(BreedingEventDal.DeleteBreedingEvents(domainId, ids));
                }

                if (result.IsSuccess)
                    dataAccessSession.Complete();
            }
            return result;
        }

        #endregion

        #region Utilitaire


        /// <summary>
        /// Création d 'une table à passer en paramtère de type sql d'une liste de portées.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="breedingFarrowings">La liste des portées.</param>
        /// <param name="parameterName">Le nom du paramètre.</param>
        /// <returns>La table</returns>
        private static SqlParameter CreateTableBreedingFarrowingsSqlParameter(int domainId, List<BreedingFarrowing> breedingFarrowings, string parameterName)
        {
            // The name is normalized so that "table" and "@table" both give "@table".
            string name = parameterName;

            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // The structured parameter names the SQL table type. The metadata below must list that
            // type's columns in the same order, because SqlDataRecord fields are set by position.
            var param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingFarrowing]";

            // With a null or empty list the value is null rather than an empty list of records.
            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(breedingFarrowings))
            {
                List<SqlDataRecord> rows = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("ChildBreedId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Liveborn", SqlDbType.SmallInt),
                    new SqlMetaData("Stillborn", SqlDbType.SmallInt),
                    new SqlMetaData("Mummified", SqlDbType.SmallInt),
                    new SqlMetaData("MaleLiveborn", SqlDbType.SmallInt),
                    new SqlMetaData("Adopted", SqlDbType.SmallInt),
                    new SqlMetaData("Removed", SqlDbType.SmallInt),
                    new SqlMetaData("Dead", SqlDbType.SmallInt),
                    new SqlMetaData("Kept", SqlDbType.SmallInt),
                    new SqlMetaData("LivebornWeight", SqlDbType.Decimal, 19, 4)
                };

                foreach (BreedingFarrowing breedingFarrowing in breedingFarrowings)
                {
                    // Optional values are set only when present, so a missing child breed,
                    // operator, mummified, male liveborn or kept count, or weight, is sent as
                    // NULL.
                    SqlDataRecord item = new SqlDataRecord(metaData);

                    item.SetInt32(0, domainId);
                    item.SetGuid(1, breedingFarrowing.Id);

                    if (breedingFarrowing.ChildBreedId.HasValue)
                        item.SetGuid(2, breedingFarrowing.ChildBreedId.Value);

                    if (breedingFarrowing.OperatorId.HasValue)
                        item.SetGuid(3, breedingFarrowing.OperatorId.Value);

                    // Counts are cast to short for the SmallInt columns, and their range is not
                    // checked here.
                    item.SetInt16(4, (short)breedingFarrowing.LivebornNumber);
                    item.SetInt16(5, (short)breedingFarrowing.StillbornNumber);

                    if (breedingFarrowing.MummifiedNumber.HasValue)
                        item.SetInt16(6, (short)breedingFarrowing.MummifiedNumber.Value);

                    if (breedingFarrowing.MaleLivebornNumber.HasValue)
                        item.SetInt16(7, (short)breedingFarrowing.MaleLivebornNumber.Value);

                    item.SetInt16(8, (short)breedingFarrowing.AdoptedNumber);
                    item.SetInt16(9, (short)breedingFarrowing.RemovedNumber);
                    item.SetInt16(10, (short)breedingFarrowing.DeadNumber);

                    if (breedingFarrowing.KeptNumber.HasValue)
                        item.SetInt16(11, (short)breedingFarrowing.KeptNumber.Value);

                    // The weight goes into a Decimal(19,4) column, which keeps four decimal
                    // places.
                    if (breedingFarrowing.LivebornTotalWeight.HasValue)
                        item.SetDecimal(12, breedingFarrowing.LivebornTotalWeight.Value);

                    rows.Add(item);
                }

                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Création d 'une table à passer en paramtère de type sql d'une liste de portées pour la recherche des fils.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="breedingFarrowings">La liste des portées.</param>
        /// <param name="parameterName">Le nom du paramètre.</param>
        /// <returns>La table</returns>
        private static SqlParameter CreateTableBreedingFarrowingSearchChildSqlParameter(int domainId, List<BreedingFarrowing> breedingFarrowings, string parameterName)
        {
            // Uses the same name and empty-list handling as the farrowing table builder, for the
            // four-column search type that GetFarrowingIdsWithChild needs.
            string name = parameterName;

            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            var param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            param.TypeName = "[PO].[TypeTableBreedingFarrowingSearchChild]";

            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(breedingFarrowings))
            {
                List<SqlDataRecord> rows = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new SqlMetaData[]
                {
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("FarrowingId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("MotherId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BirthDate", SqlDbType.DateTime2)
                };

                foreach (BreedingFarrowing breedingFarrowing in breedingFarrowings)
                {
                    SqlDataRecord item = new SqlDataRecord(metaData);

                    item.SetInt32(0, domainId);
                    item.SetGuid(1, breedingFarrowing.Id);
                    // MotherId is the farrowing's sow and BirthDate its farrowing date: the two
                    // values the genealogy query compares. FarrowingDate.Value throws when the
                    // date is missing.
                    item.SetGuid(2, breedingFarrowing.SowId);
                    item.SetDateTime(3, breedingFarrowing.FarrowingDate.Value);
                    rows.Add(item);
                }

                param.Value = rows;
            }
            else
            {
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Création d'une mise à bas à partir des valeurs contenues dans le datareader.
        /// </summary>
        /// <param name="dataReader">Le datareader.</param>
        /// <returns>La mise à bas crée</returns>
        private static BreedingFarrowing CreateFarrowingEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of either LoadFarrowings query. The aliases FarrowingId and
            // FarrowingDate come from those SELECT lists, so renaming them there would break this
            // mapping.
            BreedingFarrowing result = new BreedingFarrowing();
            result.SowId = dataReader.GetGuidValue("BreederId");
            result.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            result.Parity = dataReader.GetValue<short>("Parity");

            result.Id = dataReader.GetGuidValue("FarrowingId");
            result.FarrowingDate = dataReader.GetValue<DateTime>("FarrowingDate");
            result.LivebornNumber = dataReader.GetValue<short>("Liveborn");
            result.StillbornNumber = dataReader.GetValue<short>("Stillborn");
            // Liveborn 12 and Stillborn 1 give TotalBornNumber 13; mummified piglets are not
            // counted. With MaleLiveborn 5, FemaleLivebornNumber is 7; with MaleLiveborn NULL it
            // stays unset.
            result.TotalBornNumber = result.LivebornNumber + result.StillbornNumber;
            result.MummifiedNumber = dataReader.GetNullableValue<short>("Mummified");
            result.MaleLivebornNumber = dataReader.GetNullableValue<short>("MaleLiveborn");
            if (result.MaleLivebornNumber != null)
            {
                result.FemaleLivebornNumber = result.LivebornNumber - result.MaleLivebornNumber.Value;
            }
            result.AdoptedNumber = dataReader.GetValue<short>("Adopted");
            result.RemovedNumber = dataReader.GetValue<short>("Removed");
            result.DeadNumber = dataReader.GetValue<short>("Dead");
            result.KeptNumber = dataReader.GetNullableValue<short>("Kept");
            result.LivebornTotalWeight = dataReader.GetNullableValue<decimal>("LivebornWeight");

            result.OperatorId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            result.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            // This mapping sets ForceCoveringCreation to true for every farrowing it reads.
            result.ForceCoveringCreation = true;
            result.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
            return result;
        }

        /// <summary>
        /// Création d'une truie pour mise à bas à partir des valeurs contenues dans le datareader.
        /// </summary>
        /// <param name="dataReader">Le datareader.</param>
        /// <returns>La truie crée</returns>
        private static SowToFarrow CreateSowToFarrowEntity(DataAccessReaderResult dataReader)
        {
            // Maps a row of LoadSowsToFarrow. The last-event kind and nature arrive as stored data
            // strings and are turned back into enums with EnumHelper.GetValueOfEnum.
            SowToFarrow sow = new SowToFarrow();

            sow.Id = dataReader.GetGuidValue("BreederId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            sow.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            sow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            sow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            sow.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            sow.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            sow.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return sow;
        }

        /// <summary>
        /// Création d'une truie pour mise à bas à partir des valeurs contenues dans le datareader.
        /// </summary>
        /// <param name="dataReader">Le datareader.</param>
        /// <returns>La truie crée</returns>
        private static FarrowingSow CreateFarrowingSowEntity(DataAccessReaderResult dataReader)
        {
            // Maps rows of both LoadSows queries, which alias the breeder id as SowId. ToCull is
            // read as a non-null bool.
            FarrowingSow sow = new FarrowingSow();

            sow.Id = dataReader.GetGuidValue("SowId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            sow.ToCull = dataReader.GetValue<bool>("ToCull");
            return sow;
        }

        /// <summary>
        /// Création d'un evenement de truie à partir des valeurs contenues dans le datareader.
        /// </summary>
        /// <param name="dataReader">Le datareader contenant les données.</param>
        /// <returns>L'evenement crée.</returns>
        private static BreedingEvent CreateBreedingEventEntity(DataAccessReaderResult dataReader)
        {
            // Maps rows of LoadBreedingEvents. BatchId, Parity and LocalizationId may be NULL,
            // while ProductionUnitId and BreederId are read as non-null guids.
            BreedingEvent eventInfo = new BreedingEvent();

            eventInfo.Id = dataReader.GetGuidValue("Id");
            eventInfo.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            eventInfo.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            eventInfo.BreederId = dataReader.GetGuidValue("BreederId");
            eventInfo.EventDate = dataReader.GetValue<DateTime>("EventDate");
            // Kind and Nature are converted from their stored data strings, the same
            // representation the queries build with GetDataValue.
            eventInfo.Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            eventInfo.Parity = dataReader.GetNullableValue<short>("Parity");
            eventInfo.Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            eventInfo.IsReal = dataReader.GetValue<Boolean>("IsReal");
            eventInfo.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return eventInfo;
        }


        #endregion
    }
}
