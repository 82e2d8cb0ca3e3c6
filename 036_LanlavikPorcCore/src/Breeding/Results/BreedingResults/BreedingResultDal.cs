/*
 * Reads breeding result data from the PO tables for one domain and production unit, plus one
 * variant that takes several units. It covers active sows with their reference events grouped by
 * breeder, the latest date and batch for each event kind, the last artificial weaning, the last
 * tattooing and the latest event date. Each loader creates a BusinessResult, opens a
 * PODataAccessSession bound to it, builds SQL with enum data values formatted in as literals,
 * binds the domain and unit parameters and reads rows only when the result reports success. Row
 * mapping goes to the internal Create methods, which read columns by alias, so the SQL aliases and
 * the mappers must stay in step.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common;
using System.Globalization;

namespace Lanlavik.Porc.Core.Breeding.Results.BreedingResults
{
    /// <summary>
    /// Holds no fields; each call opens its own session and command, so the loaders are independent
    /// and can be called in any order.
    /// </summary>
    internal static class BreedingResultDal
    {
        /// <summary>
        /// Chargement des dispensations des truies.
        /// </summary>        
        /// <param name="domainId">Identifiant du domaine</param>        
        /// <param name="productionUnitId">Identifiant de l'UP</param>   
        /// <returns>Retourne la liste des dispensations par reproductrices si succès, sinon retourne null</returns>
        public static BusinessResult<Dictionary<Guid, List<SowInputDelay>>> LoadSowInputDelays(int domainId, Guid productionUnitId)
        {
            BusinessResult<Dictionary<Guid, List<SowInputDelay>>> result = new BusinessResult<Dictionary<Guid, List<SowInputDelay>>>();
            // The dictionary is created before the query runs, so a unit with no active sows gives
            // an empty dictionary rather than an unset value.
            result.Value = new Dictionary<Guid, List<SowInputDelay>>();
            // The session receives the result object, and the code checks result.IsSuccess after
            // ExecuteReader rather than catching exceptions, so failures are reported through that
            // result.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // One row per active sow (OutputDate IS NULL, Sex female) for each matching
                    // event. Matching events are standard entries, or events whose parity equals
                    // the parity of the sow's last-parity event or the one before it. Transfer
                    // entries and outputs are excluded. The LEFT JOINs keep a sow with no matching
                    // event as a single row with NULL event columns. When the event belongs to
                    // another production unit, TransferBatchId replaces BatchId. ORDER BY
                    // BreederId is required by the grouping loop below.
                    string commandText = @"
                        SELECT be.Id 
	                        , l.BreederId
	                        , CASE WHEN be.ProductionUnitId != l.ProductionUnitId 
			                        THEN be.TransferBatchId ELSE be.BatchId END as BatchId
	                        , be.EventDate
	                        , be.Kind 
	                        , be.Nature
	                        , be.Parity
                            , be.LocalizationId
	                        , be.IsReal
	                        , b.BirthDate, b.AdditionalNo
	                        , pub.RegisterNo, pub.EarTagNo, pub.LocalizationId as CurrentLocalizationId
                            , l.EntryDate, l.EntryNature
                        FROM PO.Livestock l
                        INNER JOIN PO.Breeder b
	                        ON b.DomainId = l.DomainId
	                        AND b.Id = l.BreederId
                            AND b.Sex = '{0}'
                        INNER JOIN PO.ProductionUnitBreeder pub
	                        ON pub.domainId = l.DomainId
	                        AND pub.BreederId = l.BreederId
	                        AND pub.ProductionUnitId = l.ProductionUnitId
                        LEFT JOIN PO.BreedingEvent bel 
	                        ON bel.DomainId = l.DomainId 
	                        AND bel.BreederId=l.BreederId
	                        AND bel.Id = l.LastEventLastParityId
                        LEFT JOIN PO.BreedingEvent be
	                        ON be.DomainId = l.DomainId
	                        AND be.BreederId = l.BreederId
	                        AND	(
		                        (be.Kind = '{1}' AND be.Nature = '{2}') --Entrée standard	
		                        OR (bel.Parity IS NOT NULL 
			                        AND (be.parity = bel.Parity OR be.Parity = bel.parity - 1)
			                        )
		                        )
	                        AND be.Nature != '{3}'	--Entrée transfert
	                        AND be.Nature != '{4}'	--Sortie transfert
                        WHERE l.DomainId = @domainId
	                        AND l.ProductionUnitId = @productionUnitId
	                        AND l.OutputDate IS NULL
                        ORDER BY l.BreederId";
                    // Placeholders {0} to {4} sit inside quotes in the SQL, so they receive the
                    // stored data values of the enums: female sex, entry kind, standard entry,
                    // transferred entry and transferred output. The invariant culture keeps that
                    // text independent of the current culture.
                    command.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        commandText,
                        EnumHelper.GetDataValue<Sex>(Sex.Female),
                        EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Entry),
                        EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.EntryStandard),
                        EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.TransferedEntry),
                        EnumHelper.GetDataValue<BreedingEventNature>(BreedingEventNature.TransferedOutput));

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // Guid.Empty serves as the "no breeder yet" marker, so the first row always
                    // opens a new list.
                    Guid lastBreederId = Guid.Empty;
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // When execution failed, no row is read and the dictionary gets no
                        // entries.
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                SowInputDelay sowInputDelay = BreedingResultDal.CreateSowInputDelayEntity(reader);
                                // Grouping works only because rows arrive sorted by breeder. For
                                // rows A, A, B, A opens a list holding two delays and B a list
                                // holding one. If rows of one breeder were not contiguous, the
                                // second Add for that key would throw on the duplicate key.
                                if (!GuidHelper.IsEqual(lastBreederId, sowInputDelay.BreederId))
                                {
                                    lastBreederId = sowInputDelay.BreederId;
                                    result.Value.Add(lastBreederId, new List<SowInputDelay>());
                                }
                                // Every row, including a sow's first row, lands in the list keyed
                                // by the current breeder.
                                result.Value[lastBreederId].Add(sowInputDelay);
                            }
                        }
                    }
                }

                // Complete is reached only after the command and reader are disposed and no
                // exception was thrown.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Chargement des date de dernière bande par type de modification.
        /// </summary>        
        /// <param name="domainId">Identifiant du domaine</param> 
        /// <param name="productionUnitId">Identifiant de l'UP</param>  
        /// <param name="isInputCoveringEvent">Indique si les votes de type Saillies sont comptabilisés ou non.</param>
        /// <param name="isHeatManaging">Indique si on gère les chaleurs</param>
        /// <returns>Retourne la liste des évènements les plus récents par date de bande et type d'évènements si succès, sinon retourne null</returns>
        public static BusinessResult<List<BreedingLastInformation>> LoadBreedingLastInformation(int domainId, Guid productionUnitId, bool isInputCoveringEvent, bool isHeatManaging)
        {
            BusinessResult<List<BreedingLastInformation>> result = new BusinessResult<List<BreedingLastInformation>>();
            // Starts as an empty list, so a unit with no events, or a failed read, adds nothing to
            // it.
            result.Value = new List<BreedingLastInformation>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    // The query works in three levels. The innermost finds, for each event kind,
                    // the latest EventDate in the unit. The middle takes the events of that kind
                    // on that date and keeps the latest EventDate of their linked batches. The
                    // outer looks up the batch in the same domain and unit whose EventDate equals
                    // that date to get its Id, on the rule that no two batches share a date.
                    string commandText = @"
                        -- Recherche de la référence à la bande de même même domaine, UP, date pour retouver son identifiant
                        -- (pas 2 bandes à la même date).  
                        SELECT MaxBatch.ProductionUnitId, MaxBatch.Kind, MaxBatch.EventDate, b2.Id as BatchId
                        FROM (
                                -- Pour chaque type d'évènement, recherche de la date de la bande la plus récente
                                -- en recherchant la bande liée à l'évènement de même domaine, UP, type, date d'évènement   
                                -- (un seul type d'évènement à une date donnée).   
                                -- les saillies, chaleurs et échographies sont écartés de la recherche si préférence saisie des saillies = N
		                        SELECT be.DomainId, be.ProductionUnitId, be.Kind, be.EventDate, max(b.EventDate) as BatchDate
		                        FROM (	
			                        -- Recherche de la liste des types d'évènement de l'UP avec la date d'évènement la plus récente
                                        SELECT be.DomainId, be.ProductionUnitId, be.Kind, Max(be.EventDate) as EventDate
			                        FROM PO.BreedingEvent be 
			                        WHERE be.DomainId = @domainId 
				                        AND be.ProductionUnitId = @productionUnitId";
                    // When covering input is off, the {0} (Scanning) and {2} (Input) kinds are
                    // dropped from the per-kind search.
                    if (!isInputCoveringEvent)
                    {
                        commandText += @" AND be.Kind != '{0}' AND be.Kind != '{2}'";
                    }
                    // When heat is not managed, the {1} (Heat) kind is dropped.
                    if (!isHeatManaging)
                    {
                        commandText += @" AND be.Kind != '{1}'";
                    }
                    // The GROUP BY closes the innermost subquery, so any exclusions appended above
                    // must come before this text.
                    commandText += @"
			                            GROUP BY be.DomainId, be.ProductionUnitId, be.kind
			                        ) AS MaxEvent 	
			                        INNER JOIN PO.BreedingEvent be ON be.DomainId = MaxEvent.DomainId 
						                        AND be.ProductionUnitId = MaxEvent.ProductionUnitId
			                        LEFT OUTER JOIN PO.Batch b ON b.DomainId = be.DomainId 
						                        AND b.Id = be.BatchId
		                        WHERE MaxEvent.Kind = be.Kind AND MaxEvent.EventDate = be.EventDate
		                        GROUP  BY be.DomainId, be.ProductionUnitId, be.Kind, be.EventDate
	                        ) as MaxBatch
	                        LEFT OUTER JOIN PO.Batch b2 ON b2.DomainId = MaxBatch.DomainId 
							                        AND b2.ProductionUnitId = MaxBatch.ProductionUnitId
							                        AND b2.EventDate = MaxBatch.BatchDate";
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // When both flags are true, no placeholder was appended, so Format runs with
                    // no arguments. This works because the SQL text contains no other braces.
                    if (isInputCoveringEvent & isHeatManaging)
                    {
                        command.CommandText = string.Format(
                            CultureInfo.InvariantCulture,
                            commandText);
                    }
                    else
                    {
                        // All three kinds are always supplied, even when only one filter was
                        // appended. For example, with isInputCoveringEvent false and
                        // isHeatManaging true, the text holds {0} and {2} only, and the Heat
                        // argument is ignored by string.Format.
                        command.CommandText = string.Format(
                    CultureInfo.InvariantCulture,
                    commandText,
                        EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Scanning),
                        EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Heat),
                        EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Input));
                    }

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (reader.Read())
                            {
                                // Each row is one event kind with its latest date and batch, and
                                // the order follows whatever the SQL returns.
                                BreedingLastInformation breedingLastInformationEntity = BreedingResultDal.CreateBreedingLastInformation(reader);
                                result.Value.Add(breedingLastInformationEntity);
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Chargement des date de dernière bande par type sevrage.
        /// </summary>        
        /// <param name="domainId">Identifiant du domaine</param> 
        /// <param name="productionUnitId">Identifiant de l'UP</param>  
        /// <returns>Retourne les informations du dernier sevrage artificiel si succès, sinon retourne null</returns>
        public static BusinessResult<BreedingLastInformation> LoadArtificalWeaningLastInformation(int domainId, Guid productionUnitId)
        {
            // Value is assigned only when a row is read, so a unit without artificial weanings
            // leaves it as the result's default.
            BusinessResult<BreedingLastInformation> result = new BusinessResult<BreedingLastInformation>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    // This has the same three-level shape as LoadBreedingLastInformation, applied
                    // to PO.ArtificialWeaning with no kind. It finds the latest WeaningDate in the
                    // unit, then the latest EventDate of the batches linked to weanings on that
                    // date, then the Id of the batch with that date in the same unit.
                    command.CommandText = @"
                        -- Recherche de la référence à la bande de même même domaine, UP, date pour retouver son identifiant
                        -- (pas 2 bandes à la même date).  
                        SELECT MaxBatch.ProductionUnitId, MaxBatch.WeaningDate, b2.Id as BatchId
                        FROM (
                                -- Recherche de la date de la bande la plus récente
                                -- en recherchant la bande liée à l'évènement de même domaine, UP, date d'évènement   
                                SELECT aw.DomainId, aw.ProductionUnitId, aw.WeaningDate, max(b.EventDate) as BatchDate
                                FROM (	
                                        -- Recherche de la date de sevrage artificiel la plus récente
                                        SELECT aw.DomainId, aw.ProductionUnitId, Max(aw.WeaningDate) as EventDate
                                        FROM PO.ArtificialWeaning aw
                                        WHERE aw.DomainId = @domainId 
                                            AND aw.ProductionUnitId = @productionUnitId
                                        GROUP BY aw.DomainId, aw.ProductionUnitId
                                    ) AS MaxEvent 	
                                    INNER JOIN PO.ArtificialWeaning aw 
			                        ON aw.DomainId = MaxEvent.DomainId 
			                        AND aw.ProductionUnitId = MaxEvent.ProductionUnitId
                                    LEFT OUTER JOIN PO.Batch b 
			                        ON b.DomainId = aw.DomainId 
			                        AND b.Id = aw.BatchId
                                WHERE MaxEvent.EventDate = aw.WeaningDate
                                GROUP  BY aw.DomainId, aw.ProductionUnitId, aw.WeaningDate
                            ) as MaxBatch
                            LEFT OUTER JOIN PO.Batch b2 
	                           ON b2.DomainId = MaxBatch.DomainId 
	                           AND b2.ProductionUnitId = MaxBatch.ProductionUnitId
	                           AND b2.EventDate = MaxBatch.BatchDate";
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Only the first row is mapped. The outer grouping yields one row per
                        // domain and unit, and both are fixed here.
                        if (result.IsSuccess && reader.Read())
                        {
                            result.Value = BreedingResultDal.CreateBreedingLastInformationArtificialWeaning(reader);
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Chargement des date de dernière bande par type tatouage.
        /// </summary>        
        /// <param name="domainId">Identifiant du domaine</param> 
        /// <param name="productionUnitId">Identifiant de l'UP</param>  
        /// <returns>Retourne les informations du dernier tatouage si succès, sinon retourne null</returns>
        public static BusinessResult<BreedingLastInformation> LoadTattooingLastInformation(int domainId, Guid productionUnitId)
        {
            BusinessResult<BreedingLastInformation> result = new BusinessResult<BreedingLastInformation>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(String.Empty))
                {
                    // The leading semicolon ends any earlier statement, because a WITH clause must
                    // start its own statement. CTE_MaxEvent finds the latest date of
                    // Tattooing-kind events that have a PO.Tattooing row. CTE_MaxBatch takes the
                    // events of that kind on that date and keeps the latest EventDate of their
                    // batches. The final SELECT turns that date back into a batch Id, and its
                    // aliases match what CreateBreedingLastInformation reads.
                    string commandText = @"
                        -- Recherche de la référence à la bande de même domaine, UP, date pour retouver son identifiant
                        -- (pas 2 bandes à la même date).                          
                        ;
                        -- Rechereche de la mise bas avec tatouage la plus récente pour une UP.
                        With CTE_MaxEvent (DomainId, ProductionUnitId, EventDate)
                        AS (SELECT be.DomainId, be.ProductionUnitId, Max(be.EventDate) as EventDate	
		                    FROM PO.BreedingEvent be
		                    INNER JOIN PO.Tattooing t
			                    ON t.DomainId = be.DomainId
				                    And t.BreedingEventId = be.id
		                    LEFT OUTER JOIN PO.Batch b 
			                    ON b.DomainId = be.DomainId 
			                    AND b.ProductionUnitId = be.ProductionUnitId
			                    AND b.Id = be.Id
		                    WHERE be.DomainId = @domainId
			                    AND be.ProductionUnitId = @productionUnitId
			                    AND be.Kind='{0}'
		                    GROUP BY be.DomainId, be.ProductionUnitId
	                        )
                        -- A partir des la date de mise bas la plus récente, 
                        -- Recherche de la bande associée pour récupérer la date d'évènement prévue.
                        , CTE_MaxBatch (DomainId, ProductionUnitId, Kind, EventDate, BatchDate)
                        AS (SELECT be.DomainId, be.ProductionUnitId, be.Kind, be.EventDate, Max(b.EventDate) as BatchDate
	                        FROM CTE_MaxEvent me
	                        INNER JOIN PO.BreedingEvent be
		                        On be.DomainId = me.DomainId
			                        AND be.ProductionUnitId = me.ProductionUnitId
			                        AND be.EventDate = me.EventDate
	                        LEFT OUTER JOIN PO.Batch b 
		                        ON b.DomainId = be.DomainId 
		                            AND b.ProductionUnitId = be.ProductionUnitId
		                            AND b.Id = be.BatchId
	                        WHERE be.Kind='{0}'
	                        GROUP BY be.DomainId, be.ProductionUnitId, be.Kind, be.EventDate
	                        )
                        -- La requête finale récupère l'identifiant de la bande à partir de sa date d'évènement prévue
                        -- (Pas 2 bandes à la même date).
                        SELECT  mb.DomainId, mb.ProductionUnitId, mb.Kind, mb.EventDate, b.Id as BatchId
                            FROM CTE_MaxBatch mb
                        LEFT OUTER JOIN PO.Batch b 
	                        ON b.DomainId = mb.DomainId 
		                        AND b.ProductionUnitId = mb.ProductionUnitId
		                        AND b.EventDate = mb.BatchDate";
                    // A single argument fills both occurrences of {0} with the Tattooing kind's
                    // data value.
                    command.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        commandText,
                        EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Tattooing));
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        // Value stays unassigned when the unit has no tattooing event, because the
                        // CTEs then produce no row.
                        if (result.IsSuccess && reader.Read())
                        {
                            result.Value = BreedingResultDal.CreateBreedingLastInformation(reader);
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Maps one row of LoadSowInputDelays. The Id and EventDate columns belong to the event
        /// row, null for a sow without a matching event, while RegisterNo, EarTagNo and
        /// CurrentLocalizationId come from the production unit link.
        /// </summary>
        internal static SowInputDelay CreateSowInputDelayEntity(DataAccessReaderResult dataReader)
        {
            #region Création du délai d'entrée 

            SowInputDelay sowInputDelay = new SowInputDelay()
            {
                BreederId = dataReader.GetGuidValue("BreederId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature")),
                LocalizationId = dataReader.GetNullableValue<Guid>("CurrentLocalizationId"),
            };
            // A sow without a matching event keeps the empty reference event.
            if (dataReader.GetNullableValue<Guid>("Id").HasValue)
            {
                // The event's BatchId is the CASE column from the query, so for a sow whose event
                // was recorded in another unit it holds the transfer batch instead of the original
                // batch.
                sowInputDelay.PhysiologicalHerdResult.ReferenceEvent = new BreedingEvent
                {
                    Id = dataReader.GetGuidValue("Id"),
                    BreederId = dataReader.GetGuidValue("BreederId"),
                    Parity = dataReader.GetValue<Int16>("Parity"),
                    Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind")),
                    Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature")),
                    EventDate = dataReader.GetValue<DateTime>("EventDate"),
                    BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                    LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
                    IsReal = dataReader.GetValue<Boolean>("IsReal")
                };
            }
            #endregion
            return sowInputDelay;
        }

        /// <summary>
        /// Maps one row that has ProductionUnitId, Kind, EventDate and BatchId columns;
        /// LoadBreedingLastInformation and LoadTattooingLastInformation both supply them. The same
        /// Kind string is parsed twice: once into LastEventKind for EventKind and once into
        /// BreedingEventKind to fetch its display label. Any Kind value the query returns must
        /// therefore exist in both enums.
        /// </summary>
        internal static BreedingLastInformation CreateBreedingLastInformation(DataAccessReaderResult dataReader)
        {
            #region Création dernière date bande / type de modif pour une UP

            return new BreedingLastInformation()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                EventKind = EnumHelper.GetValueOfEnum<LastEventKind>(dataReader.GetStringValue("Kind")),
                EventKindLabel = EnumHelper.GetResourceString<BreedingEventKind>(EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"))),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                BatchId = dataReader.GetGuidValue("BatchId")
            };
            #endregion
        }

        /// <summary>
        /// Maps the artificial weaning row. Weaning has no kind column, so EventKind is fixed to
        /// ArtificialWeaning and the label comes from a fixed application resource key. The date is
        /// read from the WeaningDate alias instead of EventDate.
        /// </summary>
        internal static BreedingLastInformation CreateBreedingLastInformationArtificialWeaning(DataAccessReaderResult dataReader)
        {
            #region Création dernière date bande / type sevrage artificiel

            return new BreedingLastInformation()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                EventKind = LastEventKind.ArtificialWeaning,
                EventKindLabel = Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.LastInformations.ResultBreedingLastInformationForm.ArtificialWeaning"),
                EventDate = dataReader.GetValue<DateTime>("WeaningDate"),
                BatchId = dataReader.GetGuidValue("BatchId")
            };
            #endregion
        }

        /// <summary>
        /// Chargement de la dernière date d'un événement
        /// </summary>       
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitIds">Liste des UP sélectionnées.</param>
        /// <param name="eventKind">Le type d'événement</param>
        /// <returns>Retourne la date du dernier événement en fonction de son type si succès, sinon retourne null</returns>
        internal static BusinessResult<DateTime?> GetLastEventDate(int domainId, List<Guid> productionUnitIds, BreedingEventKind eventKind)
        {
            // Value is set only inside the read loop, so it is assigned only when the query
            // returns a row.
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // The table-valued parameter @tableIds lists the selected units with their
                    // domain, and the join keeps events of those units whose kind matches {0}.
                    // Grouping by domain yields at most one row per domain. When no selected unit
                    // has an event of that kind, the query returns no rows at all rather than a
                    // NULL row.
                    string commandText = @"SELECT Max(be.EventDate) as EventDate
                            FROM @tableIds t
                            INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId 
                                AND be.ProductionUnitId = t.Id 
                            WHERE be.Kind='{0}'
                            GROUP BY be.DomainId";
                    command.SetParam("domainId", domainId);
                    // The helper builds the @tableIds parameter from the domain and the unit list.
                    // Its name must match the table alias used in the FROM clause.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    command.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        commandText,
                        EnumHelper.GetDataValue<BreedingEventKind>(eventKind));

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            // Each row overwrites the previous value, so if several domains came
                            // back, the last row read would win.
                            while (reader.Read())
                            {
                                DateTime? lastEventDate = reader.GetNullableValue<DateTime>("EventDate");
                                result.Value = lastEventDate;
                            }
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }


        /// <summary>
        /// recupere la date du dernier evenement
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'UP</param>
        /// <returns>Retourne la date du dernier événement de l'UP si succès, sinon retourne null</returns>
        internal static BusinessResult<DateTime?> GetLastEventDate(int domainId, Guid productionUnitId)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // The aggregate has no GROUP BY, so the query always returns exactly one row:
                    // the unit's latest event date of any kind, or NULL when the unit has no
                    // events.
                    command.CommandText = @"
                        SELECT Max(be.EventDate) as EventDate
                        FROM PO.BreedingEvent be 
                        WHERE be.DomainId =  @domainId 
                        AND be.ProductionUnitId = @productionUnitId";
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    // ExecuteScalar fits here because the query yields a single value.
                    using (DataAccessScalarResult reader = command.ExecuteScalar())
                    {
                        if (result.IsSuccess)
                        {
                            // The value comes from the scalar result's CommandResultAsDateTime
                            // conversion, and it is assigned only when the command succeeded.
                            result.Value = reader.CommandResultAsDateTime;
                        }
                    }
                }

                session.Complete();
            }
            return result;
        }

    }
}
