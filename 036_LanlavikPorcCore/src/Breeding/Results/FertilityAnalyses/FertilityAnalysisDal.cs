/*
 * Loads the data for a sow fertility analysis from the database through a PODataAccessSession.
 * LoadSows selects the sows that had a covering start, either within the current analysis period
 * or within chosen batches, and can narrow them by breed, birth third, origin third and sows
 * group; lastSowId lets a caller read the list in successive slices. LoadBreedingEvents then reads
 * the breeding events of a list of breeders, with their covering, boar, farrowing, weaning and
 * output details. Both methods build SQL text piece by piece, fill enum data values through
 * string.Format placeholders, pass id lists as table parameters and map each row with a private
 * factory. The session is completed only while the BusinessResult given to it is still successful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;


namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Couche d'accès aux données de l'analyse de fertilité
    /// </summary>
    static class FertilityAnalysisDal
    {
        #region Public Methods
        /// <summary>
        /// Charge les informations des évènements de reproduction
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="productionUnitIds">La liste des identifiants des unités de prodution</param>
        /// <param name="breederIds">La liste des identifiants des truies</param>
        /// <param name="addBoarIds">Ajoute les identifiants des verrats dans le résultats</param>
        /// <returns>Le résultat métier avec la collection de FertilityAnalysisBreedingEvent chargée</returns>
        internal static BusinessResult<List<FertilityAnalysisBreedingEvent>> LoadBreedingEvents(int domainId, List<Guid> productionUnitIds, List<Guid> breederIds, bool addBoarIds)
        {
            // The result is created before the session opens, so the caller receives it whatever
            // happens inside the session.
            BusinessResult<List<FertilityAnalysisBreedingEvent>> businessResult = new BusinessResult<List<FertilityAnalysisBreedingEvent>>();
            // Value starts as an empty list, so a caller gets a list, possibly empty, rather than
            // null when no rows are read or reading is skipped.
            businessResult.Value = new List<FertilityAnalysisBreedingEvent>();

            // The session receives businessResult, and success is checked again before reading and
            // before completing, so a failure recorded in the result skips both steps.
            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // Composition de la requête SQL
                string selectQuery =
                    @"
					SELECT b.Id AS BreederId
						 , be.ProductionUnitId, be.EventDate, be.Kind, be.Nature, be.Parity, be.BatchId, be.LocalizationId, be.IsReal
						 , bc.CoveringTypeId, bc.OperatorThirdId, bc.DayMoment
						 , bc.BreedingEventId AS CoveringEventId ";

                // When boars are not wanted, the four boar columns are still selected as NULL, so
                // every row has the same shape and the BoarId1 to BoarId4 lookups in the mapper
                // still find their columns and yield null.
                if (addBoarIds)
                {
                    selectQuery +=
                        @", bcb1.BreederId AS BoarId1, bcb2.BreederId AS BoarId2, bcb3.BreederId AS BoarId3, bcb4.BreederId AS BoarId4 ";
                }
                else
                {
                    selectQuery +=
                        @", NULL AS BoarId1, NULL AS BoarId2, NULL AS BoarId3, NULL AS BoarId4 ";
                }

                // Rows start from @tableIds, so only breeders in breederIds are read. The outer
                // joins keep events that have no covering, farrowing, weaning or output row; the
                // columns of a missing row come back NULL.
                selectQuery +=
                    @", bf.LiveBorn, bf.StillBorn, bf.Mummified, bf.Adopted, bf.Removed, bf.Dead
						 , bw.WeanedBy, bo.Pregnancy
					FROM @tableIds b
					INNER JOIN PO.BreedingEvent be ON be.DomainId = b.DomainId AND be.BreederId = b.Id
						LEFT OUTER JOIN PO.BreedingCovering bc ON bc.DomainId = be.DomainId AND bc.BreedingEventId = be.Id ";

                if (addBoarIds)
                {
                    // One join per OrderNo from 1 to 4. A boar with any other OrderNo is not read,
                    // and when the event has no covering row the bc columns are NULL, so no boar
                    // matches.
                    selectQuery +=
                        @"
						LEFT OUTER JOIN PO.BreedingCoveringBoar bcb1 ON bcb1.DomainId = bc.DomainId AND bcb1.BreedingEventId = bc.BreedingEventId AND bcb1.OrderNo = 1
						LEFT OUTER JOIN PO.BreedingCoveringBoar bcb2 ON bcb2.DomainId = bc.DomainId AND bcb2.BreedingEventId = bc.BreedingEventId AND bcb2.OrderNo = 2
						LEFT OUTER JOIN PO.BreedingCoveringBoar bcb3 ON bcb3.DomainId = bc.DomainId AND bcb3.BreedingEventId = bc.BreedingEventId AND bcb3.OrderNo = 3
						LEFT OUTER JOIN PO.BreedingCoveringBoar bcb4 ON bcb4.DomainId = bc.DomainId AND bcb4.BreedingEventId = bc.BreedingEventId AND bcb4.OrderNo = 4 ";
                }

                // With the placeholders filled, an Entry-kind event is kept only if its nature is
                // also Entry, and an Output-kind event only if its nature is Output; other kinds
                // are not restricted. The ORDER BY returns each breeder's events grouped by parity
                // and dated in order inside it.
                selectQuery +=
                    @"
						LEFT OUTER JOIN PO.BreedingFarrowing bf ON bf.DomainId = be.DomainId AND bf.BreedingEventId = be.Id
						LEFT OUTER JOIN PO.BreedingWeaning bw ON bw.DomainId = be.DomainId AND bw.BreedingEventId = be.Id
						LEFT OUTER JOIN PO.BreedingOutPut bo ON bo.DomainId = be.DomainId AND bo.BreedingEventId = be.Id
					WHERE be.DomainId = @domainId
						AND (be.Kind != '{0}' OR be.Nature = '{1}')
						AND (be.Kind != '{2}' OR be.Nature = '{3}')
					ORDER BY b.Id, be.Parity, be.EventDate, be.Kind";

                // Création de la requête SQL
                using (var command = session.CreateSqlCommand(string.Format(System.Globalization.CultureInfo.InvariantCulture, selectQuery,
                                                                            EnumHelper.GetDataValue(BreedingEventKind.Entry),
                                                                            EnumHelper.GetDataValue(BreedingEventNature.Entry),
                                                                            EnumHelper.GetDataValue(BreedingEventKind.Output),
                                                                            EnumHelper.GetDataValue(BreedingEventNature.Output))))
                {
                    // Passage des paramètres à la requête SQL
                    command.SetParam("domainId", domainId);
                    // The breeder list goes in as a table parameter that also carries domainId,
                    // which is what the join on b.DomainId and b.Id matches.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableIds"));

                    // Exécution de la requête SQL
                    using (var dataReader = command.ExecuteReader())
                    {
                        // Création de la liste de BreedingEvent
                        if (businessResult.IsSuccess)
                        {
                            // Each row is mapped on its own; the filter's production units are
                            // passed along so the mapper can mark coverings made inside them.
                            while (dataReader.Read())
                            {
                                businessResult.Value.Add(CreateFertilityAnalysisBreedingEventEntity(dataReader, productionUnitIds));
                            }
                        }
                    }
                }

                // Validation de la transaction
                if (businessResult.IsSuccess)
                {
                    // Completion is reached only when every earlier step left the result
                    // successful.
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Création d'une entité BreedingEvent à partir d'un résultat de lecture SQL
        /// </summary>
        /// <param name="dataReader">Le résultat de lecture SQL</param>
        /// <param name="productionUnitIds">La liste des identifiants des unités de production du filtre</param>
        /// <returns>BreedingEvent</returns>
        private static FertilityAnalysisBreedingEvent CreateFertilityAnalysisBreedingEventEntity(DataAccessReaderResult dataReader, List<Guid> productionUnitIds)
        {
            // Fills one event from the columns of the query in LoadBreedingEvents, so a column
            // renamed there must be renamed here too.
            FertilityAnalysisBreedingEvent result = new FertilityAnalysisBreedingEvent();

            result.BreederId = dataReader.GetGuidValue("BreederId");
            result.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            result.EventDate = dataReader.GetValue<DateTime>("EventDate");
            result.EventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            result.EventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            // Parity is read as a short and widened to int?, so a NULL parity stays null.
            result.EventParity = (int?)dataReader.GetNullableValue<short>("Parity");
            result.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            result.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            result.IsReal = dataReader.GetValue<bool>("IsReal");

            result.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
            result.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            // DayMoment is parsed only when the text is not blank; otherwise the property keeps
            // its default.
            string dayMomentString = dataReader.GetStringValue("DayMoment");
            if (!string.IsNullOrWhiteSpace(dayMomentString))
            {
                result.DayMoment = EnumHelper.GetValueOfEnum<DayMoment>(dayMomentString);
            }
            // CoveringEventId comes from the covering row, so it is set only when the event has
            // one.
            result.CoveringEventId = dataReader.GetNullableValue<Guid>("CoveringEventId");
            result.BoarId1 = dataReader.GetNullableValue<Guid>("BoarId1");
            result.BoarId2 = dataReader.GetNullableValue<Guid>("BoarId2");
            result.BoarId3 = dataReader.GetNullableValue<Guid>("BoarId3");
            result.BoarId4 = dataReader.GetNullableValue<Guid>("BoarId4");

            // The farrowing and weaning counts are read as short and widened; they are null when
            // the event has no farrowing or weaning row.
            result.LiveBorn = (int?)dataReader.GetNullableValue<short>("LiveBorn");
            result.StillBorn = (int?)dataReader.GetNullableValue<short>("StillBorn");
            result.Mummified = (int?)dataReader.GetNullableValue<short>("Mummified");
            result.Adopted = (int?)dataReader.GetNullableValue<short>("Adopted");
            result.Removed = (int?)dataReader.GetNullableValue<short>("Removed");
            result.Dead = (int?)dataReader.GetNullableValue<short>("Dead");
            result.WeanedBy = (int?)dataReader.GetNullableValue<short>("WeanedBy");

            // Pregnancy is parsed whenever the column is not null, which happens only when the
            // event has an output row with a pregnancy value.
            string pregnancyResult = dataReader.GetStringValue("Pregnancy");
            if (pregnancyResult != null)
            {
                result.Pregnancy = EnumHelper.GetValueOfEnum<PregnancyState>(pregnancyResult);
            }

            // The flag is set only when both kind and nature are CoveringStart and the event's
            // unit is in the filter list. Example: with units {A, B}, a covering start in A is
            // flagged, one in C is not. productionUnitIds must not be null once such a row is
            // read.
            if (result.EventKind == BreedingEventKind.CoveringStart && result.EventNature == BreedingEventNature.CoveringStart &&
                productionUnitIds.Contains(result.ProductionUnitId))
            {
                result.CoveringInUPList = true;
            }

            return result;
        }

        /// <summary>
        /// Charge les truies
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="filter">filtre de l'analyse de fertilité</param>
        /// <param name="lastBatchIds">Les identifiants des derniers batches</param>
        /// <param name="lastSowId">Charger à partir de ce breederId non compris</param>
        /// <returns>Le résultat métier avec le dictionnaire chargé</returns>
        internal static BusinessResult<Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>> LoadSows(int domainId, FilterSowFertilityAnalysis filter, List<Guid> lastBatchIds, Guid? lastSowId = null)
        {
            // The dictionary is keyed by production unit and sow together, so the same sow can
            // appear once for each unit.
            BusinessResult<Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>> businessResult = new BusinessResult<Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>>();
            businessResult.Value = new Dictionary<FertilityAnalysisProductionUnitSow, FertilityAnalysisSow>();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // The command starts with empty text because parameters are added while the query
                // is assembled; the real text is set once every optional part is known.
                using (var command = session.CreateSqlCommand(string.Empty))
                {
                    // Composition de la requête SQL
                    string selectQuery = string.Empty;

                    // Construction de la requête SQL pour les IDs selon le filtre choisi:
                    if (filter.IsPeriodSelected)
                    {
                        // Périodes
                        selectQuery +=
                        @"
						;WITH CTE_Breeders (DomainId, ProductionUnitId, BreederId) AS
						(
							SELECT t.DomainId, t.Id AS ProductionUnitId, be.BreederId
							FROM @tableIds t
								INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.Id
							WHERE be.Kind = '{0}' AND be.Nature = '{1}' AND be.EventDate >= @coveringStartDate AND be.EventDate <= @coveringEndDate
								AND (@lastSowId IS NULL OR be.BreederId > @lastSowId)
							GROUP BY t.DomainId, t.Id, be.BreederId
						)";

                        // Calcul des bornes sur la période en cours
                        DateTime periodEndDate = filter.PeriodEndDate.Value;
                        // Only the start of the first interval returned is used; the end bound is
                        // periodEndDate itself, and both bounds are inclusive in the query.
                        DateTimeInterval interval = FertilityAnalysisRule.CreateDateTimeIntervals(periodEndDate, filter.PeriodNumber.Value, filter.PeriodDuration.Value, filter.CustomizedPeriodDuration).First();

                        // In period mode the table parameter holds production unit ids, matched
                        // against be.ProductionUnitId; the CTE groups by unit and breeder, so a
                        // sow covered several times in a unit gives one row for that unit.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableIds"));
                        command.SetParam("@coveringStartDate", interval.StartDate);
                        command.SetParam("@coveringEndDate", periodEndDate);
                    }
                    else
                    {
                        // Dernier batch ou batchs
                        selectQuery +=
                        @"
						;WITH CTE_Breeders (DomainId, ProductionUnitId, BreederId) AS
						(
							SELECT t.DomainId, @productionUnitId AS ProductionUnitId, be.BreederId
							FROM @tableIds t
								INNER JOIN PO.BreedingEvent be ON be.DomainId = t.DomainId AND be.BatchId = t.Id
							WHERE be.Kind = '{0}' AND be.Nature = '{1}'
								AND (@lastSowId IS NULL OR be.BreederId > @lastSowId)
							GROUP BY t.DomainId, be.BreederId
						)";

                        // In batch mode the CTE uses one production unit for every row and groups
                        // only by breeder, so a sow covered in several of the batches appears
                        // once.
                        List<Guid> batchIds = null;

                        // The last-batch option is checked first, so it wins if both flags are
                        // set.
                        if (filter.IsLastBatchSelected)
                        {
                            batchIds = lastBatchIds;
                        }
                        else if (filter.IsBatchSelected)
                        {
                            batchIds = filter.BatchIds;
                        }

                        // First() takes a single unit from the filter, so batch mode needs at
                        // least one production unit id, or the call throws.
                        command.SetParam("@productionUnitId", filter.ProductionUnitIds.First());
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, batchIds, "tableIds"));
                    }

                    // A null lastSowId turns the paging condition off; otherwise only breeders
                    // whose id sorts after it in the database are read.
                    command.SetParam("@lastSowId", lastSowId);

                    // Complétion commune
                    selectQuery +=
                        @"
						SELECT pub.ProductionUnitId, pub.BreederId AS SowId, pub.RegisterNo, b.AdditionalNo, b.BreedId
						FROM CTE_Breeders t
						INNER JOIN PO.ProductionUnitBreeder pub
							ON pub.DomainId = t.DomainId
								AND pub.ProductionUnitId = t.ProductionUnitId
								AND pub.BreederId = t.BreederId
						INNER JOIN PO.Breeder b
							ON b.DomainId = pub.DomainId
								AND b.Id = pub.BreederId";

                    // Each optional filter adds an inner join and its table parameter only when
                    // its list has items; a null or empty list means no restriction.
                    if (EnumerableHelper.IsNotNullOrEmpty(filter.BreedIds))
                    {
                        selectQuery +=
                            @" INNER JOIN @tableBreedIds br 
										ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";

                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds,
                                "tableBreedIds"));
                    }

                    if (EnumerableHelper.IsNotNullOrEmpty(filter.BirthThirdIds))
                    {
                        selectQuery +=
                            @" INNER JOIN @tableBirthThirdIds bt 
										ON bt.DomainId = b.DomainId AND bt.Id = b.BirthThirdId ";

                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds,
                                "tableBirthThirdIds"));
                    }

                    // The origin filter joins the sow's Entry-kind events in the same unit ({2})
                    // and their entry record, keeping sows whose origin third is listed. A sow
                    // with several matching entries can return several rows.
                    if (EnumerableHelper.IsNotNullOrEmpty(filter.OriginThirdIds))
                    {
                        selectQuery +=
                            @" INNER JOIN PO.BreedingEvent be
										ON be.DomainId = t.DomainId AND be.ProductionUnitId = t.ProductionUnitId AND be.BreederId = t.BreederId AND be.Kind = '{2}'
									INNER JOIN PO.BreedingEntry en
										ON be.DomainId = en.DomainId AND be.Id = en.BreedingEventId
									INNER JOIN @tableOriginThirdIds ot
										ON ot.DomainId = b.DomainId AND ot.Id = en.OriginThirdId ";

                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds,
                                "tableOriginThirdIds"));
                    }

                    // The sows group filter is appended last because it is the only WHERE clause
                    // and must follow every join added above.
                    if (EnumerableHelper.IsNotNullOrEmpty(filter.SowsGroupIds))
                    {
                        selectQuery +=
                            @" WHERE t.BreederId IN 
										(SELECT grp.BreederId 
										FROM PO.SowsGroupSow grp
											INNER JOIN @tableSowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
										WHERE grp.DomainId = t.DomainId AND grp.ProductionUnitId = t.ProductionUnitId) ";

                        command.Parameters.Add(
                            POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Ajout des paramétrages
                    command.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, selectQuery,
                                                        EnumHelper.GetDataValue(BreedingEventKind.CoveringStart),
                                                        EnumHelper.GetDataValue(
                                                            BreedingEventNature.CoveringStart),
                                                        EnumHelper.GetDataValue(BreedingEventKind.Entry));

                    // Exécution de la requête SQL
                    using (var dataReader = command.ExecuteReader())
                    {
                        // Création du dictionnaire de FertilityAnalysisSow
                        while (businessResult.IsSuccess && dataReader.Read())
                        {
                            FertilityAnalysisSow sow = CreateLogTattooingSow(dataReader);

                            // The key pairs the unit and the sow exactly as the query returned
                            // them.
                            FertilityAnalysisProductionUnitSow key = new FertilityAnalysisProductionUnitSow
                            {
                                ProductionUnitId = sow.ProductionunitId,
                                SowId = sow.SowId,
                            };

                            // Duplicate unit and sow pairs, such as those from several matching
                            // entries, keep only the first row read.
                            if (!businessResult.Value.ContainsKey(key))
                            {
                                businessResult.Value.Add(key, sow);
                            }
                        }
                    }
                }

                // Validation de la transaction
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Création d'une entité FertilityAnalysisSow à partir d'un résultat de lecture SQL
        /// </summary>
        /// <param name="dataReader">Le résultat de lecture SQL</param>
        /// <returns>FertilityAnalysisSow</returns>
        private static FertilityAnalysisSow CreateLogTattooingSow(DataAccessReaderResult dataReader)
        {
            // Maps the unit, sow id, register and additional numbers, and the breed, which may be
            // null.
            return new FertilityAnalysisSow
            {
                ProductionunitId = dataReader.GetGuidValue("ProductionunitId"),
                SowId = dataReader.GetGuidValue("SowId"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                BreedId = dataReader.GetNullableValue<Guid>("BreedId")
            };
        }

        #endregion
    }
}
