/*
 * Loads breeding output records, each a leaving event of an animal with an output date, for the
 * production units in a filter, along with the default filter used to open the log.
 * LoadDefaultFilter builds a three-month window that ends on the latest leaving event date of one
 * unit, or on today. LoadLogBreedingOutputs validates the filter and builds the SQL text by
 * appending optional clauses that must match the parameters set later. It then maps each row with
 * CreateLogBreedingOutputEntity and attaches remark values within the same session. Errors from
 * every step are gathered in the BusinessResult through Merge.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;    
    using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
    using Lanlavik.Porc.Core.Common.Remarks;

    /// <summary>
    /// Dal de la sortie d'élevage.
    /// </summary>
    internal class LogBreedingOutputDal
    {
        /// <summary>
        /// Chargement des filtres par défaut.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Retourne le filtre par défaut des sorties de reproduction.</returns>
        internal static BusinessResult<FilterLogBreedingOutput> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            // The default filter starts with only the requested production unit.
            BusinessResult<FilterLogBreedingOutput> result = new BusinessResult<FilterLogBreedingOutput>();
            result.Value = new FilterLogBreedingOutput();
            result.Value.ProductionUnitIds.Add(productionUnitId);

            // Any messages from the last-leaving-date lookup are merged into the result, but the
            // method still goes on so that a date window can be built.
            var latestEvent = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Leaving);
            result.Merge(latestEvent);
            if (latestEvent.IsSuccess)
            {
                result.Value.DateTo = latestEvent.Value;                
            }

            // Falls back to today when the lookup failed or returned no date, so DateTo always has
            // a value before the next line dereferences it.
            if (!result.Value.DateTo.HasValue)
            {
                result.Value.DateTo = today;
            }

            // AddMonths keeps the day of month when it can and otherwise clamps it to the end of
            // the target month, so a DateTo on the 31st yields a DateFrom on the 30th when that
            // month has only 30 days.
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            return result;
        }

        /// <summary>
        /// Chargement des sorties d'élevage.
        /// </summary>
        /// <param name="domainId">Identifiant du domaine.</param>
        /// <param name="filter">Filtre de sorties d'élevage.</param>
        /// <returns>Retourne les sorties d'élevage.</returns>
        internal static BusinessResult<List<LogBreedingOutput>> LoadLogBreedingOutputs(int domainId, FilterLogBreedingOutput filter)
        {
            BusinessResult<List<LogBreedingOutput>> result = new BusinessResult<List<LogBreedingOutput>>();
            result.Value = new List<LogBreedingOutput>();

            // The filter is checked before any database access; on failure an empty list is
            // returned with the rule messages.
            result.Merge(LogBreedingOutputRule.CheckLogBreedingOutputFilter(filter));
            if (!result.IsSuccess)
            {
                return result;
            }

            // The command read and the remark load below both run in this session, which is
            // completed at the end only if the result is still successful.
            using (var session = new PODataAccessSession(result))
            {
                // The command starts with empty text; the final text is assigned only after every
                // optional clause has been appended and formatted.
                using (var cmd = session.CreateSqlCommand(string.Empty))
                {
                    // The CTE joins each livestock row of the requested units to all of that
                    // breeder's events. BatchId is taken from the event when the event's unit
                    // equals the livestock unit, and from TransferBatchId otherwise.
                    // LastWeaningDate is the latest weaning date ({0}) over the breeder's rows.
                    // LastEvent marks the event whose Id equals LastEventLastParityId, or, when
                    // that Id is null, every event of kind {1}.
                    var sql = @"
                            WITH cte_breedingEvent as
                    	        (
                    		        SELECT l.DomainId, l.BreederId, l.EntryParity, l.EntryDate, l.FirstCoveringDate, l.ProductionUnitId as LivestockProductionUnitId
                                        , be.ProductionUnitId, be.Id, be.EventDate, be.Kind, be.Parity, be.Nature, be.IsReal
                                        , CASE WHEN l.ProductionUnitId = be.ProductionUnitId THEN be.BatchId ELSE be.TransferBatchId END as BatchId 
                    			        , MAX(CASE WHEN be.kind = '{0}' THEN be.EventDate ELSE null END) OVER (PARTITION BY l.BreederId) AS LastWeaningDate
                    			        , CASE WHEN (l.LastEventLastParityId Is Null AND be.Kind = '{1}') OR l.LastEventLastParityId = be.Id THEN 1 ELSE 0 END AS LastEvent
                    		        FROM @tableProductionUnitIds pu 
                    	                INNER JOIN PO.Livestock l
                    	                    ON l.DomainId = pu.DomainId AND l.ProductionUnitId = pu.Id 
                    	                INNER JOIN PO.BreedingEvent be
                    	                    ON be.DomainId = l.DomainId AND be.BreederId = l.BreederId
                    	            WHERE l.OutputDate IS NOT NULL
                        ";

                    // The date bounds are inclusive and apply to the livestock output date inside
                    // the CTE, not to the event date.
                    if (filter.DateFrom.HasValue)
                    {
                        sql += " AND l.OutputDate >= @dateStart ";
                    }

                    if (filter.DateTo.HasValue)
                    {
                        sql += " AND l.OutputDate <= @dateEnd ";
                    }
                    
                    // Keeps only breeders that belong to one of the selected sow groups, where the
                    // group membership is in the same domain and unit as the current unit row. The
                    // table parameter is added only when this clause is present.
                    if (!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        sql += @"
                                        AND be.BreederId IN 
                                            (
	                                            SELECT grp.BreederId 
	                                            FROM PO.SowsGroupSow grp
			                                    INNER JOIN @tableSowsGroupIds sgs 
				                                    ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
	                                            WHERE grp.DomainId = pu.DomainId AND grp.ProductionUnitId = pu.Id
	                                            ) ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Closes the CTE. Rows are kept only when both the event unit and the
                    // livestock unit equal a requested unit, and only when a BreedingOutput row
                    // exists. The culling cause is left-joined so that outputs without one
                    // survive. be2 is the CTE row flagged LastEvent in the same unit and supplies
                    // the LastEventLastParity columns; each flagged row yields its own result row.
                    sql += @"
                    	        )
                    	        SELECT cbe.Id,  cbe.BreederId, cbe.ProductionUnitId, cbe.EventDate, cbe.Nature, cbe.EntryParity, cbe.EntryDate, cbe.FirstCoveringDate
                    	                , bo.CullingCauseId, bo.LeavingReason, bo.Pregnancy, bo.InvoiceNumber, bo.VoucherNumber, bo.SaleReason, bo.SalePrice, bo.RecipientThirdId, bo.Weight 
                    	                , be2.Kind as LastEventLastParityKind, be2.Parity as LastEventLastParityParity
                                        , be2.Nature as LastEventLastParityNature, be2.EventDate as LastEventLastParityDate
                                        , be2.BatchId as LastEventLastParityBatch
                    	                , p.RegisterNo, p.EarTagNo
                    	                , b.AdditionalNo, b.Sex, b.BreedId, b.BirthDate, b.SpecificNo
                    	                , c.CullingCauseFamilyId as CullingCauseFamilyId
                    	                , cbe.LastWeaningDate
                    	        FROM @tableProductionUnitIds pu 
                    	            INNER JOIN cte_breedingEvent cbe
                    	                ON cbe.DomainId = pu.DomainId AND cbe.ProductionUnitId = pu.Id AND cbe.LivestockProductionUnitId = pu.Id
                    	            INNER JOIN PO.BreedingOutput bo
                    	                ON cbe.DomainId = bo.DomainId AND cbe.Id = bo.BreedingEventId
                    		        INNER JOIN PO.Breeder b
                    			        ON b.DomainId = cbe.DomainId AND b.Id = cbe.BreederId
                    		        INNER JOIN PO.ProductionUnitBreeder p
                    			        ON p.DomainId = cbe.DomainId AND p.ProductionUnitId = cbe.LivestockProductionUnitId AND p.BreederId = cbe.BreederId
                    		        LEFT JOIN PO.CullingCause c
                                        ON c.DomainId = bo.DomainId AND c.Id = bo.CullingCauseId
                    		        LEFT outer JOIN cte_breedingEvent be2
                    			        ON be2.DomainId= cbe.DomainId 
                                            AND be2.LivestockProductionUnitId = cbe.LivestockProductionUnitId
                                            AND be2.ProductionUnitId = cbe.LivestockProductionUnitId
                                            AND be2.BreederId = cbe.BreederId AND be2.LastEvent = 1 ";

                    // This table parameter is always needed because both the CTE and the main
                    // query start from it.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableProductionUnitIds"));

                    // These optional inner joins must be appended after the be2 join and before
                    // the WHERE added below. The culling cause join also drops outputs whose
                    // CullingCauseId is null.
                    if (!filter.CullingCauseIds.IsNullOrEmpty())
                    {
                        sql += "INNER JOIN @tableCullingCauseIds cc ON cc.DomainId = bo.DomainId AND cc.Id = bo.CullingCauseId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.CullingCauseIds, "tableCullingCauseIds"));
                    }

                    if (!filter.BreedIds.IsNullOrEmpty())
                    {
                        sql += "INNER JOIN @tableBreedIds br ON br.DomainId = b.DomainId AND br.Id = b.BreedId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    if (!filter.BatchIds.IsNullOrEmpty())
                    {
                        // Matches the batch of the flagged last event (be2), not the leaving
                        // event, so this inner join also drops outputs that have no flagged last
                        // event.
                        sql += "INNER JOIN @tableBatchIds ba ON ba.DomainId = be2.DomainId AND ba.Id = be2.BatchId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if (!filter.RecipientThirdIds.IsNullOrEmpty())
                    {
                        sql += "INNER JOIN @tableRecipientThirdIds rt ON rt.DomainId = bo.DomainId AND rt.Id = bo.RecipientThirdId ";
                        cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.RecipientThirdIds, "tableRecipientThirdIds"));
                    }

                    // Placeholder {2} becomes the Leaving kind, so each result row is a leaving
                    // event.
                    sql += " WHERE cbe.Kind = '{2}' ";

                    // The CHARINDEX filters test whether a row's code is a substring of the
                    // selected codes joined without separators. For example, selections with codes
                    // "A" and "B" give "AB", and a row with code 'B' matches at position 2.
                    if (!filter.Sex.IsNullOrEmpty())
                    {
                        sql += " AND CHARINDEX(b.Sex, @sex) > 0 ";
                    }

                    if (!filter.LeavingModes.IsNullOrEmpty())
                    {
                        // The numeric leaving reason is cast to text so it can be searched in the
                        // concatenation of the selected numeric values.
                        sql += " AND CHARINDEX(CAST(bo.leavingReason AS VARCHAR), @leavingModes) > 0 ";
                    }

                    if (!filter.PregnancyStates.IsNullOrEmpty())
                    {
                        // Null pregnancy is excluded explicitly because a row without a state must
                        // not match when states are selected.
                        sql += " AND bo.Pregnancy IS NOT NULL AND CHARINDEX(bo.Pregnancy, @pregnancyStates) > 0 ";
                    }

                    if (!filter.BreedingOutputNatures.IsNullOrEmpty())
                    {
                        sql += " AND CHARINDEX(cbe.Nature, @outputNatures) > 0 ";
                    }

                    if (!String.IsNullOrWhiteSpace(filter.InvoiceNumber))
                    {
                        // Case-insensitive contains search: both sides are upper-cased and the
                        // user text is passed as a parameter, wrapped in % wildcards on the
                        // server.
                        sql += " AND bo.InvoiceNumber IS NOT NULL AND UPPER(bo.InvoiceNumber) LIKE '%'+UPPER(@invoiceNumber)+'%' ";
                    }

                    if (!String.IsNullOrWhiteSpace(filter.VoucherNumber))
                    {
                        sql += " AND bo.VoucherNumber IS NOT NULL AND UPPER(bo.VoucherNumber) LIKE '%'+UPPER(@voucherNumber)+'%' ";
                    }

                    sql += " ORDER BY cbe.ProductionUnitId, cbe.EventDate DESC, b.Sex, p.RegisterNo ";

                    // Format fills {0}, {1} and {2} with the data values of Weaning, Empty and
                    // Leaving; because the whole text goes through Format, any literal brace added
                    // to the SQL would have to be doubled.
                    cmd.CommandText = String.Format(
                                        CultureInfo.CurrentCulture,
                                        sql,
                                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                                        EnumHelper.GetDataValue(BreedingEventKind.Empty),
                                        EnumHelper.GetDataValue(BreedingEventKind.Leaving));
                    // Every scalar parameter is set even when its clause was not appended; an
                    // empty filter sends null, which then goes unused.
                    cmd.SetParam("dateStart", filter.DateFrom);
                    cmd.SetParam("dateEnd", filter.DateTo);
                    cmd.SetParam("sex", filter.Sex.IsNullOrEmpty() ? null : String.Concat(filter.Sex.Select(s => EnumHelper.GetDataValue(s))));
                    // GetNumericValue(...).Value is read for each selected leaving mode, so each
                    // one is expected to have a numeric value.
                    cmd.SetParam("leavingModes", filter.LeavingModes.IsNullOrEmpty() ? null : String.Concat(filter.LeavingModes.Select(lm => EnumHelper.GetNumericValue(lm).Value.ToString(CultureInfo.CurrentCulture))));
                    cmd.SetParam("pregnancyStates", filter.PregnancyStates.IsNullOrEmpty() ? null : String.Concat(filter.PregnancyStates.Select(ps => EnumHelper.GetDataValue(ps))));
                    cmd.SetParam("outputNatures", filter.BreedingOutputNatures.IsNullOrEmpty() ? null : String.Concat(filter.BreedingOutputNatures.Select(n => EnumHelper.GetDataValue(n))));
                    cmd.SetParam("invoiceNumber", String.IsNullOrWhiteSpace(filter.InvoiceNumber) ? null : filter.InvoiceNumber);
                    cmd.SetParam("voucherNumber", String.IsNullOrWhiteSpace(filter.VoucherNumber) ? null : filter.VoucherNumber);

                    // The reader is opened either way, but rows are mapped only while the result
                    // is still successful.
                    using (var dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                LogBreedingOutput logBreedingOutput = LogBreedingOutputDal.CreateLogBreedingOutputEntity(dataReader);
                                result.Value.Add(logBreedingOutput);
                            }
                        }
                    }
                }

                // The keys are each entity's Id, which is the leaving event Id from the query.
                List<Guid> sowIds = result.Value.Select(item => item.Id).ToList();
                var remarkVals = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding, RemarkSubConceptKind.Breeder, sowIds);
                result.Merge(remarkVals);
                if (result.IsSuccess)
                {
                    foreach (var ent in result.Value)
                    {
                        // Entities with no remark entry keep whatever RemarkValues the entity is
                        // created with.
                        if (remarkVals.Value.ContainsKey(ent.Id))
                        {
                            ent.RemarkValues = remarkVals.Value[ent.Id];
                        }
                    }
                }

                // The session is completed only on success, so any failure merged above leaves it
                // uncompleted.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }
        
        /// <summary>
        /// Mapping des données sur les entités de sortie.
        /// </summary>
        /// <param name="dataReader">Instance du data reader résultat.</param>
        /// <returns>entity.</returns>
        internal static LogBreedingOutput CreateLogBreedingOutputEntity(DataAccessReaderResult dataReader)
        {
            // Column names read here must match the aliases in the main SELECT of
            // LoadLogBreedingOutputs.
            LogBreedingOutput entity = new LogBreedingOutput();
            
            entity.Id = dataReader.GetGuidValue("Id");
            entity.BreederId = dataReader.GetGuidValue("BreederId");
            entity.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            entity.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            entity.RegisterNo = dataReader.GetStringValue("RegisterNo");
            entity.SpecificNo = dataReader.GetStringValue("SpecificNo");
            entity.EarTagNo = dataReader.GetStringValue("EarTagNo");
            entity.Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));
            entity.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            // OutputDate is the leaving event's date, not the livestock output date that the date
            // filter uses.
            entity.OutputDate = dataReader.GetValue<DateTime>("EventDate");
            // Parity comes from the flagged last event and stays null when the be2 join found no
            // row.
            entity.Parity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
            entity.CullingCauseId = dataReader.GetNullableValue<Guid>("CullingCauseId");
            entity.CullingCauseFamilyId = dataReader.GetGuidValue("CullingCauseFamilyId");
            entity.LeavingReason = EnumHelper.GetValueOfEnum<LeavingMode>(dataReader.GetValue<int>("LeavingReason"));
            // Optional codes are converted to enums only when non-empty, so a null column leaves
            // the property at its default.
            string pregnancyState = dataReader.GetStringValue("Pregnancy");
            if (!pregnancyState.IsNullOrEmpty())
            {
                entity.PregnancyState = EnumHelper.GetValueOfEnum<PregnancyState>(pregnancyState);
            }

            entity.InvoiceNumber = dataReader.GetStringValue("InvoiceNumber");
            entity.VoucherNumber = dataReader.GetStringValue("VoucherNumber");

            string saleReason = dataReader.GetStringValue("SaleReason");
            if (!saleReason.IsNullOrEmpty())
            {
                entity.SaleReason = EnumHelper.GetValueOfEnum<SaleReason>(saleReason);
            }

            entity.SalePrice = dataReader.GetNullableValue<decimal>("SalePrice");
            entity.RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId");
            entity.Weight = dataReader.GetNullableValue<decimal>("Weight");
            entity.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            // BatchId is the batch of the flagged last event, which is also the batch the batch
            // filter matches.
            entity.BatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatch");
            entity.BreedingOutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            string kind = dataReader.GetStringValue("LastEventLastParityKind");
            if (!kind.IsNullOrEmpty())
            {
                entity.LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(kind);
            }

            string nature = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(nature))
            {
                entity.LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(nature);
            }
            
            entity.LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            entity.LastWeaningDate = dataReader.GetNullableValue<DateTime>("LastWeaningDate");
            entity.EntryParity = dataReader.GetNullableValue<short>("EntryParity");
            entity.EntryDate = dataReader.GetValue<DateTime>("EntryDate");

            var firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // The first covering date itself is not kept; only whether it exists is recorded.
            entity.ExistCovering = firstCoveringDate.HasValue;

            return entity;            
        }
    }
}
