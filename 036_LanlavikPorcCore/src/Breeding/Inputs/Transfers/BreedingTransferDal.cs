/*
 * Reads and writes breeder transfers between production units in SQL Server. A transfer pairs an
 * output event in the source unit with an entry event in the destination unit through
 * PO.BreedingTransfer. The loaders build parameterized SQL, some of it assembled piece by piece
 * from filters, and run it inside a PODataAccessSession tied to a BusinessResult. Each row is
 * mapped through CreateTransferEntity or CreateTransferBreederEntity. AddBreedingTransfers turns
 * transfers and their matching TransferBreeder rows into event, entry, output, link and identity
 * records and inserts them in one batch through table-valued parameters, and
 * DeleteBreedingTransfers removes the same set of tables. Errors are gathered in the
 * BusinessResult rather than thrown, and several methods complete the session only while that
 * result still reports success.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers
{
    /// <summary>
    /// Holds no state. Each method opens its own PODataAccessSession over the BusinessResult it
    /// returns, and the nested row type and the table-parameter builders exist only to feed the
    /// insert and delete batches below.
    /// </summary>
    internal static class BreedingTransferDal
    {
        #region LoadTransfers
        /// <summary>Méthode de chargement des transfert</summary>
        /// <param name="domainId">Id du Domain</param> 
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <param name="filter">Filtre de la période pour les transferts</param>
        /// <returns>Retourne une liste de <see cref="BreedingTransfer"/></returns>
        internal static BusinessResult<List<BreedingTransfer>> LoadTransfers(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // Filled after the transfer query from the loaded rows, so the health lookup below
            // only asks about breeders that actually have a transfer in the period.
            List<Guid> breederIds;
            BusinessResult<Dictionary<Guid, List<HealthTreatmentDate>>> result;
            // Value starts as an empty list, so callers get an empty list rather than null when no
            // row matches or when the query reports an error.
            BusinessResult<List<BreedingTransfer>> businessResult = new BusinessResult<List<BreedingTransfer>> { Value = new List<BreedingTransfer>() };
            // The session is handed businessResult. The code then tests IsSuccess after the reader
            // is opened, instead of relying on exceptions, to decide whether to read rows and
            // whether to complete.
            using (var session = new PODataAccessSession(businessResult))
            {
                #region Transfert
                // bentry and entry are the destination side (the entry event and its weight),
                // output is the source-side output event, and pub gives the breeder's register and
                // ear-tag numbers in the destination unit. Because every join is inner, a transfer
                // missing any of these rows is left out.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT bt.DomainId, output.BreederId, output.ProductionUnitId As ProductionUnitOutputId, output.EventDate, 
                        output.Id As BreedingEventOutputId, bentry.Id As BreedingEventEntryId,
                        bentry.ProductionUnitId AS ProductionUnitEntryId, entry.Weight,
                        pub.RegisterNo AS RegisterNoEntry, pub.EarTagNo AS EarTagNoEntry 
                    FROM PO.BreedingTransfer bt
                        INNER JOIN PO.BreedingEvent bentry ON bentry.DomainId = bt.DomainId AND bentry.Id = bt.BreedingEventEntryId
                        INNER JOIN PO.BreedingEntry entry ON entry.DomainId = bentry.DomainId AND entry.BreedingEventId = bentry.Id
                        INNER JOIN PO.BreedingEvent output ON output.DomainId = bt.DomainId AND output.Id = bt.BreedingEventOutputId
                        INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = bentry.DomainId AND pub.ProductionUnitId = bentry.ProductionUnitId AND pub.BreederId = bentry.BreederId "))
                {
                    //Dernier évènement d'activité (autre que sortie) pour comparer au filtre de bande
                    if (filter.BatchId != null)
                    {
                        // This APPLY has to be appended before the WHERE text added below, because
                        // SQL Server accepts table sources only ahead of WHERE. It takes the
                        // breeder's most recent event in the output's unit whose kind is not
                        // BreedingOutput, and its BatchId is what the batch filter compares.
                        command.CommandText += string.Format(CultureInfo.InvariantCulture, @"  
                            OUTER APPLY (
		                        SELECT TOP 1 be.BatchId
		                        FROM PO.BreedingEvent be
		                        WHERE be.DomainId = output.DomainId
                                    AND be.ProductionUnitId = output.ProductionUnitId
                                    AND be.BreederId = output.BreederId
                                    AND be.Kind != '{0}'
		                        ORDER BY be.EventDate DESC) AS les ", EnumHelper.GetDataValue(BreedingEventKind.BreedingOutput));
                    }

                    // Domain and unit are always bound. Every optional condition that follows is
                    // appended with AND to this WHERE, so the order of the appends below does not
                    // matter among themselves.
                    command.CommandText += @"
                        WHERE bt.DomainId = @domainId
                            AND output.ProductionUnitId = @productionUnitId ";
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    // Both bounds are inclusive and independent. With only DateFrom set, the
                    // period has no upper end, and with neither set every transfer out of the unit
                    // is returned.
                    if (filter.DateFrom != null)
                    {
                        command.CommandText += " AND output.EventDate >= @transferStartDate ";
                        command.SetParam("transferStartDate", filter.DateFrom);
                    }

                    if (filter.DateTo != null)
                    {
                        command.CommandText += " AND output.EventDate <= @transferEndDate ";
                        command.SetParam("transferEndDate", filter.DateTo);
                    }

                    // les exists only when BatchId is set, which is the same test that added the
                    // APPLY above, so these two blocks must change together. A breeder whose
                    // latest non-output event has no batch is excluded, not matched.
                    if (filter.BatchId != null)
                    {
                        command.CommandText += " AND les.BatchId IS NOT NULL AND les.BatchId = @batchId ";
                        command.SetParam("batchId", filter.BatchId);
                    }

                    //Exécution de la requête et récupération du résultat
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // If the session has already recorded an error, the reader is not walked
                        // and the list stays empty, although the health lookup below still runs.
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                businessResult.Value.Add(CreateTransferEntity(dataReader));
                            }
                        }
                    }
                }
                #endregion

                breederIds = businessResult.Value.Select(item => item.BreederId).ToList();

                #region Soins sanitaires
                // The lookup returns, per breeder id, a list of first-treatment dates keyed by
                // production unit. Its errors are merged into the same result, so a failure here
                // also blocks Complete below.
                result = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, breederIds);
                businessResult.Merge(result);
                foreach (BreedingTransfer transfer in businessResult.Value)
                {
                    // A transfer keeps FirstHealthTreatmentEntry unset when its breeder has no key
                    // in the dictionary, has an empty list, or has no date for the destination
                    // unit.
                    if (result.Value.ContainsKey(transfer.BreederId))
                    {
                        List<HealthTreatmentDate> listHealthTreatmentDate = result.Value[transfer.BreederId];
                        if (!EnumerableHelper.IsNullOrEmpty(listHealthTreatmentDate))
                        {
                            // Only the destination unit counts. For a breeder moved from unit A to
                            // unit B, the first date recorded for B is copied, and any date
                            // recorded for A is ignored.
                            HealthTreatmentDate healthTreatmentDate = listHealthTreatmentDate.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, transfer.ProductionUnitEntryId));
                            if (healthTreatmentDate != null)
                            {
                                transfer.FirstHealthTreatmentEntry = healthTreatmentDate.FirstTreatmentDate;
                            }
                        }
                    }
                }
                #endregion

                // This point is reached after both queries, so Complete runs only when neither the
                // transfer query nor the health lookup recorded an error.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Méthode de chargement des transferts bis : utilisé pour mode bloc</summary>
        internal static BusinessResult<List<BreedingTransfer>> LoadTransfers(int domainId, Guid productionUnitId, List<Guid> breederIds)
        {
            // Same flow as the period overload, but the breeder set comes from the caller instead
            // of a date or batch filter.
            BusinessResult<List<BreedingTransfer>> businessResult = new BusinessResult<List<BreedingTransfer>> { Value = new List<BreedingTransfer>() };
            BusinessResult<Dictionary<Guid, List<HealthTreatmentDate>>> result;

            using (var session = new PODataAccessSession(businessResult))
            {
                // Same joins as the period overload, plus @tableIds, which keeps only the listed
                // breeders. That join matches on domain and breeder id only, while the unit
                // restriction comes from the WHERE on the output unit.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT bt.DomainId, output.BreederId, output.ProductionUnitId As ProductionUnitOutputId, output.EventDate, 
                        output.Id As BreedingEventOutputId, bentry.Id As BreedingEventEntryId,                        
                        bentry.ProductionUnitId AS ProductionUnitEntryId, entry.Weight,
                        pub.RegisterNo AS RegisterNoEntry, pub.EarTagNo AS EarTagNoEntry 
                    FROM PO.BreedingTransfer bt
                        INNER JOIN PO.BreedingEvent bentry ON bentry.DomainId = bt.DomainId AND bentry.Id = bt.BreedingEventEntryId
                        INNER JOIN PO.BreedingEntry entry ON entry.DomainId = bentry.DomainId AND entry.BreedingEventId = bentry.Id
                        INNER JOIN PO.BreedingEvent output ON output.DomainId = bt.DomainId AND output.Id = bt.BreedingEventOutputId
                        INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = bentry.DomainId AND pub.ProductionUnitId = bentry.ProductionUnitId AND pub.BreederId = bentry.BreederId 
                        INNER JOIN @tableIds t ON t.DomainId = pub.DomainId AND t.Id = pub.BreederId
                    WHERE bt.DomainId = @domainId
                        AND output.ProductionUnitId = @productionUnitId "))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    // Each row of the table parameter carries the domain, productionUnitId and one
                    // breeder id. The name "tableIds" must match @tableIds in the SQL text.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                    //Exécution de la requête et récupération du résultat
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                businessResult.Value.Add(CreateTransferEntity(dataReader));
                            }
                        }
                    }
                }

                #region Soins sanitaires
                // Treatments are fetched for every requested id, including breeders that ended up
                // with no transfer row. Only ids present in the loaded transfers are used in the
                // loop.
                result = BreederHealthTreatmentDal.GetHealthTreatmentLimitBreeder(domainId, breederIds);
                businessResult.Merge(result);
                foreach (BreedingTransfer transfer in businessResult.Value)
                {
                    if (result.Value.ContainsKey(transfer.BreederId))
                    {
                        List<HealthTreatmentDate> listHealthTreatmentDate = result.Value[transfer.BreederId];
                        if (!EnumerableHelper.IsNullOrEmpty(listHealthTreatmentDate))
                        {
                            HealthTreatmentDate healthTreatmentDate = listHealthTreatmentDate.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, transfer.ProductionUnitEntryId));
                            if (healthTreatmentDate != null)
                            {
                                transfer.FirstHealthTreatmentEntry = healthTreatmentDate.FirstTreatmentDate;
                            }
                        }
                    }
                }
                #endregion

                // As in the period overload, an error from either the query or the health lookup
                // leaves the session uncompleted.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }


        /// <summary>Création d'un transfert à partir d'un <see cref="DataAccessReaderResult"/></summary>
        private static BreedingTransfer CreateTransferEntity(DataAccessReaderResult dataReader)
        {
            // The column names must match the aliases of both transfer SELECTs above. Weight is
            // read as nullable, so an empty entry weight gives null, while EventDate is read as a
            // plain DateTime. FirstHealthTreatmentEntry is not set here; the callers fill it
            // afterwards.
            return new BreedingTransfer
            {
                BreedingEventEntryId = dataReader.GetGuidValue("BreedingEventEntryId"),
                BreedingEventOutputId = dataReader.GetGuidValue("BreedingEventOutputId"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                ProductionUnitOutputId = dataReader.GetGuidValue("ProductionUnitOutputId"), //Unité de production sortie,
                TransferDate = dataReader.GetValue<DateTime>("EventDate"),
                ProductionUnitEntryId = dataReader.GetGuidValue("ProductionUnitEntryId"), //Unité de production destination
                Weight = dataReader.GetNullableValue<decimal>("Weight"),
                RegisterNoEntry = dataReader.GetStringValue("RegisterNoEntry"),
                EarTagNoEntry = dataReader.GetStringValue("EarTagNoEntry"),
            };
        }
        #endregion

        #region LoadTransferBreeders


        /// <summary>
        /// Méthode de chargement des animaux transférable dans une unité de production
        /// </summary>
        /// <param name="domainId">Id du Domain</param>
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <param name="text">numéro d'id permanent ou numéro d'identification</param>
        /// <returns>Retourne une liste de <see cref="TransferBreeder"/></returns>
        internal static BusinessResult<List<TransferBreeder>> LoadTransferBreeders(int domainId, Guid productionUnitId, string text, int nb)
        {
            // Nursing and weaning exclusion is written into the SQL here, unlike the list
            // overload, because TOP(@nb) must count only rows that survive it. Filtering in C#
            // after TOP would return fewer than nb breeders.
            BusinessResult<List<TransferBreeder>> businessResult = new BusinessResult<List<TransferBreeder>> { Value = new List<TransferBreeder>() };
            TransferBreeder transferBreeder = new TransferBreeder();

            using (var session = new PODataAccessSession(businessResult))
            {
                // Placeholders: {0} BreedingInput kind, {1} InputTransfer and {2} OutputTransfer
                // natures, {3} Female, {4} Male, {5} Nursing and {6} Weaning kinds, {7}
                // InputNursing nature. The CTE takes present breeders of the unit (a Livestock row
                // with no OutputDate) together with their entry event bev. Females get their last
                // event from les, which skips transfer-in and transfer-out events in any unit, and
                // males get it from leb, their last event as a covering boar. The CASE picks the
                // pair matching the sex, since the other APPLY is filtered by sex and yields
                // nothing.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
                    WITH CTE_List AS (
                    SELECT pub.BreederId AS Id, pub.RegisterNo AS RegisterNoOutput,pub.EarTagNo As EarTagNoOutput, pub.LocalizationId
	                    , b.Sex, b.AdditionalNo AS AdditionalNoOutput, l.FirstCoveringDate
                        , bev.EventDate As EntryDate, bev.Parity AS EntryParity, bev.Nature AS EntryNature
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventProductionUnitId Else leb.LastEventProductionUnitId END AS LastEventProductionUnitId
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventParity Else leb.LastEventParity END AS LastEventParity
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventBatchId Else leb.LastEventBatchId END AS LastEventBatchId
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventKind Else leb.LastEventKind END AS LastEventKind
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventNature Else leb.LastEventNature END AS LastEventNature
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventDate Else leb.LastEventDate END AS LastEventDate
                        , lelp.Parity As LastEventLastParityParity, lelp.BatchId As LastEventLastParityBatchId, lelp.Kind As LastEventLastParityKind
                        , lelp.Nature As LastEventLastParityNature, lelp.EventDate As LastEventLastParityDate
                        , trt.TreatmentDate
                    FROM PO.ProductionUnitBreeder pub
                        INNER JOIN PO.Livestock l ON pub.DomainId = l.DomainId AND pub.ProductionUnitId = l.ProductionUnitId AND pub.BreederId = l.BreederId AND l.OutputDate IS NULL
                        INNER JOIN PO.Breeder b ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                        INNER JOIN PO.BreedingEvent bev ON bev.DomainId = pub.DomainId AND bev.ProductionUnitId = pub.ProductionUnitId AND bev.BreederId = pub.BreederId AND bev.Kind = '{0}'
                        OUTER APPLY (
		                    SELECT TOP 1 ProductionUnitId AS LastEventProductionUnitId, Parity As LastEventParity, BatchId As LastEventBatchId
                                , Kind AS LastEventKind, Nature AS LastEventNature, EventDate AS LastEventDate
		                    FROM PO.BreedingEvent be
		                    WHERE be.DomainId = b.DomainId
                                AND be.BreederId = b.Id
                                AND be.Nature != '{1}'
                                AND be.Nature != '{2}'
                                AND b.Sex = '{3}'
		                    ORDER BY EventDate DESC) AS les
                        OUTER APPLY (
                            SELECT TOP 1 ProductionUnitId AS LastEventProductionUnitId, Parity As LastEventParity, BatchId As LastEventBatchId
                                , Kind AS LastEventKind, Nature AS LastEventNature, EventDate AS LastEventDate
		                    FROM PO.BreedingEvent bbe
                                INNER JOIN PO.BreedingCoveringBoar bb ON bb.DomainId = bbe.DomainId AND bb.BreedingEventId = bbe.Id AND bb.BreederId = b.Id
		                    WHERE bbe.DomainId = b.DomainId
                                AND b.Sex = '{4}'
		                    ORDER BY EventDate DESC) AS leb
                        OUTER APPLY (
                            SELECT TOP 1 TreatmentDate
		                    FROM PO.BreederHealthTreatment bht
		                    WHERE bht.DomainId = b.DomainId 
                                AND bht.ProductionUnitId = @productionUnitId
                                AND bht.BreederId = pub.BreederId
		                    ORDER BY TreatmentDate DESC) AS trt
                        LEFT JOIN PO.BreedingEvent lelp ON lelp.DomainId = l.DomainId AND lelp.Id = l.LastEventLastParityId
                    WHERE pub.DomainId = @domainId
                        AND pub.ProductionUnitId = @productionUnitId
                        AND ((SUBSTRING(pub.RegisterNo, 1, LEN(@text)) = @text) OR (SUBSTRING(b.AdditionalNo, 1, LEN(@text)) = @text)) 
                        AND (NOT (leb.LastEventDate IS NOT NULL AND (leb.LastEventKind = '{5}'
                            OR (leb.LastEventKind = '{6}' AND leb.LastEventNature = '{7}')))))

                    SELECT TOP(@nb) Id, RegisterNoOutput, EarTagNoOutput, LocalizationId, Sex, AdditionalNoOutput, EntryDate, EntryParity
                        , LastEventProductionUnitId, LastEventParity, LastEventBatchId, LastEventKind, LastEventNature, LastEventDate
                        , LastEventLastParityParity, LastEventLastParityBatchId, LastEventLastParityKind, LastEventLastParityNature
                        , LastEventLastParityDate, TreatmentDate , FirstCoveringDate
                        , NULL as LastCoveringDate
                    FROM CTE_List
                    WHERE NOT (LastEventDate IS NOT NULL AND (LastEventKind = '{5}' OR (LastEventKind = '{6}' AND LastEventNature = '{7}')))
                      AND EntryNature != '{1}'
                    ORDER BY RegisterNoOutput ",
                    EnumHelper.GetDataValue(BreedingEventKind.BreedingInput),
                    EnumHelper.GetDataValue(BreedingEventNature.InputTransfer),
                    EnumHelper.GetDataValue(BreedingEventNature.OutputTransfer),
                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(Sex.Male),
                    EnumHelper.GetDataValue(BreedingEventKind.Nursing),
                    EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.InputNursing))))
                {
                    // text is matched as a prefix of RegisterNo or of AdditionalNo. For example,
                    // with text "12", "1234" matches but "3124" does not, because only the first
                    // LEN(@text) characters are compared.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // TOP(@nb) applies after the outer WHERE and the ORDER BY RegisterNoOutput, so
                    // at most nb rows come back, lowest register numbers first. Breeders whose
                    // entry event has InputTransfer nature are dropped in that outer WHERE.
                    command.SetParam("nb", nb);
                    command.SetParam("text", text);

                    //Exécution de la requête et récupération du résultat
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // The shared mapper reads every column by name, which is why this
                                // query selects NULL as LastCoveringDate.
                                transferBreeder = CreateTransferBreederEntity(dataReader);
                                businessResult.Value.Add(transferBreeder);
                            }
                        }
                    }
                }
                // Here Complete does not depend on IsSuccess. The method only reads.
                session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode de chargement des animaux transférables à partir d'une liste de reproducteurs
        /// </summary>
        /// <param name="domainId">Id du Domain</param>
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <param name="breederIds">Ids des reproducteurs</param>
        /// <param name="filterNursingBreeder">Exclut les reproducteurs en état d'allaitement</param>
        /// <returns>Retourne une liste de <see cref="TransferBreeder"/></returns>
        internal static BusinessResult<List<TransferBreeder>> LoadTransferBreeders(int domainId, Guid productionUnitId, List<Guid> breederIds, bool filterNursingBreeder = true)
        {
            // Candidates are given by id and need not be present. A Livestock row whose OutputDate
            // is set still qualifies when its OutputNature is OutputTransfer.
            BusinessResult<List<TransferBreeder>> businessResult = new BusinessResult<List<TransferBreeder>> { Value = new List<TransferBreeder>() };
            TransferBreeder transferBreeder = new TransferBreeder();

            using (var session = new PODataAccessSession(businessResult))
            {
                // Placeholders: {0} BreedingInput kind, {1} InputTransfer, {2} OutputTransfer, {3}
                // Female, {4} Male, {5} Covering kind. Compared with the text search, the unit
                // comes from the rows of @tableIds, lec adds the date of the last Covering event
                // in the unit as LastCoveringDate, and trt is limited to the row's own unit. No
                // nursing or weaning condition appears in the SQL. It is applied in the loop below
                // so callers can switch it off.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Format(CultureInfo.InvariantCulture, @"
                    SELECT pub.BreederId AS Id, pub.RegisterNo AS RegisterNoOutput,pub.EarTagNo As EarTagNoOutput, pub.LocalizationId
	                    , b.Sex, b.AdditionalNo AS AdditionalNoOutput, l.FirstCoveringDate
                        , bev.EventDate As EntryDate, bev.Parity AS EntryParity
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventProductionUnitId Else leb.LastEventProductionUnitId END AS LastEventProductionUnitId
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventParity Else leb.LastEventParity END AS LastEventParity
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventBatchId Else leb.LastEventBatchId END AS LastEventBatchId
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventKind Else leb.LastEventKind END AS LastEventKind
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventNature Else leb.LastEventNature END AS LastEventNature
                        , CASE WHEN b.Sex = '{3}' THEN les.LastEventDate Else leb.LastEventDate END AS LastEventDate
                        , lelp.Parity As LastEventLastParityParity, lelp.BatchId As LastEventLastParityBatchId, lelp.Kind As LastEventLastParityKind
                        , lelp.Nature As LastEventLastParityNature, lelp.EventDate As LastEventLastParityDate
                        , trt.TreatmentDate
                        , lec.EventDate as LastCoveringDate
                    FROM @tableIds t
                        INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = t.DomainId AND pub.ProductionUnitId = t.ProductionUnitId AND pub.BreederId = t.Id
                        INNER JOIN PO.Livestock l ON l.DomainId = pub.DomainId AND l.ProductionUnitId = pub.ProductionUnitId AND l.BreederId = pub.BreederId 
                            AND (l.OutputDate IS NULL OR l.OutputNature = '{2}')
                        INNER JOIN PO.Breeder b ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                        INNER JOIN PO.BreedingEvent bev ON bev.DomainId = pub.DomainId AND bev.ProductionUnitId = pub.ProductionUnitId 
                            AND bev.BreederId = pub.BreederId AND bev.Kind = '{0}'
                        OUTER APPLY (
		                    SELECT TOP 1 ProductionUnitId AS LastEventProductionUnitId, Parity As LastEventParity, BatchId As LastEventBatchId
                                , Kind AS LastEventKind, Nature AS LastEventNature, EventDate AS LastEventDate
		                    FROM PO.BreedingEvent be
		                    WHERE be.DomainId = pub.DomainId 
                                AND be.BreederId = pub.BreederId
                                AND be.Nature != '{1}'
                                AND be.Nature != '{2}'
                                AND b.Sex = '{3}'
		                    ORDER BY EventDate DESC) AS les
                        OUTER APPLY (
		                    SELECT TOP 1 EventDate
		                    FROM PO.BreedingEvent be
		                    WHERE be.DomainId = pub.DomainId 
                                AND be.BreederId = pub.BreederId
                                AND be.ProductionUnitId = pub.ProductionUnitId
                                AND be.Kind = '{5}'
		                    ORDER BY EventDate DESC) AS lec
                        OUTER APPLY (
                            SELECT TOP 1 ProductionUnitId AS LastEventProductionUnitId, Parity As LastEventParity, BatchId As LastEventBatchId
                                , Kind AS LastEventKind, Nature AS LastEventNature, EventDate AS LastEventDate
		                    FROM PO.BreedingEvent bbe
                                INNER JOIN PO.BreedingCoveringBoar bb ON bb.DomainId = bbe.DomainId AND bb.BreedingEventId = bbe.Id AND bb.BreederId = b.Id
		                    WHERE bbe.DomainId = b.DomainId 
                                AND b.Sex = '{4}'
		                    ORDER BY EventDate DESC) AS leb
                        OUTER APPLY (
                            SELECT TOP 1 TreatmentDate
		                    FROM PO.BreederHealthTreatment bht
		                    WHERE bht.DomainId = pub.DomainId 
                                AND bht.ProductionUnitId = pub.ProductionUnitId
                                AND bht.BreederId = pub.BreederId
		                    ORDER BY TreatmentDate DESC) AS trt
                        LEFT JOIN PO.BreedingEvent lelp ON lelp.DomainId = l.DomainId AND lelp.Id = l.LastEventLastParityId
                    WHERE pub.DomainId = @domainId
                    ORDER BY pub.RegisterNo ",
                    EnumHelper.GetDataValue(BreedingEventKind.BreedingInput),
                    EnumHelper.GetDataValue(BreedingEventNature.InputTransfer),
                    EnumHelper.GetDataValue(BreedingEventNature.OutputTransfer),
                    EnumHelper.GetDataValue(Sex.Female),
                    EnumHelper.GetDataValue(Sex.Male),
                    EnumHelper.GetDataValue(BreedingEventKind.Covering))))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // The rows carry productionUnitId, and the join on t.ProductionUnitId is what
                    // ties the query to that unit.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                    //Exécution de la requête et récupération du résultat
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (businessResult.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                transferBreeder = CreateTransferBreederEntity(dataReader);

                                #region filtre sur l'état de sevrage
                                // A breeder is skipped when its last event is Nursing in this
                                // unit, or Weaning of InputNursing nature in any unit. A null
                                // LastEventDate means no such event was found, so the breeder is
                                // kept. A sow whose last event is Nursing in another unit is also
                                // kept.
                                if (filterNursingBreeder)
                                {
                                    if (transferBreeder.LastEventDate != null && ((GuidHelper.IsEqual(transferBreeder.LastEventProductionUnitId, productionUnitId)
                                        && transferBreeder.LastEventKind == BreedingEventKind.Nursing)
                                        || (transferBreeder.LastEventKind == BreedingEventKind.Weaning && transferBreeder.LastEventNature == BreedingEventNature.InputNursing)))
                                    {
                                        continue;
                                    }
                                }
                                #endregion

                                // Rows keep the SQL order by register number, minus those skipped
                                // above.
                                businessResult.Value.Add(transferBreeder);
                            }
                        }
                    }
                }
                session.Complete();
            }
            return businessResult;
        }

        /// <summary>
        /// Méthode de chargement des truies transférables selon un filtre
        /// </summary>
        /// <param name="domainId">Id du Domain</param>
        /// <param name="farmId">Id de l'élevage</param>
        /// <param name="productionUnitId">Id de l'UP</param>
        /// <param name="filter">Filtre des truies</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Retourne une liste de <see cref="TransferBreeder"/></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode", Justification = "Code lisible")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Code lisible")]
        internal static BusinessResult<List<TransferBreeder>> LoadTransferSows(int domainId, Guid farmId, Guid productionUnitId, SowFilter filter, DateTime today)
        {
            // Value starts empty, so a failed or empty search returns an empty list.
            BusinessResult<List<TransferBreeder>> businessResult = new BusinessResult<List<TransferBreeder>> { Value = new List<TransferBreeder>() };
            TransferBreeder transferBreeder = new TransferBreeder();

            using (PODataAccessSession session = new PODataAccessSession(businessResult))
            {
                // The command starts with empty text. The final SQL is assigned just before
                // execution, once every filter below has added its JOIN or condition and bound its
                // parameters.
                using (var command = session.CreateSqlCommand(string.Empty))
                {
                    // Placeholders, filled by the string.Format before execution: {0}
                    // BreedingInput kind, {1} InputPurchase, {2} InputTransfer and {3}
                    // OutputTransfer natures, {4} Female. Livestock is limited to present stays
                    // not entered by transfer, and bev is limited to the purchase entry event in
                    // any unit. le takes the latest event that is neither a transfer in nor a
                    // transfer out, and lastEventLastParity is the event Livestock points to
                    // through LastEventLastParityId. Its batch is BatchId in this unit and
                    // TransferBatchId elsewhere.
                    string commandSql = @"
                        SELECT pub.BreederId AS Id, pub.RegisterNo AS RegisterNoOutput,pub.EarTagNo As EarTagNoOutput, pub.LocalizationId
	                        , b.Sex, b.AdditionalNo AS AdditionalNoOutput, l.FirstCoveringDate
                            , bev.EventDate As EntryDate, bev.Parity AS EntryParity
	                        , le.LastEventProductionUnitId, le.LastEventParity, le.LastEventKind, le.LastEventNature, le.LastEventDate
                            , lastEventLastParity.Parity As LastEventLastParityParity
                            , CASE WHEN lastEventLastParity.ProductionUnitId = @productionUnitId THEN lastEventLastParity.BatchId ELSE lastEventLastParity.TransferBatchId END As LastEventLastParityBatchId
                            , lastEventLastParity.Kind As LastEventLastParityKind, lastEventLastParity.Nature As LastEventLastParityNature
                            , lastEventLastParity.EventDate As LastEventLastParityDate
                            , trt.TreatmentDate
                            , Null as LastCoveringDate
                        FROM PO.ProductionUnitBreeder pub
                            INNER JOIN PO.Livestock l ON l.DomainId = pub.DomainId AND l.ProductionUnitId = pub.ProductionUnitId AND l.BreederId = pub.BreederId And l.EntryNature != '{2}' AND l.OutputDate IS NULL
                            INNER JOIN PO.Breeder b ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId
                            INNER JOIN PO.BreedingEvent bev ON bev.DomainId = pub.DomainId AND bev.BreederId = pub.BreederId AND bev.Kind = '{0}' AND bev.Nature = '{1}'
                            OUTER APPLY (
		                        SELECT TOP 1 ProductionUnitId AS LastEventProductionUnitId, Parity As LastEventParity, BatchId As LastEventBatchId
                                    , Kind AS LastEventKind, Nature AS LastEventNature, EventDate AS LastEventDate
		                        FROM PO.BreedingEvent be
		                        WHERE be.DomainId = b.DomainId 
                                    AND be.BreederId = b.Id
                                    AND be.Nature != '{2}'
                                    AND be.Nature != '{3}'
		                        ORDER BY EventDate DESC) AS le
                            OUTER APPLY (
                                SELECT TOP 1 TreatmentDate
		                        FROM PO.BreederHealthTreatment bht
		                        WHERE bht.DomainId = b.DomainId 
                                    AND bht.ProductionUnitId = @productionUnitId
                                    AND bht.BreederId = pub.BreederId
		                        ORDER BY TreatmentDate DESC) AS trt
                            LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity ON l.DomainId = lastEventLastParity.DomainId 
                                    AND l.BreederId = lastEventLastParity.BreederId 
                                    AND l.LastEventLastParityId = lastEventLastParity.Id";

                    // Collects extra JOIN clauses. It is placed between the base FROM and the
                    // WHERE, so every alias it introduces can be used in the criteria.
                    string commandSqlFilter = string.Empty;

                    // Every condition below is appended with AND to this WHERE, and each fragment
                    // starts with a space so words never run together. The whole text later passes
                    // through string.Format, so any literal brace added to a fragment has to be
                    // doubled.
                    string commandSqlCriteria = @" WHERE pub.DomainId = @domainId 
                                        AND pub.ProductionUnitId = @productionUnitId 
                                        AND b.Sex = '{4}' ";

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    // @today drives the age and elapsed-day tests, so results depend on the date
                    // the caller passes rather than on the server clock.
                    command.SetParam("today", today);

                    // Presence values not listed add no condition. HybridGilts keeps present sows
                    // that entered with parity 0 and have no first covering date.
                    switch (filter.Presence)
                    {
                        case SowFilterPresence.Present:
                            commandSqlCriteria += " AND l.OutputDate IS NULL ";
                            break;
                        case SowFilterPresence.Departure:
                            commandSqlCriteria += " AND l.OutputDate IS NOT NULL ";
                            break;
                        case SowFilterPresence.HybridGilts:
                            commandSqlCriteria += " AND l.OutputDate IS NULL AND l.EntryParity = 0 AND l.FirstCoveringDate IS NULL ";
                            break;
                    }

                    //Race
                    if (filter.BreedIds != null && filter.BreedIds.Count > 0) // filtre par race de la truie
                    {
                        commandSqlFilter += " INNER JOIN @breedIds br ON br.DomainId = b.DomainId ANd br.Id = b.BreedId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "breedIds"));
                    }

                    //Ascendance
                    command.SetParam("farmId", farmId);
                    // Matches a sire on the same farm whose AdditionalNo contains the text
                    // anywhere: "45" matches "A450". The sex is bound as a parameter instead of
                    // being formatted into the SQL.
                    if (!string.IsNullOrWhiteSpace(filter.FatherAdditionalNo)) // filtre sur n° identification du père
                    {
                        commandSqlFilter += @" INNER JOIN 
                                        (SELECT bM.DomainId, gm.BreederId as BreederId, bM.AdditionalNo 
                                        FROM PO.Genealogy gM
                                            INNER JOIN PO.Breeder bM ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                                        WHERE bm.DomainId = @domainId AND bm.FarmId = @farmId AND bM.Sex = @sexM) AS Father
                                        ON Father.DomainId = b.DomainId and Father.BreederId = b.Id and Father.AdditionalNo Like '%'+@fatherAdditionalNo+'%' ";
                        command.SetParam("sexM", EnumHelper.GetDataValue(Sex.Male));
                        command.SetParam("fatherAdditionalNo", filter.FatherAdditionalNo);
                    }
                    // The same contains-match is applied to the dam. When both parents are given,
                    // both joins must find a match.
                    if (!string.IsNullOrWhiteSpace(filter.MotherAdditionalNo)) // filtre sur n° identification de la mère
                    {
                        commandSqlFilter += @" INNER JOIN 
                                        (SELECT bF.DomainId, gF.BreederId as BreederId, bF.AdditionalNo 
                                        FROM PO.Genealogy gF
                                            INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                                        WHERE bf.DomainId = @domainId AND bf.FarmId = @farmId AND bF.Sex = @sexF) AS Mother
                                        ON Mother.DomainId = b.DomainId and Mother.BreederId = b.Id	and Mother.AdditionalNo Like '%'+@motherAdditionalNo+'%' ";
                        command.SetParam("sexF", EnumHelper.GetDataValue(Sex.Female));
                        command.SetParam("motherAdditionalNo", filter.MotherAdditionalNo);
                    }

                    //Naissance
                    if (filter.BirthThirdIds != null && filter.BirthThirdIds.Count > 0) // filtre sur la naissance
                    {
                        commandSqlFilter += " INNER JOIN @birthThirdIds bt ON b.DomainId = bt.DomainId ANd b.BirthThirdId = bt.Id ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BirthThirdIds, "birthThirdIds"));
                    }

                    //Entrée
                    if (filter.OriginThirdIds != null && filter.OriginThirdIds.Count > 0) // filtre sur l'origine de l'entrée
                    {
                        commandSqlFilter += @" INNER JOIN PO.BreedingEntry e ON bev.DomainId = e.DomainId AND bev.Id = e.BreedingEventId
	                               INNER JOIN @originThirdIds ot ON e.DomainId = ot.DomainId ANd e.OriginThirdId = ot.Id ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.OriginThirdIds, "originThirdIds"));
                        command.SetParam("entryKind", EnumHelper.GetDataValue(BreedingEventKind.BreedingInput));
                    }
                    // Entry bounds are inclusive and can be set independently of each other.
                    if (filter.EntryMin != null)
                    {
                        commandSqlCriteria += " AND l.EntryDate >= @entryDateMin ";
                        command.SetParam("entryDateMin", filter.EntryMin.Value);
                    }
                    if (filter.EntryMax != null)
                    {
                        commandSqlCriteria += " AND l.EntryDate <= @entryDateMax ";
                        command.SetParam("entryDateMax", filter.EntryMax.Value);
                    }

                    //Dernier évènement de présence
                    switch (filter.LastEventKind)
                    {
                        case BreedingEventKind.BreedingInput: // entrée
                            {
                                // A missing last-parity event becomes a very early date, so it
                                // passes the test. Otherwise the event must predate the entry,
                                // meaning no such event has happened since the sow entered.
                                commandSqlCriteria += @" AND ISNULL(lastEventLastParity.EventDate, '1901-1-1') < l.EntryDate 
                                        AND l.OutputDate IS NULL";

                                if (filter.LastEventMin != null)
                                {
                                    commandSqlCriteria += " AND l.EntryDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    commandSqlCriteria += " AND l.EntryDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    // Keeps sows for which at least LastEventDays days have
                                    // passed. With 21, a sow that entered 30 days before @today is
                                    // kept, and one that entered 10 days before is not.
                                    commandSqlCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.EntryDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                                break;
                            }
                        case BreedingEventKind.BreedingOutput: // dernière sortie
                            {
                                commandSqlCriteria += " AND l.OutputDate IS NOT NULL ";

                                if (filter.LastEventMin != null)
                                {
                                    // In this branch every bound is tested against l.OutputDate
                                    // instead of the entry date.
                                    commandSqlCriteria += " AND l.OutputDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    commandSqlCriteria += " AND l.OutputDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    commandSqlCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,l.OutputDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                                break;
                            }

                        // None adds nothing, so the period and day fields of the filter are
                        // ignored.
                        case BreedingEventKind.None: // aucun
                            {
                                break;
                            }

                        default: //tout autre soit ennel, mise bas, coverBegin, coverEnd, Weaning, Transfert, Nursing, HealthTreatment
                            {
                                // Any other kind requires the last-parity event to be of that kind
                                // and dated on or after entry, so events from before the current
                                // stay do not count.
                                commandSqlCriteria += @" AND l.OutputDate IS NULL AND l.EntryDate <= lastEventLastParity.EventDate AND lastEventLastParity.Kind = @lastEventKind ";
                                command.SetParam("lastEventKind", EnumHelper.GetDataValue(filter.LastEventKind));

                                // A nature of 0 is read as "no nature chosen". Any other value
                                // must match exactly.
                                if (filter.LastEventNature != 0)
                                {
                                    commandSqlCriteria += " AND lastEventLastParity.Nature = @lastEventNature ";
                                    command.SetParam("lastEventNature", EnumHelper.GetDataValue(filter.LastEventNature));
                                }
                                if (filter.LastEventMin != null)
                                {
                                    commandSqlCriteria += " AND lastEventLastParity.EventDate >= @dateLastEventMin ";
                                    command.SetParam("dateLastEventMin", filter.LastEventMin);
                                }
                                if (filter.LastEventMax != null)
                                {
                                    commandSqlCriteria += " AND lastEventLastParity.EventDate <= @dateLastEventMax ";
                                    command.SetParam("dateLastEventMax", filter.LastEventMax);
                                }
                                if (filter.LastEventDays != null)
                                {
                                    commandSqlCriteria += " AND @today >= DATEADD(DAY,@sinceLastEvent,lastEventLastParity.EventDate) ";
                                    command.SetParam("sinceLastEvent", filter.LastEventDays.Value);
                                }
                                break;
                            }
                    }

                    //Nombre de portées réalisées
                    command.SetParam("parity", filter.Parity);
                    // The effective parity is EntryParity when Livestock has no
                    // LastEventLastParityId, and that event's Parity otherwise. A sow that entered
                    // at parity 2 with no event since is compared as 2. The switch has no between
                    // case; between is handled by the next block.
                    if (filter.OperatorParity != null && filter.Parity != null)
                    {
                        switch (filter.OperatorParity.Value)
                        {
                            case CompareOperator.equal:
                                commandSqlCriteria += @"  AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END = @parity ";
                                break;
                            case CompareOperator.different:
                                commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END != @parity ";
                                break;
                            case CompareOperator.superior:
                                commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END > @parity ";
                                break;
                            case CompareOperator.equalOrSuperior:
                                commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity ";
                                break;
                            case CompareOperator.inferior:
                                commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END < @parity ";
                                break;
                            case CompareOperator.equalOrInferior:
                                commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parity ";
                                break;
                        }
                    }
                    // between needs both bounds and is inclusive: Parity 1 with ParityMax 3 keeps
                    // parities 1, 2 and 3.
                    if (filter.OperatorParity == CompareOperator.between && filter.Parity != null && filter.ParityMax != null)
                    {
                        commandSqlCriteria += @" AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END >= @parity 
                                        AND CASE When (l.LastEventLastParityId IS NULL) THEN l.EntryParity
                                               ELSE lastEventLastParity.Parity END <= @parityMax ";
                        command.SetParam("parityMax", filter.ParityMax);
                    }
                    command.SetParam("age", filter.Age);
                    // Age is the number of days from BirthDate to @today, or to OutputDate for a
                    // sow that has left. A sow born 200 days before @today passes superior with
                    // Age 180.
                    if (filter.OperatorAge != null && filter.Age != null)
                    {
                        switch (filter.OperatorAge.Value)
                        {
                            case CompareOperator.equal:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) = @age ";
                                break;
                            case CompareOperator.different:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) != @age ";
                                break;
                            case CompareOperator.superior:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) > @age ";
                                break;
                            case CompareOperator.equalOrSuperior:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) >= @age ";
                                break;
                            case CompareOperator.inferior:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) < @age ";
                                break;
                            case CompareOperator.equalOrInferior:
                                commandSqlCriteria += " AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) <= @age ";
                                break;
                        }
                    }
                    // An inclusive range with the same shape as the parity between, built on the
                    // same day count.
                    if (filter.OperatorAge == CompareOperator.between && filter.Age != null && filter.AgeMax != null)
                    {
                        commandSqlCriteria += @" AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) >= @age 
                                        AND DATEDIFF(DAY,b.BirthDate,CASE When (l.OutputDate IS NULL) THEN @today ELSE l.OutputDate END) <= @ageMax ";
                        command.SetParam("ageMax", filter.AgeMax);
                    }
                    // Compares the batch the same way the SELECT builds
                    // LastEventLastParityBatchId: BatchId when the last-parity event is in this
                    // unit, TransferBatchId otherwise. A sow with no last-parity event fails both
                    // branches and is dropped.
                    if (!GuidHelper.IsNullOrEmpty(filter.BatchId))
                    {
                        commandSqlCriteria += @" AND ((lastEventLastParity.ProductionUnitId = @productionUnitId AND lastEventLastParity.BatchId = @batchId)
                                        OR (lastEventLastParity.ProductionUnitId != @productionUnitId AND lastEventLastParity.TransferBatchId = @batchId))";
                        command.SetParam("batchId", filter.BatchId);
                    }
                    //Lot de truies
                    if (filter.OperatorGroup != null && filter.SowsGroupIds != null && filter.SowsGroupIds.Count > 0)
                    {
                        // Joins the sow's group memberships in this unit, and only equal and
                        // different add the list join. With equal, a sow in group A is kept for
                        // the list {A}. With different, she is kept for {B}, since one membership
                        // row whose group differs from a listed id is enough.
                        commandSqlFilter += @" INNER JOIN PO.SowsGroupSow s 
                                        ON l.DomainId = s.DomainId AND l.ProductionUnitId = s.ProductionUnitId AND l.BreederId = s.BreederId";
                        if (filter.OperatorGroup != null)
                        {
                            switch (filter.OperatorGroup)
                            {
                                case CompareOperator.different:
                                    {
                                        commandSqlFilter += @" INNER JOIN @sowsGroupIds t
                                            ON s.DomainId = t.DomainId AND s.ProductionUnitId = t.ProductionUnitId AND s.SowsGroupId != t.Id ";
                                        break;
                                    }
                                case CompareOperator.equal:
                                    {
                                        commandSqlFilter += @" INNER JOIN @sowsGroupIds t
                                            ON s.DomainId = t.DomainId AND s.ProductionUnitId = t.ProductionUnitId AND s.SowsGroupId = t.Id ";
                                        break;
                                    }
                            }
                        }
                        // Rows carry productionUnitId, which is matched against s.ProductionUnitId
                        // in the join above.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.SowsGroupIds, "sowsGroupIds"));
                    }
                    //Localisation
                    if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && filter.NoLocalization)
                    {
                        // Three combinations filter by location. Listed ids with NoLocalization
                        // accept unlocated sows or sows in the list, no ids with NoLocalization
                        // accept only unlocated sows, and ids without NoLocalization require a
                        // listed location. No ids and no NoLocalization leave location free.
                        commandSqlCriteria += " AND (pub.LocalizationId IS NULL OR pub.LocalizationId IN (SELECT Id FROM @localizationIds)) ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }
                    else if (filter != null && EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && filter.NoLocalization)
                    {
                        commandSqlCriteria += " AND pub.LocalizationId IS NULL";
                    }
                    else if (filter != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && !filter.NoLocalization)
                    {
                        commandSqlFilter += " INNER JOIN @localizationIds loc ON loc.DomainId = pub.DomainId AND loc.Id = pub.LocalizationId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, filter.LocalizationIds, "localizationIds"));
                    }

                    // ToCull is tri-state: null skips the filter, while true or false must equal
                    // b.ToCull.
                    if (filter.ToCull != null)
                    {
                        commandSqlCriteria += " And b.ToCull = @toCull ";
                        command.SetParam("toCull", filter.ToCull);
                    }

                    // Génération requête
                    command.CommandText = string.Format(CultureInfo.InvariantCulture,
                        commandSql + commandSqlFilter + commandSqlCriteria, EnumHelper.GetDataValue(BreedingEventKind.BreedingInput),
                        EnumHelper.GetDataValue(BreedingEventNature.InputPurchase), EnumHelper.GetDataValue(BreedingEventNature.InputTransfer),
                        EnumHelper.GetDataValue(BreedingEventNature.OutputTransfer), EnumHelper.GetDataValue(Sex.Female));

                    //Exécution de la requête et récupération du result
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // On error nothing is read, and the list stays empty.
                        if (businessResult.IsSuccess)
                        {
                            #region sows filter
                            while (dataReader.Read())
                            {
                                transferBreeder = CreateTransferBreederEntity(dataReader);

                                #region filtre sur l'état de sevrage
                                // This is the same nursing and weaning rule as in the list
                                // overload of LoadTransferBreeders, applied here without a switch
                                // to turn it off.
                                if (transferBreeder.LastEventDate != null && ((GuidHelper.IsEqual(transferBreeder.LastEventProductionUnitId, productionUnitId) && transferBreeder.LastEventKind == BreedingEventKind.Nursing) || (transferBreeder.LastEventKind == BreedingEventKind.Weaning && transferBreeder.LastEventNature == BreedingEventNature.InputNursing)))
                                {
                                    continue;
                                }
                                #endregion

                                businessResult.Value.Add(transferBreeder);
                            }
                            #endregion
                        }
                    }
                }
                // The method only reads, and Complete runs whatever IsSuccess holds.
                session.Complete();
            }

            return businessResult;
        }

        /// <summary>
        /// Maps a row from any of the three breeder queries. Each query must select every column
        /// read here under the same alias, which is why some select NULL for LastCoveringDate. Enum
        /// columns arrive as strings and are converted through EnumHelper.
        /// </summary>
        private static TransferBreeder CreateTransferBreederEntity(DataAccessReaderResult dataReader)
        {

            TransferBreeder transferBreeder = new TransferBreeder
            {
                Id = dataReader.GetGuidValue("Id"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                RegisterNoOutput = dataReader.GetStringValue("RegisterNoOutput"),
                AdditionalNoOutput = dataReader.GetStringValue("AdditionalNoOutput"),
                EarTagNoOutput = dataReader.GetStringValue("EarTagNoOutput"),
                EntryDate = dataReader.GetValue<DateTime>("EntryDate"),
                EntryParity = dataReader.GetNullableValue<short>("EntryParity"),
                LastEventProductionUnitId = dataReader.GetNullableValue<Guid>("LastEventProductionUnitId"),
                LastEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventKind")),
                LastEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventNature")),
                LastEventDate = dataReader.GetNullableValue<DateTime>("LastEventDate"),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
                LastEventLastParityParity = dataReader.GetNullableValue<short>("LastEventLastParityParity"),
                LastEventLastParityBatchId = dataReader.GetNullableValue<Guid>("LastEventLastParityBatchId"),
                LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("LastEventLastParityKind")),
                LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("LastEventLastParityNature")),
                LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate"),
                LastHealthTreatmentOutput = dataReader.GetNullableValue<DateTime>("TreatmentDate"),
                LastCoveringDate = dataReader.GetNullableValue<DateTime>("LastCoveringDate"),
            };
            // FirstCoveringDate is read only to set HasCovering: any non-null date sets it to
            // true, and the date itself is not kept.
            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            transferBreeder.HasCovering = firstCoveringDate != null;

            return transferBreeder;
        }
        #endregion

        #region AddBreedingTransfers
        /// <summary>
        /// Méthode pour ajouter des mouvements de transferts
        /// </summary>
        /// <param name="domainId">Id du Domain</param>
        /// <param name="breedingTransfers">Transferts</param>
        /// <param name="breeders">Informations pour les reprodcteurs</param>
        /// <returns>Retourne un <see cref="BusinessResult"/></returns>
        internal static BusinessResult AddBreedingTransfers(int domainId, List<BreedingTransfer> breedingTransfers, List<TransferBreeder> breeders)
        {
            BusinessResult businessResult = new BusinessResult();
            TransferBreeder breeder = new TransferBreeder();

            // Built in step per transfer with a known breeder. breedingEvents receives two items
            // per transfer, the output event then the entry event, while each other list receives
            // one.
            List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
            List<BreedingOutput> breedingOutputs = new List<BreedingOutput>();
            List<BreedingEntry> breedingEntries = new List<BreedingEntry>();
            List<ProductionUnitBreederTransfer> productionUnitBreederTransfers = new List<ProductionUnitBreederTransfer>();

            #region Création des listes d'objets pour les enregistrements en base
            foreach (BreedingTransfer breedingTransfer in breedingTransfers)
            {
                // Matched by breeder id. If breeders holds the same id twice, the first item wins.
                breeder = breeders.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingTransfer.BreederId));
                // A transfer whose breeder is missing from the list is skipped here, yet it is
                // still passed to the renumbering loop below.
                if (breeder != null)
                {
                    // Both events reuse ids already carried by the transfer, so
                    // BreedingEventOutputId and BreedingEventEntryId must be set before this
                    // method is called.
                    breedingEvents.Add(CreateBreedingEventBreedingEventOutput(breedingTransfer, breeder));
                    breedingOutputs.Add(CreateBreedingOutput(breedingTransfer, breeder));
                    productionUnitBreederTransfers.Add(CreateProductionUnitBreederTransfer(breedingTransfer));

                    breedingEvents.Add(CreateBreedingEventBreedingEventEntry(breedingTransfer, breeder));
                    breedingEntries.Add(CreateBreedingEntry(breedingTransfer));
                }
            }
            #endregion

            // Renumbering, the uniqueness check and ear-tag deletion run in this session before
            // the insert, so the batch only runs if none of them reported an error.
            using (var session = new PODataAccessSession(businessResult))
            {
                #region Renumérotation si besoin du numéro d'id
                foreach (BreedingTransfer breedingTransfer in breedingTransfers)
                {
                    // RenumberRegisterNos is called on RegisterNoEntry in the destination unit
                    // before the check below, so the check sees the numbers as they stand after
                    // renumbering.
                    if (breedingTransfer.IsRegisterNoToRenumber)
                    {
                        businessResult.Merge(BreederDAL.RenumberRegisterNos(domainId, breedingTransfer.ProductionUnitEntryId, new List<string>() { breedingTransfer.RegisterNoEntry }));
                    }

                    #region Contrôle de l'unicité du numéro d'id : Obligatoire dans le cas d'un transfert mode bloc du paramètre de numérotation Auto-incrément
                    // Once any error has been recorded, later transfers skip this check, although
                    // renumbering and ear-tag deletion still run for them.
                    if (businessResult.IsSuccess)
                    {
                        BusinessResult<List<RegisterNoUse>> result = BreederDAL.ExistRegisterNos(domainId, breedingTransfer.ProductionUnitEntryId, new List<string>() { breedingTransfer.RegisterNoEntry });
                        businessResult.Merge(result);

                        // An empty RegisterNoEntry is not checked. Otherwise, a use entry for that
                        // exact number that reports IsRegisterNoUse raises RegisterNoExistWithNo
                        // against the RegisterNoEntry member.
                        if (businessResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(breedingTransfer.RegisterNoEntry) && result.Value != null)
                        {
                            RegisterNoUse registerNoUse = result.Value.FirstOrDefault(item => item.RegisterNo == breedingTransfer.RegisterNoEntry);
                            if (registerNoUse != null && registerNoUse.IsRegisterNoUse)
                            {
                                businessResult.AddError(() => breedingTransfer.RegisterNoEntry, BusinessErrorKindsCore.RegisterNoExistWithNo, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.RegisterNoExistByRenumber", breedingTransfer.RegisterNoEntry);
                            }
                        }
                    }
                    #endregion

                    // Runs whatever the uniqueness check found for this transfer.
                    if (breedingTransfer.IsEarTagNoToDelete)
                    {
                        businessResult.Merge(BreederDAL.DeleteEarTagNos(domainId, breedingTransfer.ProductionUnitEntryId, new List<string>() { breedingTransfer.EarTagNoEntry }));
                    }
                }
                #endregion

                #region Création du transfert sql
                // All five inserts go out as one command, so they either all run in this session
                // or none do.
                if (businessResult.IsSuccess)
                {
                    // Events are inserted first, then the entry and output rows keyed by
                    // BreedingEventId, then the link, then the breeder's identity in the
                    // destination unit. DeleteBreedingTransfers removes the same tables with the
                    // link first and each event after its attribute row.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"      
                    -- Ajouter les événements              
                    INSERT INTO po.BreedingEvent (DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId)
                        SELECT DomainId, Id, BatchId, BreederId, ProductionUnitId, EventDate, Kind, Parity, Nature, IsReal, TransferBatchId, LocalizationId
                        FROM @tableBreedingEvents

                    -- Ajouter l'attributaire de l'entrée
                    INSERT INTO PO.BreedingEntry (DomainId, BreedingEventId, Weight)
                        SELECT DomainId, BreedingEventId, Weight
                        FROM @tableBreedingEntries

                    -- Ajouter l'attributaire de la sortie
                    INSERT INTO PO.BreedingOutput (DomainId, BreedingEventId, Weight, Pregnancy, LeavingReason, SaleReason)
                        SELECT DomainId, BreedingEventId, Weight, Pregnancy, LeavingReason, SaleReason
                        FROM @tableBreedingOutputs

                    -- Ajouter le transfert
                    INSERT INTO PO.BreedingTransfer (DomainId, BreedingEventEntryId, BreedingEventOutputId)
                        SELECT DomainId, BreedingEventEntryId, BreedingEventOutputId
                        FROM @tableBreedingTransfer

                    -- Ajouter l'identité sur l'unité de production
                    INSERT INTO PO.ProductionUnitBreeder(DomainId, ProductionUnitId, BreederId, RegisterNo, EarTagNo, LocalizationId)
                        SELECT DomainId, ProductionUnitId, BreederId, RegisterNo, EarTagNo, LocalizationId
                        FROM @tableProductionUnitBreeder "))
                    {
                        command.Parameters.Add(Core.Breeding.BreedingEventDal.CreateTableBreedingEventsSqlParameter(domainId, breedingEvents, "tableBreedingEvents"));
                        command.Parameters.Add(BreedingEntryDAL.CreateTableBreedingEntriesSqlParameter(domainId, breedingEntries, "tableBreedingEntries"));
                        command.Parameters.Add(BreedingOutputDal.CreateTableBreedingOutputsSqlParameter(domainId, breedingOutputs, "tableBreedingOutputs"));
                        // Filtered with the same breeder-id test as the building loop, so link
                        // rows exist only for transfers whose events were built.
                        command.Parameters.Add(CreateTableBreedingTransferSqlParameter(domainId,
                            breedingTransfers.Where(item => breeders.Any(b => GuidHelper.IsEqual(b.Id, item.BreederId))).ToList(), "tableBreedingTransfer"));
                        command.Parameters.Add(CreateTableProductionUnitBreederTransferSqlParameter(domainId, productionUnitBreederTransfers, "tableProductionUnitBreeder"));
                        command.ExecuteNonQuery();
                    }
                }
                #endregion

                // A failure in renumbering, the uniqueness check, ear-tag deletion or the insert
                // leaves the session uncompleted.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        internal class ProductionUnitBreederTransfer
        {
            public Guid Id { get; set; }

            public Guid ProductionUnitId { get; set; }

            public string RegisterNo { get; set; }

            public string EarTagNo { get; set; }
        }

        internal static SqlParameter CreateTableProductionUnitBreederTransferSqlParameter(int domainId,
            List<ProductionUnitBreederTransfer> pUBreeders, string parameterName)
        {
            string newParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(newParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableProductionUnitBreeder]";

            if (pUBreeders != null && pUBreeders.Any())
            {
                List<SqlDataRecord> recordList = new List<SqlDataRecord>();
                // The ordinals passed to the Set calls follow this array, so the columns must stay
                // in the order of the table type. RegisterNo and EarTagNo are declared as NVarChar
                // of length 20.
                SqlMetaData[] metaData = new[] {
                                                   new SqlMetaData("DomainId", SqlDbType.Int),
                                                   new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
                                                   new SqlMetaData("BreederId", SqlDbType.UniqueIdentifier),
                                                   new SqlMetaData("RegisterNo", SqlDbType.NVarChar, 20),
                                                   new SqlMetaData("EarTagNo", SqlDbType.NVarChar, 20),
                                                   new SqlMetaData("LocalisationId", SqlDbType.UniqueIdentifier)
                                               };

                foreach (ProductionUnitBreederTransfer pUBreeder in pUBreeders)
                {
                    var record = new SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, pUBreeder.ProductionUnitId);
                    record.SetGuid(2, pUBreeder.Id);
                    record.SetString(3, pUBreeder.RegisterNo);
                    // A null EarTagNo is not written, which leaves that column at the record's
                    // initial value.
                    if (pUBreeder.EarTagNo != null)
                    {
                        record.SetString(4, pUBreeder.EarTagNo);
                    }
                    recordList.Add(record);
                }

                parameter.Value = recordList;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Same pattern as the builder above, for [PO].[TypeTableBreedingTransfer], with columns
        /// for domain, entry event id and output event id.
        /// </summary>
        internal static SqlParameter CreateTableBreedingTransferSqlParameter(int domainId, List<BreedingTransfer> transfers, string parameterName)
        {
            string newParameterName = parameterName;

            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(newParameterName, SqlDbType.Structured);

            parameter.Direction = ParameterDirection.Input;
            parameter.TypeName = "[PO].[TypeTableBreedingTransfer]";

            // Rows are built from every transfer passed in.
            if (transfers != null && transfers.Any())
            {
                List<SqlDataRecord> recordList = new List<SqlDataRecord>();

                SqlMetaData[] metaData = new[]{
                    new SqlMetaData("DomainId", SqlDbType.Int),
                    new SqlMetaData("BreedingEventEntryId", SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BreedingEventOutputId", SqlDbType.UniqueIdentifier)
                };

                foreach (BreedingTransfer transfer in transfers)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData);

                    record.SetInt32(0, domainId);
                    record.SetGuid(1, transfer.BreedingEventEntryId);
                    record.SetGuid(2, transfer.BreedingEventOutputId);

                    recordList.Add(record);
                }
                parameter.Value = recordList;
            }
            else
            {
                parameter.Value = null;
            }

            return parameter;
        }

        /// <summary>
        /// Source-side event: kind BreedingOutput with OutputTransfer nature in
        /// ProductionUnitOutputId. Parity falls back to EntryParity when there is no last-parity
        /// event, so a null LastEventLastParityParity with EntryParity 2 gives 2.
        /// </summary>
        private static BreedingEvent CreateBreedingEventBreedingEventOutput(BreedingTransfer transfer, TransferBreeder breeder)
        {
            BreedingEvent breedingEvent = new BreedingEvent
            {
                Id = transfer.BreedingEventOutputId,
                BreederId = transfer.BreederId,
                ProductionUnitId = transfer.ProductionUnitOutputId,
                EventDate = transfer.TransferDate,
                Kind = BreedingEventKind.BreedingOutput,
                Nature = BreedingEventNature.OutputTransfer,
                Parity = breeder.LastEventLastParityParity != null ? breeder.LastEventLastParityParity : breeder.EntryParity,
                IsReal = true,
            };
            return breedingEvent;
        }

        /// <summary>
        /// Destination-side twin of the output event: same breeder, date and parity, but kind
        /// BreedingInput with InputTransfer nature in ProductionUnitEntryId, so both halves of a
        /// transfer carry the same parity.
        /// </summary>
        private static BreedingEvent CreateBreedingEventBreedingEventEntry(BreedingTransfer transfer, TransferBreeder breeder)
        {
            BreedingEvent breedingEvent = new BreedingEvent
            {
                Id = transfer.BreedingEventEntryId,
                BreederId = transfer.BreederId,
                ProductionUnitId = transfer.ProductionUnitEntryId,
                EventDate = transfer.TransferDate,
                Kind = BreedingEventKind.BreedingInput,
                Nature = BreedingEventNature.InputTransfer,
                Parity = breeder.LastEventLastParityParity != null ? breeder.LastEventLastParityParity : breeder.EntryParity,
                IsReal = true
            };
            return breedingEvent;
        }

        /// <summary>
        /// Output attributes share the output event id. Females are recorded with
        /// PregnancyState.Positive and others with null, and the leaving reason is always
        /// SpecificMovement with no sale reason.
        /// </summary>
        private static BreedingOutput CreateBreedingOutput(BreedingTransfer transfer, TransferBreeder breeder)
        {
            BreedingOutput breedingOutput = new BreedingOutput
            {
                Id = transfer.BreedingEventOutputId,
                BreederId = transfer.BreederId,
                Weight = transfer.Weight,
                PregnancyState = breeder.Sex != Sex.Female ? null as PregnancyState? : PregnancyState.Positive,
                LeavingReason = LeavingMode.SpecificMovement,
                SaleReason = SaleReason.None,
            };
            return breedingOutput;
        }

        /// <summary>
        /// Entry row keyed by the entry event id, carrying the same weight as the output row.
        /// </summary>
        private static BreedingEntry CreateBreedingEntry(BreedingTransfer transfer)
        {
            BreedingEntry breedingEntry = new BreedingEntry
            {
                Id = transfer.BreedingEventEntryId,
                Weight = transfer.Weight
            };
            return breedingEntry;
        }

        /// <summary>
        /// The breeder's identity in the destination unit, using the register and ear-tag numbers
        /// chosen for entry.
        /// </summary>
        private static ProductionUnitBreederTransfer CreateProductionUnitBreederTransfer(BreedingTransfer transfer)
        {
            ProductionUnitBreederTransfer productionUnitBreeder = new ProductionUnitBreederTransfer
            {
                Id = transfer.BreederId,
                ProductionUnitId = transfer.ProductionUnitEntryId,
                RegisterNo = transfer.RegisterNoEntry,
                EarTagNo = transfer.EarTagNoEntry,
            };
            return productionUnitBreeder;
        }
        #endregion

        #region DeleteTransfers
        /// <summary>
        /// Méthode de suppression des mouvements de transferts
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="breedingTransfers">Liste des transferts</param>
        /// <returns>Retourne un <see cref="BusinessResult"/></returns>
        internal static BusinessResult DeleteBreedingTransfers(int domainId, Guid productionUnitId, List<BreedingTransfer> breedingTransfers)
        {
            BusinessResult businessResult = new BusinessResult();

            #region Préparation de la requête en base de données
            // One batch deletes the link rows first, then each event's attribute row before the
            // event itself, entry side before output side, and finally the breeder's identity in
            // the destination unit.
            using (var session = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    --Suppression du transfert
                    DELETE bt
                    FROM PO.BreedingTransfer bt
                        INNER JOIN @outputs o ON o.DomainId = bt.DomainId AND o.Id = bt.BreedingEventOutputId

                    --Suppression de l'attributaire de l'entrée
                    DELETE be
                    FROM PO.BreedingEntry be
                        INNER JOIN @entries e ON e.DomainId = be.DomainId AND e.Id = be.BreedingEventId

                    --Suppression des événements d'entrée
                    DELETE be
                    FROM PO.BreedingEvent be
                        INNER JOIN @entries e ON e.DomainId = be.DomainId AND e.Id = be.Id

                    --Suppression de l'attributaire de la sortie
                    DELETE bo
                    FROM PO.BreedingOutput bo
                        INNER JOIN @outputs o ON o.DomainId = bo.DomainId AND o.Id = bo.BreedingEventId

                    --Suppression des événements de sortie
                    DELETE be
                    FROM PO.BreedingEvent be
                        INNER JOIN @outputs o ON o.DomainId = be.DomainId AND o.Id = be.Id

                    --Suppression de l'identité sur l'unité de production
                    DELETE pub
                    FROM PO.ProductionUnitBreeder pub
                        INNER JOIN @breeders b ON b.DomainId = pub.DomainId AND b.Id = pub.BreederId AND b.ProductionUnitId = pub.ProductionUnitId"))
                {
                    command.SetParam("domainId", domainId);
                    // The entry and output tables carry the productionUnitId argument, but the
                    // DELETE joins test only domain and id. The breeders table instead carries
                    // each transfer's ProductionUnitEntryId, so the identity removed is the one in
                    // the destination unit.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId,
                        breedingTransfers.Select(item => item.BreedingEventOutputId).ToList(), "outputs"));
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId,
                        breedingTransfers.Select(item => item.BreedingEventEntryId).ToList(), "entries"));
                    command.Parameters.Add(CreateTableIdBreeder(domainId, breedingTransfers, "breeders"));
                    command.ExecuteNonQuery();
                }
                #endregion

                #region Validation de la transaction DB
                // Any error recorded by the batch leaves the session uncompleted.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
                #endregion
            }

            return businessResult;
        }

        /// <summary>
        /// Création des listes d'identifiants des reproducteurs à supprimer 
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="breedingTransfers">Liste des transferts</param>
        /// <param name="parameterName">Le nom du paramètre</param>
        /// <returns>Retourne un <see cref="SqlParameter"/></returns>
        public static SqlParameter CreateTableIdBreeder(int domainId, List<BreedingTransfer> breedingTransfers, string parameterName)
        {
            // Unlike the other builders, a null name is rejected up front with
            // ArgumentNullException instead of failing later in StartsWith.
            if (parameterName == null)
            {
                throw new ArgumentNullException("parameterName");
            }

            string newParameterName = parameterName;

            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                newParameterName = "@" + parameterName;
            }

            SqlParameter parameter = new SqlParameter(newParameterName, SqlDbType.Structured);
            parameter.Direction = ParameterDirection.Input;
            // Reuses [PO].[TypeTableProductionUnitId], whose columns are domain, unit and id in
            // that order.
            parameter.TypeName = "[PO].[TypeTableProductionUnitId]";

            if (breedingTransfers != null && breedingTransfers.Count > 0)
            {
                List<SqlDataRecord> recordList = new List<SqlDataRecord>();
                SqlMetaData[] metaData = new[]{
               			new SqlMetaData("DomainId", SqlDbType.Int),
                        new SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier),
           				new SqlMetaData("Id", SqlDbType.UniqueIdentifier)
           			};

                // Each transfer adds a row of domain, destination unit and breeder. Two transfers
                // of one breeder into one unit give duplicate rows, and the DELETE join still
                // removes the identity row only once.
                foreach (BreedingTransfer transfer in breedingTransfers)
                {
                    SqlDataRecord record = new SqlDataRecord(metaData);
                    record.SetInt32(0, domainId);
                    record.SetGuid(1, transfer.ProductionUnitEntryId);
                    record.SetGuid(2, transfer.BreederId);
                    recordList.Add(record);

                }
                parameter.Value = recordList;
            }
            else
            {
                // A null or empty list gives a null Value, as in the other builders.
                parameter.Value = null;
            }

            return parameter;
        }
        #endregion
    }
}
