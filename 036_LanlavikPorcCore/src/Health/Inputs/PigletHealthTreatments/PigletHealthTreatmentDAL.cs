/*
 * Reads and writes piglet health treatments in PO.PigletHealthTreatment, and loads the sows
 * (breeders) those treatments concern, for one domain and production unit. Each method opens a
 * PODataAccessSession built on its BusinessResult, runs one SQL command, and turns reader rows
 * into entities through CreatePigletHealthTreatmentEntity or CreateHealthTreatmentBreederEntity.
 * Lists of ids reach SQL as table-valued parameters from POSqlParameterHelper. Whole treatments go
 * through CreateTablePigletHealthTreatmentSqlParameter, which the insert and the update both use,
 * so the two statements share one column layout. Breeder loads run their query first, then call
 * BreederDAL.LoadLactationPeriods and attach each breeder's periods by id. Sub-results are merged
 * into the outer result, so a failure in a later step reaches the caller.
 */
namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;

    /// <summary>
    /// Static and stateless: every method creates its own result and session and shares nothing
    /// with the others, so the methods can be called in any order.
    /// </summary>
    public static class PigletHealthTreatmentDal
    {
        #region Load

        /// <summary>
        /// Returns the unit's treatments that match the filter, newest first, plus the breeders
        /// they concern. Each filter adds an AND clause only when it is set, so an empty filter
        /// returns every treatment of the unit. The INNER JOIN with ProductionUnitBreeder serves
        /// the sow-number filter, and it also drops any treatment whose breeding event's breeder
        /// has no register row in this unit. today is only passed on to the breeder load, which
        /// uses it as the reference date for output dates.
        /// </summary>
        internal static BusinessResult<PigletHealthTreatmentLoaded> LoadPigletHealthTreatments(int domainId, Guid productionUnitId, HealthTreatmentFilter filter, DateTime today)
        {
            // Value is created up front, so the caller receives a Treatments list even when no row
            // matches or a step fails.
            BusinessResult<PigletHealthTreatmentLoaded> res = new BusinessResult<PigletHealthTreatmentLoaded>() { Value = new PigletHealthTreatmentLoaded() };
            PigletHealthTreatment pigletHealthTreatment = new PigletHealthTreatment();
            // Holds each breeder once, in the order it first appears in the date-descending rows.
            // For example, treatments for breeders A, B, A give [A, B], and the breeder load
            // receives that list.
            List<Guid> breederIds = new List<Guid>();

            // The session is built on res, and the IsSuccess checks below read that same result.
            // Both the treatment query and the breeder load run while this session is open.
            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                #region Chargement des traitements

                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT pht.Id, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                         , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                         , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                         , be.BreederId, be.BatchId, be.LocalizationId
                    FROM PO.PigletHealthTreatment pht
                        INNER JOIN PO.BreedingEvent be 
                            ON be.DomainId = pht.DomainId And be.Id = pht.BreedingEventId
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON pub.DomainId = be.DomainId AND pub.ProductionUnitId = be.ProductionUnitId AND pub.BreederId = be.BreederId
                    WHERE pht.DomainId = @domainId 
                        AND pht.ProductionUnitId = @productionUnitId "))
                {
                    // Filtre Date de traitement.
                    if (filter.DateFrom != null)
                    {
                        // Each added clause starts with a space so that it stays separate from the
                        // text before it. The bounds are inclusive, so a treatment dated exactly
                        // DateFrom is kept.
                        command.CommandText += " AND pht.TreatmentDate >= @firstDate ";
                        command.SetParam("firstDate", filter.DateFrom);
                    }

                    // Filtre Date de traitement.
                    if (filter.DateTo != null)
                    {
                        // Upper bound, inclusive. When both dates are set, the two clauses
                        // together give a closed range.
                        command.CommandText += " AND pht.TreatmentDate <= @lastDate ";
                        command.SetParam("lastDate", filter.DateTo);
                    }

                    // Filtre sur le motif.
                    if (filter.HealthReasonId.HasValue)
                    {
                        // Exact match on the reason id. A treatment with no reason never matches
                        // once this filter is set, because a NULL column fails the equality.
                        command.CommandText += " AND pht.HealthReasonId = @healthReasonId ";
                        command.SetParam("healthReasonId", filter.HealthReasonId);
                    }

                    // Filtre sur le produit vétérinaire.
                    if (filter.VeterinaryProductId.HasValue)
                    {
                        command.CommandText += " AND pht.VeterinaryProductId = @veterinaryProductId ";
                        command.SetParam("veterinaryProductId", filter.VeterinaryProductId);
                    }

                    // Filtre numéro de truie.
                    if (!string.IsNullOrEmpty(filter.RegisterNo))
                    {
                        // This clause is why pub is joined. It compares the sow's register number
                        // within this production unit and needs an exact match, not a prefix.
                        command.CommandText += " AND pub.RegisterNo = @registerNo ";
                        command.SetParam("registerNo", string.IsNullOrEmpty(filter.RegisterNo) ? null : filter.RegisterNo);
                    }

                    // Filtre lot.
                    if (filter.BatchId.HasValue)
                    {
                        // Batch filter on the breeding event, not on the treatment row, because
                        // the batch is stored on PO.BreedingEvent.
                        command.CommandText += " AND be.BatchId = @batchId ";
                        command.SetParam("batchId", filter.BatchId);
                    }

                    // Tri : Date du traitement DESC.
                    command.CommandText += "ORDER BY pht.TreatmentDate DESC ";

                    // These two parameters are bound by name at execution, so they can be set
                    // after the optional clauses have changed CommandText.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Every row goes through the shared mapper, so this SELECT must return
                            // every column that CreatePigletHealthTreatmentEntity reads.
                            pigletHealthTreatment = CreatePigletHealthTreatmentEntity(dataReader);

                            res.Value.Treatments.Add(pigletHealthTreatment);
                            // BreederId.Value cannot be null here: the INNER JOIN with pub
                            // compares be.BreederId by equality, so a row with a NULL breeder
                            // never reaches the reader.
                            if (!breederIds.Contains(pigletHealthTreatment.BreederId.Value))
                            {
                                breederIds.Add(pigletHealthTreatment.BreederId.Value);
                            }
                        }
                    }
                }
                #endregion

                // Chargement des informations truies.
                if (res.IsSuccess)
                {
                    // The breeder load runs only when the treatment query succeeded. It also runs
                    // with an empty breederIds list, which yields no breeders.
                    BusinessResult<List<HealthTreatmentBreeder>> loadResult = LoadHealthTreatmentBreeders(domainId, productionUnitId, breederIds, today);
                    res.Merge(loadResult);

                    // Breeders is replaced only when at least one breeder came back. Otherwise it
                    // keeps whatever PigletHealthTreatmentLoaded set it to.
                    if (res.IsSuccess && !EnumerableHelper.IsNullOrEmpty(loadResult.Value))
                    {
                        res.Value.Breeders = loadResult.Value;
                    }
                }

                if (res.IsSuccess)
                {
                    // The session is completed only when both the treatment query and the breeder
                    // load left res successful.
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Loads full treatments for the given ids, newest first. Ids with no treatment are simply
        /// absent from the list. A treatment whose breeder has no ProductionUnitBreeder row for the
        /// event's unit is also dropped, because of the INNER JOIN with pub. The ids are sent as a
        /// table parameter tagged with domainId, and the join matches on both the domain and the
        /// id.
        /// </summary>
        internal static BusinessResult<List<PigletHealthTreatment>> LoadPigletHealthTreatment(int domainId, List<Guid> pigletHealthTreatmentIds)
        {
            BusinessResult<List<PigletHealthTreatment>> res = new BusinessResult<List<PigletHealthTreatment>> { Value = new List<PigletHealthTreatment>() };

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    SELECT pht.Id, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                         , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                         , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                         , be.BreederId, be.BatchId, be.LocalizationId
                    FROM @tableIds t
                        INNER JOIN PO.PigletHealthTreatment pht
                            ON t.DomainId = pht.DomainId AND t.Id = pht.Id
                        INNER JOIN PO.BreedingEvent be 
                            ON be.DomainId = pht.DomainId And be.Id = pht.BreedingEventId
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON pub.DomainId = be.DomainId AND pub.ProductionUnitId = be.ProductionUnitId AND pub.BreederId = be.BreederId
                    ORDER BY pht.TreatmentDate DESC "))
                {
                    dataAccess.SetParam("domainId", domainId);

                    // Paramètres tables
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, pigletHealthTreatmentIds, "tableIds"));

                    // Rows are mapped in reader order, so the list keeps the date-descending ORDER
                    // BY.
                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            res.Value.Add(CreatePigletHealthTreatmentEntity(dataReader));
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Loads every treatment attached to the given breeding events. Unlike the unit-wide and
        /// by-id loads, this query does not join ProductionUnitBreeder, so a treatment is kept
        /// whether or not its breeder is registered in a unit. There is no ORDER BY, so callers
        /// must not rely on the order of the list.
        /// </summary>
        internal static BusinessResult<List<PigletHealthTreatment>> LoadPigletHealthTreatmentsBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            BusinessResult<List<PigletHealthTreatment>> res = new BusinessResult<List<PigletHealthTreatment>> { Value = new List<PigletHealthTreatment>() };
            PigletHealthTreatment pigletHealthTreatment;

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    SELECT pht.Id, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                         , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                         , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                         , be.BreederId, be.BatchId, be.LocalizationId
                    FROM @tableIds t
                        INNER JOIN PO.PigletHealthTreatment pht
                            ON pht.DomainId = t.DomainId AND pht.BreedingEventId = t.Id
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId And be.Id = pht.BreedingEventId
                    WHERE pht.DomainId = @domainId"))
                {
                    dataAccess.SetParam("domainId", domainId);

                    // Paramètres tables
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // Each breeding event can contribute several rows, one per treatment
                            // attached to it.
                            pigletHealthTreatment = CreatePigletHealthTreatmentEntity(dataReader);

                            res.Value.Add(pigletHealthTreatment);
                        }
                    }
                }

                session.Complete();
            }

            return res;
        }

        internal static BusinessResult<List<PigletHealthTreatment>> LoadPigletHealthTreatmentsBreedingEvents(int domainId, IEnumerable<Guid> breedingEventIds, IEnumerable<Guid> veterinaryProductIds, DateTime? treatmentDateMin, DateTime? treatmentDateMax)
        {
            BusinessResult<List<PigletHealthTreatment>> res = new BusinessResult<List<PigletHealthTreatment>> { Value = new List<PigletHealthTreatment>() };
            PigletHealthTreatment pigletHealthTreatment;

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                // The command starts with empty text because the final SQL is only known once the
                // optional parts are chosen. Parameters are added to the command while the parts
                // are being chosen.
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(string.Empty))
                {
                    string query = @"
                        SELECT pht.Id, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                             , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                             , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                             , be.BreederId, be.BatchId, be.LocalizationId
                        FROM @tableIds t
                            INNER JOIN PO.PigletHealthTreatment pht
                                ON pht.DomainId = t.DomainId AND pht.BreedingEventId = t.Id
                            INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId And be.Id = pht.BreedingEventId
                            {0}
                        WHERE pht.DomainId = @domainId
                            {1}";

                    string buildedJoin = string.Empty;
                    string buildedWhere = string.Empty;

                    // Jonction avec les produits vétérinaires
                    if (!EnumerableHelper.IsNullOrEmpty(veterinaryProductIds))
                    {
                        // The join acts as a filter: a treatment is kept only when its
                        // VeterinaryProductId appears in the product table parameter for the same
                        // domain.
                        buildedJoin += @" INNER JOIN @tableVeterinaryProduct tv 
                                   ON pht.DomainId = tv.DomainId AND pht.VeterinaryProductId = tv.Id ";

                        // Paramètres tables.
                        dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, veterinaryProductIds, "tableVeterinaryProduct"));
                    }

                    // Inclusive lower bound on the treatment date. The clause and its parameter
                    // are added together, so the SQL never names a parameter that was not set.
                    if (treatmentDateMin.HasValue)
                    {
                        buildedWhere += " AND TreatmentDate >= @treatmentDateMin";
                        dataAccess.SetParam("treatmentDateMin", treatmentDateMin);
                    }

                    if (treatmentDateMax.HasValue)
                    {
                        buildedWhere += " AND TreatmentDate <= @treatmentDateMax";
                        dataAccess.SetParam("treatmentDateMax", treatmentDateMax);
                    }


                    // string.Format runs after every optional part has been decided. The
                    // template's only braces are {0} and {1}, so nothing else in the SQL is
                    // altered by the formatting.
                    dataAccess.CommandText = string.Format(query, buildedJoin, buildedWhere);
                    dataAccess.SetParam("domainId", domainId);

                    // Paramètres tables
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            pigletHealthTreatment = CreatePigletHealthTreatmentEntity(dataReader);

                            res.Value.Add(pigletHealthTreatment);
                        }
                    }
                }

                session.Complete();
            }

            return res;
        }

        // Méthode permettant de créer un objet Traitement sanitaire.
        private static PigletHealthTreatment CreatePigletHealthTreatmentEntity(DataAccessReaderResult dataReader)
        {
            // Columns that must have a value are read with GetGuidValue or GetValue, and optional
            // ones with GetNullableValue. A NULL in a column read without the nullable form
            // therefore depends on how the reader handles it.
            PigletHealthTreatment item = new PigletHealthTreatment();
            item.Id = dataReader.GetGuidValue("Id");
            item.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            item.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
            item.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            item.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");
            item.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");
            item.WithdrawalPeriod = dataReader.GetValue<Int32>("WithdrawalPeriod");
            item.ChineWithdrawalPeriod = dataReader.GetNullableValue<Int32>("ChineWithdrawalPeriod");
            item.Comment = dataReader.GetStringValue("Comment");
            item.DoseLevel = dataReader.GetValue<decimal>("DoseLevel");
            item.HealthUnitId = dataReader.GetValue<Int16>("HealthUnitId");
            item.UnitFactorId = dataReader.GetNullableValue<Int16>("UnitFactorId");
            item.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            item.Duration = dataReader.GetValue<Int16>("Duration");
            item.MedicationInterval = dataReader.GetNullableValue<Int16>("MedicationInterval");
            item.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
            // The stored treatment kind code is turned back into the enum. The insert writes it
            // with EnumHelper.GetDataValue, so both sides use the same code mapping.
            item.Kind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind"));
            item.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
            item.PigletNumber = dataReader.GetNullableValue<Int16>("PigletNumber");
            // A null PigletNumber means the treatment covers the whole litter. For example,
            // PigletNumber 3 gives AllPiglets false, and NULL gives AllPiglets true.
            item.AllPiglets = item.PigletNumber == null;
            item.BreederId = dataReader.GetGuidValue("BreederId");
            item.BatchId = dataReader.GetNullableValue<Guid>("BatchId");
            item.LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId");

            return item;
        }

        /// <summary>
        /// Loads display data for the given breeders in this unit, ordered by register number.
        /// Lactation periods are loaded first. The breeder query INNER JOINs Livestock, so a
        /// breeder with no livestock row in the unit is left out. The LEFT JOIN on the last event
        /// of the last parity keeps breeders that have no such event; their last-event fields stay
        /// null. today is the reference date the mapper uses when it decides whether to expose the
        /// output date.
        /// </summary>
        internal static BusinessResult<List<HealthTreatmentBreeder>> LoadHealthTreatmentBreeders(int domainId, Guid productionUnitId, List<Guid> breederIds, DateTime today)
        {
            BusinessResult<List<HealthTreatmentBreeder>> res = new BusinessResult<List<HealthTreatmentBreeder>> { Value = new List<HealthTreatmentBreeder>() };
            HealthTreatmentBreeder healthTreatmentBreeder = new HealthTreatmentBreeder();

            // The lactation load happens before any session is opened. If it fails, res is no
            // longer successful, the breeder query is skipped, and an empty list is returned with
            // the error.
            BusinessResult<Dictionary<Guid, List<LactationPeriod>>> loadLactationPeriodsResult = BreederDAL.LoadLactationPeriods(domainId, productionUnitId, breederIds);
            res.Merge(loadLactationPeriodsResult);

            if (res.IsSuccess)
            {
                using (PODataAccessSession session = new PODataAccessSession(res))
                {
                    using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    SELECT b.Id AS BreederId, b.AdditionalNo, p.RegisterNo
                        , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
                        , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                        , be.Kind AS LastEventLastParityKind
                        , be.Nature AS LastEventLastParityNature
                        , be.Parity AS LastEventLastParityParity
                    FROM @tableIds t
                        INNER JOIN PO.Livestock l ON l.DomainId = t.DomainId AND l.ProductionUnitId = t.ProductionUnitId AND l.BreederId = t.Id
                        INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                        LEFT JOIN PO.BreedingEvent be on be.DomainId = l.DomainId
                            AND be.BreederId = l.BreederId
                            AND be.Id =l.LastEventLastParityId
						
                    WHERE l.DomainId = @domainId
                        AND l.ProductionUnitId = @productionUnitId
                    ORDER BY p.RegisterNo  "))
                    {
                        dataAccess.SetParam("domainId", domainId);
                        dataAccess.SetParam("productionUnitId", productionUnitId);

                        // This overload of the table parameter also carries productionUnitId on
                        // each row, which the join uses through t.ProductionUnitId =
                        // l.ProductionUnitId.
                        dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitId, breederIds, "tableIds"));

                        using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                        {
                            while (dataReader.Read())
                            {
                                healthTreatmentBreeder = CreateHealthTreatmentBreederEntity(dataReader, productionUnitId, today);

                                // A breeder that has no lactation-period entry keeps the
                                // LactationPeriods value that HealthTreatmentBreeder gives it by
                                // default.
                                if (loadLactationPeriodsResult.Value.ContainsKey(healthTreatmentBreeder.Id))
                                {
                                    healthTreatmentBreeder.LactationPeriods = loadLactationPeriodsResult.Value[healthTreatmentBreeder.Id];
                                }
                                res.Value.Add(healthTreatmentBreeder);
                            }
                        }

                    }
                    if (res.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Search for sows to treat at a given date. The SQL takes every candidate whose register
        /// number starts with text and that entered the unit on or before the date. Each candidate
        /// must also have at least one breeding event of one of the two kinds tested, the second of
        /// them only with the given nature. Candidates are then kept in memory only if
        /// PigletHealthTreatmentRule.GetLactationPeriod finds a lactation period for them at that
        /// date within weaningPigletsAgeMax. The nb limit is applied after this filter, which is
        /// why this query has no TOP.
        /// </summary>
        internal static BusinessResult<List<HealthTreatmentBreeder>> LoadHealthTreatmentBreeders(int domainId, Guid productionUnitId, DateTime? treatmentDate, int? weaningPigletsAgeMax, string text, int nb, DateTime today)
        {
            BusinessResult<List<HealthTreatmentBreeder>> result = new BusinessResult<List<HealthTreatmentBreeder>> { Value = new List<HealthTreatmentBreeder>() };

            // Without a treatment date, the call is sent to the text/nb overload with its
            // arguments reordered. weaningPigletsAgeMax plays no part on that path.
            if (treatmentDate == null || treatmentDate == null)
            {
                return LoadHealthTreatmentBreeders(domainId, productionUnitId, text, nb, treatmentDate, today);
            }

            // Holds every SQL candidate, because how many survive the lactation check is only
            // known after it runs.
            List<HealthTreatmentBreeder> healthTreatmentBreedersTemp = new List<HealthTreatmentBreeder>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The three enum data values passed after the SQL text fill the {0}, {1} and {2}
                // placeholders of the EXISTS test. The SUBSTRING test is a prefix match: text "12"
                // matches register numbers "12" and "123" but not "312".
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT b.Id AS BreederId, b.AdditionalNo, b.Sex, p.RegisterNo
                        , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
                        , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                        , be.Kind AS LastEventLastParityKind
                        , be.Nature AS LastEventLastParityNature
                        , be.Parity AS LastEventLastParityParity
                    FROM PO.Livestock l
                        INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                        INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                        LEFT JOIN PO.BreedingEvent be on be.DomainId = l.DomainId AND be.BreederId = l.BreederId AND be.Id =l.LastEventLastParityId
						
                    WHERE l.DomainId = @domainId
                        AND l.ProductionUnitId = @productionUnitId
                        AND l.EntryDate <= @treatmentDate
                        AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text
                        AND EXISTS (
                            SELECT e.Id 
                            FROM PO.BreedingEvent e 
                            WHERE e.DomainId = l.DomainId 
                                AND e.BreederId = l.BreederId 
                                AND (e.Kind = '{0}' OR (e.Kind = '{1}' AND e.Nature = '{2}')))
                    ORDER BY p.RegisterNo ",
                    EnumHelper.GetDataValue(BreedingEventKind.FarrowingEvent), EnumHelper.GetDataValue(BreedingEventKind.MatingEvent), EnumHelper.GetDataValue(BreedingEventNature.NoEffect)))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("text", text);
                    command.SetParam("treatmentDate", treatmentDate != null ? (DateTime)treatmentDate : today);
                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // The mapper receives the treatment date, so an output date after that
                            // date is not exposed on the entity.
                            healthTreatmentBreedersTemp.Add(CreateHealthTreatmentBreederEntity(dataReader, productionUnitId, treatmentDate != null ? (DateTime)treatmentDate : today));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Ne conserve que les truies ayant des informations d'âge au sevrage des porcelets
            if (!EnumerableHelper.IsNullOrEmpty(healthTreatmentBreedersTemp))
            {
                // Chargement des informations sur les périodes de lactation
                List<Guid> breederIds = healthTreatmentBreedersTemp.Select(item => item.Id).ToList();
                // Lactation periods are loaded after the session is closed, for every candidate in
                // a single call.
                BusinessResult<Dictionary<Guid, List<LactationPeriod>>> loadLactationPeriodsResult = BreederDAL.LoadLactationPeriods(domainId, productionUnitId, breederIds);
                result.Merge(loadLactationPeriodsResult);

                if (result.IsSuccess)
                {
                    // Candidates come in register-number order, and i counts the breeders kept.
                    // For example, nb 10 with 25 candidates of which 12 pass returns the first 10
                    // that pass, and the loop stops there without testing the rest.
                    int i = 0;
                    foreach (HealthTreatmentBreeder healthTreatmentBreeder in healthTreatmentBreedersTemp)
                    {
                        // A breeder with no lactation periods at all cannot have one at the
                        // treatment date, so it is skipped without calling the rule.
                        if (!loadLactationPeriodsResult.Value.ContainsKey(healthTreatmentBreeder.Id))
                        {
                            continue;
                        }

                        healthTreatmentBreeder.LactationPeriods = loadLactationPeriodsResult.Value[healthTreatmentBreeder.Id];

                        // Vérifie que la truie à bien des informations d'âge du sevrage des porceaux
                        BusinessResult<LactationPeriod> lactationPeriodResult = PigletHealthTreatmentRule.GetLactationPeriod((DateTime)treatmentDate,
                            loadLactationPeriodsResult.Value[healthTreatmentBreeder.Id], weaningPigletsAgeMax.GetValueOrDefault(0));
                        // A breeder is kept only when the rule succeeded and returned a period. A
                        // null weaningPigletsAgeMax is passed as 0. The rule's result is never
                        // merged into result, so a rule failure only excludes that breeder and
                        // does not fail the search.
                        if (lactationPeriodResult.IsSuccess && lactationPeriodResult.Value != null)
                        {
                            result.Value.Add(healthTreatmentBreeder);
                            i++;
                        }

                        if (i == nb)
                        {
                            break;
                        }
                    }
                }
            }

            return result;
        }

        internal static BusinessResult<List<HealthTreatmentBreeder>> LoadHealthTreatmentBreeders(int domainId, Guid productionUnitId, string text, int nb, DateTime? treatmentDate, DateTime today)
        {
            BusinessResult<List<HealthTreatmentBreeder>> result = new BusinessResult<List<HealthTreatmentBreeder>> { Value = new List<HealthTreatmentBreeder>() };

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                            SELECT TOP(@nb) b.Id AS BreederId, b.AdditionalNo, p.RegisterNo
                                , l.EntryDate, l.EntryParity, l.OutputDate, l.OutputNature, l.FirstCoveringDate
                                , be.EventDate AS LastEventLastParityDate  -- Informations de dernier évènement du dernier rang
                                , be.Kind AS LastEventLastParityKind
                                , be.Nature AS LastEventLastParityNature
                                , be.Parity AS LastEventLastParityParity
                            FROM PO.Livestock l
                                INNER JOIN PO.ProductionUnitBreeder p ON p.DomainId = l.DomainId AND p.ProductionUnitId = l.ProductionUnitId AND p.BreederId = l.BreederId
                                INNER JOIN PO.Breeder b ON b.DomainId = l.DomainId AND b.Id = l.BreederId
                                LEFT JOIN PO.BreedingEvent be on be.DomainId = l.DomainId AND be.BreederId = l.BreederId AND be.Id = l.LastEventLastParityId
						
                            WHERE l.DomainId = @domainId
                                AND l.ProductionUnitId = @productionUnitId
                                AND l.EntryDate <= @treatmentDate
                                AND ((l.OutputDate IS NULL AND SUBSTRING(p.RegisterNo, 1, LEN(@text)) = @text)
                                    OR (DATEDIFF(MONTH, l.OutputDate, @treatmentDate) <= 6 AND p.RegisterNo = @text))
                                AND EXISTS (
                                    SELECT e.Id 
                                    FROM PO.BreedingEvent e 
                                    WHERE e.DomainId = l.DomainId 
                                        AND e.BreederId = l.BreederId 
                                        AND (e.Kind = '{0}' OR (e.Kind = '{1}' AND e.Nature = '{2}')))
                            ORDER BY p.RegisterNo ",
                               EnumHelper.GetDataValue(BreedingEventKind.FarrowingEvent),
                               EnumHelper.GetDataValue(BreedingEventKind.MatingEvent),
                               EnumHelper.GetDataValue(BreedingEventNature.NoEffect)))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    command.SetParam("text", text);
                    command.SetParam("nb", nb);
                    // A null treatment date falls back to today, both here and in the mapper call
                    // below, so the SQL filter and the entity use the same reference date.
                    command.SetParam("treatmentDate", treatmentDate ?? today);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            result.Value.Add(CreateHealthTreatmentBreederEntity(dataReader, productionUnitId, treatmentDate ?? today));
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    session.Complete();
                }
            }

            // Lactation periods are fetched only when at least one breeder was found, so an empty
            // search makes no second call.
            if (!EnumerableHelper.IsNullOrEmpty(result.Value))
            {
                List<Guid> breederIds = result.Value.Select(item => item.Id).ToList();
                BusinessResult<Dictionary<Guid, List<LactationPeriod>>> lactationPeriodsResult = BreederDAL.LoadLactationPeriods(domainId, productionUnitId, breederIds);
                result.Merge(lactationPeriodsResult);

                if (result.IsSuccess)
                {
                    foreach (HealthTreatmentBreeder item in result.Value)
                    {
                        if (lactationPeriodsResult.Value.ContainsKey(item.Id))
                        {
                            item.LactationPeriods = lactationPeriodsResult.Value[item.Id];
                        }
                    }
                }
            }

            return result;
        }

        // Méthode permettant de créer un objet HealthTreatmentBreeder.
        private static HealthTreatmentBreeder CreateHealthTreatmentBreederEntity(DataAccessReaderResult dataReader, Guid productionUnitId, DateTime treatmentDate)
        {
            // Builds a breeder from one row of any of the three breeder queries. It reads only
            // columns they all return.
            HealthTreatmentBreeder item = new HealthTreatmentBreeder();
            item.Id = dataReader.GetGuidValue("BreederId");
            item.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            item.RegisterNo = dataReader.GetStringValue("RegisterNo");
            // Sex is set to Female for every row rather than read from the reader.
            item.Sex = Sex.Female;
            item.EntryDate = dataReader.GetValue<DateTime>("EntryDate");
            item.EntryParity = dataReader.GetNullableValue<Int16>("EntryParity");

            DateTime? outputDate = dataReader.GetNullableValue<DateTime>("OutputDate");
            string outputNature = dataReader.GetStringValue("OutputNature");
            // The output date and nature are exposed only when the sow had left on or before the
            // reference date, comparing dates only. For example, an output two days after the
            // treatment leaves OutputDate unset, so the sow appears still present when treated.
            if (outputDate != null && DateHelper.IsLessThanOrEqualTo(outputDate, treatmentDate, DateComparisonType.DateOnly))
            {
                item.OutputDate = outputDate;

                if (!string.IsNullOrEmpty(outputNature))
                {
                    item.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
                }
            }

            DateTime? firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // HasCovering only records whether a first covering date exists, not what that date
            // is.
            item.HasCovering = firstCoveringDate.HasValue;

            // Informations de dernier évènement du dernier rang

            string lastEventLastParityKind = dataReader.GetStringValue("LastEventLastParityKind");
            // With the LEFT JOIN, a sow without a last event of her last parity gives NULL here.
            // The kind and nature are parsed only when a code is present.
            if (!string.IsNullOrEmpty(lastEventLastParityKind))
            {
                item.LastEventLastParityKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(lastEventLastParityKind);
            }

            string lastEventLastParityNature = dataReader.GetStringValue("LastEventLastParityNature");
            if (!string.IsNullOrEmpty(lastEventLastParityNature))
            {
                item.LastEventLastParityNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(lastEventLastParityNature);
            }

            item.LastEventLastParityDate = dataReader.GetNullableValue<DateTime>("LastEventLastParityDate");
            item.LastEventLastParityParity = dataReader.GetNullableValue<Int16>("LastEventLastParityParity");

            // BreederRangePresence receives the raw output date and nature, with no comparison to
            // the reference date, unlike OutputDate above. A null EntryParity becomes 0 here.
            item.BreederRangePresence.ProductionUnitId = productionUnitId;
            item.BreederRangePresence.EntryDate = item.EntryDate;
            item.BreederRangePresence.EntryParity = item.EntryParity.GetValueOrDefault();
            item.BreederRangePresence.OutputDate = outputDate;

            if (!string.IsNullOrEmpty(outputNature))
            {
                item.BreederRangePresence.OutputNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(outputNature);
            }

            return item;
        }

        #endregion

        #region Add, update, delete
        /// <summary>
        /// Méthode permettant d'ajouter des traitements sanitaire.
        /// </summary>
        public static BusinessResult AddPigletHealthTreatments(int domainId, Guid productionUnitId, List<PigletHealthTreatment> pigletHealthTreatments)
        {
            // Inserts all the given treatments in one INSERT ... SELECT from a table parameter.
            // DomainId and ProductionUnitId come from the arguments for every row, not from the
            // items, and each item's Id is inserted as it stands.
            BusinessResult res = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                        INSERT INTO PO.PigletHealthTreatment (DomainId, Id, ProductionUnitId, BreedingEventId, VeterinaryProductId, HealthReasonId
                            , PrescriberThirdId, OperatorThirdId, TreatmentDate, TreatmentKind, WithdrawalPeriod, ChineWithdrawalPeriod, Comment
                            , DoseLevel, HealthUnitId, UnitFactorId, AdministrationRouteId, Duration, MedicationInterval, PrescriptionNo, PigletNumber)
                        SELECT DomainId, Id, ProductionUnitId, BreedingEventId, VeterinaryProductId, HealthReasonId
                            , PrescriberThirdId, OperatorThirdId, TreatmentDate, TreatmentKind, WithdrawalPeriod, ChineWithdrawalPeriod, Comment
                            , DoseLevel, HealthUnitId, UnitFactorId, AdministrationRouteId, Duration, MedicationInterval, PrescriptionNo, PigletNumber
                        FROM @tablePigletHealthTreatments"))
                {
                    // The table parameter is built before the command runs. The required nullable
                    // fields are read there with .Value, so a missing one throws before anything
                    // is sent.
                    dataAccess.Parameters.Add(CreateTablePigletHealthTreatmentSqlParameter(domainId, productionUnitId, pigletHealthTreatments, "tablePigletHealthTreatments"));
                    dataAccess.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Méthode permettant de créer un paramètre SQL contenant une liste d'identifiant pour les traitements sanitaires porcelets
        /// </summary>
        private static SqlParameter CreateTablePigletHealthTreatmentSqlParameter(int domainId, Guid productionUnitId, List<PigletHealthTreatment> pigletHealthTreatments, string parameterName)
        {
            // Adds the "@" prefix when the caller left it out. For example,
            // "tablePigletHealthTreatments" becomes "@tablePigletHealthTreatments", and "@x" is
            // kept as it is.
            string paramName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                paramName = "@" + parameterName;
            }

            SqlParameter r = new SqlParameter(paramName, SqlDbType.Structured);
            r.Direction = ParameterDirection.Input;
            // TypeName names the server-side table type. The SqlMetaData list below has to match
            // that type's columns in order and type, because the records are sent by position.
            r.TypeName = "[PO].[TypeTablePigletHealthTreatment]";

            // A null or empty list sends a null parameter value instead of an empty list of
            // records.
            if (pigletHealthTreatments != null && pigletHealthTreatments.Count > 0)
            {
                var records = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                // One metadata object per column, shared by every record. The sizes set limits on
                // what is sent: one character for kind and administration route, 200 for the
                // comment, 20 for the prescription number, and decimal(19,4) for the dose.
                var TVPSchema1 = new Microsoft.SqlServer.Server.SqlMetaData("DomainId", SqlDbType.Int);
                var TVPSchema2 = new Microsoft.SqlServer.Server.SqlMetaData("Id", SqlDbType.UniqueIdentifier);
                var TVPSchema3 = new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", SqlDbType.UniqueIdentifier);
                var TVPSchema4 = new Microsoft.SqlServer.Server.SqlMetaData("BreedingEventId", SqlDbType.UniqueIdentifier);
                var TVPSchema5 = new Microsoft.SqlServer.Server.SqlMetaData("VeterinaryProductId", SqlDbType.UniqueIdentifier);
                var TVPSchema6 = new Microsoft.SqlServer.Server.SqlMetaData("HealthReasonId", SqlDbType.UniqueIdentifier);
                var TVPSchema7 = new Microsoft.SqlServer.Server.SqlMetaData("PrescriberThirdId", SqlDbType.UniqueIdentifier);
                var TVPSchema8 = new Microsoft.SqlServer.Server.SqlMetaData("OperatorThirdId", SqlDbType.UniqueIdentifier);
                var TVPSchema9 = new Microsoft.SqlServer.Server.SqlMetaData("TreatmentDate", SqlDbType.Date);
                var TVPSchema10 = new Microsoft.SqlServer.Server.SqlMetaData("TreatmentKind", SqlDbType.Char, 1);
                var TVPSchema11 = new Microsoft.SqlServer.Server.SqlMetaData("WithdrawalPeriod", SqlDbType.Int);
                var TVPSchema12 = new Microsoft.SqlServer.Server.SqlMetaData("ChineWithdrawalPeriod", SqlDbType.Int);
                var TVPSchema13 = new Microsoft.SqlServer.Server.SqlMetaData("Comment", SqlDbType.NVarChar, 200);
                var TVPSchema14 = new Microsoft.SqlServer.Server.SqlMetaData("DoseLevel", SqlDbType.Decimal, 19, 4);
                var TVPSchema15 = new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitId", SqlDbType.SmallInt);
                var TVPSchema16 = new Microsoft.SqlServer.Server.SqlMetaData("UnitFactorId", SqlDbType.SmallInt);
                var TVPSchema17 = new Microsoft.SqlServer.Server.SqlMetaData("AdministrationRouteId", SqlDbType.Char, 1);
                var TVPSchema18 = new Microsoft.SqlServer.Server.SqlMetaData("Duration", SqlDbType.SmallInt);
                var TVPSchema19 = new Microsoft.SqlServer.Server.SqlMetaData("MedicationInterval", SqlDbType.SmallInt);
                var TVPSchema20 = new Microsoft.SqlServer.Server.SqlMetaData("PrescriptionNo", SqlDbType.NVarChar, 20);
                var TVPSchema21 = new Microsoft.SqlServer.Server.SqlMetaData("PigletNumber", SqlDbType.SmallInt);
                foreach (PigletHealthTreatment pigletHealthTreatment in pigletHealthTreatments)
                {
                    // A new record is built for each treatment. Ordinals 0 to 20 in the Set calls
                    // follow the order of the metadata passed here.
                    var rec1 = new Microsoft.SqlServer.Server.SqlDataRecord(TVPSchema1, TVPSchema2, TVPSchema3, TVPSchema4, TVPSchema5, TVPSchema6
                                                                            , TVPSchema7, TVPSchema8, TVPSchema9, TVPSchema10, TVPSchema11
                                                                            , TVPSchema12, TVPSchema13, TVPSchema14, TVPSchema15, TVPSchema16
                                                                            , TVPSchema17, TVPSchema18, TVPSchema19, TVPSchema20, TVPSchema21
                                                                            );
                    rec1.SetInt32(0, domainId);
                    rec1.SetGuid(1, pigletHealthTreatment.Id);
                    rec1.SetGuid(2, productionUnitId);
                    // BreedingEventId, VeterinaryProductId, TreatmentDate, WithdrawalPeriod,
                    // DoseLevel, HealthUnitId and Duration are read with .Value, so each must be
                    // set. A null one throws InvalidOperationException and no row is written.
                    rec1.SetGuid(3, pigletHealthTreatment.BreedingEventId.Value);
                    rec1.SetGuid(4, pigletHealthTreatment.VeterinaryProductId.Value);

                    // Optional fields are written only when present. Otherwise the ordinal keeps
                    // the record's initial null, and the column receives NULL.
                    if (pigletHealthTreatment.HealthReasonId.HasValue)
                    {
                    rec1.SetGuid(5, pigletHealthTreatment.HealthReasonId.Value);
                    }

                    if (pigletHealthTreatment.PrescriberThirdId != null)
                    {
                        rec1.SetGuid(6, pigletHealthTreatment.PrescriberThirdId.Value);
                    }

                    if (pigletHealthTreatment.OperatorThirdId != null)
                    {
                        rec1.SetGuid(7, pigletHealthTreatment.OperatorThirdId.Value);
                    }

                    // The column is declared as SQL date, so any time part of TreatmentDate does
                    // not reach the table.
                    rec1.SetDateTime(8, pigletHealthTreatment.TreatmentDate.Value);
                    // The enum is stored as its data code. CreatePigletHealthTreatmentEntity
                    // reverses this with GetValueOfEnum.
                    rec1.SetString(9, EnumHelper.GetDataValue(pigletHealthTreatment.Kind));
                    rec1.SetInt32(10, pigletHealthTreatment.WithdrawalPeriod.Value);

                    if (pigletHealthTreatment.ChineWithdrawalPeriod != null)
                    {
                    rec1.SetInt32(11, pigletHealthTreatment.ChineWithdrawalPeriod.Value);
                    }

                    if (pigletHealthTreatment.Comment != null)
                    {
                    rec1.SetString(12, pigletHealthTreatment.Comment);
                    }

                    rec1.SetDecimal(13, pigletHealthTreatment.DoseLevel.Value);
                    // Explicit Int16 casts fit the values to the smallint columns declared in the
                    // metadata.
                    rec1.SetInt16(14, (Int16)pigletHealthTreatment.HealthUnitId.Value);

                    if (pigletHealthTreatment.UnitFactorId != null)
                    {
                    rec1.SetInt16(15, (Int16)pigletHealthTreatment.UnitFactorId.Value);
                    }

                    // AdministrationRouteId is written unconditionally, unlike the other string
                    // fields, which are written only when non-null.
                    rec1.SetString(16, pigletHealthTreatment.AdministrationRouteId);
                    rec1.SetInt16(17, (Int16)pigletHealthTreatment.Duration.Value);

                    if (null != pigletHealthTreatment.MedicationInterval)
                    {
                        rec1.SetInt16(18, (Int16)pigletHealthTreatment.MedicationInterval.Value);
                    }

                    if (pigletHealthTreatment.PrescriptionNo != null)
                    {
                        rec1.SetString(19, pigletHealthTreatment.PrescriptionNo);
                    }

                    if (pigletHealthTreatment.PigletNumber != null)
                    {
                        rec1.SetInt16(20, (Int16)pigletHealthTreatment.PigletNumber.Value);
                    }

                    records.Add(rec1);
                }

                // The parameter takes the records list, and the rows are read from it when the
                // command runs.
                r.Value = records;
            }
            else
            {
                r.Value = null;
            }

            return r;
        }

        /// <summary>
        /// Overwrites every column except DomainId, Id and ProductionUnitId with the values of the
        /// matching table row. Rows are matched on domain and id. Items whose id does not exist
        /// change nothing, and an optional field left null on an item sets the column to NULL.
        /// productionUnitId only fills the table parameter; the UPDATE does not use it.
        /// </summary>
        public static BusinessResult UpdatePigletHealthTreatments(int domainId, Guid productionUnitId, List<PigletHealthTreatment> pigletHealthTreatments)
        {
            BusinessResult res = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                        UPDATE pht
                        SET BreedingEventId = t.BreedingEventId
                            , VeterinaryProductId = t.VeterinaryProductId, HealthReasonId = t.HealthReasonId
                            , PrescriberThirdId = t.PrescriberThirdId, OperatorThirdId = t.OperatorThirdId
                            , TreatmentDate = t.TreatmentDate, TreatmentKind = t.TreatmentKind
                            , WithdrawalPeriod = t.WithdrawalPeriod, ChineWithdrawalPeriod = t.ChineWithdrawalPeriod
                            , Comment = t.Comment, DoseLevel = t.DoseLevel, HealthUnitId = t.HealthUnitId
                            , UnitFactorId = t.UnitFactorId, AdministrationRouteId = t.AdministrationRouteId, Duration = t.Duration
                            , MedicationInterval = t.MedicationInterval, PrescriptionNo = t.PrescriptionNo
                            , PigletNumber = t.PigletNumber
                        FROM PO.PigletHealthTreatment pht
                            INNER JOIN @tablePigletHealthTreatments t ON pht.DomainId = t.DomainId AND pht.Id = t.Id"))
                {
                    // Uses the same table type as the insert, so both statements take their data
                    // from one row layout.
                    dataAccess.Parameters.Add(CreateTablePigletHealthTreatmentSqlParameter(domainId, productionUnitId, pigletHealthTreatments, "tablePigletHealthTreatments"));
                    dataAccess.ExecuteNonQuery();
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Méthode permettant de supprimer en base de données les traitements sanitaires porcelets liés à des TE
        /// </summary>
        public static BusinessResult DeletePigletHealthTreatmentsFromBreedingEvents(int domainId, List<Guid> breedingEventIds)
        {
            // Deletes every treatment attached to any of the given breeding events, in one
            // statement. Events with no treatment are ignored.
            BusinessResult res = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                        DELETE pht
                        FROM PO.PigletHealthTreatment pht
                            INNER JOIN @tableIds t ON pht.DomainId = t.DomainId AND pht.BreedingEventId = t.Id"))
                {
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEventIds, "tableIds"));
                    dataAccess.ExecuteNonQuery();
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Deletes the treatments with the given ids in this domain. Unknown ids delete nothing and
        /// do not cause a failure.
        /// </summary>
        public static BusinessResult DeletePigletHealthTreatments(int domainId, List<Guid> pigletHealthTreatmentIds)
        {
            BusinessResult res = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                        DELETE pht
                        FROM PO.PigletHealthTreatment pht
                            INNER JOIN @tableIds t ON pht.DomainId = t.DomainId AND pht.Id = t.Id"))
                {
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, pigletHealthTreatmentIds, "tableIds"));
                    dataAccess.ExecuteNonQuery();
                }
                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }

        /// <summary>
        /// Finds the unit's most recent treatment and returns it fully loaded, or a null Value. The
        /// CTE takes the latest treatment date in the unit; among the treatments on that date, the
        /// one whose batch has the latest EventDate wins. The LEFT JOIN to Batch keeps treatments
        /// without a batch, whose NULL EventDate sorts after every date under DESC in SQL Server.
        /// With no treatments, MAX gives NULL, no row matches, and Value stays null.
        /// </summary>
        public static BusinessResult<PigletHealthTreatment> GetLastPigletHealthTreatment(int domainId, Guid productionUnitId)
        {
            BusinessResult<PigletHealthTreatment> res = new BusinessResult<PigletHealthTreatment> { Value = null };
            Guid? lastTreatmentId = null;

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    WITH cte_treatment AS
                    (
	                    SELECT @domainId as DomainId, @productionUnitId as ProductionUnitId, Max(pht.TreatmentDate) as MaxTreatmentDate
	                    FROM PO.PigletHealthTreatment pht
	                    WHERE pht.DomainId = @domainId AND pht.ProductionUnitId = @productionUnitId
                    )
	                SELECT TOP 1 pht.id
	                FROM PO.PigletHealthTreatment pht
		                INNER JOIN cte_treatment t 
			                ON t.DomainId = pht.DomainId
			                AND t.ProductionUnitId = pht.ProductionUnitId
		                INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId AND be.Id = pht.BreedingEventId
		                LEFT JOIN PO.Batch b ON b.DomainId = be.DomainId AND b.Id = be.BatchId
	                WHERE pht.TreatmentDate = t.MaxTreatmentDate
	                ORDER BY b.EventDate Desc"))
                {
                    dataAccess.SetParam("domainId", domainId);
                    dataAccess.SetParam("productionUnitId", productionUnitId);

                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            // Only the id is read here. The complete entity is loaded afterwards
                            // through the shared by-id load.
                            lastTreatmentId = dataReader.GetNullableValue<Guid>("Id");
                        }
                    }
                }
                session.Complete();
            }

            // The reload runs after this session has been closed, and only when an id was found.
            if (!GuidHelper.IsNullOrEmpty(lastTreatmentId))
            {
                // The reload goes through LoadPigletHealthTreatment, whose join with
                // ProductionUnitBreeder can return no row. FirstOrDefault then leaves Value null
                // even though an id was found.
                BusinessResult<List<PigletHealthTreatment>> loadResult = LoadPigletHealthTreatment(domainId, new List<Guid> { lastTreatmentId.Value });
                res.Merge(loadResult);
                res.Value = loadResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, lastTreatmentId.Value));
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Récupère les dernières dates de traitement correspondant aux identifiants unités de productions
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, DateTime>> GetLastDatesOfPigletHealthTreatment(int domainId, List<Guid> productionUnitIds)
        {
            // Maps each requested production unit id to its latest treatment date. Units with no
            // treatment are absent from the dictionary, so callers must use ContainsKey or
            // TryGetValue. GROUP BY yields one row per unit even when an id is repeated in the
            // input, so Add does not meet a duplicate key.
            BusinessResult<Dictionary<Guid, DateTime>> res = new BusinessResult<Dictionary<Guid, DateTime>>();
            res.Value = new Dictionary<Guid, DateTime>();

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    SELECT h.ProductionUnitId, MAX(h.TreatmentDate) as MaxTreatmentDate
                    FROM @tablesIds t
                        INNER JOIN PO.PigletHealthTreatment h
                            ON h.DomainId = t.DomainId AND h.ProductionUnitId = t.Id
                    WHERE h.DomainId = @domainId
                    GROUP BY h.ProductionUnitId"))
                {
                    dataAccess.SetParam("domainId", domainId);

                    // Paramètres tables
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tablesIds"));

                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        // Rows are read only while the result is still successful, so a failed
                        // execution leaves the dictionary empty.
                        if (res.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                DateTime maxTreatmentDate = dataReader.GetValue<DateTime>("MaxTreatmentDate");
                                // MAX over existing rows is never NULL here, because a unit only
                                // gets a group when it has at least one treatment.
                                res.Value.Add(productionUnitId, maxTreatmentDate);
                            }
                        }
                    }
                }

                session.Complete();
            }

            return res;
        }

        /// <summary>
        /// Returns the subset of the given ids that exist as piglet health treatments in the
        /// domain. The HashSet collapses repeated ids, and an id not returned means no such
        /// treatment exists.
        /// </summary>
        internal static BusinessResult<HashSet<Guid>> ExistPigletHealthTreatments(int domainId, List<Guid> breederHealthTreatmentIds)
        {
            BusinessResult<HashSet<Guid>> res = new BusinessResult<HashSet<Guid>> { Value = new HashSet<Guid>() };

            using (PODataAccessSession session = new PODataAccessSession(res))
            {
                using (DataAccessCommand dataAccess = session.CreateSqlCommand(@"
                    SELECT pht.Id
                    FROM @tableIds t
                        INNER JOIN PO.PigletHealthTreatment pht
                          ON t.DomainId = pht.DomainId AND t.Id = pht.Id "))
                {
                    dataAccess.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breederHealthTreatmentIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = dataAccess.ExecuteReader())
                    {
                        if (res.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Each id found is added once. A caller can take any given id
                                // missing from the set to be absent from the table.
                                res.Value.Add(dataReader.GetGuidValue("Id"));
                            }
                        }
                    }
                }

                if (res.IsSuccess)
                {
                    session.Complete();
                }
            }

            return res;
        }
    }
}
