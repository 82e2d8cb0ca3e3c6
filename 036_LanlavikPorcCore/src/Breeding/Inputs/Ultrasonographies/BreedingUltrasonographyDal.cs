/*
 * Reads and writes ultrasonography breeding events of one domain and production unit, each public
 * method working inside its own PODataAccessSession and calling Complete only while its
 * BusinessResult is still successful. The load methods assemble SQL text with string.Format
 * placeholders, which are filled with enum data values. They map rows through the two
 * Create…Entity helpers and then add sows-group ids from SowsGroupDal and, for ultrasonographies,
 * remark values from RemarkDal. CheckData loads thirds, group ids and localizations, runs the rule
 * checks for added and updated entries, and filters deletions against the sows' last events. Add,
 * Update and Delete write the generic BreedingEvent through BreedingEventDal and the
 * PO.BreedingUltrasonography detail row through a table-valued parameter, so the sows passed in
 * must include a matching sow for each ultrasonography.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Porc.Core.Thirds;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Data;
    using System.Data.SqlClient;

    /// <summary>
    /// Couche d'accès aux données des échographies de reproduction.
    /// </summary>
    internal static class BreedingUltrasonographyDal
    {
        #region Méthodes publiques / Internes

        #region LoadLoaded

        /// <summary>
        /// Chargement de la liste des échographies réalisées sur la période et en fonction des filtres.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="filter">Filtres sur la période et la bande.</param>
        /// <returns>Résultat métier avec la liste des échographies réalisées.</returns>
        public static BusinessResult<BreedingUltrasonographyLoaded> LoadBreedingUltrasonographiesLoaded(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // The value is created before any database work, so a caller always receives a
            // container, even when the session or the query fails or no row matches.
            BusinessResult<BreedingUltrasonographyLoaded> result = new BusinessResult<BreedingUltrasonographyLoaded>();
            result.Value = new BreedingUltrasonographyLoaded();

            // The session is built on the result. Every later step tests only result.IsSuccess
            // after a database call, so this result is where failures from the session and its
            // commands become visible. Complete at the end is reached only when all steps
            // succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the statement is only final after the
                // optional date filters and the ORDER BY are appended. It is assigned once, after
                // string.Format has replaced the placeholders. The query returns one row per
                // female ultrasonography event of the unit, together with the sow's livestock,
                // register and last-event columns.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Echographies de reproduction
                    string commandText = @"SELECT  be.Id, be.BreederId, be.EventDate, be.Nature, be.Parity, be.BatchId, be.LocalizationId	-- Evènement de reproduction
                            , pb.RegisterNo, pb.EarTagNo, pb.LocalizationId as CurrentLocalizationId                        -- Information reproducteur au niveau UP
                            , b.AdditionalNo
                            , bu.OperatorThirdId                                            -- Echographie 
                            , b.ToCull           
		                    , l.EntryDate								    -- Informations d'entrée
		                    , l.EntryNature
                            , l.EntryParity
		                    , l.OutputDate  							    -- Informations de sortie
		                    , l.OutputNature
                            , l.LastEventId									-- Dernier evt saisi.
                            , bel.EventDate AS LastEventDate						
							, bel.Kind AS LastEventKind
							, bel.Nature AS LastEventNature
                            , bel.Parity AS LastEventParity						
                            , bel.LocalizationId as LastEventLocalizationId
                            , l.LastEventLastParityId                       -- Dernier evt du dernier rang
                            , bep.EventDate As LastEventLastParityDate
		                    , bep.Kind As LastEventLastParityKind
		                    , bep.Nature As LastEventLastParityNature
		                    , bep.Parity As LastEventLastParityParity
                            , PreviousEvent.EventDate as PreviousEventDate, PreviousEvent.Kind as PreviousEventKind 
		                    , CASE WHEN bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE NULL END AS LastEventLastParityBatchId	-- La bande de l'UP courante (Si entrée de type transfert, le TransfertBatchId est null sur l'UP précédente.
                                                                                                                                                -- Si un evt repro suit le transfert, la bande du dernier evt du rang est renseignée sur l'UP courante ; 
                                                                                                                                                -- la lecture du TransfertBatchId de l'UP précédente n'est pas nécéssaire).
                            , Covering.CoveringMaxDate as LastCoveringDate	-- Date de dernière saillie
                            , CountUltrasonography.UltrasonographyNumber		-- Nombre d'échographies

                        FROM PO.BreedingUltrasonography bu 
                        INNER JOIN PO.BreedingEvent be on bu.DomainId = be.DomainId
							AND bu.BreedingEventId = be.Id
                        INNER JOIN PO.LiveStock l ON l.DomainId = be.domainId
                            AND l.ProductionUnitId = be.ProductionUnitId 
                            AND l.BreederId = be.BreederId
                        INNER JOIN PO.ProductionUnitBreeder pb ON pb.DomainId=l.DomainId 
                            AND pb.ProductionUnitId = l.ProductionUnitId 
                            AND pb.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                            AND b.Id = l.breederId
						INNER JOIN po.BreedingEvent bep                                     -- Dernier évènement du dernier rang 
							ON bep.DomainId=l.DomainId
                            AND bep.BreederId = l.BreederId  
							AND bep.Id =l.LastEventLastParityId                                   
						INNER JOIN po.BreedingEvent bel 
							ON	bel.DomainId=l.DomainId                                     -- Dernier évènement
                            AND bel.BreederId = l.BreederId  
							AND bel.Id =l.LastEventId
                        CROSS APPLY (SELECT MAX(be.EventDate) AS CoveringMaxDate              -- Date de saillie la plus récente
                            FROM PO.BreedingEvent be
                                WHERE be.DomainId = l.DomainId 
                                AND be.BreederId  = l.BreederId                                   
                                AND be.Kind = '{1}') AS Covering                                  
                        CROSS APPLY (Select COUNT(bec.Id) as UltrasonographyNumber                -- Nombre d'échographies depuis la derniere saillie 
                            FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = l.DomainId 
							    AND bec.BreederId = l.BreederId
                                AND bec.Kind = '{2}'
                                AND bec.EventDate > Covering.CoveringMaxDate) AS CountUltrasonography	
	                    OUTER APPLY
		                    (SELECT TOP 1 Id, EventDate, Kind
		                    FROM PO.BreedingEvent be2
		                    WHERE be2.DomainId = be.DomainId
			                    AND be2.ProductionUnitId = be.ProductionUnitId    -- Dans le cas d'une écho après transfert, l'avant dernier évènement (repro ou non) est le transfert.
			                    AND be2.BreederId = be.BreederId
			                    AND (be2.EventDate < be.EventDate OR (be2.EventDate = be.EventDate AND be2.Kind < be.Kind))   -- L'échographie peut avoir lieu le jour du transfert
		                    ORDER BY be2.EventDate DESC, be2.Kind Desc) as PreviousEvent
                        WHERE be.DomainId = @domainId
                            AND be.ProductionUnitId = @productionUnitId
                            AND be.Kind = '{2}'
							AND b.Sex = '{0}'";
                    // Both date bounds are inclusive and are added only when set. The parameters
                    // at the end are still set in every case, so a missing date passes an unused
                    // null parameter instead of a missing one.
                    if (filter.DateFrom.HasValue)
                    {
                        commandText += " AND be.EventDate >= @dateFrom";
                    }

                    // With DateFrom on day 10 and DateTo on day 20, an ultrasonography on day 20
                    // is kept because the upper bound uses <=. Because EventDate is compared as
                    // stored, a time part later than the DateTo value would exclude that day's
                    // events.
                    if (filter.DateTo.HasValue)
                    {
                        commandText += " AND be.EventDate <= @dateTo";
                    }

                    // The batch clause is always written. When filter.BatchId is null, @batchId IS
                    // NULL is true and every row passes, so one statement serves both the filtered
                    // and the unfiltered case.
                    commandText += " AND (@batchId IS NULL OR be.batchId = @batchId)";

                    // Parmis les échographies réalisées, il y a des échographies faites après un transfert.
                    // Le PB de numéro va se poser en cas de droit mixte (la sauie sur l'UP dest est contrôlé après la saisie), on met en place le management du no tatouage, donc on ne le modifiera pas.
                    commandText += " ORDER BY be.EventDate DESC, pb.RegisterNo";

                    // Formatting runs after every clause has been appended, so any clause added
                    // later must not contain literal braces. {0} receives the female sex value,
                    // {1} the covering kind and {2} the ultrasonography kind. These are used in
                    // the Covering and CountUltrasonography applies and in the main WHERE.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));

                    // Parameters are bound by name. Each one used in the SQL text must be set
                    // here, because the text only references @domainId, @productionUnitId,
                    // @dateFrom, @dateTo and @batchId.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("dateFrom", filter.DateFrom);
                    command.SetParam("dateTo", filter.DateTo);
                    // A null BatchId is passed as is; the clause appended above treats it as "no
                    // batch filter".
                    command.SetParam("batchId", filter.BatchId);

                    // Execution de la requête SQL et récupération des résultats
                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        // When the reader could not be opened, the result is already failed. Rows
                        // are then not read and both lists stay empty.
                        if (result.IsSuccess)
                        {
                            // Chargement du résultat sous forme d'entité métier
                            while (dataAccessReader.Read())
                            {
                                // Each row becomes one ultrasonography entity. The same row also
                                // carries the sow's columns, which are read again right below for
                                // the sow entity.
                                result.Value.BreedingUltrasonographies.Add(CreateBreedingUltrasonographyEntity(dataAccessReader));
                                // A sow entity is built for every row, even if that sow is already
                                // in the list. Duplicates are then discarded by the Exists test.
                                UltrasonographySow entity = CreateUltraSonographySowEntity(dataAccessReader);
                                
                                // L'animal peut avoir plusieurs sorties, il peut apparaitre plusieurs fois dans les résultats de la requête.
                                if (!result.Value.UltrasonographySows.Exists(item => GuidHelper.IsEqual(item.Id, entity.Id)))
                                {
                                    // Because rows are ordered by EventDate descending, the kept
                                    // sow comes from that sow's most recent ultrasonography row in
                                    // the period. Its last-event, covering and count columns
                                    // describe the sow itself and do not depend on the row.
                                    result.Value.UltrasonographySows.Add(entity);
                                }
                            }
                        }
                    }
                }
                
                // Chargement des regroupements des truies
                if (result.IsSuccess)
                {
                    // Only the deduplicated sow ids are sent, so one call to SowsGroupDal covers
                    // all sows found in the period. An empty list still makes the call.
                    List<Guid> sowIds = result.Value.UltrasonographySows.Select(sow => sow.Id).ToList();
                    // The dictionary maps a breeder id to the ids of the groups that breeder
                    // belongs to in this production unit. A sow with no group has no key.
                    BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    // Merge brings the errors of the group load into this result. A failure there
                    // makes the whole load fail, and the session is then not completed.
                    result.Merge(sowsGroupIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (UltrasonographySow sow in result.Value.UltrasonographySows)
                        {
                            // A sow with no key keeps whatever SowsGroupIds the entity had by
                            // default. It is not set to an empty list here.
                            if (sowsGroupIdsResult.Value.ContainsKey(sow.Id))
                            {
                                sow.SowsGroupIds = sowsGroupIdsResult.Value[sow.Id];
                            }
                        }

                        // Ultrasonographies are matched by BreederId, because their Id is the
                        // event id. All ultrasonographies of one sow therefore receive the same
                        // List<Guid> instance as the sow. A change to one of these lists shows up
                        // on all of them.
                        foreach (BreedingUltrasonography breedingUltrasonography in result.Value.BreedingUltrasonographies)
                        {
                            if (sowsGroupIdsResult.Value.ContainsKey(breedingUltrasonography.BreederId))
                            {
                                breedingUltrasonography.SowsGroupIds = sowsGroupIdsResult.Value[breedingUltrasonography.BreederId];
                            }
                        }
                    }
                }

                // Chargement des valeurs dynamiques
                if (result.IsSuccess)
                {
                    // This initial empty result is replaced by the RemarkDal call two lines below;
                    // only the declared type matters.
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    // Empty or null ids are excluded before the lookup, so only real event ids are
                    // sent to RemarkDal.
                    List<Guid> breedingUltrasonographyIds = result.Value.BreedingUltrasonographies.Where(breedingUltrasonography => !GuidHelper.IsNullOrEmpty(breedingUltrasonography.Id)).Select(breedingUltrasonography => breedingUltrasonography.Id).ToList();
                    // Remarks are keyed by the breeding event id under the Event concept and the
                    // Ultrason sub-concept. Because of this, the ultrasonography Id doubles as the
                    // remark owner id.
                    remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Ultrason, breedingUltrasonographyIds);
                    result.Merge(remarkValuesResult);
                    if (result.IsSuccess)
                    {
                        foreach (BreedingUltrasonography breedingUltrasonography in result.Value.BreedingUltrasonographies)
                        {
                            if (remarkValuesResult.Value.ContainsKey(breedingUltrasonography.Id))
                            {
                                // Only ultrasonographies with stored remarks get a RemarkValues
                                // object; the others keep their default.
                                breedingUltrasonography.RemarkValues = remarkValuesResult.Value[breedingUltrasonography.Id];
                            }
                        }
                    }
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Although this method only reads, the session is still completed only on
                    // success. Any failed step leaves it uncompleted.
                    session.Complete();
                }
            }

            // The result is returned with whatever entities were filled before a failure. A caller
            // must check IsSuccess before trusting the lists.
            return result;
        }

        #endregion LoadLoaded
        
        #region LoadEntities

        /// <summary>
        /// Chargement des échographies de reproduction.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="ids">Identifiants des échographies à charger.</param>
        /// <returns>Résultat métier avec la liste des échographies chargées.</returns>
        public static BusinessResult<List<BreedingUltrasonography>> LoadBreedingUltrasonographies(int domainId, Guid productionUnitId, List<Guid> ids)
        {
            // Same container pattern: an empty list is always returned, and only the rows matching
            // the requested ids are added.
            BusinessResult<List<BreedingUltrasonography>> result = new BusinessResult<List<BreedingUltrasonography>>();
            result.Value = new List<BreedingUltrasonography>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The query starts from @tableIds and joins the ultrasonography detail rows,
                // events, livestock and breeder. It still requires the ultrasonography kind, a
                // female breeder and the given production unit, so ids that fail any of these are
                // silently absent. PreviousEvent uses the same ordering rule as the period load:
                // on an equal date, the event with the lower Kind value counts as earlier.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Echographies de reproduction
                    string commandText = @"SELECT  be.Id, be.BreederId, be.EventDate, be.Nature, be.Parity, be.BatchId, be.LocalizationId	-- Evènement de reproduction
                            , bu.OperatorThirdId                                            -- Echographie 
                            , b.ToCull           
                           , PreviousEvent.EventDate as PreviousEventDate, PreviousEvent.Kind as PreviousEventKind 

                        FROM @tableIds t
                        INNER JOIN PO.BreedingUltrasonography bu 
                                ON bu.DomainId = t.DomainId and bu.BreedingEventId = t.Id
                        INNER JOIN PO.BreedingEvent be on bu.DomainId = be.DomainId
							AND bu.BreedingEventId = be.Id
                        INNER JOIN PO.LiveStock l ON l.DomainId = be.domainId
                            AND l.ProductionUnitId = be.ProductionUnitId 
                            AND l.BreederId = be.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                            AND b.Id = l.breederId
	                    OUTER APPLY
		                    (SELECT TOP 1 Id, EventDate, Kind
		                    FROM PO.BreedingEvent be2
		                    WHERE be2.DomainId = be.DomainId
			                    AND be2.ProductionUnitId = be.ProductionUnitId    -- Dans le cas d'une écho après transfert, l'avant dernier évènement (repro ou non) est le transfert.
			                    AND be2.BreederId = be.BreederId                                
			                    AND (be2.EventDate < be.EventDate OR (be2.EventDate = be.EventDate AND be2.Kind < be.Kind)) 
		                    ORDER BY be2.EventDate DESC, be2.Kind Desc) as PreviousEvent
                        WHERE be.DomainId = @domainId
                            AND be.ProductionUnitId = @productionUnitId
                            AND be.Kind = '{2}'
							AND b.Sex = '{0}'";

                    // Parmis les échographies réalisées, il y a des échographies faites après un transfert.
                    // Le PB de numéro va se poser en cas de droit mixte (la sauie sur l'UP dest est contrôlé après la saisie), on met en place le management du no tatouage, donc on ne le modifiera pas.
                    commandText += " ORDER BY be.Id";

                    // The same three format values are supplied as in the period load, so the
                    // placeholder numbering in the text matches that query.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // The table parameter holds one row per id together with the domain id. The
                    // query joins it on DomainId and Id only.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, ids, "tableIds"));

                    // Execution de la requête SQL et récupération des résultats
                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Chargement du résultat sous forme d'entité métier
                            while (dataAccessReader.Read())
                            {
                                // Only ultrasonography entities are built here; no sow entity is
                                // created, because these columns lack the sow's register and event
                                // data.
                                result.Value.Add(CreateBreedingUltrasonographyEntity(dataAccessReader));                               
                            }
                        }
                    }
                }
                
                // Chargement des regroupements des truies
                if (result.IsSuccess)
                {
                    // When one sow has several of the requested ultrasonographies, its BreederId
                    // appears several times in this list. The list is passed on as is.
                    List<Guid> sowIds = result.Value.Select(ultrasonography => ultrasonography.BreederId).ToList();
                    BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(sowsGroupIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (BreedingUltrasonography ultrasonography in result.Value)
                        {
                            if (sowsGroupIdsResult.Value.ContainsKey(ultrasonography.BreederId))
                            {
                                // All ultrasonographies of the same sow share the group list
                                // instance returned for that BreederId.
                                ultrasonography.SowsGroupIds = sowsGroupIdsResult.Value[ultrasonography.BreederId];
                            }
                        }
                    }
                }

                // Chargement des valeurs dynamiques
                if (result.IsSuccess)
                {
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    // As in the period load, remark values are requested only for non-empty event
                    // ids.
                    List<Guid> breedingUltrasonographyIds = result.Value.Where(breedingUltrasonography => !GuidHelper.IsNullOrEmpty(breedingUltrasonography.Id)).Select(breedingUltrasonography => breedingUltrasonography.Id).ToList();
                    remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Ultrason, breedingUltrasonographyIds);
                    result.Merge(remarkValuesResult);
                    if (result.IsSuccess)
                    {
                        foreach (BreedingUltrasonography breedingUltrasonography in result.Value)
                        {
                            if (remarkValuesResult.Value.ContainsKey(breedingUltrasonography.Id))
                            {
                                // An ultrasonography without stored remarks keeps its default
                                // RemarkValues.
                                breedingUltrasonography.RemarkValues = remarkValuesResult.Value[breedingUltrasonography.Id];
                            }
                        }
                    }
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Completion again depends on all three steps having succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion LoadEntities

        #region LoadSows

        #region LoadSowsParBoutonRadio

        /// <summary>
        /// Chargement des truies identifiées, tatouées ou avec boite de saisie.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="text">Chaine identifiée au niveau du premier caractère.</param>
        /// <param name="nb">Top.</param>
        /// <returns>Résultat métier avec la liste des truies éligibles des critères de la recherche.</returns>
        public static BusinessResult<List<UltrasonographySow>> LoadSows(int domainId, Guid productionUnitId, string text, int nb)
        {
            // The value is an empty list before validation, so the early return below still
            // returns a usable list with an error.
            BusinessResult<List<UltrasonographySow>> result = new BusinessResult<List<UltrasonographySow>>();
            result.Value = new List<UltrasonographySow>();
            // An empty or null production unit id ends the call before any session is opened, so
            // no database work happens.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
                return result;
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The query returns at most @nb sows that are still in the unit (OutputDate NULL),
                // female, whose register number starts with @text, and whose last event of the
                // last parity is a covering or an ultrasonography. The prefix test compares
                // SUBSTRING(RegisterNo, 1, LEN(@text)) with @text: text "12" matches "1203" and
                // "12" but not "312". ORDER BY RegisterNo decides which @nb rows TOP keeps. The
                // inner joins on bep and bel drop sows without those event ids.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Truies à échographier
                    string commandText = @"SELECT TOP(@nb) b.Id as BreederId, b.AdditionalNo, b.ToCull
                            , p.RegisterNo, p.EarTagNo, p.LocalizationId as CurrentLocalizationId
		                    , l.EntryDate								    -- Informations d'entrée
		                    , l.EntryNature
                            , l.EntryParity
		                    , l.OutputDate      							-- Informations de sortie
		                    , l.OutputNature
                            , l.LastEventId									-- Dernier evt saisi.
                            , bel.EventDate AS LastEventDate						
							, bel.Kind AS LastEventKind
							, bel.Nature AS LastEventNature
                            , bel.Parity AS LastEventParity
                            , bel.LocalizationId as LastEventLocalizationId
		                    , l.LastEventLastParityId	                    -- Dernier evt du dernier rang		                    
		                    , bep.EventDate As LastEventLastParityDate	
		                    , bep.Kind As LastEventLastParityKind
		                    , bep.Nature As LastEventLastParityNature
		                    , bep.Parity As LastEventLastParityParity
		                    , CASE When bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE NULL END AS LastEventLastParityBatchId	-- La bande de l'UP courante.
                            , Covering.CoveringMaxDate as LastCoveringDate	-- Date de dernière saillie
                            , CountUltrasonography.UltrasonographyNumber		-- Nombre d'échographies
                  
                        FROM PO.Livestock l
                        INNER JOIN PO.ProductionUnitBreeder p 
							ON l.DomainId = p.DomainId 
                            AND l.ProductionUnitId = p.ProductionUnitId 
                            AND l.BreederId = p.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                            AND b.Id = l.BreederId
                        INNER JOIN po.BreedingEvent bep 
							ON bep.DomainId=l.DomainId                                        -- Dernier évènement du dernier rang
                            AND bep.BreederId = l.BreederId  
							AND bep.Id = l.LastEventLastParityId							
                        INNER JOIN PO.BreedingEvent bel 
							ON bel.DomainId=l.DomainId	                                      -- Dernier évènement
                            AND bel.BreederId = l.BreederId  
							AND bel.Id = l.LastEventId
                        CROSS APPLY (SELECT MAX(be.EventDate) AS CoveringMaxDate              -- Date de saillie la plus récente
                            FROM PO.BreedingEvent be
                                WHERE be.DomainId = l.DomainId 
                                AND be.BreederId  = l.BreederId                                   
                                AND be.Kind = '{1}') AS Covering                                  
                        CROSS APPLY (Select COUNT(bec.Id) as UltrasonographyNumber                -- Nombre d'échographies depuis la derniere saillie 
                            FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = l.DomainId 
							    AND bec.BreederId = l.BreederId
                                AND bec.Kind = '{2}'
                                AND bec.EventDate > Covering.CoveringMaxDate) AS CountUltrasonography                       
    				    WHERE l.DomainId = @domainId 
                            AND l.ProductionUnitId = @productionUnitId 
                            AND l.OutputDate IS NULL                            
                            AND b.Sex = '{0}'
                            AND (bep.Kind = '{1}'                -- dernier évènement  = saillie
                            OR bep.Kind = '{2}')                   -- ou échographie.
                            AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text
							ORDER BY p.RegisterNo";

                    // The three format values fill {0} (female), {1} (covering) and {2}
                    // (ultrasonography). Covering and ultrasonography appear both in the applies
                    // and in the last-event kind test.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // nb is bound as a parameter and used by TOP(@nb), so the row limit is applied
                    // in SQL rather than in code.
                    command.SetParam("nb", nb);
                    command.SetParam("text", text);

                    // Execution de la requête SQL et récupération des résultats
                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Chargement du résultat sous forme d'entité métier
                            while (dataAccessReader.Read())
                            {
                                // Each returned row is a distinct sow here, because the joins are
                                // one-to-one on the livestock key, so no deduplication is done.
                                result.Value.Add(CreateUltraSonographySowEntity(dataAccessReader));                                
                            }
                        }
                    }
                }
                
                // Groups are loaded only for the sows actually returned, not for every sow of the
                // unit.
                if (result.IsSuccess)
                {
                    List<Guid> sowIds = result.Value.Select(entity => entity.Id).ToList();
                    BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(sowsGroupIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (UltrasonographySow ultrasonographysow in result.Value)
                        {
                            if (sowsGroupIdsResult.Value.ContainsKey(ultrasonographysow.Id))
                            {
                                // Sows without a group keep their default SowsGroupIds.
                                ultrasonographysow.SowsGroupIds = sowsGroupIdsResult.Value[ultrasonographysow.Id];
                            }
                        }
                    }                    
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // The session is completed only if both the sow query and the group load
                    // succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion LoadSowsParBoutonRadio

        #region LoadSows

        /// <summary>
        /// Chargement des truies.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="breederIds">Identifiants des reproducteurs éligibles.</param>
        /// <returns>Résultat métier avec la liste de truies.</returns>
        public static BusinessResult<List<UltrasonographySow>> LoadSows(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            // An empty list is set before the production unit check, as in the other loaders.
            BusinessResult<List<UltrasonographySow>> result = new BusinessResult<List<UltrasonographySow>>();
            result.Value = new List<UltrasonographySow>();
            // The same guard as the text search: an empty production unit returns an error without
            // touching the database.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
                return result;
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Unlike the text search, this query is driven only by the given ids. It has no
                // female or OutputDate filter, so sows that have left are returned too. bep and
                // bel are LEFT OUTER joined, so a sow without last-event ids still yields a row
                // with nulls in those columns. No ORDER BY is given, so the row order is not
                // fixed.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Truies à échographier
                    string commandText = @"SELECT l.BreederId, p.RegisterNo, p.EarTagNo, p.LocalizationId as CurrentLocalizationId
                            , b.AdditionalNo, b.ToCull
		                    , l.EntryDate   								-- Informations d'entrée
		                    , l.EntryNature
                            , l.EntryParity
		                    , l.OutputDate      							-- Informations de sortie
		                    , l.OutputNature
                            , l.LastEventId									-- Dernier evt saisi.
                            , bel.EventDate AS LastEventDate						
							, bel.Kind AS LastEventKind
							, bel.Nature AS LastEventNature
                            , bel.Parity AS LastEventParity
                            , bel.LocalizationId as LastEventLocalizationId
		                    , l.LastEventLastParityId	                    -- Dernier evt du dernier rang		                    
		                    , bep.EventDate As LastEventLastParityDate
		                    , bep.Kind As LastEventLastParityKind
		                    , bep.Nature As LastEventLastParityNature
		                    , bep.Parity As LastEventLastParityParity
		                    , CASE When bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE NULL END AS LastEventLastParityBatchId	-- La bande de l'UP courante.
                            , Covering.CoveringMaxDate as LastCoveringDate	-- Date de dernière saillie
                            , CountUltrasonography.UltrasonographyNumber		-- Nombre d'échographies
		                    
                        FROM @tableIds t
                        INNER JOIN PO.Livestock l 
                            ON l.DomainId = t.DomainId 
                            AND l.ProductionUnitId = t.ProductionUnitId 
                            AND l.BreederId = t.Id
                        INNER JOIN PO.ProductionUnitBreeder p 
                            ON p.DomainId = l.DomainId 
                            AND P.ProductionUnitId = l.ProductionUnitId 
                            AND p.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b 
                            ON b.DomainId = l.DomainId 
                            AND b.Id = l.BreederId                            
                        LEFT OUTER JOIN po.BreedingEvent bep                                         -- Dernier évènement du dernier rang
                            ON bep.DomainId=l.DomainId  
                            AND bep.BreederId = l.BreederId  
                            AND bep.Id =l.LastEventLastParityId                                   
                        LEFT OUTER JOIN po.BreedingEvent bel                                         -- Dernier évènement
                            ON bel.DomainId=l.DomainId  
                            AND bel.BreederId = l.BreederId  
                            AND bel.Id =l.LastEventId
                        CROSS APPLY (SELECT MAX(be.EventDate) AS CoveringMaxDate              -- Date de saillie la plus récente
                            FROM PO.BreedingEvent be
                                WHERE be.DomainId = l.DomainId 
                                AND be.BreederId  = l.BreederId                                   
                                AND be.Kind = '{0}') AS Covering                                  
                        CROSS APPLY (Select COUNT(bec.Id) as UltrasonographyNumber                -- Nombre d'échographies depuis la derniere saillie 
                            FROM PO.BreedingEvent bec
                                WHERE bec.DomainId = l.DomainId 
								AND bec.BreederId = l.BreederId
                                AND bec.Kind = '{1}'
                                AND bec.EventDate > Covering.CoveringMaxDate) AS CountUltrasonography";

                    // In this text the placeholders are numbered differently: {0} is the covering
                    // kind and {1} the ultrasonography kind, because no sex value is used. The two
                    // format arguments follow that order.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));

                    // This overload builds a table of (domain, production unit, id) rows. The
                    // query joins livestock on all three, which restricts results to the given
                    // unit.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                    // Execution de la requête SQL et récupération des résultats
                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Chargement du résultat sous forme d'entité métier
                            while (dataAccessReader.Read())
                            {
                                // Columns coming from the LEFT joins may be null, which the entity
                                // mapper handles through its nullable reads.
                                result.Value.Add(CreateUltraSonographySowEntity(dataAccessReader));                                
                            }
                        }
                    }
                }

                // Chargement des animaux regroupés
                if (result.IsSuccess)
                {
                    // Groups are requested for the caller's breederIds and not for the ids read
                    // back. Ids that matched no livestock row produce no sow, so any groups found
                    // for them are not attached.
                    BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, breederIds);
                    result.Merge(sowsGroupIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (UltrasonographySow ultrasonographysow in result.Value)
                        {
                            if (sowsGroupIdsResult.Value.ContainsKey(ultrasonographysow.Id))
                            {
                                // Only sows that came back from the query can receive group ids.
                                ultrasonographysow.SowsGroupIds = sowsGroupIdsResult.Value[ultrasonographysow.Id];
                            }
                        }
                    }
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion LoadSows

        #region LoadSowsWhichNeedUltrasonography

        /// <summary>
        /// Chargement des truies qui besoin d'une échographie (en fonction des filtres en paramètre).
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="filter">Filtres sur l'intervalle entre la saillie et l'échographie. Filtre la bande initiale sur le dernier évènement.
        /// Filtre sur les localisations.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Résultat métier avec la liste des truies qui besoin d'une échographie.</returns>
        public static BusinessResult<List<UltrasonographySow>> LoadSowsWhichNeedUltrasonography(int domainId, Guid productionUnitId, UltrasonographySowParams filter, DateTime today)
        {
            // The list starts empty, and the production unit guard below returns it with an error.
            BusinessResult<List<UltrasonographySow>> result = new BusinessResult<List<UltrasonographySow>>();
            result.Value = new List<UltrasonographySow>();
            // An empty production unit id ends the call before any SQL is built.
            if (GuidHelper.IsNullOrEmpty(productionUnitId))
            {
                result.AddError(BusinessErrorKindsCore.ProductionUnitNull, "Core.Breeding.Inputs.Outputs.Errors.ProductionUnitNull");
                return result;
            }

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The base query selects sows of the unit with all their current-state columns.
                // Here the last-parity batch column falls back to bep.TransferBatchId when the
                // last event of the last parity was recorded in another unit, where the other
                // loaders return NULL. The inner joins on bep and bel drop sows without those
                // events. Optional joins and WHERE clauses are appended below in a fixed order.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // Truies à échographier
                    string commandText = @"SELECT b.Id as BreederId, b.AdditionalNo, b.ToCull
                            , p.RegisterNo , p.EarTagNo, p.LocalizationId as CurrentLocalizationId
                            , b.AdditionalNo    
		                    , l.EntryDate		    						-- Informations d'entrée 
		                    , l.EntryNature
                            , l.EntryParity
		                    , l.OutputDate      							-- Informations de sortie
		                    , l.OutputNature
                            , l.LastEventId									-- Dernier evt saisi.
                            , bel.EventDate AS LastEventDate						
							, bel.Kind AS LastEventKind
							, bel.Nature AS LastEventNature
                            , bel.Parity AS LastEventParity
                            , bel.LocalizationId as LastEventLocalizationId
                            , l.LastEventLastParityId                       -- Dernier evt du dernier rang
		                    , bep.EventDate As LastEventLastParityDate		                    
		                    , bep.Kind As LastEventLastParityKind
		                    , bep.Nature As LastEventLastParityNature
		                    , bep.Parity As LastEventLastParityParity
		                    , CASE When bep.ProductionUnitId = l.ProductionUnitId THEN bep.BatchId ELSE bep.TransferBatchId END AS LastEventLastParityBatchId	-- La bande de l'UP courante.
                            , Covering.CoveringMaxDate as LastCoveringDate	-- Date de dernière saillie
                            , CountUltrasonography.UltrasonographyNumber		-- Nombre d'échographies
                    FROM PO.Livestock l
                    INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId 
                        AND p.ProductionUnitId = l.ProductionUnitId 
                        AND p.BreederId = l.BreederId
                    INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId 
                        AND b.Id = l.BreederId
                    INNER JOIN po.BreedingEvent bep                                     -- Dernier évènement du dernier rang
						ON bep.DomainId=l.DomainId	
                        AND bep.BreederId = l.BreederId  
						AND bep.Id = l.LastEventLastParityId							
                    INNER JOIN po.BreedingEvent bel                                     -- Dernier évènement du dernier rang
						ON bel.DomainId=l.DomainId	
                        AND bel.BreederId = l.BreederId  
						AND bel.Id = l.LastEventId
                    CROSS APPLY (SELECT MAX(be.EventDate) AS CoveringMaxDate              -- Date de saillie la plus récente
                        FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                            AND be.BreederId  = l.BreederId                                   
                            AND be.Kind = '{1}') AS Covering                                  
                    CROSS APPLY (Select COUNT(bec.Id) as UltrasonographyNumber                -- Nombre d'échographies depuis la derniere saillie 
                        FROM PO.BreedingEvent bec
                            WHERE bec.DomainId = l.DomainId 
							AND bec.BreederId = l.BreederId
                            AND bec.Kind = '{2}'
                            AND bec.EventDate > Covering.CoveringMaxDate) AS CountUltrasonography";

                    // The localization filter is an INNER JOIN on the sow's current location
                    // (p.LocalizationId). It must be appended before the WHERE added next, or the
                    // SQL would be invalid. It is added only for a non-empty list.
                    if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        commandText += " INNER JOIN @localizationIds loc ON loc.DomainId = p.DomainId AND loc.Id = p.LocalizationId ";
                        // The table parameter is registered in the same branch as the join, so
                        // @localizationIds exists only when the text references it.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    // The WHERE always limits the rows to the domain and unit, to females, and to
                    // sows not yet gone. Every later clause starts with AND and relies on this
                    // WHERE coming first.
                    commandText += @" WHERE l.DomainId = @domainId 
                                                AND l.ProductionUnitId = @productionUnitId 
                                                AND b.Sex = '{0}'
                                                AND l.OutputDate IS NULL";

                    // A null filter skips all optional clauses, so every present female of the
                    // unit is returned.
                    if (filter != null)
                    {
                        // A sow passes when it belongs to at least one of the given groups in this
                        // unit. The IN subquery joins PO.SowsGroupSow to the group id table.
                        if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                        {
                            commandText += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                        }

                        // The batch test mirrors the selected batch column. If the last event of
                        // the last parity is in this unit, its BatchId must match; otherwise its
                        // TransferBatchId must.
                        if (filter.BatchId.HasValue)
                        {
                            commandText += @" AND ((bep.ProductionUnitId = @productionUnitId AND bep.BatchId = @batchId)
                                                OR (bep.ProductionUnitId != @productionUnitId AND bep.TransferBatchId = @batchId))";
                            command.SetParam("batchId", filter.BatchId);
                        }

                        // Filtres sur l'évènement saisi en dernier
                        if (filter.HasNoUltrasonography.HasValue && filter.IsUltrasonographyDoubtFul.HasValue
                            && filter.HasNoUltrasonography.Value && filter.IsUltrasonographyDoubtFul.Value)
                        {
                            // Both flags set: the last event of the last parity is either a
                            // covering (no ultrasonography yet) or an ultrasonography of doubtful
                            // nature. {3} is filled with the doubtful nature value.
                            commandText += @" AND (bep.Kind = '{1}'
                                                      OR (bep.Kind = '{2}' AND bep.Nature = '{3}'))";
                        }
                        else if (filter.HasNoUltrasonography.HasValue && filter.HasNoUltrasonography.Value)
                        {
                            // Only HasNoUltrasonography set: just sows whose last event of the
                            // last parity is a covering.
                            commandText += @" AND bep.Kind = '{1}'";
                        }
                        else if (filter.IsUltrasonographyDoubtFul.HasValue && filter.IsUltrasonographyDoubtFul.Value)
                        {
                            // Only IsUltrasonographyDoubtFul set: just sows whose last event of
                            // the last parity is a doubtful ultrasonography. With neither flag
                            // set, no condition is added on the last event's kind.
                            commandText += @" AND bep.Kind = '{2}' 
                                                      AND bep.Nature = '{3}'";
                        }

                        // Filtre sur la saillie la plus récente (la truie qui a besoin d'échographie est choisie par rapport à la saillie la plus récente)
                        if (filter.CoveringUltrasonographyMin.HasValue || filter.CoveringUltrasonographyMax.HasValue)
                        {
                            // Premier filtre : la saillie la plus récente doit être inférieure à la date du jour, on isole les saillies futures.
	                        commandText += @" AND Covering.CoveringMaxDate < @ultrasonographyDate
								                      AND DATEDIFF(DAY, Covering.CoveringMaxDate, @ultrasonographyDate) > 0";
		                    // The reference date is DateFrom when it is given and today otherwise.
		                    // The same value is used by the "before reference date" test and by
		                    // both interval bounds. A sow with no covering has a NULL
		                    // CoveringMaxDate, so these comparisons are never true and the sow is
		                    // excluded whenever a minimum or maximum is set.
		                    command.SetParam("ultrasonographyDate", filter.DateFrom.HasValue ? filter.DateFrom : today);            // DateFrom = DefaultInputDate ; today = aujourd'hui
                            
                            // Filtres sur les minutes ou maximum d'intervalle entre la saillie et l'échographie
                            if (filter.CoveringUltrasonographyMin.HasValue)
                            {
                                // The minimum is inclusive. With the reference date on day 30 and
                                // the last covering on day 5, DATEDIFF gives 25; a minimum of 21
                                // keeps the sow, but a minimum of 28 drops it.
                                commandText += " AND DATEDIFF(DAY, Covering.CoveringMaxDate, @ultrasonographyDate) >= @coveringUltrasonographyMin";
                                command.SetParam("coveringUltrasonographyMin", filter.CoveringUltrasonographyMin);
                            }

                            if (filter.CoveringUltrasonographyMax.HasValue)
                            {
                                // The maximum is inclusive too: with the same 25-day gap, a
                                // maximum of 35 keeps the sow and a maximum of 24 drops it. A
                                // minimum greater than the maximum returns no rows.
                                commandText += " AND DATEDIFF(DAY, Covering.CoveringMaxDate, @ultrasonographyDate) <= @coveringUltrasonographyMax";
                                command.SetParam("coveringUltrasonographyMax", filter.CoveringUltrasonographyMax);
                            }
                        }
                    }

                    // Sorting by last-event kind, nature and parity groups the sows by where they
                    // stand in the cycle. Within a group they are ordered by event date and then
                    // register number.
                    commandText += " ORDER BY bep.Kind, bep.Nature, bep.Parity,  bep.EventDate, p.RegisterNo ";

                    // This format has four arguments because the last-event filters may use {3}.
                    // It runs after every optional clause has been appended, so their placeholders
                    // are filled too.
                    command.CommandText = string.Format(CultureInfo.InstalledUICulture, commandText, EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography), EnumHelper.GetDataValue(BreedingEventNature.Doubtful));

                    // The domain and unit parameters are set last. This is fine because names are
                    // bound only when the command runs.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    // Execution de la requête SQL et récupération des résultats
                    using (DataAccessReaderResult dataAccessReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Chargement du résultat sous forme d'entité métier
                            while (dataAccessReader.Read())
                            {
                                // Each row is one sow, so no deduplication is needed.
                                result.Value.Add(CreateUltraSonographySowEntity(dataAccessReader));
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Groups are fetched for the returned sows only, in a single call.
                    List<Guid> sowIds = result.Value.Select(entity => entity.Id).ToList();
                    BusinessResult<Dictionary<Guid, List<Guid>>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(sowsGroupIdsResult);
                    if (result.IsSuccess)
                    {
                        foreach (UltrasonographySow ultrasonographysow in result.Value)
                        {
                            if (sowsGroupIdsResult.Value.ContainsKey(ultrasonographysow.Id))
                            {
                                // The group list from the dictionary is assigned by reference.
                                ultrasonographysow.SowsGroupIds = sowsGroupIdsResult.Value[ultrasonographysow.Id];
                            }
                        }
                    }
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Completion requires both the sow query and the group load to have succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion LoadSowsWhichNeedUltrasonography

        #endregion LoadSows

        #region Création de l'entité métier des données de résultat

        /// <summary>
        /// Création de l'entité métier des echographies de reproduction à partir des données en entrée.
        /// </summary>
        /// <param name="dataReader">Données en entrée pour alimenter l'entité métier.</param>
        /// <returns>Entité métier de l'échographie de reproduction.</returns>
        private static BreedingUltrasonography CreateBreedingUltrasonographyEntity(DataAccessReaderResult dataReader)
        {
            // The mapper reads columns by name, so every query that calls it must select Id,
            // BreederId, EventDate, Nature, Parity, OperatorThirdId, ToCull, BatchId,
            // PreviousEventDate, PreviousEventKind and LocalizationId. Both ultrasonography
            // queries do.
            BreedingUltrasonography entity = new BreedingUltrasonography();
            entity.Id = dataReader.GetGuidValue("Id");
            entity.BreederId = dataReader.GetGuidValue("BreederId");
            // EventDate and ToCull are read as non-nullable values; each query takes them from
            // non-null event and breeder columns.
            entity.UltrasonographyDate = dataReader.GetValue<DateTime>("EventDate");
            // Nature is stored as a data string and turned back into the enum. An empty or null
            // value leaves UltrasonographyResult at its default.
            string value = dataReader.GetStringValue("Nature");
            if (!string.IsNullOrEmpty(value))
            {
                entity.UltrasonographyResult = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            }

            entity.Parity = dataReader.GetNullableValue<short>("Parity");
            // OperatorThirdId is nullable because an ultrasonography may have no operator; the
            // table parameter writes it as NULL in that case.
            entity.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            entity.ToCull = dataReader.GetValue<bool>("ToCull");
            entity.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            // PreviousEventDate and PreviousEventKind are null when the OUTER APPLY found no
            // earlier event of this breeder in the same unit.
            entity.PreviousEventDate = dataReader.GetNullableValue<DateTime>("PreviousEventDate");
            value = dataReader.GetStringValue("PreviousEventKind");
            if (!string.IsNullOrEmpty(value))
            {
                entity.PreviousEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(value);
            }

            // LocalizationId is the event's own location, not the sow's current location.
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return entity;
        }
       
        /// <summary>
        /// Création de l'entité métier des truies portées à partir des données en entrée.
        /// </summary>
        /// <param name="dataReader">Données en entrée pour alimenter l'entité métier.</param>
        /// <returns>Entité métier de la truie.</returns>
        private static UltrasonographySow CreateUltraSonographySowEntity(DataAccessReaderResult dataReader)
        {
            // The sow's Id comes from the BreederId column, which every sow query selects under
            // that alias.
            UltrasonographySow entity = new UltrasonographySow();
            entity.Id = dataReader.GetGuidValue("BreederId");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");
            entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            // EntryDate is read without a null fallback, so each sow row is expected to carry an
            // entry date from its livestock record.
            entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // Like the other enum columns, an empty entry nature leaves the property at its
            // default instead of failing the conversion.
            string value = dataReader.GetStringValue("EntryNature");
            if (!string.IsNullOrEmpty(value))
            {
                entity.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            }

            entity.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            // OutputDate is null for a sow still present. Three of the sow queries filter on that,
            // while the id-list load also returns gone sows.
            entity.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            value = dataReader.GetStringValue("OutputNature");
            if (!string.IsNullOrEmpty(value))
            {
                entity.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            }

            // Dernier évènement saisi            
            entity.LastEventId = dataReader.GetNullableValue<Guid>("LastEventId");
            // The last-event columns are nullable because the id-list load uses LEFT joins. With
            // those joins a sow without a LastEventId yields nulls here.
            entity.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate");
            value = dataReader.GetStringValue("LastEventKind");
            if (!string.IsNullOrEmpty(value))
            {
                entity.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(value);
            }

            value = dataReader.GetStringValue("LastEventNature");
            if (!string.IsNullOrEmpty(value))
            {
                entity.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            }

            // Parity and location of the last event are kept apart from the last-parity event read
            // below; the two can be different events.
            entity.LastEventParity = dataReader.GetNullableValue<short>("LastEventParity");
            entity.LastEventLocalizationId = dataReader.GetNullableValue<Guid>("LastEventLocalizationId");

            // Evènement du dernier rang
            entity.LastEventLastParityId = dataReader.GetNullableValue<Guid>("LastEventLastParityId");
            // The last event of the last parity is the event the add and update methods take
            // parity and batch from.
            entity.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            value = dataReader.GetStringValue("LastEventLastParityKind");
            if (!string.IsNullOrEmpty(value))
            {
                entity.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(value);
            }

            value = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(value))
            {
                entity.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
            }

            entity.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            // Depending on the query, this column is NULL or holds the transfer batch when the
            // event was recorded in another unit. AddBreedingUltrasonographies treats null as "no
            // batch yet".
            entity.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            // Date de derniere saillie
            entity.LastCoveringDate = dataReader.GetNullableValue<DateTime>("LastCoveringDate");

            // Nombre d'échographies réalisées : depuis la dernière saillie
            entity.UltrasonographyNumber = dataReader.GetNullableValue<int>("UltrasonographyNumber");
            // ToCull comes from the breeder row.
            entity.ToCull = dataReader.GetValue<bool>("ToCull");
            // LocalizationId is filled from the CurrentLocalizationId alias, which is the sow's
            // current location in the unit and not the last event's location.
            entity.LocalizationId = dataReader.GetNullableValue<Guid>("CurrentLocalizationId");

            return entity;
        }

        #endregion Création de l'entité métier des données de résultat

        #region Checker les données

        /// <summary>
        /// Fonction de validation des entites métier.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="addedEntities">Liste d'échographies saisies (nouvelles).</param>
        /// <param name="updatedEntities">Liste d'échographies modifiées.</param>
        /// <param name="deletedEntities">Liste d'échographies supprimées.</param>
        /// <param name="sows">Liste des truies.</param>
        /// <param name="coveringUltrasonIntervalMin">Minutes propre au DUM - Intervalle d'entre une saillie et une sieillie avec écho.</param>
        /// <param name="coveringUltrasonIntervalMax">Maximum propre au DUM - Intervalle d'entre une saillie et une sieillie avec écho.</param>
        /// <returns>Résultat métier avec la liste des identifiants des saisies significatives.</returns>
        public static BusinessResult<List<Guid>> CheckData(
            int domainId,
            Guid productionUnitId,
            List<BreedingUltrasonography> addedEntities,
            List<BreedingUltrasonography> updatedEntities,
            List<BreedingUltrasonography> deletedEntities,
            List<UltrasonographySow> sows,
            int? coveringUltrasonIntervalMin,
            int? coveringUltrasonIntervalMax)
        {
            // Only ids of deletions that may go ahead are put into the returned list. Added and
            // updated entries only add errors.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // Chargement des données liées à la Base De données
            // Chargement des intervenants sélectionnés pour les nouveaux évènements
            List<Guid> thirdIds = addedEntities.Where(addedEntity => addedEntity.OperatorThirdId.HasValue).Select(addedEntity => addedEntity.OperatorThirdId.Value).Union(updatedEntities.Where(updatedEntity => updatedEntity.OperatorThirdId.HasValue).Select(updatedEntity => updatedEntity.OperatorThirdId.Value)).Distinct().ToList();
            // Evènements de reproduction supprimés
            List<Guid> deletedBreedingUltrasonographyIds = deletedEntities.Where(deletedEntity => !GuidHelper.IsNullOrEmpty(deletedEntity.Id)).Select(deletedEntity => deletedEntity.Id).ToList();

            // These empty results are placeholders. The localization result is replaced by the
            // load below, and the unique-place result stays empty if that check is never run.
            BusinessResult<List<Localization>> localizationListResult = new BusinessResult<List<Localization>>();
            BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> uniquePlaceOccupiedResult = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();

            // Chargement des tiers
            BusinessResult<List<Third>> thirdsResult = ThirdDAL.LoadThirds(domainId, thirdIds, ThirdPart.All);
            // Loads are merged without early returns. A failed third load still lets the group and
            // localization loads run, and all errors accumulate.
            result.Merge(thirdsResult);

            // Chargement des animaux regroupés
            BusinessResult<List<Guid>> sowsGroupIdsResult = SowsGroupDal.LoadSowsGroupIds(domainId, productionUnitId, null);
            // The group id list is later given to the rules as the unit's existing groups, against
            // which an entry's groups are checked.
            result.Merge(sowsGroupIdsResult);

            // Chargement des localisations dès lors des positions sont renseignées
            List<Guid> localizationIds = addedEntities.Union(updatedEntities).Where(entity => !GuidHelper.IsNullOrEmpty(entity.LocalizationId)).Select(entity => entity.LocalizationId.Value).Distinct().ToList();
            // Localizations are loaded once for added and updated entries together, deduplicated
            // by id. Entries without a location add nothing.
            localizationListResult = LocalizationDal.LoadLocalizations(domainId, localizationIds);
            result.Merge(localizationListResult);

            // Chargement des animaux dans l'unicité de l'endroit.
            // La détermination de l'endroit unique se fait en fonction des paramètres : droit d'occuper un endroit, quantité max par endroit, unicité d'endroit.
            if (result.IsSuccess)
            {
                // The unique-place check runs only when the three loads succeeded, so it always
                // works from a loaded localization list.
                uniquePlaceOccupiedResult = LocalizationDal.CheckMonoPlaceLocalizations(domainId, localizationListResult.Value);
            }

            // Added and updated entries are checked with the same routine; the final flag tells
            // the rules whether the event is new. Both checks run even when the first one fails.
            if (result.IsSuccess)
            {
                // Vérification des entités à ajouter
                result.Merge(CheckBreedingUltrasonographies(addedEntities.ToList(), sows, thirdsResult.Value, sowsGroupIdsResult.Value, localizationListResult.Value, uniquePlaceOccupiedResult.Value, coveringUltrasonIntervalMin, coveringUltrasonIntervalMax, true));

                // Vérification des entités à modifier
                result.Merge(CheckBreedingUltrasonographies(updatedEntities.ToList(), sows, thirdsResult.Value, sowsGroupIdsResult.Value, localizationListResult.Value, uniquePlaceOccupiedResult.Value, coveringUltrasonIntervalMin, coveringUltrasonIntervalMax, false));

                // Vérification des entités à supprimer
                if (deletedBreedingUltrasonographyIds.Any())
                {
                    // Deletions are checked only when at least one non-empty id exists; otherwise
                    // the returned list stays empty.
                    BusinessResult<List<Guid>> checkResult = CheckDeletedIds(deletedBreedingUltrasonographyIds, sows);
                    result.Merge(checkResult);
                    if (checkResult.Value != null && checkResult.Value.Any())
                    {
                        // The allowed ids are appended, so the caller receives the subset of
                        // deleted ids that passed the check.
                        result.Value.AddRange(checkResult.Value);
                    }
                }
            }

            // The returned list holds deletion ids even when errors were found for added or
            // updated entries. Callers must check IsSuccess as well.
            return result;
        }

        #region Vérification des entités à insérer ou à modifier

        /// <summary>
        /// Vérifie si la liste des échographies est valide (qu'il n'y ait pas d'erreurs).
        /// </summary>
        /// <param name="ultrasonographies">Echographies saisies.</param>
        /// <param name="sows">Truies.</param>
        /// <param name="thirds">Intervenants.</param>
        /// <param name="sowsGroupIds">Identifiants des regroupements.</param>
        /// <param name="localizations">Hiérarchie à plat.</param>
        /// <param name="uniquePlaceOccupied">Animaux avec unicité de place.</param>
        /// <param name="coveringUltrasonIntervalMin">Minutes propre au DUM - Intervalle d'entre une saillie et une échographie.</param>
        /// <param name="coveringUltrasonIntervalMax">Maximum propre au DUM - Intervalle d'entre une saillie et une échographie.</param>
        /// <param name="isAdded">L'évènement est nouveau.</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult CheckBreedingUltrasonographies(List<BreedingUltrasonography> ultrasonographies, List<UltrasonographySow> sows, List<Third> thirds, List<Guid> sowsGroupIds, List<Localization> localizations, Dictionary<Guid, List<ProductionUnitBreeder>> uniquePlaceOccupied, int? coveringUltrasonIntervalMin, int? coveringUltrasonIntervalMax, bool isAdded)
        {
            // One combined result collects the errors of every entry, so all invalid entries are
            // reported in a single pass.
            BusinessResult result = new BusinessResult();
            foreach (BreedingUltrasonography ultrasonography in ultrasonographies)
            {
                // The sow is matched by BreederId, because for an ultrasonography the sow is the
                // breeder itself.
                UltrasonographySow sow = sows.Find(item => GuidHelper.IsEqual(item.Id, ultrasonography.BreederId)); // Pour les ultrasonographies, la mère = le reproducteur
                if (sow == null) // Car pour le mode adding, il n'y a pas de truies.
                {
                    // When no sow matches, a blank UltrasonographySow is passed instead of null,
                    // so the rules can run without null checks.
                    sow = new UltrasonographySow();
                }

                // Without an operator, a blank Third is passed. When an operator id is set but
                // absent from the loaded thirds, Find returns null and null reaches the rules.
                Third thirdUltrasonography = new Third();
                if (ultrasonography.OperatorThirdId.HasValue)
                {
                    thirdUltrasonography = thirds.Find(item => GuidHelper.IsEqual(item.Id, ultrasonography.OperatorThirdId.Value));
                }

                // Each entry's result is merged and the loop goes on, so a failure does not stop
                // the checking of later entries.
                result.Merge(CheckBreedingUltrasonography(ultrasonography, sow, thirdUltrasonography, sowsGroupIds, localizations, uniquePlaceOccupied, coveringUltrasonIntervalMin, coveringUltrasonIntervalMax, isAdded));
            }

            return result;
        }

        /// <summary>
        /// Fonction de validation d'une échographie.
        /// </summary>
        /// <param name="entity">Entité métier à contrôler.</param>
        /// <param name="ultrasonographySow">Truie à laquelle l'échographie est rattachée..</param>
        /// <param name="operatorThird">Ultrasonographete à contrôler.</param>
        /// <param name="sowsGroupIds">Lots existants de l'unité de production.</param>
        /// <param name="localizations">Hiérarchie à plat.</param>
        /// <param name="uniquePlaceOccupied">Animaux avec unicité de place.</param>
        /// <param name="coveringUltrasonIntervalMin">Minutes propre au DUM - Intervalle d'entre une saillie et une échographie.</param>
        /// <param name="coveringUltrasonIntervalMax">Maximum propre au DUM - Intervalle d'entre une saillie et une échographie.</param>
        /// <param name="isAdded">L'évènement est nouveau.</param>
        /// <returns>Résultat métier.</returns>        
        private static BusinessResult CheckBreedingUltrasonography(BreedingUltrasonography entity, UltrasonographySow ultrasonographySow, Third operatorThird, List<Guid> sowsGroupIds, List<Localization> localizations, Dictionary<Guid, List<ProductionUnitBreeder>> uniquePlaceOccupied, int? coveringUltrasonIntervalMin, int? coveringUltrasonIntervalMax, bool isAdded)
        {
            BusinessResult result = new BusinessResult();
            BusinessResult checkResult;

            // Contrôle de la logique métier propre à la saisie d'échogrpahies
            checkResult = BreedingUltrasonographyRule.CheckBreedingUltrasonography(entity, ultrasonographySow, coveringUltrasonIntervalMin, coveringUltrasonIntervalMax, isAdded);
            // The business rule check runs for every entry, including one without a breeder.
            result.Merge(checkResult);

            // Resource checks (operator, groups, localizations, unique places) need a breeder and
            // are skipped when BreederId is empty. In that case any missing-breeder error comes
            // from the rule check above.
            if (!GuidHelper.IsNullOrEmpty(entity.BreederId))
            {
                // Contrôle de l'utilisation des ressources propres à la saisie d'une échographie
                checkResult = BreedingUltrasonographyRule.CheckBreedingUltrasonographyResources(entity, ultrasonographySow, operatorThird, sowsGroupIds, localizations, uniquePlaceOccupied);
                result.Merge(checkResult);
            }

            return result;
        }

        #endregion Vérification des entités à insérer ou à modifier

        #region Vérification des entités à supprimer

        /// <summary>
        /// Fonction de validation des entités à supprimer.
        /// </summary>
        /// <param name="deletedIds">Identifiants des entités à supprimées.</param>
        /// <param name="sows">Truies.</param>
        /// <returns>Résultat métier des identifiants des entités à supprimer.</returns>
        private static BusinessResult<List<Guid>> CheckDeletedIds(List<Guid> deletedIds, List<UltrasonographySow> sows)
        {
            // The returned list holds only the ids allowed to be deleted. Ids that are filtered
            // out produce no error message here.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            // An id is blocked when it is the LastEventId of a sow still present. If sow A has no
            // OutputDate and LastEventId X, deleting X is withheld, while deleting an older event
            // Y of A passes. Once A has an OutputDate, X passes too.
            foreach (Guid deletedId in deletedIds)
            {
                // Vérification de la logique métier propre à la saisie d'échographies
                var sowResource = sows.FirstOrDefault(entity => GuidHelper.IsEqual(entity.LastEventId, deletedId) && !entity.OutputDate.HasValue);
                if (sowResource == null)
                {
                    // A null FirstOrDefault means no present sow has this id as its last event, so
                    // the deletion is kept.
                    result.Value.Add(deletedId);
                }
            }

            return result;
        }

        #endregion Vérification des entités à supprimer

        #endregion Checker les données
       
        #region AddBreedingUltrasonographies

        /// <summary>
        /// Ajout des données de la couche DAL dans la BD.
        /// </summary>
        /// <param name="specificationId">Identifiant du paramétrage.</param>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="breedingUltrasonographies">Liste des entités métier à insérer.</param>
        /// <param name="sows">Liste des truies en train de recevoir l'échographie.</param>
        /// <param name="batchesManagementMode">Management de la bande.</param>
        /// <returns>Résultat métier.</returns>
        public static BusinessResult AddBreedingUltrasonographies(int specificationId, int domainId, Guid farmId, Guid productionUnitId, List<BreedingUltrasonography> breedingUltrasonographies, List<UltrasonographySow> sows, BatchesManagementMode batchesManagementMode)
        {
            // reallocateBatchIds collects the ultrasonographies that receive a default batch in
            // this call. Only those are later passed to batch reallocation.
            BusinessResult result = new BusinessResult();
            List<Guid> reallocateBatchIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // These breeder ids only decide whether the insert block runs at all; the loop
                // below still walks the full entity list.
                List<Guid> breederUltrasonographyIds = breedingUltrasonographies.Where(addedEntity => !GuidHelper.IsNullOrEmpty(addedEntity.BreederId)).Select(addedEntity => addedEntity.BreederId).ToList();

                // Réaffectation de la bande des échographies.
                // L'échographies peuvent se faire avant la fin des saillies ... mais on peux saisir 1 journée avant la saillie que la 1ère saillie qui sera éventuellement supprimée. 
                // Il vaut remettre la bande par défaut à null pour que si la 1èere saillie est supprimée, elle ne soit pas utilisée.
                // Il se peut que la saillie ne soit pas enregistrée sur la date saisie, dans ce cas il faut réaffecter la bande affectée errone à l'échographie.
                // On se base sur celle du dernier rang pour réaffecter la bande.
                // Les échographies dont la saillie associée a une bande, on ne touche à rien.
                if (result.IsSuccess && batchesManagementMode != BatchesManagementMode.None)
                {
                    // When batches are managed, each ultrasonography whose sow has no last-parity
                    // batch receives the schedule's default batch. That batch is derived from a
                    // confirmed covering dated at the sow's last covering date. Both the sow
                    // object and the entity are changed, so the event built later picks the batch
                    // up through the sow.
                    foreach (BreedingUltrasonography entity in breedingUltrasonographies)
                    {
                        // The sow is dereferenced on the next line, so every ultrasonography must
                        // have its sow in the list when batches are managed.
                        UltrasonographySow ultrasonographysow = sows.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, entity.BreederId));
                        if (ultrasonographysow.LastEventLastParityBatchId == null)
                        {
                            // Chargement du paramétrage des bandes.
                            BusinessResult<BatchSchedule> batchResult = new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.All);
                            // The batch schedule is loaded inside the loop, once for each
                            // ultrasonography that needs a batch. The default batch is then
                            // computed as if a confirmed covering had taken place on
                            // LastCoveringDate, with the ultrasonography's own id.
                            BusinessResult<Guid?> batchIdResult = BatchRule.GetDefaultBatch(new BatchBreedingEventParams { CoveringDate = ultrasonographysow.LastCoveringDate, Id = entity.Id, Kind = BreedingEventKind.Covering, Nature = BreedingEventNature.Confirmed }, batchResult.Value);
                            // This tests the outer result, which the schedule and default-batch
                            // calls above do not merge into.
                            if (result.IsSuccess)
                            {
                                // Mise à jour de la bande de l'échographie.
                                if (batchIdResult.Value.HasValue)
                                {
                                    // Setting the batch on the shared sow object matters: the
                                    // event built later for this sow copies
                                    // LastEventLastParityBatchId, so the new batch reaches the
                                    // stored event.
                                    ultrasonographysow.LastEventLastParityBatchId = batchIdResult.Value;
                                    entity.BatchId = batchIdResult.Value;
                                    // The id is recorded so that reallocation below runs only for
                                    // ultrasonographies whose batch was assigned here.
                                    reallocateBatchIds.Add(entity.Id);
                                }
                            }
                        }
                    }
                }

                // Generic events are built first and inserted together, before the ultrasonography
                // detail rows.
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                // When no entry has a breeder, nothing is written. The session is still completed
                // below because no error was added.
                if (breederUltrasonographyIds.Any())
                {
                    // Ajout des échographie en tant qu'évènements de reproduction
                    foreach (BreedingUltrasonography breedingUltrasonography in breedingUltrasonographies)
                    {
                        // An empty BreederId adds an error and stops the loop. The failed result
                        // then blocks every write below, so a partial list of events is never
                        // stored.
                        if (GuidHelper.IsNullOrEmpty(breedingUltrasonography.BreederId))
                        {
                            result.AddError(BusinessErrorKindsCore.BreedIdInvalid, "Core.Breeding.Inputs.Ultrasonographies.Errors.BreederIdNull");
                            break;
                        }
                        else
                        {
                            // Chargement de la truie à échographier pour la bande initiale
                            UltrasonographySow ultrasonographySow = sows.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingUltrasonography.BreederId)); // Pour les ultrasonographies, la mère = le reproducteur

                            // The event reuses the ultrasonography's Id. The detail row, the
                            // remarks and later deletes all find it by that id.
                            BreedingEvent entity = new BreedingEvent();
                            entity.Id = breedingUltrasonography.Id;
                            entity.ProductionUnitId = productionUnitId;
                            entity.BreederId = breedingUltrasonography.BreederId;
                            entity.EventDate = breedingUltrasonography.UltrasonographyDate;
                            entity.Kind = BreedingEventKind.Ultrasonography;
                            // The result chosen by the user (UltrasonographyResult) becomes the
                            // event's Nature.
                            entity.Nature = breedingUltrasonography.UltrasonographyResult;
                            // Parity and batch come from the sow's last event of the last parity,
                            // not from the entry. In the reallocated case the batch equals the
                            // entity's new BatchId.
                            entity.Parity = ultrasonographySow.LastEventLastParityParity;
                            entity.BatchId = ultrasonographySow.LastEventLastParityBatchId;
                            // The event location is the entry's own location, not the sow's
                            // current one.
                            entity.LocalizationId = breedingUltrasonography.LocalizationId;

                            // Pas d'évènements fictifs pour les échographies
                            entity.IsReal = true;
                            // IsReal is true for every ultrasonography event built here.
                            breedingEvents.Add(entity);
                        }
                    }

                    // Ajout des évènements de reproduction
                    if (result.IsSuccess)
                    {
                        // Events are inserted before the detail rows, whose BreedingEventId holds
                        // the event id.
                        result.Merge(BreedingEventDal.AddBreedingEvents(domainId, breedingEvents));
                    }

                    if (result.IsSuccess)
                    {
                        // One INSERT … SELECT writes all detail rows from the table parameter,
                        // each holding domain, event id and operator.
                        string commandText = @"
                        INSERT INTO po.BreedingUltrasonography (DomainId, BreedingEventId, OperatorThirdId)
	                        SELECT DomainId, BreedingEventId, OperatorThirdId
	                        FROM @tableBreedingUltrasonoraphies";

                        // Ajout des données dans la table des échographies de reproduction
                        using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                        {
                            // The parameter is built from the full list, so every ultrasonography
                            // gets a detail row.
                            command.Parameters.Add(CreateTableBreedingUltrasonographySqlParameter(domainId, breedingUltrasonographies, "tableBreedingUltrasonoraphies"));

                            // Execution de la requête SQL
                            command.ExecuteNonQuery();
                        }
                    }

                    // Mise à jour de la Table de reproduction en cas de nouvelle bande.
                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(reallocateBatchIds))
                    {
                        // A reallocation sequence is built for each recorded id. It starts at the
                        // sow's last covering date and uses the sow's last parity, with 0 when
                        // that parity is null.
                        List<ReallocateBatchSequence> reallocateBatchSequences = new List<ReallocateBatchSequence>();
                        foreach (Guid ultrasonographyId in reallocateBatchIds)
                        {
                            // Entities are found again by id; an id with no match is skipped.
                            BreedingUltrasonography entity = breedingUltrasonographies.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, ultrasonographyId));
                            if (entity != null)
                            {
                                UltrasonographySow sow = sows.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, entity.BreederId));
                                if (sow != null)
                                {
                                    // LastCoveringDate.Value and BatchId.Value are read directly.
                                    // This holds for the recorded ids only when the sow has a
                                    // covering date and the default batch was set above.
                                    reallocateBatchSequences.Add(new ReallocateBatchSequence { BreederId = entity.BreederId, BatchId = entity.BatchId.Value, StartDate = sow.LastCoveringDate.Value, Parity = sow.LastEventLastParityParity.GetValueOrDefault() });
                                }
                            }
                        }

                        // BatchDal is called only when at least one sequence was built.
                        if (reallocateBatchSequences.Count > 0)
                        {
                            // The batch change is applied in BatchDal within this method's
                            // session, and its errors are merged here.
                            result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, reallocateBatchSequences));
                        }
                    }

                    // Intégration des valeurs dynamiques
                    if (result.IsSuccess)
                    {
                        // Remark values are written last, keyed by each ultrasonography's Id,
                        // which is also the event id.
                        result.Merge(UpdateRemarkValues(domainId, farmId, breedingUltrasonographies));
                    }                    
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Events, detail rows, batch reallocation and remarks are committed together,
                    // and only if every step succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Réinitialisation du transfer batch id.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production où est réalisé l'échographie.</param>
        /// <param name="sowIds">Identifiants des truies sur lesquelles on applique les modifications.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult ResetTransferBatchIds(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            // The subquery finds the given sows whose last event of the last parity was recorded
            // in another unit and is an ultrasonography of Entry nature. The UPDATE then sets
            // TransferBatchId to NULL on every breeding event of those breeders in the domain,
            // since the outer join is on domain and breeder only.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                string commandText = @"
                            UPDATE b
                            SET b.TransferBatchId = NULL
                            FROM (  SELECT e.DomainId, e.BreederId, e.ProductionUnitId
                                    FROM  @tableIds t 
                                        INNER JOIN PO.Livestock l
                                            ON l.DomainId = t.DomainId 
                                            AND l.ProductionUnitId = t.ProductionUnitId
                                            AND l.BreederId = t.Id
                                        INNER JOIN PO.BreedingEvent e
                                            ON e.DomainId = l.DomainId 
                                            AND e.Id = l.LastEventLastParityId
                                    WHERE e.DomainId = @domainId 
                                        AND e.ProductionUnitId != l.ProductionUnitId
                                        AND e.Kind = '{0}'
                                        AND e.Nature = '{1}') as t
                                INNER JOIN PO.BreedingEvent b
                                    ON t.DomainId = b.DomainId
                                    AND t.BreederId = b.BreederId
                            WHERE b.DomainId = @domainId ";

                // The two extra arguments supply {0} (the ultrasonography kind) and {1} (the Entry
                // nature) of the command text.
                using (DataAccessCommand command = session.CreateSqlCommand(commandText, EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography), EnumHelper.GetDataValue(BreedingEventNature.Entry)))
                {
                    command.SetParam("domainId", domainId);
                    // The table parameter holds (domain, production unit, sow id) rows. The
                    // subquery joins livestock on all three, so only sows of this unit are
                    // affected.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));
                    command.ExecuteNonQuery();
                }

                // Completion depends only on the result, which the UPDATE affects only through the
                // session's error reporting.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        #endregion AddBreedingUltrasonographies

        #region UpdateBreedingUltrasonographies

        /// <summary>
        /// Mise à jour des données de la couche DAL dans la BD.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="breedingUltrasonographies">Liste des entités métier à mettre à partir en BD.</param>
        /// <param name="sows">Liste des truies en train de recevoir l'échographie.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult UpdateBreedingUltrasonographies(int domainId, Guid farmId, Guid productionUnitId, List<BreedingUltrasonography> breedingUltrasonographies, List<UltrasonographySow> sows)
        {
            // Each event is rebuilt entirely from the entry and its sow, and then replaces the
            // stored event.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                // The sow is dereferenced right after the lookup, so every updated ultrasonography
                // must have its sow in the list.
                foreach (BreedingUltrasonography entity in breedingUltrasonographies)
                {
                    // Chargement de la truie à échographie pour la bande initiale
                    UltrasonographySow ultrasonographySow = sows.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, entity.BreederId)); // Pour les ultrasonographies, la mère = le reproducteur
                    BreedingEvent breedingEvent = new BreedingEvent();
                    breedingEvent.Id = entity.Id;
                    breedingEvent.ProductionUnitId = productionUnitId;
                    breedingEvent.BreederId = entity.BreederId;
                    breedingEvent.EventDate = entity.UltrasonographyDate;
                    breedingEvent.Kind = BreedingEventKind.Ultrasonography;
                    breedingEvent.Nature = entity.UltrasonographyResult;
                    // Batch and parity are recomputed from the sow's current last-parity event
                    // instead of being kept from the stored event. Updating an older
                    // ultrasonography therefore gives it the sow's latest parity and batch.
                    breedingEvent.BatchId = ultrasonographySow.LastEventLastParityBatchId;
                    breedingEvent.Parity = ultrasonographySow.LastEventLastParityParity;
                    // IsReal is set to true, as on insert.
                    breedingEvent.IsReal = true;
                    breedingEvent.LocalizationId = entity.LocalizationId;
                    breedingEvents.Add(breedingEvent);
                }

                // Mise à jour des évènements de reproduction
                result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, breedingEvents));

                // The detail update runs only after the events were updated. It changes only
                // OperatorThirdId, so an entry without an operator clears the stored one.
                if (result.IsSuccess)
                {
                    string commandText = @"
                        UPDATE bu Set bu.OperatorThirdId = t.OperatorThirdId
                            FROM PO.BreedingUltrasonography bu
                            INNER JOIN @tableBreedingUltrasonography t
                            ON bu.DomainId = t.DomainId AND bu.BreedingEventId = t.BreedingEventId";

                    // Mise à jour des échographies de reproduction
                    using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                    {
                        // This uses the same table parameter builder as the insert. Rows without a
                        // matching ultrasonography detail are left unchanged by the join.
                        command.Parameters.Add(CreateTableBreedingUltrasonographySqlParameter(domainId, breedingUltrasonographies, "tableBreedingUltrasonography"));

                        // Execution de la requête SQL
                        command.ExecuteNonQuery();
                    }
                }

                // Intégration des valeurs dynamiques
                if (result.IsSuccess)
                {
                    // Remark values are rewritten for every updated ultrasonography.
                    result.Merge(UpdateRemarkValues(domainId, farmId, breedingUltrasonographies));
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Events, detail rows and remarks are committed together only on success.
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Intégration des observations dynamiques.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="ultrasonographies">Evènements de reproduction (utilisés comme des échographies).</param>
        /// <returns>Résultat métier.</returns>
        private static BusinessResult UpdateRemarkValues(int domainId, Guid farmId, List<BreedingUltrasonography> ultrasonographies)
        {
            // Each ultrasonography gives one entry keyed by its Id. Dictionary.Add throws on a
            // duplicate Id, so one list must not hold the same ultrasonography twice.
            Dictionary<Guid, RemarkValuesToSave> remarkValuesToSaveByConceptId = new Dictionary<Guid, RemarkValuesToSave>();
            // A single empty category-limit dictionary is shared by every entry.
            Dictionary<RemarksCategoryControlField, decimal> remarkCategoryLimits = new Dictionary<RemarksCategoryControlField, decimal>();
            foreach (BreedingUltrasonography breedingEventUltrasonography in ultrasonographies)
            {
                remarkValuesToSaveByConceptId.Add(breedingEventUltrasonography.Id, new RemarkValuesToSave { CategoryLimits = remarkCategoryLimits, RemarkValues = breedingEventUltrasonography.RemarkValues });
            }

            // Remarks are saved under the Event concept, the same concept the delete method uses.
            return RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Event, remarkValuesToSaveByConceptId);
        }

        #endregion UpdateBreedingUltrasonographies

        #region DeleteBreedingUltrasonographies

        /// <summary>
        /// Supression des données de la couche DAL dans la BD.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="deletedEntities">Liste des échographies supprimées.</param>
        /// <returns>Résultat métier.</returns>
        internal static BusinessResult DeleteBreedingUltrasonographies(int domainId, List<BreedingUltrasonography> deletedEntities)
        {
            // Only the entity ids are used; the other properties of the deleted entities are
            // ignored.
            BusinessResult result = new BusinessResult();
            List<Guid> breedingUltrasonographyIds = deletedEntities.Select(entity => entity.Id).ToList();

            // Deletion goes in a fixed order: remark values, then detail rows, then the generic
            // events. Each step runs only while the earlier ones succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Suppresion de l'intégration des observations dynamiques.
                result.Merge(RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Event, breedingUltrasonographyIds));

                // Suppresion des échographies de la Table de reproduction
                if (result.IsSuccess)
                {
                    // Detail rows are deleted through a join on the id table, so ids without a
                    // detail row are simply ignored.
                    string commandText = @"
                        DELETE bu 
                            FROM PO.BreedingUltrasonography bu
	                        INNER JOIN @tableIds t ON t.DomainId=bu.DomainId 
		                        AND t.Id=bu.BreedingEventId";

                    // Suppression des données dans la table de reproduction
                    using (DataAccessCommand command = session.CreateSqlCommand(commandText))
                    {
                        // This overload puts only domain and id into the table; the join uses
                        // those two columns.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingUltrasonographyIds, "tableIds"));

                        // Execution de la requête SQL
                        command.ExecuteNonQuery();
                    }
                }

                // Suppresion des évènements de la la Table des évènements de reproduction
                if (result.IsSuccess)
                {
                   // The generic events are deleted last, after their detail rows are gone.
                   result.Merge(BreedingEventDal.DeleteBreedingEvents(domainId, breedingUltrasonographyIds));
                }

                // Transaction OK
                if (result.IsSuccess)
                {
                    // Nothing is committed unless all three deletions succeeded.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion DeleteBreedingUltrasonographies

        #region CreateTableBreedingUltrasonographySqlParameter

        /// <summary>
        /// Création d'un paramètre de type table pour les données sur les échographies de reproduction.
        /// </summary>
        /// <param name="domainId">Identifiant de l'entreprise.</param>
        /// <param name="breedingUltrasonographies">Liste des entités métier à mettre à partir en BD.</param>
        /// <param name="parameterName">Nom du paramètre de type table à créer.</param>
        /// <returns>Paramètre "table" pour la base de données.</returns>
        internal static SqlParameter CreateTableBreedingUltrasonographySqlParameter(int domainId, List<BreedingUltrasonography> breedingUltrasonographies, string parameterName)
        {
            // The name is used as given when it already starts with "@". Otherwise "@" is added,
            // so "tableIds" becomes "@tableIds".
            string safeParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                safeParameterName = "@" + parameterName;
            }

            // A Structured parameter needs the server table type name. Column count and order in
            // the records must match [PO].[TypeTableBreedingUltrasonography].
            SqlParameter parameter = new SqlParameter(safeParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingUltrasonography]";

            // On passe par un IEnumerable<SqlDataRecord> pour hausser les performances
            if (breedingUltrasonographies != null && breedingUltrasonographies.Any())
            {
                // With ADO.NET, a structured parameter's enumeration of SqlDataRecord must not be
                // empty. This is why records are built only for a non-empty list and null is sent
                // otherwise.
                List<Microsoft.SqlServer.Server.SqlDataRecord> dataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // The column order (DomainId, BreedingEventId, OperatorThirdId) fixes the ordinals
                // 0, 1 and 2 used by the setters below.
                Microsoft.SqlServer.Server.SqlMetaData[] columns = new Microsoft.SqlServer.Server.SqlMetaData[]
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier),
                };
                
                foreach (BreedingUltrasonography entity in breedingUltrasonographies)
                {
                    // Each record is created from the shared metadata array, giving one table row
                    // per ultrasonography.
                    Microsoft.SqlServer.Server.SqlDataRecord dataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(columns);
                    // Every row carries the same domain id, which the INSERT, UPDATE and DELETE
                    // join or copy.
                    dataRecord.SetInt32(0, domainId); // Entreprise
                    // The ultrasonography Id fills BreedingEventId, because an ultrasonography and
                    // its event share the same id.
                    dataRecord.SetGuid(1, entity.Id); // Identifiant de l'échographie
                    // When there is no operator, ordinal 2 is not set and stays NULL. The insert
                    // then stores no operator, and the update clears it.
                    if (entity.OperatorThirdId.HasValue)
                    {
                        dataRecord.SetGuid(2, entity.OperatorThirdId.Value); // Identifiant de l'intervenant de l'échographie
                    }

                    dataRecords.Add(dataRecord);
                }

                // The list is assigned as the parameter value, and its rows become the table
                // parameter's rows.
                parameter.Value = dataRecords; // IEnumerable<SqlDataRecord>
            }
            else
            { 
                // IMPORTANT 
                // Table defect : ne passer que des NULL ça n'est pas vide
                parameter.Value = null;
            }

            // The parameter is returned without being attached, so the caller adds it to its own
            // command.
            return parameter;
        }

        #endregion CreateTableBreedingUltrasonographySqlParameter

        #endregion Méthodes publiques / Internes
    }
}
