/*
 * Loads one page of the gilts in a production unit: live females with entry parity 0 and no first
 * covering date, each joined to its entry event and to its most recent heat date. Paging is by
 * key: rows are ordered by breeder id and start after the caller's last id. After the main query,
 * the same session enriches the page in order: entry remarks, breeder remarks, then sows group
 * membership. Every step merges into one shared result, so a failure stops later remark loads and
 * the group assignment while keeping the rows already read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Centralise data access for work sheet gilt
    /// </summary>
    public static class WorkSheetGiltDal
    {
        /// <summary>
        /// Load porcine work sheet gilts for denominated production unit (paginated)
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="nbMax">Max records count</param>
        /// <param name="firstBreederId">last entry breeder on precedent load</param>
        /// <returns>Paginated breeders</returns>
        public static PaginatedBusinessResult<Guid?, List<WorkSheetGilt>> LoadWorkSheetGiltPaginated(int domainId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            // Value starts as an empty list rather than null, so the counting, selecting and
            // remark steps below work even if the query yields no rows.
            PaginatedBusinessResult<Guid? , List<WorkSheetGilt>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetGilt>>();
            result.Value = new List<WorkSheetGilt>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Format slots {0}, {1} and {2} receive the data values of Female, Entry and Heat.
                // The OUTER APPLY filters heats by domain and breeder only, so HeatDate is the
                // latest heat in any production unit, or null if there is none. Because the entry
                // join is inner, a breeder with no Entry event in this unit is left out.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate
	                    , pb.RegisterNo
                        , l.EntryDate
	                    , l.LastEventLastParityId, l.EntryParity, lastEventLastParity.Parity
	                    , HeatMaxDate.MaxDate as HeatDate
	                    , birthThird.Name as BirthThirdName
                        , [entry].Id as EntryId
	                    , originThird.Name as OriginThirdName
                        , br.Code as BreedCode
                        , pb.LocalizationId
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId 
                        LEFT OUTER JOIN PO.Breed br 
                            ON b.DomainId = br.DomainId AND b.BreedId = br.Id
                        LEFT OUTER JOIN PO.Third birthThird 
                            ON b.DomainId = birthThird.DomainId AND b.BirthThirdId = birthThird.Id
 
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
		                    ON l.DomainId = lastEventLastParity.DomainId AND l.ProductionUnitId = lastEventLastParity.ProductionUnitId 
			                    AND l.BreederId = lastEventLastParity.BreederId AND l.LastEventId = lastEventLastParity.Id
			
                        INNER JOIN PO.BreedingEvent [entry] 
		                    ON l.DomainId = [entry].DomainId AND l.BreederId = [entry].BreederId 
			                    AND l.ProductionUnitId = [entry].ProductionUnitId AND [entry].Kind = '{1}'
                        INNER JOIN PO.BreedingEntry e 
		                    ON [entry].DomainId = e.DomainId AND [entry].Id = e.BreedingEventId
                        LEFT OUTER JOIN PO.Third originThird 
                            ON e.DomainId = originThird.DomainId AND e.OriginThirdId = originThird.Id
	
                        OUTER APPLY (SELECT MAX(be.EventDate) AS MaxDate 				 	-- Date de chaleur la plus récente								
                            FROM PO.BreedingEvent be
                            WHERE be.DomainId = l.DomainId 
                                AND be.BreederId = l.BreederId 
                                AND be.Kind = '{2}') AS HeatMaxDate
 
                    WHERE pb.DomainId = @domainId 
                    AND pb.ProductionUnitId = @productionUnitId 
                    AND b.Sex = '{0}'
                    AND l.OutputDate IS NULL
                    AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                    AND (entryParity = 0 AND l.FirstCoveringDate IS NULL)
                    ORDER BY b.Id",

                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(BreedingEventKind.Entry),
                    EnumHelper.GetDataValue(BreedingEventKind.Heat),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering)
                    ))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    // A null firstBreederId asks for the first page, since the WHERE clause then
                    // skips the "b.Id > @firstBreederId" test.
                    command.SetParam("firstBreederId", firstBreederId);

                    using (var reader = command.ExecuteReader())
                    {
                        // Rows arrive in ascending breeder id order. This is what lets the last
                        // row's id act as the next page's key.
                        while (reader.Read())
                        {
                            WorkSheetGilt entity = CreateWorkSheetGiltEntity(reader);
                            result.Value.Add(entity);
                        }
                    }
                }

                // A full page means more rows may follow, so its last SowId becomes the key. For
                // example, with nbMax 50 and 50 rows, NextKey is the 50th id; with 37 rows it is
                // null. If the last page is exactly full, the next call returns an empty page with
                // a null key.
                result.NextKey = result.IsSuccess && result.Value.Count == nbMax ? result.Value.LastOrDefault().SowId : (Guid?) null;

                // Entry remarks load only when the query succeeded, and breeder remarks only when
                // both earlier steps succeeded. Their errors are merged into the same result.
                if (result.IsSuccess)
                {
                    result.Merge(LoadEntryRemarks(domainId, result.Value));
                }

                if (result.IsSuccess)
                {
                    result.Merge(LoadBreederRemarks(domainId, result.Value));
                }
               
                // Distinct keeps each sow id once, even if several entry events produced more than
                // one row for the same breeder.
                var sowIds = result.Value.Select(gilt => gilt.SowId).Distinct().ToList();
                // The groups lookup runs whatever the earlier steps returned. Its outcome is
                // merged next, and the assignment below happens only if the combined result is
                // still successful.
                var sowsGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                
                result.Merge(sowsGroups);
                if (result.IsSuccess)
                {
                    foreach (var gilt in result.Value)
                    {
                        // Gilts without a group entry keep whatever SowsGroupIds the entity holds
                        // by default.
                        if (sowsGroups.Value != null && sowsGroups.Value.ContainsKey(gilt.SowId))
                        {
                            gilt.SowsGroupIds = sowsGroups.Value[gilt.SowId];
                        }
                    }
                }

                // Complete is reached on both success and failure paths. Failures are carried in
                // the result, not thrown.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Load entry remarks of work sheet gilts
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="gilts">Work sheet gilts</param>
        /// <returns>Business result</returns>
        private static BusinessResult LoadEntryRemarks(int domainId, List<WorkSheetGilt> gilts)
        {
            // One remark query covers the whole page. Entry ids are keys into the returned
            // dictionary of remark values.
            List<Guid> entryIds = gilts.Select(item => item.EntryId).ToList();

            BusinessResult result = new BusinessResult();
            var remarkResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Event, RemarkSubConceptKind.Entry, entryIds);
            result.Merge(remarkResult);

            // If the remark load failed, no gilt is touched and the caller sees the failure
            // through the merged result.
            if (result.IsSuccess) {
                foreach (var gilt in gilts)
                {
                    // Entries without remarks leave EntryRemarkValues unchanged.
                    if (remarkResult.Value.ContainsKey(gilt.EntryId))
                    {
                        gilt.EntryRemarkValues = remarkResult.Value[gilt.EntryId];
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Load breeder remarks of work sheet gilts
        /// </summary>
        /// <param name="domainId">Domain id</param>
        /// <param name="gilts">Work sheet gilts</param>
        /// <returns>Business result</returns>
        private static BusinessResult LoadBreederRemarks(int domainId, List<WorkSheetGilt> gilts)
        {
            // Same pattern as the entry remarks, but keyed by breeder id under the Breeder/Sow
            // remark concept.
            List<Guid> sowIds = gilts.Select(item => item.SowId).ToList();
            BusinessResult result = new BusinessResult();
            var remarkResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeder, RemarkSubConceptKind.Sow, sowIds);
            result.Merge(remarkResult);

            if (result.IsSuccess)
            {
                foreach (var gilt in gilts)
                {
                    // Breeders without remarks leave BreederRemarkValues unchanged.
                    if (remarkResult.Value.ContainsKey(gilt.SowId))
                    {
                        gilt.BreederRemarkValues = remarkResult.Value[gilt.SowId];
                    }
                }
            }

            return result;
        }

      
        #region Private Create entity

        /// <summary>
        /// Create porcine work sheet gilt entity from SqlDataReader
        /// </summary>
        /// <param name="dataReader">SqlDataReader</param>
        /// <returns>Porcine work sheet gilt</returns>
        private static WorkSheetGilt CreateWorkSheetGiltEntity(DataAccessReaderResult dataReader)
        {
            // Column names match the SELECT aliases. LastEventParity reads "Parity" from the
            // left-joined last event, so it is null when the livestock row has no matching last
            // event. HeatDate is null without any heat event, and LocalizationId is read as
            // nullable. BirthDate, EntryDate, EntryId and EntryParity are read as non-nullable.
            // EntryParity is always 0 here because of the WHERE clause.
            WorkSheetGilt workSheetGilt = new WorkSheetGilt()
            {
                SowId = dataReader.GetGuidValue("SowId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryId = dataReader.GetGuidValue("EntryId"),
                EntryParity = dataReader.GetValue<Int16>("EntryParity"),
                LastEventParity = dataReader.GetNullableValue<Int16>("Parity"),
                BirthThirdName = dataReader.GetStringValue("BirthThirdName"),
                OriginThirdName = dataReader.GetStringValue("OriginThirdName"),
                HeatDate = dataReader.GetNullableValue<DateTime>("HeatDate"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
            };

            return workSheetGilt;
        }

        #endregion

    }
}
