/*
 * Reads the log of piglet health treatments for one production unit, applying the optional
 * criteria of a FilterLogPigletHealthTreatment. LoadDefaultFilter builds a starting filter that
 * covers the three months up to the latest treatment, which it gets from
 * GetLastDateOfHealthTreatment. LoadLogPigletHealthTreatmentPaginated reads one page of treatments
 * ordered by Id. It turns each row into an entity through CreateEntity and returns the key to pass
 * back for the next page. LoadPigletNumbers applies the filter's list, date and group criteria and
 * returns, per treatment, either the stored piglet count or one derived from farrowing, weaning,
 * adoption and mortality data. Each query opens its own data-access session built around the
 * result object it returns.
 */
namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;

    /// <summary>
    /// DataAccess object of log PigletHealthTreatments
    /// </summary>
    internal class LogPigletHealthTreatmentDal
    {
        #region Internal

        #region Methods

        /// <summary>
        /// Load log HealthTreatments with GPS
        /// </summary>
        /// <param name="domainId">Domain identifier</param>
        /// <param name="filter">FilterLogPigletHealthTreatment</param>
        /// <param name="nbMax">Max Items to Load</param>
        /// <param name="firstHealthTreatmentId">Id of the last healthTreatment Id load</param>
        /// <returns>List of LogPigletHealthTreatment</returns>
        internal static PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> LoadLogPigletHealthTreatmentPaginated(int domainId, FilterLogPigletHealthTreatment filter, int nbMax, Guid? firstHealthTreatmentId)
        {
            // A null filter is rejected before any session is opened, since nearly every clause
            // below reads from it.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The result starts with an empty list, so Value is never null, even when the query
            // returns no rows.
            PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>> result = new PaginatedBusinessResult<Guid?, List<LogPigletHealthTreatment>>();
            result.Value = new List<LogPigletHealthTreatment>();
            // Counts the rows read, so the next-key step can tell a full page, which may have more
            // rows after it, from a short last page.
            int nbResult = 0;
            // The session is created with the result, and result.IsSuccess is checked after the
            // reader finishes. As a result, a next key is only produced when the read succeeded.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the SQL is assembled piece by piece
                // below. The text is assigned only after the table-valued parameters for the
                // chosen filters have been added.
                using (DataAccessCommand dataCommand = session.CreateSqlCommand(string.Empty))
                {
                    // The base query returns one row per treatment, joined to its product,
                    // breeding event, sow registration and sow. The inner joins drop any treatment
                    // whose product, breeding event or registration row is missing. Placeholders
                    // {0} and {1} are later filled with the stored values of the Weaning kind and
                    // the Adoption nature. So the adoptive-weaning row, and with it
                    // WeanedAverageAge, is found only for adoption weanings; for any other event
                    // that column is null. Because the whole text goes through string.Format, any
                    // literal brace added to it must be doubled.
                    string command = @"
                        SELECT Top(@nbMax) pht.Id, b.Id as SowId, pub.RegisterNo, pub.EarTagNo, b.AdditionalNo
                              , be.Id as BreedingEventId, be.Parity, be.BatchId, be.Kind as BreedingEventKind, be.Nature as BreedingEventNature, be.EventDate, be.LocalizationId
                              , baw.WeanedAverageAge
                              , vp.TherapeuticClassId
                              , pht.BreedingEventId, pht.TreatmentDate, pht.PigletNumber, pht.TreatmentKind
                              , pht.VeterinaryProductId, pht.HealthReasonId, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                              , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.WithdrawalPeriod
                              , pht.ChineWithdrawalPeriod, pht.OperatorThirdId, pht.PrescriptionNo, pht.PrescriberThirdId, pht.Comment      
                        FROM PO.PigletHealthTreatment pht
                        INNER JOIN po.VeterinaryProduct vp
                            ON vp.DomainId = pht.DomainId
	                           AND vp.Id = pht.VeterinaryProductId
                        INNER JOIN PO.BreedingEvent be
                            ON be.domainId = pht.DomainId 
	                           AND be.ProductionUnitId = pht.ProductionUnitId
	                           AND be.Id = pht.BreedingEventId
                        INNER JOIN PO.ProductionUnitBreeder pub
                            ON pub.DomainId = be.DomainId                                                       
							       AND pub.ProductionUnitId = be.ProductionUnitId
	                           AND pub.BreederId = be.BreederId
                        INNER JOIN PO.Breeder b
                            ON b.DomainId = pub.DomainId
	                           AND b.Id = pub.BreederId                            
	                           AND pub.BreederId = b.Id
                        LEFT JOIN PO.HealthReason hr
	                        ON hr.DomainId = pht.DomainId 
                                AND hr.Id = pht.HealthReasonId
                        LEFT JOIN PO.BreedingAdoptiveWeaning baw
                            ON be.Kind = '{0}' 
                                AND BE.Nature = '{1}' 
                                AND baw.DomainId = be.DomainId 
                                AND baw.BreedingEventId = be.Id ";

                    // Each optional list filter below follows the same pattern. When the list has
                    // items, an inner join to a table-valued parameter keeps only treatments whose
                    // column matches one of the values, and the matching parameter is added. A
                    // null or empty list adds neither, so it places no limit on the rows.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.VeterinaryProductIds))
                    {
                        command += @" INNER JOIN @tableVeterinaryProductIds tvp 
                                        ON tvp.DomainId = pht.DomainId AND tvp.Id = pht.VeterinaryProductId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.VeterinaryProductIds, "tableVeterinaryProductIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.HealthReasonIds))
                    {
                        command += @" INNER JOIN @tableHealthReasonIds thr 
                                        ON thr.DomainId = pht.DomainId AND thr.Id = pht.HealthReasonId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.HealthReasonIds, "tableHealthReasonIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.TreatmentKinds))
                    {
                        command += @" INNER JOIN @tableTreatmentKinds tk 
                                        ON pht.TreatmentKind = tk.Value ";

                        // Récupération des Values des types des traitements enum
                        List<string> treatmentKinds = new List<string>();
                        // Treatment kinds are stored as text: they are compared with tk.Value and
                        // read back with GetStringValue in CreateEntity. Each enum is therefore
                        // converted to its stored data value before the list is sent as a string
                        // table.
                        foreach (Health.TreatmentKind treatmentKind in filter.TreatmentKinds)
                        {
                            treatmentKinds.Add(EnumHelper.GetDataValue(treatmentKind));
                        }

                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, treatmentKinds, "tableTreatmentKinds"));
                    }

                    // Batch and localization come from the breeding event (be), not from the
                    // treatment. These two filters therefore select treatments by the batch or
                    // location of their event.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
                    {
                        command += @" INNER JOIN @tableBatchIds tb 
                                        ON tb.DomainId = be.DomainId AND tb.Id = be.BatchId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        command += @" INNER JOIN @tableLocalizationIds lo 
                                        ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.TherapeuticClasseIds))
                    {
                        // Reuses the vp alias already joined in the base query; therapeutic
                        // classes are sent as strings and compared with vp.TherapeuticClassId.
                        command += @" INNER JOIN @tableTherapeuticClasses tc 
                                        ON tc.DomainId = vp.domainId AND tc.Value = vp.TherapeuticClassId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.TherapeuticClasseIds, "tableTherapeuticClasses"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.HealthReasonFamilyIds))
                    {
                        // This inner join needs hr.HealthReasonFamilyId to match a requested
                        // family. When families are given, treatments with no health reason, or
                        // whose reason has no family, are dropped, even though hr is left-joined
                        // in the base query.
                        command += @" INNER JOIN @tableHealthReasonFamilies thrf
                                        ON hr.HealthReasonFamilyId = thrf.Value ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.HealthReasonFamilyIds, "tableHealthReasonFamilies"));
                    }

                    // Every join must be appended before this WHERE. The conditions that follow
                    // each begin with AND, so their order among themselves doesn't change the
                    // result.
                    command += @" WHERE pht.DomainId = @domainId
                                AND pht.ProductionUnitId = @productionUnitId ";

                    // Both date bounds are inclusive. Their parameters are set further down
                    // whether or not the filter has them; they only take effect when their clause
                    // is added here.
                    if (filter.DateFrom.HasValue)
                    {
                        command += " AND pht.TreatmentDate >= @dateFrom ";
                    }

                    if (filter.DateTo.HasValue)
                    {
                        command += " AND pht.TreatmentDate <= @dateTo ";
                    }

                    // RegisterNo is a string checked with the same helper as the lists, so a null
                    // or empty number adds no condition. Otherwise only exact matches of the
                    // registration number are kept.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.RegisterNo))
                    {
                        command += " AND pub.RegisterNo = @registerNo ";
                        dataCommand.SetParam("registerNo", filter.RegisterNo);
                    }

                    // The no-family option is skipped when specific families are requested.
                    // Applied together, the family join needs a non-null family while this clause
                    // needs a null one, so no row could pass. Otherwise the clause keeps
                    // treatments that have no health reason or whose reason has no family.
                    if (EnumerableHelper.IsNullOrEmpty(filter.HealthReasonFamilyIds) && filter.OnlyWithoutHealthReasonFamily)
                    {
                        command += " AND (hr.Id IS NULL OR hr.HealthReasonFamilyId IS NULL) ";
                    }

                    // An IN subquery, rather than a join, keeps each treatment once even when its
                    // sow belongs to several of the selected groups. Group memberships are taken
                    // only from the same domain and production unit as the sow's registration.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        command += @" AND pub.BreederId IN 
                                        (
		                                SELECT grp.BreederId 
		                                FROM PO.SowsGroupSow grp
			                                INNER JOIN @tableSowsGroupIds sgs 
				                                ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                                WHERE grp.DomainId = pub.DomainId AND grp.ProductionUnitId = pub.ProductionUnitId
		                                ) ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Keyset paging: a null firstHealthTreatmentId reads from the start; otherwise
                    // only Ids greater than the last one already returned are read. ORDER BY
                    // pht.Id makes this comparison and the TOP(@nbMax) cut use the same order, so
                    // each call continues where the previous page stopped. Example: with nbMax 50,
                    // the first call returns the 50 lowest Ids, and the next call passes the 50th
                    // Id.
                    command += @" AND (@firstHealthTreatmentId is NULL OR pht.Id > @firstHealthTreatmentId)
                                 ORDER BY pht.Id ";

                    // Formatting fills only the two adoptive-weaning placeholders of the base
                    // query. InvariantCulture keeps the generated text independent of the current
                    // culture.
                    dataCommand.CommandText =
                        string.Format(
                            CultureInfo.InvariantCulture,
                            command,
                            EnumHelper.GetDataValue(BreedingEventKind.Weaning),
                            EnumHelper.GetDataValue(BreedingEventNature.Adoption));

                    // Parameters are set once the text is final. dateFrom, dateTo and
                    // firstHealthTreatmentId are passed even when null, and the IS NULL test on
                    // firstHealthTreatmentId relies on that.
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", filter.ProductionUnitId);
                    dataCommand.SetParam("dateFrom", filter.DateFrom);
                    dataCommand.SetParam("dateTo", filter.DateTo);
                    dataCommand.SetParam("firstHealthTreatmentId", firstHealthTreatmentId);
                    dataCommand.SetParam("nbMax", nbMax);

                    // Uniquement des lecture aucun commit ou rollback de la transaction
                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // CreateEntity reads each row by the column aliases chosen in the
                            // SELECT above, so the two must stay in step.
                            result.Value.Add(CreateEntity(dataReader));
                            nbResult++;
                        }
                    }

                    // NextKey is the Id of the last row only when the read succeeded and returned
                    // exactly nbMax rows; a shorter page gives null, meaning there is nothing more
                    // to read. Example: with nbMax 50, a page of 50 rows gives the 50th row's Id,
                    // while a page of 37 rows gives null. A full page that happens to be the last
                    // one still returns a key, and the following call then reads an empty page.
                    result.NextKey = result.IsSuccess && nbResult == nbMax ? result.Value.LastOrDefault().Id : (Guid?)null;
                }
            }

            return result;
        }

        /// <summary>
        /// Load default filter for log health treatments screen
        /// </summary>
        /// <param name="domainId">Domain identifier</param>
        /// <param name="productionUnitId">The Identifier of the production unit of the treatments.</param>
        /// <param name="today">Date of today</param>
        /// <returns>Filter for LogPigletHealthTreatments screen</returns>
        internal static BusinessResult<FilterLogPigletHealthTreatment> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            BusinessResult<FilterLogPigletHealthTreatment> result = new BusinessResult<FilterLogPigletHealthTreatment>();
            // The filter carries only the production unit and a date window; every list criterion
            // stays unset, so the first load is limited by date alone.
            result.Value = new FilterLogPigletHealthTreatment();
            result.Value.ProductionUnitId = productionUnitId;
            // The lookup's result is merged into this one, and its date is used only when the
            // lookup succeeded. Otherwise, or when the unit has no treatment yet, DateTo stays
            // null and today is used instead.
            BusinessResult<DateTime?> lastDateOfTreatment = GetLastDateOfHealthTreatment(domainId, productionUnitId);
            result.Merge(lastDateOfTreatment);
            if (lastDateOfTreatment.IsSuccess)
            {
                result.Value.DateTo = lastDateOfTreatment.Value;
            }

            if (!result.Value.DateTo.HasValue)
            {
                result.Value.DateTo = today;
            }

            // The default window reaches three calendar months back from DateTo and keeps its time
            // of day. AddMonths clamps the day to the target month's length, so a DateTo on a 31st
            // whose target month has 30 days gives a DateFrom on the 30th.
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            return result;
        }

        /// <summary>
        /// Recherche la date du dernier traitement des porcelets réalisé pour un élevage donné
        /// </summary>
        /// <param name="domainId">Domain identifier</param>
        /// <param name="productionUnitId">The Identifier of the production unit of the treatments.</param>
        /// <returns>result with date of the last treatment </returns>
        internal static BusinessResult<DateTime?> GetLastDateOfHealthTreatment(int domainId, Guid productionUnitId)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // TOP 1 with a descending sort returns the latest TreatmentDate recorded for the
                // unit, whichever treatment it belongs to.
                using (DataAccessCommand dataCommand = session.CreateSqlCommand(@"
                    SELECT TOP 1 TreatmentDate
                    FROM PO.PigletHealthTreatment
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId                        
                    ORDER BY TreatmentDate Desc"))
                {
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", productionUnitId);

                    DataAccessScalarResult dataResult = dataCommand.ExecuteScalar();

                    // With no treatment for the unit, the scalar is null and Value keeps its null
                    // default. LoadDefaultFilter reads that as a signal to fall back to today.
                    if (dataResult.CommandResult != null)
                    {
                        result.Value = (DateTime)dataResult.CommandResult;
                    }

                    // The session is completed only when no failure has been recorded on the
                    // result.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Create velLogPigletHealthTreatment form query
        /// </summary>
        /// <param name="dataReader">Data of the query <see cref="DataAccessReaderResult" /></param>
        /// <returns>LogPigletHealthTreatment create</returns>
        internal static LogPigletHealthTreatment CreateEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of the paginated query by column alias, so it only works on readers
            // whose SELECT supplies every name used here; renaming an alias there breaks this
            // mapping. Nullable getters are used where a null is expected, such as
            // WeanedAverageAge, which is null for every event other than an adoption weaning. The
            // SELECT returns BreedingEventId from both be.Id and pht.BreedingEventId, and the join
            // makes them equal, so either gives the same value. Kind, nature and treatment kind
            // are parsed back into enums from their stored text.
            LogPigletHealthTreatment entity = new LogPigletHealthTreatment
            {
                 Id = dataReader.GetGuidValue("Id")
                ,SowId = dataReader.GetGuidValue("SowId")
                ,RegisterNo = dataReader.GetStringValue("RegisterNo")
                ,AdditionalNo = dataReader.GetStringValue("AdditionalNo")
                ,EarTagNo = dataReader.GetStringValue("EarTagNo")
                ,EventDate = dataReader.GetValue<DateTime>("EventDate")
                ,BreedingEventId = dataReader.GetGuidValue("BreedingEventId")
                ,BreedingEventKind = EnumHelper.GetValueOfEnum<BreedingEventKind>(dataReader.GetStringValue("BreedingEventKind"))
                ,BreedingEventNature = EnumHelper.GetValueOfEnum<BreedingEventNature>(dataReader.GetStringValue("BreedingEventNature")) 
                ,Parity = dataReader.GetValue<short>("Parity")
                ,WeanedAverageAge = dataReader.GetNullableValue<short>("WeanedAverageAge")
                ,BatchId = dataReader.GetNullableValue<Guid>("BatchId")
                ,LocalizationId = dataReader.GetNullableValue<Guid>("LocalizationId")
                ,VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId")
                ,TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate")
                ,PigletNumber = dataReader.GetNullableValue<short>("PigletNumber")
                ,TreatmentKind = EnumHelper.GetValueOfEnum<Health.TreatmentKind>(dataReader.GetStringValue("TreatmentKind"))
                ,TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId")
                ,HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId")
                ,DoseLevel = dataReader.GetValue<decimal>("DoseLevel")
                ,HealthUnitId = dataReader.GetValue<short>("HealthUnitId")
                ,UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId")
                ,AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId")
                ,Duration = dataReader.GetValue<short>("Duration")
                ,MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval")
                ,WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod")
                ,ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod")
                ,OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId")
                ,PrescriptionNo = dataReader.GetStringValue("PrescriptionNo")
                ,PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId")
                ,Comment = dataReader.GetStringValue("Comment")
           };

            return entity;
        }

        /// <summary>
        /// Load piglet numbers of piglet health treatments list
        /// </summary>
        /// <param name="domainId">Domain identifier</param>
        /// <param name="filter">The Filter data</param>
        /// <returns>List of LogPigletHealthTreamentPigletNumber with numbers</returns>
        internal static BusinessResult<List<LogPigletHealthTreamentPigletNumber>> LoadPigletNumbers(int domainId, FilterLogPigletHealthTreatment filter)
        {
            // Value starts as an empty list, so it is never null, even when no treatment matches.
            BusinessResult<List<LogPigletHealthTreamentPigletNumber>> result = new BusinessResult<List<LogPigletHealthTreamentPigletNumber>>();
            result.Value = new List<LogPigletHealthTreamentPigletNumber>();
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand dataCommand = session.CreateSqlCommand(string.Empty))
                {
                    // These parameters don't depend on the filter, so they are set first.
                    // kindWeaning and weaningPartial are used only by the second branch, to find
                    // partial weanings.
                    dataCommand.SetParam("domainId", domainId);
                    dataCommand.SetParam("productionUnitId", filter.ProductionUnitId);
                    dataCommand.SetParam("kindWeaning", EnumHelper.GetDataValue(BreedingEventKind.Weaning));
                    dataCommand.SetParam("weaningPartial", EnumHelper.GetDataValue(BreedingEventNature.PartialWeaning));

                    // Three branches joined by UNION ALL. The first returns the PigletNumber
                    // stored on the treatment. The other two apply only where that number is null,
                    // and derive it as of the treatment date. From a farrowing: LiveBorn + Adopted
                    // - Removed, minus piglets of a partial weaning dated on or before the
                    // treatment, minus dated mortalities up to then. Example: 12 + 2 - 1 - 3 - 2 =
                    // 8. From an adoptive weaning: Adopted - Removed - mortalities, for example 10
                    // - 1 - 2 = 7. ISNULL makes a missing weaning or no mortality count as 0, and
                    // GROUP BY allows SUM over the mortality rows.
                    string command = @"
                    SELECT pht.Id AS PigletHealthTreatmentId, pht.PigletNumber 
                    FROM PO.PigletHealthTreatment pht
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId AND be.Id = pht.BreedingEventId
                    {0}
                    WHERE pht.DomainId = @domainId 
                         AND pht.ProductionUnitId = @productionUnitId
                         AND pht.PigletNumber IS NOT NULL
                    {1}
                    UNION ALL 	-- Sevrage partiel
                    SELECT pht.Id AS PigletHealthTreatmentId, f.LiveBorn + f.Adopted - f.Removed - isnull(w.WeanedBy,0) - ISNULL(SUM(pm.Number),0) AS PigletNumber 
                    FROM PO.PigletHealthTreatment pht
                        INNER JOIN PO.BreedingFarrowing f On pht.DomainId = f.DomainId And pht.BreedingEventId = f.BreedingEventId 
                        INNER JOIN PO.BreedingEvent be On f.DomainId = be.DomainId And f.BreedingEventId = be.Id 
                        LEFT OUTER JOIN PO.BreedingEvent we 
	                       ON we.DomainId = be.DomainId 
	                       AND we.BreederId = be.BreederId 
	                       AND we.ProductionUnitId = be.ProductionUnitId
	                       AND we.Parity = be.Parity 
                           AND we.Kind = @kindWeaning 
                           AND we.Nature = @weaningPartial
                           AND we.EventDate <= pht.TreatmentDate 
                        LEFT OUTER JOIN PO.BreedingWeaning w 
	                       ON w.DomainId = we.DomainId 
	                       AND w.BreedingEventId = we.Id 
                        LEFT OUTER JOIN PO.BreedingEventPigletMortalityValue pm 
	                       ON pm.DomainId = f.DomainId 
	                       AND pm.BreedingEventId = f.BreedingEventId 
	                       AND pm.Date IS NOT NULL
	                       AND pm.Date <= pht.TreatmentDate 
                    {0}
                    Where pht.DomainId = @domainId
                        AND pht.ProductionUnitId = @productionUnitId
                        AND pht.PigletNumber IS NULL
                    {1}
                    GROUP BY pht.Id, f.LiveBorn, f.Adopted, f.Removed, w.WeanedBy
                    UNION ALL  -- Sevrage adoptif
                    SELECT pht.Id AS PigletHealthTreatmentId, baw.Adopted - baw.Removed - ISNULL(SUM(pm.Number),0) AS PigletNumber 
                    FROM PO.PigletHealthTreatment pht
                        INNER JOIN PO.BreedingEvent be ON be.DomainId = pht.DomainId AND be.Id = pht.BreedingEventId
                        INNER JOIN PO.BreedingAdoptiveWeaning baw On pht.DomainId = baw.DomainId And pht.BreedingEventId = baw.BreedingEventId 
                        LEFT OUTER JOIN PO.BreedingEventPigletMortalityValue pm
	                       On pm.DomainId = baw.DomainId 
	                       And pm.BreedingEventId = baw.BreedingEventId 
	                       And pm.Date IS NOT NULL
	                       And pm.Date <= pht.TreatmentDate 
                    {0}
                    WHERE pht.DomainId = @domainId 
                        AND pht.ProductionUnitId = @productionUnitId
                        AND pht.PigletNumber is null 
                    {1}
                    Group By pht.Id, baw.Adopted, baw.Removed ";


                    // Jointures
                    string join = @" LEFT JOIN PO.HealthReason hr
                                    ON hr.DomainId = pht.DomainId AND hr.Id = pht.HealthReasonId ";

                    // The join string always begins with the HealthReason left join, because the
                    // family join and the no-family condition both refer to hr. The where string
                    // starts empty, and each condition begins with AND so it can follow every
                    // branch's fixed WHERE clause.
                    string where = string.Empty;
                    
                    // These are the same list filters as in the paginated load, but they are
                    // appended to join, so each becomes an inner join in all three branches. The
                    // table parameters are added once and shared by every branch.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.VeterinaryProductIds))
                    {
                        join += @" INNER JOIN @tableVeterinaryProductIds tvp 
                                        ON tvp.DomainId = pht.DomainId AND tvp.Id = pht.VeterinaryProductId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.VeterinaryProductIds, "tableVeterinaryProductIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.HealthReasonIds))
                    {
                        join += @" INNER JOIN @tableHealthReasonIds thr 
                                    ON thr.DomainId = pht.DomainId AND thr.Id = pht.HealthReasonId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.HealthReasonIds, "tableHealthReasonIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.TreatmentKinds))
                    {
                        join += @" INNER JOIN @tableTreatmentKinds tk 
                                        ON pht.TreatmentKind = tk.Value ";

                        // Récupération des Values des types des traitements enum
                        List<string> treatmentKinds = new List<string>();
                        foreach (Health.TreatmentKind treatmentKind in filter.TreatmentKinds)
                        {
                            treatmentKinds.Add(EnumHelper.GetDataValue(treatmentKind));
                        }

                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, treatmentKinds, "tableTreatmentKinds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.BatchIds))
                    {
                        join += @" INNER JOIN @tableBatchIds tb 
                                        ON tb.DomainId = be.DomainId AND tb.Id = be.BatchId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.BatchIds, "tableBatchIds"));
                    }

                    if (!EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                    {
                        join += @" INNER JOIN @tableLocalizationIds lo 
                                        ON lo.DomainId = be.DomainId AND lo.Id = be.LocalizationId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.LocalizationIds, "tableLocalizationIds"));
                    }

                    // This query has no VeterinaryProduct join of its own, so the
                    // therapeutic-class filter adds a vp join before matching the classes.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.TherapeuticClasseIds))
                    {
                        join += @" INNER JOIN PO.VeterinaryProduct vp 
                                        ON vp.DomainId = pht.DomainId AND vp.Id = pht.VeterinaryProductId ";
                        join += @" INNER JOIN @tableTherapeuticClasses tc 
                                        ON tc.DomainId = vp.domainId AND tc.Value = vp.TherapeuticClassId ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.TherapeuticClasseIds, "tableTherapeuticClasses"));
                    }
                    if (!EnumerableHelper.IsNullOrEmpty(filter.HealthReasonFamilyIds))
                    {
                        join += @" INNER JOIN @tableHealthReasonFamilies thrf
                                        ON hr.HealthReasonFamilyId = thrf.Value ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.HealthReasonFamilyIds, "tableHealthReasonFamilies"));
                    }
                    // Date parameters here are set only when their condition is added; both bounds
                    // are inclusive.
                    if (filter.DateFrom.HasValue)
                    {
                        where += " AND pht.TreatmentDate >= @dateFrom ";
                        dataCommand.SetParam("dateFrom", filter.DateFrom);
                    }

                    if (filter.DateTo.HasValue)
                    {
                        where += " AND pht.TreatmentDate <= @dateTo ";
                        dataCommand.SetParam("dateTo", filter.DateTo);
                    }

                    if (EnumerableHelper.IsNullOrEmpty(filter.HealthReasonFamilyIds) && filter.OnlyWithoutHealthReasonFamily)
                    {
                        where += " AND (hr.Id IS NULL OR hr.HealthReasonFamilyId IS NULL) ";
                    }

                    // This is the same sow-group subquery as in the paginated load, but written
                    // against be, because these branches have no pub alias.
                    if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                    {
                        where += @" AND be.BreederId IN 
                                        (
		                                SELECT grp.BreederId 
		                                FROM PO.SowsGroupSow grp
			                                INNER JOIN @tableSowsGroupIds sgs 
				                                ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                                WHERE grp.DomainId = be.DomainId AND grp.ProductionUnitId = be.ProductionUnitId
		                                ) ";
                        dataCommand.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // {0} and {1} each appear in all three branches, so string.Format inserts the
                    // same joins and conditions three times. A literal brace added to command,
                    // join or where would need doubling.
                    dataCommand.CommandText = string.Format(CultureInfo.InvariantCulture, command, join, where);
                    LogPigletHealthTreamentPigletNumber pigletHealthTreatmentNumber = new LogPigletHealthTreamentPigletNumber();
                    using (DataAccessReaderResult dataReader = dataCommand.ExecuteReader())
                    {
                        while (dataReader.Read())
                        {
                            // One entry is added per returned row, with the derived expressions
                            // read as int. No ORDER BY is applied, so callers must match counts to
                            // treatments by TreatmentId.
                            pigletHealthTreatmentNumber = new LogPigletHealthTreamentPigletNumber
                            {
                                 TreatmentId = dataReader.GetGuidValue("PigletHealthTreatmentId")
                                , PigletNumber = dataReader.GetValue<int>("PigletNumber")
                            };
                            result.Value.Add(pigletHealthTreatmentNumber);
                        }
                    }

                    // The session is completed only after the reader has been consumed and
                    // disposed.
                    session.Complete();
                }
            }

            return result;
        }

        #endregion

        #endregion
    }
}
