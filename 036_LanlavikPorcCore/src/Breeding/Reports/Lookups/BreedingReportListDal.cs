/*
 * Builds three paged breeding report lists of sows for one domain and production unit: sows still
 * to cover, sows that may farrow, and sows matching a result filter. The cover and farrow lists
 * each run one SQL query capped by TOP(@nbMax) and ordered by sow id. They then attach each sow's
 * sows-group ids through SowsGroupDal and return the last id read as the key for the next page.
 * The results list streams one row per breeding event from a dynamically built query and groups
 * consecutive rows into sows, applying batch, event, parity and gilt filters in memory. It stops
 * at nbMax sows and hands back the id of the first sow it did not keep, and LoadSowResults then
 * applies any remark filter to the sows it got back. Every loader reports failures through its
 * BusinessResult, and each later step runs only while that result is still successful.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using Lanlavik;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.SowsGroups;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>
    /// Stateless holder of the report loaders; all state lives in the per-call result objects and
    /// sessions, so concurrent calls share nothing here.
    /// </summary>
    public static class BreedingReportListDal
    {

        #region SowsToCover

        /// <summary>
        /// Charge les truies qu'il reste à saillir à la date du jour.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine de travail.</param>
        /// <param name="productionUnitId">L'identifiant de l'UP en cours.</param>
        /// <param name="nbMax">Nombre maximun de truies à charger.</param>
        /// <param name="firstBreederId">Identifiant à partir duquel on commence la recherche (utile en cas de seuil).</param>
        /// <returns></returns>
        internal static PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>> LoadSowsToCover(int domainId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            // The list is created up front so callers always get a non-null Value, even when the
            // query fails or matches no sow.
            PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>> result = new PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>>();
            result.Value = new List<BreedingReportSowToCover>();

            // The session is given the result so that errors raised while executing commands are
            // recorded on it; every later step tests result.IsSuccess instead of catching
            // exceptions.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                
                // The trailing arguments fill the numbered placeholders in the text, so {1}
                // becomes the female sex code and {2} to {8} become the event kinds and natures. A
                // sow qualifies when the last event of her last parity is missing (only an entry),
                // is a weaning or a failure, is a gestating-status event, or is a farrowing whose
                // nature is after-farrowing or dry. The batch column takes BatchId when that event
                // belongs to this production unit, else TransferBatchId.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, b.BirthDate
                        , pb.RegisterNo, pb.EarTagNo, pb.LocalizationId
                        , l.EntryDate, l.EntryParity, l.EntryNature                                     -- Informations d'entrée
                        , l.FirstCoveringDate
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang 
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , CASE WHEN lastEventLastParity.ProductionUnitId = @productionUnitId THEN lastEventLastParity.BatchId ELSE lastEventLastParity.TransferBatchId END AS LastEventLastParityBatchId
                    FROM PO.Breeder b
                    INNER JOIN PO.ProductionUnitBreeder pb
                        ON b.DomainId = pb.DomainId 
                            AND b.Id = pb.BreederId
                    INNER JOIN PO.Livestock l
                        ON pb.DomainId = l.DomainId 
                            AND pb.ProductionUnitId = l.ProductionUnitId 
                            AND pb.BreederId = l.BreederId 
                    LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                            ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id
                    WHERE pb.DomainId = @domainId 
                        AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                        AND pb.ProductionUnitId = @productionUnitId 
                        AND b.Sex = '{1}'
                        AND l.OutputDate IS NULL 
                        AND (lastEventLastParity.Kind IS NULL         -- => le dernier evt est une entrée
                            OR lastEventLastParity.Kind = '{2}'
                            OR lastEventLastParity.Kind = '{3}'
                            OR (lastEventLastParity.Kind = '{4}' And lastEventLastParity.Nature = '{5}' )
                            OR (lastEventLastParity.Kind  = '{6}' 
                                And (lastEventLastParity.Nature = '{7}' Or lastEventLastParity.Nature = '{8}')))
                    ORDER BY b.Id",
                        EnumHelper.GetDataValue(BreedingEventKind.Covering),
                        EnumHelper.GetDataValue(Sex.Female),

                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventKind.Failure),
                        EnumHelper.GetDataValue(BreedingEventKind.SowStatus),
                        EnumHelper.GetDataValue(BreedingEventNature.SowGestating),
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                        EnumHelper.GetDataValue(BreedingEventNature.AfterFarrowing),
                        EnumHelper.GetDataValue(BreedingEventNature.SowDry)))
                {
                    // Values go through parameters while only enum codes are formatted into the
                    // text, so user-supplied ids never become part of the SQL string.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    // A null firstBreederId makes "@firstBreederId IS NULL" true, so the first
                    // page starts at the lowest sow id; otherwise only ids strictly greater than
                    // the previous page's last id are read.
                    command.SetParam("firstBreederId", firstBreederId);
                    
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Rows are read only if execution left the result successful; otherwise
                        // Value stays empty and NextKey becomes null below.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each row is one sow, because the last-event join matches a
                                // single event id per livestock row.
                                BreedingReportSowToCover sow = CreateSowToCoverEntity(dataReader);
                                result.Value.Add(sow);
                            }
                        }
                    }
                }

                // A full page (Count equal to nbMax) means more sows may follow, so the last sow's
                // id becomes the next key, and the next call reads ids strictly above it. For
                // example, with nbMax 50, a page of 50 gives the 50th id as key, while a page of
                // 30 gives null and ends paging. When the remaining count is an exact multiple of
                // nbMax, one more call returns an empty page with a null key.
                result.NextKey = (result.IsSuccess && result.Value.Count == nbMax) ? (System.Guid?)result.Value.LastOrDefault().Id : null;

                // on pourrait optimiser en faisant un seul appel global à LoadSowsGroupsOfSows avec tous les breederId mais cela complique la déserialisation
                // et il n'y a à priori pas énormément de perf à gagner => on laisse pour le moment.
                List<Guid> breederIds = result.Value.Select(item => item.Id).Distinct().ToList();
                if (result.IsSuccess)
                {
                    // One lookup for all sows of the page returns, per sow id, the ids of the sows
                    // groups she belongs to; sows absent from the dictionary keep their default
                    // SowsGroupIds.
                    BusinessResult<Dictionary<Guid, List<Guid>>> resultGroup = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, breederIds);
                    result.Merge(resultGroup);
                    // Merge carries any failure of the group lookup into the paged result, so a
                    // failed lookup leaves the sows loaded but without group ids and the session
                    // not completed.
                    if (result.IsSuccess && resultGroup.Value != null)
                    {
                        // on fait la jointure
                        foreach (BreedingReportSowToCover item in result.Value)
                        {
                            // ContainsKey guards the indexer, which would throw for a sow that
                            // belongs to no group.
                            if (resultGroup.Value.ContainsKey(item.Id))
                            {
                                item.SowsGroupIds = resultGroup.Value[item.Id];
                            }
                        }
                    }
                }
                if (result.IsSuccess)
                {
                    // Complete is skipped when any step failed, so the session ends without being
                    // marked complete.
                    session.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Maps one row of the to-cover query; its column names must match the aliases in that
        /// SELECT.
        /// </summary>
        private static BreedingReportSowToCover CreateSowToCoverEntity(DataAccessReaderResult dataReader)
        {

            BreedingReportSowToCover sow = new BreedingReportSowToCover();

            sow.Id = dataReader.GetGuidValue("SowId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            // BirthDate and EntryDate are read as non-nullable values, so these columns are
            // expected to be filled for every sow returned.
            sow.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            // Informations d'entrée
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            // Entry nature is stored as a data code and turned back into the enum through
            // EnumHelper, the reverse of GetDataValue used to build the query.
            sow.EntryNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("EntryNature"));
            short? shortTmp = dataReader.GetNullableValue<Int16>("EntryParity");
            // A null entry parity is treated as parity 0.
            sow.EntryParity = shortTmp == null ? 0 : (int)shortTmp;
            
            // Information de dernier évènement repro
            sow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            // Kind and nature come from a LEFT JOIN and are NULL when the sow has only an entry,
            // so they are converted only when non-empty and stay at their default otherwise.
            string tmpString = dataReader.GetStringValue("LastEventLastParityKind");
            if (!String.IsNullOrEmpty(tmpString))
            {
                sow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(tmpString);
            }
            tmpString = dataReader.GetStringValue("LastEventLastParityNature");
            if (!String.IsNullOrEmpty(tmpString))
            {
                sow.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(tmpString);
            }
            shortTmp = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");
            sow.LastEventLastParityParity = shortTmp == null ? (int?)null : (int)shortTmp;
            // Holds either BatchId or TransferBatchId, depending on whether the event's production
            // unit is the one queried (see the CASE in the query).
            sow.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // Only whether a first covering date exists is kept; the date itself is not copied
            // onto the entity.
            sow.ExistsCovering = firstCoveringDate != null;
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return sow;
        }
        #endregion

        #region SowsToFarrow
        /// <summary>
        /// Charge les truies pouvant mettre bas à la date du jour, toutes celles en TA, RA, Saillies prévue ou mise-bas prévue.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine de travail.</param>
        /// <param name="productionUnitId">L'identifiant de l'UP en cours.</param>
        /// <param name="nbMax">Nombre de truies maximum à charger.</param>
        /// <param name="firstBreederId">Identifiant à partir duquel on commence la recherche (utile en cas de seuil).</param>
        /// <returns></returns>
        internal static PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>> LoadSowsToFarrow(int domainId, Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            // Follows the same paging and sows-group steps as LoadSowsToCover, with a different
            // selection and extra covering columns.
            PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>> result = new PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>>();
            result.Value = new List<BreedingReportSowToFarrow>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Selects sows whose last event of the last parity is a covering, or a status
                // event whose nature is positive test or no return. The first OUTER APPLY takes,
                // for the parity of that last event, the latest covering date and the number of
                // coverings. The second finds the covering event on that date and joins its
                // BreedingCovering row, giving the covering id and the batch, which is BatchId in
                // this production unit and TransferBatchId otherwise.
                using (DataAccessCommand command = session.CreateSqlCommand(@"                    
                    SELECT TOP(@nbMax) b.Id as SowId, b.AdditionalNo, pb.RegisterNo, pb.EarTagNo, pb.LocalizationId
                        , l.EntryDate, l.EntryParity                                                    -- Informations d'entrée
                        , lastEventLastParity.EventDate AS LastEventLastParityDate                      -- Informations de dernier évènement repro du dernier rang
                        , lastEventLastParity.Kind AS LastEventLastParityKind
                        , lastEventLastParity.Nature AS LastEventLastParityNature
                        , lastEventLastParity.Parity AS LastEventLastParityParity
                        , CASE WHEN lastEventLastParity.ProductionUnitId = @productionUnitId THEN lastEventLastParity.BatchId ELSE lastEventLastParity.TransferBatchId END AS LastEventLastParityBatchId
                        , Covering.CoveringDate
                        , BCovering.CoveringId
                        , CASE WHEN BCovering.ProductionUnitId = pb.ProductionUnitId THEN BCovering.BatchId ELSE BCovering.TransferBatchId END as BatchId
                    FROM PO.Breeder b
                        INNER JOIN PO.ProductionUnitBreeder pb
                            ON b.DomainId = pb.DomainId 
                                AND b.Id = pb.BreederId
                        INNER JOIN PO.Livestock l
                            ON pb.DomainId = l.DomainId 
                                AND pb.ProductionUnitId = l.ProductionUnitId 
                                AND pb.BreederId = l.BreederId 
                        LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                            ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id 
                        OUTER APPLY (
                                SELECT be.DomainId, be.BreederId, be.Parity, Max(be.EventDate) as CoveringDate, Count(*) as CoveringNo
                                FROM PO.BreedingEvent be
                                WHERE b.DomainId = be.DomainId
                                    AND b.Id = be.BreederId
                                    AND be.kind = '{1}'
                                    AND lastEventLastParity.Parity = be.Parity
                                GROUP BY be.DomainId, be.BreederId, be.Parity) as Covering
                        OUTER APPLY (
                            SELECT bev.Id as CoveringId, bev.BreederId, bev.ProductionUnitId, bev.BatchId, bev.TransferBatchId, bc.CoveringTypeId, bc.DayMoment
                            FROM PO.BreedingEvent bev
                                INNER JOIN PO.BreedingCovering bc
                                    ON bc.DomainId = bev.DomainId
                                    AND bc.BreedingEventId = bev.Id
                            WHERE bev.DomainId = Covering.DomainId
                                AND bev.BreederId = Covering.BreederId
                                AND bev.kind = '{1}'
                                AND bev.EventDate = Covering.CoveringDate
                                AND bev.Parity = Covering.Parity) as BCovering
        
                       WHERE pb.DomainId = @domainId 
                            AND (@firstBreederId IS NULL Or b.Id > @firstBreederId)
                            AND pb.ProductionUnitId = @productionUnitId 
                            AND b.Sex = '{0}'
                            AND l.OutputDate IS NULL 
	                        AND (lastEventLastParity.Kind = '{1}'
		                        OR (lastEventLastParity.Kind = '{2}'
				                    AND (lastEventLastParity.Nature = '{3}' 
					                    OR lastEventLastParity.Nature = '{4}')))
                       ORDER BY b.Id",
                        EnumHelper.GetDataValue(Sex.Female),
                        EnumHelper.GetDataValue(BreedingEventKind.Covering),
                        EnumHelper.GetDataValue(BreedingEventKind.SowStatus),
                        EnumHelper.GetDataValue(BreedingEventNature.SowPositiveTest),
                        EnumHelper.GetDataValue(BreedingEventNature.SowNoReturn)))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("nbMax", nbMax);
                    // Paging works as in LoadSowsToCover: ids strictly greater than the previous
                    // page's last sow id.
                    command.SetParam("firstBreederId", firstBreederId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                BreedingReportSowToFarrow sow = CreateSowToFarrowEntity(dataReader);
                                result.Value.Add(sow);
                            }
                        }
                    }
                }

                // Same rule as the to-cover list: a full page returns the last sow id as the next
                // key, and a short page returns null.
                result.NextKey = (result.IsSuccess && result.Value.Count == nbMax) ? (System.Guid?)result.Value.LastOrDefault().Id : null;

                // on pourrait optimiser en faisant un seul appel global à LoadSowsGroupsOfSows avec tous les breederId mais cela complique la déserialisation
                // et il n'y a à priori pas énormément de perf à gagner => on laisse pour le moment.
                List<Guid> breederIds = result.Value.Select(item => item.Id).Distinct().ToList();
                if (result.IsSuccess)
                {
                    // The same per-sow group lookup and join as in the to-cover list, keyed by sow
                    // id.
                    BusinessResult<Dictionary<Guid, List<Guid>>> resultGroup = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, breederIds);
                    result.Merge(resultGroup);
                    if (result.IsSuccess && resultGroup.Value != null)
                    {
                        // on fait la jointure
                        foreach (BreedingReportSowToFarrow item in result.Value)
                        {
                            if (resultGroup.Value.ContainsKey(item.Id))
                            {
                                item.SowsGroupIds = resultGroup.Value[item.Id];
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Maps one row of the to-farrow query; its column names must match that query's aliases,
        /// including the BatchId alias of the covering batch.
        /// </summary>
        private static BreedingReportSowToFarrow CreateSowToFarrowEntity(DataAccessReaderResult dataReader)
        {

            BreedingReportSowToFarrow sow = new BreedingReportSowToFarrow();

            sow.Id = dataReader.GetGuidValue("SowId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            //informations d'entrée
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            short? shortTmp = dataReader.GetNullableValue<Int16>("EntryParity");
            sow.EntryParity = shortTmp == null ? 0 : (int)shortTmp;
            // CoveringDate and the covering batch are read with non-nullable getters, unlike the
            // last-event fields below, which accept NULL.
            sow.CoveringDate = dataReader.GetValue<DateTime>("CoveringDate");
            // The covering batch is the CASE result aliased BatchId, which is distinct from
            // LastEventLastParityBatchId.
            sow.CoveringBatchId = dataReader.GetGuidValue("BatchId");

            // information de dernier évènement repro
            sow.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            string tmpString = dataReader.GetStringValue("LastEventLastParityKind");
            if (!String.IsNullOrEmpty(tmpString))
            {
                sow.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(tmpString);
            }
            tmpString = dataReader.GetStringValue("LastEventLastParityNature");
            if (!String.IsNullOrEmpty(tmpString))
            {
                sow.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(tmpString);
            }
            shortTmp = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");
            sow.LastEventLastParityParity = shortTmp == null ? (int?)null : (int)shortTmp;
            sow.LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId");

            // LocalizationId comes from ProductionUnitBreeder and may be NULL when the sow has no
            // location.
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return sow;
        }
        #endregion

        #region SowsResults
        /// <summary>
        /// On charge les truies en 2 étapes. On charge les rangs 0 pour les résultats de truies pour ces informations de naissance, d'entrée et de sortie,
        /// Ensuite on charge tous les évènements de ces truies. 
        /// Ce chargement est différent du chargement détail de truie car la pagination pourrait référencer une même truie dans deux rangs différents.
        /// L'ordering se fait par rapport à l'identifiant de truie afin de pouvoir utiliser ce dernier en tant que clé de pagination pour charger le suivant.
        /// </summary> 
        /// <param name="domainId">L'identifiant du domaine de travail.</param>
        /// <param name="farmId">L'identifiant de site de travail.</param>
        /// <param name="filter">Le filtre.</param>
        /// <param name="nbMax">Nombre maximun de truie à charger.</param>
        /// <param name="firstBreederId">Identifiant à partir duquel on commence la recherche (utile en cas de seuil).</param>
        /// <returns></returns>

        internal static PaginatedBusinessResult<Guid?, List<SowResult>> LoadSowResults(int domainId, Guid farmId, SowFilterResult filter, int nbMax, Guid? firstBreederId)
        {
            // The returned Value holds only the sows that also pass the remark filter, while
            // NextKey follows the raw paging done by LoadListEventSows.
            PaginatedBusinessResult<Guid?, List<SowResult>> result = new PaginatedBusinessResult<Guid?, List<SowResult>>();
            result.Value = new List<SowResult>();
            // Initialised so the remark loop can refer to it even when the remark step is skipped.
            BusinessResult<Dictionary<Guid, RemarkValues>> getRemarkResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();

            Guid? firstBreederIdTmp = firstBreederId;
            // LoadListEventSows takes the start id by ref and writes back the id of the first sow
            // it did not keep, or null when the data ran out before nbMax sows were kept.
            BusinessResult<SowResultBreedingEvent> resultTmp = LoadListEventSows(domainId, farmId, filter, ref firstBreederIdTmp, nbMax);
            // The key comes from the event scan, before remark filtering, so a page can hold fewer
            // than nbMax sows while a next key still exists.
            result.NextKey = firstBreederIdTmp;
            result.Merge(resultTmp); // pour le accumulé aussi des infos du paginatedBusinessresult.
            if (result.IsSuccess)
            {
                // Récupération des valeurs des remarques que à la fin de la requête des sows afin de s'assurer que les sows seront bien interrogées.
                List<Guid> sowIds = resultTmp.Value.SowResults.Select(item => item.Id).ToList();
                // Remark values are loaded only for the sows kept by the event scan, keyed by sow
                // id.
                getRemarkResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeder, RemarkSubConceptKind.Normal, sowIds);
                result.Merge(getRemarkResult);
            }
            if (result.IsSuccess)
            {
                // Without remark criteria, every sow from the event scan is returned as is (the
                // else branch).
                if (!filter.Remarks.IsNullOrEmpty())
                {
                    //Recupération des remarques utilisées pour les truies
                    BusinessResult<List<Remark>> getRemarkSowResult = RemarkDal.LoadRemarks(domainId, farmId, RemarkConceptKind.Breeder);
                    result.Merge(getRemarkSowResult);

                    if (result.IsSuccess)
                    {
                        // mise à jour des filtres de recherche en paramètre.
                        RemarkValueRule.UpdateRemarkFilters(filter.Remarks, getRemarkSowResult.Value);
                        // UpdateRemarkFilters adjusts the filter criteria against the breeder
                        // remark definitions, and the resulting expression is compiled into a
                        // predicate over one RemarkValues set. The localized chapter name is
                        // passed to GetFilterFields together with the definitions.
                        Predicate<RemarkValues> myFilterRemarksCondition = ExpressionManager.GetPredicate<RemarkValues>(
                            ExpressionHelper.BuildExpression(
                                filter.Remarks,
                                RemarkValueRule.GetFilterFields(getRemarkSowResult.Value, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.FilterRemarkChapterName"))));

                        RemarkValues remarkSow = new RemarkValues();
                        // A single template holds one entry with a null value for each remark
                        // flagged as used for sows, and this template is reused for every sow so
                        // the predicate always sees the same set of remark ids.
                        remarkSow.Values = getRemarkSowResult.Value.Where(item => item.IsUsedForSow.GetValueOrDefault(false)).Select(item => new RemarkValue
                                                                                                                        {
                                                                                                                            RemarkId = item.Id,
                                                                                                                            ValueKind = item.Kind,
                                                                                                                            Value = null
                                                                                                                        }).ToList();

                        // For each sow, the template is filled with that sow's values, tested,
                        // then cleared, so the sows are processed one at a time.
                        foreach (SowResult item in resultTmp.Value.SowResults)
                        {
                            if (getRemarkResult.Value.ContainsKey(item.Id))
                            {

                                // Each stored value is copied into the template entry with the
                                // same remark id; First throws if the sow carries a value for a
                                // remark that is not in the template.
                                foreach (RemarkValue remarkValue in getRemarkResult.Value[item.Id].Values)
                                {
                                    remarkSow.Values.First(i => GuidHelper.IsEqual(i.RemarkId, remarkValue.RemarkId)).Value = remarkValue.Value;
                                }
                            }

                            // A sow without any stored remark values is tested with all template
                            // values null.
                            if (myFilterRemarksCondition(remarkSow))
                            {
                                result.Value.Add(item);
                            }

                            // Resetting every value to null keeps one sow's values from leaking
                            // into the test of the next sow.
                            foreach (RemarkValue remarkValue in remarkSow.Values)
                            {
                                remarkValue.Value = null;
                            }
                        }
                    }
                }
                else
                {
                    // The event lists built by the scan are not returned here; only the sows are
                    // added.
                    result.Value.AddRange(resultTmp.Value.SowResults);
                }
            }

            return result;
        }

        /// <summary>
        /// Liste d'évènements des truies filtrées.
        /// </summary>
        private class SowResultBreedingEvent
        {
            /// <summary>
            /// The two lists are filled together: a sow and all of her events are added in the same
            /// step by AfterNavigateAllEventsSow.
            /// </summary>
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
            public List<SowResult> SowResults { get; set; }
            [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans projet Entities")]
            public List<SowCareerResultBreedingEvent> SowCareerResultBreedingEvents { get; set; }
        }

        /// <summary>
        /// Charge les événements des truies données en paramètres.
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant du site.</param>
        /// <param name="filter">Le filtre de la liste.</param>
        /// <param name="firstBreederId">l'ientifiant de truie à partir de laquier la recherche doit démarré.</param>
        /// <param name="nbMax">Le nombre maximum de element à charger.</param>
        private static BusinessResult<SowResultBreedingEvent> LoadListEventSows(int domainId, Guid farmId, SowFilterResult filter, ref Guid? firstBreederId, int nbMax)
        {
            // filter is dereferenced immediately below, through ProductionUnitIds, so a null
            // filter is rejected up front.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            BusinessResult<SowResultBreedingEvent> result = new BusinessResult<SowResultBreedingEvent>();
            result.Value = new SowResultBreedingEvent();
            result.Value.SowResults = new List<SowResult>();
            result.Value.SowCareerResultBreedingEvents = new List<SowCareerResultBreedingEvent>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
            {
                command.SetParam("domainId", domainId);
                // Only the first production unit of the filter is queried, and it is also stamped
                // on every sow and event built below.
                command.SetParam("productionUnitId", filter.ProductionUnitIds[0]);
                command.SetParam("nbMax", nbMax);
                // breederId is always bound, but it is used only when the condition below is
                // added, that is, when a start id was given.
                command.SetParam("breederId", firstBreederId);

                // définition de la requête.
                string sqlQuery = @"
                    SELECT b.Id as BreederId, b.AdditionalNo, pb.RegisterNo, pb.EarTagNo, b.BirthDate, pb.LocalizationId
                        , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature                                                    -- Informations d'entrée et de sortie
	                    ,be.ProductionUnitId,be.Id,be.EventDate,be.Kind,be.Nature,be.Parity,be.BatchId
                    FROM PO.Breeder b
                    INNER JOIN PO.ProductionUnitBreeder pb
                        ON b.DomainId = pb.DomainId 
                            AND b.Id = pb.BreederId
                    INNER JOIN PO.Livestock l
                        ON pb.DomainId = l.DomainId 
                            AND pb.ProductionUnitId = l.ProductionUnitId 
                            AND pb.BreederId = l.BreederId 
                    INNER JOIN PO.BreedingEvent be 
                        ON l.DomainId = be.DomainId 
                            AND l.ProductionUnitId = be.ProductionunitId
                            AND l.BreederId = be.BreederId   -- Toutes les saillies des truies.

                    INNER JOIN PO.BreedingEvent eventEntry ON l.DomainId = eventEntry.DomainId AND l.ProductionUnitId = eventEntry.ProductionUnitId AND l.BreederId = eventEntry.BreederId   -- Evènement Entrée sur l'UP
                        AND eventEntry.Kind = '{0}'
                    INNER JOIN PO.BreedingEntry bEntry ON eventEntry.DomainId = bEntry.DomainId AND eventEntry.Id = bEntry.BreedingEventId

                    {1}

                    WHERE l.DomainId = @domainId AND l.ProductionUnitId = @productionUnitId
                        AND b.Sex = '{2}'

                    {3}                  

                    ORDER BY l.BreederId, be.Parity, EventDate, be.Kind";

                //selon les informations saisis par utilisateur dans le lookng, faire la modification de la requête.              
                string tablesToJoin = string.Empty;
                // tablesToJoin and conditions are filled by the filter checks below and spliced
                // into placeholders {1} and {3} of the query.
                string conditions = string.Empty;

                // The condition uses >=, because the key handed back is the first sow not yet
                // kept, which must therefore be read again on the next page.
                if (firstBreederId.HasValue)
                {
                    conditions = " AND l.BreederId >= @breederId ";
                }
                if (!filter.RegisterNo.IsNullOrEmpty())
                {
                    // Exact match on the register number, bound as a parameter.
                    conditions += " AND RegisterNo = @registerNo";
                    command.SetParam("registerNo", filter.RegisterNo);
                }
                // Departed keeps sows with an output date. Nulliparous keeps present sows with
                // entry parity 0, and the gilt test in the read loop narrows them further. Any
                // other presence value adds no condition.
                switch (filter.Presence)
                {
                    case SowFilterPresence.Present:
                        conditions += " AND l.OutputDate IS NULL ";
                        break;
                    case SowFilterPresence.Departed:
                        conditions += " AND l.OutputDate IS NOT NULL ";
                        break;
                    case SowFilterPresence.Nulliparous:
                        conditions += " AND l.OutputDate IS NULL AND l.EntryParity = 0 ";
                        break;
                }
                // The boolean is sent as 1 or 0 to compare with the ToCull column.
                if (filter.ToCull != null)
                {
                    conditions += " AND b.ToCull = @toCull";
                    command.SetParam("toCull", filter.ToCull.Value ? 1 : 0);
                }

                // Filtrage sur les groupes de truies
                if (filter.OperatorGroup != null && !filter.SowsGroupIds.IsNullOrEmpty())
                {
                    // Equal keeps sows that belong to at least one of the chosen groups in this
                    // production unit, and any other operator keeps the sows that belong to none
                    // of them.
                    if (filter.OperatorGroup == CompareOperator.Equal)
                    {
                        conditions += @" AND l.BreederId IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                    }
                    else
                    {
                        // NOT IN against the same subquery drops sows that belong to any of the
                        // chosen groups.
                        conditions += @" AND l.BreederId NOT IN 
                                    (SELECT grp.BreederId 
            		                 FROM PO.SowsGroupSow grp
            			                 INNER JOIN @sowsGroupIds sgs ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
            		                 WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId) ";
                    }

                    // The group ids go in as a table-valued parameter tied to the domain and
                    // production unit, and the subqueries join it as @sowsGroupIds.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds[0], filter.SowsGroupIds, "sowsGroupIds"));
                }

                // Filtrage sur le piétement
                if (filter.BreedIds != null && filter.BreedIds.Count > 0)
                {
                    // Joining the breed id table keeps only sows whose breed is in the list; an
                    // empty list adds no join, so no breed restriction applies.
                    tablesToJoin += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
                }

                // Date entrée
                if (filter.EntryDateMin.HasValue)
                {
                    // Both bounds are inclusive, and either may be given alone.
                    conditions += " AND l.EntryDate >= @entryDateMin";
                    command.SetParam("entryDateMin", filter.EntryDateMin.Value);
                }
                if (filter.EntryDateMax.HasValue)
                {
                    conditions += " AND l.EntryDate <= @entryDateMax";
                    command.SetParam("entryDateMax", filter.EntryDateMax.Value);
                }


                // Tiers de naissance
                if (filter.BirthThirdIds != null && filter.BirthThirdIds.Count > 0)
                {
                    // Each id-list filter becomes an INNER JOIN on a table parameter, so only rows
                    // whose id appears in the list survive.
                    tablesToJoin += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
                }
                // Tiers d'origine
                if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0)
                {
                    // The origin third party is taken from the entry record (bEntry), which is why
                    // the entry event is always joined in the base query.
                    tablesToJoin += " INNER JOIN @originThirdIds ot ON bEntry.DomainId = ot.DomainId ANd bEntry.OriginThirdId = ot.Id ";
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
                }

                //Filre sur parentalité
                command.SetParam("farmId", farmId);

                // Filtrage sur numéro signalétique du père
                if (!string.IsNullOrWhiteSpace(filter.FatherAdditionalNo))
                {
                    // Pour les filtres de parentalités, étant donné que l'on parle de recherche parmi une union dans l'union, on créé 2 valeurs : le sexe et le numéro 
                    // d'éleveur pour ensuite les utiliser dans la seconde jointure et dans la première pour éviter de charger dans les generiques le père et/ou la mère.
                    tablesToJoin += @" INNER JOIN 
                                        (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                                        FROM PO.Genealogy gM
                                            INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                                        WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = @sexM) AS Father
                                        ON Father.DomainId = b.DomainId and Father.BreederId = b.Id and Father.AdditionalNo Like '%'+@fatherAdditionalNo+'%' ";
                    // The father subquery keeps male parents of the same domain and farm, and LIKE
                    // '%'+value+'%' matches the number anywhere, so "12" matches "A123".
                    command.SetParam("sexM", EnumHelper.GetDataValue(Sex.Male));
                    command.SetParam("fatherAdditionalNo", filter.FatherAdditionalNo);
                }

                // Filtrage sur numéro signalétique de la mère
                if (!string.IsNullOrWhiteSpace(filter.MotherAdditionalNo))
                {
                    // Same join as for the father, with female parents and the mother's number.
                    tablesToJoin += @" INNER JOIN 
                                        (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                                        FROM PO.Genealogy gF
                                            INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                                        WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = @sexF) AS Mother
                                        ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id	and Mother.AdditionalNo Like '%'+@motherAdditionalNo+'%' ";
                    command.SetParam("sexF", EnumHelper.GetDataValue(Sex.Female));
                    command.SetParam("motherAdditionalNo", filter.MotherAdditionalNo);
                }

                // Filtrage localisation
                if (filter != null && !filter.LocalizationIds.IsNullOrEmpty())
                {
                    // Location is matched on the ProductionUnitBreeder row, that is, the sow's
                    // location in this production unit.
                    tablesToJoin += " INNER JOIN @localizationIds loc ON loc.DomainId = pb.DomainId AND loc.Id = pb.LocalizationId ";
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "localizationIds"));
                }

                // {0} gets the entry kind code, {1} the extra joins, {2} the female code and {3}
                // the extra conditions, and the invariant culture keeps the formatting independent
                // of the thread culture.
                command.CommandText = string.Format(System.Globalization.CultureInfo.InvariantCulture, sqlQuery, EnumHelper.GetDataValue(BreedingEventKind.Entry), tablesToJoin, EnumHelper.GetDataValue(Sex.Female), conditions);
                // -- Necessite un index => CREATE NONCLUSTERED INDEX [IX_Breeding_Entry] ON [PO].[BreedingEntry] ( [OriginThirdId] ASC, [DomainId] ) INCLUDE ( [BreedingEventId]);
                // -- en tapant à la main l'évenement d'entrée, pour spécifier un evénement d'entrée, il ne faut pas le spécifier dans l'evt be au dessus 

                using (DataAccessReaderResult dataReader = command.ExecuteReader())
                {
                    // Rows come sorted by sow, parity, date and kind, so the loop keeps the
                    // previous row's sow, production unit, sow entity and event, and detects a new
                    // sow when the id changes.
                    Guid? producitonUnitIdTmp = null;
                    Guid? breederIdTmp = null;
                    SowResult sowTmp = null;
                    SowCareerResultBreedingEvent sowEventTmp = null;
                    List<SowCareerResultBreedingEvent> eventSows = new List<SowCareerResultBreedingEvent>(); // Contient les évènements d'une truie.
                    // keepSow becomes true once any event of the current sow matches the batch
                    // filter, and keepEvent once any event matches the event kind and dates; a sow
                    // is stored only if both are true.
                    bool keepSow = false;
                    bool keepEvent = false;
                    // Stays null until the sow's last event has been seen, and is then set from
                    // SowRule.IsGilt with the entry parity and whether a covering exists.
                    bool? isGilt = null; // pour savoir si la truie est une cochette..
                    bool ExistsCovering = false;
                    // Cleared so that a null key comes back when the rows run out before nbMax
                    // sows are kept; it is set again only when the page fills.
                    firstBreederId = null;
                    while (dataReader.Read())
                    {
                        // This check runs on the first row of the next sow, before anything of
                        // that sow is read, so sowEventTmp is still the last event of the previous
                        // sow.
                        if (breederIdTmp.HasValue)
                        {
                            // vérification.
                            if (!GuidHelper.IsEqual(breederIdTmp, dataReader.GetGuidValue("BreederId")) || !GuidHelper.IsEqual(producitonUnitIdTmp, dataReader.GetGuidValue("ProductionUnitId")))
                            {
                                // That last event is copied as the sow's last event of the last
                                // parity, and the gilt state is computed now that all her events,
                                // and thus ExistsCovering, are known.
                                if (GuidHelper.IsEqual(producitonUnitIdTmp, filter.ProductionUnitIds[0]))
                                {
                                    sowTmp.LastEventLastParityDate = sowEventTmp.EventDate;
                                    sowTmp.LastEventLastParityKind = sowEventTmp.Kind;
                                    sowTmp.LastEventLastParityNature = sowEventTmp.Nature;
                                    sowTmp.LastEventLastParityParity = sowEventTmp.Parity;
                                    sowTmp.LastEventLastParityBatchId = sowEventTmp.BatchId;
                                    isGilt = SowRule.IsGilt(sowTmp.EntryParity, ExistsCovering);
                                }
                            }
                        }
                        // The previous sow is flushed only when she matched both the batch and the
                        // event criteria.
                        if (breederIdTmp.HasValue && !GuidHelper.IsEqual(breederIdTmp, dataReader.GetGuidValue("BreederId")) && keepSow && keepEvent)
                        {
                            // Under the Nulliparous presence filter, only gilts with no output
                            // date are kept; other presence values skip this test.
                            if (filter.Presence != SowFilterPresence.Nulliparous || (isGilt.Value && !sowTmp.OutputDate.HasValue))
                            {
                                sowTmp.ExistsCovering = ExistsCovering;
                                AfterNavigateAllEventsSow(filter, sowEventTmp, sowTmp, result.Value, eventSows);
                            }
                        }

                        // Flags are reset on every new sow, before the limit check, so that when
                        // the loop breaks, the sow whose first row was just read is not flushed
                        // after the loop.
                        if (!breederIdTmp.HasValue || !GuidHelper.IsEqual(breederIdTmp, dataReader.GetGuidValue("BreederId")))
                        {
                            keepSow = false;
                            keepEvent = false;
                        }

                        // The limit counts only stored sows, so skipped sows do not use up the
                        // page. For example, with nbMax 2 and sows A, B, C all kept, B is stored
                        // on C's first row, the count reaches 2, and C's id is returned as the
                        // next key.
                        if (result.Value.SowResults.Count >= nbMax)
                        {
                            // The current row's sow has not been stored yet, which is why the next
                            // page starts at this id with >=.
                            firstBreederId = dataReader.GetGuidValue("BreederId");
                            break; // maxItem atteind l'utilisateur continuera sous forme de pagination.
                        }
                        // The sow entity and her event buffer are built from the first row of each
                        // sow, and ExistsCovering and isGilt start over.
                        if (!breederIdTmp.HasValue || !GuidHelper.IsEqual(breederIdTmp, dataReader.GetGuidValue("BreederId")))
                        {
                            sowTmp = CreateSowResultEntity(dataReader);
                            sowTmp.ProductionUnitId = filter.ProductionUnitIds[0];
                            eventSows = new List<SowCareerResultBreedingEvent>();
                            ExistsCovering = false;
                            isGilt = null;
                        }

                        // Each row also carries one event, with the sow's birth date and number
                        // copied onto it.
                        sowEventTmp = CreateSowCareerResultBreedingEventsEntity(dataReader);
                        sowEventTmp.ProductionUnitId = filter.ProductionUnitIds[0];

                        // les sow events nanmoins sont ajoutées plus tard quand la truie est stocké car les filtre de saut parit et filtres pourait rendre faux.
                        eventSows.Add(sowEventTmp);
                        // Any covering in the sow's history marks her as covered, which feeds the
                        // gilt test.
                        if (sowEventTmp.Kind == BreedingEventKind.Covering)
                        {
                            ExistsCovering = true;
                        }

                        // Without a batch filter every sow passes this test, and otherwise a
                        // single event in the chosen batch is enough.
                        if (filter.BatchId == null || GuidHelper.IsEqual(sowEventTmp.BatchId, filter.BatchId))
                        {
                            keepSow = true;
                        }

                        // Once one event has matched, later events are not checked again. A null
                        // or None kind accepts every sow. Otherwise an event of that kind is
                        // needed whose date, compared as a date only, lies within the optional
                        // inclusive min and max.
                        if (!keepEvent)
                        {
                            keepEvent = filter.EventKind == null
                                        || filter.EventKind == BreedingEventKind.None
                                        || (sowEventTmp.Kind == filter.EventKind
                                        && (!filter.EventDateMin.HasValue || DateHelper.IsGreaterThanOrEqualTo(sowEventTmp.EventDate, filter.EventDateMin, DateComparisonType.DateOnly))
                                        && (!filter.EventDateMax.HasValue || DateHelper.IsLessThanOrEqualTo(sowEventTmp.EventDate, filter.EventDateMax, DateComparisonType.DateOnly)));
                        }
                        // Saved last, so the next iteration compares against this row.
                        breederIdTmp = dataReader.GetGuidValue("BreederId");
                        producitonUnitIdTmp = dataReader.GetGuidValue("ProductionUnitId");

                    }

                    // vérification et attribution du dernier evt
                    if (GuidHelper.IsEqual(producitonUnitIdTmp, filter.ProductionUnitIds[0]))
                    {
                        // The last sow read gets her last-event fields here, because no following
                        // row triggered the copy.
                        sowTmp.LastEventLastParityDate = sowEventTmp.EventDate;
                        sowTmp.LastEventLastParityKind = sowEventTmp.Kind;
                        sowTmp.LastEventLastParityNature = sowEventTmp.Nature;
                        sowTmp.LastEventLastParityParity = sowEventTmp.Parity;
                        sowTmp.LastEventLastParityBatchId = sowEventTmp.BatchId;
                    }

                    // Flushes the final sow under the same rules as in the loop, computing the
                    // gilt state first.
                    if (breederIdTmp.HasValue && keepSow && keepEvent)
                    {
                        isGilt = SowRule.IsGilt(sowTmp.EntryParity, ExistsCovering);
                        if (filter.Presence != SowFilterPresence.Nulliparous || (isGilt.Value && !sowTmp.OutputDate.HasValue))
                        {
                            sowTmp.ExistsCovering = ExistsCovering;
                            AfterNavigateAllEventsSow(filter, sowEventTmp, sowTmp, result.Value, eventSows);
                        }
                    }
                }
                // Complete is reached once the reader loop finishes, whether it ran out of rows or
                // broke at the limit.
                session.Complete();
            }
            return result;
        }

        /// <summary>
        /// Applies the parity filter to the sow's last event and, if it passes, stores the sow
        /// together with all her buffered events.
        /// </summary>
        private static void AfterNavigateAllEventsSow(SowFilterResult filter, SowCareerResultBreedingEvent eventSow, SowResult sow, SowResultBreedingEvent sowResultBreedingEvent, List<SowCareerResultBreedingEvent> eventSows)
        {
            bool addSow = false;

            // vérification du filtre rang
            if (filter.OperatorParity == null || filter.Parity == null)
            {
                // With no operator or no parity value, every sow passes the parity test.
                addSow = true;
            }
            else
            {
                // Operators outside these cases, Between included, leave addSow false unless the
                // Between block below sets it.
                switch (filter.OperatorParity)
                {
                    case CompareOperator.Equal:
                        if (eventSow.Parity == filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                    case CompareOperator.NotEqual:
                        if (eventSow.Parity != filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                    case CompareOperator.GreaterThan:
                        if (eventSow.Parity > filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                    case CompareOperator.GreaterThanOrEqual:
                        if (eventSow.Parity >= filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                    case CompareOperator.LessThan:
                        if (eventSow.Parity < filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                    case CompareOperator.LessThanOrEqual:
                        if (eventSow.Parity <= filter.Parity)
                        {
                            addSow = true;
                        }

                        break;
                }

                // Between is inclusive at both ends and needs both bounds; for example, a range of
                // 2 to 4 keeps a last parity of 3 and drops 5, and a missing ParityMax drops every
                // sow.
                if (filter.OperatorParity == CompareOperator.Between && filter.Parity != null && filter.ParityMax != null)
                {
                    if (eventSow.Parity >= filter.Parity && eventSow.Parity <= filter.ParityMax)
                    {
                        addSow = true;
                    }
                }
            }

            // sauvegarde du sow et des sow events.
            if (addSow)
            {
                // The events are added only here, after all filters have passed, so the event list
                // never holds events of a rejected sow.
                sowResultBreedingEvent.SowResults.Add(sow);
                sowResultBreedingEvent.SowCareerResultBreedingEvents.AddRange(eventSows);
            }
        }

        /// <summary>
        /// Maps the sow columns of an event row; this is called only on the first row of each sow.
        /// </summary>
        private static SowResult CreateSowResultEntity(DataAccessReaderResult dataReader)
        {
            SowResult sow = new SowResult();
            sow.Id = dataReader.GetGuidValue("BreederId");
            sow.RegisterNo = dataReader.GetStringValue("RegisterNo");
            sow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            sow.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            sow.BirthDate = dataReader.GetValue<DateTime>("BirthDate");
            sow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            // EntryParity is read as a non-nullable Int16 here, unlike the other lists, which map
            // NULL to 0.
            sow.EntryParity = (int)dataReader.GetValue<Int16>("EntryParity");
            sow.OutputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            string tmpValue = dataReader.GetStringValue("OutputNature");
            if (!string.IsNullOrEmpty(tmpValue))
            {
                sow.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(tmpValue);
            }
            sow.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            return sow;
        }
        /// <summary>
        /// Builds one career event from the event columns and copies the sow's birth date and
        /// number onto it.
        /// </summary>
        private static SowCareerResultBreedingEvent CreateSowCareerResultBreedingEventsEntity(DataAccessReaderResult dataReader)
        {

            // Kind and nature are converted without an empty check, as the inner join on
            // BreedingEvent gives them for every row.
            BreedingEventKind kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            BreedingEventNature nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));

            return new SowCareerResultBreedingEvent()
            {
                Id = dataReader.GetGuidValue("Id"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                Kind = kind,
                Nature = nature,
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                Parity = (int)dataReader.GetValue<Int16>("Parity"),
                BirthDate = dataReader.GetValue<DateTime>("BirthDate"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo")
            };
        }

        #endregion
    }
}
