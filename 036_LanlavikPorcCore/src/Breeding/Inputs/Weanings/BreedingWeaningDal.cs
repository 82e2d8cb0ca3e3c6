/*
 * Reads and writes sow and piglet weaning data for a production unit in SQL Server; queries run
 * inside a PODataAccessSession bound to a BusinessResult, and later steps are guarded by that
 * result's IsSuccess. Three read paths build sows to wean, sows eligible for weaning with their
 * litter context, and recorded weanings. Each read path then enriches its entities with sows
 * groups, remarks, mortality, piglet treatments or tattoo counts. Writes store the breeding event
 * first, then the regular or adoptive detail row, then farrowing, remark and mortality data.
 * UpdateWeaningFromSows copies sow context onto incoming weanings and runs duplicate and presence
 * checks; deletion clears interspersed events and detail rows before the events themselves.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;

    /// <summary>
    /// Méthodes d'accès aux données pour les sevrages truies/porcelets.
    /// </summary>
    internal static class BreedingWeaningDal
    {
        /// <summary>
        /// Charge la liste des truies à sevrer de l'unité de production.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="filter">Filtre.</param>
        /// <param name="today">Date courante.</param>
        /// <returns>Les truies à sevrer.</returns>
        internal static BusinessResult<List<SowToWean>> LoadSowsToWean(int domainId, Guid productionUnitId, SowToWeanParams filter, DateTime today)
        {
            // Value is set to an empty list before any check. A caller therefore gets an empty
            // list, not null, both when the production unit is rejected and when the query fails.
            BusinessResult<List<SowToWean>> result = new BusinessResult<List<SowToWean>>();
            result.Value = new List<SowToWean>();

            // -- Contrôles:

            // Il faut une unité de production en paramètre.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                // When GuidHelper reports the production unit id as null or empty, this error is
                // returned at once, before any session or query is created.
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
                return result;
            }

            // The session receives result itself. The IsSuccess test after ExecuteReader reads
            // that same object, so whatever the session records there decides whether any row is
            // mapped.
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // The command starts with empty text because the SQL is assembled in pieces below.
                // CommandText is assigned only once, after every optional fragment has been
                // appended and string.Format has filled in the enum codes.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(string.Empty))
                {
                    // Base query: one row per livestock entry of a breeder in the unit, joined to
                    // its unit-level record and to the breeder. The inner join on the last event
                    // of the last parity drops any sow that has no such event.
                    // LastEventLastParityBatchId is kept only when that event was recorded in the
                    // same production unit as the livestock row; otherwise it comes back NULL. The
                    // placeholders in the fragments appended below are filled by the Format call.
                    string sqlSelect = @"
                        SELECT b.Id as BreederId, b.AdditionalNo, p.RegisterNo , p.EarTagNo, p.LocalizationId
                            , l.EntryDate		    						-- Informations d'entrée 
                            , l.EntryParity
                            , l.OutputDate      							-- Informations de sortie
                            , bep.EventDate As LastEventLastParityDate		-- Dernier evt du dernier rang                    
                            , bep.Kind As LastEventLastParityKind
                            , bep.Nature As LastEventLastParityNature
                            , bep.Parity As LastEventLastParityParity
                            , CASE When bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE NULL END AS LastEventLastParityBatchId	-- La bande de l'UP courante.
                    FROM PO.Livestock l
                    INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId 
                        AND p.ProductionUnitId = l.ProductionUnitId 
                        AND p.BreederId = l.BreederId
                    INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                        AND b.Id = l.BreederId
                    INNER JOIN po.BreedingEvent bep                           -- Dernier évènement du dernier rang
                        ON bep.DomainId=l.DomainId	
                        AND bep.BreederId = l.BreederId  
                        AND bep.Id = l.LastEventLastParityId";

                    // The localization restriction is added only when a filter exists and its
                    // LocalizationIds list is not empty; otherwise sows of every localization are
                    // returned. The inner join against the table parameter keeps rows whose
                    // unit-level LocalizationId is listed.
                    if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        sqlSelect += " INNER JOIN @localizationIds loc ON loc.DomainId = p.DomainId AND loc.Id = p.LocalizationId ";

                        // The parameter name must match @localizationIds in the fragment above.
                        // The helper receives the domain and the unit as well as the ids.
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    // The CROSS APPLY belongs to the FROM clause, so it has to be appended before
                    // the WHERE text below. It is added under the same condition as the lactation
                    // criterion further down, which keeps the Farrowing alias present whenever
                    // that criterion refers to it.
                    if (filter != null && (filter.LactationDurationMin.HasValue || filter.LactationDurationMin.HasValue))
                    {
                        // MAX without GROUP BY always yields exactly one row, so this apply
                        // removes no sow by itself. It takes the sow's latest farrowing across
                        // every unit and parity, and yields NULL when she has none. That NULL then
                        // fails the date comparison in the lactation criterion, which excludes the
                        // sow.
                        sqlSelect += @" CROSS APPLY (SELECT MAX(be.EventDate) AS FarrowingMaxDate 
                            FROM PO.BreedingEvent be 
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId  = l.BreederId
                                AND be.Kind = '{1}') AS Farrowing";
                    }

                    // Base filter: the unit's females still present (no output date) whose last
                    // event of the last parity is either a farrowing or a weaning of partial
                    // nature. A sow whose last event is a weaning of any other nature is not
                    // offered. Placeholders {0} to {3} here, and {1} in the apply fragment, are
                    // filled by the Format call.
                    sqlSelect += @" WHERE l.DomainId = @domainId 
                                    AND l.ProductionUnitId = @productionUnitId 
                                    AND b.Sex = '{0}'    
                                    AND l.OutputDate IS NULL
                                    AND (bep.Kind = '{1}'
                                        OR (bep.Kind = '{2}' AND bep.Nature = '{3}')) ";

                    // Every criterion below is appended after the base WHERE with AND, so each one
                    // can only narrow the result.
                    if (filter != null)
                    {
                        // Critère de groupe de truies.
                        if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                        {
                            // The IN subquery keeps a sow that belongs to at least one of the
                            // listed groups in the same unit. A sow in several listed groups still
                            // yields one row, because an IN test does not multiply the rows of the
                            // outer query.
                            sqlSelect += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";

                            dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                        }

                        // Critère sur la bande courante.
                        if (filter.BatchId.HasValue)
                        {
                            // The batch is compared against bep.BatchId directly. It is not
                            // compared against the LastEventLastParityBatchId column, which is
                            // masked to NULL for events of another unit.
                            sqlSelect += " AND bep.BatchId = @batchId";
                            dataCommand.SetParam("batchId", filter.BatchId);
                        }

                        // Critère sur la durée de lactation de la mise-bas précédente
                        if (filter.LactationDurationMin.HasValue || filter.LactationDurationMin.HasValue)
                        {
                            // Keeps sows whose latest farrowing lies strictly before @dateFrom and
                            // more than lactationDurationMin days before it. Example: a farrowing
                            // on day 0 and @dateFrom on day 30 with a minimum of 21 give DATEDIFF
                            // 30 > 21, so the sow is kept. A minimum of 30 gives 30 > 30, which is
                            // false, so she is dropped: the bound is strict.
                            sqlSelect += @" AND Farrowing.FarrowingMaxDate < @dateFrom 
                                          AND DATEDIFF(DAY, Farrowing.FarrowingMaxDate, @dateFrom) > @lactationDurationMin";

                            // Without a filter DateFrom, the today argument supplied by the caller
                            // becomes the reference date for the lactation duration.
                            dataCommand.SetParam("dateFrom", filter.DateFrom.HasValue ? filter.DateFrom : today);
                            dataCommand.SetParam("lactationDurationMin", filter.LactationDurationMin);
                        }
                    }

                    // Rows are sorted by the stored kind and nature codes, then by event date,
                    // parity and register number. Whether farrowing rows rank before or after
                    // partial-weaning rows follows those stored codes.
                    sqlSelect += @" ORDER BY bep.Kind, bep.Nature, bep.EventDate, bep.Parity, p.RegisterNo ";

                    // Format runs after every fragment has been appended because the apply and
                    // WHERE fragments both use placeholder {1}. string.Format reads any brace in
                    // the text as a format item, so a literal brace added to a fragment would need
                    // doubling. The trailing comments map each index to its enum value.
                    dataCommand.CommandText = string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        sqlSelect,
                        EnumHelper.GetDataValue(Sex.Female),                           // 0 : femelle
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),          // 1 : mise bas
                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),            // 2 : sevrage
                        EnumHelper.GetDataValue(BreedingEventNature.Partial));         // 3 : partiel

                    // @domainId and @productionUnitId are needed by every variant of the query.
                    // The batch, dateFrom and lactation parameters were added above only together
                    // with the fragments that use them.
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        // Rows are mapped only while result reports success; otherwise Value stays
                        // the empty list created at the start.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // CreateSowToWeanEntity reads columns by alias, so a column
                                // renamed in the SELECT above must also be renamed there.
                                result.Value.Add(CreateSowToWeanEntity(reader));
                            }
                        }
                    }
                }

                // Complete is called here without testing IsSuccess; the write methods below call
                // it only after checking IsSuccess.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des truies en sevrage dont le numéro de registre commence par le texte transmis.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="preferenceLimit">Limites du paragrammage à intervalle saillie/avortement pour adoption</param>
        /// <param name="text">Texte au départ du traitement.</param>
        /// <param name="nb"> Nombre de lignes à afficher. </param>
        /// <returns>La liste de truies en sevrage.</returns>
        internal static BusinessResult<List<WeaningSow>> LoadWeaningSows(int domainId, Guid productionUnitId, PreferenceLimit preferenceLimit, string text, int nb)
        {
            // As in LoadSowsToWean, Value starts as an empty list, so callers never receive null.
            BusinessResult<List<WeaningSow>> result = new BusinessResult<List<WeaningSow>>();
            result.Value = new List<WeaningSow>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Query: one row per breeder of the unit, with its livestock row, its last event
                // (LastEventId) and its last event of the last parity. Farrowing with litter and
                // tattoo counts, abortion and partial weaning are joined on the last event's
                // parity, and adoptive weanings are counted per parity. lastCovering is the sow's
                // latest covering in any unit, and WeaningPreviousEvent is her latest same-unit
                // event strictly before the last event date. BatchId and Parity come from the
                // farrowing, or from the abortion when no farrowing matches.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(
                    @"
                    SELECT TOP(@nb) pb.BreederId as SowId, pb.RegisterNo, b.AdditionalNo, b.BirthDate, b.ToCull, pb.LocalizationId as CurrentLocalizationId
                        , l.EntryDate, l.EntryNature, l.EntryParity					 -- Informations d'entrée
                        , l.OutputDate, l.OutputNature		                         -- Informations de sortie
                        , lastEventLastParity.EventDate AS LastEventLastParityDate   -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , lastEvent.EventDate AS LastEventDate			             -- Informations du dernier évènement repro en date
                        , lastEvent.Kind AS LastEventKind
                        , lastEvent.Nature AS LastEventNature
                        , lastEvent.Parity AS LastEventParity
                        , lastEvent.LocalizationId as LocalizationId
                        , l.LastEventId
                        , p.EventDate as PartialWeaningDate
	                    , weaning.WeanedBy
	                    , weaning.WeanedOf
	                    , a.AdoptiveWeaned
                        , lastCovering.EventDate as CoveringDate
                        , abortion.EventDate as AbortionDate
	                    , f.Id as FarrowingId, f.EventDate as FarrowingDate, f.BatchId as FarrowingBatchId
                        , Case When f.BatchId is null Then abortion.BatchId Else f.BatchId End as BatchId
                        , Case When f.Parity is null Then abortion.Parity Else f.Parity End as Parity
                        , farrowing.Liveborn, farrowing.Stillborn, farrowing.Mummified, farrowing.Adopted
                        , farrowing.Removed, farrowing.Dead, farrowing.Kept
                        , WeaningPreviousEvent.EventDate as PreviousEventDate, WeaningPreviousEvent.Kind as PreviousEventKind 
                        , WeaningPreviousEvent.Nature as PreviousEventNature
                        , tat.Number as TattooingNumber, tat.FemalesTattooingNumber, tat.MalesTattooingNumber, tat.StillbornsTattooingNumber
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                           ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId

                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId

                        LEFT OUTER JOIN PO.BreedingEvent lastEvent ON l.DomainId = lastEvent.DomainId           -- Dernier évènement du rang
                            AND l.LastEventId = lastEvent.Id

                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId  -- Dernier évènement de l'animal
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id
	
	                    LEFT OUTER JOIN PO.BreedingEvent f ON l.DomainId = f.DomainId                           -- Mise bas
                            AND l.BreederId = f.BreederId AND lastEvent.Parity = f.Parity AND f.Kind = '{1}'
        
                        LEFT OUTER JOIN PO.BreedingFarrowing farrowing ON f.DomainId = farrowing.DomainId       -- Mise bas
		                    AND f.Id = farrowing.BreedingEventId

                        LEFT OUTER JOIN -- Nombre de tatoués
                            (SELECT DomainId, BreedingEventId, Count(*) as Number
                               , Sum(Case When Sex = 'F' And IsStillborn = '0' Then 1 Else 0 End) As FemalesTattooingNumber
                               , Sum(Case When Sex = 'M' And IsStillborn = '0' Then 1 Else 0 End) As MalesTattooingNumber
                               , Sum(Case When IsStillborn = '1' Then 1 Else 0 End) As StillbornsTattooingNumber
                              FROM PO.TATTOOING 
                             GROUP BY DomainId, BreedingEventId) as tat
                            ON f.DomainId = tat.DomainId AND f.Id = tat.BreedingEventId

	                    LEFT OUTER JOIN PO.BreedingEvent abortion ON l.DomainId = abortion.DomainId             -- Avortement
                            AND l.BreederId = abortion.BreederId AND lastEvent.Parity = abortion.Parity AND abortion.Kind = '{2}'
    
                        OUTER APPLY (SELECT TOP 1 EventDate
                                    FROM PO.BreedingEvent be 
                                    WHERE be.DomainId = b.DomainId 
                                        AND be.BreederId = b.Id
                                        AND be.kind = '{6}'
                                    ORDER BY be.EventDate DESC) as lastCovering         -- Dernière Saillie

                        LEFT OUTER JOIN PO.BreedingEvent p ON l.DomainId = p.DomainId   -- Sevrage partiel
		                    AND l.BreederId = p.BreederId AND lastEvent.Parity = p.Parity AND p.Kind = '{3}' AND p.Nature = '{4}'
        
                        LEFT OUTER JOIN PO.BreedingWeaning weaning ON p.DomainId = weaning.DomainId   -- Sevrage partiel
		                    AND p.Id = weaning.BreedingEventId
		
	                    LEFT OUTER JOIN -- Sevrage adoptif
		                    ( SELECT DomainId, BreederId, Parity, Count(*) as AdoptiveWeaned 
		                      FROM PO.BreedingEvent 
		                      WHERE Kind = '{3}' AND Nature = '{5}'
		                      GROUP BY DomainId, BreederId, Parity ) as a
		                     ON l.DomainId = a.DomainId AND l.BreederId = a.BreederId AND lastEvent.Parity = a.Parity
        		
                    OUTER APPLY 
		                (SELECT TOP 1 be.EventDate, be.Kind, be.Nature
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = lastEvent.DomainId
                            AND be.ProductionUnitId = lastEvent.ProductionUnitId
			                AND be.BreederId = lastEvent.BreederId
                            AND be.EventDate < lastEvent.EventDate
                            ORDER BY be.EventDate DESC) as WeaningPreviousEvent

                    WHERE pb.DomainId = @domainId 
	                    AND pb.ProductionUnitId = @productionUnitId 
                        AND b.Sex = '{0}'
                        AND l.OutputDate IS NULL
                        AND l.LastEventId IS NOT NULL 
                        AND (lastEvent.Kind = '{1}' OR lastEvent.Kind = '{3}' OR (lastEvent.Kind = '{2}' and DATEDIFF(DAY,lastCovering.EventDate,abortion.EventDate) >= @ageMin ))
                        AND lastEvent.ProductionUnitId = @productionUnitId
                        AND (a.AdoptiveWeaned IS NULL OR a.AdoptiveWeaned < 2)
                        AND SUBSTRING(pb.RegisterNo, 1, LEN(@text)) = @text
                    ORDER BY pb.RegisterNo ",
                    EnumHelper.GetDataValue(Sex.Female),                    // 0
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),   // 1
                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),    // 2
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),     // 3
                    EnumHelper.GetDataValue(BreedingEventNature.Partial),   // 4
                    EnumHelper.GetDataValue(BreedingEventNature.Adoptive),  // 5
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)     // 6
                    ))
                {
                    // The WHERE clause keeps living females of the unit whose last event, recorded
                    // in this unit, is a farrowing, a weaning, or an abortion far enough after the
                    // last covering. They must also have fewer than two adoptive weanings in that
                    // parity; a NULL count, meaning none, passes.
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);
                    // SUBSTRING(RegisterNo, 1, LEN(@text)) = @text is a prefix match: with text
                    // '12', register number '1234' matches and '312' does not.
                    dataCommand.SetParam("text", text);
                    // TOP(@nb) is applied after ORDER BY RegisterNo, so the query returns the
                    // first nb matching register numbers in sort order.
                    dataCommand.SetParam("nb", nb);
                    // An abortion qualifies only when DATEDIFF in days from the last covering to
                    // the abortion reaches this limit. Example: a covering on day 0, an abortion
                    // on day 40 and a limit of 35 give 40 >= 35, so the sow is listed. With no
                    // covering the difference is NULL and the sow is not listed. preferenceLimit
                    // is dereferenced here, so it must not be null.
                    dataCommand.SetParam("ageMin", preferenceLimit.CoveringAbortionForAdoptionIntervalMin);

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // CreateWeaningSowEntity is shared with the sow-id overload below,
                                // so both SELECT lists must expose every column it reads.
                                WeaningSow weaning = CreateWeaningSowEntity(reader);
                                result.Value.Add(weaning);
                            }
                        }
                    }
                }

                // Charge les groupes de truies.
                var ids = result.Value.Select((weaning) => { return weaning.Id; }).Distinct().ToList();
                // Sow ids are deduplicated before the lookup. The returned dictionary maps a sow
                // to the ids of its groups in this unit.
                BusinessResult<Dictionary<Guid, List<Guid>>> loadSowsGroupsOfSowsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, ids);
                result.Merge(loadSowsGroupsOfSowsResult);
                if (result.IsSuccess)
                {
                    foreach (var weaning in result.Value)
                    {
                        // A sow absent from the dictionary, or a null dictionary, leaves
                        // SowsGroupIds as the entity created it.
                        if (loadSowsGroupsOfSowsResult.Value != null && loadSowsGroupsOfSowsResult.Value.ContainsKey(weaning.Id))
                        {
                            weaning.SowsGroupIds = loadSowsGroupsOfSowsResult.Value[weaning.Id];
                        }
                    }
                }

                // Charge les remarques et informations de mortalité sur les porcelets
                BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> pigletMortalityValueSows = null;
                // Both variables stay null unless their loads run, which lets the attachment loop
                // further down skip them when an earlier step failed.
                BusinessResult<Dictionary<Guid, RemarkValues>> pigletRemarkValueSows = null;
                if (result.IsSuccess)
                {
                    // Piglet remarks, mortality and treatments are stored against the farrowing
                    // event, so only sows with a FarrowingId contribute keys.
                    List<Guid> farrowingIds = result.Value.Where((item) => { return item.FarrowingId.HasValue; }).Select((item) => { return item.FarrowingId.Value; }).ToList();
                    pigletMortalityValueSows = PigletMortalityDal.LoadPigletMortalityValues(domainId, farrowingIds, false);
                    result.Merge(pigletMortalityValueSows);

                    if (result.IsSuccess)
                    {
                        // Piglet remarks use the Farrowing concept with the Piglet sub-concept and
                        // come back keyed by farrowing id.
                        pigletRemarkValueSows = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Farrowing, RemarkSubConceptKind.Piglet, farrowingIds);
                        result.Merge(pigletRemarkValueSows);
                    }

                    // Charge les informations sur les traitements des porcelets.
                    if (result.IsSuccess)
                    {
                        // Treatments are requested by farrowing id, and each returned item carries
                        // that farrowing as its BreedingEventId.
                        var loadPigletHealthTreatmentsResult = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainId, farrowingIds);
                        result.Merge(loadPigletHealthTreatmentsResult);
                        if (result.IsSuccess)
                        {
                            foreach (var pigletTreatment in loadPigletHealthTreatmentsResult.Value)
                            {
                                // Each treatment goes to the first loaded sow whose FarrowingId
                                // equals its BreedingEventId, and a treatment matching no sow is
                                // skipped. The lookup scans the whole sow list once per treatment.
                                WeaningSow weaningSow = result.Value.FirstOrDefault((item) => { return GuidHelper.IsEqual(item.FarrowingId, pigletTreatment.BreedingEventId); });
                                if (weaningSow != null)
                                {
                                    // Keeps the latest treatment date seen so far. Example:
                                    // treatments dated day 3, then day 5, then day 4 leave
                                    // MaxPigletHealthTreatmentDate at day 5.
                                    if (!weaningSow.MaxPigletHealthTreatmentDate.HasValue || DateHelper.IsGreaterThan(pigletTreatment.TreatmentDate, weaningSow.MaxPigletHealthTreatmentDate))
                                    {
                                        weaningSow.MaxPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                                    }

                                    // Treatments covering only part of the litter are listed one
                                    // by one, while those for all piglets only feed the maximum
                                    // date. TreatmentDate.Value and PigletNumber.Value throw
                                    // InvalidOperationException if either is null for such a
                                    // treatment.
                                    if (!pigletTreatment.AllPiglets)
                                    {
                                        // Ajoute l'information.
                                        weaningSow.PigletHealthTreatments.Add(
                                            new WeaningPigletHealthTreatment()
                                            {
                                                Id = pigletTreatment.Id,
                                                TreatmentDate = pigletTreatment.TreatmentDate.Value,
                                                PigletNumber = pigletTreatment.PigletNumber.Value
                                            });
                                    }
                                }
                            }
                        }
                    }
                }

                // Mortality and remarks are attached only after every load has succeeded. Sows
                // without a farrowing keep their default values.
                if (result.IsSuccess)
                {
                    foreach (WeaningSow weaningSow in result.Value)
                    {
                        if (weaningSow.FarrowingId.HasValue)
                        {
                            // Charge la mortalité des porcelets
                            if (pigletMortalityValueSows != null)
                            {
                                // The dictionary keys are farrowing ids, the same ids that were
                                // sent to the loads above.
                                if (pigletMortalityValueSows.Value.Keys.Contains((Guid)weaningSow.FarrowingId))
                                {
                                    weaningSow.PigletMortalityValues = pigletMortalityValueSows.Value[(Guid)weaningSow.FarrowingId];
                                }
                            }

                            // Charge les remarques des porcelets
                            if (pigletRemarkValueSows != null)
                            {
                                if (pigletRemarkValueSows.Value.Keys.Contains((Guid)weaningSow.FarrowingId))
                                {
                                    weaningSow.PigletRemarkValues = pigletRemarkValueSows.Value[(Guid)weaningSow.FarrowingId];
                                }
                            }
                        }
                    }
                }

                // Complete is reached regardless of the enrichment outcome; errors travel back to
                // the caller in result.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des truies sevrées liées aux identifiants transmis en paramètre.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="sowIds">Identifiants des truies.</param>
        /// <returns>Les truies du sevrage.</returns>
        public static BusinessResult<List<WeaningSow>> LoadWeaningSows(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            // Value starts as an empty list, as in the other loaders.
            var result = new BusinessResult<List<WeaningSow>>();
            result.Value = new List<WeaningSow>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Same columns as the prefix search minus AdditionalNo, but driven by @tableIds.
                // Only requested sows with a livestock row in @productionUnitId return, with no
                // test on sex, output date, last event kind, register number or count. Farrowing,
                // abortion, partial weaning and last-parity events must also belong to the unit,
                // while adoptive weanings are still counted across units. Placeholder numbers
                // differ from the prefix search ({0} is covering here), so check the argument list
                // below with any edit.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(
                    @"
                    SELECT pb.BreederId as SowId, pb.RegisterNo, b.BirthDate, b.ToCull, pb.LocalizationId as CurrentLocalizationId
                        , l.EntryDate, l.EntryNature, l.EntryParity					 -- Informations d'entrée
                        , l.OutputDate, l.OutputNature		                         -- Informations de sortie
                        , lastEventLastParity.EventDate AS LastEventLastParityDate   -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , lastEvent.EventDate AS LastEventDate			             -- Informations du dernier évènement repro en date
                        , lastEvent.Kind AS LastEventKind
                        , lastEvent.Nature AS LastEventNature
                        , lastEvent.Parity AS LastEventParity
                        , lastEvent.LocalizationId as LocalizationId
                        , lastEvent.Id as LastEventId
                        , p.EventDate as PartialWeaningDate
	                    , weaning.WeanedBy
	                    , weaning.WeanedOf
	                    , a.AdoptiveWeaned
                        , lastCovering.EventDate as CoveringDate
                        , abortion.EventDate as AbortionDate
	                    , f.Id as FarrowingId
                        , Case When f.BatchId is null Then abortion.BatchId Else f.BatchId End as BatchId
                        , Case When f.Parity is null Then abortion.Parity Else f.Parity End as Parity
                        , f.EventDate as FarrowingDate, f.BatchId as FarrowingBatchId, farrowing.Liveborn, farrowing.Stillborn
	                    , farrowing.Mummified, farrowing.Adopted, farrowing.Removed, farrowing.Dead, farrowing.Kept
                        , WeaningPreviousEvent.EventDate as PreviousEventDate, WeaningPreviousEvent.Kind as PreviousEventKind 
                        , WeaningPreviousEvent.Nature as PreviousEventNature
                        , tat.Number as TattooingNumber, tat.FemalesTattooingNumber, tat.MalesTattooingNumber, tat.StillbornsTattooingNumber

                    FROM @tableIds t

                    INNER JOIN PO.Breeder b
                        ON t.DomainId = b.DomainId AND t.Id = b.Id

                    INNER JOIN PO.ProductionUnitBreeder pb
                        ON b.DomainId = pb.DomainId AND pb.ProductionUnitId = @productionUnitId AND b.Id = pb.BreederId

                    INNER JOIN PO.Livestock l
                        ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId

                    LEFT OUTER JOIN PO.BreedingEvent lastEvent ON l.DomainId = lastEvent.DomainId           -- Dernier évènement du rang
                            AND l.LastEventId = lastEvent.Id
                    
                    LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId -- Dernier évènement de l'animal
                        AND l.ProductionUnitId = lastEventLastParity.ProductionUnitId
                        AND l.BreederId = lastEventLastParity.BreederId 
                        AND l.LastEventLastParityId = lastEventLastParity.Id
	
	                LEFT OUTER JOIN PO.BreedingEvent f ON l.DomainId = f.DomainId AND l.ProductionUnitId = f.ProductionUnitId  -- Mise bas
                        AND l.BreederId = f.BreederId AND lastEvent.Parity = f.Parity AND f.Kind = '{1}'
        
                    LEFT OUTER JOIN PO.BreedingFarrowing farrowing ON f.DomainId = farrowing.DomainId  -- Mise bas
		                AND f.Id = farrowing.BreedingEventId

                    LEFT OUTER JOIN -- Nombre de tatoués
                        (SELECT DomainId, BreedingEventId, Count(*) as Number 
                               , Sum(Case When Sex = 'F' And IsStillborn = '0' Then 1 Else 0 End) As FemalesTattooingNumber
                               , Sum(Case When Sex = 'M' And IsStillborn = '0' Then 1 Else 0 End) As MalesTattooingNumber
                               , Sum(Case When IsStillborn = '1' Then 1 Else 0 End) As StillbornsTattooingNumber
                            FROM PO.TATTOOING 
                            GROUP BY DomainId, BreedingEventId) as tat
                        ON f.DomainId = tat.DomainId AND f.Id = tat.BreedingEventId

	                LEFT OUTER JOIN PO.BreedingEvent abortion ON l.DomainId = abortion.DomainId AND l.ProductionUnitId = abortion.ProductionUnitId    -- Avortement
                        AND l.BreederId = abortion.BreederId AND lastEvent.Parity = abortion.Parity AND abortion.Kind = '{2}'
    
                    OUTER APPLY (SELECT TOP 1 EventDate
                                FROM PO.BreedingEvent be 
                                WHERE be.DomainId = b.DomainId 
                                    AND be.BreederId = b.Id
                                    AND be.kind = '{0}'
                                ORDER BY be.EventDate DESC) as lastCovering         -- Dernière Saillie

                    LEFT OUTER JOIN PO.BreedingEvent p ON l.DomainId = p.DomainId AND l.ProductionUnitId = p.ProductionUnitId   -- Sevrage partiel
		                AND l.BreederId = p.BreederId AND lastEvent.Parity = p.Parity AND p.Kind = '{3}' AND p.Nature = '{4}'
        
                    LEFT OUTER JOIN PO.BreedingWeaning weaning ON p.DomainId = weaning.DomainId -- Sevrage partiel
		                AND p.Id = weaning.BreedingEventId
		
	                LEFT OUTER JOIN     -- Sevrage adoptif
		                ( SELECT DomainId, BreederId, Parity, Count(*) as AdoptiveWeaned 
		                    FROM PO.BreedingEvent 
		                    WHERE Kind = '{3}' AND Nature = '{5}'
		                    GROUP BY DomainId, BreederId, Parity ) as a
		                    ON l.DomainId = a.DomainId AND l.BreederId = a.BreederId AND lastEvent.Parity = a.Parity 
                    OUTER APPLY 
		                (SELECT TOP 1 be.EventDate, be.Kind, be.Nature
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = lastEvent.DomainId
                            AND be.ProductionUnitId = lastEvent.ProductionUnitId
			                AND be.BreederId = lastEvent.BreederId
                            AND be.EventDate < lastEvent.EventDate
                            ORDER BY be.EventDate DESC) as WeaningPreviousEvent
",
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),    // 0
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),   // 1
                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),    // 2
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),     // 3
                    EnumHelper.GetDataValue(BreedingEventNature.Partial),   // 4
                    EnumHelper.GetDataValue(BreedingEventNature.Adoptive)   // 5
                    ))
                {
                    // The domain reaches this query only through the table parameter rows
                    // (t.DomainId); the SQL has no @domainId parameter.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));
                    dataCommand.SetParam("productionUnitId", productionUnitId);

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                WeaningSow weaningSow = CreateWeaningSowEntity(reader);
                                result.Value.Add(weaningSow);
                            }
                        }
                    }
                }

                // Charge les groupes de truies.
                BusinessResult<Dictionary<Guid, List<Guid>>> loadSowsGroupsOfSowsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                result.Merge(loadSowsGroupsOfSowsResult);
                if (result.IsSuccess)
                {
                    foreach (var weaning in result.Value)
                    {
                        if (loadSowsGroupsOfSowsResult.Value != null && loadSowsGroupsOfSowsResult.Value.ContainsKey(weaning.Id))
                        {
                            weaning.SowsGroupIds = loadSowsGroupsOfSowsResult.Value[weaning.Id];
                        }
                    }
                }

                // Charge les informations sur les traitements des porcelets et les remarques et informations de mortalité.
                BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> pigletMortalityValueSows = null;
                BusinessResult<Dictionary<Guid, RemarkValues>> pigletRemarkValueSows = null;
                if (result.IsSuccess)
                {
                    // From here the enrichment repeats that of the prefix search: mortality,
                    // piglet remarks and treatments, all keyed by farrowing id, each step guarded
                    // by IsSuccess.
                    List<Guid> farrowingIds = result.Value.Where((item) => { return item.FarrowingId.HasValue; }).Select((item) => { return item.FarrowingId.Value; }).ToList();
                    pigletMortalityValueSows = PigletMortalityDal.LoadPigletMortalityValues(domainId, farrowingIds, false);
                    result.Merge(pigletMortalityValueSows);

                    if (result.IsSuccess)
                    {
                        pigletRemarkValueSows = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Farrowing, RemarkSubConceptKind.Piglet, farrowingIds);
                        result.Merge(pigletRemarkValueSows);
                    }

                    if (result.IsSuccess)
                    {
                        var loadPigletHealthTreatmentsResult = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainId, farrowingIds);
                        result.Merge(loadPigletHealthTreatmentsResult);
                        if (result.IsSuccess)
                        {
                            foreach (var pigletTreatment in loadPigletHealthTreatmentsResult.Value)
                            {
                                // The matching is the same as in the prefix search: the first sow
                                // whose FarrowingId equals the treatment's BreedingEventId
                                // receives the treatment.
                                WeaningSow weaningSow = result.Value.FirstOrDefault((item) => { return GuidHelper.IsEqual(item.FarrowingId, pigletTreatment.BreedingEventId); });
                                if (weaningSow != null)
                                {
                                    if (!weaningSow.MaxPigletHealthTreatmentDate.HasValue || DateHelper.IsGreaterThan(pigletTreatment.TreatmentDate, weaningSow.MaxPigletHealthTreatmentDate))
                                    {
                                        weaningSow.MaxPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                                    }

                                    // Only partial-litter treatments are listed, and each one must
                                    // carry both a date and a piglet number.
                                    if (!pigletTreatment.AllPiglets)
                                    {
                                        // Ajoute l'information.
                                        weaningSow.PigletHealthTreatments.Add(
                                            new WeaningPigletHealthTreatment()
                                            {
                                                Id = pigletTreatment.Id,
                                                TreatmentDate = pigletTreatment.TreatmentDate.Value,
                                                PigletNumber = pigletTreatment.PigletNumber.Value
                                            });
                                    }
                                }
                            }
                        }
                    }
                }

                // Attachment runs only when every load succeeded; a load that never ran leaves its
                // variable null and is skipped.
                if (result.IsSuccess)
                {
                    foreach (WeaningSow weaningSow in result.Value)
                    {
                        if (weaningSow.FarrowingId.HasValue)
                        {
                            // Charge la mortalité des porcelets
                            if (pigletMortalityValueSows != null)
                            {
                                if (pigletMortalityValueSows.Value.Keys.Contains((Guid)weaningSow.FarrowingId))
                                {
                                    weaningSow.PigletMortalityValues = pigletMortalityValueSows.Value[(Guid)weaningSow.FarrowingId];
                                }
                            }

                            // Charge les remarques des porcelets
                            if (pigletRemarkValueSows != null)
                            {
                                if (pigletRemarkValueSows.Value.Keys.Contains((Guid)weaningSow.FarrowingId))
                                {
                                    weaningSow.PigletRemarkValues = pigletRemarkValueSows.Value[(Guid)weaningSow.FarrowingId];
                                }
                            }
                        }
                    }
                }

                // As in the other loaders, Complete does not depend on IsSuccess here.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des sevrages truies/porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="filter">Filtre.</param>
        /// <returns>Les sevrages truies/porcelets.</returns>
        internal static BusinessResult<List<BreedingWeaning>> LoadWeanings(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Value starts as an empty list, so callers never receive null.
            BusinessResult<List<BreedingWeaning>> result = new BusinessResult<List<BreedingWeaning>>();
            result.Value = new List<BreedingWeaning>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // One row per weaning event of the unit, partial ones excluded. Regular weanings
                // take counts and weight from BreedingWeaning and the same-parity farrowing;
                // adoptive ones take them from BreedingAdoptiveWeaning, with farrowing-only counts
                // NULL. PigletsAge is the farrowing-to-weaning day gap for regular weanings
                // (farrowing on day 2, weaning on day 30 gives 28) and the stored average age for
                // adoptive ones. The partial weaning is joined only for non-adoptive rows, and
                // AdoptiveWeaned, counted per unit and parity, defaults to 0.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(
                    @"
                    SELECT ew.Id as WeaningId, ew.BreederId, ew.BatchId, b.ToCull, pub.RegisterNo, ew.Parity, ew.LocalizationId
	                    , ew.EventDate as WeaningDate, ew.Nature as WeaningNature
                        , Case When ew.Nature!='{4}' Then DATEDIFF(DAY, f.EventDate, ew.EventDate) Else aw.WeanedAverageAge End as PigletsAge
                        , Case When ew.Nature!='{4}' Then w.WeanedBy Else aw.WeanedBy End as WeanedBy
                        , Case When ew.Nature!='{4}' Then w.WeanedOf Else null End as WeanedOf
                        , Case When ew.Nature!='{4}' Then w.WeanedTotalWeight Else aw.WeanedTotalWeight End as WeanedTotalWeight
                        , Case When ew.Nature!='{4}' Then w.OperatorThirdId Else aw.OperatorThirdId End as OperatorThirdId
                        , p.EventDate as PartialWeaningDate
                        , weaning.WeanedBy as PartialWeanedBy, weaning.WeanedOf as PartialWeanedOf
                        , Case When a.AdoptiveWeaned is null Then 0 Else a.AdoptiveWeaned End as AdoptiveWeaned
                        , WeaningPreviousEvent.EventDate as PreviousEventDate, WeaningPreviousEvent.Kind as PreviousEventKind 
                        , WeaningPreviousEvent.Nature as PreviousEventNature
                        , lastEvent.EventDate as LastEventDate, lastEvent.Kind as LastEventKind
                        , lastEvent.Nature as LastEventNature, lastEvent.Id as LastEventId
                        , f.Id as FarrowingId
                        , f.EventDate as FarrowingDate
                        , f.BatchId as FarrowingBatchId
                        , abortion.EventDate as AbortionDate
                        , Case When ew.Nature!='{4}' Then farrowing.Liveborn Else Null End as Liveborn
                        , Case When ew.Nature!='{4}' Then farrowing.Stillborn Else Null End as Stillborn
                        , Case When ew.Nature!='{4}' Then farrowing.Mummified Else Null End as Mummified
                        , Case When ew.Nature!='{4}' Then farrowing.Adopted Else aw.Adopted End as Adopted
                        , Case When ew.Nature!='{4}' Then farrowing.Removed Else aw.Removed End as Removed
                        , Case When ew.Nature!='{4}' Then farrowing.Dead Else aw.Dead End as Dead
                        , Case When ew.Nature!='{4}' Then farrowing.Kept Else Null End as Kept
                    FROM PO.BreedingEvent ew      
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = ew.DomainId AND b.Id = ew.BreederId

                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON pub.DomainId = ew.DomainId AND pub.ProductionUnitId = ew.ProductionUnitId AND pub.BreederId = ew.BreederId

                        LEFT OUTER JOIN PO.BreedingWeaning w 
                            ON w.DomainId = ew.DomainId AND w.BreedingEventId = ew.Id

                        LEFT OUTER JOIN PO.BreedingAdoptiveWeaning aw 
                            ON aw.DomainId = ew.DomainId AND aw.BreedingEventId = ew.Id
        
                        INNER JOIN PO.Livestock l
                            ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId

                        LEFT OUTER JOIN PO.BreedingEvent lastEvent ON l.DomainId = lastEvent.DomainId           -- Dernier évènement du rang
                            AND l.LastEventId = lastEvent.Id
 
                        LEFT OUTER JOIN PO.BreedingEvent f ON ew.DomainId = f.DomainId AND ew.ProductionUnitId = f.ProductionUnitId
                            AND ew.BreederId = f.BreederId AND ew.Parity = f.Parity AND f.Kind = '{0}'

                        LEFT OUTER JOIN PO.BreedingFarrowing farrowing ON f.DomainId = farrowing.DomainId
                            AND f.Id = farrowing.BreedingEventId

                        LEFT OUTER JOIN PO.BreedingEvent abortion ON ew.DomainId = abortion.DomainId AND ew.ProductionUnitId = abortion.ProductionUnitId
                            AND ew.BreederId = abortion.BreederId AND ew.Parity = abortion.Parity AND abortion.Kind = '{1}'

                        LEFT OUTER JOIN PO.BreedingEvent p ON ew.DomainId = p.DomainId AND ew.ProductionUnitId = p.ProductionUnitId
                            AND ew.BreederId = p.BreederId AND ew.Parity = p.Parity AND p.Kind = '{2}' AND p.Nature = '{3}' AND ew.Nature != '{4}'

                        LEFT OUTER JOIN PO.BreedingWeaning weaning ON p.DomainId = weaning.DomainId
                            AND p.Id = weaning.BreedingEventId

                        LEFT OUTER JOIN 
                            ( SELECT DomainId, ProductionUnitId, BreederId, Parity, Count(*) as AdoptiveWeaned 
		                      FROM PO.BreedingEvent 
		                      WHERE Kind = '{2}' AND Nature = '{4}'
		                      GROUP BY DomainId, ProductionUnitId, BreederId, Parity ) as a
                            ON ew.DomainId = a.DomainId AND ew.ProductionUnitId = a.ProductionUnitId AND ew.BreederId = a.BreederId AND ew.Parity = a.Parity
            
                        OUTER APPLY 
		                    (SELECT TOP 1 be.EventDate, be.Kind, be.Nature
                             FROM PO.BreedingEvent be
                             WHERE be.DomainId = ew.DomainId
                                AND be.ProductionUnitId = ew.ProductionUnitId
			                    AND be.BreederId = ew.BreederId
                                AND be.EventDate < ew.EventDate
                             ORDER BY be.EventDate DESC) as WeaningPreviousEvent
                    WHERE ew.DomainId = @domainId
                        AND ew.ProductionUnitId = @productionUnitId
                        AND ew.Kind = '{2}'
                        AND ew.Nature != '{3}'
                        AND (@weaningStartDate IS NULL OR ew.EventDate >= @weaningStartDate) 
                        AND (@weaningEndDate IS NULL OR ew.EventDate <= @weaningEndDate) 
                        AND (@batchId IS NULL OR ew.batchId = @batchId)

                    ORDER BY WeaningDate, pub.RegisterNo ",
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),   // 0
                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),    // 1
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),     // 2
                    EnumHelper.GetDataValue(BreedingEventNature.Partial),   // 3
                    EnumHelper.GetDataValue(BreedingEventNature.Adoptive)   // 4
                    ))
                {
                    // filter must not be null, since its fields are read unconditionally. A NULL
                    // start date, end date or batch switches that bound off through the IS NULL
                    // tests, and both date bounds are inclusive.
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);
                    dataCommand.SetParam("weaningStartDate", filter.DateFrom);
                    dataCommand.SetParam("weaningEndDate", filter.DateTo);
                    dataCommand.SetParam("batchId", filter.BatchId);

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // CreateWeaningEntity reads the aliases of this SELECT, such as
                                // WeaningId and BreederId.
                                BreedingWeaning weaning = CreateWeaningEntity(reader);
                                result.Value.Add(weaning);
                            }
                        }
                    }
                }

                // Charge les groupes de truies.
                if (result.IsSuccess)
                {
                    // The enrichment steps run in this order, each only if every earlier one
                    // succeeded. All of them modify the entities already held in result.Value in
                    // place.
                    result.Merge(LoadSowsGroups(domainId, productionUnitId, result.Value));
                }

                // Charge les remarques.
                if (result.IsSuccess)
                {
                    // Weaning remarks are keyed by the weaning event id.
                    result.Merge(LoadWeaningRemarks(domainId, result.Value));
                }

                // Charge les remarques porcelets.
                if (result.IsSuccess)
                {
                    // Piglet remarks depend on WeaningNature and FarrowingId, both of which the
                    // mapper has already set.
                    result.Merge(LoadPigletsRemarks(domainId, result.Value));
                }

                // Charge la mortalité.
                if (result.IsSuccess)
                {
                    // LoadMortalities returns the load result itself, and that result is merged
                    // here.
                    result.Merge(LoadMortalities(domainId, result.Value));
                }

                // Charge les nombres de tatouages des porcelets sevrés.
                if (result.IsSuccess)
                {
                    // Tattoo counts are looked up by farrowing id and default to zero.
                    result.Merge(LoadTattooingNumber(domainId, result.Value));
                }

                // Complete is reached whether or not an enrichment step failed; the failure stays
                // in result.
                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge les groupes de truies.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult LoadSowsGroups(int domainId, Guid productionUnitId, List<BreedingWeaning> weanings)
        {
            var result = new BusinessResult();

            // Charge les groupes de truies.
            var ids = weanings.Select((weaning) => { return weaning.SowId; }).Distinct().ToList();
            // The dictionary maps each sow id to the ids of its groups in the unit. Weanings of
            // the same sow receive the same list instance.
            var loadSowsGroupsOfSowsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, ids);
            result.Merge(loadSowsGroupsOfSowsResult);
            if (result.IsSuccess)
            {
                foreach (BreedingWeaning weaning in weanings)
                {
                    // Weanings whose sow has no entry, or a null dictionary, keep their
                    // SowsGroupIds unchanged.
                    if (loadSowsGroupsOfSowsResult.Value != null && loadSowsGroupsOfSowsResult.Value.ContainsKey(weaning.SowId))
                    {
                        weaning.SowsGroupIds = loadSowsGroupsOfSowsResult.Value[weaning.SowId];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les remarques liées aux sevrages porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult LoadWeaningRemarks(int domainId, List<BreedingWeaning> weanings)
        {
            // Weanings whose id GuidHelper reports as null or empty are left out of the request,
            // so no remark is found for them in the loop below.
            List<Guid> weaningids = weanings.Where((item) => { return !GuidHelper.IsNullOrEmpty(item.Id); }).Select((item) => { return item.Id; }).ToList();

            BusinessResult result = new BusinessResult();

            // Chargement des remarques de sevrage.
            BusinessResult<Dictionary<Guid, RemarkValues>> loadWeaningRemarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Weaning, RemarkSubConceptKind.Weaning, weaningids);
            // Remarks of the Weaning concept and sub-concept come back keyed by weaning event id.
            result.Merge(loadWeaningRemarkValuesResult);
            if (result.IsSuccess)
            {
                foreach (BreedingWeaning weaning in weanings)
                {
                    // Only weanings with a stored entry receive a value; the others keep whatever
                    // the entity already holds.
                    if (loadWeaningRemarkValuesResult.Value.ContainsKey(weaning.Id))
                    {
                        weaning.WeaningRemarkValues = loadWeaningRemarkValuesResult.Value[weaning.Id];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les remarques liées aux porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult LoadPigletsRemarks(int domainId, List<BreedingWeaning> weanings)
        {
            // Les remarques des porcelets sont liées:
            // - à l'évènement sevrage quand sevrage adoptif
            // - à l'évènement mise-bas quand sevrage
            List<Guid> pigletsRemarkIds = (from item in weanings where !GuidHelper.IsNullOrEmpty(item.Id) && item.WeaningNature == BreedingEventNature.Adoptive select item.Id).
            Union(
            (from item2 in weanings where !GuidHelper.IsNullOrEmpty(item2.FarrowingId) && item2.WeaningNature == BreedingEventNature.PigletsWeaning select item2.FarrowingId.Value)).ToList();

            // The ids sent to the load are the adoptive weaning ids plus the farrowing ids of
            // regular piglet weanings. Union removes duplicates, such as a farrowing shared by two
            // weanings.
            BusinessResult result = new BusinessResult();

            // Chargement des remarques de sevrage.
            BusinessResult<Dictionary<Guid, RemarkValues>> loadPigletsRemarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Farrowing, RemarkSubConceptKind.Piglet, pigletsRemarkIds);
            result.Merge(loadPigletsRemarkValuesResult);
            if (result.IsSuccess)
            {
                foreach (BreedingWeaning weaning in weanings)
                {
                    // Sevrage adoptif.
                    if (weaning.WeaningNature == BreedingEventNature.Adoptive)
                    {
                        // Adoptive weanings read their piglet remarks under their own event id.
                        if (loadPigletsRemarkValuesResult.Value.ContainsKey(weaning.Id))
                        {
                            weaning.PigletsRemarkValues = loadPigletsRemarkValuesResult.Value[weaning.Id];
                        }
                    }

                    // Sevrage.
                    if (weaning.WeaningNature == BreedingEventNature.PigletsWeaning)
                    {
                        // Regular piglet weanings read their piglet remarks under their farrowing
                        // id, so every weaning of that farrowing gets the same remark values.
                        // Weanings of any other nature are not touched.
                        if (loadPigletsRemarkValuesResult.Value.ContainsKey(weaning.FarrowingId.Value))
                        {
                            weaning.PigletsRemarkValues = loadPigletsRemarkValuesResult.Value[weaning.FarrowingId.Value];
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les informations de mortalité.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult LoadMortalities(int domainId, List<BreedingWeaning> weanings)
        {
            // Les informations d'arrivée/départ des porcelets sont liées:
            // - à l'évènement sevrage quand sevrage adoptif
            // - à l'évènement mise-bas quand sevrage
            List<Guid> pigletMortalityIDs = (from item in weanings where item.WeaningNature == BreedingEventNature.Adoptive select item.Id).ToList();
            // Regular piglet weanings contribute their farrowing id instead, when they have one;
            // GetValueOrDefault is reached only after HasValue is true. The two id lists are
            // concatenated without removing duplicates.
            pigletMortalityIDs.AddRange((from item in weanings where item.WeaningNature == BreedingEventNature.PigletsWeaning && item.FarrowingId.HasValue select item.FarrowingId.GetValueOrDefault()).ToList());

            // Unlike the other enrichment steps, this one builds no BusinessResult of its own and
            // returns the load result directly.
            BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> loadPigletMortalityValuesResult = PigletMortalityDal.LoadPigletMortalityValues(domainId, pigletMortalityIDs, false);
            if (loadPigletMortalityValuesResult.IsSuccess)
            {
                foreach (BreedingWeaning weaning in weanings)
                {
                    // The lookup tries the weaning id first and then the farrowing id, whatever
                    // the weaning nature. When the load succeeded, a weaning found under neither
                    // key gets a new empty list, never null.
                    if (loadPigletMortalityValuesResult.Value.Keys.Contains(weaning.Id))
                    {
                        weaning.PigletMortalityValues = (List<PigletMortalityValue>)loadPigletMortalityValuesResult.Value[weaning.Id];
                    }
                    else if (weaning.FarrowingId.HasValue && loadPigletMortalityValuesResult.Value.Keys.Contains(weaning.FarrowingId.GetValueOrDefault()))
                    {
                        weaning.PigletMortalityValues = (List<PigletMortalityValue>)loadPigletMortalityValuesResult.Value[weaning.FarrowingId.Value];
                    }
                    else
                    {
                        weaning.PigletMortalityValues = new List<PigletMortalityValue>();
                    }
                }
            }

            return loadPigletMortalityValuesResult;
        }

        /// <summary>
        /// Charge le nombre de tatouages des porcelets sevrés.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult LoadTattooingNumber(int domainId, List<BreedingWeaning> weanings)
        {
            var result = new BusinessResult();
            // Only regular piglet weanings that have a farrowing id are queried; adoptive weanings
            // are not sent.
            var ids = weanings.Where((item) => { return !GuidHelper.IsNullOrEmpty(item.FarrowingId) && item.WeaningNature == BreedingEventNature.PigletsWeaning; }).Select((item) => { return (Guid)item.FarrowingId; }).ToList();
            // Keys are farrowing event ids. The BreedingWeaning values only carry the four counts
            // and are never returned.
            var weaningsDictionary = new Dictionary<Guid, BreedingWeaning>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Count(*) counts every tattoo row of the farrowing, while the three sums split
                // rows into live females, live males and stillborns. A row matching none of those
                // three is counted only in the total. Example: 3 live females, 2 live males and 1
                // stillborn give 6, 3, 2 and 1.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                    SELECT BreedingEventId, Count(*) As TattooingNumber
                       , Sum(Case When tat.Sex = 'F' And tat.IsStillborn = '0' Then 1 Else 0 End) As FemalesTattooingNumber
                       , Sum(Case When tat.Sex = 'M' And tat.IsStillborn = '0' Then 1 Else 0 End) As MalesTattooingNumber
                       , Sum(Case When tat.IsStillborn = '1' Then 1 Else 0 End) As StillbornsTattooingNumber
                    FROM PO.Tattooing tat
                        INNER JOIN @table t ON tat.DomainId = t.DomainId AND tat.BreedingEventId = t.Id
                    GROUP BY tat.DomainId, tat.BreedingEventId"))
                {
                    // This overload of the id table helper takes no production unit, so tattoo
                    // rows are matched on domain and farrowing id only.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "table"));

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // The GROUP BY yields one row per domain and farrowing, and each
                                // row becomes one dictionary entry.
                                weaningsDictionary.Add(
                                    reader.GetGuidValue("BreedingEventId"),
                                    new BreedingWeaning()
                                    {
                                        TattooingNumber = reader.GetValue<int>("TattooingNumber"),
                                        FemalesTattooingNumber = reader.GetValue<int>("FemalesTattooingNumber"),
                                        MalesTattooingNumber = reader.GetValue<int>("MalesTattooingNumber"),
                                        StillbornsTattooingNumber = reader.GetValue<int>("StillbornsTattooingNumber")
                                    });
                            }
                        }
                    }
                }

                dataSession.Complete();
            }

            if (result.IsSuccess)
            {
                foreach (var weaning in weanings)
                {
                    // Weanings are matched by farrowing id only. An adoptive weaning whose
                    // farrowing id is among the loaded ones therefore also receives those counts.
                    if (!GuidHelper.IsNullOrEmpty(weaning.FarrowingId) && weaningsDictionary.Keys.Contains(weaning.FarrowingId.Value))
                    {
                        weaning.TattooingNumber = weaningsDictionary[weaning.FarrowingId.Value].TattooingNumber;
                        weaning.FemalesTattooingNumber = weaningsDictionary[weaning.FarrowingId.Value].FemalesTattooingNumber;
                        weaning.MalesTattooingNumber = weaningsDictionary[weaning.FarrowingId.Value].MalesTattooingNumber;
                        weaning.StillbornsTattooingNumber = weaningsDictionary[weaning.FarrowingId.Value].StillbornsTattooingNumber;
                    }
                    else
                    {
                        // Weanings without tattoo rows, or without a farrowing, get explicit zeros
                        // rather than keeping earlier values.
                        weaning.TattooingNumber = 0;
                        weaning.FemalesTattooingNumber = 0;
                        weaning.MalesTattooingNumber = 0;
                        weaning.StillbornsTattooingNumber = 0;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Ajoute les evts sevrages.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult AddBreedingWeanings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // A null or empty list returns a successful result without opening a session.
            if (!EnumerableHelper.IsNullOrEmpty(weanings))
            {
                using (PODataAccessSession dataSession = new PODataAccessSession(result))
                {
                    // Création des enregistrements DB et de la liste des sevrages.
                    List<BreedingEvent> events = new List<BreedingEvent>();
                    foreach (BreedingWeaning weaning in weanings)
                    {
                        // Each weaning becomes a real breeding event of kind Weaning that keeps
                        // the weaning's own Id. The detail rows, remarks and mortality below are
                        // all keyed by that same id. The production unit comes from the argument,
                        // not from the weaning.
                        BreedingEvent e = new BreedingEvent()
                        {
                            Id = weaning.Id,
                            ProductionUnitId = productionUnitId,
                            BatchId = weaning.BatchId,
                            BreederId = weaning.SowId,
                            EventDate = weaning.WeaningDate,
                            Kind = BreedingEventKind.Weaning,
                            Parity = weaning.Parity,
                            Nature = weaning.WeaningNature,
                            LocalizationId = weaning.LocalizationId,
                            IsReal = true
                        };
                        events.Add(e);
                    }

                    // Ajout des evts sevrage et de leur table associée.
                    BusinessResult addBreedingEventsResult = BreedingEventDal.AddBreedingEvents(domainId, events);
                    // The events are stored first; the detail rows inserted next point to them
                    // through BreedingEventId.
                    result.Merge(addBreedingEventsResult);

                    if (result.IsSuccess)
                    {
                        // One command carries up to two INSERT statements, built by appending to
                        // the empty text. Each table parameter is added only together with the
                        // statement that uses it.
                        using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(string.Empty))
                        {
                            // Ajoute les informations liées aux sevrages.
                            if (weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).Count() > 0)
                            {
                                // Regular piglet weanings go to PO.BreedingWeaning with their
                                // operator, weaned-by and weaned-of counts, and total weight.
                                dataCommand.CommandText += @"
                                    INSERT INTO PO.BreedingWeaning(DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight)
                                    SELECT DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight
                                    FROM @tableWeaning ";

                                dataCommand.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).ToList(), "tableWeaning"));
                            }

                            // Ajoute les informations liées aux sevrages adoptifs.
                            if (weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).Count() > 0)
                            {
                                // Adoptive weanings go to PO.BreedingAdoptiveWeaning with their
                                // adopted, removed and dead counts and their average age. Weanings
                                // of other natures get no detail row in either table.
                                dataCommand.CommandText += @"
                                    INSERT INTO PO.BreedingAdoptiveWeaning(DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight)
                                    SELECT DomainId, BreedingEventId, OperatorThirdId, Adopted, Removed, Dead, WeanedBy, WeanedAverageAge, WeanedTotalWeight
                                    FROM @tableAdoptiveWeaning ";

                                dataCommand.Parameters.Add(CreateTableBreedingAdoptiveWeaningsSqlParameter(domainId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).ToList(), "tableAdoptiveWeaning"));
                            }

                            // Both inserts, when present, run in this single ExecuteNonQuery call.
                            dataCommand.ExecuteNonQuery();
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Only regular piglet weanings push their batch, counts, remarks and
                        // mortality back onto their farrowing.
                        result.Merge(UpdateBreedingFarrowings(domainId, farmId, productionUnitId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).ToList()));
                    }

                    if (result.IsSuccess)
                    {
                        // Weaning remarks are added for every weaning, whatever its nature.
                        result.Merge(AddWeaningRemarkValues(domainId, farmId, weanings));
                    }

                    // Ajoute les remarques et informations de mortalité sur les porcelets.
                    if (result.IsSuccess)
                    {
                        // Piglet remarks and mortality are stored under the weaning event only for
                        // adoptive weanings; regular weanings passed theirs to the farrowing
                        // update above.
                        result.Merge(AddPigletsRemarkMortalities(domainId, farmId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).ToList()));
                    }

                    if (result.IsSuccess)
                    {
                        // Complete is called only when every step succeeded.
                        dataSession.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les informations nécessaires des mises-bas liées aux sevrages transmis en paramètre.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult UpdateBreedingFarrowings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingWeaning> weanings)
        {
            // Charge les informations de mises-bas liées aux sevrages
            var result = new BusinessResult();
            // Farrowings are loaded for the weanings that name one; weanings without a farrowing
            // are ignored throughout.
            var loadFarrowingsResult = BreedingFarrowingDal.LoadFarrowings(
                domainId,
                weanings.Where((item) => { return item.FarrowingId.HasValue; }).Select((item) => { return item.FarrowingId.Value; }).ToList());
            result.Merge(loadFarrowingsResult);

            // When no farrowing is found, nothing is updated and result carries only the load
            // outcome.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadFarrowingsResult.Value))
            {
                // Charge les truies des mises-bas.
                var loadSowsResult = BreedingFarrowingDal.LoadSows(domainId, productionUnitId, loadFarrowingsResult.Value.Select((item) => { return item.SowId; }).Distinct().ToList(), FarrowingSowPart.Parity);
                // The sows of those farrowings are loaded with their parity part and passed to the
                // farrowing update at the end.
                result.Merge(loadSowsResult);

                if (result.IsSuccess)
                {
                    // Met à jour les informations nécessaires sur la mise-bas.
                    foreach (BreedingWeaning weaning in weanings)
                    {
                        if (!GuidHelper.IsNullOrEmpty(weaning.FarrowingId))
                        {
                            // First throws InvalidOperationException when no loaded farrowing has
                            // the weaning's farrowing id, so every such id is expected among the
                            // loaded farrowings.
                            var breedingFarrowing = loadFarrowingsResult.Value.First((item) => { return GuidHelper.IsEqual(item.Id, (Guid)weaning.FarrowingId); });
                            if (breedingFarrowing != null)
                            {
                                // The weaning's values overwrite these fields of the loaded
                                // farrowing. If two weanings share one farrowing, the values of
                                // the later one in the list remain.
                                breedingFarrowing.BatchId = weaning.BatchId;                        // Bande cible du sevrage
                                breedingFarrowing.AdoptedNumber = weaning.AdoptedNumber;            // Nombre de porcelets adoptés
                                breedingFarrowing.RemovedNumber = weaning.RemovedNumber;            // Nombre de porcelets partis
                                breedingFarrowing.DeadNumber = weaning.DeadNumber;                  // Nombre de porcelets morts
                                breedingFarrowing.PigletsRemarkValues = weaning.PigletsRemarkValues;            // Remarques
                                breedingFarrowing.PigletMortalityValues = weaning.PigletMortalityValues;        // Détails mortalité
                            }
                        }
                    }
                }

                // All loaded farrowings are written back in one call, together with the loaded
                // sows.
                result.Merge(BreedingFarrowingDal.UpdateBreedingFarrowings(domainId, farmId, productionUnitId, loadFarrowingsResult.Value, loadSowsResult.Value));
            }

            return result;
        }

        /// <summary>
        /// Ajoute les remarques relatives aux sevrages.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult AddWeaningRemarkValues(int domainId, Guid farmId, List<BreedingWeaning> weanings)
        {
            var result = new BusinessResult();

            // Les champs de bilan des remarques sevrage porcelets n'existent pas, il n'y a pas de limites
            Dictionary<Guid, RemarkValuesToSave> remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
            // A single empty limits dictionary is shared by every entry.
            Dictionary<RemarksCategoryControlField, decimal> categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();

            foreach (BreedingWeaning weaning in weanings)
            {
                // Dictionary.Add throws ArgumentException if two weanings share an Id.
                remarkValuesToSave.Add(
                    weaning.Id,
                    new RemarkValuesToSave()
                    {
                        CategoryLimits = categoryLimits,
                        RemarkValues = weaning.WeaningRemarkValues
                    });
            }

            // All entries go to RemarkDal in one call under the Weaning concept.
            result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Weaning, remarkValuesToSave));

            return result;
        }

        /// <summary>
        /// Ajoute les remarques et informations de mortalité des porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult AddPigletsRemarkMortalities(int domainId, Guid farmId, List<BreedingWeaning> weanings)
        {
            var result = new BusinessResult();

            // Ajoute les remarques et informations de mortalité des porcelets.
            Dictionary<Guid, RemarkValuesToSave> pigletRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
            // Both dictionaries are keyed by the event that owns the data: the weaning itself for
            // adoptive weanings, and the farrowing for regular piglet weanings that have one.
            Dictionary<Guid, List<PigletMortalityValue>> savedMortalityValues = new Dictionary<Guid, List<PigletMortalityValue>>();
            foreach (BreedingWeaning weaning in weanings)
            {
                if (weaning.WeaningNature == BreedingEventNature.Adoptive)
                {
                    // Adoptive weanings store their piglet remarks together with limits that
                    // CreateCategoryLimits builds from their litter counts.
                    pigletRemarkValuesToSave.Add(
                        weaning.Id,
                        new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(weaning),
                            RemarkValues = weaning.PigletsRemarkValues
                        });
                }

                // Mortality is saved only when the weaning carries at least one value; null or
                // empty lists are skipped.
                if (!EnumerableHelper.IsNullOrEmpty(weaning.PigletMortalityValues))
                {
                    // Lie aux évènements mise-bas en sevrage porcelets.
                    if (weaning.WeaningNature == BreedingEventNature.PigletsWeaning && !GuidHelper.IsNullOrEmpty(weaning.FarrowingId))
                    {
                        // Dictionary.Add throws ArgumentException when two weanings resolve to the
                        // same key, such as two regular weanings of one farrowing.
                        savedMortalityValues.Add((Guid)weaning.FarrowingId, weaning.PigletMortalityValues);
                    }
                    else
                    {
                        savedMortalityValues.Add(weaning.Id, weaning.PigletMortalityValues);
                    }
                }
            }

            // Each save call is made only when it has at least one entry to store.
            if (!EnumerableHelper.IsNullOrEmpty(pigletRemarkValuesToSave))
            {
                result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Farrowing, pigletRemarkValuesToSave));
            }

            if (!EnumerableHelper.IsNullOrEmpty(savedMortalityValues))
            {
                result.Merge(PigletMortalityDal.AddPigletMortalityValues(domainId, savedMortalityValues));
            }

            return result;
        }

        /// <summary>
        /// Met à jour les evts sevrages.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult UpdateBreedingWeanings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingWeaning> weanings)
        {
            // As in the add path, a null or empty list returns success without touching the
            // database.
            BusinessResult result = new BusinessResult();

            if (!EnumerableHelper.IsNullOrEmpty(weanings))
            {
                using (PODataAccessSession dataSession = new PODataAccessSession(result))
                {
                    // Création des enregistrements DB et de la liste des sevrages.
                    List<BreedingEvent> events = new List<BreedingEvent>();
                    // The event carries the same fields as on insert, including IsReal true, so
                    // UpdateBreedingEvents receives the full set that AddBreedingEvents gets.
                    foreach (BreedingWeaning weaning in weanings)
                    {
                        // Evts sevrage.
                        BreedingEvent e = new BreedingEvent()
                        {
                            Id = weaning.Id,
                            ProductionUnitId = productionUnitId,
                            BatchId = weaning.BatchId,
                            BreederId = weaning.SowId,
                            EventDate = weaning.WeaningDate,
                            Kind = BreedingEventKind.Weaning,
                            Parity = weaning.Parity,
                            Nature = weaning.WeaningNature,
                            LocalizationId = weaning.LocalizationId,
                            IsReal = true
                        };
                        events.Add(e);
                    }

                    // MAJ des evts sevrage et de leur table associée.
                    BusinessResult updateBreedingEventsResult = BreedingEventDal.UpdateBreedingEvents(domainId, events);
                    // The events are updated before their detail rows, in the same order as on
                    // insert.
                    result.Merge(updateBreedingEventsResult);

                    if (result.IsSuccess)
                    {
                        using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(string.Empty))
                        {
                            // MAJ des informations liées aux sevrages.
                            if (weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).Count() > 0)
                            {
                                // This statement assigns CommandText and the adoptive one appends
                                // to it, so either or both can be present. An UPDATE with INNER
                                // JOIN only changes detail rows that already exist; a weaning
                                // without a stored detail row is left without one.
                                dataCommand.CommandText = @"
                                    UPDATE w
                                    SET w.OperatorThirdId = t.OperatorThirdId
                                        , w.WeanedBy = t.WeanedBy
                                        , w.WeanedOf = t.WeanedOf
                                        , w.WeanedTotalWeight = t.WeanedTotalWeight
                                    FROM @tableWeaning t
                                        INNER JOIN PO.BreedingWeaning w ON w.DomainId = t.DomainId AND w.BreedingEventId = t.BreedingEventId ";
                            }

                            // MAJ des informations liées aux sevrages adoptifs.
                            if (weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).Count() > 0)
                            {
                                // Adoptive updates also rewrite the adopted, removed and dead
                                // counts and the average age.
                                dataCommand.CommandText += @"
                                    UPDATE w
                                    SET w.OperatorThirdId = t.OperatorThirdId
                                        , w.Adopted = t.Adopted
                                        , w.Removed = t.Removed
                                        , w.Dead = t.Dead
                                        , w.WeanedBy = t.WeanedBy
                                        , w.WeanedAverageAge = t.WeanedAverageAge
                                        , w.WeanedTotalWeight = t.WeanedTotalWeight
                                    FROM @tableAdoptiveWeaning t
                                        INNER JOIN PO.BreedingAdoptiveWeaning w ON w.DomainId = t.DomainId AND w.BreedingEventId = t.BreedingEventId ";
                            }

                            // Both table parameters are always added, even when their statement is
                            // absent; an empty list yields a parameter whose Value is null.
                            dataCommand.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).ToList(), "tableWeaning"));
                            dataCommand.Parameters.Add(CreateTableBreedingAdoptiveWeaningsSqlParameter(domainId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).ToList(), "tableAdoptiveWeaning"));

                            dataCommand.ExecuteNonQuery();
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // As on insert, only regular piglet weanings update their farrowing.
                        result.Merge(UpdateBreedingFarrowings(domainId, farmId, productionUnitId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.PigletsWeaning; }).ToList()));
                    }

                    if (result.IsSuccess)
                    {
                        result.Merge(UpdateWeaningRemarkValues(domainId, farmId, weanings));
                    }

                    // Ajoute les remarques et informations de mortalité sur les porcelets.
                    if (result.IsSuccess)
                    {
                        // Only adoptive weanings update the piglet remarks and mortality stored
                        // under their own id.
                        result.Merge(UpdatePigletsRemarkMortalities(domainId, farmId, weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).ToList()));
                    }

                    if (result.IsSuccess)
                    {
                        // Complete is called only when every step succeeded.
                        dataSession.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Met à jour les informations du sevrage à partir des informations liées aux truies.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="addUpdateWeanings">Sevrages truies.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult UpdateWeaningFromSows(int domainId, Guid productionUnitId, List<BreedingWeaning> addUpdateWeanings)
        {
            BusinessResult result = new BusinessResult();

            // Loads the enriched sow rows for every distinct sow of the weanings;
            // addUpdateWeanings must not be null here.
            var loadWeaningResult = LoadWeaningSows(domainId, productionUnitId, addUpdateWeanings.Select((item) => { return item.SowId; }).Distinct().ToList());
            result.Merge(loadWeaningResult);

            if (result.IsSuccess)
            {
                Dictionary<Guid, Guid?> localizationBreedersToUpdate;
                List<Guid> updatedWeaningIds = new List<Guid>();
                // With updateBreedersLocalization false and an empty updatedWeaningIds, the
                // overload below skips the localization step, and its out dictionary is discarded.
                bool updateBreedersLocalization = false;

                // The call fills the weanings in place with sow context and runs the duplicate and
                // presence checks; its errors reach the caller through the merge.
                BusinessResult updateWeaningFromBreedersResult = BreedingWeaningDal.UpdateWeaningFromSows(
                    domainId,
                    productionUnitId,
                    addUpdateWeanings,
                    loadWeaningResult.Value,
                    out localizationBreedersToUpdate,
                    updatedWeaningIds,
                    updateBreedersLocalization);
                result.Merge(updateWeaningFromBreedersResult);
            }

            return result;
        }

        /// <summary>
        /// Met à jour les informations du sevrage à partir des informations liées aux truies.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="addUpdateWeanings">Sevrages truies.</param>
        /// <param name="weaningSows">Informations enrichies des truies.</param>
        /// <param name="localizationBreedersToUpdate">Evènements à mettre à jour avec le stade associé.</param>
        /// <param name="updatedWeaningIds">Identifiants des sevrages mis à jour.</param>
        /// <param name="updateBreedersLocalization">Indique s'il faut mettre a jour la localisation.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult UpdateWeaningFromSows(int domainId,
                                                            Guid productionUnitId,
                                                            List<BreedingWeaning> addUpdateWeanings,
                                                            List<WeaningSow> weaningSows,
                                                            out Dictionary<Guid, Guid?> localizationBreedersToUpdate,
                                                            List<Guid> updatedWeaningIds = null,
                                                            bool updateBreedersLocalization = true)
        {
            BusinessResult result = new BusinessResult();
            // The out dictionary is assigned first, so it is defined on every return path,
            // including an empty weaning list.
            localizationBreedersToUpdate = new Dictionary<Guid, Guid?>();

            if (!EnumerableHelper.IsNullOrEmpty(addUpdateWeanings))
            {
                using (PODataAccessSession dataSession = new PODataAccessSession(result))
                {
                    // With an empty weaningSows list no context is copied. CheckSows then reports
                    // every weaning as BreederUnknown, since no sow can be matched.
                    if (!EnumerableHelper.IsNullOrEmpty(weaningSows))
                    {
                        foreach (BreedingWeaning weaning in addUpdateWeanings)
                        {
                            // Recherche truie associé au sevrage
                            WeaningSow weaningSow = weaningSows.Where((item) => { return GuidHelper.IsEqual(item.Id, weaning.SowId); }).FirstOrDefault();
                            // An unknown sow records an error on SowId, and the loop continues
                            // with the remaining weanings.
                            if (weaningSow == null)
                            {
                                // en erreur le sevrage saisi n' a pas de truie corrrespondante
                                result.AddError(() => weaning.SowId, BusinessErrorKindsCore.Weaning.SowUnknown, "Core.Breeding.Inputs.Weanings.Errors.SowUnknown");
                            }
                            else
                            {
                                // sevrage de porcelets 
                                // champs amont du sevrage, PreviousEvent.. concerne l'évènement précédent le dernier, pas le sevrage postérieur lui même
                                if (!GuidHelper.IsEqual(weaning.Id, weaningSow.LastEventId))
                                {
                                    // The weaning is not the sow's current last event (for example
                                    // a weaning being added), so the sow's last event is the one
                                    // preceding it.
                                    weaning.PreviousEventDate = weaningSow.LastEventDate;
                                    weaning.PreviousEventKind = weaningSow.LastEventKind;
                                    weaning.PreviousEventNature = weaningSow.LastEventNature;
                                }
                                else
                                {
                                    // The weaning is itself the sow's last event, as when it is
                                    // being edited, so the event before it is the sow's previous
                                    // event.
                                    weaning.PreviousEventDate = weaningSow.PreviousEventDate;
                                    weaning.PreviousEventKind = weaningSow.PreviousEventKind;
                                    weaning.PreviousEventNature = weaningSow.PreviousEventNature;
                                }

                                // Parity, covering, abortion and farrowing data always come from
                                // the sow, overwriting whatever the caller sent.
                                weaning.Parity = weaningSow.Parity;
                                weaning.CoveringDate = weaningSow.CoveringDate;
                                weaning.AbortionDate = weaningSow.AbortionDate;
                                weaning.FarrowingId = weaningSow.FarrowingId;
                                weaning.FarrowingDate = weaningSow.FarrowingDate;
                                weaning.FarrowingBatchId = weaningSow.FarrowingBatchId;

                                // Partial weaning and litter counts are copied only for regular
                                // piglet weanings; weanings of other natures keep their own
                                // values.
                                if (weaning.WeaningNature == BreedingEventNature.PigletsWeaning)
                                {
                                    weaning.PartialWeaningDate = weaningSow.PartialWeaningDate;
                                    weaning.PartialWeanedByNumber = weaningSow.PartialWeanedByNumber;
                                    weaning.PartialWeanedOfNumber = weaningSow.PartialWeanedOfNumber;
                                    weaning.LivebornNumber = weaningSow.LivebornNumber;
                                    weaning.StillbornNumber = weaningSow.StillbornNumber;
                                    weaning.MummifiedNumber = weaningSow.MummifiedNumber;
                                    weaning.KeptNumber = weaningSow.KeptNumber;
                                }
                            }
                        }
                    }

                    // Contrôle l'unicité, que la truie soit existante en saisie/vérification de sevrage sur la bande courante et à la date saisie
                    result.Merge(CheckSows(domainId, productionUnitId, addUpdateWeanings, weaningSows));

                    // Met à jour le stade associé
                    if (result.IsSuccess && updateBreedersLocalization)
                    {
                        // Stade mis à jour pour les evts sevrage qui ne sont pas dans la liste des ids des evts mis à jour
                        localizationBreedersToUpdate = addUpdateWeanings.Where((item) => { return updatedWeaningIds == null || !updatedWeaningIds.Contains(item.Id); }).ToDictionary((item) => { return item.SowId; }, (item) => { return item.LocalizationId; });

                        // Stade mis à jour pour les evts sevrage mis à jour si le stade de tête de lot n'a pas été modifié
                        foreach (var weaning in addUpdateWeanings.Where((item) => { return updatedWeaningIds != null && updatedWeaningIds.Contains(item.Id); }))
                        {
                            // The ToDictionary just before this loop keys by SowId, so two
                            // non-updated weanings of one sow throw ArgumentException. Already
                            // stored weanings rewrite the localization only when the sow's current
                            // localization equals her last event's, so a sow moved since keeps
                            // hers. Add throws if the sow already has an entry.
                            var weaningSow = weaningSows.FirstOrDefault((item) => { return GuidHelper.IsEqual(item.Id, weaning.SowId); });
                            if (weaningSow != null && GuidHelper.IsEqual(weaningSow.LocalizationId, weaningSow.LastEventLocalizationId))
                            {
                                localizationBreedersToUpdate.Add(weaning.SowId, weaning.LocalizationId);
                            }
                        }
                    }
                    else
                    {
                        // Any recorded error, or a false flag, yields an empty dictionary.
                        localizationBreedersToUpdate = new Dictionary<Guid, Guid?>();
                    }

                    // Complete is called here even when errors were recorded; the errors reach the
                    // caller through result.
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle l'unicité, que la truie soit existante en saisie/vérification de sevrage sur la bande courante et à la date saisie
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages truies.</param>
        /// <param name="weaningSows">Informations enrichies des truies.</param> 
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckSows(int domainId,
                                               Guid productionUnitId,
                                               List<BreedingWeaning> weanings,
                                               List<WeaningSow> weaningSows)
        {
            // appel dal pour le double check.
            BusinessResult result = new BusinessResult();

            // Lecture en base des épisodes sevrages existants
            BusinessResult<List<Guid>> weaningAllreadyExistsResult = WeaningAllreadyExists(domainId, productionUnitId, weanings);

            // Traitement de chaque évènements.
            foreach (BreedingWeaning weaning in weanings)
            {
                //Contrôle de l'unicité
                if (!EnumerableHelper.IsNullOrEmpty(weaningAllreadyExistsResult.Value) && weaningAllreadyExistsResult.Value.Contains((Guid)weaning.Id))
                {
                    // An existing weaning of the same sow, unit and day under another id puts an
                    // error on WeaningDate. A null or empty id list from the check means no
                    // duplicate was found.
                    result.AddError(() => weaning.WeaningDate, BusinessErrorKindsCore.Weaning.WeaningAllreadyExists, "Core.Breeding.Inputs.Weanings.Errors.WeaningAllreadyExists");
                }

                // Contrôle que la truie sevrée est présente à la date du sevrage
                WeaningSow weaningSow = weaningSows.Where((item) => { return GuidHelper.IsEqual(item.Id, weaning.SowId); }).FirstOrDefault();
                // Presence rule: the sow must be found, DateHelper must not report her entry date
                // as later than the weaning date, and if she has left, must not report her output
                // date as earlier. Example: with entry on day 1 and output on day 10, a weaning on
                // day 5 passes and one on day 11 fails.
                if (weaningSow != null &&
                    !DateHelper.IsGreaterThan(weaningSow.EntryDate, weaning.WeaningDate)
                    && (!weaningSow.OutputDate.HasValue || !DateHelper.IsLessThan(weaningSow.OutputDate.Value, weaning.WeaningDate)))
                {
                    // tout va bien rien à faire
                }
                else
                {
                    // The error goes on SowId and carries the weaning date. It also covers a sow
                    // that was not found at all.
                    result.AddError(() => weaning.SowId, BusinessErrorKindsCore.BreederUnknown, "Core.Breeding.Inputs.Weanings.Errors.BreederUnknown", weaning.WeaningDate);
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle que les évènements sevrages peuvent être mis à jour.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="ids">Identifiants des évènements.</param>
        /// <returns>Identifiants des évènements existants en base.</returns>
        public static BusinessResult<List<Guid>> CheckCanUpdateEvents(int domainId, List<Guid> ids)
        {
            // Value starts as an empty list, so callers always get a list.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            // Lecture en base.
            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Returns the subset of the given ids that exist as breeding events in the domain,
                // whatever their kind.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                    SELECT be.Id
                    FROM PO.BreedingEvent be
                        INNER JOIN @table t 
                            ON be.DomainId = t.DomainId 
                            AND be.Id = t.Id "))
                {
                    // Only the domain is set on the id table; the production unit plays no part in
                    // this check.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "table"));

                    // Exécution de la requête
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Met à jour les remarques relatives aux sevrages.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult UpdateWeaningRemarkValues(int domainId, Guid farmId, List<BreedingWeaning> weanings)
        {
            var result = new BusinessResult();

            // Les champs de bilan des remarques sevrage porcelets n'existent pas, il n'y a pas de limites
            Dictionary<Guid, RemarkValuesToSave> remarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
            // The same shared, empty limits dictionary is used as on insert.
            var categoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();
            foreach (BreedingWeaning weaning in weanings)
            {
                // Dictionary.Add throws ArgumentException if two weanings share an Id.
                remarkValuesToSave.Add(
                    weaning.Id,
                    new RemarkValuesToSave()
                    {
                        CategoryLimits = categoryLimits,
                        RemarkValues = weaning.WeaningRemarkValues
                    });
            }

            // All entries are updated in one call under the Weaning concept.
            result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Weaning, remarkValuesToSave));

            return result;
        }

        /// <summary>
        /// Met à jour les remarques et informations de mortalité des porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="farmId">Identifiant du site.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult UpdatePigletsRemarkMortalities(int domainId, Guid farmId, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // Ajoute les remarques et informations de mortalité des porcelets.
            Dictionary<Guid, RemarkValuesToSave> pigletRemarkValuesToSave = new Dictionary<Guid, RemarkValuesToSave>();
            // Keys follow the same ownership as on insert: the farrowing id for regular piglet
            // weanings, the weaning id otherwise.
            Dictionary<Guid, List<PigletMortalityValue>> savedMortalityValues = new Dictionary<Guid, List<PigletMortalityValue>>();
            foreach (BreedingWeaning weaning in weanings)
            {
                // Les remarques portcelet et la mortalité sont liées à la mise bas quand sevrage primaire, au sevrage adoptif.
                if (weaning.WeaningNature == BreedingEventNature.PigletsWeaning)
                {
                    // Evénément ne contient pas de détail mortalité des porcelets.
                    if (weaning.FarrowingId.HasValue)
                    {
                        // Unlike the insert path, the list is sent even when it is null or empty.
                        // A regular weaning without a farrowing contributes nothing.
                        savedMortalityValues.Add((Guid)weaning.FarrowingId, weaning.PigletMortalityValues);
                    }
                }
                else
                {
                    // Evénément contient détail mortalité des porcelets.
                    pigletRemarkValuesToSave.Add(
                        weaning.Id,
                        new RemarkValuesToSave()
                        {
                            CategoryLimits = CreateCategoryLimits(weaning),
                            RemarkValues = weaning.PigletsRemarkValues
                        });
                    // Every non-regular weaning sends its remarks and its mortality, even when
                    // they are empty.
                    savedMortalityValues.Add(weaning.Id, weaning.PigletMortalityValues);
                }
            }

            if (!EnumerableHelper.IsNullOrEmpty(pigletRemarkValuesToSave))
            {
                result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Farrowing, pigletRemarkValuesToSave));
            }

            if (!EnumerableHelper.IsNullOrEmpty(savedMortalityValues))
            {
                // Mortality lists are updated only when at least one key was collected.
                result.Merge(PigletMortalityDal.UpdatePigletMortalityValues(domainId, savedMortalityValues));
            }

            return result;
        }

        /// <summary>
        /// Create category limits for the different piglet remark values.
        /// </summary>
        /// <param name="weaning">Weanings.</param>
        /// <returns>Dictionary with category limits for piglet remark values.</returns>
        private static Dictionary<RemarksCategoryControlField, decimal> CreateCategoryLimits(BreedingWeaning weaning)
        {
            // Null litter counts become 0, while dead, adopted and removed are passed as they are.
            // Example: LivebornNumber null and DeadNumber 2 give Liveborn 0 and Dead 2.
            return new Dictionary<RemarksCategoryControlField, decimal>
            {
                { RemarksCategoryControlField.Liveborn, weaning.LivebornNumber.GetValueOrDefault(0) },
                { RemarksCategoryControlField.Mummified, weaning.MummifiedNumber.GetValueOrDefault(0) },
                { RemarksCategoryControlField.Stillborn, weaning.StillbornNumber.GetValueOrDefault(0) },
                { RemarksCategoryControlField.Dead, weaning.DeadNumber },
                { RemarksCategoryControlField.Adopted, weaning.AdoptedNumber },
                { RemarksCategoryControlField.Removed, weaning.RemovedNumber }
            };
        }

        /// <summary>
        /// Vérifie l'absence de doublon d'evt sevrage porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult<List<Guid>> WeaningAllreadyExists(int domainId, Guid productionUnitId, List<BreedingWeaning> weanings)
        {
            // Value starts as an empty list, so no match returns an empty list.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>() { Value = new List<Guid>() };

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // A weaning clashes with any stored event other than itself of the same domain,
                // unit, sow and kind on the same calendar day (DATEDIFF in days is 0, whatever the
                // times). be.Id != t.Id lets an edited weaning pass its own row. Since Kind is
                // always Weaning, a weaning of any nature conflicts with one of any other nature,
                // partial ones included.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                    SELECT t.Id
                    FROM @tableEvent t 
                        INNER JOIN PO.BreedingEvent be 
                            ON be.DomainId = t.DomainId
                            AND be.ProductionUnitId = t.ProductionUnitId
                            AND be.BreederId = t.BreederId
                            AND be.Kind = t.kind
                            AND DATEDIFF(DAY, be.EventDate, t.EventDate) = 0
                    WHERE be.Id != t.Id "))
                {
                    List<BreedingEvent> events = new List<BreedingEvent>();
                    foreach (BreedingWeaning weaning in weanings)
                    {
                        // Only the fields used by the join matter; IsReal false and the absent
                        // batch, parity and localization play no part in the match.
                        events.Add(
                            new BreedingEvent()
                            {
                                Id = weaning.Id,
                                ProductionUnitId = productionUnitId,
                                BreederId = weaning.SowId,
                                EventDate = weaning.WeaningDate,
                                Kind = BreedingEventKind.Weaning,
                                Nature = weaning.WeaningNature,
                                IsReal = false
                            });
                    }

                    // The table type built by BreedingEventDal is reused, and its columns must
                    // include those the query reads: DomainId, ProductionUnitId, BreederId, Kind,
                    // EventDate and Id.
                    dataCommand.Parameters.Add(BreedingEventDal.CreateTableBreedingEventsSqlParameter(domainId, events, "tableEvent"));

                    // Exécution de la requête.
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // An input id can appear once per clashing event, since the query
                                // has no DISTINCT.
                                result.Value.Add(reader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Supprime les sevrages truies/porcelets.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="weanings">Sevrages porcelets.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult DeleteBreedingWeanings(int domainId, List<BreedingWeaning> weanings)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            List<Guid> ids = weanings.Select((item) => { return item.Id; }).ToList();
            // Every weaning id is deleted, but only adoptive weanings own piglet remarks,
            // mortality and treatments under their own id.
            List<Guid> pigletRemarkAndMortalityIds = weanings.Where((item) => { return item.WeaningNature == BreedingEventNature.Adoptive; }).Select((item) => { return item.Id; }).ToList();

            if (!EnumerableHelper.IsNullOrEmpty(weanings))
            {
                // Interspersed events are found by joining on the stored weaning events. They must
                // be removed while those events still exist, before BreedingEventDal deletes them
                // at the end.
                using (PODataAccessSession dataSession = new PODataAccessSession(result))
                {
                    // Suppression des evts intercalaires liés aux sevrages.
                    result.Merge(DeleteInterspersedEvents(domainId, ids));

                    // Detail rows in both tables are deleted for every id; an id with no row in a
                    // table simply matches nothing.
                    if (result.IsSuccess)
                    {
                        // Suppression des donnés liés aux sevrages.
                        using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                        DELETE f
                        FROM @table t 
                            INNER JOIN PO.BreedingWeaning f
                                ON f.DomainId = t.DomainId AND f.BreedingEventId = t.Id

                        DELETE f
                        FROM @table t 
                            INNER JOIN PO.BreedingAdoptiveWeaning f
                                ON f.DomainId = t.DomainId AND f.BreedingEventId = t.Id "))
                        {
                            dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "table"));
                            dataCommand.ExecuteNonQuery();
                        }
                    }

                    if (result.IsSuccess)
                    {
                        // Weaning remarks are removed for all ids.
                        result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Weaning, ids));
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(pigletRemarkAndMortalityIds))
                    {
                        // Piglet remarks under the Farrowing concept, mortality and treatments are
                        // removed only for adoptive weanings; regular weanings keep that data
                        // under their farrowing.
                        result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Farrowing, pigletRemarkAndMortalityIds));
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(pigletRemarkAndMortalityIds))
                    {
                        result.Merge(PigletMortalityDal.DeletePigletMortalityValues(domainId, pigletRemarkAndMortalityIds));
                    }

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(pigletRemarkAndMortalityIds))
                    {
                        // Treatments are deleted by breeding event id, which is the adoptive
                        // weaning's own id.
                        result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatmentsFromBreedingEvents(domainId, pigletRemarkAndMortalityIds));
                    }

                    if (result.IsSuccess)
                    {
                        // The breeding events go last, after all data keyed by their ids has been
                        // removed.
                        result.Merge(BreedingEventDal.DeleteBreedingEvents(domainId, ids));
                    }

                    if (result.IsSuccess)
                    {
                        // Complete is called only when every deletion succeeded.
                        dataSession.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Charge les ids des evts intercalaires liés aux sevrages transmis en paramètre.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="ids">Identifiants des sevrages.</param>
        /// <returns>Les ids des evts intercalaires.</returns>
        private static BusinessResult<List<Guid>> LoadInterspersedEventIds(int domainId, List<Guid> ids)
        {
            // Value starts as an empty list, so no match returns an empty list.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // For each id that is a regular piglet weaning, selects the sow's ultrasonography,
                // covering and individual remark events of the next parity dated before the
                // weaning. Example: a parity 3 weaning on day 28 returns a parity 4 covering on
                // day 20, but neither one on day 30 nor one of parity 3. Ids of other natures
                // return nothing.
                using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                    SELECT bd.Id
                    FROM @table t
                        INNER JOIN PO.BreedingEvent be
                            ON be.DomainId = t.DomainId
                                AND be.Id = t.Id
                                AND be.Kind = '{3}' 
                                AND be.Nature = '{4}'
                        INNER JOIN PO.BreedingEvent bd
                            ON bd.DomainId = t.DomainId
                                AND bd.BreederId = be.BreederId
                                AND bd.Parity = be.Parity + 1
                                AND bd.EventDate < be.EventDate
                                AND (bd.Kind = '{0}' Or bd.Kind= '{1}' Or bd.Kind = '{2}') ",
                    EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography),     // 0
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),            // 1
                    EnumHelper.GetDataValue(BreedingEventKind.IndividualRemark),    // 2
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),             // 3
                    EnumHelper.GetDataValue(BreedingEventNature.PigletsWeaning)     // 4
                    ))
                {
                    // The id table carries the domain only, as in the other id helpers.
                    dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "table"));

                    // Exécution de la requête.
                    using (DataAccessReaderResult reader = dataCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                result.Value.Add(reader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                dataSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Supprime les evts intercalaires liés aux sevrages transmis en paramètre.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="ids">Identifiants des sevrages.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult DeleteInterspersedEvents(int domainId, List<Guid> ids)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession dataSession = new PODataAccessSession(result))
            {
                // Chargement des ids des evts à supprimer.
                BusinessResult<List<Guid>> loadInterspersedEventIdsResult = LoadInterspersedEventIds(domainId, ids);
                // If the load fails, the method stops here and nothing is deleted.
                result.Merge(loadInterspersedEventIdsResult);

                // With no interspersed event, nothing is deleted and the result stays successful.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadInterspersedEventIdsResult.Value))
                {
                    // Remark values stored under the Weaning concept for those event ids are
                    // removed before the events themselves.
                    result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Weaning, loadInterspersedEventIdsResult.Value));

                    // Child rows are deleted in the order covering boars, coverings,
                    // ultrasonographies, and then the breeding events last, all in one command.
                    if (result.IsSuccess)
                    {
                        // Suppression des donnés liés aux saillies.
                        using (DataAccessCommand dataCommand = dataSession.CreateSqlCommand(@"
                                DELETE bo
                                FROM @tDelete t
	                                INNER JOIN PO.BreedingCoveringBoar bo
	                                ON bo.DomainId = t.DomainId
		                                AND bo.BreedingEventId = t.Id
                                DELETE co
                                FROM @tDelete t
	                                INNER JOIN PO.BreedingCovering co
	                                ON co.DomainId = t.DomainId
		                                AND co.BreedingEventId = t.Id
                                DELETE ec
                                FROM @tDelete t
	                                INNER JOIN PO.BreedingUltrasonography ec
	                                ON ec.DomainId = t.DomainId
		                                AND ec.BreedingEventId = t.Id
                                DELETE be
                                FROM @tDelete t
	                                INNER JOIN PO.BreedingEvent be
	                                ON be.DomainId = t.DomainId
		                                AND be.Id = t.Id "))
                        {
                            // @tDelete holds the interspersed event ids, not the weaning ids.
                            dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, loadInterspersedEventIdsResult.Value, "tDelete"));
                            dataCommand.ExecuteNonQuery();
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Complete is called only on success.
                    dataSession.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée un SqlParameter contenant la liste des sevrages associés.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="breedingWeanings">Liste des sevrages associés.</param>
        /// <param name="parameterName">Nom du paramètre.</param>
        /// <returns>Le SqlParameter.</returns>
        private static SqlParameter CreateTableBreedingWeaningsSqlParameter(int domainId, List<BreedingWeaning> breedingWeanings, string parameterName)
        {
            string name = parameterName;
            // Adds the @ prefix when it is absent: tableWeaning becomes @tableWeaning, while
            // @tableWeaning is kept as it is.
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // The structured parameter targets the [PO].[TypeTableBreedingWeaning] table type,
            // whose columns must match the metadata below in order and type.
            param.TypeName = "[PO].[TypeTableBreedingWeaning]";

            if (!EnumerableHelper.IsNullOrEmpty(breedingWeanings))
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The ordinals 0 to 5 used in the Set calls follow this array. WeanedTotalWeight
                // uses precision 19 and scale 4.
                var recordMetaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedBy", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedOf", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedTotalWeight", System.Data.SqlDbType.Decimal, 19, 4)
                };

                foreach (var weaning in breedingWeanings)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(recordMetaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, weaning.Id);
                    // Operator, weaned-of count and weight are set only when present; otherwise
                    // that field is left unset on the record.
                    if (weaning.OperatorId.HasValue)
                    {
                        record.SetGuid(2, (Guid)weaning.OperatorId);
                    }

                    // WeanedByNumber is required and cast to short. In the default unchecked
                    // context a value above 32767 wraps, so 40000 becomes -25536.
                    record.SetInt16(3, (short)weaning.WeanedByNumber);
                    if (weaning.WeanedOfNumber.HasValue)
                    {
                        record.SetInt16(4, (short)weaning.WeanedOfNumber);
                    }

                    if (weaning.WeanedTotalWeight.HasValue)
                    {
                        record.SetDecimal(5, (decimal)weaning.WeanedTotalWeight);
                    }

                    records.Add(record);
                }

                // SqlClient streams this list of records as the table-valued parameter.
                param.Value = records;
            }
            else
            {
                // SqlClient rejects an empty SqlDataRecord enumeration for a table-valued
                // parameter, so an empty list is sent as a null value, which the server receives
                // as an empty table.
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Crée un SqlParameter contenant la liste des sevrages adoptifs associés.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="breedingWeanings">Liste des sevrages associés.</param>
        /// <param name="parameterName">Nom du paramètre.</param>
        /// <returns>Le SqlParameter.</returns>
        private static SqlParameter CreateTableBreedingAdoptiveWeaningsSqlParameter(int domainId, List<BreedingWeaning> breedingWeanings, string parameterName)
        {
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            SqlParameter param = new SqlParameter(name, SqlDbType.Structured);
            param.Direction = ParameterDirection.Input;
            // Adoptive rows use [PO].[TypeTableBreedingAdoptiveWeaning], with nine columns in the
            // order of the metadata below.
            param.TypeName = "[PO].[TypeTableBreedingAdoptiveWeaning]";

            if (!EnumerableHelper.IsNullOrEmpty(breedingWeanings))
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                var recordMetaData = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("Adopted", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("Removed", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("Dead", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedBy", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedAverageAge", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("WeanedTotalWeight", System.Data.SqlDbType.Decimal, 19, 4)
                };

                foreach (var weaning in breedingWeanings)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(recordMetaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, weaning.Id);
                    if (weaning.OperatorId.HasValue)
                    {
                        record.SetGuid(2, (Guid)weaning.OperatorId);
                    }

                    // Adopted, removed, dead and weaned-by counts are always written and cast to
                    // short, like the weaned-by count of the regular table.
                    record.SetInt16(3, (short)weaning.AdoptedNumber);
                    record.SetInt16(4, (short)weaning.RemovedNumber);
                    record.SetInt16(5, (short)weaning.DeadNumber);
                    record.SetInt16(6, (short)weaning.WeanedByNumber);
                    // PigletsAge fills WeanedAverageAge, the column that LoadWeanings reads back
                    // as PigletsAge for adoptive rows.
                    if (weaning.PigletsAge.HasValue)
                    {
                        record.SetInt16(7, (short)weaning.PigletsAge);
                    }

                    if (weaning.WeanedTotalWeight.HasValue)
                    {
                        record.SetDecimal(8, (decimal)weaning.WeanedTotalWeight);
                    }

                    records.Add(record);
                }

                param.Value = records;
            }
            else
            {
                // An empty list is sent as a null value here as well, for the same reason as in
                // the regular table.
                param.Value = null;
            }

            return param;
        }

        /// <summary>
        /// Crée une entité sevrage truies/porcelets à partir du reader.
        /// </summary>
        /// <param name="dataReader">Reader.</param>
        /// <returns>L'entité sevrage truies/porcelets.</returns>
        private static BreedingWeaning CreateWeaningEntity(DataAccessReaderResult dataReader)
        {
            // Maps a row of LoadWeanings, where the alias WeaningId becomes Id and BreederId
            // becomes SowId.
            var weaning = new BreedingWeaning()
            {
                Id = dataReader.GetGuidValue("WeaningId"),
                SowId = dataReader.GetGuidValue("BreederId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId")
            };

            // Parity is read as a smallint, and NULL becomes parity 0.
            weaning.Parity = (int)dataReader.GetNullableValue<short>("Parity").GetValueOrDefault(0);

            weaning.ToCull = dataReader.GetValue<bool>("ToCull");
            weaning.OperatorId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            weaning.WeaningDate = dataReader.GetValue<DateTime>("WeaningDate");
            weaning.WeaningNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("WeaningNature"));

            // WeanedBy is read as a non-nullable short. WeanedOf stays null when absent, as it is
            // for every adoptive row.
            weaning.WeanedByNumber = (int)dataReader.GetValue<short>("WeanedBy");
            var numberWeanedOf = dataReader.GetNullableValue<short>("WeanedOf");
            weaning.WeanedOfNumber = numberWeanedOf == null ? null : (int?)numberWeanedOf;
            // PigletsAge is read as int: the CASE mixes the int DATEDIFF with the smallint stored
            // age, and SQL Server's type precedence makes the resulting column int.
            weaning.PigletsAge = dataReader.GetNullableValue<int>("PigletsAge");
            weaning.WeanedTotalWeight = dataReader.GetNullableValue<decimal>("WeanedTotalWeight");

            weaning.PartialWeaningDate = dataReader.GetNullableValue<DateTime>("PartialWeaningDate");
            // With no partial weaning, the partial weaned-by count becomes 0 but the weaned-of
            // count stays null.
            weaning.PartialWeanedByNumber = (int)dataReader.GetNullableValue<short>("PartialWeanedBy").GetValueOrDefault(0);
            var partialWeanedOf = dataReader.GetNullableValue<short>("PartialWeanedOf");
            weaning.PartialWeanedOfNumber = partialWeanedOf == null ? null : (int?)partialWeanedOf;
            // AdoptiveWeaned already defaults to 0 in the SQL; GetValueOrDefault also keeps it at
            // 0 on NULL.
            weaning.AdoptiveWeanedNumber = dataReader.GetNullableValue<int>("AdoptiveWeaned").GetValueOrDefault(0);

            weaning.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");           
            weaning.FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate");
            weaning.FarrowingBatchId = dataReader.GetNullableValue<Guid>("FarrowingBatchId");
            weaning.AbortionDate = dataReader.GetNullableValue<DateTime>("AbortionDate");

            // Liveborn, stillborn, mummified and kept stay null when absent, as they are for
            // adoptive rows, while adopted, removed and dead fall back to 0.
            var liveborn = dataReader.GetNullableValue<short>("Liveborn");
            weaning.LivebornNumber = liveborn == null ? null : (int?)liveborn;
            var stillborn = dataReader.GetNullableValue<short>("Stillborn");
            weaning.StillbornNumber = stillborn == null ? null : (int?)stillborn;
            var mummified = dataReader.GetNullableValue<short>("Mummified");
            weaning.MummifiedNumber = mummified == null ? null : (int?)mummified;
            weaning.AdoptedNumber = (int)dataReader.GetNullableValue<short>("Adopted").GetValueOrDefault(0);
            weaning.RemovedNumber = (int)dataReader.GetNullableValue<short>("Removed").GetValueOrDefault(0);
            weaning.DeadNumber = (int)dataReader.GetNullableValue<short>("Dead").GetValueOrDefault(0);
            var kept = dataReader.GetNullableValue<short>("Kept");
            weaning.KeptNumber = kept == null ? null : (int?)kept;

            // Last event data come from the livestock row's last event; previous event data come
            // from the same-unit event preceding this weaning.
            weaning.LastEventId = dataReader.GetNullableValue<Guid>("LastEventId");
            weaning.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
            weaning.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventKind"));
            weaning.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventNature"));
            weaning.PreviousEventDate = dataReader.GetNullableValue<DateTime>("PreviousEventDate");
            weaning.PreviousEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("PreviousEventKind"));
            weaning.PreviousEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("PreviousEventNature"));
            // The localization is that of the weaning event itself.
            weaning.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return weaning;
        }

        /// <summary>
        /// Crée une entité sow to wean à partir du reader.
        /// </summary>
        /// <param name="dataReader">Reader.</param>
        /// <returns>L'entité sow to wean.</returns>
        private static SowToWean CreateSowToWeanEntity(DataAccessReaderResult dataReader)
        {
            // Maps a row of LoadSowsToWean. LastEventLastParityBatchId is null whenever that event
            // belongs to another unit, and LocalizationId is the breeder's unit-level
            // localization.
            SowToWean sowToWean = new SowToWean()
                                    {
                                        Id = dataReader.GetGuidValue("BreederId"),
                                        RegisterNo = dataReader.GetStringValue("RegisterNo"),
                                        AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                                        EarTagNo = dataReader.GetStringValue("EarTagNo"),
                                        EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                                        EntryParity = (int?)dataReader.GetNullableValue<short>("EntryParity"),
                                        OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate"),
                                        LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate"),
                                        LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind")),
                                        LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature")),
                                        LastEventLastParityParity = (int?)dataReader.GetNullableValue<short>("LastEventLastParityParity"),
                                        LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId"),
                                        LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
                                    };

            return sowToWean;
        }

        /// <summary>
        /// Crée une entité woaning sow à partir du reader.
        /// </summary>
        /// <param name="dataReader">Reader.</param>
        /// <returns>L'entité woaning sow.</returns>
        private static WeaningSow CreateWeaningSowEntity(DataAccessReaderResult dataReader)
        {
            // Maps rows from both LoadWeaningSows queries, which must share these aliases. BatchId
            // is the farrowing batch, or the abortion batch when no farrowing matched.
            var weaningSow = new WeaningSow()
            {
                Id = dataReader.GetGuidValue("SowId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId")
            };

            // Parity follows the same farrowing-else-abortion rule and becomes 0 when both are
            // absent.
            weaningSow.Parity = (int)dataReader.GetNullableValue<short>("Parity").GetValueOrDefault(0);
            weaningSow.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            weaningSow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            weaningSow.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            weaningSow.EntryParity = (int)dataReader.GetNullableValue<short>("EntryParity").GetValueOrDefault(0);
            weaningSow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            weaningSow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind"));
            weaningSow.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature"));
            weaningSow.LastEventLastParityParity = (int?)dataReader.GetNullableValue<short>("LastEventLastParityParity");
            weaningSow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            // LastEventId is read as a required Guid, whereas the event fields around it are
            // nullable.
            weaningSow.LastEventId = dataReader.GetGuidValue("LastEventId");
            weaningSow.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
            weaningSow.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventKind"));
            weaningSow.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventNature"));
            weaningSow.LastEventParity = (int?)dataReader.GetNullableValue<short>("LastEventParity");
            // Two localizations are kept: LastEventLocalizationId from the last event, and
            // LocalizationId from the unit-level record (CurrentLocalizationId).
            // UpdateWeaningFromSows compares them to decide whether an edited weaning may rewrite
            // the sow's localization.
            weaningSow.LastEventLocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            weaningSow.ToCull = dataReader.GetValue<bool>("ToCull");
            weaningSow.PartialWeaningDate = dataReader.GetNullableValue<DateTime>("PartialWeaningDate");
            // WeanedBy and WeanedOf here come from the partial weaning of the last event's parity,
            // which is why they fill the Partial properties.
            weaningSow.PartialWeanedByNumber = (int)dataReader.GetNullableValue<short>("WeanedBy").GetValueOrDefault(0);
            var partialWeanedOf = dataReader.GetNullableValue<short>("WeanedOf");
            weaningSow.PartialWeanedOfNumber = partialWeanedOf == null ? null : (int?)partialWeanedOf;
            weaningSow.AdoptiveWeanedNumber = dataReader.GetNullableValue<int>("AdoptiveWeaned").GetValueOrDefault(0);
            weaningSow.FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId");
            weaningSow.FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate");
            weaningSow.FarrowingBatchId = dataReader.GetNullableValue<Guid>("FarrowingBatchId");
            weaningSow.CoveringDate = dataReader.GetNullableValue<DateTime>("CoveringDate");
            weaningSow.AbortionDate = dataReader.GetNullableValue<DateTime>("AbortionDate");
            var liveborn = dataReader.GetNullableValue<short>("Liveborn");
            weaningSow.LivebornNumber = liveborn == null ? null : (int?)liveborn;
            var stillborn = dataReader.GetNullableValue<short>("Stillborn");
            weaningSow.StillbornNumber = stillborn == null ? null : (int?)stillborn;
            var mummified = dataReader.GetNullableValue<short>("Mummified");
            weaningSow.MummifiedNumber = mummified == null ? null : (int?)mummified;
            weaningSow.AdoptedNumber = (int)dataReader.GetNullableValue<short>("Adopted").GetValueOrDefault(0);
            weaningSow.RemovedNumber = (int)dataReader.GetNullableValue<short>("Removed").GetValueOrDefault(0);
            weaningSow.DeadNumber = (int)dataReader.GetNullableValue<short>("Dead").GetValueOrDefault(0);
            var kept = dataReader.GetNullableValue<short>("Kept");
            weaningSow.KeptNumber = kept == null ? null : (int?)kept;
            weaningSow.PreviousEventDate = dataReader.GetNullableValue<DateTime>("PreviousEventDate");
            weaningSow.PreviousEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("PreviousEventKind"));
            weaningSow.PreviousEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("PreviousEventNature"));
            weaningSow.LocalizationId = dataReader.GetNullableValue<Guid>("CurrentLocalizationId");
            // Tattoo counts stay null, not 0, when the farrowing has no tattoo rows or there is no
            // farrowing; LoadTattooingNumber uses 0 for the same case.
            weaningSow.TattooingNumber = dataReader.GetNullableValue<int>("TattooingNumber");
            weaningSow.FemalesTattooingNumber = dataReader.GetNullableValue<int>("FemalesTattooingNumber");
            weaningSow.MalesTattooingNumber = dataReader.GetNullableValue<int>("MalesTattooingNumber");
            weaningSow.StillbornsTattooingNumber = dataReader.GetNullableValue<int>("StillbornsTattooingNumber");

            return weaningSow;
        }
    }
}
