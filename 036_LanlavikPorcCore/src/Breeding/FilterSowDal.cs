/*
 * Reads female breeders of one domain and production unit from the PO tables and turns each row
 * into a FilteredSow. LoadSearchedSows finds them by a typed number, ranks the matches and keeps
 * the best nb. LoadSows takes an explicit list of ids passed as a table parameter. Both join
 * livestock, breeder and the last breeding event of the last parity, and both share
 * CreateFilteredSow for the mapping. Each reads rows and completes its session only while the
 * result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding
{
	internal static class FilterSowDal
	{
		/// <summary>
		/// Matches text against the start of RegisterNo or anywhere in AdditionalNo, ranks each hit
		/// by SowFoundLevel and keeps the nb best, ordered by level then RegisterNo. Present sows
		/// (null OutputDate) rank before those that have left. With text '12', a present sow with
		/// RegisterNo '12' gets 0, the same number gone gets 1, a present '123' gets 2, a present
		/// sow whose AdditionalNo contains '12' gets 3, a '123' that has left gets 4, and anything
		/// else gets 5. An empty text matches every breeder, so nb alone bounds the list.
		/// </summary>
		public static BusinessResult<List<FilteredSow>> LoadSearchedSows(int domainId, Guid productionUnitId, string text, int nb, Boolean onlyPresent, bool onlySows = false)
		{
			BusinessResult<List<FilteredSow>> result = new BusinessResult<List<FilteredSow>>();
			result.Value = new List<FilteredSow>();
			using (PODataAccessSession session = new PODataAccessSession(result)) {
				// The CTE applies TOP and the ranking, and the outer query adds the last event
				// through a LEFT JOIN, so sows without one still appear with null event columns.
				// The outer ORDER BY repeats the ranking because the CTE's order does not carry
				// over to the final result. The format arguments fill {0} with the female sex
				// code, {1} with the present-only filter when onlyPresent is set, and {2} with the
				// covered-sows filter when onlySows is set.
				using (DataAccessCommand dataCmd = session.CreateSqlCommand(@"
						;with cte_breeder as  
						(
							SELECT TOP(@nb) p.DomainId, P.ProductionUnitId, p.BreederId, p.RegisterNo, p.EarTagNo, p.LocalizationId
                                , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate, l.LastEventLastParityId
								, b.AdditionalNo
								, CASE 
									WHEN p.RegisterNo = @text AND l.OutputDate IS NULL THEN 0
									WHEN p.RegisterNo = @text AND l.OutputDate IS NOT NULL THEN 1
									WHEN SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text AND l.OutputDate IS NULL THEN 2
									WHEN b.AdditionalNo LIKE '%' + @text + '%' AND l.OutputDate IS NULL THEN 3
									WHEN SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text AND l.OutputDate IS NOT NULL THEN 4
									ELSE 5 -- <=> b.AdditionalNo LIKE '%' + @text + '%' AND l.OutputDate IS NOT NULL
									END AS SowFoundLevel
							FROM PO.ProductionUnitBreeder p 
								INNER JOIN PO.Livestock l
									ON l.DomainId = p.DomainId
										AND l.BreederId = p.BreederId
										AND l.ProductionUnitId = p.ProductionUnitId
								INNER JOIN PO.Breeder b 
									ON b.DomainId = p.DomainId 
										AND b.Id = p.BreederId 
							WHERE b.Sex = '{0}'
								AND p.DomainId = @domainId 
								AND p.ProductionUnitId = @productionUnitId 
								{1}
                                {2}
								AND (SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text  -- 'n° exact' et 'commence par' sur le n° travail
									OR b.AdditionalNo LIKE '%' + @text + '%')        -- et 'contient' sur le n° national
							ORDER BY SowFoundLevel, p.RegisterNo
						)
						SELECT c.BreederId, c.RegisterNo, c.AdditionalNo, c.EarTagNo, c.LocalizationId
							, c.EntryDate, c.EntryParity, c.OutputDate, c.OutputNature, c.FirstCoveringDate
							, be.Id AS LastEventLastParityId, be.EventDate AS LastEventLastParityDate, be.Kind AS LastEventLastParityKind
							, CASE WHEN be.ProductionUnitId = @productionUnitId THEN be.BatchId ELSE be.TransferBatchId END as LastEventLastParityBatchId
							, be.Nature AS LastEventLastParityNature, be.Parity AS LastEventLastParityParity
						FROM cte_breeder c 
							LEFT OUTER JOIN PO.BreedingEvent be 
								ON be.DomainId = c.DomainId 
									AND be.Id = c.LastEventLastParityId                        
						ORDER BY c.SowFoundLevel, c.RegisterNo",
					EnumHelper.GetDataValue<Sex>(Sex.Female), onlyPresent ? "AND l.OutputDate IS NULL" : string.Empty, 
					onlySows ? " AND l.FirstCoveringDate IS NOT NULL" : string.Empty)) {

					// Only these four @ parameters are bound; the sex code and the optional
					// filters enter the SQL text through formatting instead.
					dataCmd.SetParam("domainId", domainId);
					dataCmd.SetParam("productionUnitId", productionUnitId);
					dataCmd.SetParam("text", text);
					// nb feeds TOP(@nb), so 0 yields an empty list.
					dataCmd.SetParam("nb", nb);

					using (DataAccessReaderResult dataReader = dataCmd.ExecuteReader()) {
						// Rows are read only if the command left the result successful; otherwise
						// the empty list stays in Value.
						if (result.IsSuccess) {
							while (dataReader.Read()) {
								result.Value.Add(CreateFilteredSow(dataReader));
							}
						}
					}

					// The session is completed only on success, so a failed read leaves it
					// uncompleted when it is disposed.
					if (result.IsSuccess) {
						session.Complete();
					}
				}
			}
			return result;
		}

        /// <summary>
        /// Returns the female breeders among sowIds that have livestock in the production unit,
        /// with the same columns and mapping as the search but with no ranking or limit. Ids with
        /// no matching livestock row, or belonging to a non-female breeder, are dropped by the
        /// inner joins, and no ORDER BY fixes the row order.
        /// </summary>
        public static BusinessResult<List<FilteredSow>> LoadSows(int domainId, Guid productionUnitId, List<Guid> sowIds)
        {
            BusinessResult<List<FilteredSow>> result = new BusinessResult<List<FilteredSow>>();
            result.Value = new List<FilteredSow>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // LastEventLastParityBatchId comes through the CASE, which takes the transfer batch
                // when the last event belongs to another unit. Only {0} appears in the text, so the
                // second format argument is not used in the query.
                using (DataAccessCommand dataCmd = session.CreateSqlCommand(@"
						SELECT p.BreederId, p.RegisterNo, b.AdditionalNo, p.EarTagNo, p.LocalizationId
							, l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
							, be.Id AS LastEventLastParityId, be.EventDate AS LastEventLastParityDate, be.Kind AS LastEventLastParityKind
							, CASE WHEN be.ProductionUnitId = @productionUnitId THEN be.BatchId ELSE be.TransferBatchId END as LastEventLastParityBatchId
							, be.Nature AS LastEventLastParityNature, be.Parity AS LastEventLastParityParity
						FROM @tableIds t
							INNER JOIN PO.Livestock l
								On l.DomainId = t.DomainId
									AND l.ProductionUnitId = t.ProductionUnitId 
									AND l.BreederId = t.Id
							INNER JOIN PO.ProductionUnitBreeder p 
								ON l.DomainId = p.DomainId 
									AND l.ProductionUnitId = p.ProductionUnitId 
									AND l.BreederId = p.BreederId
							INNER JOIN PO.Breeder b 
								ON b.DomainId = l.DomainId 
									AND b.Id = l.BreederId 
									AND b.Sex = '{0}'
							LEFT OUTER JOIN PO.BreedingEvent be 
								ON be.DomainId = l.DomainId 
									AND be.Id = l.LastEventLastParityId
						WHERE l.DomainId = @domainId 
							AND l.ProductionUnitId = @productionUnitId",
						EnumHelper.GetDataValue<Sex>(Sex.Female),
						EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Farrowing)))
                {

                    dataCmd.SetParam("domainId", domainId);
                    dataCmd.SetParam("productionUnitId", productionUnitId);
                    // The id list is sent as the table parameter @tableIds, built from domainId,
                    // productionUnitId and sowIds; the query joins on its DomainId,
                    // ProductionUnitId and Id columns.
                    dataCmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataCmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateFilteredSow(dataReader));
                            }
                        }
                    }

                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one row of either query by column name, so both SELECT lists must keep these
        /// aliases.
        /// </summary>
        private static FilteredSow CreateFilteredSow(DataAccessReaderResult dataReader)
		{
			FilteredSow sow = new FilteredSow();
			sow.SowId = dataReader.GetGuidValue("BreederId");
			sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
			sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
			sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
			sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
			sow.EntryParity = dataReader.GetValue<short>("EntryParity");
			sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
			Nullable<DateTime> firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
			// Only the presence of a first covering date is kept, as a flag; the date itself is
			// dropped.
			sow.ExistCovering = firstCoveringDate.HasValue;
			sow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
			sow.LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity");
			sow.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

			// Kind, Nature and OutputNature come back as stored strings. When one is null or
			// empty, as when the LEFT JOIN finds no event, it is not parsed and the property keeps
			// its default.
			string value = dataReader.GetStringValue("LastEventLastParityKind");
			if (!string.IsNullOrEmpty(value)) {
				sow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(value);
			}
			value = dataReader.GetStringValue("LastEventLastParityNature");
			if (!string.IsNullOrEmpty(value)) {
				sow.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
			}
			value = dataReader.GetStringValue("OutputNature");
			if (!string.IsNullOrEmpty(value)) {
				sow.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(value);
			}
			sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
			return sow;
		}
	}
}
