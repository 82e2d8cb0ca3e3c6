/*
 * Builds the default search filter for ultrasonography log entries and loads the entries that
 * match a filter. The default filter ends at the production unit's last ultrasonography event
 * date, or at the given day when there is none, and starts three months earlier. Loading first
 * validates the filter. It then assembles one SQL query whose joins and WHERE clauses depend on
 * which filter values are set, maps each row to an entity, and attaches remark values looked up by
 * event id. Errors from each step are merged into a shared BusinessResult, and reading rows,
 * attaching remarks and completing the session run only while that result stays successful.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Data acces layer to manage log breeding ultrasonography load
    /// </summary>
    internal class LogBreedingUltrasonographyDal
    {
        #region Methods

        /// <summary>
        /// Charge le filtre par défaut
        /// </summary>
        /// <param name="domainId">Identifiant du domaine courant</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="today">Date du jour de référence</param>
        /// <returns>Le filtre par défaut pour les échographies</returns>
        internal static BusinessResult<FilterLogBreedingUltrasonography> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            BusinessResult<FilterLogBreedingUltrasonography> result = new BusinessResult<FilterLogBreedingUltrasonography>();
            result.Value = new FilterLogBreedingUltrasonography();
            // The default filter covers only the one production unit passed in.
            result.Value.ProductionUnitIds.Add(productionUnitId);

            // Date de la dernière échographie
            BusinessResult<DateTime?> eventsResult = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Ultrasonography);
            // Errors from the lookup are merged. A failed lookup still yields a usable filter
            // ending today, but the failure is reported to the caller.
            result.Merge(eventsResult);            
            
            // Si evenement echographie
            if (eventsResult.IsSuccess)
            {
                // A successful lookup can still return null. The check below treats that case the
                // same way as a failed lookup.
                result.Value.DateTo = eventsResult.Value;
            }

            // DateTo is guaranteed non-null past this block, so the Value access below cannot
            // throw. AddMonths clamps to the end of the month, so a DateTo on the 31st whose month
            // three back has 30 days gives a DateFrom on the 30th.
            if (!result.Value.DateTo.HasValue)
            {
                // Date du jour
                result.Value.DateTo = today;
            }
            // Date de début = date de la dernière échographie - 3 mois
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            return result;
        }

        /// <summary>
        /// Charge les informations pour les échographies
        /// </summary>
        /// <param name="domainId">Identifiant du domaine courant</param>
        /// <param name="filter">Filtre</param>
        /// <returns>Informations de chargement des échographies</returns>
        internal static BusinessResult<List<LogBreedingUltrasonography>> LoadLogBreedingUltrasonographies(int domainId, FilterLogBreedingUltrasonography filter)
        {
            BusinessResult<List<LogBreedingUltrasonography>> result = new BusinessResult<List<LogBreedingUltrasonography>>();
            // Value is set before validation so that callers get an empty list rather than null
            // when the filter check fails.
            result.Value = new List<LogBreedingUltrasonography>();

			// Vérification du filtre
			result.Merge(LogBreedingUltrasonographyRule.CheckLogBreedingUltrasonographyFilter(filter));

			// Returns before any session is opened when the filter rule reported errors.
			if (!result.IsSuccess)
            {
                return result;
            }

            // The session is built around the result object and is completed only at the end, and
            // only if the result is still successful.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Rows start from the production-unit table parameter, so only events of the
                // filtered units are read. The first CROSS APPLY picks the breeder's latest
                // covering strictly before the ultrasonography; because CROSS APPLY drops rows
                // without a match, ultrasonographies with no earlier covering never appear. The
                // second counts that breeder's earlier coverings in the same parity, so two
                // coverings in parity 3 before the scan give CoveringNo 2. The pivot spreads up to
                // four covering boars into columns by OrderNo 1 to 4. The {0}, {1} and {2}
                // placeholders are filled later by string.Format.
                string sql =
                    @"SELECT  be.ProductionUnitId
							, be.Id
                            , be.BreederId
                            , pb.RegisterNo, pb.EarTagNo			        -- Information reproducteur au niveau UP
                            , b.AdditionalNo, b.SpecificNo
							, be.EventDate as UltrasonographyDate			-- Evènement de reproduction
							, be.Nature as UltrasonographyResult
                            , CoveringInfo.EventDate as LastCoveringDate	-- Date de dernière saillie
							, CoveringParityNo.CoveringNo					-- Numéro de la saillie dans le rang
							, be.Parity										-- Rang de la saillie (= celui de l'écho).
		                    , be.BatchId						-- Bande de l'échographie		
                            , be.LocalizationId
							, CoveringInfo.OperatorThirdId as OperatorThirdIdAtCovering -- Opérateur de la saillie qui précède l'écho.
                            , bu.OperatorThirdId as OperatorThirdIdAtUltrasonography        -- Opérateur de l'echographie                             
							, CoveringInfo.CoveringTypeId	-- Type de la saillie avant écho.
                            , cast(cb.BoarId1 as uniqueidentifier) as BoarId1
                            , cast(cb.BoarId2 as uniqueidentifier) as BoarId2
                            , cast(cb.BoarId3 as uniqueidentifier) as BoarId3
                            , cast(cb.BoarId4 as uniqueidentifier) as BoarId4
                        FROM @tableProductionUnitIds t
                            INNER JOIN PO.BreedingEvent be 
							    ON be.DomainId = t.DomainId
							    AND be.ProductionUnitId = t.Id
                            INNER JOIN PO.BreedingUltrasonography bu 
							    ON bu.DomainId = be.DomainId
							    AND bu.BreedingEventId = be.Id
                            INNER JOIN PO.ProductionUnitBreeder pb 
							    ON pb.DomainId = be.DomainId 
                                AND pb.ProductionUnitId = be.ProductionUnitId 
                                AND pb.BreederId = be.BreederId
                            INNER JOIN PO.Breeder b 
							    ON b.DomainId = be.DomainId 
                                AND b.Id = be.breederId
	                        CROSS APPLY (SELECT Top 1 beCovering.DomainId, beCovering.Id, bc.CoveringTypeId, beCovering.Parity, beCovering.EventDate, bc.OperatorThirdId		-- Informations de la saillie qui précède l'échographie sur le rang
			                            FROM PO.BreedingEvent beCovering
				                            Inner Join PO.BreedingCovering bc
					                        ON bc.DomainId = beCovering.DomainId								
					                        AND bc.BreedingEventId = beCovering.Id
		                                WHERE beCovering.DomainId = be.DomainId 
			                                AND beCovering.BreederId  = be.BreederId                                   
			                                AND beCovering.Kind = '{1}'
			                                AND beCovering.EventDate < be.EventDate 
			                                ORDER BY beCovering.EventDate DESC) AS CoveringInfo
                            CROSS APPLY (SELECT COUNT(beCovering.Id) AS CoveringNo     -- Numéro de la saillie dans le rang qui précédent l'échographie
                                FROM PO.BreedingEvent beCovering
                                    WHERE beCovering.DomainId = be.DomainId 
                                    AND beCovering.BreederId  = be.BreederId                                   
                                    AND beCovering.Kind = '{1}'
									AND beCovering.Parity = CoveringInfo.Parity
									AND beCovering.EventDate < be.EventDate ) AS CoveringParityNo                                  
	                        LEFT OUTER JOIN
	                            (SELECT DomainId, BreedingEventId, [1] as boarId1, [2] as boarId2, [3] as boarId3, [4] as boarId4
	                            FROM 
	                                (SELECT DomainId, BreedingEventId, cast(BreederId as varchar(36)) as BreederId, OrderNo
	                                FROM PO.BreedingCoveringBoar) b
	                                PIVOT
	                                (
	                                    min(BreederId) For OrderNo IN ([1], [2], [3], [4])
	                                ) AS pvt
	                            ) as cb
	                            ON cb.DomainId = CoveringInfo.DomainId AND cb.BreedingEventId = CoveringInfo.Id ";

				// Tableau des identifiants des Unités de production 
				IDataParameter parameterTableProductionUnits = POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
                    filter.ProductionUnitIds,
                    "tableProductionUnitIds");

                // The command starts with empty text because the SQL is still being extended by
                // the optional filters below. The final text is assigned once every fragment has
                // been appended.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty)) 
                {                   
                    command.Parameters.Add(parameterTableProductionUnits);

                    // Gestion des identifiants des bandes
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
                    {                        
                        // Optional joins must be appended before the WHERE fragment added further
                        // down, so these blocks have to stay above it. Each join to a table
                        // parameter keeps only the rows whose key appears in that table.
                        sql += @"
       						INNER JOIN @tableBatchIds ba 
						        ON ba.DomainId = be.DomainId 
                                AND ba.Id = be.BatchId ";

						// Tableau des bandes
						IDataParameter parameterTableBatchIds = POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
                        filter.BatchIds,
                        "tableBatchIds");

                        command.Parameters.Add(parameterTableBatchIds);
                    }

					// Résultat de l'échographie
					if (!EnumerableHelper.IsNullOrEmpty(filter.UltrasonographyResults))
					{
						// Results are matched on be.Nature using the stored data value of each
						// enum, not its name.
						sql += @"
                            INNER JOIN @tableUltrasonographyResults tun
                                ON be.Nature = tun.Value ";

						List<string> ultrasonographyResults = new List<string>();

						foreach (BreedingEventNature item in filter.UltrasonographyResults)
						{
							// Converts each enum into the string that is stored in the Nature
							// column, which is the form the table parameter needs.
							ultrasonographyResults.Add(EnumHelper.GetDataValue(item));
						}

						// Tableau des résultats d'échographie
						IDataParameter parameterTable = POSqlParameterHelper.CreateTableStringSqlParameter(domainId,
							ultrasonographyResults,
							"tableUltrasonographyResults");

						command.Parameters.Add(parameterTable);
					}

					if (!EnumerableHelper.IsNullOrEmpty(filter.OperatorThirdIds))
					{
						// This filters on the operator recorded on the ultrasonography itself, not
						// on the operator of the preceding covering.
						sql += @"
                            INNER JOIN @tableOperatorThirdIds ot 
						    ON ot.DomainId = bu.DomainId 
                            AND ot.Id = bu.OperatorThirdId ";


						IDataParameter parameterTableOperatorThirds = POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
                            filter.OperatorThirdIds,
                            "tableOperatorThirdIds");

						command.Parameters.Add(parameterTableOperatorThirds);
					}

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
						// This fragment has no leading newline. It relies on every earlier
						// fragment ending with a space so that SQL tokens stay separated.
						sql += @"INNER JOIN @tableLocalizationIds lo ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";

						// Tableau des localisations
						IDataParameter parameterTableLocalizations = POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
						filter.LocalizationIds,
						"tableLocalizationIds");
						command.Parameters.Add(parameterTableLocalizations);
					}
					
					// Keeps only ultrasonography events within the domain that belong to female
					// breeders. The sex and kind literals come from the string.Format call below.
					sql += @"
                            WHERE be.DomainId = @domainId AND be.Kind = '{2}' 
    						AND b.Sex = '{0}' ";

                    // Gestion de la période (reproduction)
                    if (filter.DateFrom.HasValue)
                    {
                        // Both date bounds are inclusive. When a bound is absent, that side of the
                        // range is left open.
                        sql += " AND be.EventDate >= @dateStart ";
                    }
                    if (filter.DateTo.HasValue)
                    {
                        sql += " AND be.EventDate <= @dateEnd ";
                    }

                    // Gestion du verrat
                    if (!GuidHelper.IsNullOrEmpty(filter.BoarId))
                    {
                        // Matches when the boar is any of the four pivoted boars of the preceding
                        // covering. A covering with no boar rows gets null columns from the left
                        // join, so it never matches.
                        sql += @" AND (cb.boarId1 = @boarId 
                                        OR cb.boarId2 = @boarId 
                                        OR cb.boarId3 = @boarId 
                                        OR cb.boarId4 = @boarId)";
                    }

                    // Gestion des groupes de truies
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        // The subquery is correlated on t, so group membership is checked within
                        // the event's own production unit.
                        sql += @"
                                AND be.BreederId IN 
                                    (
		                            SELECT grp.BreederId 
		                            FROM PO.SowsGroupSow grp
			                            INNER JOIN @tableSowsGroupIds sgs 
				                            ON sgs.DomainId = grp.DomainId 
                                                AND sgs.Id = grp.SowsGroupId
		                            WHERE grp.DomainId = t.DomainId 
                                        AND grp.ProductionUnitId = t.Id) ";

                        // Tableau des identifiants des groupes de truies
                        IDataParameter parameterTableSowsGroupIds = POSqlParameterHelper.CreateTableIdSqlParameter(domainId,
                            filter.SowsGroupIds,
                            "tableSowsGroupIds");

                        command.Parameters.Add(parameterTableSowsGroupIds);
                    }

                    // Entries are ordered by production unit, then newest ultrasonography first,
                    // then by register number.
                    sql += @"
                                ORDER BY be.ProductionUnitId, be.EventDate DESC, pb.RegisterNo ";

                    // The argument order must match the placeholders: {0} is female sex, {1} is
                    // the covering kind and {2} is the ultrasonography kind. Format runs over the
                    // whole text, so any brace added to a fragment must be doubled.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, sql, EnumHelper.GetDataValue(Sex.Female), EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Ultrasonography));
                    // All four parameters are set even when their clause was not appended. Dates
                    // and boar may be null here.
                    command.SetParam("domainId", domainId);
                    command.SetParam("dateStart", filter.DateFrom);
                    command.SetParam("dateEnd", filter.DateTo);
                    command.SetParam("boarId", filter.BoarId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only if the result has no errors once the reader is
                        // obtained.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateLogBreedingUltrasonographyEntity(dataReader));
                            }
                        }
                    }                   
                }

                // Recuperation des remarques
                List<Guid> ids = result.Value.Select(item => item.Id).ToList();

                // Remarks for all the read event ids are fetched in one call, keyed by event id,
                // using the event concept and ultrasound sub-concept.
                BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Ultrason, ids);

                result.Merge(remarkValuesResult);

                if (result.IsSuccess)
                {
                    foreach (LogBreedingUltrasonography item in result.Value)
                    {
                        // Entries without a remark keep whatever RemarkValues they were created
                        // with.
                        if (remarkValuesResult.Value.ContainsKey(item.Id))
                        {
                            item.RemarkValues = remarkValuesResult.Value[item.Id];
                        }
                    }
                }
				                
				if (result.IsSuccess)
				{
					// Any earlier failure leaves the session uncompleted when it is disposed.
					session.Complete();
				}
			}                

            return result;
        }
        
        /// <summary>
        /// Renvoi un log échographie
        /// </summary>
        /// <param name="dataReader">Source sql</param>                                  
        /// <returns>un classLogBreedingUltrasonography</returns>
        internal static LogBreedingUltrasonography CreateLogBreedingUltrasonographyEntity(DataAccessReaderResult dataReader)
        {
            LogBreedingUltrasonography item = new LogBreedingUltrasonography();
           
            // Columns are read by the aliases in the query above, so renaming an alias requires
            // changing it here as well.
            item.Id = dataReader.GetGuidValue("Id");
            item.BreederId = dataReader.GetGuidValue("BreederId");
            item.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            item.RegisterNo = dataReader.GetStringValue("RegisterNo");
            item.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            item.SpecificNo = dataReader.GetStringValue("SpecificNo");
            item.EarTagNo = dataReader.GetStringValue("EarTagNo");
            item.UltrasonographyDate = dataReader.GetValue<DateTime>("UltrasonographyDate");
            item.Parity = dataReader.GetValue<short>("Parity");
            item.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            // A null or empty Nature leaves UltrasonographyResult at its default value.
            string result = dataReader.GetStringValue("UltrasonographyResult");
            if (!String.IsNullOrEmpty(result))
            {
                item.UltrasonographyResult = EnumHelper.GetValueOfEnum<BreedingEventNature>(result);
            }
            // This is read as non-nullable because the first CROSS APPLY guarantees that every
            // returned row has a preceding covering.
            item.LastCoveringDate = dataReader.GetValue<DateTime>("LastCoveringDate");
            item.CoveringNo = dataReader.GetValue<int>("CoveringNo");
            // Boars are added in OrderNo order, skipping values that GuidHelper reports as null or
            // empty. BoarIds therefore holds zero to four ids with no gaps.
            Guid? boardId = dataReader.GetNullableValue<Guid>("BoarId1");
            if (!GuidHelper.IsNullOrEmpty(boardId))
            {
                item.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId2");
            if (!GuidHelper.IsNullOrEmpty(boardId))
            {
                item.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId3");
            if (!GuidHelper.IsNullOrEmpty(boardId))
            {
                item.BoarIds.Add(boardId.Value);
            }
            boardId = dataReader.GetNullableValue<Guid>("BoarId4");
            if (!GuidHelper.IsNullOrEmpty(boardId))
            {
                item.BoarIds.Add(boardId.Value);
            }

            // Operators and localization are optional, so they stay null when the column is NULL.
            item.OperatorThirdIdAtCovering = dataReader.GetNullableValue<Guid>("OperatorThirdIdAtCovering");
            item.OperatorThirdIdAtUltrasonography = dataReader.GetNullableValue<Guid>("OperatorThirdIdAtUltrasonography");
            item.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return item;
        }

        #endregion  
    }
}
