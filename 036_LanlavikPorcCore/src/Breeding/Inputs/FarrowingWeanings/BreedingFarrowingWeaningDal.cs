/*
 * Reads and writes farrowing–weaning correspondences: a farrowing event paired with the standard
 * weaning of the same sow and parity, stored as PO.BreedingEvent rows plus PO.BreedingFarrowing
 * and PO.BreedingWeaning detail rows. Each load builds entities from one joined query, then flags
 * farrowings that have child breeders and attaches remarks and piglet mortality values through
 * other DALs. Saves write the two events first, then the detail rows, batch sequences, remarks and
 * mortalities, each step gated on the success of all earlier ones inside one PODataAccessSession.
 * Sow lookups return candidates with presences, sow groups and recent events, which
 * BreedingFarrowingWeaningRule uses to find the fertilizing covering.
 */
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data.SqlClient;
using Microsoft.SqlServer.Server;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Classe d'accés à la base de données pour l'entité BreedingFarrowingWeaning
    /// </summary>
    public static class BreedingFarrowingWeaningDal
    {
        #region Chargement

        /// <summary>
        /// Charge la liste des correspondances mise bas / sevrage
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>        
        /// <param name="filter">Filtre</param>
        /// <returns>Liste des mises bas / sevrages</returns>
        internal static BusinessResult<List<BreedingFarrowingWeaning>> LoadFarrowingWeanings(int domainId, Guid productionUnitId, FilterPeriod filter)
        {
            // The list starts empty, so a query that returns no rows, or a failure before reading,
            // still leaves a non-null Value. The same result object is handed to the session, and
            // every later step is gated on result.IsSuccess, so the first failure stops the
            // remaining reads and enrichment.
            BusinessResult<List<BreedingFarrowingWeaning>> result = new BusinessResult<List<BreedingFarrowingWeaning>>();
            result.Value = new List<BreedingFarrowingWeaning>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Charger les mises bas - sevrages
                using (DataAccessCommand c = s.CreateSqlCommand(String.Empty))
                {
                    // All five parameters are bound even when the filter values are null; only the
                    // clauses appended below mention the date and batch parameters, so an unset
                    // filter leaves its parameter unreferenced instead of comparing a column with
                    // NULL.
                    c.SetParam("domainId", domainId);
                    c.SetParam("productionUnitId", productionUnitId);
                    c.SetParam("weaningStartDate", filter.DateFrom);
                    c.SetParam("weaningEndDate", filter.DateTo);
                    c.SetParam("batchId", filter.BatchId);

                    // Construire le filtre
                    string filterText = String.Empty;
                    // Each optional filter adds one clause on the standard weaning event, not on
                    // the farrowing: the dates bound the weaning date inclusively at both ends,
                    // and the batch is the weaning's batch. Example: DateFrom set with DateTo and
                    // BatchId null gives the single clause " AND ew.EventDate >=
                    // @weaningStartDate"; with no filter at all the text stays empty and every
                    // standard weaning of the unit is read.
                    if (filter.DateFrom.HasValue)
                        filterText += " AND ew.EventDate >= @weaningStartDate";
                    if (filter.DateTo.HasValue)
                        filterText += " AND ew.EventDate <= @weaningEndDate";
                    if (filter.BatchId.HasValue)
                        filterText += " AND ew.batchId = @batchId";

                    // Slots {0} to {3} receive the stored codes of the farrowing kind, the weaning
                    // kind, the partial nature and the standard weaning nature, and {4} the
                    // clauses built above; caller values stay in parameters. Each standard weaning
                    // is paired with the farrowing of the same sow, parity and unit, and a partial
                    // weaning of that parity is left-joined, so PartialWeanedBy is NULL when there
                    // is none and one row appears per partial weaning when there are several.
                    c.CommandText = String.Format(CultureInfo.InvariantCulture,
                        @"
                        SELECT ef.Id as FarrowingId, ef.BreederId, ef.BatchId, ef.Parity, ef.LocalizationId as FarrowingLocalizationId
	                        , ef.EventDate as FarrowingDate
                            , f.Liveborn, f.Stillborn, f.Mummified, f.MaleLiveborn, f.Adopted, f.Removed, f.Dead, f.Kept
                            , f.LivebornWeight, f.OperatorThirdId as FarrowingOperatorId, f.ChildBreedId
	                        , ew.Id as WeaningId, ew.EventDate as WeaningDate, DATEDIFF(DAY, ef.EventDate, ew.EventDate) as PigletsAge 
	                        , w.WeanedBy, w.WeanedOf, w.WeanedTotalWeight, w.OperatorThirdId as WeaningOperatorId
	                        , ew.LocalizationId as WeaningLocalizationId
                            , wp.WeanedBy as PartialWeanedBy
                        FROM PO.BreedingEvent ew                                        -- Sevrage normal
                        INNER JOIN PO.BreedingWeaning w 
                                ON w.DomainId = ew.DomainId AND w.BreedingEventId = ew.Id
                        
                        INNER JOIN PO.BreedingEvent ef ON ew.DomainId = ef.DomainId AND ew.ProductionUnitId = ef.ProductionUnitId
                            AND ew.BreederId = ef.BreederId AND ew.Parity = ef.Parity AND ef.Kind = '{0}'       -- Mise bas

                        INNER JOIN PO.BreedingFarrowing f ON ef.DomainId = f.DomainId
                            AND ef.Id = f.BreedingEventId

                        LEFT OUTER JOIN PO.BreedingEvent ewp ON ew.DomainId = ewp.DomainId AND ew.ProductionUnitId = ewp.ProductionUnitId
                            AND ew.BreederId = ewp.BreederId AND ew.Parity = ewp.Parity AND ewp.Kind = '{1}' AND ewp.Nature = '{2}'     -- Sevrage partiel

                        LEFT OUTER JOIN PO.BreedingWeaning wp ON ewp.DomainId = wp.DomainId
                            AND ewp.Id = wp.BreedingEventId

                        WHERE ew.DomainId = @domainId
                            AND ew.ProductionUnitId = @productionUnitId
                            AND ew.Kind = '{1}' and ew.Nature = '{3}'

                        {4}

                        ",
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing), EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Partial), EnumHelper.GetDataValue(BreedingEventNature.Weaning),
                        filterText);
                    // Rows are read only while the result is still successful; a failed execution
                    // leaves the empty list in place and the enrichment steps below are skipped.
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (r.Read())
                            {
                                // Each row becomes one correspondence built by
                                // CreateFarrowingWeaningEntity, which reads columns by the aliases
                                // given in the SELECT, so renaming an alias there needs the same
                                // change in that method.
                                BreedingFarrowingWeaning entity = CreateFarrowingWeaningEntity(r);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                // The child flag comes from a second query: GetFarrowingIdsWithChild sends all
                // loaded correspondences in one table parameter and returns the ids of farrowings
                // that have a recorded child breeder born on the farrowing date.
                if (result.IsSuccess)
                {
                    // Surcharger ceux qui i ont un enfant repro
                    BusinessResult<List<Guid>> fResult = GetFarrowingIdsWithChild(domainId, result.Value);
                    // Merging carries any failure of the child lookup into this result, so the
                    // flags are applied only when both queries succeeded.
                    result.Merge(fResult);

                    if (result.IsSuccess)
                    {
                        foreach (Guid farrowingId in fResult.Value)
                        {
                            // A farrowing id can come back once per matching child; setting the
                            // flag again changes nothing, so repeats are harmless. FirstOrDefault
                            // sets it on the first correspondence carrying that farrowing id.
                            BreedingFarrowingWeaning weaning = result.Value.FirstOrDefault(item => item.FarrowingId.Equals(farrowingId));
                            if (weaning != null)
                                weaning.ExistChild = true;
                        }
                    }
                }

                // LoadRemarksAndMortalities wraps the same list instance, so the entities already
                // built are kept and gain their remarks and mortality values; the returned object,
                // with its own success state, becomes this method's result.
                if (result.IsSuccess)
                {
                    // charger les remarques et mortalitzs
                    result = LoadRemarksAndMortalities(domainId, result.Value);
                }

                // Read paths complete the session whatever happened; failures are reported through
                // the returned result, not by leaving the session incomplete.
                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge les correspondances mise bas / sevrage depuis une liste d'identifiant de sevrage
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="weaningIds">Identifiant des sevrages</param>        
        /// <returns>Liste des mises bas / sevrages</returns>
        internal static BusinessResult<List<BreedingFarrowingWeaning>> LoadFarrowingWeanings(int domainId, List<Guid> weaningIds)
        {
            // Same assembly as the period overload, but the rows are chosen by an explicit list of
            // weaning event ids instead of by unit, dates and batch.
            BusinessResult<List<BreedingFarrowingWeaning>> result = new BusinessResult<List<BreedingFarrowingWeaning>>();
            result.Value = new List<BreedingFarrowingWeaning>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Charger les mises bas - sevrages
                using (DataAccessCommand c = s.CreateSqlCommand(String.Empty))
                {
                    // There is no WHERE clause: the inner join on @table keeps exactly the listed
                    // events, and no kind, nature or unit filter is applied to them, so the ids
                    // alone decide which weanings are read. Each one still needs a BreedingWeaning
                    // row and a farrowing event of the same sow, parity and unit, or it yields no
                    // row.
                    string cmdText = @"
                        SELECT ef.Id as FarrowingId, ef.BreederId, ef.BatchId, ef.Parity, ef.LocalizationId as FarrowingLocalizationId
	                        , ef.EventDate as FarrowingDate
                            , f.Liveborn, f.Stillborn, f.Mummified, f.MaleLiveborn, f.Adopted, f.Removed, f.Dead, f.Kept
                            , f.LivebornWeight, f.OperatorThirdId as FarrowingOperatorId, f.ChildBreedId
	                        , ew.Id as WeaningId, ew.EventDate as WeaningDate, DATEDIFF(DAY, ef.EventDate, ew.EventDate) as PigletsAge 
	                        , w.WeanedBy, w.WeanedOf, w.WeanedTotalWeight, w.OperatorThirdId as WeaningOperatorId
	                        , ew.LocalizationId as WeaningLocalizationId
                            , wp.WeanedBy as PartialWeanedBy

                        FROM @table t 
                        INNER JOIN PO.BreedingEvent ew
                            ON ew.DomainId = t.DomainId AND ew.Id = t.Id
                        INNER JOIN PO.BreedingWeaning w 
                                ON w.DomainId = ew.DomainId AND w.BreedingEventId = ew.Id
                        
                        INNER JOIN PO.BreedingEvent ef ON ew.DomainId = ef.DomainId AND ew.ProductionUnitId = ef.ProductionUnitId
                            AND ew.BreederId = ef.BreederId AND ew.Parity = ef.Parity AND ef.Kind = '{0}'

                        INNER JOIN PO.BreedingFarrowing f ON ef.DomainId = f.DomainId
                            AND ef.Id = f.BreedingEventId

                        LEFT OUTER JOIN PO.BreedingEvent ewp ON ew.DomainId = ewp.DomainId AND ew.ProductionUnitId = ewp.ProductionUnitId
                            AND ew.BreederId = ewp.BreederId AND ew.Parity = ewp.Parity AND ewp.Kind = '{1}' AND ewp.Nature = '{2}' 

                        LEFT OUTER JOIN PO.BreedingWeaning wp ON ewp.DomainId = wp.DomainId
                            AND ewp.Id = wp.BreedingEventId ";

                    // The id list travels as one table-valued parameter whose rows carry the
                    // domain and an id, matching the t.DomainId and t.Id columns used by the join.
                    c.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "table"));
                    // Only slots {0} to {2} exist in this text: the farrowing kind, the weaning
                    // kind and the partial nature used by the left join.
                    c.CommandText = String.Format(CultureInfo.InvariantCulture,
                        cmdText,
                        EnumHelper.GetDataValue(BreedingEventKind.Farrowing), EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                        EnumHelper.GetDataValue(BreedingEventNature.Partial));
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (r.Read())
                            {
                                BreedingFarrowingWeaning entity = CreateFarrowingWeaningEntity(r);
                                result.Value.Add(entity);
                            }
                        }
                    }
                }

                // Child flags, remarks and mortalities are added exactly as in the period
                // overload, each step running only if the previous one succeeded.
                if (result.IsSuccess)
                {
                    // Surcharger ceux qui i ont un enfant repro
                    BusinessResult<List<Guid>> fResult = GetFarrowingIdsWithChild(domainId, result.Value);
                    result.Merge(fResult);

                    if (result.IsSuccess)
                    {
                        foreach (Guid farrowingId in fResult.Value)
                        {
                            BreedingFarrowingWeaning weaning = result.Value.FirstOrDefault(item => item.FarrowingId.Equals(farrowingId));
                            if (weaning != null)
                                weaning.ExistChild = true;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // charger les remarques et mortalitzs
                    result = LoadRemarksAndMortalities(domainId, result.Value);
                }

                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charger les truies correspondantes au arguments passés en paramètres
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="sowIds">Liste des identifiants des truies</param>
        /// <param name="sowPart">Parties de la truie à charger en plus</param>
        /// <returns>Truies</returns>
        internal static BusinessResult<List<FarrowingWeaningSow>> LoadSows(int domainId, Guid productionUnitId, List<Guid> sowIds, FarrowingWeaningSowPart sowPart)
        {
            // Returns the listed sows of the unit, then attaches presences, sow groups and recent
            // events according to the sowPart flags. The base query runs first because each
            // optional step only fills entities it produced.
            BusinessResult<List<FarrowingWeaningSow>> result = new BusinessResult<List<FarrowingWeaningSow>>();
            result.Value = new List<FarrowingWeaningSow>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Both joins are inner: an id without a Breeder row or without a
                // ProductionUnitBreeder row for this unit is dropped without error, so the list
                // can be shorter than sowIds. RegisterNo and LocalizationId come from the unit
                // link, BirthDate and ToCull from the breeder.
                using (DataAccessCommand c = s.CreateSqlCommand(@"
                        SELECT pb.BreederId as SowId, pb.RegisterNo, pb.LocalizationId
                            , b.BirthDate, b.ToCull                                                                   -- Informations du reproducteur
                        FROM @table t
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = t.DomainId AND b.Id = t.Id
                            INNER JOIN PO.ProductionUnitBreeder pb
                               ON pb.DomainId = t.DomainId 
                                AND pb.ProductionUnitId = t.ProductionUnitId 
                                AND pb.BreederId = t.Id"))
                {
                    // This overload of the table parameter also carries the production unit, which
                    // the join reads as t.ProductionUnitId to restrict the unit link.
                    c.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowIds, "table"));
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (r.Read())
                            {
                                result.Value.Add(CreateFarrowingWeaningSowEntity(r));
                            }
                        }
                    }
                }

                // Each extra part is loaded only when its flag is set in sowPart; the flags
                // combine, so Presences together with Events runs those two lookups and skips the
                // sow-group one.
                if (result.IsSuccess && sowPart.HasFlag(FarrowingWeaningSowPart.Presences))
                {
                    // Presences are requested for every id in sowIds, including ids the base query
                    // dropped; only entries whose key matches a loaded sow are copied, and a sow
                    // with no entry keeps its default Presences.
                    BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> pResult = BreederDAL.LoadBreedersPresences(domainId, sowIds);
                    result.Merge(pResult);

                    if (result.IsSuccess)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            if (pResult.Value.ContainsKey(item.Id))
                                item.Presences = pResult.Value[item.Id];
                        }
                    }
                }

                if (result.IsSuccess && sowPart.HasFlag(FarrowingWeaningSowPart.SowsGroups))
                {
                    BusinessResult<Dictionary<Guid, List<Guid>>> sResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(sResult);

                    // Unlike the presence and event steps, this one also checks that the returned
                    // dictionary is not null before looking up keys.
                    if (result.IsSuccess && sResult.Value != null)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            if (sResult.Value.ContainsKey(item.Id))
                                item.SowsGroupIds = sResult.Value[item.Id];
                        }
                    }
                }

                if (result.IsSuccess && sowPart.HasFlag(FarrowingWeaningSowPart.Events))
                {
                    // Events come from LoadBreedingEvents and cover only the sow's last parity and
                    // the one before it.
                    BusinessResult<Dictionary<Guid, List<BreedingEvent>>> eResult = LoadBreedingEvents(domainId, productionUnitId, sowIds);
                    result.Merge(eResult);

                    if (result.IsSuccess)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            // A sow without a Livestock row, without a last event or without
                            // events in those parities has no dictionary entry and keeps its
                            // default Events.
                            if (eResult.Value.ContainsKey(item.Id))
                                item.Events = eResult.Value[item.Id];
                        }
                    }
                }

                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge la liste des évenements de reproduction des truies d'un élevage
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="sowsIds">Identifiants des truies pour lequelles il faut charger les évenements</param>
        /// <returns>Evenements de reproduction par identifiant de truie</returns>
        private static BusinessResult<Dictionary<Guid, List<BreedingEvent>>> LoadBreedingEvents(int domainId, Guid productionUnitId, List<Guid> sowsIds)
        {
            // Groups by sow the breeding events of the last two parities. The dictionary is filled
            // while streaming rows, which relies on the query's ordering by BreederId.
            BusinessResult<Dictionary<Guid, List<BreedingEvent>>> result = new BusinessResult<Dictionary<Guid, List<BreedingEvent>>>();
            result.Value = new Dictionary<Guid, List<BreedingEvent>>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // The batch first stores, for each listed sow of the unit, the parity of the event
                // referenced by Livestock.LastEventLastParityId, then returns that sow's events of
                // that parity and the previous one, leaving out the entry kind ({0}) and the
                // farrowing-weaning kind ({1}). Example: a last parity of 4 returns events of
                // parities 3 and 4. The second query does not filter on the unit.
                using (DataAccessCommand c = s.CreateSqlCommand(String.Format(@"
                        declare @tableParity PO.TypeTableSowParity

                        INSERT INTO @tableParity(DomainId, SowId, Parity)
                        SELECT e.DomainId, e.BreederId, e.Parity
                        FROM @table t
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = t.DomainId
                                AND l.ProductionUnitId = t.ProductionUnitId
                                AND l.BreederId = t.Id
                            INNER JOIN PO.BreedingEvent e
                                ON l.DomainId = e.DomainId
                                AND l.BreederId = e.BreederId
                                AND l.LastEventLastParityId = e.Id

                        SELECT b.Id, b.ProductionUnitId, b.BatchId, b.BreederId, b.EventDate, b.Kind, b.Parity, b.Nature, b.IsReal, b.LocalizationId
                        FROM @tableParity t 
                            INNER JOIN PO.BreedingEvent b
                                ON b.DomainId = t.DomainId AND b.BreederId = t.SowId
                        WHERE (b.Parity = t.Parity
                            OR b.Parity = t.Parity - 1)
                            AND b.Kind != '{0}'
                            AND b.Kind != '{1}'
                        ORDER BY b.BreederId, b.Parity, b.EventDate, b.Kind",
                        EnumHelper.GetDataValue(BreedingEventKind.Entry), EnumHelper.GetDataValue(BreedingEventKind.BreedingFarrowingWeaning))))
                {
                    // The table parameter carries domain, unit and sow id, the three columns the
                    // Livestock join compares.
                    c.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, sowsIds, "table"));
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        // sowId holds the breeder of the previous row; since rows are ordered by
                        // BreederId, each sow's rows arrive together and a change of id marks the
                        // start of a new group.
                        Guid sowId = Guid.Empty;
                        while (r.Read())
                        {
                            Guid id = r.GetGuidValue("BreederId");
                            if (!sowId.Equals(id))
                            {
                                // A list is created only on the first row of each sow;
                                // Dictionary.Add throws on a key already present, so this relies
                                // on a sow never reappearing after another one, which the ORDER BY
                                // ensures.
                                result.Value.Add(id, new List<BreedingEvent>());
                                sowId = id;
                            }

                            // Events are appended in query order, so each list runs by parity,
                            // then event date, then kind.
                            result.Value[id].Add(CreateBreedingEventEntity(r));
                        }
                    }
                }

                s.Complete();
            }

            return result;
        }

        #endregion Chargement

        #region Sauvegarde

        /// <summary>
        /// Ajoute des correspondances mise bas - sevrage
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farmId">Identifiant de la structure</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="farrowingWeanings">Liste des correspondances mise bas - sevrage à ajouter</param>
        /// <param name="sows">Informations complémentaires des truies associées à la correspondance mise bas - sevrage</param>
        /// <returns>Résultat remonté par la couche Data</returns>
        internal static BusinessResult AddBreedingFarrowingWeanings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingFarrowingWeaning> farrowingWeanings, List<FarrowingWeaningSow> sows)
        {
            // Writes each correspondence in dependent steps within one session: the two events,
            // the farrowing and weaning detail rows, batch sequences, remarks, piglet remarks and
            // mortality values. Every step after the first runs only if all earlier ones
            // succeeded.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Ajouter les mises bas et les sevrages
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                // Each correspondence yields exactly two events, so n correspondences give 2n
                // events in a single AddBreedingEvents call. Their ids are the correspondence's
                // FarrowingId and WeaningId, which is how the detail rows inserted below and every
                // later load find them.
                foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings)
                {
                    // The farrowing event has the Farrowing kind and the Common nature, is marked
                    // real, and shares batch, sow and parity with its weaning; the load queries
                    // pair the two on sow and parity.
                    BreedingEvent breedingEvent = new BreedingEvent
                    {
                        Id = farrowingWeaning.FarrowingId,
                        ProductionUnitId = productionUnitId,
                        BatchId = farrowingWeaning.BatchId,
                        BreederId = farrowingWeaning.SowId,
                        EventDate = farrowingWeaning.FarrowingDate,
                        Kind = BreedingEventKind.Farrowing,
                        Parity = farrowingWeaning.Parity,
                        Nature = BreedingEventNature.Common,
                        LocalizationId = farrowingWeaning.FarrowingLocalizationId,
                        IsReal = true
                    };
                    breedingEvents.Add(breedingEvent);

                    // The weaning event uses the standard Weaning nature, the nature the period
                    // load filters on; a correspondence saved with another nature would not be
                    // returned by LoadFarrowingWeanings for a period.
                    breedingEvent = new BreedingEvent
                    {
                        Id = farrowingWeaning.WeaningId,
                        ProductionUnitId = productionUnitId,
                        BatchId = farrowingWeaning.BatchId,
                        BreederId = farrowingWeaning.SowId,
                        EventDate = farrowingWeaning.WeaningDate,
                        Kind = BreedingEventKind.Weaning,
                        Parity = farrowingWeaning.Parity,
                        Nature = BreedingEventNature.Weaning,
                        LocalizationId = farrowingWeaning.WeaningLocalizationId,
                        IsReal = true
                    };
                    breedingEvents.Add(breedingEvent);
                }
                // Events are written before the detail rows: the detail rows carry the event ids
                // as BreedingEventId, and every load reaches them by joining through
                // PO.BreedingEvent.
                BusinessResult bResult = BreedingEventDal.AddBreedingEvents(domainId, breedingEvents);
                result.Merge(bResult);

                // Both inserts run in one command, each copying its rows from a table parameter
                // built from the same list, one row per correspondence.
                if (result.IsSuccess)
                {
                    // Ajouter les mises bas et sevrages
                    using (DataAccessCommand c = s.CreateSqlCommand(@"
                            INSERT INTO PO.BreedingFarrowing(DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId)
                            SELECT DomainId, BreedingEventId, OperatorThirdId, Liveborn, Stillborn, Mummified, MaleLiveborn, Adopted, Removed, Dead, Kept, LivebornWeight, ChildBreedId
                            FROM @tableFarrowing

                            INSERT INTO PO.BreedingWeaning(DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight)
                            SELECT DomainId, BreedingEventId, OperatorThirdId, WeanedBy, WeanedOf, WeanedTotalWeight
                            FROM @tableWeaning "))
                    {
                        // The farrowing table is keyed by FarrowingId and the weaning table by
                        // WeaningId; the parameter names must match @tableFarrowing and
                        // @tableWeaning in the SQL.
                        c.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, farrowingWeanings, "tableFarrowing"));
                        c.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, farrowingWeanings, "tableWeaning"));
                        c.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // Ajouter les numéros de bande de destination
                    List<ReallocateBatchSequence> reallocates = new List<ReallocateBatchSequence>();
                    // Only correspondences with a batch take part. The sow must be present in
                    // sows; a correspondence whose sow is absent is skipped without error and no
                    // sequence is built for it.
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => item.BatchId.HasValue))
                    {
                        FarrowingWeaningSow sow = sows.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                        if (sow != null)
                        {
                            // The sequence start is the fertilizing covering's date returned by
                            // the rule, not the farrowing date. Its EventDate is read with .Value,
                            // so the rule's result must carry a date.
                            BreedingEvent fertilizedCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowingWeaning, sow);
                            reallocates.Add(new ReallocateBatchSequence
                            {
                                BreederId = farrowingWeaning.SowId,
                                BatchId = farrowingWeaning.BatchId.Value,
                                StartDate = fertilizedCovering.EventDate.Value,
                                Parity = farrowingWeaning.Parity
                            });
                        }
                    }
                    // The reallocation call is made only when at least one sequence was built, so
                    // a list with no batches makes no call.
                    if (reallocates.Count > 0)
                        result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, reallocates));
                }

                if (result.IsSuccess)
                {
                    // Ajouter les remarques associées au valeurs saisies de la mise bas et du sevrage
                    Dictionary<Guid, RemarkValuesToSave> farrowingWeaningRemarks = new Dictionary<Guid, RemarkValuesToSave>();
                    // Farrowing and weaning remarks share one dictionary under the Breeding
                    // concept, each keyed by the event it belongs to. Dictionary.Add throws on a
                    // repeated key, so two correspondences with remarks and the same FarrowingId
                    // or WeaningId fail here.
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item =>
                        (item.FarrowingRemarkValues != null && !item.FarrowingRemarkValues.Values.IsNullOrEmpty()) || (item.WeaningRemarkValues != null && !item.WeaningRemarkValues.Values.IsNullOrEmpty())))
                    {
                        if (farrowingWeaning.FarrowingRemarkValues != null && !farrowingWeaning.FarrowingRemarkValues.Values.IsNullOrEmpty())
                        {
                            // CategoryLimits pass the litter counts along with the remark values;
                            // a fresh dictionary is built for each entry by CreateCategoryLimits.
                            farrowingWeaningRemarks.Add(farrowingWeaning.FarrowingId, new RemarkValuesToSave
                            {
                                CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                                RemarkValues = farrowingWeaning.FarrowingRemarkValues
                            });
                        }

                        if (farrowingWeaning.WeaningRemarkValues != null && !farrowingWeaning.WeaningRemarkValues.Values.IsNullOrEmpty())
                        {
                            // The weaning remark is keyed by WeaningId, so a correspondence with
                            // both kinds of remarks contributes two entries.
                            farrowingWeaningRemarks.Add(farrowingWeaning.WeaningId, new RemarkValuesToSave
                            {
                                CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                                RemarkValues = farrowingWeaning.WeaningRemarkValues
                            });
                        }
                    }
                    if (farrowingWeaningRemarks.Count > 0)
                        result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Breeding, farrowingWeaningRemarks));
                }

                if (result.IsSuccess)
                {
                    // Ajouter les remarques associées aux valeurs saisies des petits
                    Dictionary<Guid, RemarkValuesToSave> pigletsRemarks = new Dictionary<Guid, RemarkValuesToSave>();
                    // Piglet remarks use their own dictionary and the Piglets concept, keyed by
                    // FarrowingId, so they do not collide with the farrowing remark stored under
                    // the same id in the Breeding dictionary.
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => (item.PigletsRemarkValues != null && !item.PigletsRemarkValues.Values.IsNullOrEmpty())))
                    {
                        pigletsRemarks.Add(farrowingWeaning.FarrowingId, new RemarkValuesToSave
                        {
                            CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                            RemarkValues = farrowingWeaning.PigletsRemarkValues
                        });
                    }
                    if (pigletsRemarks.Count > 0)
                        result.Merge(RemarkDal.AddRemarkValues(domainId, farmId, RemarkConceptKind.Piglets, pigletsRemarks));
                }

                // Only correspondences with a non-empty mortality list are sent, keyed by
                // FarrowingId; ToDictionary throws on a repeated farrowing id.
                if (result.IsSuccess)
                {
                    // Ajouter les mortalitys
                    Dictionary<Guid, List<PigletMortalityValue>> farrowingMortalityValues = farrowingWeanings.Where(item => !item.PigletMortalityValues.IsNullOrEmpty())
                        .ToDictionary(item => item.FarrowingId, item => item.PigletMortalityValues);
                    if (farrowingMortalityValues.Count > 0)
                        result.Merge(PigletMortalityDal.AddPigletMortalityValues(domainId, farrowingMortalityValues));
                }

                // The session is completed only when every step succeeded; on any failure it is
                // disposed without Complete.
                if (result.IsSuccess)
                    s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Met à jour des correspondances mise bas - sevrage
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farmId">Identifiant de la structure</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="farrowingWeanings">Liste des correspondances mise bas - sevrage à ajouter</param>
        /// <param name="sows">Informations complémentaires des truies associées à la correspondance mise bas - sevrage</param>
        /// <returns>Résultat remonté par la couche Data</returns>
        internal static BusinessResult UpdateBreedingFarrowings(int domainId, Guid farmId, Guid productionUnitId, List<BreedingFarrowingWeaning> farrowingWeanings, List<FarrowingWeaningSow> sows)
        {
            // Mirrors the add path step by step, turning each insert into an update on the same
            // keys: events, detail rows, batch sequences, remarks, piglet remarks and mortality
            // values. Rows are matched by event id, so each correspondence must carry the
            // FarrowingId and WeaningId of existing events.
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Modifier les évenements de mise bas et de sevrage
                List<BreedingEvent> breedingEvents = new List<BreedingEvent>();
                // Events are rebuilt with the same fields as in the add path, so sow, batch, date,
                // parity and localization take the new values while kind, nature and IsReal are
                // set again to the farrowing and weaning values.
                foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings)
                {
                    BreedingEvent breedingEvent = new BreedingEvent
                    {
                        Id = farrowingWeaning.FarrowingId,
                        ProductionUnitId = productionUnitId,
                        BatchId = farrowingWeaning.BatchId,
                        BreederId = farrowingWeaning.SowId,
                        EventDate = farrowingWeaning.FarrowingDate,
                        Kind = BreedingEventKind.Farrowing,
                        Parity = farrowingWeaning.Parity,
                        Nature = BreedingEventNature.Common,
                        LocalizationId = farrowingWeaning.FarrowingLocalizationId,
                        IsReal = true
                    };
                    breedingEvents.Add(breedingEvent);

                    breedingEvent = new BreedingEvent
                    {
                        Id = farrowingWeaning.WeaningId,
                        ProductionUnitId = productionUnitId,
                        BatchId = farrowingWeaning.BatchId,
                        BreederId = farrowingWeaning.SowId,
                        EventDate = farrowingWeaning.WeaningDate,
                        Kind = BreedingEventKind.Weaning,
                        Parity = farrowingWeaning.Parity,
                        Nature = BreedingEventNature.Weaning,
                        LocalizationId = farrowingWeaning.WeaningLocalizationId,
                        IsReal = true
                    };
                    breedingEvents.Add(breedingEvent);
                }
                // Events are updated first; a failure here stops the detail, batch, remark and
                // mortality updates.
                BusinessResult bResult = BreedingEventDal.UpdateBreedingEvents(domainId, breedingEvents);
                result.Merge(bResult);

                // The UPDATE ... FROM joins touch only detail rows that already exist; an event id
                // with no BreedingFarrowing or BreedingWeaning row is passed over without error
                // and nothing is inserted. Every listed column is overwritten, so a null in the
                // table parameter clears the stored value.
                if (result.IsSuccess)
                {
                    // modifier les mises bas et sevrages                 
                    using (DataAccessCommand c = s.CreateSqlCommand(@"
                            UPDATE f
                            SET f.OperatorThirdId = t.OperatorThirdId
                                , f.Liveborn = t.Liveborn
                                , f.Stillborn = t.Stillborn
                                , f.Mummified = t.Mummified
                                , f.MaleLiveborn = t.MaleLiveborn
                                , f.Adopted = t.Adopted
                                , f.Removed = t.Removed
                                , f.Dead = t.Dead
                                , f.Kept = t.Kept
                                , f.LivebornWeight = t.LivebornWeight
                                , f.ChildBreedId = t.ChildBreedId
                            FROM @tableFarrowing t
                                INNER JOIN PO.BreedingFarrowing f ON f.DomainId = t.DomainId AND f.BreedingEventId = t.BreedingEventId

                            UPDATE w
                            SET w.OperatorThirdId = t.OperatorThirdId
                                , w.WeanedBy = t.WeanedBy
                                , w.WeanedOf = t.WeanedOf
                                , w.WeanedTotalWeight = t.WeanedTotalWeight
                            FROM @tableWeaning t
                                INNER JOIN PO.BreedingWeaning w ON w.DomainId = t.DomainId AND w.BreedingEventId = t.BreedingEventId "))
                    {
                        // Same table-parameter builders as the add path, so both paths send
                        // identical column sets.
                        c.Parameters.Add(CreateTableBreedingFarrowingsSqlParameter(domainId, farrowingWeanings, "tableFarrowing"));
                        c.Parameters.Add(CreateTableBreedingWeaningsSqlParameter(domainId, farrowingWeanings, "tableWeaning"));
                        c.ExecuteNonQuery();
                    }
                }

                if (result.IsSuccess)
                {
                    // Modifier les numéros de bande de destination
                    List<ReallocateBatchSequence> reallocates = new List<ReallocateBatchSequence>();
                    // Batch sequences are rebuilt with the same rule and the same skip conditions
                    // as in the add path, so the start follows whatever covering the rule returns
                    // for the updated data.
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => item.BatchId.HasValue))
                    {
                        FarrowingWeaningSow sow = sows.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                        if (sow != null)
                        {
                            BreedingEvent fertilizedCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowingWeaning, sow);
                            reallocates.Add(new ReallocateBatchSequence
                            {
                                BreederId = farrowingWeaning.SowId,
                                BatchId = farrowingWeaning.BatchId.Value,
                                StartDate = fertilizedCovering.EventDate.Value,
                                Parity = farrowingWeaning.Parity
                            });
                        }
                    }
                    if (reallocates.Count > 0)
                        result.Merge(BatchDal.ReallocateBatchSequences(domainId, productionUnitId, reallocates));
                }

                if (result.IsSuccess)
                {
                    // Modifier les remarques associées au valeurs saisies de la mise bas et du sevrage
                    Dictionary<Guid, RemarkValuesToSave> farrowingWeaningRemarks = new Dictionary<Guid, RemarkValuesToSave>();
                    // Remarks go to UpdateRemarkValues with the same keys and category limits as
                    // in the add path; a correspondence whose remark values are null or empty
                    // sends nothing for that kind.
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item =>
                        (item.FarrowingRemarkValues != null && !item.FarrowingRemarkValues.Values.IsNullOrEmpty()) || (item.WeaningRemarkValues != null && !item.WeaningRemarkValues.Values.IsNullOrEmpty())))
                    {
                        if (farrowingWeaning.FarrowingRemarkValues != null && !farrowingWeaning.FarrowingRemarkValues.Values.IsNullOrEmpty())
                        {
                            farrowingWeaningRemarks.Add(farrowingWeaning.FarrowingId, new RemarkValuesToSave
                            {
                                CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                                RemarkValues = farrowingWeaning.FarrowingRemarkValues
                            });
                        }

                        if (farrowingWeaning.WeaningRemarkValues != null && !farrowingWeaning.WeaningRemarkValues.Values.IsNullOrEmpty())
                        {
                            farrowingWeaningRemarks.Add(farrowingWeaning.WeaningId, new RemarkValuesToSave
                            {
                                CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                                RemarkValues = farrowingWeaning.WeaningRemarkValues
                            });
                        }
                    }
                    if (farrowingWeaningRemarks.Count > 0)
                        result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Breeding, farrowingWeaningRemarks));
                }

                if (result.IsSuccess)
                {
                    // Modifier les remarques associées aux valeurs saisies des petits
                    Dictionary<Guid, RemarkValuesToSave> pigletsRemarks = new Dictionary<Guid, RemarkValuesToSave>();
                    foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => (item.PigletsRemarkValues != null && !item.PigletsRemarkValues.Values.IsNullOrEmpty())))
                    {
                        pigletsRemarks.Add(farrowingWeaning.FarrowingId, new RemarkValuesToSave
                        {
                            CategoryLimits = CreateCategoryLimits(farrowingWeaning),
                            RemarkValues = farrowingWeaning.PigletsRemarkValues
                        });
                    }
                    if (pigletsRemarks.Count > 0)
                        result.Merge(RemarkDal.UpdateRemarkValues(domainId, farmId, RemarkConceptKind.Piglets, pigletsRemarks));
                }

                if (result.IsSuccess)
                {
                    // Modifier les mortalitys
                    Dictionary<Guid, List<PigletMortalityValue>> farrowingMortalityValues = farrowingWeanings.ToDictionary(item => item.FarrowingId, item => item.PigletMortalityValues);
                    if (farrowingMortalityValues.Count > 0)
                        result.Merge(PigletMortalityDal.UpdatePigletMortalityValues(domainId, farrowingMortalityValues));
                }

                // As in the add path, Complete is reached only when every step succeeded.
                if (result.IsSuccess)
                    s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Supprime des correspondances mise bas / sevrage
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farrowingIds">Identifiants des mises bas</param>
        /// <param name="weaningIds">Identifiants des sevrages</param>
        /// <returns>Résultat remonté par la couche Data</returns>
        internal static BusinessResult DeleteBreedingFarrowingWeanings(int domainId, List<Guid> farrowingIds, List<Guid> weaningIds)
        {
            // Deletes in a fixed order: farrowings, then the partial weanings tied to the given
            // standard weanings, then the standard weanings themselves. The partial lookup must
            // run before the standard weanings are removed, because it reaches the partial events
            // through them.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Supprimer les mises bas associées
                result.Merge(BreedingFarrowingDal.DeleteBreedingFarrowings(domainId, farrowingIds));

                if (result.IsSuccess)
                {
                    List<Guid> partialWeaningIds = new List<Guid>();
                    // A partial weaning belongs to a given weaning when both events share domain,
                    // sow and parity and it has the Weaning kind with the Partial nature; the unit
                    // is not compared. Here the kind and nature codes are passed as parameters
                    // instead of being formatted into the text.
                    using (DataAccessCommand c = s.CreateSqlCommand(@"
                        SELECT ewp.Id  
                        FROM @tableIds t 
                        INNER JOIN PO.BreedingEvent ew 
                        ON t.DomainId = ew.DomainId AND t.Id = ew.Id
                        INNER JOIN PO.BreedingEvent ewp 
                        ON ew.DomainId = ewp.DomainId AND ew.BreederId = ewp.BreederId AND ew.Parity= ewp.Parity and ewp.Kind = @weaningKind and ewp.Nature = @weaningPartialNature "))
                    {
                        // The table parameter carries only domain and id, matching the t.DomainId
                        // and t.Id columns of the join.
                        c.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, weaningIds, "tableIds"));
                        c.SetParam("weaningKind", EnumHelper.GetDataValue(BreedingEventKind.Weaning));
                        c.SetParam("weaningPartialNature", EnumHelper.GetDataValue(BreedingEventNature.Partial));

                        using (DataAccessReaderResult r = c.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (r.Read())
                                {
                                    partialWeaningIds.Add(r.GetGuidValue("Id"));
                                }
                            }
                        }
                    }

                    // The partial deletion is skipped when no partial weaning was found, so no
                    // empty call is made.
                    if (result.IsSuccess && partialWeaningIds.Count > 0)
                    {
                        List<BreedingWeaning> bWeanings = new List<BreedingWeaning>();
                        foreach (Guid partialWeaningId in partialWeaningIds)
                        {
                            // Each entity carries only the id and the Partial nature, which is all
                            // this deletion is given.
                            bWeanings.Add(new BreedingWeaning
                            {
                                Id = partialWeaningId,
                                WeaningNature = BreedingEventNature.Partial
                            });
                        }

                        result.Merge(BreedingWeaningDal.DeleteBreedingWeanings(domainId, bWeanings));
                    }

                    if (result.IsSuccess)
                    {
                        List<BreedingWeaning> bWeanings = new List<BreedingWeaning>();
                        foreach (Guid weaningId in weaningIds)
                        {
                            // Standard weanings are sent with the Weaning nature in a call of
                            // their own, so each call handles a single nature.
                            bWeanings.Add(new BreedingWeaning
                            {
                                Id = weaningId,
                                WeaningNature = BreedingEventNature.Weaning
                            });
                        }

                        result.Merge(BreedingWeaningDal.DeleteBreedingWeanings(domainId, bWeanings));
                    }
                }

                // Complete runs only after all three deletions succeeded.
                if (result.IsSuccess)
                    s.Complete();
            }

            return result;
        }

        #endregion Sauvegarde

        #region Méthodes privées

        /// <summary>
        /// Construit une instance de BreedingFarrowingWeaning à partir du résultat d'une requête
        /// </summary>
        /// <param name="dataReader">Utilisé pour lire le résultat de la requête</param>
        /// <returns>Instance contenant les données résultant de la requête</returns>
        private static BreedingFarrowingWeaning CreateFarrowingWeaningEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of either load query, reading every column by its alias. Liveborn,
            // Stillborn, Adopted, Removed, Dead and WeanedBy are read as required values, the
            // other counts, weights and ids as nullable.
            BreedingFarrowingWeaning instance = new BreedingFarrowingWeaning();

            instance.FarrowingId = dataReader.GetGuidValue("FarrowingId");
            instance.SowId = dataReader.GetGuidValue("BreederId");
            instance.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            instance.Parity = dataReader.GetValue<Int16>("Parity");
            instance.FarrowingDate = dataReader.GetValue<DateTime>("FarrowingDate");

            instance.LivebornNumber = dataReader.GetValue<Int16>("Liveborn");
            instance.StillbornNumber = dataReader.GetValue<Int16>("Stillborn");
            // TotalBornNumber is derived, not stored: live-born plus still-born, with mummified
            // piglets left out. Example: 12 live-born and 2 still-born give 14 whatever Mummified
            // holds.
            instance.TotalBornNumber = instance.LivebornNumber + instance.StillbornNumber;
            instance.MummifiedNumber = dataReader.GetNullableValue<Int16>("Mummified");
            instance.MaleLivebornNumber = dataReader.GetNullableValue<Int16>("MaleLiveborn");
            // The female count is derived only when the male count is known: 12 live-born with 5
            // males give 7 females; with MaleLiveborn NULL, FemaleLivebornNumber keeps its
            // default.
            if (instance.MaleLivebornNumber.HasValue)
                instance.FemaleLivebornNumber = instance.LivebornNumber - instance.MaleLivebornNumber.Value;
            instance.AdoptedNumber = dataReader.GetValue<Int16>("Adopted");
            instance.RemovedNumber = dataReader.GetValue<Int16>("Removed");
            instance.DeadNumber = dataReader.GetValue<Int16>("Dead");
            instance.KeptNumber = dataReader.GetNullableValue<Int16>("Kept");

            instance.LivebornTotalWeight = dataReader.GetNullableValue<Decimal>("LivebornWeight");
            instance.FarrowingOperatorId = dataReader.GetNullableValue<Guid>("FarrowingOperatorId");
            instance.FarrowingLocalizationId = dataReader.GetNullableValue<Guid>("FarrowingLocalizationId");
            // Every loaded correspondence gets ForceCoveringCreation set to true; no column feeds
            // it.
            instance.ForceCoveringCreation = true;
            instance.ChildBreedId = dataReader.GetNullableValue<Guid>("ChildBreedId");

            instance.WeaningId = dataReader.GetGuidValue("WeaningId");
            instance.WeaningOperatorId = dataReader.GetNullableValue<Guid>("WeaningOperatorId");
            instance.WeaningDate = dataReader.GetValue<DateTime>("WeaningDate");
            instance.WeanedByNumber = dataReader.GetValue<Int16>("WeanedBy");
            instance.WeanedOfNumber = dataReader.GetNullableValue<Int16>("WeanedOf");
            // PigletsAge comes from DATEDIFF(DAY, farrowing, weaning), which counts day boundaries
            // crossed, so times of day do not change it: a farrowing late one day and a weaning
            // early 28 days later give 28.
            instance.PigletsAge = dataReader.GetNullableValue<Int32>("PigletsAge");
            instance.WeanedTotalWeight = dataReader.GetNullableValue<Decimal>("WeanedTotalWeight");
            instance.WeaningLocalizationId = dataReader.GetNullableValue<Guid>("WeaningLocalizationId");
            // When no partial weaning was joined, the NULL becomes 0 instead of staying null.
            instance.PartialWeanedByNumber = dataReader.GetNullableValue<Int16>("PartialWeanedBy") ?? 0;
            return instance;
        }

        /// <summary>
        /// Obtient la liste des identifiants des mises bas ayant des enfants reproducteurs
        /// </summary>        
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="farrowingWeanings">Correspondances mise bas / sevrage</param>
        /// <returns>Liste des identifiants des mises bas ayant des enfants reproducteurs</returns>
        private static BusinessResult<List<Guid>> GetFarrowingIdsWithChild(int domainId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            // A farrowing counts as having a child breeder when PO.Genealogy lists a breeder whose
            // parent is the sow and whose BirthDate equals the farrowing date sent in the table
            // parameter.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                using (DataAccessCommand c = s.CreateSqlCommand(@"
                        SELECT t.FarrowingId 
                        FROM @table t
	                        INNER JOIN PO.Genealogy g
		                        ON g.DomainId = t.DomainId AND g.ParentBreederId = t.MotherId
	                        INNER JOIN PO.Breeder b 
		                        ON b.DomainId = g.DomainId AND b.Id = g.BreederId
                        WHERE b.DomainId = t.DomainId AND b.BirthDate = t.BirthDate "))
                {
                    // All correspondences travel in one table parameter, so the lookup is a single
                    // round trip whatever the list size; an empty list sends a null value and no
                    // ids come back.
                    c.Parameters.Add(CreateTableBreedingFarrowingSearchChildSqlParameter(domainId, farrowingWeanings, "table"));
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (r.Read())
                            {
                                // One id is added per matching child, so a litter with three
                                // registered breeders returns its farrowing id three times.
                                result.Value.Add(r.GetGuidValue("FarrowingId"));
                            }
                        }
                    }
                }

                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Créé un SqlParameter de type Structured sur TypeTableBreedingFarrowingSearchChild
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="breedingFarrowingWeanings">Liste des correspondances mise bas / sevrage servant à récupérer les identifiants</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>SqlParameter</returns>
        private static SqlParameter CreateTableBreedingFarrowingSearchChildSqlParameter(int domainId, List<BreedingFarrowingWeaning> breedingFarrowingWeanings, string parameterName)
        {
            // The name is normalised so that "table" and "@table" both become "@table".
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;
            SqlParameter sqlParameter = new SqlParameter(paramName, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            // The type name must match the server-side table type, and the SqlMetaData columns
            // below must follow that type's column order, since table-valued parameter columns are
            // bound by position.
            sqlParameter.TypeName = "[PO].[TypeTableBreedingFarrowingSearchChild]";

            // With no correspondences the value is set to null instead of an empty record list.
            if (!breedingFarrowingWeanings.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlRecords = new List<SqlDataRecord>();
                SqlMetaData[] sqlMetaData = new SqlMetaData[] {   
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int), 
                    new SqlMetaData("FarrowingId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("MotherId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("BirthDate", System.Data.SqlDbType.DateTime2)  
		            };

                foreach (BreedingFarrowingWeaning farrowingWeaning in breedingFarrowingWeanings)
                {
                    SqlDataRecord sqlRecord = new SqlDataRecord(sqlMetaData);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, farrowingWeaning.FarrowingId);
                    // The sow id fills the MotherId column, which the query compares with
                    // Genealogy.ParentBreederId.
                    sqlRecord.SetGuid(2, farrowingWeaning.SowId);
                    // FarrowingDate is read with .Value, so every correspondence passed here needs
                    // a farrowing date.
                    sqlRecord.SetDateTime(3, farrowingWeaning.FarrowingDate.Value);
                    sqlRecords.Add(sqlRecord);
                }

            sqlParameter.Value = sqlRecords;
            }
            else
                sqlParameter.Value = null;

            return sqlParameter;
        }

        /// <summary>
        /// Charge les remarques et les morité petites des correspondances mise bas et sevrage
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farrowingWeanings">Liste des correspondances mise bas / sevrage à charger les données complémentaires</param>
        /// <returns>Liste des mises bas / sevrages</returns>
        private static BusinessResult<List<BreedingFarrowingWeaning>> LoadRemarksAndMortalities(int domainId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult<List<BreedingFarrowingWeaning>> result = new BusinessResult<List<BreedingFarrowingWeaning>>();
            // The incoming list itself becomes the result value, so the lookups below modify the
            // caller's entities in place.
            result.Value = farrowingWeanings;

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // Charger les remarques associées aux valeurs saisies de la mise bas et du sevrage
                List<Guid> farrowingIds = result.Value.Where(item => !item.FarrowingId.IsNullOrEmpty()).Select(item => item.FarrowingId).ToList();

                // Farrowing remarks are loaded for all farrowing ids at once with the Breeding
                // concept and Farrowing sub-concept; the returned dictionary is keyed by farrowing
                // id.
                BusinessResult<Dictionary<Guid, RemarkValues>> rResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding,
                    RemarkSubConceptKind.Farrowing, farrowingIds);
                result.Merge(rResult);

                if (result.IsSuccess)
                {
                    foreach (BreedingFarrowingWeaning breedingFarrowingWeaning in result.Value)
                    {
                        // Entities with no stored remarks keep whatever FarrowingRemarkValues they
                        // already had.
                        if (rResult.Value.ContainsKey(breedingFarrowingWeaning.FarrowingId))
                            breedingFarrowingWeaning.FarrowingRemarkValues = rResult.Value[breedingFarrowingWeaning.FarrowingId];
                    }
                }

                // Piglet remarks use the same farrowing ids with the Piglets concept and General
                // sub-concept; the save paths store them under the Piglets concept too.
                if (result.IsSuccess)
                {
                    // Charger les remarques associées aux valeurs saisies des petits
                    rResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Piglets, RemarkSubConceptKind.General, farrowingIds);
                    result.Merge(rResult);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingFarrowingWeaning breedingFarrowingWeaning in result.Value)
                        {
                            if (rResult.Value.ContainsKey(breedingFarrowingWeaning.FarrowingId))
                                breedingFarrowingWeaning.PigletsRemarkValues = rResult.Value[breedingFarrowingWeaning.FarrowingId];
                        }
                    }
                }

                // Mortality values are fetched for the same farrowing ids and keyed by farrowing
                // id; entities without values keep their current list.
                if (result.IsSuccess)
                {
                    // Charger les mortalitys
                    BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> pResult = PigletMortalityDal.LoadPigletMortalityValues(domainId, farrowingIds, false);
                    result.Merge(pResult);

                    if (result.IsSuccess)
                    {
                        foreach (BreedingFarrowingWeaning breedingFarrowingWeaning in result.Value)
                        {
                            if (pResult.Value.ContainsKey(breedingFarrowingWeaning.FarrowingId))
                                breedingFarrowingWeaning.PigletMortalityValues = pResult.Value[breedingFarrowingWeaning.FarrowingId];
                        }
                    }
                }

                // Weaning remarks are looked up by weaning id with the Weaning sub-concept. This
                // lookup sits outside the success checks, so it runs even after an earlier step
                // failed; its values are applied only while the result is still successful.
                List<Guid> weaningIds = result.Value.Where(item => !item.WeaningId.IsNullOrEmpty()).Select(item => item.WeaningId).ToList();
                rResult = RemarkDal.LoadRemarkValues(domainId, RemarkConceptKind.Breeding, RemarkSubConceptKind.Weaning, weaningIds);
                result.Merge(rResult);

                // Charger les remarques associées aux valeurs saisies du sevrage
                if (result.IsSuccess)
                {
                    foreach (BreedingFarrowingWeaning breedingFarrowingWeaning in result.Value)
                    {
                        if (rResult.Value.ContainsKey(breedingFarrowingWeaning.WeaningId))
                            breedingFarrowingWeaning.WeaningRemarkValues = rResult.Value[breedingFarrowingWeaning.WeaningId];
                    }
                }
                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Charge les truies correspondantes au text saisit en paramètres
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="text">Texte des premières lettres du numéro de la truie</param>
        /// <param name="nb">Nombre de résultats à récupérer maximum</param>
        /// <returns>Truies</returns>
        internal static BusinessResult<List<FarrowingWeaningSow>> LoadSows(int domainId, Guid productionUnitId, string text, int nb)
        {
            // Finds up to nb candidate sows of the unit whose register number starts with text,
            // then attaches presences, sow groups and last-two-parity events; unlike the id
            // overload, all three parts are always loaded.
            BusinessResult<List<FarrowingWeaningSow>> result = new BusinessResult<List<FarrowingWeaningSow>>();
            result.Value = new List<FarrowingWeaningSow>();

            using (PODataAccessSession s = new PODataAccessSession(result))
            {
                // A sow qualifies when she is female ({7}), still in the livestock (no
                // OutputDate), and her last event of the last parity is absent, one of the kinds
                // {0} to {3}, or a weaning of the standard or adoptive nature. The left join keeps
                // sows with no last event, which the IS NULL branch accepts. TOP(@nb) with ORDER
                // BY RegisterNo returns the first nb matches in register order.
                using (DataAccessCommand c = s.CreateSqlCommand(String.Format(@"
                        SELECT TOP(@nb) pb.BreederId as SowId, pb.RegisterNo, pb.LocalizationId
                            , b.BirthDate, b.ToCull                                                                   -- Informations du reproducteur                            
                        FROM PO.Breeder b
                            INNER JOIN PO.ProductionUnitBreeder pb
                               ON b.DomainId = pb.DomainId AND b.Id = pb.BreederId
                            INNER JOIN PO.Livestock l
                                ON pb.DomainId = l.DomainId AND pb.ProductionUnitId = l.ProductionUnitId AND pb.BreederId = l.BreederId
                            LEFT OUTER JOIN PO.BreedingEvent lastEventLastParity 
                                ON l.DomainId = lastEventLastParity.DomainId 
                                AND l.BreederId = lastEventLastParity.BreederId 
                                AND l.LastEventLastParityId = lastEventLastParity.Id
                        WHERE pb.DomainId = @domainId
                            AND pb.ProductionUnitId = @productionUnitId 
                            AND b.Sex = '{7}'
                            AND l.OutputDate IS NULL
                            AND SUBSTRING(pb.RegisterNo, 1, LEN(@text)) = @text
                            AND (l.LastEventLastParityId IS NULL
                                OR LastEventLastParity.Kind = '{0}'                 -- Chaleur
                                OR LastEventLastParity.Kind = '{1}'                 -- Saillie    
                                OR LastEventLastParity.Kind = '{2}'                 -- Echo
                                OR LastEventLastParity.Kind = '{3}'                 -- Avortement
                                OR (LastEventLastParity.Kind = '{4}'                -- Sevrage
                                    AND (LastEventLastParity.Nature = '{5}'         -- Standard
                                        OR LastEventLastParity.Nature = '{6}')      -- Adoptif
                                    )
                                )
                        ORDER BY pb.RegisterNo", EnumHelper.GetDataValue(BreedingEventKind.AskingForTail), EnumHelper.GetDataValue(BreedingEventKind.Covering),
                    EnumHelper.GetDataValue(BreedingEventKind.LocationChange), EnumHelper.GetDataValue(BreedingEventKind.Abortion), EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                    EnumHelper.GetDataValue(BreedingEventNature.Weaning), EnumHelper.GetDataValue(BreedingEventNature.AdoptiveWeaning), EnumHelper.GetDataValue(Sex.Female))))
                {
                    c.SetParam("domainId", domainId);
                    c.SetParam("productionUnitId", productionUnitId);
                    // The prefix test SUBSTRING(RegisterNo, 1, LEN(@text)) = @text keeps register
                    // numbers that begin with text: "AB" matches "AB12" and "ABX" but not "XAB".
                    c.SetParam("text", text);
                    // nb feeds TOP(@nb); SQL Server rejects a negative TOP value, so a negative nb
                    // makes the query fail.
                    c.SetParam("nb", nb);
                    using (DataAccessReaderResult r = c.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (r.Read())
                            {
                                result.Value.Add(CreateFarrowingWeaningSowEntity(r));
                            }
                        }
                    }
                }

                // On charge le reste en enlevant les doublons pour ne pas faire plusieurs fois les requêtes inutilement
                List<Guid> sowIds = result.Value.Select(item => item.Id).Distinct().ToList();

                // Les présences
                if (result.IsSuccess)
                {
                    // sowIds, built just above without duplicates, feeds all three lookups, so
                    // each sow is queried once per lookup.
                    BusinessResult<Dictionary<Guid, List<BreederRangePresence>>> pResult = BreederDAL.LoadBreedersPresences(domainId, sowIds);
                    result.Merge(pResult);

                    if (result.IsSuccess)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            if (pResult.Value.ContainsKey(item.Id))
                                item.Presences = pResult.Value[item.Id];
                        }
                    }
                }

                // Les bandes
                if (result.IsSuccess)
                {
                    // Sow groups are copied only when the returned dictionary is not null, as in
                    // the id overload.
                    BusinessResult<Dictionary<Guid, List<Guid>>> sResult = SowsGroupDal.LoadSowsGroupsOfSows(domainId, productionUnitId, sowIds);
                    result.Merge(sResult);

                    if (result.IsSuccess && sResult.Value != null)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            if (sResult.Value.ContainsKey(item.Id))
                                item.SowsGroupIds = sResult.Value[item.Id];
                        }
                    }
                }

                // La liste des évenements sur les 2 dernières parités
                if (result.IsSuccess)
                {
                    // Events cover the last parity and the one before it; a sow without a last
                    // event or without events in those parities keeps its default Events.
                    BusinessResult<Dictionary<Guid, List<BreedingEvent>>> eResult = LoadBreedingEvents(domainId, productionUnitId, sowIds);
                    result.Merge(eResult);

                    if (result.IsSuccess)
                    {
                        foreach (FarrowingWeaningSow item in result.Value)
                        {
                            if (eResult.Value.ContainsKey(item.Id))
                                item.Events = eResult.Value[item.Id];
                        }
                    }
                }

                s.Complete();
            }

            return result;
        }

        /// <summary>
        /// Ajoute des coprertures non réels à partir des correspondances mise bas - sevrage importées
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="farmId">Identifiant de la structure</param>
        /// <param name="farrowingProductionUnitId">Identifiant de l'élevage de la mise bas</param>        
        /// <param name="farrowingWeanings">Liste des correspondances mise bas / sevrage à ajouter</param>
        /// <param name="sows">Liste des truies correspondantes aux mises bas</param>
        /// <returns>Résultat remonté par la couche Data</returns>
        internal static BusinessResult AddFictiveCoverings(int domainId, Guid farmId, Guid farrowingProductionUnitId, List<BreedingFarrowingWeaning> farrowingWeanings, List<FarrowingWeaningSow> sows)
        {
            // Builds non-real coverings for correspondences whose fertilizing covering the rule
            // did not find among real events, grouped by the unit where the sow was present on the
            // covering date. No session is opened here; each unit's coverings go through one
            // AddBreedingCoverings call.
            BusinessResult result = new BusinessResult();

            Dictionary<Guid, List<BreedingCovering>> coverings = new Dictionary<Guid, List<BreedingCovering>>();
            foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings)
            {
                // A correspondence whose sow is not in sows gets no covering.
                FarrowingWeaningSow sow = sows.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                if (sow != null)
                {
                    // Trouver la date de saillie fécondante qui correspond à la mise bas (date en cours, si aucune on prend la date de la mise bas)
                    BreedingEvent fertilizedCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowingWeaning, sow);
                    if (!fertilizedCovering.IsReal) // S'il ne se trouve pas en fonction d'une date passé alors on rajoute une saillie non réel
                    {
                        // Trouver l'élevage où la truie se trouve à la date de saillie fécondante
                        BreederRangePresence presence = sow.Presences.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.EntryDate, fertilizedCovering.EventDate, DateComparisonType.DateOnly) &&
                            (!item.OutputDate.HasValue || DateHelper.IsGreaterThan(item.OutputDate.Value, fertilizedCovering.EventDate, DateComparisonType.DateOnly)));
                        // The presence chosen is the first range that began on or before the
                        // covering date and is either still open or ended strictly after it,
                        // comparing dates only. Example: a range in unit A ending on day 40, one
                        // in unit B starting on day 40, and a covering on day 40 select B. Without
                        // such a range no covering is created.
                        if (presence != null)
                        {
                            // Coverings are grouped per unit so each unit is written with a single
                            // call.
                            if (!coverings.ContainsKey(presence.ProductionUnitId))
                                coverings.Add(presence.ProductionUnitId, new List<BreedingCovering>());

                            Guid? batchId = farrowingWeaning.BatchId;
                            if (!presence.ProductionUnitId.Equals(farrowingProductionUnitId))
                                batchId = null; // Si la saillie fait partie d'un autre élevage on ne peut pas renseigner la bande

                            // The covering keeps the id, date and IsReal flag produced by the
                            // rule, so it is stored as non-real; a missing parity becomes 1, and
                            // an empty Breeding/Covering remark list is attached.
                            BreedingCovering breedingCovering = new BreedingCovering
                            {
                                BatchId = batchId,
                                CoveringDate = fertilizedCovering.EventDate,
                                Id = fertilizedCovering.Id,
                                IsReal = fertilizedCovering.IsReal,
                                Parity = fertilizedCovering.Parity.GetValueOrDefault(1),
                                SowId = fertilizedCovering.BreederId,
                                RemarkValues = new RemarkValues
                                {
                                    ConceptKind = RemarkConceptKind.Breeding,
                                    SubConceptKind = RemarkSubConceptKind.Covering,
                                    Values = new List<RemarkValue>()
                                }
                            };
                            coverings[presence.ProductionUnitId].Add(breedingCovering);
                        }
                    }
                }
            }

            if (!coverings.IsNullOrEmpty())
            {
                // Each unit's insert is attempted and merged even after an earlier unit failed, so
                // the result gathers every failure.
                foreach (Guid prId in coverings.Keys)
                {
                    result.Merge(BreedingCoveringDal.AddBreedingCoverings(domainId, farmId, prId, coverings[prId]));
                }
            }

            return result;
        }

        /// <summary>
        /// Construit une instance de FarrowingWeaningSow à partir du résultat d'une requête
        /// </summary>
        /// <param name="dataReader">Utilisé pour lire le résultat de la requête</param>
        /// <returns>Instance contenant les données résultant de la requête</returns>
        private static FarrowingWeaningSow CreateFarrowingWeaningSowEntity(DataAccessReaderResult dataReader)
        {
            // Maps the sow columns shared by both LoadSows queries; BirthDate and LocalizationId
            // may be NULL, while ToCull is read as a required value.
            FarrowingWeaningSow instance = new FarrowingWeaningSow();

            instance.Id = dataReader.GetGuidValue("SowId");
            instance.RegisterNo = dataReader.GetStringValue("RegisterNo");
            instance.BirthDate = dataReader.GetNullableValue<DateTime>("BirthDate");
            instance.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");
            instance.ToCull = dataReader.GetValue<bool>("ToCull");

            return instance;
        }

        /// <summary>
        /// Construit une instance de BreedingEvent à partir du reader de la requête
        /// </summary>
        /// <param name="dataReader">Reader provenant de la requête</param>
        /// <returns>Instance de BreedingEvent</returns>
        private static BreedingEvent CreateBreedingEventEntity(DataAccessReaderResult dataReader)
        {
            BreedingEvent instance = new BreedingEvent();

            instance.Id = dataReader.GetGuidValue("Id");
            instance.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
            instance.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            instance.BreederId = dataReader.GetGuidValue("BreederId");
            instance.EventDate = dataReader.GetValue<DateTime>("EventDate");
            // Kind and Nature are stored as codes and turned back into enum values with
            // EnumHelper.GetValueOfEnum.
            instance.Kind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("Kind"));
            instance.Parity = dataReader.GetNullableValue<Int16>("Parity");
            instance.Nature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("Nature"));
            instance.IsReal = dataReader.GetValue<bool>("IsReal");
            instance.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return instance;
        }

        /// <summary>
        /// Créé un SqlParameter de type Structured sur TypeTableBreedingFarrowing
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="breedingFarrowingWeanings">Liste des correspondances mise bas / sevrage</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>SqlParameter</returns>
        private static SqlParameter CreateTableBreedingFarrowingsSqlParameter(int domainId, List<BreedingFarrowingWeaning> breedingFarrowingWeanings, string parameterName)
        {
            // Same name normalisation and null-for-empty rule as the search-child parameter.
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;
            SqlParameter sqlParameter = new SqlParameter(paramName, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableBreedingFarrowing]";                      

            if (!breedingFarrowingWeanings.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlRecords = new List<SqlDataRecord>();
                // These thirteen columns, in this order, must match PO.TypeTableBreedingFarrowing;
                // the INSERT and UPDATE name them, but the values are bound by position.
                // LivebornWeight is Decimal(19, 4), four decimal places.
                SqlMetaData[] sqlMetaData = new SqlMetaData[] {   
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int), 
                    new SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),                     
                    new SqlMetaData("ChildBreedId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("OperatorThirdId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("Liveborn", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Stillborn", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Mummified", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("MaleLiveborn", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Adopted", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Removed", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Dead", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("Kept", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("LivebornWeight", System.Data.SqlDbType.Decimal, 19, 4)  
		            };

                foreach (BreedingFarrowingWeaning farrowingWeaning in breedingFarrowingWeanings)
                {
                    SqlDataRecord sqlRecord = new SqlDataRecord(sqlMetaData);
                    sqlRecord.SetInt32(0, domainId);
                    sqlRecord.SetGuid(1, farrowingWeaning.FarrowingId);
                    // Optional values are written only when present; an unset field stays null in
                    // the record, so a missing child breed, operator, mummified, male or kept
                    // count, or weight is stored as NULL.
                    if (farrowingWeaning.ChildBreedId.HasValue)
                        sqlRecord.SetGuid(2, (Guid)farrowingWeaning.ChildBreedId);
                    if (farrowingWeaning.FarrowingOperatorId.HasValue)
                        sqlRecord.SetGuid(3, (Guid)farrowingWeaning.FarrowingOperatorId);
                    // Required counts are cast to Int16 to fit the SmallInt columns.
                    sqlRecord.SetInt16(4, (Int16)farrowingWeaning.LivebornNumber);
                    sqlRecord.SetInt16(5, (Int16)farrowingWeaning.StillbornNumber);
                    if (farrowingWeaning.MummifiedNumber.HasValue)
                        sqlRecord.SetInt16(6, (Int16)farrowingWeaning.MummifiedNumber.Value);
                    if (farrowingWeaning.MaleLivebornNumber.HasValue)
                        sqlRecord.SetInt16(7, (Int16)farrowingWeaning.MaleLivebornNumber.Value);
                    sqlRecord.SetInt16(8, (Int16)farrowingWeaning.AdoptedNumber);
                    sqlRecord.SetInt16(9, (Int16)farrowingWeaning.RemovedNumber);
                    sqlRecord.SetInt16(10, (Int16)farrowingWeaning.DeadNumber);
                    if (farrowingWeaning.KeptNumber.HasValue)
                        sqlRecord.SetInt16(11, (Int16)farrowingWeaning.KeptNumber.Value);
                    if (farrowingWeaning.LivebornTotalWeight.HasValue)
                        sqlRecord.SetDecimal(12, farrowingWeaning.LivebornTotalWeight.Value);
                    sqlRecords.Add(sqlRecord);
                }

                sqlParameter.Value = sqlRecords;
            }
            else
                sqlParameter.Value = null;

            return sqlParameter;
        }

        /// <summary>
        /// Créé un SqlParameter de type Structured sur TypeTableBreedingWeaning
        /// </summary>
        /// <param name="domainId">Identifiant de domaine</param>
        /// <param name="breedingFarrowingWeanings">Liste des correspondances mise bas / sevrage</param>
        /// <param name="parameterName">Nom du paramètre</param>
        /// <returns>SqlParameter</returns>
        private static SqlParameter CreateTableBreedingWeaningsSqlParameter(int domainId, List<BreedingFarrowingWeaning> breedingFarrowingWeanings, string parameterName)
        {
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
                paramName = "@" + parameterName;
            SqlParameter sqlParameter = new SqlParameter(paramName, System.Data.SqlDbType.Structured);
            sqlParameter.Direction = System.Data.ParameterDirection.Input;
            sqlParameter.TypeName = "[PO].[TypeTableBreedingWeaning]";

            if (!breedingFarrowingWeanings.IsNullOrEmpty())
            {
                List<SqlDataRecord> sqlRecords = new List<SqlDataRecord>();
                // Six columns in the order of PO.TypeTableBreedingWeaning; WeanedTotalWeight is
                // Decimal(19, 4).
                SqlMetaData[] sqlMetaData = new SqlMetaData[] {   
                    new SqlMetaData("DomainId", System.Data.SqlDbType.Int), 
                    new SqlMetaData("BreedingEventId", System.Data.SqlDbType.UniqueIdentifier),                                         
                    new SqlMetaData("OperatorThirdId", System.Data.SqlDbType.UniqueIdentifier),
                    new SqlMetaData("WeanedBy", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("WeanedOf", System.Data.SqlDbType.SmallInt),
                    new SqlMetaData("WeanedTotalWeight", System.Data.SqlDbType.Decimal, 19, 4)  
		            };

                foreach (BreedingFarrowingWeaning farrowingWeaning in breedingFarrowingWeanings)
                {
                    SqlDataRecord sqlRecord = new SqlDataRecord(sqlMetaData);
                    sqlRecord.SetInt32(0, domainId);
                    // BreedingEventId is the WeaningId, the id given to the weaning event, so
                    // these rows reach the weaning details and not the farrowing ones.
                    sqlRecord.SetGuid(1, farrowingWeaning.WeaningId);                    
                    if (farrowingWeaning.WeaningOperatorId.HasValue)
                        sqlRecord.SetGuid(2, (Guid)farrowingWeaning.WeaningOperatorId);
                    sqlRecord.SetInt16(3, (Int16)farrowingWeaning.WeanedByNumber);
                    if (farrowingWeaning.WeanedOfNumber.HasValue)
                        sqlRecord.SetInt16(4, (Int16)farrowingWeaning.WeanedOfNumber.Value);
                    if (farrowingWeaning.WeanedTotalWeight.HasValue)
                        sqlRecord.SetDecimal(5, farrowingWeaning.WeanedTotalWeight.Value); 
                    sqlRecords.Add(sqlRecord);
                }

                sqlParameter.Value = sqlRecords;
            }
            else
                sqlParameter.Value = null;

            return sqlParameter;
        }

        /// <summary>
        /// Construit les limites par catégorie des remarques
        /// </summary>
        private static Dictionary<RemarksCategoryControlField, Decimal> CreateCategoryLimits(BreedingFarrowingWeaning farrowingWeaning)
        {
            // Builds six limits from the litter counts; a null mummified count becomes 0. Example:
            // 12 live-born, mummified unknown, 2 still-born, 1 dead, 3 adopted and 0 removed give
            // limits 12, 0, 2, 1, 3 and 0.
            return new Dictionary<RemarksCategoryControlField, decimal>
            {
                { RemarksCategoryControlField.BornAlive, farrowingWeaning.LivebornNumber }, 
                { RemarksCategoryControlField.BornMummy, farrowingWeaning.MummifiedNumber.GetValueOrDefault(0) },
                { RemarksCategoryControlField.BornDead, farrowingWeaning.StillbornNumber }, 
                { RemarksCategoryControlField.PiletsDead, farrowingWeaning.DeadNumber },
                { RemarksCategoryControlField.Adopted, farrowingWeaning.AdoptedNumber }, 
                { RemarksCategoryControlField.RemovedBorn, farrowingWeaning.RemovedNumber }
            };            
        }

        #endregion Méthodes privées
    }
}
