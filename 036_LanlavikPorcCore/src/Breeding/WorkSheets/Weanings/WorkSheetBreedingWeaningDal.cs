/*
 * Loads one page of the weaning work sheet: female breeders still present in a production unit
 * whose latest event of their last parity is a covering, a spontaneous or provoked abortion, a
 * farrowing or a standard weaning, each with its covering, farrowing and previous weaning data.
 * The paginated method runs one SQL query and turns each row into a WorkSheetBreedingWeaning
 * through CreateWorkSheetBreedingWeaning. It then computes the next page key and enriches the same
 * list in place, first with farrowing remarks and then with sow group ids. All of this shares one
 * data access session and one result object, and each enrichment step runs only while that result
 * is still successful.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.SowsGroups;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    /// <summary>
    /// Static data access for the weaning work sheet; it keeps no state between calls.
    /// </summary>
    public static class WorkSheetBreedingWeaningDal
    {                
        /// <summary>
        /// Keyset pagination: firstBreederId is the last sow id of the previous page, or null for
        /// the first page, and rows are ordered by breeder id so a page starts strictly after that
        /// id. nbMax caps the row count and also decides the next key: with nbMax 50, a page of 50
        /// rows returns the 50th sow id as NextKey, while a page of 37 rows returns null. today is
        /// only used for each row's suckling age.
        /// </summary>
        internal static PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> LoadWorkSheetBreedingWeaningPaginated(int domainId, Guid productionUnitId, int nbMax, Guid? firstBreederId, DateTime today)
        {
            // Value starts as an empty list, so the next key test and both enrichment steps work
            // on a list even when no row matches.
            PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> result = new PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>>() { Value = new List<WorkSheetBreedingWeaning>() };
            // The session encloses the query and both enrichment loads, and it is completed only
            // at the end of the block.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {   
                // The numbered placeholders are matched in order to the enum data values passed
                // after the query: {0} female, {1} covering, {2} abortion, {3} and {4} spontaneous
                // and provoked natures, {5} farrowing, {6} weaning, {7} standard weaning and {8}
                // first weaning. A sow is kept only when she has no output date and her last event
                // of the last parity is a covering, a spontaneous or provoked abortion, a
                // farrowing, or a standard weaning.
                using (DataAccessCommand cmd = session.CreateSqlCommand(@"
                    SELECT TOP(@nbMax) 
	                    b.Id as SowId, b.AdditionalNo, b.BirthDate, pb.RegisterNo, b.ToCull, br.Code as BreedCode
                        , l.EntryDate, l.EntryParity, l.OutputDate                                      -- Informations d'entrée et sortie
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity

                        , Covering.CoveringDate
	                    , BCovering.CoveringId, CASE WHEN BCovering.ProductionUnitId = pb.ProductionUnitId THEN BCovering.BatchId ELSE BCovering.TransferBatchId END as CoveringBatchId

                        , mb.Id as farrowingId, mb.EventDate as FarrowingDate, mb.LocalizationId As FarrowingLocalizationId
                        , bf.Liveborn, bf.Stillborn, bf.Mummified, bf.Adopted
                        , bf.Removed, bf.Dead, bf.Kept, bf.MaleLiveborn
	                    , CASE WHEN mb.ProductionUnitId = pb.ProductionUnitId THEN mb.BatchId ELSE mb.TransferBatchId END as farrowingBatchId

                        , WeaningPreviousEvent.Id as PreviousWeaningId

                        , pb.LocalizationId
                    FROM PO.Breeder b
                    INNER JOIN PO.ProductionUnitBreeder pb
                        ON b.DomainId = pb.DomainId 
                            AND b.Id = pb.BreederId
                    INNER JOIN PO.Livestock l
                        ON pb.DomainId = l.DomainId 
                            AND pb.ProductionUnitId = l.ProductionUnitId 
                            AND pb.BreederId = l.BreederId 
                    LEFT OUTER JOIN PO.Breed br 
                        ON b.DomainId = br.DomainId 
                            AND b.BreedId = br.Id
    
                    LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                        ON l.DomainId = lastEventLastParity.DomainId 
                            AND l.BreederId = lastEventLastParity.BreederId 
                            AND l.LastEventLastParityId = lastEventLastParity.Id 
      
                    LEFT OUTER JOIN PO.BreedingEvent lastEvent 
		                ON l.DomainId = lastEvent.DomainId           -- Dernier évènement du rang
			                AND l.LastEventId = lastEvent.Id

                    OUTER APPLY (					-- Saillie précédente
                            SELECT be.DomainId, be.BreederId, be.Parity, Max(be.EventDate) as CoveringDate
                            FROM PO.BreedingEvent be
                            WHERE b.DomainId = be.DomainId
                                AND b.Id = be.BreederId
                                AND be.kind = '{1}'
                                AND lastEventLastParity.Parity = be.Parity
                            GROUP BY be.DomainId, be.BreederId, be.Parity) as Covering    
            
	                OUTER APPLY (
                        SELECT Top 1 bev.Id as CoveringId, bev.BreederId, bev.ProductionUnitId, bev.BatchId, bev.TransferBatchId
                        FROM PO.BreedingEvent bev
                        INNER JOIN PO.BreedingCovering bc
			                ON bc.DomainId = bev.DomainId
                            AND bc.BreedingEventId = bev.Id
                        WHERE bev.DomainId = Covering.DomainId
                            AND bev.BreederId = Covering.BreederId
                            AND bev.kind = '{1}'
                            AND bev.EventDate = Covering.CoveringDate
                            AND bev.Parity = Covering.Parity) as BCovering

                    LEFT JOIN PO.BreedingEvent mb	-- Mise bas précédente
						ON mb.DomainId = b.DomainId
							AND mb.BreederId = b.Id
							AND mb.Kind = '{5}'
							AND mb.Parity = lastEventLastParity.Parity
					LEFT JOIN PO.BreedingFarrowing bf   -- Attributs de la mise bas
						ON bf.DomainId = mb.DomainId
							AND bf.BreedingEventId = mb.Id

                    OUTER APPLY							-- sevrage du rang précédent
		                (SELECT TOP 1 be.Id
                        FROM PO.BreedingEvent be
                        WHERE be.DomainId = lastEvent.DomainId
			                AND be.BreederId = lastEvent.BreederId
	                        AND be.EventDate < lastEvent.EventDate
	                        AND be.Kind = '{6}'
	                        AND Be.Nature = '{8}'
		                    ORDER BY be.EventDate DESC) as WeaningPreviousEvent

                    WHERE pb.DomainId = @domainId 
                        AND pb.ProductionUnitId = @productionUnitId 
                        AND b.Sex = '{0}'
                        AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                        AND l.OutputDate IS NULL 
	                    AND (lastEventLastParity.Kind = '{1}'
		                    OR (lastEventLastParity.Kind = '{2}'
				                AND (lastEventLastParity.Nature = '{3}'
					                OR lastEventLastParity.Nature = '{4}')) 				
			                OR (lastEventLastParity.Kind = '{5}')			
			                OR (lastEventLastParity.Kind = '{6}' and lastEventLastParity.Nature = '{7}'))
                    ORDER BY b.Id",
                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.Abortion),
                    EnumHelper.GetDataValue(BreedingEventNature.Spontaneous),
                    EnumHelper.GetDataValue(BreedingEventNature.Provoqued),
                    EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.StandardWeaning),
                    EnumHelper.GetDataValue(BreedingEventNature.FirstWeaning)))
                {
                    // Parameter names match the @ names in the query; a null firstBreederId makes
                    // the id filter accept every breeder, which gives the first page.
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("productionUnitId", productionUnitId);
                    cmd.SetParam("nbMax", nbMax);
                    cmd.SetParam("firstBreederId", firstBreederId);

                    // Each row brings the latest covering of the last event's parity, taking the
                    // first covering event on that date that has a BreedingCovering row, and the
                    // farrowing of that same parity with its counts. Both batch columns use the
                    // event's own batch when its production unit is the breeder's, otherwise its
                    // transfer batch. PreviousWeaningId is the latest first-weaning-nature weaning
                    // dated before the sow's last event.
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        while (dataReader.Read())   // Récupération liste animaux
                        {
                            // Rows are mapped in query order, so the list stays sorted by sow id
                            // and its last item holds the id used as the next key.
                            WorkSheetBreedingWeaning item = CreateWorkSheetBreedingWeaning(dataReader, today);
                            result.Value.Add(item);
                        }
                    }
                }

                // calcul key
                result.NextKey = result.IsSuccess && result.Value.Count == nbMax ? result.Value.LastOrDefault().SowId : (Guid?)null;

                // Recuperation des remarques de la mise bas
                if (result.IsSuccess)
                {
                    // Remarks and groups are written onto the item objects already in
                    // result.Value, so the returned list carries them without being rebuilt.
                    result.Merge(LoadFarrowingRemarks(domainId, result.Value));
                }
                // Recuperation des informations sur les groupes de truies
                if (result.IsSuccess)
                {
                    // Reached only if the remark load succeeded; groups are read for the same
                    // production unit as the query.
                    result.Merge(LoadSowsGroup(domainId, productionUnitId, result.Value));
                }

                // Complete is called whether the enrichment steps succeeded, failed or were
                // skipped.
                session.Complete();
            }  
            return result;            
        }

        /// <summary>
        /// méthode permettant de charger les remarques
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="weanings">liste des liste des sevrages </param>
        /// <returns>résultat métier</returns>
        private static BusinessResult LoadFarrowingRemarks(int domainId, List<WorkSheetBreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // pas de remarque pour les sevrages sans mise bas
            List<Guid> farrowingIds = weanings.Where(item => !item.FarrowingId.IsNullOrEmpty()).Select(item => item.FarrowingId.Value).ToList();

            // One call fetches remarks for every farrowing id of the page, keyed by farrowing id,
            // for the concept and sub-concept kinds shown; sows whose last parity has no farrowing
            // are left out of the id list.
            BusinessResult<Dictionary<Guid, RemarkValues>> farrowingRemarkValues = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.BreedingFarrowing, RemarkSubConceptKind.Ebeauche, farrowingIds);
            result.Merge(farrowingRemarkValues);
            // When the remark load fails, no item is touched and the failure reaches the caller
            // through the merged result.
            if (result.IsSuccess)
            {
                // recuperation des remarques de mise bas
                foreach (WorkSheetBreedingWeaning weaningItem in weanings)
                {
                    if (!weaningItem.FarrowingId.IsNullOrEmpty())
                    {
                        // A farrowing with no stored remarks has no key in the dictionary, so its
                        // item keeps its current FarrowingRemarkValues.
                        if (farrowingRemarkValues.Value.ContainsKey(weaningItem.FarrowingId.Value))
                        {
                            weaningItem.FarrowingRemarkValues = farrowingRemarkValues.Value[weaningItem.FarrowingId.Value];
                        }                       
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Méthode permettant de charger les groupes de truies.
        /// </summary>
        /// <param name="domainId">identifiant du domaine</param>
        /// <param name="weanings">liste des sevrages</param>
        /// <returns>résultat métier</returns>
        private static BusinessResult LoadSowsGroup(int domainId, Guid productionUnitId, List<WorkSheetBreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // Distinct sends each sow id once, even if the same sow appears on more than one row
            // of the page.
            List<Guid> sowsId = weanings.Select(weaning => weaning.SowId).Distinct().ToList();
            BusinessResult<Dictionary<Guid, List<Guid>>> weaningGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowsId);
            result.Merge(weaningGroups);
            if (result.IsSuccess)
            {
                foreach (WorkSheetBreedingWeaning weaning in weanings)
                {
                    // The null check lets a successful load without a dictionary leave every item
                    // unchanged; sows with no group entry keep their current SowsGroupIds.
                    if (weaningGroups.Value != null && weaningGroups.Value.ContainsKey(weaning.SowId))
                    {
                        // Items of the same sow receive the same list instance taken from the
                        // dictionary.
                        weaning.SowsGroupIds = weaningGroups.Value[weaning.SowId];
                    }
                }
            }
            

            return result;
        }

        /// <summary>
        /// Maps the current reader row to one item; farrowing counts, farrowing ids and the
        /// previous weaning come from left joins and outer applies, so they are read as nullable
        /// values.
        /// </summary>
        private static WorkSheetBreedingWeaning CreateWorkSheetBreedingWeaning(DataAccessReaderResult dataReader, DateTime today)
        {
            WorkSheetBreedingWeaning weaning = new WorkSheetBreedingWeaning()
            {
                SowId = dataReader.GetGuidValue("SowId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                BreedCode = dataReader.GetStringValue("BreedCode"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryParity = dataReader.GetValue<Int16>("EntryParity"),
                OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate"),

                LastEventDate = dataReader.GetValue<DateTime>("LastEventLastParityDate"),
                LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind")),
                LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature")),
                LastEventParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity"),
                CoveringId = dataReader.GetGuidValue("CoveringId"),
                CoveringDate = dataReader.GetValue<DateTime>("CoveringDate"),
                CoveringBatchId = dataReader.GetGuidValue("CoveringBatchId"),

                FarrowingId = dataReader.GetNullableValue<Guid>("FarrowingId"),
                FarrowingBatchId = dataReader.GetNullableValue<Guid>("FarrowingBatchId"),
                FarrowingDate = dataReader.GetNullableValue<DateTime>("FarrowingDate"),
                FarrowingLocalizationId = dataReader.GetNullableValue<Guid>("FarrowingLocalizationId"),
                LivebornNumber = dataReader.GetNullableValue<Int16>("Liveborn"),
                StillbornNumber = dataReader.GetNullableValue<Int16>("Stillborn"),
                MummifiedNumber = dataReader.GetNullableValue<Int16>("Mummified"),
                MaleLivebornNumber = dataReader.GetNullableValue<Int16>("MaleLiveborn"),
                AdoptedNumber = dataReader.GetNullableValue<Int16>("Adopted"),
                RemovedNumber = dataReader.GetNullableValue<Int16>("Removed"),
                DeadNumber = dataReader.GetNullableValue<Int16>("Dead"),
                KeptNumber = dataReader.GetNullableValue<Int16>("Kept"),
                PreviousWeaningId = dataReader.GetNullableValue<Guid>("PreviousWeaningId"),
                ToCull = dataReader.GetValue<bool>("ToCull"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
            };

            // ActualAge is the number of whole days from the farrowing date to today, set only
            // when a farrowing date exists and is not DateTime.MinValue. For example, a farrowing
            // 21 days and 6 hours before today gives 21, because TimeSpan.Days drops the
            // fractional part; otherwise ActualAge is left unassigned.
            if (weaning.FarrowingDate != null && weaning.FarrowingDate != DateTime.MinValue)
            {
                weaning.ActualAge = today.Subtract(weaning.FarrowingDate.Value).Days;
            }

            return weaning;
        }
    }
}
