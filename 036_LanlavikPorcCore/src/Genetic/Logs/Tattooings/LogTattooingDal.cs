/*
 * Reads tattooing log data for one domain from SQL Server: the latest delivery and farrowing
 * dates, tattoo rows reached either through farrowing events or through deliveries, and side data
 * keyed by id (birth events with their covering boars, delivery summaries, grandparents, sow
 * numbers, crossbreed test preferences). Each method creates a BusinessResult, opens a
 * PODataAccessSession bound to it, builds its SQL text (often appended piece by piece from a
 * FilterLogTattooing), passes id lists as table-valued parameters joined on DomainId and Id, and
 * maps rows through a private Create* method. Complete is called only while the result still
 * reports success. LoadTattooingBirthEvents keys its result by farrowing event id and
 * LoadDeliveries by delivery id, the same ids each tattoo row carries as FarrowingId and
 * DeliveryId. No state is shared between methods; each opens and disposes its own session and
 * command.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>Classe permettant de réaliser les accès SQL de la partie des tatouages.</summary>
    internal static class LogTattooingDal
    {
        /// <summary>Récupère la date du dernier bon de livraison.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="productionUnitId">Unité de production.</param>
        /// <returns>La date du dernier bon de livraison trouvé ; null s'il n'en existe pas.</returns>
        internal static BusinessResult<DateTime?> GetLastDateOfDelivery(int domainId, Guid productionUnitId)
        {
            // The result is created before the session because the session constructor takes it,
            // and its IsSuccess is what decides below whether the session is completed.
            BusinessResult<DateTime?> businessResult = new BusinessResult<DateTime?>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                // MAX with no matching delivery still returns one row holding NULL, which is how
                // the method ends up returning null when the production unit has never had a
                // delivery.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(@"
                        SELECT MAX(DeliveryDate)
                        FROM PO.Delivery
                        WHERE DomainId = @domainId
	                        AND ProductionUnitId = @productionUnitId"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    DataAccessScalarResult result = command.ExecuteScalar();
                    // CommandResultAsDateTime turns the scalar into a nullable date, so a NULL
                    // maximum becomes a null Value rather than a default date.
                    businessResult.Value = result.CommandResultAsDateTime;
                    // Complete runs only on success; if the scalar read failed, the session is
                    // disposed without being completed.
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }
            // The result is returned whether or not the query succeeded, so callers must check
            // IsSuccess before trusting Value.
            return businessResult;
        }

        /// <summary>Récupère la date du dernier évènement de naissance portant des tatoués.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="productionUnitId">Unité de production.</param>
        /// <param name="isTattooingIssued">Indique si récupère la dernier tatouage à produire, sinon récupère la dernière date des tatoués effectivement présents dans le fichier.</param>
        /// <returns>La date du dernier évènement portant des tatoués ; null s'il n'en existe pas.</returns>
        internal static BusinessResult<DateTime?> GetLastDateTattooingIssued(int domainId, Guid productionUnitId, bool isTattooingIssued = true)
        {
            BusinessResult<DateTime?> businessResult = new BusinessResult<DateTime?>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // Only farrowing events are considered ({0} becomes the data value of
                    // BreedingEventKind.Farrowing). Each tattoo joins to its event on DomainId and
                    // BreedingEventId, and the latest event date among those joined rows is
                    // returned.
                    string format = @"
                        SELECT MAX(b.EventDate)
                          FROM PO.Tattooing t
                          Inner join PO.BreedingEvent b
	                        On b.DomainId = t.DomainId		
		                        AND b.Id=t.BreedingEventId
                        Where b.DomainId = @domainId
	                        AND b.ProductionUnitId = @productionUnitId
                            AND b.Kind = '{0}'";
                    // With the default true, only farrowings that have at least one tattoo sold or
                    // kept for renewal count. With false, any tattoo attached to a farrowing makes
                    // that farrowing's date eligible.
                    if (isTattooingIssued)
                    {
                        format += @"AND (t.IsSold = 1 OR t.IsRenewal = 1)";
                    }

                    // InvariantCulture keeps the formatting of the inserted enum data value
                    // independent of the thread culture; the domain and production unit stay as
                    // SQL parameters.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, format, EnumHelper.GetDataValue(BreedingEventKind.Farrowing));

                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    DataAccessScalarResult result = command.ExecuteScalar();
                    businessResult.Value = result.CommandResultAsDateTime;
                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>Méthode chargeant les logs tatouages à partir des truies.</summary>
        /// <param name="domainId">Domain courant.</param>
        /// <param name="filter">Filtre de recherche.</param>
        /// <returns>Résultat de la recherche.</returns>
        internal static BusinessResult<List<LogTattooing>> LoadLogTattooingFromBreedingEvents(int domainId, FilterLogTattooing filter)
        {
            BusinessResult<List<LogTattooing>> businessResult = new BusinessResult<List<LogTattooing>>();
            // Value is set to an empty list up front so that a query with no rows, or one that
            // fails, still hands back a list instead of null.
            businessResult.Value = new List<LogTattooing>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    string format = @"
                        SELECT
	                        ta.Id, ta.TattooingNo, ta.SpecificNo, ta.RegisterNo, ta.EarTagNo, ta.Sex
	                        , ta.IsSold, ta.IsStillborn, ta.IsCastrated, ta.IsDead, ta.IsRenewal
                            , ta.PigletMortalityDate, ta.PigletMortalityId, ta.DeliveryId
                            , ta.BreedingEventId as FarrowingId
	                        , ta.GoodTeatsNumber, ta.GoodLeftTeatsNumber, ta.GoodRightTeatsNumber
	                        , ta.BadTeatsNumber, ta.BadLeftTeatsNumber, ta.BadRightTeatsNumber
                            , bef.ProductionUnitId
                        FROM @tableIds t 
                        INNER JOIN PO.BreedingEvent bef 
		                    ON bef.DomainId = t.DomainId
			                    AND bef.ProductionUnitId = t.Id"
                        ;

                    if (filter.PeriodKind == TattooingPeriodKind.Cycle)
                    {
                        format = format + @" INNER JOIN PO.BreedingEvent bew
		                                ON bew.DomainId = t.DomainId
			                                AND bew.ProductionUnitId = t.Id
	                                        AND bew.BreederId = bef.BreederId";
                    }

                    // The batch filter is an inner join on a table parameter: farrowings whose
                    // BatchId is not in the list drop out, and a null or empty list adds nothing.
                    if (!filter.BatchIds.IsNullOrEmpty())
                    {
                        format += @" INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = bef.DomainId AND ba.Id = bef.BatchId ";
                        // The parameter name must match the @tableBatchIds reference in the join
                        // text just appended, or the command cannot bind it.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    // Each farrowing joins to the tattoos whose BreedingEventId is that event,
                    // which gives one output row per tattoo.
                    format += @" INNER JOIN  PO.Tattooing ta
        	                        ON bef.DomainId = ta.DomainId
		                                AND bef.Id = ta.BreedingEventId ";

                    // The localization filter works like the batch filter, on the farrowing
                    // event's LocalizationId.
                    if (!filter.LocalizationIds.IsNullOrEmpty())
                    {
                        format += @" INNER JOIN @tableLocalizationIds lo 
                                        ON lo.DomainId = bef.DomainId AND lo.Id = bef.LocalizationId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    format += @" WHERE bef.DomainId = @domainId AND bef.Kind ='{0}' ";

                    // Both date bounds are inclusive, and a missing bound leaves that side of the
                    // period open.
                    switch (filter.PeriodKind)
                    {
                        // In EventDate mode the bounds apply to the farrowing date itself.
                        case TattooingPeriodKind.EventDate:
                            if (filter.DateFrom.HasValue)
                            {
                                format += " AND bef.EventDate >= @dateStart ";
                                command.SetParam("dateStart", filter.DateFrom.Value);
                            }

                            if (filter.DateTo.HasValue)
                            {
                                format += " AND bef.EventDate <= @dateEnd ";
                                command.SetParam("dateEnd", filter.DateTo.Value);
                            }
                            break;

                        case TattooingPeriodKind.Cycle:
                            format = format + @" AND bew.Kind = '{1}' AND bew.Nature='{2}'
                                        AND bew.Parity = bef.Parity";

                            if (filter.DateFrom.HasValue)
                            {
                                format += " AND bew.EventDate >= @dateStart ";
                                command.SetParam("dateStart", filter.DateFrom.Value);
                            }

                            if (filter.DateTo.HasValue)
                            {
                                format += " AND bew.EventDate <= @dateEnd ";
                                command.SetParam("dateEnd", filter.DateTo.Value);
                            }
                            break;
                    }

                    // The data values of the selected sexes are concatenated into one string, and
                    // a tattoo is kept when its Sex code occurs inside it. If the selected sexes
                    // have data values X and Y, @sexes is "XY"; a tattoo with Sex X matches
                    // because CHARINDEX returns 1.
                    if (!filter.Sexes.IsNullOrEmpty())
                    {
                        format += " AND CHARINDEX(ta.Sex, @sexes) > 0 ";
                        command.SetParam("sexes", string.Concat(filter.Sexes.Select(s => { return EnumHelper.GetDataValue(s); })));
                    }

                    // The sow filter is added only when SowId is neither null nor an empty Guid,
                    // and it applies to the breeder of the farrowing event.
                    if (!GuidHelper.IsNullOrEmpty(filter.SowId))
                    {
                        format += " AND bef.BreederId = @sowId";
                        command.SetParam("sowId", filter.SowId);
                    }

                    // Selected statuses form one parenthesised OR group. For example, [Sold, Dead]
                    // appends " AND ( ta.IsSold = 1 OR  ta.IsDead = 1) ", so a tattoo matching any
                    // selected status is kept.
                    if (!filter.TattooingStatus.IsNullOrEmpty())
                    {
                        format = format + " AND (";
                        // The separator is empty before the first term and becomes " OR " after
                        // each status, so no OR precedes the first condition.
                        string tmpSeparator = string.Empty;

                        foreach (TattooingStatus status in filter.TattooingStatus)
                        {
                            format = format + tmpSeparator;
                            switch (status)
                            {
                                case TattooingStatus.Sold:
                                    format = format + " ta.IsSold = 1";
                                    break;

                                case TattooingStatus.Renewable:
                                    format = format + " ta.IsRenewal = 1";
                                    break;

                                case TattooingStatus.Dead:
                                    format = format + " ta.IsDead = 1";
                                    break;
                            }
                            tmpSeparator = " OR ";
                        }

                        format = format + ") ";
                    }

                    // Upper-casing both sides and wrapping the parameter in % makes this a
                    // case-insensitive match anywhere in the tattoo number, e.g. "ab" matches
                    // "XAB12".
                    if (!string.IsNullOrWhiteSpace(filter.TattooingNo))
                    {
                        format += " AND UPPER(ta.TattooingNo) LIKE '%'+UPPER(@tattooingNo)+'%' ";
                        command.SetParam("tattooingNo", filter.TattooingNo);
                    }

                    // This is the table the FROM clause starts from, so it must be present even
                    // when no other filter is set.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableIds"));

                    // string.Format fills the enum data values. In EventDate mode the text only
                    // holds {0}, and string.Format ignores the unused extra arguments.
                    command.CommandText = string.Format(
                        CultureInfo.InvariantCulture,
                        format,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing),
                        EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Productive));

                    command.SetParam("domainId", domainId);
                    // Rows are mapped by CreateEntity in reader order; the query has no ORDER BY,
                    // so the list order is not defined by this code.
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            businessResult.Value.Add(CreateEntity(dataReader));
                        }
                    }
                }

                // Complete is called after the command and reader have been disposed, and only if
                // reading left the result successful.
                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Méthode chargeant les logs tatouages à partir des livraisons.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="filter">Filtre de recherche.</param>
        /// <returns>Résultat de la recherche.</returns>
        internal static BusinessResult<List<LogTattooing>> LoadLogTattooingFromDeliveries(int domainId, FilterLogTattooing filter)
        {
            BusinessResult<List<LogTattooing>> businessResult = new BusinessResult<List<LogTattooing>>();
            // As in the farrowing-based loader, an empty list is returned when no row matches.
            businessResult.Value = new List<LogTattooing>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    string format = @"SELECT
	                        ta.Id, ta.TattooingNo, ta.SpecificNo, ta.RegisterNo, ta.EarTagNo, ta.Sex
	                        , ta.IsSold, ta.IsStillborn, ta.IsCastrated, ta.IsDead, ta.IsRenewal
                            , ta.PigletMortalityDate, ta.PigletMortalityId, ta.DeliveryId
                            , ta.BreedingEventId as FarrowingId
	                        , ta.GoodTeatsNumber, ta.GoodLeftTeatsNumber, ta.GoodRightTeatsNumber
	                        , ta.BadTeatsNumber, ta.BadLeftTeatsNumber, ta.BadRightTeatsNumber
                            , d.ProductionUnitId
                        FROM @tableIds t
						INNER JOIN PO.Delivery d
							ON d.DomainId =t.DomainId
								AND d.ProductionUnitId = t.Id
						INNER JOIN  PO.Tattooing ta
							ON ta.DomainId = d.DomainId
								AND ta.DeliveryId = d.Id  						
						WHERE d.domainId = @domainId";

                    // Both bounds are inclusive and apply to the delivery date; batch,
                    // localization, sow and period kind play no part in this query.
                    if (filter.DateFrom.HasValue)
                    {
                        format += " AND d.DeliveryDate >= @dateStart ";
                        command.SetParam("dateStart", filter.DateFrom.Value);
                    }

                    if (filter.DateTo.HasValue)
                    {
                        format += " AND d.DeliveryDate <= @dateEnd ";
                        command.SetParam("dateEnd", filter.DateTo.Value);
                    }

                    // The sex filter uses the same concatenated-code CHARINDEX test as the
                    // farrowing-based query.
                    if (!filter.Sexes.IsNullOrEmpty())
                    {
                        format += " AND CHARINDEX(ta.Sex, @sexes) > 0 ";
                        command.SetParam("sexes", string.Concat(filter.Sexes.Select(s => { return EnumHelper.GetDataValue(s); })));
                    }

                    if (!filter.TattooingStatus.IsNullOrEmpty())
                    {
                        format = format + " AND (";
                        string tmpSeparator = string.Empty;

                        foreach (TattooingStatus status in filter.TattooingStatus)
                        {
                            format = format + tmpSeparator;
                            switch (status)
                            {
                                case TattooingStatus.Sold:
                                    format = format + " IsSold = 1";
                                    break;

                                case TattooingStatus.Renewable:
                                    format = format + " IsRenewal = 1";
                                    break;

                                case TattooingStatus.Dead:
                                    format = format + " IsDead = 1";
                                    break;
                            }
                            tmpSeparator = " OR ";
                        }

                        format = format + ") ";
                    }

                    // Case-insensitive match anywhere in the tattoo number, as in the
                    // farrowing-based query.
                    if (!string.IsNullOrWhiteSpace(filter.TattooingNo))
                    {
                        format += " AND UPPER(ta.TattooingNo) LIKE '%'+UPPER(@tattooingNo)+'%' ";
                        command.SetParam("tattooingNo", filter.TattooingNo);
                    }

                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.ProductionUnitIds, "tableIds"));

                    // The text has no format placeholders, so it is assigned directly without
                    // string.Format.
                    command.CommandText = format;
                    command.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            businessResult.Value.Add(CreateEntity(dataReader));
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Méthode permettant de créer un enregistrement de tatouage à partir du dataReader.</summary>
        /// <param name="dataReader">Le <see cref="DataAccessReaderResult"/>.</param>
        /// <returns>L'entité <see cref="LogTattooing"/>.</returns>
        private static LogTattooing CreateEntity(DataAccessReaderResult dataReader)
        {
            // Column names must match the aliases of both tattoo queries; FarrowingId is the alias
            // of ta.BreedingEventId. Sex is read as a string and turned into the enum by
            // EnumHelper, and NULL-able columns go through GetNullableValue.
            return new LogTattooing
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                TattooingNo = dataReader.GetStringValue("TattooingNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                IsSold = dataReader.GetValue<bool>("IsSold"),
                IsCastrated = dataReader.GetValue<bool>("IsCastrated"),
                IsStillborn = dataReader.GetValue<bool>("IsStillborn"),
                IsDead = dataReader.GetValue<bool>("IsDead"),
                IsRenewal = dataReader.GetValue<bool>("IsRenewal"),
                PigletMortalityDate = dataReader.GetNullableValue<DateTime>("PigletMortalityDate"),
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId"),
                GoodTeatsNumber = dataReader.GetNullableValue<short>("GoodTeatsNumber"),
                GoodLeftTeatsNumber = dataReader.GetNullableValue<short>("GoodLeftTeatsNumber"),
                GoodRightTeatsNumber = dataReader.GetNullableValue<short>("GoodRightTeatsNumber"),
                DeliveryId = dataReader.GetNullableValue<Guid>("DeliveryId"),
                BadTeatsNumber = dataReader.GetNullableValue<short>("BadTeatsNumber"),
                BadLeftTeatsNumber = dataReader.GetNullableValue<short>("BadLeftTeatsNumber"),
                BadRightTeatsNumber = dataReader.GetNullableValue<short>("BadRightTeatsNumber"),
                FarrowingId = dataReader.GetGuidValue("FarrowingId")
            };
        }

        /// <summary>Charge les évènements de naissance associées.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="farrowingIds">Liste des IDs des naissances à charger.</param>
        /// <param name="filter">Les critères de recherche.</param>
        /// <returns>Les évènements demandés.</returns>
        internal static BusinessResult<Dictionary<Guid,LogTattooingBirthEvent>> LoadTattooingBirthEvents(int domainId, List<Guid> farrowingIds, FilterLogTattooing filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            BusinessResult<Dictionary<Guid,LogTattooingBirthEvent>> businessResult = new BusinessResult<Dictionary<Guid,LogTattooingBirthEvent>>();
            // The dictionary is keyed by farrowing event id, filled as rows are read.
            businessResult.Value = new Dictionary<Guid, LogTattooingBirthEvent>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    string format = @"
                        --Evènemement de naissance du tatoué
                        SELECT bf.DomainId, bf.BreedingEventId as FarrowingId, bf.ChildBreedId
                            , bef.ProductionUnitId, bef.BreederId as SowId, bef.EventDate as FarrowingDate, bef.BatchId, bef.Parity, bef.LocalizationId
                                 , cast(cb.BoarId1 as uniqueidentifier) as BoarId1
                                 , cast(cb.BoarId2 as uniqueidentifier) as BoarId2
                                 , cast(cb.BoarId3 as uniqueidentifier) as BoarId3
                                 , cast(cb.BoarId4 as uniqueidentifier) as BoarId4
                            , covering.EventDate as CoveringDate
                        FROM @tableFarrowingIds t
                        INNER JOIN PO.BreedingFarrowing bf
                            ON bf.DomainId = t.DomainId
                                AND bf.BreedingEventId = t.Id
                        INNER JOIN PO.BreedingEvent bef
                            ON bef.DomainId = bf.DomainId
                                AND bef.Id = bf.BreedingEventId
                                AND bef.Kind = '{1}'";

                    // Batch and localization filters are applied here only when the period kind is
                    // Birth.
                    if (filter.PeriodKind == TattooingPeriodKind.Birth)
                    {
                        if (filter.BatchIds.Any())
                        {
                            format += @" INNER JOIN @tableBatchIds ba 
                                        ON ba.DomainId = bef.DomainId AND ba.Id = bef.BatchId ";
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                        }

                        if (!filter.LocalizationIds.IsNullOrEmpty())
                        {
                            format += @" INNER JOIN @tableLocalizationIds lo 
                                        ON lo.DomainId = bef.DomainId AND lo.Id = bef.LocalizationId ";
                            command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                        }
                    }

                    // The breed filter joins on the farrowing's ChildBreedId, so farrowings with
                    // no child breed are excluded whenever the filter is active.
                    if (filter.BreedIds.Any())
                    {
                        format += @" INNER JOIN @tableBreedIds br 
                                ON br.DomainId = bf.DomainId AND br.Id = bf.ChildBreedId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BreedIds, "tableBreedIds"));
                    }

                    // CROSS APPLY with TOP 1 ordered by EventDate DESC picks the latest covering
                    // of the same sow at the same parity. A farrowing with no such covering gets
                    // no row, because CROSS APPLY drops it. In the pivot, boar ids are turned into
                    // text so MIN can aggregate them, then cast back to uniqueidentifier in the
                    // outer select. OrderNo 1 to 4 become BoarId1 to BoarId4, and a missing
                    // position stays NULL.
                    format += @" CROSS APPLY(Select Top 1 bec.DomainId, bec.Id, bec.EventDate FROM PO.BreedingEvent bec
                            WHERE bec.DomainId = bef.DomainId
                                AND bec.BreederId = bef.BreederId
                                AND bec.Parity = bef.Parity
                                AND bec.Kind = '{0}'
                                ORDER BY bec.EventDate DESC) as covering
                            -- Verrats à la saillie
	                        LEFT OUTER JOIN
		                        (SELECT DomainId, BreedingEventId, [1] as BoarId1, [2] as BoarId2, [3] as BoarId3, [4] as BoarId4
		                        FROM 
			                        (SELECT DomainId, BreedingEventId, cast(BreederId as varchar(36)) as BreederId, OrderNo
			                        FROM PO.BreedingCoveringBoar) b
			                        PIVOT
			                        (
				                        min(BreederId) For OrderNo IN ([1], [2], [3], [4])
			                        ) AS pvt
			                    ) as cb
		                        ON cb.DomainId = covering.DomainId AND cb.BreedingEventId = covering.Id 
                        WHERE bef.DomainId = @domainId";

                    // The sow filter, like the batch and localization filters, is added here only
                    // in Birth mode.
                    if (filter.PeriodKind == TattooingPeriodKind.Birth)
                    {
                        if (!GuidHelper.IsNullOrEmpty(filter.SowId))
                        {
                            format += " AND bef.BreederId = @sowId";
                            command.SetParam("sowId", filter.SowId);
                        }
                    }

                    // A farrowing matches when the given boar sits at any of the four pivoted
                    // covering positions.
                    if (!GuidHelper.IsNullOrEmpty(filter.BoarId))
                    {
                        format += @" AND (cb.BoarId1 = @boarId 
                                        OR cb.BoarId2 = @boarId 
                                        OR cb.BoarId3 = @boarId 
                                        OR cb.BoarId4 = @boarId)";
                    }

                    // {0} is filled with the covering kind and {1} with the farrowing kind; the
                    // farrowing one appears first in the text.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, format, EnumHelper.GetDataValue(BreedingEventKind.Covering), EnumHelper.GetDataValue(BreedingEventKind.Farrowing));
                    command.SetParam("domainId", domainId);
                    // @boarId is bound even when the boar clause was not appended; in that case
                    // the text does not reference it.
                    command.SetParam("boarId", filter.BoarId);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableFarrowingIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            LogTattooingBirthEvent tattooingBirthEvent = CreateBirthEvent(dataReader);
                            // Dictionary.Add throws on a repeated FarrowingId. The TOP 1 covering
                            // and the pivot, which gives one row per covering event, each
                            // contribute at most one row per joined farrowing.
                            businessResult.Value.Add(tattooingBirthEvent.FarrowingId, tattooingBirthEvent);
                        }
                    }

                    if (businessResult.IsSuccess)
                    {
                        dataAccessSession.Complete();
                    }
                }
            }

            return businessResult;
        }

        /// <summary>Créer un objet à partir du data reader.</summary>
        /// <param name="dataReader">Le dataReader.</param>
        /// <returns>L'objet créé.</returns>
        private static LogTattooingBirthEvent CreateBirthEvent(DataAccessReaderResult dataReader)
        {
            // CoveringDate and BirthDate use non-nullable reads, which relies on the CROSS APPLY
            // always supplying a covering and on every event having a date. FarrowingDate becomes
            // BirthDate and LocalizationId becomes FarrowingLocalizationId.
            return new LogTattooingBirthEvent
            {
                FarrowingId = dataReader.GetGuidValue("FarrowingId"),
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId"),
                CoveringDate = dataReader.GetValue<DateTime>("CoveringDate"),
                BirthDate = dataReader.GetValue<DateTime>("FarrowingDate"),
                BatchId = dataReader.GetNullableValue<Guid>("BatchId"),
                Parity = dataReader.GetValue<short>("Parity"),
                FarrowingLocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
                SowId = dataReader.GetGuidValue("SowId"),
                BoarId1 = dataReader.GetNullableValue<Guid>("BoarId1"),
                BoarId2 = dataReader.GetNullableValue<Guid>("BoarId2"),
                BoarId3 = dataReader.GetNullableValue<Guid>("BoarId3"),
                BoarId4 = dataReader.GetNullableValue<Guid>("BoarId4")
            };
        }

        /// <summary>Charge les livraisons associées.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="recipientThirdIds">Liste des IDs des tiers à charger.</param>
        /// <param name="deliveryIds">Liste des IDs des livraisons à charger.</param>
        /// <returns>Les évènements demandés.</returns>
        internal static BusinessResult<Dictionary<Guid, LogTattooingDelivery>> LoadDeliveries(int domainId, List<Guid> recipientThirdIds, List<Guid> deliveryIds)
        {
            // Both lists must be non-null. An empty recipient list means no recipient filter,
            // while an empty delivery list yields no rows because the query starts from it.
            if (recipientThirdIds == null)
            {
                throw new ArgumentNullException("recipientThirdIds");
            }

            if (deliveryIds == null)
            {
                throw new ArgumentNullException("deliveryIds");
            }

            BusinessResult<Dictionary<Guid, LogTattooingDelivery>> businessResult = new BusinessResult<Dictionary<Guid, LogTattooingDelivery>>();
            businessResult.Value = new Dictionary<Guid, LogTattooingDelivery>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // Deliveries are joined to their tattoos to count them. The join is inner, so
                    // a delivery with no tattoo is absent from the result rather than returned
                    // with a count of zero.
                    string format = @"
                        SELECT d.Id, d.DeliveryDate, d.Number, d.RecipientThirdId, d.TotalWeight, COUNT(ta.Id) as TattooedNumber
                        FROM @tableDeliveries t
                        INNER JOIN PO.Delivery d
	                        ON d.DomainId = t.DomainId
		                        AND d.Id = t.Id 
	                    INNER JOIN PO.Tattooing ta          -- Lecture de la table tatoués pour compter le nombre de tatoués du bon
		                    ON ta.DomainId = t.DomainId 
			                    AND ta.DeliveryId = t.Id";

                    // The recipient filter joins the delivery's RecipientThirdId against the table
                    // parameter, keeping everything in one statement.
                    if (!recipientThirdIds.IsNullOrEmpty())
                    {
                        format += @" INNER JOIN @tableRecipientThirdId rt
                                        ON rt.DomainId = d.DomainId  AND rt.Id = d.RecipientThirdId";
                        // Utilisation d'une seule requête Sql (versus 2 requêtes : 1 pour le builder des paramètres + une avec les 2 tables IN )
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, recipientThirdIds, "@tableRecipientThirdId"));
                    }

                    // Grouping by every selected delivery column makes COUNT(ta.Id) the number of
                    // tattoos on each delivery, e.g. a delivery with 12 tattoos gives one row with
                    // TattooedNumber 12.
                    format += " GROUP BY d.Id, d.DeliveryDate, d.Number, d.RecipientThirdId, d.TotalWeight    -- Regroupement par bon";

                    // The text holds no placeholders, so string.Format returns it unchanged.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, format);
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, deliveryIds, "@tableDeliveries"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        // Reading stops as soon as the result stops reporting success, leaving the
                        // rows read so far in the dictionary.
                        while (businessResult.IsSuccess && dataReader.Read())
                        {
                            LogTattooingDelivery deliveryTattoo = CreateSummaryDeliveryEntity(dataReader);
                            // Keys are delivery ids; grouping on d.Id gives one row per delivery,
                            // so Add does not meet a duplicate key.
                            businessResult.Value.Add(deliveryTattoo.Id, deliveryTattoo);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Méthode permettant de créer un enregistrement de bon de livraison à partir du dataReader sur une requête qui renvoie la liste des logs.</summary>
        /// <param name="dataReader">Le <see cref="DataAccessReaderResult"/>.</param>
        /// <returns>L'entité <see cref="LogTattooingDelivery"/>.</returns>
        private static LogTattooingDelivery CreateSummaryDeliveryEntity(DataAccessReaderResult dataReader)
        {
            // Number is mapped to DeliveryNo, and TattooedNumber is the COUNT computed by the
            // query.
            return new LogTattooingDelivery
            {
                Id = dataReader.GetGuidValue("Id"),
                DeliveryDate = dataReader.GetValue<DateTime>("DeliveryDate"),
                DeliveryNo = dataReader.GetStringValue("Number"),
                RecipientThirdId = dataReader.GetNullableValue<Guid>("RecipientThirdId"),
                TotalWeight = dataReader.GetNullableValue<decimal>("TotalWeight"),
                TattooedNumber = dataReader.GetNullableValue<int>("TattooedNumber")
            };
        }

        /// <summary>Charge les données généalogiques nécessaires.</summary>
        /// <param name="domainId">Domaine courant.</param>
        /// <param name="breederIds">Liste des IDs des truies à charger.</param>
        /// <returns>Les données généalogiques par parent.</returns>
        public static BusinessResult<Dictionary<Guid, TattooingGenealogy>> LoadTattooingGenealogy(int domainId, List<Guid> breederIds)
        {
            // A null list throws. An empty list skips the query entirely, and the method returns
            // success with an empty dictionary.
            if (breederIds == null)
            {
                throw new ArgumentNullException("sowIds");
            }

            BusinessResult<Dictionary<Guid, TattooingGenealogy>> businessResult = new BusinessResult<Dictionary<Guid, TattooingGenealogy>>();
            businessResult.Value = new Dictionary<Guid, TattooingGenealogy>();

            Dictionary<Guid,TattooingGenealogy> tmpGenealogy = new Dictionary<Guid, TattooingGenealogy>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                if (!breederIds.IsNullOrEmpty())
                {
                    using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                    {
                        // For each breeder id, a left join adds its male parent (sex {0}) as
                        // GrandFather and its female parent (sex {1}) as GrandMother, each with
                        // its AdditionalNo. Left joins keep a breeder with no recorded parent,
                        // whose grandparent columns come back NULL.
                        string format = @"Select t.Id as BreederId
                                           , Mother.ParentBreederId as GrandMotherId, Mother.AdditionalNo as GrandMotherAdditionalNo
                                           , Father.ParentBreederId as GrandFatherId, Father.AdditionalNo as GrandFatherAdditionalNo
                                        FROM @tableParentsIds t
                                        LEFT OUTER JOIN 
                                            (SELECT gM.DomainId, gM.BreederId, gM.ParentBreederId, bM.AdditionalNo
                                             FROM PO.Genealogy gM
                                             INNER JOIN PO.Breeder bM 
		                                        ON gM.DomainId = bM.DomainId AND gM.ParentBreederId = bM.Id
                                             WHERE bm.DomainId = @domainId AND bM.Sex = '{0}') AS Father
                                            ON Father.DomainId = t.DomainId AND Father.BreederId = t.Id
                                        LEFT OUTER JOIN 
                                            (SELECT bF.DomainId, gF.BreederId AS BreederId, gF.ParentBreederId, bF.AdditionalNo
                                             FROM PO.Genealogy gF
                                                INNER JOIN PO.Breeder bF ON gF.DomainId = bF.DomainId AND gF.ParentBreederId = bF.Id
                                             WHERE bf.DomainId = @domainId AND bF.Sex = '{1}') AS Mother
                                            ON Mother.DomainId = t.DomainId AND Mother.BreederId = t.Id";

                        // {0} is replaced with the male data value and {1} with the female one,
                        // matching the Father and Mother subqueries.
                        command.CommandText = string.Format(CultureInfo.InvariantCulture, format, EnumHelper.GetDataValue(Sex.Male), EnumHelper.GetDataValue(Sex.Female));
                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederIds, "tableParentsIds"));
                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            while (businessResult.IsSuccess && dataReader.Read())
                            {
                                TattooingGenealogy tattooingGenealogy = CreateTattooingGenealogy(dataReader);
                                // A breeder with several recorded parents of one sex produces
                                // several rows; only the first row read for that breeder is kept.
                                if (!tmpGenealogy.ContainsKey(tattooingGenealogy.ParentId))
                                {
                                    tmpGenealogy.Add(tattooingGenealogy.ParentId, tattooingGenealogy);
                                }
                            }
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    businessResult.Value = tmpGenealogy;
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }


        /// <summary>Méthode permettant de créer une entité généalogie de tattooing.</summary>
        /// <param name="dataReader">Le <see cref="DataAccessReaderResult"/>.</param>
        /// <returns>L'entité <see cref="TattooingGenealogy"/>.</returns>
        private static TattooingGenealogy CreateTattooingGenealogy(DataAccessReaderResult dataReader)
        {
            // ParentId comes from the BreederId alias; grandparent ids are nullable because both
            // joins are left joins.
            return new TattooingGenealogy
            {
                ParentId = dataReader.GetGuidValue("BreederId"),
                GrandMotherId = dataReader.GetNullableValue<Guid>("GrandMotherId"),
                GrandMotherAdditionalNo = dataReader.GetStringValue("GrandMotherAdditionalNo"),
                GrandFatherId = dataReader.GetNullableValue<Guid>("GrandFatherId"),
                GrandFatherAdditionalNo = dataReader.GetStringValue("GrandFatherAdditionalNo")
            };
        }

        /// <summary>Charges les données de la truie et de l'unité de production</summary>
        /// <param name="domainId">domaine courant.</param>
        /// <param name="motherIds">Dictionnaire sur la localité (clé) des ID des truiessur l'unité (valeur).</param>
        /// <returns>Un dictionnaire sur la clef composée de l'unité de production et de la truie, contenant les données de la truie et de l'unité de production parente.</returns>
        internal static BusinessResult<Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>> LoadLogTattooingSows(int domainId, Dictionary<Guid, IEnumerable<Guid>> motherIds)
        {
            // The dictionary maps a production unit id to the sow ids wanted in that unit; the
            // table parameter built from it carries that unit id as t.ProductionUnitId.
            if (motherIds == null)
            {
                throw new ArgumentNullException("motherIds");
            }

            BusinessResult<Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>> businessResult = new BusinessResult<Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>>();
            businessResult.Value = new Dictionary<LogTattooingProductionUnitSow, LogTattooingSow>();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(string.Empty))
                {
                    // Each (unit, sow) pair joins ProductionUnitBreeder for the numbers recorded
                    // in that unit (RegisterNo, EarTagNo) and Breeder for AdditionalNo and
                    // SpecificNo. A pair with no ProductionUnitBreeder row is absent.
                    string format = @"
                    SELECT pub.ProductionUnitId, pub.BreederId as SowId, pub.RegisterNo, pub.EarTagNo , b.AdditionalNo, b.SpecificNo
                    FROM @tableSowIds t
                    INNER JOIN PO.ProductionUnitBreeder pub
                        ON pub.DomainId = t.DomainId
                            AND pub.ProductionUnitId = t.ProductionUnitId
                            AND pub.BreederId = t.Id
                    INNER JOIN PO.Breeder b
                        ON b.DomainId = pub.DomainId
                            AND b.Id = pub.BreederId";

                    command.CommandText = string.Format(CultureInfo.InvariantCulture, format, EnumHelper.GetDataValue(BreedingEventKind.Farrowing));
                    // The dictionary overload of CreateTableIdSqlParameter fills the table that
                    // the join reads through t.ProductionUnitId and t.Id.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, motherIds, "tableSowIds"));
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (businessResult.IsSuccess && dataReader.Read())
                        {
                            LogTattooingSow logTattooingSow = CreateLogTattooingSow(dataReader);
                            // The key combines unit and sow, so the same sow present in two units
                            // yields two entries.
                            LogTattooingProductionUnitSow kvpk = new LogTattooingProductionUnitSow() { ProductionUnitId = logTattooingSow.ProductionunitId, SowId = logTattooingSow.SowId };
                            // Only the first row for a given unit and sow pair is kept.
                            if (!businessResult.Value.ContainsKey(kvpk))
                            {
                                businessResult.Value.Add(kvpk, logTattooingSow);
                            }                            
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Crée un logTattooingsow à partir d'un data reader.</summary>
        /// <param name="dataReader">le data reader.</param>
        /// <param name="isMother">s'il s'agit d'une mère.</param>
        /// <returns>Le <see cref="LogTattooingSow"/>.</returns>
        private static LogTattooingSow CreateLogTattooingSow(DataAccessReaderResult dataReader, bool isMother = true)
        {
            LogTattooingSow logTattooingSow = new LogTattooingSow();
            logTattooingSow.SowId = dataReader.GetGuidValue("sowId");
            logTattooingSow.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            if (isMother)
            {
                logTattooingSow.ProductionunitId = dataReader.GetGuidValue("ProductionunitId");
                logTattooingSow.SpecificNo = dataReader.GetStringValue("SpecificNo");
                logTattooingSow.RegisterNo = dataReader.GetStringValue("RegisterNo");
                logTattooingSow.EarTagNo = dataReader.GetStringValue("EarTagNo");
            }

            return logTattooingSow;
        }

        /// <summary>Charges les préférences pour les tatouages sur les croisés des unités de productions demandées.</summary>
        /// <param name="domainId">domaine courant.</param>
        /// <param name="productionUnitIds">liste des unités de production</param>
        /// <returns>Un objet <see cref="TattooingCrossbreedPreference"/> contenant la liste des préférences pour chaque unité de production donnée.</returns>
        internal static BusinessResult<TattooingCrossbreedPreference> LoadTattooingCrossBreedPreferences(int domainId, List<Guid> productionUnitIds)
        {
            BusinessResult<TattooingCrossbreedPreference> businessResult = new BusinessResult<TattooingCrossbreedPreference>();
            // The default preference object is returned as is if no row is read.
            businessResult.Value = new  TattooingCrossbreedPreference();

            using (PODataAccessSession dataAccessSession = new PODataAccessSession(businessResult))
            {
                // Without GROUP BY, the MAX aggregates return exactly one row over all crossbreeds
                // of all listed units, so a flag is 1 if any crossbreed sets it, and NULL when
                // none matched. GoodTeastsTest needs TeatsTest 1 with LeftRightTeatsTest not 1.
                // BadTeastTest needs BadGoodTeatsTest 1 with LeftRightTeatsTest 0. For example,
                // one crossbreed with TeatsTest 1 and LeftRightTeatsTest 0 plus another with
                // LeftRightTeatsTest 1 sets GoodTeastsTest and GoodLeftRightTeatsTest both to 1.
                using (DataAccessCommand command = dataAccessSession.CreateSqlCommand(@"
                SELECT
	                MAX(CASE c.StillbornsTattooing WHEN 1 THEN 1 ELSE 0 END) as StillbornsTattooing			-- Morts-nés												-- MN
	                , MAX(CASE c.TeatsTest WHEN 1 THEN
				                CASE c.LeftRightTeatsTest WHEN 1 THEN 0 ELSE 1 END 
			                ELSE 0 END) as GoodTeastsTest	                                                -- Bonnes tétines 
	                , MAX(CASE c.LeftRightTeatsTest WHEN 1 THEN 1 ELSE 0 END) as GoodLeftRightTeatsTest	    -- Bonnes tétines droite / gauche
	                , MAX(CASE C.BadGoodTeatsTest WHEN 1 THEN  
				                CASE c.LeftRightTeatsTest WHEN 0 THEN 1 ELSE 0 END
			                ELSE 
				                0
			                END) as BadTeastTest	                                                        -- Mauvaises tétines
	                , MAX(CASE C.BadGoodTeatsTest WHEN 1 THEN  
				                CASE c.LeftRightTeatsTest WHEN 1 THEN 1 ELSE 0 END
			                ELSE 
				                0
			                END) as BadLeftRightTeasts	                                                    -- Mauvaises tétines droite / gauche
                FROM @tableIds t
                INNER JOIN PO.CrossBreed c
	                ON c.DomainId = t.DomainId
		                AND c.ProductionUnitId = t.Id"))
                {
                    // The table parameter named tableIds supplies the production units whose
                    // crossbreeds are aggregated.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (businessResult.IsSuccess && dataReader.Read())
                        {
                            // The aggregate query yields a single row, so this assignment replaces
                            // the default object once.
                            businessResult.Value = CreateTattooingCrossBreed(dataReader);
                        }
                    }
                }

                if (businessResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>Méthode permettant de créer un enregistrement de tattooing croisé à partir du dataReader sur une requête qui renvoie la liste des races croisées.</summary>
        /// <param name="dataReader">Le <see cref="DataAccessReaderResult"/>.</param>
        /// <returns>L'entité <see cref="TattooingCrossbreedPreference"/>.</returns>
        private static TattooingCrossbreedPreference CreateTattooingCrossBreed(DataAccessReaderResult dataReader)
        {
            // Each aggregate is 1 or 0, or NULL when no crossbreed matched. NULL compares unequal
            // to 1, so a unit set with no crossbreed gives all flags false.
            return new TattooingCrossbreedPreference
            {
                StillbornsTattooing = dataReader.GetNullableValue<int>("StillbornsTattooing") == 1 ? true : false,
                GoodTeastsTest = dataReader.GetNullableValue<int>("GoodTeastsTest") == 1 ? true : false,
                GoodLeftRightTeatsTest = dataReader.GetNullableValue<int>("GoodLeftRightTeatsTest") == 1 ? true : false,
                BadTeastTest = dataReader.GetNullableValue<int>("BadTeastTest") == 1 ? true : false,
                BadLeftRightTeastsTest = dataReader.GetNullableValue<int>("BadLeftRightTeasts") == 1 ? true : false
            };
        }
    }
}
