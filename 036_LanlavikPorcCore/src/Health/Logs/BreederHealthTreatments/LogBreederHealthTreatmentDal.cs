/*
 * Loads one page of breeder health treatments for a production unit and adds breeding context
 * (batch, parity, localization) to sow rows. The SQL query is built by adding joins for each
 * non-empty list filter and WHERE clauses for each scalar filter, then paged by treatment Id.
 * Female rows are then matched against each sow's breeding events at the treatment date, which
 * also applies the batch and localization filters that SQL cannot express. The file also builds a
 * default filter covering the three months up to the last recorded treatment, or up to today if no
 * treatment date is loaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    internal class LogBreederHealthTreatmentDal
    {
        /// <summary>
        /// Charger les traitements sanitaires pour une truie ou un verrat paginé par date des plus récents au plus anciens
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="filter">Filtre des traitements sanitaire</param>
        /// <param name="nbMax">Nombre max d'éléments à charger par page</param>
        /// <param name="firstHealthTreatmentId">Premier identifiant de soin sur la page suivante</param>
        /// <returns>Liste des traitements sanitaires</returns>
        internal static PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> LoadLogBreederHealthTreatmentPaginated(int domainId, FilterLogBreederHealthTreatment filter, int nbMax, Guid? firstHealthTreatmentId)
        {
            // The filter supplies the production unit and every criterion, so the query cannot be
            // built without it.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The result is handed to the data session below, and its IsSuccess is checked later
            // before a next-page key is set.
            PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>> result = new PaginatedBusinessResult<Guid?, List<LogBreederHealthTreatment>>();
            result.Value = new List<LogBreederHealthTreatment>();

            List<LogBreederHealthTreatment> healthTreatmentList = new List<LogBreederHealthTreatment>();

            #region Fixer les informations de reproduction

            // One entry per sow and treatment date, created with a placeholder BreedingEvent when
            // the row is read. The placeholder is replaced only when the sow's reference event
            // passes the batch and localization filters. The output step keeps a sow row only when
            // the stored event has a non-empty Id.
            var sowHealthTreatmentBreedingEventDictionary = new Dictionary<SowHealthTreatmentKey, BreedingEvent>();
            // Collects each sow seen on the page so its breeding events can be loaded in a single
            // call after the reader is closed.
            var sowIds = new HashSet<Guid>();

            #endregion

            // Counts the raw rows read, before any breeding-based filtering, so it can be compared
            // with nbMax to decide whether another page may exist.
            int nbItems = 0;

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The command starts with empty text because the SQL is assembled step by step,
                // and CommandText is assigned only after every clause has been added.
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // TOP(@nbMax) caps the page at the requested size. HealthReason is LEFT JOINed
                    // so treatments without a reason still appear unless a reason-family filter is
                    // set.
                    string query = @"
                        SELECT TOP(@nbMax) pub.BreederId, pub.RegisterNo, pub.EarTagNo 
                            , b.AdditionalNo, b.Sex, b.BreedId, b.ToCull
                            , l.EntryParity, l.FirstCoveringDate
                            , vp.TherapeuticClassId
                            , h.Id, h.TreatmentDate, h.VeterinaryProductId, h.TreatmentKind, h.TreatmentNature, h.HealthReasonId, h.DoseLevel
                            , h.UnitFactorId, h.AdministrationRouteId, h.Duration, h.MedicationInterval, h.WithdrawalPeriod
                            , h.HealthUnitId, h.ChineWithdrawalPeriod, h.OperatorThirdId, h.PrescriptionNo, h.PrescriberThirdId
                            , h.Comment
                            FROM PO.BreederHealthTreatment h
                            INNER JOIN PO.Livestock l
                                ON l.DomainId = h.DomainId
	                                AND l.ProductionUnitId = h.ProductionUnitId
	                                AND l.BreederId = h.BreederId
                            INNER JOIN PO.ProductionUnitBreeder pub
                                ON pub.DomainId = l.DomainId
	                                AND pub.ProductionUnitId = l.ProductionUnitId
	                                AND pub.BreederId = l.BreederId
                            INNER JOIN PO.Breeder b
                                ON b.DomainId = pub.DomainId
	                                AND b.Id = pub.BreederId 
                            INNER JOIN PO.VeterinaryProduct vp
                                ON vp.DomainId = h.DomainId
	                                AND vp.Id = h.VeterinaryProductId 
                            LEFT JOIN PO.HealthReason hr
	                           On hr.DomainId = h.DomainId And hr.Id = h.HealthReasonId ";

                    // Each non-empty list filter adds an INNER JOIN on a table-valued parameter,
                    // which keeps only rows whose value is in the list. All joins must be added
                    // before the WHERE clause is appended.
                    if (!filter.VeterinaryProductIds.IsNullOrEmpty())
                    {
                        query += @"INNER JOIN @tableVeterinaryProductIds tvp 
                                        ON tvp.DomainId = h.DomainId AND tvp.Id = h.VeterinaryProductId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.VeterinaryProductIds, "tableVeterinaryProductIds"));
                    }

                    if (!filter.HealthReasonIds.IsNullOrEmpty())
                    {
                        query += @"INNER JOIN @tableHealthReasonIds thr 
                                        ON thr.DomainId = h.DomainId AND thr.Id = h.HealthReasonId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.HealthReasonIds, "tableHealthReasonIds"));
                    }

                    if (!filter.TreatmentKinds.IsNullOrEmpty())
                    {
                        query += @"INNER JOIN @tableTreatmentKinds tk 
                                        ON h.TreatmentKind = tk.Value ";

                        // Enum members are turned into their stored data values with GetDataValue,
                        // so the join compares against the strings held in the TreatmentKind
                        // column.
                        List<string> treatmentKinds = new List<string>();
                        foreach (var kind in filter.TreatmentKinds)
                        {
                            treatmentKinds.Add(EnumHelper.GetDataValue<TreatmentKind>(kind));
                        }

                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, treatmentKinds, "tableTreatmentKinds"));
                    }

                    if (!filter.TreatmentNatures.IsNullOrEmpty())
                    {
                        query += @"INNER JOIN @tableTreatmentNatures tn
                                        ON h.TreatmentNature = tn.Value ";

                        List<string> treatmentNatures = new List<string>();
                        foreach (var nature in filter.TreatmentNatures)
                        {
                            treatmentNatures.Add(EnumHelper.GetDataValue<TreatmentNature>(nature));
                        }

                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, treatmentNatures, "tableTreatmentNatures"));
                    }

                    // This join matches against the veterinary product's therapeutic class, not a
                    // column of the treatment itself.
                    if (!filter.TherapeuticClasseIds.IsNullOrEmpty())
                    {
                        query += @"INNER JOIN @tableTherapeuticClasses tc 
                                        ON tc.DomainId = vp.DomainId AND tc.Value = vp.TherapeuticClassId ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.TherapeuticClasseIds, "tableTherapeuticClasses"));
                    }

                    if (!filter.HealthReasonFamilyIds.IsNullOrEmpty())
                    {
                        // This join uses the LEFT JOINed reason, so being an INNER JOIN it also
                        // drops treatments that have no reason or whose reason has no family.
                        query += @"INNER JOIN @tableHealthReasonFamilies thrf
                                        ON hr.HealthReasonFamilyId = thrf.Value ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, filter.HealthReasonFamilyIds, "tableHealthReasonFamilies"));
                    }

                    query += @"WHERE h.DomainId = @domainId
                                AND h.ProductionUnitId = @productionUnitId ";

                    if (filter.DateFrom != null)
                    {
                        query += "AND h.TreatmentDate >= @dateFrom ";
                    }

                    if (filter.DateTo != null)
                    {
                        query += "AND h.TreatmentDate <= @dateTo ";
                    }

                    if (!filter.RegisterNo.IsNullOrEmpty())
                    {
                        query += "AND pub.RegisterNo = @registerNo ";
                        command.SetParam("registerNo", filter.RegisterNo);
                    }

                    if (!filter.Sexes.IsNullOrEmpty())
                    {
                        // The selected sex data values are joined into one string, and a breeder
                        // matches when its Sex value appears anywhere inside that string.
                        query += "AND CHARINDEX(b.Sex, @sex) > 0 ";
                        command.SetParam("sex", filter.Sexes.IsNullOrEmpty() ? null : string.Join("", filter.Sexes.Select(s => EnumHelper.GetDataValue<Sex>(s))));
                    }

                    // Applies only when no family list is given. It keeps treatments with no
                    // reason at all, or whose reason has no family.
                    if (filter.HealthReasonFamilyIds.IsNullOrEmpty() && filter.OnlyWithoutHealthReasonFamily)
                    {
                        query += "AND (hr.Id IS NULL OR hr.HealthReasonFamilyId IS NULL) ";
                    }

                    // Keyset paging: when a key is passed, only treatments with a larger Id are
                    // read. On the first page the key is null, so this clause has no effect.
                    query += "AND (@firstHealthTreatmentId IS NULL Or h.Id > @firstHealthTreatmentId) ";

                    if (filter.ToCull != null)
                    {
                        query += "And b.ToCull = @toCull ";
                    }

                    // Limits the results to breeders who belong to one of the requested sow groups
                    // within the same domain and production unit as the livestock row.
                    if (!filter.SowsGroupIds.IsNullOrEmpty())
                    {
                        query += @"AND h.BreederId IN 
                                        (
		                                SELECT grp.BreederId 
		                                FROM PO.SowsGroupSow grp
			                                INNER JOIN @tableSowsGroupIds sgs 
				                                ON sgs.DomainId = grp.DomainId AND sgs.Id = grp.SowsGroupId
		                                WHERE grp.DomainId = l.DomainId AND grp.ProductionUnitId = l.ProductionUnitId
		                                ) ";
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, filter.SowsGroupIds, "tableSowsGroupIds"));
                    }

                    // Sorting by Id keeps TOP and the Id > key condition consistent, so pages
                    // neither overlap nor skip rows.
                    query += "ORDER BY h.Id ";

                    command.CommandText = query;
                    // The date and toCull parameters are always set, even when null. The query
                    // refers to them only when their clause was added above.
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", filter.ProductionUnitId);
                    command.SetParam("dateFrom", filter.DateFrom);
                    command.SetParam("dateTo", filter.DateTo);
                    command.SetParam("nbMax", nbMax);
                    command.SetParam("toCull", filter.ToCull);
                    command.SetParam("firstHealthTreatmentId", firstHealthTreatmentId);

                    using (DataAccessReaderResult reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var healthTreatment = CreateLogBreederHealthTreatment(reader);
                            healthTreatmentList.Add(healthTreatment);

                            nbItems++;

                            // Only female rows go through the breeding lookup. Repeated treatments
                            // of the same sow on the same date share one dictionary entry.
                            if (healthTreatment.Sex == Sex.Female)
                            {
                                var key = new SowHealthTreatmentKey
                                {
                                    SowId = healthTreatment.BreederId,
                                    TreatmentDate = healthTreatment.TreatmentDate,
                                };

                                if (!sowHealthTreatmentBreedingEventDictionary.ContainsKey(key))
                                {
                                    sowHealthTreatmentBreedingEventDictionary.Add(key, new BreedingEvent());
                                    sowIds.Add(healthTreatment.BreederId);
                                }
                            }
                        }

                        // A full page means more rows may follow, so the last Id becomes the next
                        // key. Example: nbMax = 50 and 50 rows read gives NextKey = Id of the 50th
                        // row. If 12 of those rows are later dropped by the batch filter, Value
                        // holds 38 rows but NextKey is still set. With 30 rows read, NextKey is
                        // null.
                        result.NextKey = result.IsSuccess && nbItems == nbMax ? (Guid?)healthTreatmentList.LastOrDefault().Id : null;
                    }
                }

                #region Charger les reproductions des truies

                // Breeding events are loaded only when the page holds at least one sow row.
                if (sowIds.Any())
                {
                    List<Guid> gIds = new List<Guid>();
                    gIds.AddRange(sowIds.Distinct());

                    // Events come back sorted by date and are keyed by sow Id. Merging copies any
                    // failure into the page result, and a failure leaves every placeholder in
                    // place, so all sow rows are then dropped.
                    var breedersBreedingEventBusinessResult = BreedingEventDal.LoadBreedersBreedingEvents(domainId, gIds, BreedingEventSort.ByDate);
                    result.Merge(breedersBreedingEventBusinessResult);

                    if (breedersBreedingEventBusinessResult.IsSuccess)
                    {
                        // The keys are copied to a list so that assigning dictionary entries
                        // during the loop does not disturb the enumeration.
                        foreach(var key in sowHealthTreatmentBreedingEventDictionary.Keys.ToList())
                        {
                            bool add = true;

                            // A sow with no events keeps its placeholder, so its treatments are
                            // excluded from the output.
                            if (breedersBreedingEventBusinessResult.Value.ContainsKey(key.SowId) && breedersBreedingEventBusinessResult.Value[key.SowId].Any())
                            {
                                // The physiological herd result for the treatment date supplies
                                // the reference event, which is used for batch, localization,
                                // parity and production unit.
                                var locationResult = SowRule.GetPhysiologicalHerd(breedersBreedingEventBusinessResult.Value[key.SowId], key.TreatmentDate);

                                // The row is rejected when the reference event has no BatchId at
                                // all. In the filter's own production unit it is also rejected
                                // when BatchId is not in the list. In another unit it is also
                                // rejected when TransferBatchId is missing or not in the list.
                                if (!filter.BatchIds.IsNullOrEmpty())
                                {
                                    // Filtrer sur les lots
                                    if (!locationResult.ReferenceEvent.BatchId.HasValue || (GuidHelper.IsEqual(filter.ProductionUnitId, locationResult.ReferenceEvent.ProductionUnitId) && !filter.BatchIds.Contains(locationResult.ReferenceEvent.BatchId.Value))
                                        || (!GuidHelper.IsEqual(filter.ProductionUnitId, locationResult.ReferenceEvent.ProductionUnitId) && (!locationResult.ReferenceEvent.TransferBatchId.HasValue || !filter.BatchIds.Contains(locationResult.ReferenceEvent.TransferBatchId.Value))))
                                    {
                                        add = false;
                                    }
                                }

                                if (add)
                                {
                                    // Filtrage sur la localisation
                                    if (locationResult.PhysiologicalHerd != PhysiologicalHerd.Quarantine || locationResult.ReferenceEvent.Kind != BreedingEventKind.Removal || locationResult.ReferenceEvent.Nature != BreedingEventNature.Release)
                                    {
                                        BreedingEvent breedingEvent = breedersBreedingEventBusinessResult.Value[key.SowId].LastOrDefault(item => DateTime.Compare(item.EventDate.Value, key.TreatmentDate) <= 0);
                                        if (breedingEvent != null)
                                            locationResult.ReferenceEvent.LocalizationId = breedingEvent.LocalizationId;
                                    }

                                    // Applied after the localization override, so the filter
                                    // checks the localization as of the treatment date. A missing
                                    // localization rejects the row.
                                    if (!filter.LocalizationIds.IsNullOrEmpty())
                                    {
                                        if (!locationResult.ReferenceEvent.LocalizationId.HasValue || !filter.LocalizationIds.Contains(locationResult.ReferenceEvent.LocalizationId.Value))
                                        {
                                            add = false;
                                        }
                                    }

                                    if (add)
                                    {
                                        // Replacing the placeholder with the reference event is
                                        // what makes the sow row eligible for the output.
                                        sowHealthTreatmentBreedingEventDictionary[key] = locationResult.ReferenceEvent;
                                    }
                                }
                            }
                        }                        
                    }
                }
            }
            #endregion

            // Rows are output in query order (by Id). Rows without a valid breeding entry are
            // skipped, and male rows are handled by the first branch below.
            foreach (var t in healthTreatmentList)
            {
                var key = new SowHealthTreatmentKey
                {
                    SowId = t.BreederId,
                    TreatmentDate = t.TreatmentDate,
                };

                // Si la truie est un verraton ou si il n'y a pas de filtre car hors d'un lot ou d'une localisation, on l'ajout directement à la liste.
                if (t.Sex == Sex.Male && filter.BatchIds.IsNullOrEmpty() && filter.LocalizationIds.IsNullOrEmpty())
                {
                    result.Value.Add(t);
                }
                
                // Sinon on regarde si on a trouvé la reproduction pour savoir si l'élément doit apparaître en sortie.
                else if (sowHealthTreatmentBreedingEventDictionary.ContainsKey(key) && !GuidHelper.IsNullOrEmpty(sowHealthTreatmentBreedingEventDictionary[key].Id) )
                {
                    BreedingEvent sowBreedingEvent = sowHealthTreatmentBreedingEventDictionary[key];
                    // The batch is chosen by the same rule as the batch filter: BatchId in the
                    // filter's own production unit, TransferBatchId in any other.
                    if (GuidHelper.IsEqual(filter.ProductionUnitId, sowBreedingEvent.ProductionUnitId))
                    {
                        t.BatchId = sowBreedingEvent.BatchId;
                    }
                    else
                    {
                        t.BatchId = sowBreedingEvent.TransferBatchId;
                    }
                    t.Parity = sowBreedingEvent.Parity;
                    t.LocalizationId = sowBreedingEvent.LocalizationId;

                    result.Value.Add(t);
                }
            }

            return result;
        }

        /// <summary>
        /// Créer un traitement sanitaire du journal à partir du résultat de la requête
        /// </summary>
        /// <param name="dataReader">Résultat de la requête des données</param>
        /// <returns>objet pour héberger les traitements sanitaires saisie par l'intervenant affichés dans le journal</returns>
        private static LogBreederHealthTreatment CreateLogBreederHealthTreatment(DataAccessReaderResult dataReader)
        {
            // Columns are read by name, so every name here must match a column in the paged
            // query's SELECT list.
            var result = new LogBreederHealthTreatment();

            result.Id = dataReader.GetGuidValue("Id");
            result.BreederId = dataReader.GetGuidValue("BreederId");
            result.VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId");

            result.RegisterNo = dataReader.GetStringValue("RegisterNo");
            result.AdditionalNo = dataReader.GetStringValue("AdditionalNo");
            result.EarTagNo = dataReader.GetStringValue("EarTagNo");

            // Sex is parsed only when the column has a value. Otherwise the property keeps its
            // default.
            string sexValue = dataReader.GetStringValue("Sex");
            if (!String.IsNullOrEmpty(sexValue))
            {
                result.Sex = EnumHelper.GetValueOfEnum<Sex>(sexValue);
            }

            result.ToCull = dataReader.GetValue<bool>("ToCull");
            result.BreedId = dataReader.GetNullableValue<Guid>("BreedId");
            result.EntryParity = dataReader.GetNullableValue<short>("EntryParity");

            result.TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate");

            var firstCoveringDate = dataReader.GetNullableValue<DateTime>("FirstCoveringDate");
            // True only when a first covering exists on or before the treatment date. For example,
            // a first covering 5 days before the treatment gives true, while one 5 days after
            // gives false.
            result.ExistsCovering = firstCoveringDate.HasValue && DateHelper.IsLessThanOrEqualTo(firstCoveringDate, result.TreatmentDate);

            // Treatment kind and nature are parsed back from their stored data values, the reverse
            // of the GetDataValue conversion used when filtering.
            string kind = dataReader.GetStringValue("TreatmentKind");
            if (!StringHelper.IsNullOrEmpty(kind))
            {
                result.TreatmentKind = EnumHelper.GetValueOfEnum<TreatmentKind>(kind);
            }

            string nature = dataReader.GetStringValue("TreatmentNature");
            if (!StringHelper.IsNullOrEmpty(nature))
            {
                result.TreatmentNature = EnumHelper.GetValueOfEnum<TreatmentNature>(nature);
            }

            result.TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId");

            result.HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId");
            result.DoseLevel = dataReader.GetValue<decimal>("DoseLevel");

            result.HealthUnitId = dataReader.GetValue<Int16>("HealthUnitId");
            result.UnitFactorId = dataReader.GetNullableValue<Int16>("UnitFactorId");
            result.AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId");
            result.Duration = dataReader.GetValue<Int16>("Duration");
            result.MedicationInterval = dataReader.GetNullableValue<Int16>("MedicationInterval");
            result.WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod");
            result.ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod");

            result.OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId");
            result.PrescriptionNo = dataReader.GetStringValue("PrescriptionNo");
            result.PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId");
            result.Comment = dataReader.GetStringValue("Comment");

            return result;
        }

        /// <summary>
        /// Charger les critères de recherche par défaut
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'exploitation</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Critère de recherche avec les dates</returns>
        internal static BusinessResult<FilterLogBreederHealthTreatment> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
        {
            // The default filter holds only the production unit and a date range. All list filters
            // are left unset.
            BusinessResult<FilterLogBreederHealthTreatment> result = new BusinessResult<FilterLogBreederHealthTreatment>();

            result.Value = new FilterLogBreederHealthTreatment();
            result.Value.ProductionUnitId = productionUnitId;

            // Charger la dernière date de soin
            var lastHealthTreatment = GetLastDateOfHealthTreatment(domainId, productionUnitId);
            // Merging carries any failure of the lookup into this result. In that case DateTo
            // stays unset and falls back to today.
            result.Merge(lastHealthTreatment);

            if (lastHealthTreatment.IsSuccess)
            {
                result.Value.DateTo = lastHealthTreatment.Value;
            }

            // Si la dernière date de soin n'est pas chargé, on prend la date du jour
            if (result.Value.DateTo == null)
            {
                result.Value.DateTo = today;
            }

            // The range starts three calendar months before DateTo. AddMonths clamps the day, so a
            // 31st maps to the last valid day of the earlier month.
            result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);

            return result;
        }

        /// <summary>
        /// Charger la dernière date de soin
        /// </summary>
        /// <param name="domainId">Identifiant du domaine</param>
        /// <param name="productionUnitId">Identifiant de l'exploitation</param>
        /// <returns>Dernière date de soin</returns>
        internal static BusinessResult<DateTime?> GetLastDateOfHealthTreatment(int domainId, Guid productionUnitId)
        {
            BusinessResult<DateTime?> result = new BusinessResult<DateTime?>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Sorting by date descending and taking the first row returns the most recent
                // treatment date for the unit.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                    SELECT TOP 1 TreatmentDate
                    FROM PO.BreederHealthTreatment
                    WHERE DomainId = @domainId
                        AND ProductionUnitId = @productionUnitId                        
                    ORDER BY TreatmentDate Desc"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("productionUnitId", productionUnitId);
                    DataAccessScalarResult commandResult = command.ExecuteScalar();

                    // Value stays null when the command returns no value, which is how callers
                    // tell that no date was found.
                    if (commandResult.CommandResult != null)
                    {
                        result.Value = (DateTime)commandResult.CommandResult;
                    }

                    // The session is completed only when no error was recorded in the result.
                    if (result.IsSuccess)
                    {
                        session.Complete();
                    }
                }
            }

            return result;
        }
    }
}
