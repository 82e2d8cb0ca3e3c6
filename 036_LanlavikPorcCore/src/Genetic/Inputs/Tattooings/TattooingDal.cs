/*
 * Reads and writes tattooed piglets (PO.Tattooing rows) and the farrowings they belong to, working
 * through PODataAccessSession objects that record errors in the BusinessResult they are given;
 * most methods call Complete only while that result is still successful. The two farrowing loaders
 * first collect, for each farrowing, the last covering, the farrowing itself and the weanings kept
 * for the same sow and parity, then pass that map to LoadTattooingFarrowingDetail. That method
 * loads coverings, boars, farrowing counts, weanings and tattooings and builds one
 * TattooingFarrowing per farrowing. Writes and duplicate checks send lists as table-valued
 * parameters, and CreateTableTattooingSqlParameter builds the full tattooing rows for them. Remark
 * values are loaded, saved and deleted through RemarkDal alongside the rows. LoadLastTattooing
 * runs two queries that filter numbers by a character mask and a range, then keep the greatest
 * number according to CrossBreedRule.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Porc.Core.Genetic.Lists;
using Lanlavik.Progiciel.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;

namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings
{
	/// <summary>
	/// Has no fields, so no state is shared between calls; each method builds its own result, and
	/// several call one another while their own session is still open, so the outer method
	/// completes only after the inner calls have merged their results.
	/// </summary>
	internal static class TattooingDal
	{
		#region Public methods

        /// <summary>
        /// Charger les tatoués
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="tattooingIds">Liste des Tattooing à charger</param>
        /// <returns>Tattooing</returns>
        public static BusinessResult<List<Tattooing>> LoadTattooings(int domainId, List<Guid> tattooingIds)
        {
            // A null list throws before any session is opened, while an empty list is allowed
            // through and simply yields an empty result.
            if (tattooingIds == null)
            {
                throw new ArgumentNullException("tattooingIds");
            }

            // Value starts as an empty list, so callers get an empty list rather than null when no
            // id matches.
            BusinessResult<List<Tattooing>> result = new BusinessResult<List<Tattooing>>
            {
                Value = new List<Tattooing>(),
            };

            // The session is built on the result, so a database error ends up in result and turns
            // IsSuccess false; the loops below check that flag.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Selects the 21 columns that CreateTattooingEntity reads. The join on both
                // DomainId and Id keeps only the rows of the requested domain, and ids with no row
                // are silently skipped. There is no ORDER BY, so the list order is whatever the
                // server returns.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					SELECT tat.Id, tat.BreedingEventId, tat.DeliveryId, tat.TattooingNo, tat.EarTagNo, tat.RegisterNo, tat.SpecificNo
						 , tat.Sex, tat.IsStillborn, tat.IsCastrated, tat.IsDead, tat.IsRenewal, tat.IsSold, tat.PigletMortalityDate
						 , tat.PigletMortalityId, tat.GoodTeatsNumber, tat.BadTeatsNumber, tat.GoodLeftTeatsNumber, tat.GoodRightTeatsNumber
						 , tat.BadLeftTeatsNumber, tat.BadRightTeatsNumber
					FROM @tableIds t
					INNER JOIN PO.Tattooing tat ON t.DomainId = tat.DomainId AND t.Id = tat.Id"))
                {
                    // The parameter name "tableIds" must match @tableIds in the SQL text. The
                    // helper puts domainId on every row, and that value is the one matched against
                    // tat.DomainId.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tattooingIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Reading stops at the first failure, so a broken read never adds
                        // half-built entities after an error.
                        while (result.IsSuccess && dataReader.Read())
                        {
                            result.Value.Add(CreateTattooingEntity(dataReader));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure the partial list is emptied, so callers never see a mix of loaded
                    // and missing tattooings.
                    result.Value.Clear();
                }
            }

            return result;
        }

        /// <summary>
        /// Charger les numéros de tatoués par unité de production
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="tattooingNos">Liste des numéros de tatoués</param>
        /// <returns>Dictionnaire des numéros de tatoués par site</returns>
        public static BusinessResult<Dictionary<Guid, List<Tattooing>>> LoadTattooingNosByFarms(int domainId, List<string> tattooingNos)
        {
            if (tattooingNos == null)
            {
                throw new ArgumentNullException("tattooingNos");
            }

            // The dictionary is keyed by the farm id taken from the production unit of each
            // tattooing's breeding event; each value lists the matching tattooings of that farm.
            BusinessResult<Dictionary<Guid, List<Tattooing>>> result = new BusinessResult<Dictionary<Guid, List<Tattooing>>>
            {
                Value = new Dictionary<Guid, List<Tattooing>>()
            };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command is created with empty text and the SQL is assigned just below; the
                // parameters are added only after the text is in place.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    // Matches on the tattooing number (t.Value) rather than on an id, so one
                    // number can return several rows, from several farms or from several
                    // farrowings of one farm. The two extra joins exist only to reach
                    // ProductionUnit.FarmId.
                    dataAccessCommand.CommandText = @"
						SELECT tat.Id, tat.BreedingEventId, tat.DeliveryId, tat.TattooingNo, tat.EarTagNo, tat.RegisterNo, tat.SpecificNo
						     , tat.Sex, tat.IsStillborn, tat.IsCastrated, tat.IsDead, tat.IsRenewal, tat.IsSold, tat.PigletMortalityDate
						     , tat.PigletMortalityId, tat.GoodTeatsNumber, tat.BadTeatsNumber, tat.GoodLeftTeatsNumber, tat.GoodRightTeatsNumber
						     , tat.BadLeftTeatsNumber, tat.BadRightTeatsNumber, p.FarmId
						FROM @table t
							INNER JOIN PO.Tattooing tat ON t.DomainId = tat.DomainId AND t.Value = tat.TattooingNo
                            INNER JOIN PO.BreedingEvent b ON b.DomainId = tat.DomainId AND b.Id = tat.BreedingEventId
                            INNER JOIN PO.ProductionUnit p ON p.DomainId = b.DomainId AND p.Id = b.ProductionUnitId
						WHERE tat.DomainId = @domainId ";


                    // The string table parameter carries DomainId and Value columns; Value holds
                    // each requested tattooing number.
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, tattooingNos, "table"));
                    dataAccessCommand.SetParam("domainId", domainId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Success is checked once before reading, not on every row, so every row
                        // is read once the query has started.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid farmId = dataReader.GetGuidValue("farmId");

                                // Groups rows by farm. For example, the numbers "A" and "B" in
                                // farm F1 and "A" in farm F2 give {F1: [A, B], F2: [A]}.
                                if (!result.Value.ContainsKey(farmId))
                                {
                                    result.Value.Add(farmId, new List<Tattooing>());
                                }

                                result.Value[farmId].Add(CreateTattooingEntity(dataReader));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Chargement des portées
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Filtre de recherche</param>
        /// <param name="nbRecord">Nombre de portées à renvoyer</param>
        /// <param name="lastFarrowingId">Id de la dernière portée affiché pour recommencer le chargement à partir de cette portée</param>
        /// <returns>Portée entité</returns>
        public static PaginatedBusinessResult<Guid?, List<TattooingFarrowing>> LoadTattooingFarrowings(int domainId, Guid productionUnitId, FilterPeriodTattooingFarrowing filter, int nbRecord, Guid? lastFarrowingId)
        {
            // Only filter is checked for null; a nbRecord of zero or less and a null
            // lastFarrowingId go straight to the SQL.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // NextKey holds the id from which the next page starts. Value starts empty so a search
            // with no hits returns an empty list.
            PaginatedBusinessResult<Guid?, List<TattooingFarrowing>> result = new PaginatedBusinessResult<Guid?, List<TattooingFarrowing>> { Value = new List<TattooingFarrowing>() };
            // dicBreedingEvent maps each farrowing event id to the events kept for it;
            // lstBreedingEvent holds the farrowing ids of the current page in id order.
            Dictionary<Guid, List<BreedingEvent>> dicBreedingEvent = new Dictionary<Guid, List<BreedingEvent>>();
            List<Guid> lstBreedingEvent = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    // The first query pages farrowing event ids with TOP(@nbRecord) and keyset
                    // paging on bef.Id. The clauses added below must come in SQL order: joins
                    // first, then WHERE, then the AND filters, then ORDER BY.
                    dataAccessCommand.CommandText = @"
							SELECT Top(@nbRecord) bef.Id
							FROM PO.BreedingEvent bef ";
                    // The ProductionUnitBreeder join is added only when a sow register number is
                    // filtered, because the matching condition added later references pub. Both
                    // places test the same filter value and must stay in step.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowRegisterNo))
                    {
                        dataAccessCommand.CommandText += @" INNER JOIN PO.ProductionUnitBreeder pub ON pub.DomainId = bef.DomainId AND pub.BreederId = bef.BreederId ";
                    }
                    // The Tattooing join is always added, so only farrowings with at least one
                    // tattooing are listed. It yields one row per tattooing, so a farrowing with 3
                    // tattooings takes 3 of the TOP rows.
                    if (EnumerableHelper.IsNullOrEmpty(filter.TattooingNo))
                    {
                        dataAccessCommand.CommandText += @" 
                        INNER JOIN PO.Tattooing t ON t.DomainId = bef.DomainId AND t.BreedingEventId = bef.Id ";
                    }
                    else
                    {
                        // The number filter is a substring match: with "12", the numbers "A123"
                        // and "120" both match. The value is trimmed before it is bound.
                        dataAccessCommand.CommandText += @" 
                        INNER JOIN PO.Tattooing t ON t.DomainId = bef.DomainId AND t.BreedingEventId = bef.Id
                        AND t.TattooingNo like '%' +  @tattooingNo + '%' ";
                        dataAccessCommand.SetParam("tattooingNo", filter.TattooingNo.Trim());
                    }
                    // The Kind filter is built into the text as a literal taken from
                    // EnumHelper.GetDataValue, while the domain and unit are bound as parameters.
                    dataAccessCommand.CommandText += @" WHERE bef.DomainId = @domainId
							AND bef.ProductionUnitId = @productionUnitId
							AND bef.kind = '" + EnumHelper.GetDataValue(BreedingEventKind.Farrowing) + "' ";
                    dataAccessCommand.SetParam("nbRecord", nbRecord);
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);

                    if (filter.FarrowingStartDate.HasValue)
                    {
                        // DATEDIFF in days ignores the time of day, so the start bound includes
                        // the whole day. A start of 2 March and an event at 15:00 on 2 March give
                        // 0, and the event is kept.
                        dataAccessCommand.CommandText += @" AND DATEDIFF(DAY, @startDate, bef.EventDate) >= 0 ";
                        dataAccessCommand.SetParam("startDate", filter.FarrowingStartDate.Value);
                    }

                    if (filter.FarrowingEndDate.HasValue)
                    {
                        // The end bound also includes its whole day: an event on the end date
                        // gives a difference of 0 and is kept.
                        dataAccessCommand.CommandText += @" AND DATEDIFF(DAY, bef.EventDate, @endDate) >= 0 ";
                        dataAccessCommand.SetParam("endDate", filter.FarrowingEndDate.Value);
                    }

                    // The batch filter is applied only when GuidHelper.IsNullOrEmpty is false for
                    // FarrowingBatchId.
                    if (!GuidHelper.IsNullOrEmpty(filter.FarrowingBatchId))
                    {
                        dataAccessCommand.CommandText += @" AND bef.BatchId = @batchId ";
                        dataAccessCommand.SetParam("batchId", filter.FarrowingBatchId);
                    }

                    // Uses the pub alias that the conditional join above adds under the same test;
                    // the value is trimmed before it is bound.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowRegisterNo))
                    {
                        dataAccessCommand.CommandText += @" AND pub.RegisterNo = @sowRegisterNo ";
                        dataAccessCommand.SetParam("sowRegisterNo", filter.SowRegisterNo.Trim());
                    }

                    // Keyset paging: only ids strictly greater than the last id of the previous
                    // page are read, using SQL Server's uniqueidentifier ordering, which the ORDER
                    // BY below also uses.
                    if (!GuidHelper.IsNullOrEmpty(lastFarrowingId))
                    {
                        dataAccessCommand.CommandText += @" AND bef.Id > @lastFarrowingId ";
                        dataAccessCommand.SetParam("lastFarrowingId", lastFarrowingId);
                    }

                    // The ORDER BY must stay last and must sort on the same column as the >
                    // comparison, or pages would overlap or skip farrowings.
                    dataAccessCommand.CommandText += @" ORDER BY bef.Id";

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (result.IsSuccess && dataReader.Read())
                        {
                            lstBreedingEvent.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                // NextKey is computed from the raw row count before duplicates are removed. With
                // nbRecord 20, a full page of 20 rows sets NextKey to the id of the 20th row, and
                // 12 rows give null. Since rows repeat per tattooing, a full page may hold fewer
                // than 20 distinct farrowings; the next page still starts after the last id, so
                // the one farrowing left over from the page is not listed twice.
                result.NextKey = (lstBreedingEvent.Count != nbRecord) ? null : lstBreedingEvent.Last<Guid>();
                // Removes the repeats caused by the per-tattooing join, so each farrowing is
                // detailed only once.
                lstBreedingEvent = lstBreedingEvent.Distinct().ToList();

                // For every paged farrowing, reads all events of the same sow (BreederId) and the
                // same Parity, sorted per farrowing by EventDate. The date order matters to the
                // switch below, where a covering resets the list.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					SELECT t.Id as BreedingEventId, be.Id, be.BreederId, be.BatchId, be.EventDate, be.Kind, be.Parity, be.Nature, be.LocalizationId
					FROM @tableIds t
						INNER JOIN PO.BreedingEvent bef ON t.DomainId = bef.DomainId AND t.Id = bef.Id
						INNER JOIN PO.BreedingEvent be ON bef.DomainId = be.DomainId AND bef.BreederId = be.BreederId AND bef.Parity = be.Parity
					ORDER BY t.Id, be.EventDate "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, lstBreedingEvent, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Both locals are overwritten on every row and serve only as scratch
                        // values for the switch.
                        Guid breedingEvendId = new Guid();
                        BreedingEvent breedingEvent = new BreedingEvent();

                        while (result.IsSuccess && dataReader.Read())
                        {
                            breedingEvendId = dataReader.GetGuidValue("BreedingEventId");

                            // ajouter la dernière saillie/IA, la mise bas et les sevrages retenus à la liste dicBreedingEvent 
                            breedingEvent = CreateBreedingEntity(dataReader);

                            // Event kinds other than farrowing, weaning and covering fall through
                            // the switch and are ignored. Example for one farrowing: covering
                            // (Jan), covering (Feb), farrowing (Jun), weaning (Jul) give [Cov
                            // Jan], then [Cov Feb], then [Cov Feb, Farrowing], then [Cov Feb,
                            // Farrowing, Weaning].
                            switch (breedingEvent.Kind)
                            {
                                // // Mise bas
                                case BreedingEventKind.Farrowing:
                                    // The entry is created here when no covering was read
                                    // before this farrowing in date order.
                                    if (!dicBreedingEvent.ContainsKey(breedingEvendId))
                                    {
                                        dicBreedingEvent.Add(breedingEvendId, new List<BreedingEvent>());
                                    }
                                    dicBreedingEvent[breedingEvendId].Add(breedingEvent);
                                    break;
                                // Sevrage
                                case BreedingEventKind.Weaning:
                                    // Weanings whose Nature is RefusedAI are dropped; any other
                                    // weaning is appended after the events already kept.
                                    if (breedingEvent.Nature != BreedingEventNature.RefusedAI)
                                    {
                                        dicBreedingEvent[breedingEvendId].Add(breedingEvent);
                                    }
                                    break;
                                // Saillie/IA : seule la dernière est conservée
                                case BreedingEventKind.Covering:
                                    // A covering clears whatever was kept before, so only the
                                    // latest covering is kept, along with anything dated after it.
                                    if (dicBreedingEvent.ContainsKey(breedingEvendId))
                                    {
                                        dicBreedingEvent[breedingEvendId].Clear();
                                        dicBreedingEvent[breedingEvendId].Add(breedingEvent);
                                    }
                                    else
                                    {
                                        dicBreedingEvent.Add(breedingEvendId, new List<BreedingEvent>() { breedingEvent });
                                    }
                                    break;
                            }
                        }
                    }
                }

                // Only farrowings whose events were read are keys of dicBreedingEvent, and the
                // detail loader builds one entry per key.
                BusinessResult<List<TattooingFarrowing>> tattooingFarrowings = LoadTattooingFarrowingDetail(domainId, lstBreedingEvent, dicBreedingEvent);
                // Merge carries any error of the detail load into the paged result, so the
                // IsSuccess checks below see it.
                result.Merge(tattooingFarrowings);
                // Value is replaced only by a non-empty detail list; otherwise it keeps the empty
                // list created at the start.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingFarrowings.Value))
                {
                    result.Value = tattooingFarrowings.Value;
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure the list is replaced by an empty one; NextKey keeps the value
                    // computed above.
                    result.Value = new List<TattooingFarrowing>();
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement d'une portée
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="farrowingId">Id de la portée à charger</param>
        /// <param name="specificationId">Id du cahier des charges</param>
        /// <returns>TattooingFarrowing</returns>
        public static BusinessResult<TattooingFarrowing> LoadTattooingFarrowing(int specificationId, int domainId, Guid farmId, Guid productionUnitId, Guid farrowingId)
        {
            // Value starts as an empty TattooingFarrowing, so the cross-breed step below can
            // always read result.Value.
            BusinessResult<TattooingFarrowing> result = new BusinessResult<TattooingFarrowing> { Value = new TattooingFarrowing() };

            Dictionary<Guid, List<BreedingEvent>> dicBreedingEvent = new Dictionary<Guid, List<BreedingEvent>>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Single-farrowing version of the paged event query: all events of the same sow
                // and parity, sorted by date, without a table parameter.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					SELECT bef.Id as BreedingEventId, be.Id, be.BreederId, be.BatchId, be.EventDate, be.Kind, be.Parity, be.Nature, be.LocalizationId
					FROM PO.BreedingEvent bef
						INNER JOIN PO.BreedingEvent be ON bef.DomainId = be.DomainId AND bef.BreederId = be.BreederId AND bef.Parity = be.Parity
					WHERE bef.DomainId = @domainId AND bef.Id = @farrowingId
					ORDER BY be.EventDate "))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("farrowingId", farrowingId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        BreedingEvent breedingEvent = new BreedingEvent();
                        while (result.IsSuccess && dataReader.Read())
                        {
                            // ajouter la dernière saillie/IA, la mise bas et les sevrages retenus à la liste dicBreedingEvent 
                            breedingEvent = CreateBreedingEntity(dataReader);

                            // Applies the same rules as the paged loader, with every event filed
                            // under the requested farrowingId: the last covering resets the list,
                            // farrowings are appended and weanings other than RefusedAI are kept.
                            switch (breedingEvent.Kind)
                            {
                                // // Mise bas
                                case BreedingEventKind.Farrowing:
                                    dicBreedingEvent[farrowingId].Add(breedingEvent);
                                    break;
                                // Sevrage
                                case BreedingEventKind.Weaning:
                                    if (breedingEvent.Nature != BreedingEventNature.RefusedAI)
                                    {
                                        dicBreedingEvent[farrowingId].Add(breedingEvent);
                                    }
                                    break;
                                // Saillie/IA : seule la dernière est conservée
                                case BreedingEventKind.Covering:
                                    if (dicBreedingEvent.ContainsKey(farrowingId))
                                    {
                                        dicBreedingEvent[farrowingId].Clear();
                                        dicBreedingEvent[farrowingId].Add(breedingEvent);
                                    }
                                    else
                                    {
                                        dicBreedingEvent.Add(farrowingId, new List<BreedingEvent>() { breedingEvent });
                                    }
                                    break;
                            }
                        }
                    }
                }

                // The detail loader is called with a one-item id list, so it returns at most one
                // TattooingFarrowing.
                BusinessResult<List<TattooingFarrowing>> tattooingFarrowings = LoadTattooingFarrowingDetail(domainId, new List<Guid>() { farrowingId }, dicBreedingEvent);
                result.Merge(tattooingFarrowings);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(tattooingFarrowings.Value))
                {
                    // Index 0 is the only possible entry because a single farrowing id was passed
                    // in.
                    result.Value = tattooingFarrowings.Value[0];
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
                else
                {
                    // On failure the value is reset to an empty TattooingFarrowing; the
                    // ChildBreedId check below then sees an empty id.
                    result.Value = new TattooingFarrowing();
                }
            }

            // Runs after the session has been disposed. When the farrowing has no saved child
            // breed, this block tries to derive one from the cross-breed table.
            if (GuidHelper.IsNullOrEmpty(result.Value.ChildBreedId))
            {
                PreferenceInputProductionUnit preferenceInputProductionUnit = null;
                PreferenceService preferenceService = new PreferenceService();

                if (result.IsSuccess)
                {
                    if (result.IsSuccess)
                    {
                        // Loads the unit's input preferences for the given specification, farm and
                        // production unit; its errors are merged into the farrowing result.
                        BusinessResult<PreferenceInputProductionUnit> preference = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                        result.Merge(preference);
                        if (result.IsSuccess)
                        {
                            preferenceInputProductionUnit = preference.Value;
                        }
                    }
                }

                // When IsTattooingWithoutCrossBreed is set, no child breed is derived and
                // ChildBreedId stays empty.
                if (result.IsSuccess && !preferenceInputProductionUnit.IsTattooingWithoutCrossBreed)
                {
                    // Loads the cross-breeds of the production unit; the derivation goes on only
                    // if at least one exists.
                    BusinessResult<List<CrossBreed>> listeCrossBreed = CrossBreedDal.LoadCrossBreeds(domainId, productionUnitId, false);
                    result.Merge(listeCrossBreed);

                    if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(listeCrossBreed.Value))
                    {
                        // Récupérer la Race de la femelle
                        BusinessResult<List<Breeder>> brSow = BreederDAL.LoadBreeders(domainId, new List<Guid>() { result.Value.SowId });
                        // The sow comes from result.Value.SowId, which the detail loader filled
                        // from the farrowing's events.
                        result.Merge(brSow);
                        // A child breed can be derived only when the sow has a breed.
                        if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brSow.Value) && !GuidHelper.IsNullOrEmpty(brSow.Value[0].BreedId))
                        {
                            // A breed given on the covering itself (BoarBreedId) is used before
                            // the individual boars' breeds.
                            if (!GuidHelper.IsNullOrEmpty(result.Value.BoarBreedId))
                            {
                                // Récupérer les informations de la croisement qui correpond à la race de la femelle et la race du verrats
                                List<CrossBreed> croisements = listeCrossBreed.Value.Where(item => GuidHelper.IsEqual(item.MotherBreedId, brSow.Value[0].BreedId)
                                    && GuidHelper.IsEqual(item.FatherBreedId, result.Value.BoarBreedId) && item.Visible).ToList();

                                // Exactly one visible cross-breed must match. With zero matches,
                                // or two visible rows for the same mother and father breed,
                                // ChildBreedId stays empty.
                                if (!EnumerableHelper.IsNullOrEmpty(croisements) && croisements.Count == 1)
                                {
                                    result.Value.ChildBreedId = croisements[0].ChildBreedId;
                                }
                            }
                            else if (!GuidHelper.IsNullOrEmpty(result.Value.BoarId1))
                            {
                                // fatherBreedId keeps boar 1's breed only if boars 2 to 4 each
                                // have no breed or the same breed as boar 1. With breeds A, A,
                                // none, none the result is A; with A, B, none, none it becomes
                                // null.
                                Guid? fatherBreedId = result.Value.BreedIdBoar1;
                                fatherBreedId = (GuidHelper.IsNullOrEmpty(result.Value.BreedIdBoar2) || GuidHelper.IsEqual(result.Value.BreedIdBoar2, result.Value.BreedIdBoar1)) ? fatherBreedId : null;
                                fatherBreedId = (GuidHelper.IsNullOrEmpty(result.Value.BreedIdBoar3) || GuidHelper.IsEqual(result.Value.BreedIdBoar3, result.Value.BreedIdBoar1)) ? fatherBreedId : null;
                                fatherBreedId = (GuidHelper.IsNullOrEmpty(result.Value.BreedIdBoar4) || GuidHelper.IsEqual(result.Value.BreedIdBoar4, result.Value.BreedIdBoar1)) ? fatherBreedId : null;

                                // If boar 1 has no breed or the boars' breeds disagree, no child
                                // breed is derived.
                                if (!GuidHelper.IsNullOrEmpty(fatherBreedId))
                                {
                                    // Récupérer les informations de la croisement qui correpond à la race de la femelle et la race du mâle
                                    List<CrossBreed> croisements = listeCrossBreed.Value.Where(item => GuidHelper.IsEqual(item.MotherBreedId, brSow.Value[0].BreedId)
                                        && GuidHelper.IsEqual(item.FatherBreedId, fatherBreedId) && item.Visible).ToList();

                                    // Same rule as above: only a single visible match for the
                                    // sow's breed and the common boar breed is used.
                                    if (!EnumerableHelper.IsNullOrEmpty(croisements) && croisements.Count == 1)
                                    {
                                        result.Value.ChildBreedId = croisements[0].ChildBreedId;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        #region Private methodes

        /// <summary>
        /// Supprimer les Tattooing
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="tattooingIds">Id des tatoués à supprimer</param>
        /// <returns>Résultat de la suppression</returns>
        private static BusinessResult DeleteTattooings(int domainId, List<Guid> tattooingIds)
        {
            // Its only caller in this class, DeleteTattooingsNotFR, calls it while its own session
            // is open.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Remark values are removed before the tattooing rows they describe; if that step
                // fails, the rows are not deleted.
                BusinessResult deleteRemarkValuesResult = RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Tattooing, tattooingIds);
                result.Merge(deleteRemarkValuesResult);

                if (result.IsSuccess)
                {
                    // Deletes by Id, limited to the DomainId that the table parameter puts on
                    // every row.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
                        DELETE tat FROM PO.Tattooing tat
                        INNER JOIN @tableIds t ON tat.DomainId = t.DomainId AND tat.Id = t.Id"))
                    {
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tattooingIds, "tableIds"));
                        dataAccessCommand.ExecuteNonQuery();
                    }
                }

                // Completes only when both the remark deletion and the row deletion left the
                // result successful.
                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Supprime des tatoués non conformité chez fonctionnel association
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <returns>Le résultat</returns>
        internal static BusinessResult DeleteTattooingsNotFR(int domainId, Guid farmId)
        {
            // Collects the ids of the farm's tattooings whose numbers do not follow the expected
            // layout, then deletes them together with their remarks.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                List<Guid> tattooingIds = new List<Guid>();

                using (var dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    // A tattooing is selected when its number length differs from
                    // FrenchAdditionalNoLength, or when its first
                    // FrenchAdditionalNoSiteNumberLength characters differ from the site Number,
                    // or when the following FrenchAdditionalNoYearLength characters differ from
                    // the year of its breeding event. With a site part of length n, the year part
                    // is read from position n + 1.
                    dataAccessCommand.CommandText =
                    String.Format(CultureInfo.InvariantCulture, @"
					    SELECT tat.Id
					    FROM PO.Tattooing tat
						    INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
						    INNER JOIN PO.ProductionUnit pu ON be.DomainId = pu.DomainId AND be.ProductionUnitId = pu.Id
						    INNER JOIN PO.Site sit ON pu.DomainId = sit.DomainId AND pu.SiteId = sit.Id
					    WHERE pu.DomainId = @domainId
						    AND pu.FarmId = @farmId
						    AND (LEN(tat.TattooingNo) != {0}
						        OR SUBSTRING(tat.TattooingNo, 1, {1}) != sit.Number
						        OR SUBSTRING(tat.TattooingNo, {2}, {3}) != YEAR(be.EventDate)) ",
                        Constants.FrenchAdditionalNoLength,
                        Constants.FrenchAdditionalNoSiteNumberLength,
                        Constants.FrenchAdditionalNoSiteNumberLength + 1,
                        Constants.FrenchAdditionalNoYearLength);

                    // The constants are formatted into the text with the invariant culture; only
                    // the domain and the farm are bound as parameters.
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("farmId", farmId);

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (result.IsSuccess && dataReader.Read())
                        {
                            tattooingIds.Add(dataReader.GetGuidValue("Id"));
                        }
                    }
                }

                // The deletion is skipped if reading failed; DeleteTattooings removes the remark
                // values first and then the rows.
                if (result.IsSuccess)
                {
                    BusinessResult r = DeleteTattooings(domainId, tattooingIds);
                    result.Merge(r);
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement détail de les portées
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farrowingIds">Liste des portées à charger</param>
        /// <param name="breedingEvents">Evenements des portées</param>
        /// <returns>Portée entité</returns>
        private static BusinessResult<List<TattooingFarrowing>> LoadTattooingFarrowingDetail(int domainId, List<Guid> farrowingIds, Dictionary<Guid, List<BreedingEvent>> breedingEvents)
        {
            // The list stays empty when the dictionary has no keys; in that case the callers keep
            // their own default values.
            BusinessResult<List<TattooingFarrowing>> result = new BusinessResult<List<TattooingFarrowing>> { Value = new List<TattooingFarrowing>() };
            List<Guid> coveringIds = new List<Guid>();
            List<Guid> weaningsIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Gathers the covering and weaning ids of every farrowing so that each detail
                // table is read in a single query. The farrowing ids come from the farrowingIds
                // parameter instead.
                foreach (Guid farrowingId in breedingEvents.Keys)
                {
                    coveringIds.AddRange(breedingEvents[farrowingId].Where(item => item.Kind == BreedingEventKind.Covering).Select(item => item.Id));
                    weaningsIds.AddRange(breedingEvents[farrowingId].Where(item => item.Kind == BreedingEventKind.Weaning).Select(item => item.Id));
                }

                // Each sub-load runs only while the result is successful; a skipped one keeps a
                // BusinessResult whose Value was never set.
                var breedingCoverings = new BusinessResult<List<BreedingCovering>>();
                if (result.IsSuccess)
                {
                    breedingCoverings = LoadBreedingCoverings(domainId, coveringIds);
                    result.Merge(breedingCoverings);
                }

                var boars = new BusinessResult<List<BoarLookup>>();
                // Boars are loaded only when at least one covering was found.
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(breedingCoverings.Value))
                {
                    List<Guid> boarIds = new List<Guid>();
                    // Union merges the four boar slots and removes repeats, so a boar used on two
                    // coverings, or in two slots, is requested only once.
                    boarIds.AddRange(breedingCoverings.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.BoarId1)).Select(item => item.BoarId1.Value).Union(
                        breedingCoverings.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.BoarId2)).Select(item => item.BoarId2.Value)).Union(
                        breedingCoverings.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.BoarId3)).Select(item => item.BoarId3.Value)).Union(
                        breedingCoverings.Value.Where(item => !GuidHelper.IsNullOrEmpty(item.BoarId4)).Select(item => item.BoarId4.Value)));
                    boars = LoadBoars(domainId, boarIds);
                }

                var breedingFarrowings = new BusinessResult<List<BreedingFarrowing>>();
                if (result.IsSuccess)
                {
                    // Farrowing details are loaded for the farrowingIds parameter, and the loop
                    // below finds them by event id.
                    breedingFarrowings = LoadBreedingFarrowings(domainId, farrowingIds);
                    result.Merge(breedingFarrowings);
                }

                var breedingWeaninges = new BusinessResult<List<BreedingWeaning>>();
                if (result.IsSuccess)
                {
                    breedingWeaninges = LoadBreedingWeanings(domainId, weaningsIds);
                    result.Merge(breedingWeaninges);
                }

                var tattooings = new BusinessResult<Dictionary<Guid, List<Tattooing>>>();
                if (result.IsSuccess)
                {
                    // Loads the tattooings of every farrowing with their remarks, since
                    // isLoadRemark keeps its default value.
                    tattooings = LoadTattooingFromFarrowings(domainId, farrowingIds);
                    result.Merge(tattooings);
                }

                if (result.IsSuccess)
                {
                    TattooingFarrowing tattooingFarrowing = new TattooingFarrowing();
                    // Builds one TattooingFarrowing per dictionary key, in the dictionary's
                    // enumeration order; a farrowing with no entry in the dictionary produces
                    // nothing.
                    foreach (Guid farrowingId in breedingEvents.Keys)
                    {
                        tattooingFarrowing = new TattooingFarrowing();
                        tattooingFarrowing.BreedingEventId = farrowingId;

                        // Lactational weanings add to these running totals until a weaning of
                        // another nature writes them into the farrowing.
                        int weanedByNumber = 0;
                        int? weanedOfNumber = 0;

                        foreach (BreedingEvent breedingEvent in breedingEvents[farrowingId])
                        {
                            // Every event of one entry shares the sow and the parity, because the
                            // event queries joined on BreederId and Parity, so overwriting these
                            // values on each event gives the same result.
                            tattooingFarrowing.SowId = breedingEvent.BreederId;
                            tattooingFarrowing.Parity = breedingEvent.Parity.GetValueOrDefault();

                            switch (breedingEvent.Kind)
                            {
                                // Mise bas : Récupérer les nombres d'animaux
                                case BreedingEventKind.Farrowing:
                                    // The details are found by event id in the farrowing list
                                    // loaded above; all the counts are copied as they are.
                                    BreedingFarrowing breedingFarrowing = breedingFarrowings.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.Id));
                                    tattooingFarrowing.ChildBreedId = breedingFarrowing.ChildBreedId;
                                    tattooingFarrowing.FarrowingDate = breedingEvent.EventDate;
                                    tattooingFarrowing.BatchId = breedingEvent.BatchId;
                                    tattooingFarrowing.LivebornNumber = breedingFarrowing.LivebornNumber;
                                    tattooingFarrowing.StillbornNumber = breedingFarrowing.StillbornNumber;
                                    tattooingFarrowing.TotalBornNumber = breedingFarrowing.TotalBornNumber;
                                    tattooingFarrowing.MummifiedNumber = breedingFarrowing.MummifiedNumber;
                                    tattooingFarrowing.MaleLivebornNumber = breedingFarrowing.MaleLivebornNumber;
                                    tattooingFarrowing.FemaleLivebornNumber = breedingFarrowing.FemaleLivebornNumber;
                                    tattooingFarrowing.AdoptedNumber = breedingFarrowing.AdoptedNumber;
                                    tattooingFarrowing.RemovedNumber = breedingFarrowing.RemovedNumber;
                                    tattooingFarrowing.DeadNumber = breedingFarrowing.DeadNumber;
                                    tattooingFarrowing.KeptNumber = breedingFarrowing.KeptNumber;
                                    tattooingFarrowing.FarrowingLocalizationId = breedingFarrowing.LocalizationId;

                                    // The tattooings are split by sex and sorted by number. The
                                    // counts are null rather than 0 when a list is empty: 3
                                    // females and no males give FemalesTattooingNumber 3 and
                                    // MalesTattooingNumber null.
                                    if (tattooings.Value.ContainsKey(breedingFarrowing.Id))
                                    {
                                        tattooingFarrowing.FemalesTattooings = tattooings.Value[breedingFarrowing.Id]
                                            .Where(item => item.Sex == Sex.Female)
                                            .OrderBy(item => item.TattooingNo)
                                            .ToList();
                                        tattooingFarrowing.FemalesTattooingNumber = (tattooingFarrowing.FemalesTattooings.Count > 0) ? (int?)tattooingFarrowing.FemalesTattooings.Count : null;
                                        tattooingFarrowing.MalesTattooings = tattooings.Value[breedingFarrowing.Id]
                                            .Where(item => item.Sex == Sex.Male)
                                            .OrderBy(item => item.TattooingNo)
                                            .ToList();
                                        tattooingFarrowing.MalesTattooingNumber = (tattooingFarrowing.MalesTattooings.Count > 0) ? (int?)tattooingFarrowing.MalesTattooings.Count : null;
                                    }
                                    break;
                                // Sevrage : Récupérer les nombres d'animaux
                                case BreedingEventKind.Weaning:
                                    BreedingWeaning breedingWeaning = breedingWeaninges.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.Id));

                                    // Lactational weanings only add to the totals. A weaning of
                                    // any other nature sets the weaning date and adds the totals
                                    // so far: lactational 3 and 2, then a final 5, give
                                    // WeanedByNumber 10.
                                    if (breedingEvent.Nature == BreedingEventNature.Lactational)
                                    {
                                        weanedByNumber += breedingWeaning.WeanedByNumber;
                                        weanedOfNumber += breedingWeaning.WeanedOfNumber.GetValueOrDefault();
                                    }
                                    else
                                    {
                                        tattooingFarrowing.WeaningDate = breedingEvent.EventDate;
                                        tattooingFarrowing.WeanedByNumber = weanedByNumber + breedingWeaning.WeanedByNumber;
                                        // Adding a null WeanedOfNumber from the final weaning
                                        // makes the whole sum null: 4 accumulated plus a null
                                        // gives null.
                                        tattooingFarrowing.WeanedOfNumber = (weanedOfNumber == null) ? (int?)null : weanedOfNumber + breedingWeaning.WeanedOfNumber;
                                    }
                                    break;
                                // Saillie/IA : Récupérer la date, le type et les verrats
                                case BreedingEventKind.Covering:
                                    // The date, the covering type and the up to four boar ids come
                                    // from the covering that was kept for this farrowing.
                                    BreedingCovering breedingCovering = breedingCoverings.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, breedingEvent.Id));
                                    tattooingFarrowing.CoveringDate = breedingEvent.EventDate;
                                    tattooingFarrowing.CoveringTypeId = breedingCovering.CoveringTypeId;
                                    tattooingFarrowing.BoarBreedId = breedingCovering.BoarBreedId;
                                    tattooingFarrowing.BoarId1 = breedingCovering.BoarId1;
                                    tattooingFarrowing.BoarId2 = breedingCovering.BoarId2;
                                    tattooingFarrowing.BoarId3 = breedingCovering.BoarId3;
                                    tattooingFarrowing.BoarId4 = breedingCovering.BoarId4;
                                    // Each boar slot that holds an id is filled with that boar's
                                    // number and breed; the later child-breed derivation compares
                                    // those breeds.
                                    if (!GuidHelper.IsNullOrEmpty(tattooingFarrowing.BoarId1))
                                    {
                                        BoarLookup boarLookup = boars.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, tattooingFarrowing.BoarId1));
                                        tattooingFarrowing.AdditionalNoBoar1 = boarLookup.AdditionalNo;
                                        tattooingFarrowing.BreedIdBoar1 = boarLookup.BreedId;
                                    }
                                    if (!GuidHelper.IsNullOrEmpty(tattooingFarrowing.BoarId2))
                                    {
                                        BoarLookup boarLookup = boars.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, tattooingFarrowing.BoarId2));
                                        tattooingFarrowing.AdditionalNoBoar2 = boarLookup.AdditionalNo;
                                        tattooingFarrowing.BreedIdBoar2 = boarLookup.BreedId;
                                    }
                                    if (!GuidHelper.IsNullOrEmpty(tattooingFarrowing.BoarId3))
                                    {
                                        BoarLookup boarLookup = boars.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, tattooingFarrowing.BoarId3));
                                        tattooingFarrowing.AdditionalNoBoar3 = boarLookup.AdditionalNo;
                                        tattooingFarrowing.BreedIdBoar3 = boarLookup.BreedId;
                                    }
                                    if (!GuidHelper.IsNullOrEmpty(tattooingFarrowing.BoarId4))
                                    {
                                        BoarLookup boarLookup = boars.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, tattooingFarrowing.BoarId4));
                                        tattooingFarrowing.AdditionalNoBoar4 = boarLookup.AdditionalNo;
                                        tattooingFarrowing.BreedIdBoar4 = boarLookup.BreedId;
                                    }
                                    break;
                            }
                        }

                        // L'ajout du lot final au résultat
                        result.Value.Add(tattooingFarrowing);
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
        /// Chargement des informations des coverings
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="coveringIds">Coverings à charger</param>
        /// <returns>BreedingCovering List</returns>
        public static BusinessResult<List<BreedingCovering>> LoadBreedingCoverings(int domainId, List<Guid> coveringIds)
        {
            // Value stays unset until the very end and is assigned only on success, so a failed
            // call returns a null Value.
            BusinessResult<List<BreedingCovering>> br = new BusinessResult<List<BreedingCovering>>();
            List<BreedingCovering> listResult = new List<BreedingCovering>();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                BreedingCovering breedingCovering = new BreedingCovering();
                // The LEFT JOIN returns one row per boar, and a single row with a null BreederId
                // for a covering without boars. Sorting by event and OrderNo keeps each covering's
                // rows together and fills the boar slots in OrderNo order.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
						SELECT bc.BreedingEventId, bc.CoveringTypeId, bcb.BreederId, bc.BoarBreedId
						FROM @tableIds t 
							INNER JOIN PO.BreedingCovering bc ON t.DomainId = bc.DomainId AND t.Id = bc.BreedingEventId 
							LEFT JOIN PO.BreedingCoveringBoar bcb ON bc.DomainId = bcb.DomainId AND bc.BreedingEventId = bcb.BreedingEventId
							ORDER BY bcb.BreedingEventId, bcb.OrderNo "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, coveringIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        Guid idCovering;
                        while (br.IsSuccess && dataReader.Read())
                        {
                            idCovering = dataReader.GetGuidValue("BreedingEventId");
                            // Control break: when the event id changes, the covering built so far
                            // is stored and a fresh one is started. On the first row the Id is
                            // still empty, so nothing is stored.
                            if (!GuidHelper.IsNullOrEmpty(breedingCovering.Id) && breedingCovering.Id != idCovering)
                            {
                                listResult.Add(breedingCovering);
                                breedingCovering = new BreedingCovering();
                            }
                            breedingCovering.Id = idCovering;

                            // Type and boar breed are copied again from every row of the same
                            // covering; the values are the same on each of its rows.
                            breedingCovering.CoveringTypeId = dataReader.GetNullableValue<Guid>("CoveringTypeId");
                            breedingCovering.BoarBreedId = dataReader.GetNullableValue<Guid>("BoarBreedId");

                            // Each boar goes into the first free slot, so boars with OrderNo 1, 2
                            // and 3 land in slots 1 to 3. A fifth boar finds no free slot and is
                            // ignored.
                            if (dataReader.GetNullableValue<Guid>("BreederId").HasValue)
                            {
                                if (GuidHelper.IsNullOrEmpty(breedingCovering.BoarId1))
                                {
                                    breedingCovering.BoarId1 = dataReader.GetNullableValue<Guid>("BreederId");
                                }
                                else if (GuidHelper.IsNullOrEmpty(breedingCovering.BoarId2))
                                {
                                    breedingCovering.BoarId2 = dataReader.GetNullableValue<Guid>("BreederId");
                                }
                                else if (GuidHelper.IsNullOrEmpty(breedingCovering.BoarId3))
                                {
                                    breedingCovering.BoarId3 = dataReader.GetNullableValue<Guid>("BreederId");
                                }
                                else if (GuidHelper.IsNullOrEmpty(breedingCovering.BoarId4))
                                {
                                    breedingCovering.BoarId4 = dataReader.GetNullableValue<Guid>("BreederId");
                                }
                            }
                        }

                        // The last covering has no following row to trigger the store, so it is
                        // added here after the loop.
                        if (!GuidHelper.IsNullOrEmpty(breedingCovering.Id))
                        {
                            listResult.Add(breedingCovering);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                    br.Value = listResult;
                }
            }

            return br;
        }

        /// <summary>
        /// Chargement des informations des verrats
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="boarIds">verrats à charger</param>
        /// <returns>BoarLookup List</returns>
        public static BusinessResult<List<BoarLookup>> LoadBoars(int domainId, List<Guid> boarIds)
        {
            // Same pattern as LoadBreedingCoverings: the list is assigned to Value only on
            // success.
            BusinessResult<List<BoarLookup>> br = new BusinessResult<List<BoarLookup>>();
            List<BoarLookup> listResult = new List<BoarLookup>();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                BoarLookup boarLookup = new BoarLookup();
                // Reads each requested breeder once by id; ids with no breeder in the domain are
                // skipped.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
						SELECT b.Id, b.AdditionalNo, b.SpecificNo, b.BreedId
						FROM @tableIds t 
							INNER JOIN PO.Breeder b ON t.DomainId = b.DomainId AND t.Id = b.Id "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, boarIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (br.IsSuccess && dataReader.Read())
                        {
                            boarLookup = new BoarLookup();
                            boarLookup.Id = dataReader.GetGuidValue("Id");
                            boarLookup.BreedId = dataReader.GetGuidValue("BreedId");
                            boarLookup.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
                            boarLookup.SpecificNo = dataReader.GetStringValue("SpecificNo");
                            listResult.Add(boarLookup);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                    br.Value = listResult;
                }
            }

            return br;
        }

        /// <summary>
        /// Chargement des informations des portées
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farrowingIds">portées à charger</param>
        /// <returns>BreedingFarrowing List</returns>
        public static BusinessResult<List<BreedingFarrowing>> LoadBreedingFarrowings(int domainId, IEnumerable<Guid> farrowingIds)
        {
            BusinessResult<List<BreedingFarrowing>> br = new BusinessResult<List<BreedingFarrowing>>();
            List<BreedingFarrowing> listResult = new List<BreedingFarrowing>();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                BreedingFarrowing breedingFarrowing = new BreedingFarrowing();
                // One row per requested farrowing, joined with its BreedingEvent to get the sow,
                // the date and the localization; small integer columns are widened to int below.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
							SELECT bf.BreedingEventId, bf.LiveBorn, bf.StillBorn, bf.Mummified, bf.MaleLiveBorn, bf.Adopted
								, bf.Removed, bf.Dead, bf.Kept, bf.LiveBornWeight, bf.OperatorThirdId, bf.ChildBreedId
								, be.LocalizationId, be.EventDate, be.BreederId
							FROM @tableIds t 
								INNER JOIN PO.BreedingFarrowing bf ON t.DomainId = bf.DomainId AND t.Id = bf.BreedingEventId
								INNER JOIN PO.BreedingEvent be ON bf.DomainId = be.DomainId AND bf.BreedingEventId = be.Id "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (br.IsSuccess && dataReader.Read())
                        {
                            breedingFarrowing = new BreedingFarrowing();
                            breedingFarrowing.Id = dataReader.GetGuidValue("BreedingEventId");
                            breedingFarrowing.SowId = dataReader.GetGuidValue("BreederId");
                            breedingFarrowing.FarrowingDate = dataReader.GetValue<DateTime>("EventDate");
                            breedingFarrowing.LivebornNumber = (int)dataReader.GetValue<short>("Liveborn");
                            breedingFarrowing.StillbornNumber = (int)dataReader.GetValue<short>("Stillborn");
                            // The total counts live and stillborn piglets only: 12 live and 2
                            // stillborn give 14, whatever the mummified count.
                            breedingFarrowing.TotalBornNumber = breedingFarrowing.LivebornNumber + breedingFarrowing.StillbornNumber;
                            breedingFarrowing.MummifiedNumber = (int?)dataReader.GetNullableValue<short>("Mummified");
                            breedingFarrowing.MaleLivebornNumber = (int?)dataReader.GetNullableValue<short>("MaleLiveborn");
                            // The female count is derived only when the male count is known: 12
                            // live and 5 male give 7; otherwise it stays unset.
                            if (breedingFarrowing.MaleLivebornNumber != null)
                            {
                                breedingFarrowing.FemaleLivebornNumber = breedingFarrowing.LivebornNumber - (int)breedingFarrowing.MaleLivebornNumber;
                            }
                            breedingFarrowing.AdoptedNumber = (int)dataReader.GetValue<short>("Adopted");
                            breedingFarrowing.RemovedNumber = (int)dataReader.GetValue<short>("Removed");
                            breedingFarrowing.DeadNumber = (int)dataReader.GetValue<short>("Dead");
                            breedingFarrowing.KeptNumber = (int?)dataReader.GetNullableValue<short>("Kept");
                            breedingFarrowing.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");
                            breedingFarrowing.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
                            listResult.Add(breedingFarrowing);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                    br.Value = listResult;
                }
            }

            return br;
        }

        /// <summary>
        /// Chargement des informations des sevrages
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="weaningIds">weanings à charger</param>
        /// <returns>BreedingWeaning </returns>
        public static BusinessResult<List<BreedingWeaning>> LoadBreedingWeanings(int domainId, List<Guid> weaningIds)
        {
            // Returns null Value on failure, like the other detail loaders, since listResult is
            // assigned only on success.
            BusinessResult<List<BreedingWeaning>> br = new BusinessResult<List<BreedingWeaning>>();
            List<BreedingWeaning> listResult = new List<BreedingWeaning>();

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                BreedingWeaning breedingWeaning = new BreedingWeaning();

                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
						SELECT bw.BreedingEventId, bw.WeanedBy, bw.WeanedOf
						FROM @tableIds t 
							INNER JOIN PO.BreedingWeaning bw ON t.DomainId = bw.DomainId AND t.Id = bw.BreedingEventId "))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (br.IsSuccess && dataReader.Read())
                        {
                            breedingWeaning = new BreedingWeaning();
                            breedingWeaning.Id = dataReader.GetGuidValue("BreedingEventId");
                            // WeanedBy is required and widened to int; WeanedOf may be null, which
                            // LoadTattooingFarrowingDetail keeps when it sums weanings.
                            breedingWeaning.WeanedByNumber = (int)dataReader.GetValue<short>("WeanedBy");
                            breedingWeaning.WeanedOfNumber = (int?)dataReader.GetNullableValue<short>("WeanedOf");
                            listResult.Add(breedingWeaning);
                        }
                    }
                }

                if (br.IsSuccess)
                {
                    session.Complete();
                    br.Value = listResult;
                }
            }

            return br;
        }

        /// <summary>
        /// Mappe les propriétés d'une entité a partir du DataReader passé en paramètre.
        /// </summary>
        /// <param name="dataReader">DataReader à mapper</param>
        /// <returns>breedingEvent </returns>
        private static BreedingEvent CreateBreedingEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of the event queries; Kind and Nature are read as string codes and
            // turned into enum values by EnumHelper, and Parity is read as a small integer.
            return new BreedingEvent()
            {
                Id = dataReader.GetGuidValue("Id"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                BatchId = dataReader.GetGuidValue("BatchId"),
                EventDate = dataReader.GetValue<DateTime>("EventDate"),
                Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind")),
                Parity = (int)dataReader.GetValue<short>("Parity"),
                Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature")),
                LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId"),
            };
        }

        /// <summary>
        /// chager les tatooqués à  partir des Portées
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farrowingIds">portées</param>
        /// <param name="isLoadRemark">Remark to load</param>
        /// <returns>listes des tatooqués pour ces portées</returns>
        public static BusinessResult<Dictionary<Guid, List<Tattooing>>> LoadTattooingFromFarrowings(int domainId, IEnumerable<Guid> farrowingIds, bool isLoadRemark = true)
        {
            // Keyed by farrowing event id; farrowings without tattooings get no key, so callers
            // check ContainsKey.
            BusinessResult<Dictionary<Guid, List<Tattooing>>> result = new BusinessResult<Dictionary<Guid, List<Tattooing>>>();
            result.Value = new Dictionary<Guid, List<Tattooing>>();

            // The ids are collected while reading so that all the remarks can be fetched in one
            // RemarkDal call.
            List<Guid> tattooingIds = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Sorted by farrowing and then by tattooing number, so each list is already in
                // number order.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					SELECT tat.Id, tat.BreedingEventId, tat.DeliveryId, tat.TattooingNo, tat.EarTagNo, tat.RegisterNo, tat.SpecificNo
						, tat.Sex, tat.IsStillborn, tat.IsCastrated, tat.IsDead, tat.IsRenewal, tat.IsSold, tat.PigletMortalityDate
						, tat.PigletMortalityId, tat.GoodTeatsNumber, tat.BadTeatsNumber, tat.GoodLeftTeatsNumber, tat.GoodRightTeatsNumber
						, tat.BadLeftTeatsNumber, tat.BadRightTeatsNumber
					FROM @tableIds t
						INNER JOIN PO.Tattooing tat
							ON t.DomainId = tat.DomainId AND t.Id = tat.BreedingEventId
					ORDER BY tat.BreedingEventId, tat.TattooingNo"))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        Dictionary<Guid, List<Tattooing>> dicTattooingFarrowing = new Dictionary<Guid, List<Tattooing>>();

                        while (result.IsSuccess && dataReader.Read())
                        {
                            Guid farrowingId = dataReader.GetGuidValue("BreedingEventId");
                            Tattooing tattooing = new Tattooing();
                            tattooing = CreateTattooingEntity(dataReader);
                            // Adds to the farrowing's list, or creates that list with this first
                            // tattooing.
                            if (dicTattooingFarrowing.ContainsKey(farrowingId))
                            {
                                dicTattooingFarrowing[farrowingId].Add(tattooing);
                            }
                            else
                            {
                                dicTattooingFarrowing.Add(dataReader.GetGuidValue("BreedingEventId"), new List<Tattooing> { tattooing });
                            }

                            tattooingIds.Add(tattooing.Id);
                        }

                        // The dictionary replaces Value even when reading stopped on an error.
                        result.Value = dicTattooingFarrowing;
                    }
                }

                // Callers that only need ids or numbers can pass false and skip the remark query.
                if (isLoadRemark)
                {
                    BusinessResult<Dictionary<Guid, RemarkValues>> remarkValuesResult = new BusinessResult<Dictionary<Guid, RemarkValues>>();
                    // Loads the TattooingLiterature remarks for every tattooing read above, keyed
                    // by tattooing id.
                    remarkValuesResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Tattooing, RemarkSubConceptKind.TattooingLiterature, tattooingIds);
                    result.Merge(remarkValuesResult);

                    if (result.IsSuccess)
                    {
                        foreach (Guid bef in result.Value.Keys)
                        {
                            foreach (Tattooing tattooing in result.Value[bef])
                            {
                                // Remark values are attached only to tattooings that have them;
                                // the sub-concept below is set on every tattooing either way.
                                if (remarkValuesResult.Value.ContainsKey(tattooing.Id))
                                {
                                    tattooing.RemarkValues = remarkValuesResult.Value[tattooing.Id];
                                }

                                // Males get TattooingLiteratureMale; any other Sex value gets
                                // TattooingLiteratureFemale.
                                if (tattooing.Sex == Sex.Male)
                                {
                                    tattooing.RemarkValues.SubConceptKind = RemarkSubConceptKind.TattooingLiteratureMale;
                                }
                                else
                                {
                                    tattooing.RemarkValues.SubConceptKind = RemarkSubConceptKind.TattooingLiteratureFemale;
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Mappe les propriétés d'une entité a partir du DataReader passé en paramètre.
        /// </summary>
        /// <param name="dataReader">Le data reader</param>
        /// <returns>L'entité</returns>
        private static Tattooing CreateTattooingEntity(DataAccessReaderResult dataReader)
        {
            // Maps the 21 tattooing columns; Sex is read as a string code and turned into an enum
            // value, and the flags are read as non-null booleans.
            Tattooing res = new Tattooing()
            {
                Id = dataReader.GetGuidValue("Id"),
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                DeliveryId = dataReader.GetGuidValue("DeliveryId"),
                TattooingNo = dataReader.GetStringValue("TattooingNo"),
                EarTagNo = dataReader.GetStringValue("EarTagNo"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                Sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex")),
                IsStillborn = dataReader.GetValue<bool>("IsStillborn"),
                IsCastrated = dataReader.GetValue<bool>("IsCastrated"),
                IsDead = dataReader.GetValue<bool>("IsDead"),
                IsRenewal = dataReader.GetValue<bool>("IsRenewal"),
                IsSold = dataReader.GetValue<bool>("IsSold"),
                PigletMortalityDate = dataReader.GetNullableValue<DateTime>("PigletMortalityDate"),
                PigletMortalityId = dataReader.GetNullableValue<Guid>("PigletMortalityId"),
            };

            // The teat counts are nullable small integers widened to int?; a database NULL stays
            // null rather than becoming 0.
            short? goodTeatsNumber = dataReader.GetNullableValue<short>("GoodTeatsNumber");
            res.GoodTeatsNumber = (goodTeatsNumber == null) ? null : (int?)goodTeatsNumber;

            short? badTeatsNumber = dataReader.GetNullableValue<short>("BadTeatsNumber");
            res.BadTeatsNumber = (badTeatsNumber == null) ? null : (int?)badTeatsNumber;

            short? goodLeftTeatsNumber = dataReader.GetNullableValue<short>("GoodLeftTeatsNumber");
            res.GoodLeftTeatsNumber = (goodLeftTeatsNumber == null) ? null : (int?)goodLeftTeatsNumber;

            short? goodRightTeatsNumber = dataReader.GetNullableValue<short>("GoodRightTeatsNumber");
            res.GoodRightTeatsNumber = (goodRightTeatsNumber == null) ? null : (int?)goodRightTeatsNumber;

            short? badLeftTeatsNumber = dataReader.GetNullableValue<short>("BadLeftTeatsNumber");
            res.BadLeftTeatsNumber = (badLeftTeatsNumber == null) ? null : (int?)badLeftTeatsNumber;

            short? badRightTeatsNumber = dataReader.GetNullableValue<short>("BadRightTeatsNumber");
            res.BadRightTeatsNumber = (badRightTeatsNumber == null) ? null : (int?)badRightTeatsNumber;

            return res;
        }

        /// <summary>
        /// Chager les informations des truies pour tatouage
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farrowingIds">Portées à charger</param>
        /// <returns>Liste des truies</returns>
        public static BusinessResult<List<TattooingSow>> LoadTattooingSows(int domainId, List<Guid> farrowingIds)
        {
            BusinessResult<List<TattooingSow>> br = new BusinessResult<List<TattooingSow>>
            {
                Value = new List<TattooingSow>()
            };

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Sow details for the given farrowing events. IsTattooed is always false here,
                // unlike the search overload. The ProductionUnitBreeder join needs a row for the
                // event's unit and sow; events without one are left out.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@" 
					SELECT be.Id as BreedingEventId, be.BreederId AS SowId, pub.RegisterNo, b.AdditionalNo, b.SpecificNo, be.Parity
						, be.EventDate AS FarrowingDate, cast(0 as bit) AS IsTattooed, b.BreedId As SowBreedId
					FROM @table t
						INNER JOIN PO.BreedingEvent be ON t.DomainId = be.DomainId AND t.Id = be.Id
						INNER JOIN PO.ProductionUnitBreeder pub ON be.DomainId = pub.DomainId AND be.ProductionUnitId = pub.ProductionUnitId AND be.BreederId = pub.BreederId
						INNER JOIN PO.Breeder b ON pub.DomainId = b.DomainId AND pub.BreederId = b.Id
					WHERE be.DomainId = @domainId "))
                {
                    // domainId is bound both as @domainId for the WHERE clause and as the DomainId
                    // of each table row.
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (br.IsSuccess && dataReader.Read())
                        {
                            br.Value.Add(CreateTattooingSowEntity(dataReader));
                        }
                    }

                }

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Chager les informations des truies en fonction d'une recherche pour tatouage
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="text">texte à rechercher</param>
        /// <param name="nbRecord">nombre de résultat à responder</param>
        /// <returns>Liste des truies</returns>
        public static BusinessResult<List<TattooingSow>> LoadTattooingSows(int domainId, Guid productionUnitId, string text, int nbRecord)
        {
            BusinessResult<List<TattooingSow>> br = new BusinessResult<List<TattooingSow>>
            {
                Value = new List<TattooingSow>()
            };

            // A null or empty search text throws before any session is opened.
            if (EnumerableHelper.IsNullOrEmpty(text))
            {
                throw new ArgumentNullException("text");
            }

            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Searches the unit's sows still present (OutPutDate IS NULL) whose register
                // number starts with the text, and returns each of their farrowings. IsTattooed is
                // true when the farrowing has at least one tattooing. Rows of one sow share its
                // register number, so they sort together.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @" 
					SELECT be.Id as BreedingEventId, be.BreederId AS SowId, pub.RegisterNo, b.AdditionalNo, b.SpecificNo, be.Parity
						, be.EventDate AS FarrowingDate, cast(ISNULL(tat.IsUsed, 0) as bit) AS IsTattooed, b.BreedId As SowBreedId
					FROM PO.Livestock l 
						INNER JOIN PO.ProductionUnitBreeder pub ON l.DomainId = pub.DomainId AND l.ProductionUnitId = pub.ProductionUnitId AND l.BreederId = pub.BreederId 
						INNER JOIN PO.BreedingEvent be ON be.DomainId = l.DomainId AND be.ProductionUnitId = l.ProductionUnitId AND be.BreederId = l.BreederId 
						INNER JOIN PO.Breeder b ON pub.DomainId = b.DomainId AND pub.BreederId = b.Id
						OUTER APPLY (SELECT TOP(1) 1 AS IsUsed FROM PO.Tattooing t WHERE t.DomainId = be.DomainId AND t.BreedingEventId = be.Id) AS tat
					WHERE l.DomainId = @domainId 
						AND l.ProductionUnitId = @productionUnitId
						AND l.OutPutDate IS NULL
						AND be.Kind = '{0}'
						AND LEFT(pub.RegisterNo, @length) = @text
					ORDER BY pub.RegisterNo", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    // The prefix length is bound separately: with text "FR12", @length is 4, so
                    // LEFT(RegisterNo, 4) must equal "FR12".
                    dataAccessCommand.SetParam("length", text.Length);
                    dataAccessCommand.SetParam("text", text);

                    Guid? sowId = null;

                    int cpt = 0;
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // cpt counts distinct sows and goes up by one each time SowId differs from
                        // the previous row; the check runs after Read has already moved to the
                        // next row.
                        while (br.IsSuccess && dataReader.Read() && cpt <= nbRecord)
                        {
                            if (sowId == null || sowId != dataReader.GetGuidValue("SowId"))
                            {
                                sowId = dataReader.GetGuidValue("SowId");
                                cpt++;
                            }

                            br.Value.Add(CreateTattooingSowEntity(dataReader));
                        }
                    }
                }

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Mappe les propriétés d'une entité a partir du DataReader passé en paramètre.
        /// </summary>
        /// <param name="dataReader">Le data reader</param>
        /// <returns>L'entité</returns>
        private static TattooingSow CreateTattooingSowEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of either LoadTattooingSows query; SowBreedId may be null, and
            // IsTattooed comes from the computed bit column.
            return new TattooingSow()
            {
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                SowId = dataReader.GetGuidValue("SowId"),
                RegisterNo = dataReader.GetStringValue("RegisterNo"),
                AdditionalNo = dataReader.GetStringValue("AdditionalNo"),
                SpecificNo = dataReader.GetStringValue("SpecificNo"),
                SowBreedId = dataReader.GetNullableValue<Guid>("SowBreedId"),
                Parity = (int)dataReader.GetValue<short>("Parity"),
                FarrowingDate = dataReader.GetValue<DateTime>("FarrowingDate"),
                IsTattooed = dataReader.GetValue<bool>("IsTattooed"),
            };
        }

        /// <summary>
        /// Vérifier si le numéro du tatoué existe déjà dans l'exploitation
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="tattooeds">Le tatoué à vérifié.</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult<List<Guid>> ExistTattooingNos(int domainId, Guid farmId, IEnumerable<Tattooing> tattooeds)
        {
            // Returns the ids of candidate tattooings whose number is already taken within the
            // farm; an empty list means no conflict.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The first part matches a candidate's number against the AdditionalNo of the
                // farm's breeders, only for candidates with IsRenewal = 0. The second part matches
                // it against the tattooings of other farrowings of the farm, excluding the
                // candidate itself. Numbers repeated within the same farrowing are not reported,
                // and UNION lists each id once.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @"
					-- Reproducteur de l'exploitation (pour les tatoués non auto-renouvelé)
					SELECT t.Id
					FROM @table t
						INNER JOIN PO.Breeder b 
							ON b.DomainId = t.DomainId 
					WHERE b.DomainId = @domainId
						AND b.FarmId = @farmId 
						AND b.AdditionalNo = t.TattooingNo 
						AND t.IsRenewal = 0
					UNION
					-- Tatoué de l'exploitation
					SELECT t.Id
					FROM PO.ProductionUnit p
						INNER JOIN PO.BreedingEvent e
							ON p.DomainId = e.DomainId 
							AND p.Id = e.ProductionUnitId
						INNER JOIN PO.Tattooing tat 
							ON tat.DomainId = e.DomainId 
							AND tat.BreedingEventId = e.Id
						INNER JOIN @table t
							ON t.DomainId = tat.DomainId 
							AND t.Id != tat.Id 
					WHERE p.DomainId = @domainId
						AND p.FarmId = @farmId
						AND e.Kind = '{0}'
						AND tat.BreedingEventId != t.BreedingEventId
						AND tat.TattooingNo = t.TattooingNo ", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("farmId", farmId);
                    // All the candidates are sent, each row carrying the farrowing and the renewal
                    // flag that the SQL compares.
                    dataAccessCommand.Parameters.Add(CreateTableTattooingSqlParameter(domainId, tattooeds.ToList(), "table"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (result.IsSuccess && dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("Id"));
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
        /// Vérifier si le N° spécifique existe déjà dans l'exploitation
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="tattooeds">Le tatoué à vérifié.</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult<List<Guid>> ExistSpecificNos(int domainId, Guid farmId, IEnumerable<Tattooing> tattooeds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>
            {
                Value = new List<Guid>()
            };


            result.Value = new List<Guid>();

            // When no candidate has a specific number, no query runs and the empty list is
            // returned.
            if (tattooeds.Any(item => !EnumerableHelper.IsNullOrEmpty(item.SpecificNo)))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Same two-part check as ExistTattooingNos, on SpecificNo: breeders of the
                    // farm for candidates that are not renewals, then tattooings of other
                    // farrowings of the farm.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @"
					SELECT t.Id
					FROM @table t
					INNER JOIN PO.Breeder b ON b.DomainId = t.DomainId AND b.FarmId = @FarmId AND b.SpecificNo = t.SpecificNo
					WHERE t.IsRenewal = 0
					UNION
					SELECT t.Id
					FROM PO.ProductionUnit p
						INNER JOIN PO.BreedingEvent e
							ON p.DomainId = e.DomainId 
							AND p.Id = e.ProductionUnitId
						INNER JOIN PO.Tattooing tat 
							ON tat.DomainId = e.DomainId 
							AND tat.BreedingEventId = e.Id
						INNER JOIN @table t
							ON t.DomainId = tat.DomainId 
							AND t.Id != tat.Id 
					WHERE p.DomainId = @domainId
						AND p.FarmId = @farmId
						AND e.Kind = '{0}'
						AND tat.BreedingEventId != t.BreedingEventId
						AND tat.SpecificNo = t.SpecificNo ", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                    {
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("farmId", farmId);
                        // Only candidates with a specific number are sent, so empty values never
                        // match one another.
                        dataAccessCommand.Parameters.Add(CreateTableTattooingSqlParameter(domainId, tattooeds.Where(item => !EnumerableHelper.IsNullOrEmpty(item.SpecificNo)).ToList(), "table"));

                        using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                        {
                            while (result.IsSuccess && dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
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
        /// Vérifier si le numéro d'identification d'origine FR n'existe pas déjà dans la base de données
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production.</param>
        /// <param name="tattooeds">Le tatoué à vérifié</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult<List<Guid>> ExistEarTagNos(int domainId, Guid productionUnitId, IEnumerable<Tattooing> tattooeds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>
            {
                Value = new List<Guid>()
            };

            result.Value = new List<Guid>();


            // Vérifier s'il y a un ou plusieurs éléments dans la liste des numéros d'oeilletés
            if (tattooeds.Any(item => !EnumerableHelper.IsNullOrEmpty(item.EarTagNo)))
            {
                // The scope here is the production unit, not the farm: the ear tags of its
                // breeders and those of tattooings on its farrowings.
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Ear tags of the unit's breeders are checked only for candidates that are not
                    // renewals; tattooings of other farrowings in the unit are checked for all
                    // candidates.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @"
					SELECT t.Id
					FROM @table t
					INNER JOIN PO.ProductionUnitBreeder pb ON pb.DomainId = t.DomainId AND pb.EarTagNo = t.EarTagNo
					WHERE pb.ProductionUnitId = @productionUnitId AND t.IsRenewal = 0
					UNION
					SELECT t.Id
					FROM PO.ProductionUnit p
						INNER JOIN PO.BreedingEvent e
							ON p.DomainId = e.DomainId 
							AND p.Id = e.ProductionUnitId
						INNER JOIN PO.Tattooing tat 
							ON tat.DomainId = e.DomainId 
							AND tat.BreedingEventId = e.Id
						INNER JOIN @table t
							ON t.DomainId = tat.DomainId 
							AND t.Id != tat.Id 
					WHERE p.DomainId = @domainId
						AND p.Id = @productionUnitId
						AND e.Kind = '{0}'
						AND tat.BreedingEventId != t.BreedingEventId
						AND t.EarTagNo = tat.EarTagNo ", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                    {
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                        // Only candidates with an ear tag are sent, so empty values never count as
                        // duplicates.
                        dataAccessCommand.Parameters.Add(CreateTableTattooingSqlParameter(domainId, tattooeds.Where(item => !EnumerableHelper.IsNullOrEmpty(item.EarTagNo)).ToList(), "table"));

                        using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                        {
                            while (result.IsSuccess && dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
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
        /// Nettoyer les doublons numéro d'oilleté d'un élevage
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="earTagNos">Numéros à nettoyer</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult UpdateDoubleEarTagNos(int domainId, Guid productionUnitId, Dictionary<Guid, string> earTagNos)
        {
            BusinessResult result = new BusinessResult();

            // A null or empty dictionary returns success without opening a session.
            if (!EnumerableHelper.IsNullOrEmpty(earTagNos))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Clears EarTagNo on every farrowing tattooing of the unit that carries a
                    // listed value, except the tattooing whose id is that entry's key. With {X:
                    // "123"}, X keeps "123" and every other tattooing with "123" gets NULL.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @"
						UPDATE tat
							SET tat.EarTagNo = NULL
						FROM PO.BreedingEvent e
							INNER JOIN PO.Tattooing tat 
								ON tat.DomainId = e.DomainId 
								AND tat.BreedingEventId = e.Id
							INNER JOIN @table t
								ON t.DomainId = tat.DomainId 
								AND t.Id != tat.Id 
						WHERE e.DomainId = @domainId
							AND e.ProductionUnitId = @productionUnitId
							AND e.Kind = '{0}'
							AND t.Value = tat.EarTagNo ", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                    {
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("productionUnitId", productionUnitId);

                        // The dictionary overload puts the key in the Id column and the string in
                        // the Value column, which the SQL reads as t.Id and t.Value.
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, earTagNos, "table"));
                        dataAccessCommand.ExecuteNonQuery();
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
        /// Nettoyer les doublons Numero spécifique d'un élevage
        /// </summary>
        /// <param name="domainId">L'identifiant du domaine.</param>
        /// <param name="farmId">L'identifiant de la ferme.</param>
        /// <param name="specificNos">Numéros à nettoyer</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult UpdateDoubleSpecificNos(int domainId, Guid farmId, Dictionary<Guid, string> specificNos)
        {
            BusinessResult result = new BusinessResult();

            // An empty or null dictionary returns success without touching the database.
            if (!EnumerableHelper.IsNullOrEmpty(specificNos))
            {
                using (PODataAccessSession session = new PODataAccessSession(result))
                {
                    // Same clearing as UpdateDoubleEarTagNos, but on SpecificNo and across all the
                    // production units of the farm.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(String.Format(CultureInfo.InvariantCulture, @"
						UPDATE tat
							SET tat.SpecificNo = NULL
						FROM PO.ProductionUnit p
							INNER JOIN PO.BreedingEvent e
								ON p.DomainId = e.DomainId 
								AND p.Id = e.ProductionUnitId
							INNER JOIN PO.Tattooing tat 
								ON tat.DomainId = e.DomainId 
								AND tat.BreedingEventId = e.Id
							INNER JOIN @table t
								ON t.DomainId = tat.DomainId 
								AND t.Id != tat.Id 
						WHERE p.DomainId = @domainId
							AND p.FarmId = @farmId
							AND e.Kind = '{0}'
							AND t.Value = tat.SpecificNo ", EnumHelper.GetDataValue(BreedingEventKind.Farrowing))))
                    {
                        dataAccessCommand.SetParam("domainId", domainId);
                        dataAccessCommand.SetParam("farmId", farmId);

                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, specificNos, "table"));
                        dataAccessCommand.ExecuteNonQuery();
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
        /// Modifier une portée pour l'ajouts des tatoués
        /// </summary>
        /// <param name="domainId">Id du domain</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="tattooingFarrowing">Portée à modifier</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult UpdateTattooingFarrowing(int domainId, Guid farmId, TattooingFarrowing tattooingFarrowing)
        {
            // A null farrowing throws before any session is opened.
            if (tattooingFarrowing == null)
            {
                throw new ArgumentNullException("tattooingFarrowing");
            }

            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // One batch first saves the farrowing's child breed, then merges the tattooings.
                // Rows matched by Id are updated, except for BreedingEventId; new ids are inserted
                // with @domainId; rows of this farrowing missing from the source are deleted. With
                // A, B and C stored and A and D sent, A is updated, D inserted, and B and C
                // deleted.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					UPDATE PO.BreedingFarrowing
						SET ChildBreedId = @childBreedId
					WHERE DomainId = @domainId AND BreedingEventId = @id; 

					MERGE PO.Tattooing AS target
					USING (SELECT DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
						, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
						, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber FROM @tableTattooings) 

					AS source (DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
						, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
						, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber)
						ON target.DomainId = @domainId and target.Id = source.Id

					WHEN MATCHED THEN 
						UPDATE SET target.DeliveryId = source.DeliveryId, target.TattooingNo = source.TattooingNo, target.EarTagNo = source.EarTagNo
							, target.RegisterNo = source.RegisterNo, target.SpecificNo = source.SpecificNo, target.Sex = source.Sex
							, target.IsStillborn = source.IsStillborn, target.IsCastrated = source.IsCastrated, target.IsDead = source.IsDead
							, target.IsRenewal = source.IsRenewal, target.IsSold = source.IsSold, target.PigletMortalityDate = source.PigletMortalityDate
							, target.PigletMortalityId = source.PigletMortalityId, target.GoodTeatsNumber = source.GoodTeatsNumber
							, target.BadTeatsNumber = source.BadTeatsNumber, target.GoodLeftTeatsNumber = source.GoodLeftTeatsNumber
							, target.GoodRightTeatsNumber = source.GoodRightTeatsNumber, target.BadLeftTeatsNumber = source.BadLeftTeatsNumber
							, target.BadRightTeatsNumber = source.BadRightTeatsNumber
					
					WHEN NOT MATCHED BY target THEN
						INSERT (DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
							, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
							, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber)
						VALUES (@domainId, source.Id, source.BreedingEventId, source.DeliveryId, source.TattooingNo, source.EarTagNo, source.RegisterNo
							, source.SpecificNo, source.Sex, source.IsStillborn, source.IsCastrated, source.IsDead, source.IsRenewal, source.IsSold
							, source.PigletMortalityDate, source.PigletMortalityId, source.GoodTeatsNumber, source.BadTeatsNumber, source.GoodLeftTeatsNumber
							, source.GoodRightTeatsNumber, source.BadLeftTeatsNumber, source.BadRightTeatsNumber)
					
					WHEN NOT MATCHED BY source and target.DomainId = @domainId AND target.BreedingEventId = @id THEN
						DELETE; "))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("id", tattooingFarrowing.BreedingEventId);
                    dataAccessCommand.SetParam("childBreedId", tattooingFarrowing.ChildBreedId);

                    List<Tattooing> tattoods = new List<Tattooing>();

                    // Males and females are sent together; the source must hold the full set,
                    // because any tattooing of the farrowing left out is deleted.
                    tattoods.AddRange(tattooingFarrowing.MalesTattooings);
                    tattoods.AddRange(tattooingFarrowing.FemalesTattooings);

                    dataAccessCommand.Parameters.Add(CreateTableTattooingSqlParameter(domainId, tattoods, "tableTattooings"));
                    dataAccessCommand.ExecuteNonQuery();
                }

                // Every tattooing gets an entry. They all share one empty category-limits
                // dictionary.
                Dictionary<Guid, RemarkValuesToSave> remarkValues = new Dictionary<Guid, RemarkValuesToSave>();
                Dictionary<RemarksCategoryControlField, decimal> remarkCategoriesLimits = new Dictionary<RemarksCategoryControlField, decimal>();

                foreach (Tattooing tattooing in tattooingFarrowing.FemalesTattooings.Union(tattooingFarrowing.MalesTattooings))
                {
                    // A tattooing without remarks gets an empty RemarkValues, so RemarkDal
                    // receives an entry for every id.
                    remarkValues.Add(tattooing.Id, new RemarkValuesToSave { CategoryLimits = remarkCategoriesLimits, RemarkValues = tattooing.RemarkValues ?? new RemarkValues() });
                }

                // Remarks are saved in the same session after the MERGE; a failure here keeps the
                // session from completing.
                BusinessResult remarkResult = RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Tattooing, remarkValues);
                result.Merge(remarkResult);

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Crée un paramètre à partir d'une liste de tattooing
        /// </summary>
        /// <param name="domainId">Le domaine</param>
        /// <param name="tattooings">La liste des piglets</param>
        /// <param name="parameterName">Le nom du paramètre</param>
        /// <returns>Le paramètre créé.</returns>
        internal static SqlParameter CreateTableTattooingSqlParameter(int domainId, List<Tattooing> tattooings, string parameterName)
        {
            // Adds the "@" prefix when it is missing: "table" becomes "@table", while "@table" is
            // used as it is.
            string name = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                name = "@" + parameterName;
            }

            // A structured parameter bound to the [PO].[TypeTableTattooing] table type; the column
            // positions below must follow that type's column order.
            SqlParameter result = new SqlParameter(name, System.Data.SqlDbType.Structured);
            result.Direction = System.Data.ParameterDirection.Input;
            result.TypeName = "[PO].[TypeTableTattooing]";

            // A null or empty list gives a null Value instead of an empty set of records.
            if (tattooings != null && tattooings.Any())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();

                // The Set calls below write by position (0 to 21) into these 22 columns;
                // reordering this array means reordering those indexes too.
                Microsoft.SqlServer.Server.SqlMetaData[] metadata = new Microsoft.SqlServer.Server.SqlMetaData[]
				{
					new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
					new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("DeliveryId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("TattooingNo", System.Data.SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("RegisterNo", System.Data.SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("EarTagNo", System.Data.SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("SpecificNo", System.Data.SqlDbType.NVarChar, 20),
					new Microsoft.SqlServer.Server.SqlMetaData("Sex", System.Data.SqlDbType.Char, 1),
					new Microsoft.SqlServer.Server.SqlMetaData("IsDead", System.Data.SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsStillBorn", System.Data.SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsCastrated", System.Data.SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsRenewal", System.Data.SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("IsSold", System.Data.SqlDbType.Bit),
					new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityDate", System.Data.SqlDbType.Date),
					new Microsoft.SqlServer.Server.SqlMetaData("PigletMortalityId", System.Data.SqlDbType.UniqueIdentifier),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodTeatsNumber", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadRightTeatsNumber", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadLeftTeatsNumber", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodRightTeatsNumber", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("GoodLeftTeatsNumber", System.Data.SqlDbType.SmallInt),
					new Microsoft.SqlServer.Server.SqlMetaData("BadTeatsNumber", System.Data.SqlDbType.SmallInt),
				};

                foreach (Tattooing item in tattooings)
                {
                    // Each item gets its own record built on the shared metadata; fields not set
                    // below are sent as NULL.
                    Microsoft.SqlServer.Server.SqlDataRecord record = new Microsoft.SqlServer.Server.SqlDataRecord(metadata);

                    record.SetInt32(0, domainId);
                    record.SetGuid(1, item.Id);
                    record.SetGuid(2, item.BreedingEventId);

                    // DeliveryId is written only when GuidHelper.IsNullOrEmpty is false for it;
                    // otherwise the column stays NULL.
                    if (!GuidHelper.IsNullOrEmpty(item.DeliveryId))
                    {
                        record.SetGuid(3, item.DeliveryId.Value);
                    }

                    record.SetString(4, item.TattooingNo);
                    // Empty strings are not written, so "" reaches the database as NULL, like a
                    // null value.
                    if (!String.IsNullOrEmpty(item.RegisterNo))
                    {
                        record.SetString(5, item.RegisterNo);
                    }

                    if (!String.IsNullOrEmpty(item.EarTagNo))
                    {
                        record.SetString(6, item.EarTagNo);
                    }

                    if (!String.IsNullOrEmpty(item.SpecificNo))
                    {
                        record.SetString(7, item.SpecificNo);
                    }

                    // Sex is stored as its one-character data value, the same code
                    // CreateTattooingEntity turns back into the enum.
                    record.SetString(8, EnumHelper.GetDataValue(item.Sex));
                    record.SetBoolean(9, item.IsDead);
                    record.SetBoolean(10, item.IsStillborn);
                    record.SetBoolean(11, item.IsCastrated);
                    record.SetBoolean(12, item.IsRenewal);
                    record.SetBoolean(13, item.IsSold);

                    if (item.PigletMortalityDate.HasValue)
                    {
                        // The column is typed Date, so only the day of PigletMortalityDate is
                        // kept.
                        record.SetDateTime(14, item.PigletMortalityDate.Value);
                    }

                    if (!GuidHelper.IsNullOrEmpty(item.PigletMortalityId))
                    {
                        record.SetGuid(15, item.PigletMortalityId.Value);
                    }

                    if (item.GoodTeatsNumber.HasValue)
                    {
                        // Teat counts are narrowed to short to fit the SmallInt columns; a null
                        // count leaves the column NULL.
                        record.SetInt16(16, (short)item.GoodTeatsNumber.Value);
                    }

                    if (item.BadRightTeatsNumber.HasValue)
                    {
                        record.SetInt16(17, (short)item.BadRightTeatsNumber.Value);
                    }

                    if (item.BadLeftTeatsNumber.HasValue)
                    {
                        record.SetInt16(18, (short)item.BadLeftTeatsNumber.Value);
                    }

                    if (item.GoodRightTeatsNumber.HasValue)
                    {
                        record.SetInt16(19, (short)item.GoodRightTeatsNumber.Value);
                    }

                    if (item.GoodLeftTeatsNumber.HasValue)
                    {
                        record.SetInt16(20, (short)item.GoodLeftTeatsNumber.Value);
                    }

                    if (item.BadTeatsNumber.HasValue)
                    {
                        record.SetInt16(21, (short)item.BadTeatsNumber.Value);
                    }

                    records.Add(record);
                }

                // The list of records is used as the table value; each record becomes one row of
                // @table or @tableTattooings.
                result.Value = records;
            }
            else
            {
                result.Value = null;
            }

            return result;
        }

        /// <summary>
        /// Supprimer les tattooings des portées et remettre l'information de la descendance de la portée de saillie a null
        /// pour la saillie dont la fin de gestation est dans le périod sélectionner par l'utilisateur
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="breedingEventIds">portées à modifier</param>
        /// <returns>Le résultat</returns>
        public static BusinessResult DeleteTattooingFarrowings(int domainId, List<Guid> breedingEventIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The tattooings are loaded only to collect their ids for the remark deletion
                // below.
                BusinessResult<Dictionary<Guid, List<Tattooing>>> loadTattoosResult = LoadTattooingFromFarrowings(domainId, breedingEventIds);
                result.Merge(loadTattoosResult);

                if (result.IsSuccess && loadTattoosResult.Value != null)
                {
                    List<Guid> tattooids = new List<Guid>();
                    foreach (List<Tattooing> farrowingTattoos in loadTattoosResult.Value.Values)
                    {
                        tattooids.AddRange(farrowingTattoos.Select(item => item.Id));
                    }

                    // Remarks are deleted before the rows, in the same session, and only if
                    // loading succeeded.
                    BusinessResult removeTattosReamrkResult = RemarkDal.DeleteRemarkValues(domainId, RemarkConceptKind.Tattooing, tattooids);
                    result.Merge(removeTattosReamrkResult);
                }

                if (result.IsSuccess)
                {
                    // One batch resets the child breed of each farrowing and deletes all of its
                    // tattooings, limited to the domain on each table row.
                    using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
						UPDATE bf
							SET ChildBreedId = null
						FROM PO.BreedingFarrowing bf
						INNER JOIN @tableIds t ON bf.BreedingEventId = t.Id AND bf.DomainId = t.DomainId; 

						DELETE tat FROM PO.Tattooing tat
						INNER JOIN @tableIds t ON tat.BreedingEventId = t.Id AND tat.DomainId = t.DomainId; "))
                    {
                        dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));
                        dataAccessCommand.ExecuteNonQuery();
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
        /// Charger le dernier numéro d'identité et le dernier numéro spécifique des tatoués tatoués
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="farrowingId">Id de la portée</param>
        /// <param name="farrowingYear">Année de la portée</param>
        /// <param name="tattooingMask">Application Masque des numéros d'identités</param>
        /// <param name="firstTattooing">Première identité</param>
        /// <param name="lastTattooing">Dernière identité</param>
        /// <param name="specificNumberMask">Application Masque des numéros spécifiques</param>
        /// <param name="firstSpecificNo">Première numéro spécifque</param>
        /// <param name="lastSpecificNo">Dernier numéro spécifique</param>
        /// <param name="identificationKind">Type d'identification</param>
        /// <returns>Numéro trouvé</returns>
        public static BusinessResult<List<LastTattooing>> LoadLastTattooing(int domainId, Guid productionUnitId, Guid? farrowingId, int? farrowingYear, string tattooingMask
             , string firstTattooing, string lastTattooing, string specificNumberMask, string firstSpecificNo, string lastSpecificNo, IdentificationKind identificationKind)
        {
            // Always two entries: index 0 for the tattooing number and index 1 for the specific
            // number; each stays an empty LastTattooing when its search fails or finds nothing.
            BusinessResult<List<LastTattooing>> result = new BusinessResult<List<LastTattooing>>
            {
                Value = new List<LastTattooing>()
                {
                    new LastTattooing(),
                    new LastTattooing()
                }
            };

            BusinessResult<LastTattooing> lastTatto = LoadLastTattooingNo(domainId, productionUnitId, farrowingId, farrowingYear, tattooingMask, firstTattooing, lastTattooing, identificationKind);
            result.Merge(lastTatto);

            // Each entry is replaced only by its own successful call; the specific-number search
            // runs even if the first one failed.
            if (lastTatto.IsSuccess && lastTatto.Value != null)
            {
                result.Value[0] = lastTatto.Value;
            }

            lastTatto = LoadLastSpecificNo(domainId, productionUnitId, farrowingId, specificNumberMask, firstSpecificNo, lastSpecificNo, identificationKind);
            result.Merge(lastTatto);

            if (lastTatto.IsSuccess && lastTatto.Value != null)
            {
                result.Value[1] = lastTatto.Value;
            }

            return result;
        }

        /// <summary>
        /// Charger le dernier numéro d'identité des reproducteurs tatoués
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="farrowingId">Id de la portée</param>
        /// <param name="farrowingYear">Année de la portée</param>
        /// <param name="tattooingMask">Masque des numéros d'identités</param>
        /// <param name="firstTattooing">Première identité</param>
        /// <param name="lastTattooing">Dernière identité</param>
        /// <param name="identificationKind">Type d'identification</param>
        /// <returns>Numéro trouvé</returns>
        private static BusinessResult<LastTattooing> LoadLastTattooingNo(int domainId, Guid productionUnitId, Guid? farrowingId, int? farrowingYear, string tattooingMask
            , string firstTattooing, string lastTattooing, IdentificationKind identificationKind)
        {
            BusinessResult<LastTattooing> result = new BusinessResult<LastTattooing>
            {
                Value = new LastTattooing()
            };

            // For Finistere every position in the number is shifted by 11 characters; for any
            // other kind there is no shift.
            int numeroSiteLength = (identificationKind == IdentificationKind.Finistere) ? 11 : 0;
            string maskWhere = string.Empty;
            string tattooingAdditionalNo = string.Empty;
            Guid? breedingEventId = null;
            Dictionary<string, string> maskParameters = new Dictionary<string, string>();

            int cpt = 0;
            // Each '0' in the mask fixes that position to the same character in firstTattooing.
            // With no shift, mask "00999" and firstTattooing "AB123" require 'A' at position 1 and
            // 'B' at position 2; with the Finistere shift, index 0 maps to position 12.
            // firstTattooing needs a character at every '0' position.
            foreach (char character in tattooingMask)
            {
                if (character == '0')
                {
                    maskWhere += " AND SUBSTRING(tattooingNo, " + (numeroSiteLength + cpt + 1) + ", 1) = @maskCharacter" + cpt;
                    maskParameters.Add("maskCharacter" + cpt, firstTattooing.Substring(cpt, 1));
                }

                cpt++;
            }

            // For Finistere only the 5 characters from position 12 are compared with the bounds;
            // otherwise the whole number is compared. Both comparisons are string comparisons
            // under the column's collation.
            if (identificationKind == IdentificationKind.Finistere)
            {
                maskWhere += " AND SUBSTRING(tattooingNo, 12, 5) >= @firstTattooing";
                maskWhere += " AND SUBSTRING(tattooingNo, 12, 5) <= @lastTattooing";
            }
            else
            {
                maskWhere += " AND tattooingNo >= @firstTattooing";
                maskWhere += " AND tattooingNo <= @lastTattooing";
            }

            if (farrowingYear.HasValue)
            {
                // The year is compared with the 4 characters starting at position 8 of the number.
                maskWhere += " AND SUBSTRING(tattooingNo, 8, 4) = '" + farrowingYear + "'";
            }

            if (farrowingId.HasValue)
            {
                // Excludes the farrowing being edited, so its own numbers are not counted as the
                // last one used.
                maskWhere += " AND tat.BreedingEventId != @farrowingId ";
            }

            // The required length is the shift plus the mask length: Finistere with a 5-character
            // mask needs 16 characters, and any other kind with mask "00999" needs 5.
            int wizardMaskLength = ((numeroSiteLength > 0) ? numeroSiteLength : 0) + tattooingMask.Length;
            maskWhere += " AND LEN(tattooingNo) = '" + wizardMaskLength + "'";

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    if (identificationKind == IdentificationKind.Finistere)
                    {
                        // For Finistere the filters are applied twice: inside, to find the latest
                        // event date among matching tattooings, and outside, to keep only matches
                        // dated up to 7 days before it. With a latest date of 10 March, events
                        // from 3 to 10 March count.
                        dataAccessCommand.CommandText = String.Format(@"
                        SELECT be.Id, tat.TattooingNo
                        FROM PO.Tattooing tat
                            INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
                            INNER JOIN (
                                SELECT Max(be.EventDate) EventDate
							    FROM PO.Tattooing tat
								    INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
							    WHERE be.DomainId = @domainId
							        AND be.ProductionUnitId = @productionUnitId
							        {0} ) m ON be.EventDate >= DATEADD(Day, -7, m.EventDate) AND m.EventDate >= be.EventDate
                        WHERE be.DomainId = @domainId
							AND be.ProductionUnitId = @productionUnitId
                            {0} ", maskWhere);
                    }
                    else
                    {
                        dataAccessCommand.CommandText = String.Format(@"
						SELECT be.Id, tat.TattooingNo
						FROM PO.Tattooing tat
							INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
						WHERE be.DomainId = @domainId
							AND be.ProductionUnitId = @productionUnitId
							{0} ", maskWhere);
                    }

                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    // Null bounds are bound as empty strings instead.
                    dataAccessCommand.SetParam("firstTattooing", firstTattooing ?? string.Empty);
                    dataAccessCommand.SetParam("lastTattooing", lastTattooing ?? string.Empty);
                    foreach (KeyValuePair<string, string> maskParameter in maskParameters)
                    {
                        dataAccessCommand.SetParam(maskParameter.Key, maskParameter.Value);
                    }

                    if (farrowingId.HasValue)
                    {
                        dataAccessCommand.SetParam("farrowingId", farrowingId);
                    }

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        // Keeps a running best number: the first row is taken, then each later row
                        // replaces it when CrossBreedRule.StringComparisonBasedOnSortOrder returns
                        // true for the current best, the candidate and the mask.
                        while (result.IsSuccess && dataReader.Read())
                        {
                            if (EnumerableHelper.IsNullOrEmpty(tattooingAdditionalNo))
                            {
                                tattooingAdditionalNo = dataReader.GetStringValue("TattooingNo");
                                breedingEventId = dataReader.GetGuidValue("Id");
                            }
                            else if (identificationKind == IdentificationKind.Finistere)
                            {
                                // Substring(11, 5) uses zero-based indexes, so it reads the same 5
                                // characters as SUBSTRING(tattooingNo, 12, 5) in the SQL.
                                if (CrossBreedRule.StringComparisonBasedOnSortOrder(
                                        tattooingAdditionalNo.Substring(11, 5),
                                        dataReader.GetStringValue("TattooingNo").Substring(11, 5),
                                        tattooingMask))
                                {
                                    tattooingAdditionalNo = dataReader.GetStringValue("TattooingNo");
                                    breedingEventId = dataReader.GetGuidValue("Id");
                                }
                            }
                            else
                            {
                                if (CrossBreedRule.StringComparisonBasedOnSortOrder(tattooingAdditionalNo, dataReader.GetStringValue("TattooingNo"), tattooingMask))
                                {
                                    tattooingAdditionalNo = dataReader.GetStringValue("TattooingNo");
                                    breedingEventId = dataReader.GetGuidValue("Id");
                                }
                            }
                        }
                    }
                }

                // With no matching row, BreedingEventId stays null and TattooingNo stays an empty
                // string.
                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value.BreedingEventId = breedingEventId;
                    result.Value.TattooingNo = tattooingAdditionalNo;
                }
            }

            return result;
        }

        /// <summary>
        /// Charger le dernier numéro spécifique des reproducteurs tatoués
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="farrowingId">Id de la portée</param>
        /// <param name="specificMask">Masque des NS</param>
        /// <param name="firstSpecificNo">Premier NS</param>
        /// <param name="lastSpecificNo">Dernier NS</param>
        /// <param name="identificationKind">Type d'identification</param>
        /// <returns>Numéro trouvé</returns>
        private static BusinessResult<LastTattooing> LoadLastSpecificNo(int domainId, Guid productionUnitId, Guid? farrowingId, string specificMask
            , string firstSpecificNo, string lastSpecificNo, IdentificationKind identificationKind)
        {
            BusinessResult<LastTattooing> result = new BusinessResult<LastTattooing>
            {
                Value = new LastTattooing()
            };

            string maskWhere = string.Empty;
            string specificNo = string.Empty;
            Guid? breedingEventId = null;
            Dictionary<string, string> maskParameters = new Dictionary<string, string>();

            // Same mask rule as the tattooing-number search, but with no shift: a '0' at index 2
            // requires the third character of SpecificNo to equal firstSpecificNo's third
            // character.
            int cpt = 0;
            foreach (char character in specificMask)
            {
                if (character == '0')
                {
                    maskWhere += " AND SUBSTRING(SpecificNo, " + (cpt + 1) + ", 1) = @maskCharacter" + cpt;
                    maskParameters.Add("maskCharacter" + cpt, firstSpecificNo.Substring(cpt, 1));
                }

                cpt++;
            }

            maskWhere += " AND SpecificNo >= @firstSpecificNo";
            maskWhere += " AND SpecificNo <= @lastSpecificNo";

            if (farrowingId.HasValue)
            {
                maskWhere += " AND tat.BreedingEventId != @farrowingId ";
            }

            // The length must equal the mask length exactly; the year filter of the
            // tattooing-number search does not apply here.
            maskWhere += " AND LEN(SpecificNo) = '" + specificMask.Length + "'";

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(string.Empty))
                {
                    if (identificationKind == IdentificationKind.Finistere)
                    {
                        // Same 7-day window as the Finistere tattooing-number search, with the
                        // extra rule that SpecificNo is not NULL, inside and outside.
                        dataAccessCommand.CommandText = String.Format(@"
							SELECT be.Id, tat.SpecificNo
							FROM PO.Tattooing tat
								INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
                                INNER JOIN (
                                    SELECT Max(be.EventDate) EventDate
							        FROM PO.Tattooing tat
								        INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
							        WHERE be.DomainId = @domainId
							            AND be.ProductionUnitId = @productionUnitId
                                        AND tat.SpecificNo IS NOT NULL
							            {0} ) m ON be.EventDate >= DATEADD(Day, -7, m.EventDate) AND m.EventDate >= be.EventDate
							WHERE be.DomainId = @domainId
							  AND be.ProductionUnitId = @productionUnitId
							  AND tat.SpecificNo IS NOT NULL
							  {0} ", maskWhere);
                    }
                    else
                    {
                        dataAccessCommand.CommandText = String.Format(@"
							SELECT be.Id, tat.SpecificNo
							FROM PO.Tattooing tat
								INNER JOIN PO.BreedingEvent be ON tat.DomainId = be.DomainId AND tat.BreedingEventId = be.Id
							WHERE be.DomainId = @domainId
							  AND be.ProductionUnitId = @productionUnitId
							  AND tat.SpecificNo IS NOT NULL
							  {0} ", maskWhere);
                    }

                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.SetParam("productionUnitId", productionUnitId);
                    dataAccessCommand.SetParam("firstSpecificNo", firstSpecificNo ?? string.Empty);
                    dataAccessCommand.SetParam("lastSpecificNo", lastSpecificNo ?? string.Empty);
                    foreach (KeyValuePair<string, string> maskParameter in maskParameters)
                    {
                        dataAccessCommand.SetParam(maskParameter.Key, maskParameter.Value);
                    }

                    if (farrowingId.HasValue)
                    {
                        dataAccessCommand.SetParam("farrowingId", farrowingId);
                    }

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (result.IsSuccess && dataReader.Read())
                        {
                            // The same running-best selection as LoadLastTattooingNo, always over
                            // the whole specific number.
                            if (EnumerableHelper.IsNullOrEmpty(specificNo))
                            {
                                specificNo = dataReader.GetStringValue("SpecificNo");
                                breedingEventId = dataReader.GetGuidValue("Id");
                            }
                            else if (CrossBreedRule.StringComparisonBasedOnSortOrder(specificNo, dataReader.GetStringValue("SpecificNo"), specificMask))
                            {
                                specificNo = dataReader.GetStringValue("SpecificNo");
                                breedingEventId = dataReader.GetGuidValue("Id");
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                    result.Value.BreedingEventId = breedingEventId;
                    result.Value.SpecificNo = specificNo;
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier si les tatoués n'est pas encore dans la BDD
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="tattooingIds">Listes des tattoings à vérifier</param>
        /// <returns>Résultat</returns>
        public static BusinessResult<List<Guid>> ExistTattooings(int domainId, List<Guid> tattooingIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Returns the subset of the given ids that already have a row in PO.Tattooing for
                // the domain.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
						Select t.Id
						FROM @table t
						INNER JOIN PO.Tattooing tat ON t.DomainId = tat.DomainId AND t.Id = tat.Id"))
                {
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, tattooingIds, "table"));
                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Marquer les tattooings comme vendus
        /// </summary>
        /// <param name="domainId">L'id du domaine.</param>
        /// <param name="tattooingIds">Listes des tattooings</param>
        /// <returns>Le résultat</returns>
        internal static BusinessResult SetTattooingAreSold(int domainId, List<Guid> tattooingIds)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Sets IsSold on the listed tattooings; ids with no row are ignored, and a
                // repeated id updates the same row again.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					UPDATE t
						SET t.IsSold = 1 
					FROM @table i
						INNER JOIN PO.Tattooing t
							ON t.DomainId = i.DomainId 
							AND t.Id = i.Value"))
                {
                    // This table parameter has DomainId and Value columns; each id goes into
                    // Value, which the join reads as i.Value.
                    DataAccessTableParameterDomainGuid param = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid value in tattooingIds)
                    {
                        param.AddLine(domainId, value);
                    }

                    dataAccessCommand.SetParam(param);
                    dataAccessCommand.ExecuteNonQuery();

                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Marquer les tattooings comme des renouvelés
        /// </summary>
        /// <param name="domainId">L'id du domaine.</param>
        /// <param name="tattooingIds">Listes des tattooings</param>
        /// <param name="isRenewal">Marquer ou démarquer</param>
        /// <returns>Le résultat</returns>
        internal static BusinessResult SetTattooingAreRenewal(int domainId, List<Guid> tattooingIds, int isRenewal)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // @isRenewal goes into a bit column: 0 clears the flag and 1 sets it, and SQL
                // Server turns any other non-zero value into 1.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					UPDATE t
						SET t.IsRenewal = @isRenewal
					FROM @table i
						INNER JOIN PO.Tattooing t
							ON t.DomainId = i.DomainId 
							AND t.Id = i.Value"))
                {
                    DataAccessTableParameterDomainGuid param = new DataAccessTableParameterDomainGuid("table");
                    foreach (Guid value in tattooingIds)
                    {
                        param.AddLine(domainId, value);
                    }

                    dataAccessCommand.SetParam(param);
                    dataAccessCommand.SetParam("isRenewal", isRenewal);
                    dataAccessCommand.ExecuteNonQuery();
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier si la portée peut être supprimée
        /// Il ne faut pas qu'un tatoué soit marqué comme renouvelé ou vendu 
        /// </summary>
        /// <param name="domainId">L'id du domaine</param>
        /// <param name="farrowingIds">Listes des portées à vérifier</param>
        /// <returns>Résultat d'opération</returns>
        public static BusinessResult<List<Guid>> CheckDeleteTattooingFarrowings(int domainId, List<Guid> farrowingIds)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Lists, once each, the farrowings that have a tattooing marked as renewed, or
                // marked as sold with a delivery. An empty list means every given farrowing may be
                // deleted.
                using (DataAccessCommand dataAccessCommand = session.CreateSqlCommand(@"
					SELECT Distinct tat.BreedingEventId
					FROM PO.Tattooing tat
						INNER JOIN @tableIds t ON t.DomainId = tat.DomainId AND t.Id = tat.BreedingEventId
					WHERE tat.IsRenewal = 1 OR (tat.IsSold = 1 AND tat.DeliveryId IS NOT NULL)"))
                {
                    dataAccessCommand.SetParam("domainId", domainId);
                    dataAccessCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccessCommand.ExecuteReader())
                    {
                        while (result.IsSuccess && dataReader.Read())
                        {
                            result.Value.Add(dataReader.GetGuidValue("BreedingEventId"));
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        #endregion
    }
}
