/*
 * Reads the data behind a health-treatment export from SQL Server, with every method returning a
 * BusinessResult whose Value starts empty and is filled only while the result still reports
 * success. LoadProductionUnits lists candidate production units, and ExistHealthTreatmentInPeriod
 * tells which of a set of units have any sow, boar or piglet treatment in a date range. LoadData
 * builds an ExportHealthData in one session: units, farms and treatments first, then the products,
 * reasons and breeding figures those treatments reference, and finally a computed piglet count for
 * piglet treatments that lack one. The three LoadRepository methods read the route, therapeutic
 * class and unit-factor ids that LoadData collected and turn them into repository codes for one
 * repository editor. The two public helpers build the table-valued parameters used when a query
 * joins against a set of farrowings or unit factors.
 */
namespace Lanlavik.Porc.Core.Health.Exports
{
    using System;
    using System.Collections.Generic;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.Linq;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Data.SqlClient;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Health.Lists;

    /// <summary>
    /// Holds no state of its own; every method opens and completes its own PODataAccessSession, so
    /// calls can be made in any order, except that the LoadRepository methods need an
    /// ExportHealthData whose collections are already filled.
    /// </summary>
    internal static class ExportHealthDal
    {
        /// <summary>
        /// Loads the production units.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farmGroupId">The farm group id.</param>
        /// <param name="farmId">The farm id.</param>
        /// <returns>The production unit list.</returns>
        internal static BusinessResult<List<ExportHealthProductionUnit>> LoadProductionUnits(int domainId, Guid? farmGroupId, Guid? farmId)
        {
            // The result is created before the session so the session can be bound to it, and the
            // list is set up front so a caller gets an empty list rather than null when no unit
            // matches or a step fails.
            BusinessResult<List<ExportHealthProductionUnit>> result = new BusinessResult<List<ExportHealthProductionUnit>>();
            result.Value = new List<ExportHealthProductionUnit>();

            // The result is handed to the session, and each method checks result.IsSuccess after
            // ExecuteReader, so rows are read only while the result still reports success.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                {
                    // DISTINCT removes duplicate rows from the joins. The inner joins drop units
                    // whose farm or site row is missing, while the left join keeps units with no
                    // postal address and returns null address columns for them. The {0} slot
                    // receives the optional filters built below.
                    string commandText = @"
                        SELECT Distinct p.Id, p.Name
                            , s.Number
                            , f.Name as FarmName
                            , a.Address, a.PostalCode, a.CityName
                        FROM PO.ProductionUnit p
                            INNER JOIN PO.Farm f 
                                ON p.DomainId = f.DomainId 
                                AND p.FarmId = f.Id
                            INNER JOIN PO.Site s
                                ON p.DomainId = s.DomainId 
                                AND p.SiteId = s.Id
                            LEFT OUTER JOIN PO.PostalAddress a
                                ON p.DomainId = a.DomainId
                                AND p.PostalAddressId = a.Id
                        WHERE p.DomainId = @domainId 
                            AND p.Active = 1
                            {0}";

                    command.SetParam("domainId", domainId);

                    // The filter text is fixed SQL and the ids are bound as parameters. Both
                    // filters may apply together and are joined with AND; for example, a farm id
                    // plus a farm group id keeps only units of that farm whose farm also belongs
                    // to the group.
                    string conditions = string.Empty;
                    if (farmId.HasValue)
                    {
                        conditions += "AND p.FarmId = @farmId ";
                        command.SetParam("farmId", farmId.Value);
                    }

                    if (farmGroupId.HasValue)
                    {
                        conditions += "AND f.FarmGroupId = @farmGroupId ";
                        command.SetParam("farmGroupId", farmGroupId.Value);
                    }

                    // With no farm or farm group id the placeholder becomes an empty string, so
                    // the query returns every active unit of the domain.
                    command.CommandText = string.Format(CultureInfo.InvariantCulture, commandText, conditions);

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                result.Value.Add(CreateProductionUnit(dataReader));
                            }
                        }
                    }
                }

                // Complete is reached only if nothing above threw, after the reader and command
                // have been disposed.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Loads the data.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="parameter">The parameter.</param>
        /// <returns>The data.</returns>
        public static BusinessResult<ExportHealthData> LoadData(int domainId, ExportHealthLoadParameter parameter)
        {
            BusinessResult<ExportHealthData> result = new BusinessResult<ExportHealthData>();
            result.Value = new ExportHealthData();

            // The period dates are copied only when given; otherwise they keep whatever defaults
            // ExportHealthData has.
            if (parameter.StartTreatmentDate.HasValue)
            {
                result.Value.StartPeriodDate = parameter.StartTreatmentDate.Value;
            }

            if (parameter.EndTreatmentDate.HasValue)
            {
                result.Value.EndPeriodDate = parameter.EndTreatmentDate.Value;
            }

            // The product and reason dictionaries are used as id sets during the treatment scans
            // (values stay null) so that each referenced id is loaded once in bulk afterwards.
            // pigletMortalities stays null unless the mortality load runs.
            Dictionary<Guid, VeterinaryProduct> veterinaryProducts = new Dictionary<Guid, VeterinaryProduct>();
            Dictionary<Guid, HealthReason> healthReasons = new Dictionary<Guid, HealthReason>();
            HashSet<Guid> breedingEvents = new HashSet<Guid>();
            Dictionary<Guid, List<PigletMortalityValue>> pigletMortalities = null;
            Dictionary<Guid, ExportHealthAdoptiveWeaning> adoptiveWeaning = new Dictionary<Guid, ExportHealthAdoptiveWeaning>();
            Dictionary<Guid, ExportHealthFarrowing> farrowings = new Dictionary<Guid, ExportHealthFarrowing>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Loads the full production units for the requested ids, including the Teat part,
                // and merges any failure into the overall result so every later step is skipped.
                BusinessResult<List<ProductionUnit>> productionUnitResult = ProductionUnitDal.LoadProductionUnitsFromIds(domainId, parameter.ProductionUnits, ProductionUnitPart.Teat);
                result.Merge(productionUnitResult);

                if (result.IsSuccess)
                {
                    result.Value.ProductionUnits = productionUnitResult.Value;
                }

                if (result.IsSuccess)
                {
                    // Farms are loaded only for the farms that own the loaded units; Distinct
                    // keeps a farm shared by several units from being requested twice.
                    BusinessResult<List<Farm>> farmResult = FarmDal.LoadFarms(domainId, result.Value.ProductionUnits.Select(item => item.FarmId).Distinct().ToList());
                    result.Merge(farmResult);

                    if (result.IsSuccess)
                    {
                        result.Value.Farms = farmResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        // Sow and boar treatments are joined through the @tableIds table-valued
                        // parameter holding the requested unit ids, and the join to PO.Breeder
                        // supplies the Sex column used to split them.
                        string commandText = @"SELECT bht.Id, bht.BreederId, bht.OperatorThirdId, bht.PrescriberThirdId, bht.HealthReasonId, bht.VeterinaryProductId
                                         , bht.TreatmentDate, bht.WithdrawalPeriod, bht.ChineWithdrawalPeriod, bht.Comment, bht.DoseLevel, bht.HealthUnitId, bht.UnitFactorId
                                         , bht.AdministrationRouteId, bht.Duration, bht.MedicationInterval, bht.PrescriptionNo, bht.TreatmentKind, bht.TreatmentNature
                                         , b.Sex
                                    FROM @tableIds t
                                        INNER JOIN PO.BreederHealthTreatment bht
                                        ON bht.DomainId = t.DomainId AND bht.ProductionUnitId = t.Id  
                                        INNER JOIN PO.Breeder b
                                        ON bht.DomainId = b.DomainId AND bht.BreederId = b.Id
                                    WHERE bht.DomainId = @domainId ";

                        // Both date bounds are inclusive and independent; a missing bound leaves
                        // that side of the period open.
                        if (parameter.StartTreatmentDate.HasValue)
                        {
                            commandText += "AND bht.TreatmentDate >= @startDate ";
                        }

                        if (parameter.EndTreatmentDate.HasValue)
                        {
                            commandText += "AND bht.TreatmentDate <= @endDate ";
                        }

                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, parameter.ProductionUnits, "tableIds"));
                        // Both date parameters are always bound, even when null; when a bound is
                        // absent its clause is not in the text and the parameter is simply not
                        // referenced.
                        command.SetParam("startDate", parameter.StartTreatmentDate);
                        command.SetParam("endDate", parameter.EndTreatmentDate);
                        command.CommandText = commandText;

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    ExportHealthBreederTreatment treatment = CreateExportHealthBreederTreatmentEntity(dataReader);

                                    // Only the key is recorded here; the products themselves are
                                    // loaded after both treatment queries have run.
                                    if (!veterinaryProducts.ContainsKey(treatment.VeterinaryProductId))
                                    {
                                        veterinaryProducts.Add(treatment.VeterinaryProductId, null);
                                    }

                                    if (treatment.HealthReasonId.HasValue)
                                    {
                                        if (!healthReasons.ContainsKey(treatment.HealthReasonId.Value))
                                        {
                                            healthReasons.Add(treatment.HealthReasonId.Value, null);
                                        }
                                    }

                                    // Administration route ids are gathered without repeats so
                                    // that LoadRepositoryAdministrationRoutes can map each one to
                                    // a repository code.
                                    if (!result.Value.AdministrationRoutes.Contains(treatment.AdministrationRouteId))
                                    {
                                        result.Value.AdministrationRoutes.Add(treatment.AdministrationRouteId);
                                    }

                                    // A health unit and its optional unit factor are kept as one
                                    // pair; whether two pairs count as the same entry depends on
                                    // how ExportHealthUnitFactor defines equality.
                                    ExportHealthUnitFactor unitFactor = new ExportHealthUnitFactor()
                                    {
                                        HealthUnitId = treatment.HealthUnitId,
                                        UnitFactorId = treatment.UnitFactorId
                                    };

                                    if (!result.Value.HealthUnitFactors.Contains(unitFactor))
                                    {
                                        result.Value.HealthUnitFactors.Add(unitFactor);
                                    }

                                    // Only Female rows go to the sow collection; every other value
                                    // of Sex is stored as a boar treatment.
                                    Sex sex = EnumHelper.GetValueOfEnum<Sex>(dataReader.GetStringValue("Sex"));

                                    if (sex == Sex.Female)
                                    {
                                        result.Value.SowHealthTreatments.Add(treatment.Id, treatment);
                                    }
                                    else
                                    {
                                        result.Value.BoarHealthTreatments.Add(treatment.Id, treatment);
                                    }
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        // Piglet treatments have no breeder join; they are tied to a breeding
                        // event instead, whose figures are used later to derive a piglet count
                        // when PigletNumber is missing.
                        string commandText = @"SELECT pht.Id, pht.BreedingEventId, pht.OperatorThirdId, pht.PrescriberThirdId, pht.HealthReasonId, pht.VeterinaryProductId
                                             , pht.TreatmentDate, pht.WithdrawalPeriod, pht.ChineWithdrawalPeriod, pht.Comment, pht.DoseLevel, pht.HealthUnitId, pht.UnitFactorId
                                             , pht.AdministrationRouteId, pht.Duration, pht.MedicationInterval, pht.PrescriptionNo, pht.TreatmentKind, pht.PigletNumber
                                    FROM @tableIds t
                                        INNER JOIN PO.PigletHealthTreatment pht
                                        ON pht.DomainId = t.DomainId AND pht.ProductionUnitId = t.Id            
                                    WHERE pht.DomainId = @domainId ";

                        if (parameter.StartTreatmentDate.HasValue)
                        {
                            commandText += "AND pht.TreatmentDate >= @startDate ";
                        }

                        if (parameter.EndTreatmentDate.HasValue)
                        {
                            commandText += "AND pht.TreatmentDate <= @endDate ";
                        }

                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, parameter.ProductionUnits, "tableIds"));
                        command.SetParam("startDate", parameter.StartTreatmentDate);
                        command.SetParam("endDate", parameter.EndTreatmentDate);
                        command.CommandText = commandText;

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    ExportHealthPigletTreatment treatment = CreateExportHealthPigletTreatmentEntity(dataReader);

                                    if (!veterinaryProducts.ContainsKey(treatment.VeterinaryProductId))
                                    {
                                        veterinaryProducts.Add(treatment.VeterinaryProductId, null);
                                    }

                                    if (treatment.HealthReasonId.HasValue)
                                    {
                                        if (!healthReasons.ContainsKey(treatment.HealthReasonId.Value))
                                        {
                                            healthReasons.Add(treatment.HealthReasonId.Value, null);
                                        }
                                    }

                                    if (!result.Value.AdministrationRoutes.Contains(treatment.AdministrationRouteId))
                                    {
                                        result.Value.AdministrationRoutes.Add(treatment.AdministrationRouteId);
                                    }

                                    ExportHealthUnitFactor unitFactor = new ExportHealthUnitFactor()
                                    {
                                        HealthUnitId = treatment.HealthUnitId,
                                        UnitFactorId = treatment.UnitFactorId
                                    };

                                    if (!result.Value.HealthUnitFactors.Contains(unitFactor))
                                    {
                                        result.Value.HealthUnitFactors.Add(unitFactor);
                                    }

                                    // Only treatments with no recorded piglet count need
                                    // breeding-event figures; the HashSet keeps each event once
                                    // even when several treatments share it.
                                    if (!treatment.PigletNumber.HasValue)
                                    {
                                        breedingEvents.Add(treatment.BreedingEventId);
                                    }

                                    result.Value.PigletHealthTreatments.Add(treatment.Id, treatment);
                                }
                            }
                        }
                    }
                }

                // The product load also yields the therapeutic class of each product, collected
                // once each for LoadRepositoryTherapeuticClasses.
                if (result.IsSuccess && !veterinaryProducts.IsNullOrEmpty())
                {
                    BusinessResult<List<VeterinaryProduct>> veterinaryProductResult = VeterinaryProductDal.LoadVeterinaryProducts(domainId, veterinaryProducts.Keys.ToList());
                    result.Merge(veterinaryProductResult);

                    if (result.IsSuccess)
                    {
                        foreach (VeterinaryProduct product in veterinaryProductResult.Value)
                        {
                            result.Value.VeterinaryProducts.Add(product.Id, product);

                            if (!result.Value.TherapeuticClasses.Contains(product.TherapeuticClassId))
                            {
                                result.Value.TherapeuticClasses.Add(product.TherapeuticClassId);
                            }
                        }
                    }
                }

                // Health reasons are loaded only when at least one treatment referenced one, since
                // HealthReasonId is optional.
                if (result.IsSuccess && !healthReasons.IsNullOrEmpty())
                {
                    BusinessResult<List<HealthReason>> healthReasonResult = HealthReasonDal.LoadHealthReasons(domainId, healthReasons.Keys.ToList());
                    result.Merge(healthReasonResult);

                    if (result.IsSuccess)
                    {
                        foreach (HealthReason reason in healthReasonResult.Value)
                        {
                            result.Value.HealthReasons.Add(reason.Id, reason);
                        }
                    }
                }

                // The mortality values are keyed by breeding event and are used by both
                // piglet-count calculations below.
                if (result.IsSuccess && !breedingEvents.IsNullOrEmpty())
                {
                    BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> businessPigletMortality = PigletMortalityDal.LoadPigletMortalityValues(domainId, breedingEvents.ToList(), false);
                    result.Merge(businessPigletMortality);

                    if (result.IsSuccess)
                    {
                        pigletMortalities = businessPigletMortality.Value;
                    }
                }

                // Adoptive weaning figures are read for the queued breeding events; Dictionary.Add
                // throws on a repeated key, so the query is expected to yield at most one row per
                // event.
                if (result.IsSuccess && !breedingEvents.IsNullOrEmpty())
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        string commandText = @"
                                    SELECT aw.BreedingEventId, aw.Adopted, aw.Removed
                                    FROM @tableIds t
                                        INNER JOIN PO.BreedingAdoptiveWeaning aw
                                            ON aw.DomainId = t.DomainId AND aw.BreedingEventId = t.Id
                                    WHERE aw.DomainId = @domainId ";

                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEvents.ToList(), "tableIds"));
                        command.CommandText = commandText;

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    ExportHealthAdoptiveWeaning entity = new ExportHealthAdoptiveWeaning();
                                    entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                    entity.Adopted = (int)dataReader.GetValue<short>("Adopted");
                                    entity.Removed = (int)dataReader.GetValue<short>("Removed");

                                    adoptiveWeaning.Add(entity.BreedingEventId, entity);
                                }
                            }
                        }
                    }
                }

                // Farrowing figures come with the breeder, unit and parity of the event, which the
                // partial-weaning lookup below needs to find the matching weaning events.
                if (result.IsSuccess && !breedingEvents.IsNullOrEmpty())
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        string commandText = @"
                                    SELECT f.BreedingEventId, f.Liveborn, f.Adopted, f.Removed
                                        , be.BreederId, be.ProductionUnitId, be.Parity
                                    FROM @tableIds t
                                        INNER JOIN PO.BreedingFarrowing f
                                            ON f.DomainId = t.DomainId AND f.BreedingEventId = t.Id
                                        INNER JOIN PO.BreedingEvent be
                                            ON be.DomainId = f.DomainId AND be.Id = f.BreedingEventId
                                    WHERE f.DomainId = @domainId ";

                        command.SetParam("domainId", domainId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, breedingEvents.ToList(), "tableIds"));
                        command.CommandText = commandText;

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    ExportHealthFarrowing entity = new ExportHealthFarrowing();
                                    entity.BreedingEventId = dataReader.GetGuidValue("BreedingEventId");
                                    entity.BreederId = dataReader.GetGuidValue("BreederId");
                                    entity.ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                    entity.Parity = (int)dataReader.GetValue<short>("Parity");
                                    entity.Liveborn = (int)dataReader.GetValue<short>("Liveborn");
                                    entity.Adopted = (int)dataReader.GetValue<short>("Adopted");
                                    entity.Removed = (int)dataReader.GetValue<short>("Removed");

                                    farrowings.Add(entity.BreedingEventId, entity);
                                }
                            }
                        }
                    }
                }

                // Runs only for events found as farrowings. For each one it finds weaning events
                // of the same breeder, unit and parity whose kind is Weaning and nature
                // Partial_Weaning; the enum data values are written into the SQL text as literals.
                // If several rows match one farrowing, the last one read is kept.
                if (result.IsSuccess && !farrowings.IsNullOrEmpty())
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(string.Empty))
                    {
                        string commandText = string.Format(@"
                                    SELECT t.Id AS BreedingEventId, wp.WeanedBy
                                        , be.EventDate
                                    FROM @table t
                                        INNER JOIN PO.BreedingEvent be
                                            ON be.DomainId = t.DomainId 
                                            AND be.BreederId = t.BreederId
                                            AND be.ProductionUnitId = t.ProductionUnitId
                                        INNER JOIN PO.BreedingWeaning wp
                                            ON wp.DomainId = be.DomainId AND wp.BreedingEventId = be.Id
                                    WHERE be.Parity = t.Parity
                                        AND be.Kind = '{0}'
                                        AND be.Nature = '{1}' "
                           , EnumHelper.GetDataValue(BreedingEventKind.Weaning)
                           , EnumHelper.GetDataValue(BreedingEventNature.Partial_Weaning));

                        command.SetParam("domainId", domainId);
                        // The farrowings are sent as a table-valued parameter whose Id column
                        // carries the farrowing's breeding event id, which comes back as
                        // BreedingEventId below.
                        command.Parameters.Add(CreateTableFarrowingSqlParameter(domainId, farrowings.Values.ToList(), "table"));
                        command.CommandText = commandText;

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // The indexer always finds the entry, because every returned
                                    // id is one of the farrowing ids that were sent in the
                                    // parameter.
                                    ExportHealthFarrowing entity = farrowings[dataReader.GetGuidValue("BreedingEventId")];
                                    entity.PartialWeanedBy = (int)dataReader.GetValue<short>("WeanedBy");
                                    entity.PartialWeaningDate = dataReader.GetValue<DateTime>("EventDate");
                                }
                            }
                        }
                    }
                }

                // Counts are filled in only for treatments without one. Adoptive weaning figures
                // take precedence over farrowing figures when an event has both; an event with
                // neither leaves PigletNumber null.
                if (result.IsSuccess)
                {
                    foreach (ExportHealthPigletTreatment treatment in result.Value.PigletHealthTreatments.Values)
                    {
                        if (!treatment.PigletNumber.HasValue)
                        {
                            if (adoptiveWeaning.ContainsKey(treatment.BreedingEventId))
                            {
                                List<PigletMortalityValue> mortalities = null;
                                // This loop only meets such treatments when breedingEvents was
                                // non-empty, which is also the condition under which
                                // pigletMortalities was loaded.
                                if (pigletMortalities.ContainsKey(treatment.BreedingEventId))
                                {
                                    mortalities = pigletMortalities[treatment.BreedingEventId];
                                }

                                CalculatePigletNumberFromAdoptiveWeaning(treatment, adoptiveWeaning[treatment.BreedingEventId], mortalities);
                            }
                            else if (farrowings.ContainsKey(treatment.BreedingEventId))
                            {
                                List<PigletMortalityValue> mortalities = null;
                                if (pigletMortalities.ContainsKey(treatment.BreedingEventId))
                                {
                                    mortalities = pigletMortalities[treatment.BreedingEventId];
                                }

                                CalculatePigletNumberFromFarrowing(treatment, farrowings[treatment.BreedingEventId], mortalities);
                            }
                        }
                    }
                }

                // Complete and return sit inside the using block, so the session is disposed after
                // completion whatever the steps above produced.
                session.Complete();
                return result;
            }
        }

        /// <summary>
        /// Calculates the piglet number from adoptive weaning.
        /// </summary>
        /// <param name="pigletTreatment">The piglet treatment.</param>
        /// <param name="adoptiveWeaning">The adoptive weaning.</param>
        /// <param name="pigletMortalities">The piglet mortalities.</param>
        private static void CalculatePigletNumberFromAdoptiveWeaning(ExportHealthPigletTreatment pigletTreatment, ExportHealthAdoptiveWeaning adoptiveWeaning, List<PigletMortalityValue> pigletMortalities)
        {
            // Starts from the adopted piglets minus those removed. For example, 12 adopted and 2
            // removed give 10; mortalities of 3 and 1 dated on or before the treatment date bring
            // it to 6, while a later mortality is ignored.
            int pigletNumber = adoptiveWeaning.Adopted - adoptiveWeaning.Removed;

            if (!pigletMortalities.IsNullOrEmpty())
            {
                foreach (PigletMortalityValue mortality in pigletMortalities)
                {
                    if (mortality.Date.HasValue)
                    {
                        // Entries without a date or without a number are skipped, and the date
                        // check uses the DateOnly comparison mode, so a mortality recorded on the
                        // treatment day itself is deducted.
                        if (mortality.Number.HasValue && DateHelper.IsLessThanOrEqualTo(mortality.Date, pigletTreatment.TreatmentDate, DateComparisonType.DateOnly))
                        {
                            pigletNumber -= mortality.Number.Value;
                        }
                    }
                }
            }

            // The count never goes below zero; for example, 4 adopted with 6 dead gives -2, which
            // is stored as 0.
            pigletTreatment.PigletNumber = pigletNumber < 0 ? 0 : pigletNumber;
        }

        /// <summary>
        /// Calculates the piglet number from farrowing.
        /// </summary>
        /// <param name="pigletTreatment">The piglet treatment.</param>
        /// <param name="farrowing">The farrowing.</param>
        /// <param name="pigletMortalities">The piglet mortalities.</param>
        private static void CalculatePigletNumberFromFarrowing(ExportHealthPigletTreatment pigletTreatment, ExportHealthFarrowing farrowing, List<PigletMortalityValue> pigletMortalities)
        {
            // Starts from live-born plus adopted minus removed piglets. For example, 11 live-born,
            // 2 adopted and 1 removed give 12, and a mortality of 2 before the treatment leaves
            // 10.
            int pigletNumber = farrowing.Liveborn + farrowing.Adopted - farrowing.Removed;

            if (!pigletMortalities.IsNullOrEmpty())
            {
                foreach (PigletMortalityValue mortality in pigletMortalities)
                {
                    if (mortality.Date.HasValue)
                    {
                        if (mortality.Number.HasValue && DateHelper.IsLessThanOrEqualTo(mortality.Date, pigletTreatment.TreatmentDate, DateComparisonType.DateOnly))
                        {
                            pigletNumber -= mortality.Number.Value;
                        }
                    }
                }
            }

            // Piglets weaned in a partial weaning on or before the treatment date are no longer
            // with the sow; continuing the example, 4 partially weaned leave 6. Both the date and
            // the weaned count must be present.
            if (farrowing.PartialWeaningDate.HasValue)
            {
                if (farrowing.PartialWeanedBy.HasValue && DateHelper.IsLessThanOrEqualTo(farrowing.PartialWeaningDate, pigletTreatment.TreatmentDate, DateComparisonType.DateOnly))
                {
                    pigletNumber -= farrowing.PartialWeanedBy.Value;
                }
            }

            // As for adoptive weaning, a negative result is clamped to zero.
            pigletTreatment.PigletNumber = pigletNumber < 0 ? 0 : pigletNumber;
        }

        /// <summary>
        /// Exists the health treatment in period.
        /// </summary>
        /// <param name="domainId">The domain identifier.</param>
        /// <param name="productionUnitIds">The production unit ids.</param>
        /// <param name="startPeriodDate">The start period date.</param>
        /// <param name="endPeriodDate">The end period date.</param>
        /// <returns>The list of productionUnitId with health treatment between dates.</returns>
        internal static BusinessResult<List<Guid>> ExistHealthTreatmentInPeriod(int domainId, List<Guid> productionUnitIds, DateTime startPeriodDate, DateTime endPeriodDate)
        {
            // The list starts empty, so a unit set with no treatments in the period yields an
            // empty list rather than null.
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // A unit is returned when either a piglet or a breeder treatment falls in the
                // period; BETWEEN includes both bounds, and the outer query reads each unit of the
                // parameter table once.
                using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT t.Id
		                FROM @tableIds t
		                WHERE Exists(SELECT 1 
					                 FROM PO.PigletHealthTreatment h 
					                 WHERE t.DomainId = h.DomainId 
						                AND t.Id = h.ProductionUnitId 
						                AND h.TreatmentDate BETWEEN @startDate AND @endDate)
			                OR Exists(SELECT 1 
					                 FROM PO.BreederHealthTreatment h 
					                 WHERE t.DomainId = h.DomainId 
						                AND t.Id = h.ProductionUnitId 
						                AND h.TreatmentDate BETWEEN @startDate AND @endDate)"))
                {
                    command.SetParam("domainId", domainId);
                    command.SetParam("startDate", startPeriodDate);
                    command.SetParam("endDate", endPeriodDate);
                    // The unit ids are passed as a table-valued parameter, so any number of units
                    // goes in one query.
                    command.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));

                    using (DataAccessReaderResult dataReader = command.ExecuteReader())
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
        /// Loads the repository administration routes.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="repositoryEditorId">The repository editor id.</param>
        /// <param name="data">The data.</param>
        /// <returns>The repository administration routes.</returns>
        internal static BusinessResult<Dictionary<string, string>> LoadRepositoryAdministrationRoutes(int domainId, int repositoryEditorId, ExportHealthData data)
        {
            // The dictionary maps each project route id to the code the chosen repository editor
            // uses for it.
            BusinessResult<Dictionary<string, string>> result = new BusinessResult<Dictionary<string, string>>();
            result.Value = new Dictionary<string, string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // When no treatment produced a route, no query is run and the empty dictionary is
                // returned.
                if (!data.AdministrationRoutes.IsNullOrEmpty())
                {
                    // Each route id is matched to its concept link, then to the repository route
                    // and its repository; only links flagged as export defaults, and only
                    // repositories of the given editor, count.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT l.ProjectConceptId, a.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryProjectConceptLink l 
                                ON t.Value = l.ProjectConceptId
                            INNER JOIN PO.RepositoryAdministrationRoute a 
                                ON l.RepositoryId = a.RepositoryId 
                                AND l.RepositoryConceptId = a.Id
                            INNER JOIN PO.Repository r 
                                ON a.RepositoryId = r.Id 
                        WHERE l.IsExportDefault = 1
                            AND r.RepositoryEditorId = @repositoryEditorId"))
                    {
                        command.SetParam("repositoryEditorId", repositoryEditorId);
                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, data.AdministrationRoutes.ToList(), "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // Dictionary.Add throws on a repeated key, so each project
                                    // route is expected to have at most one default link for the
                                    // editor.
                                    result.Value.Add(dataReader.GetStringValue("ProjectConceptId"), dataReader.GetStringValue("Code"));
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
        /// Loads the repository therapeutic classes.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="repositoryEditorId">The repository editor id.</param>
        /// <param name="data">The data.</param>
        /// <returns>The repository therapeutic classes.</returns>
        internal static BusinessResult<Dictionary<string, string>> LoadRepositoryTherapeuticClasses(int domainId, int repositoryEditorId, ExportHealthData data)
        {
            BusinessResult<Dictionary<string, string>> result = new BusinessResult<Dictionary<string, string>>();
            result.Value = new Dictionary<string, string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Skips the query when no veterinary product was loaded, because the therapeutic
                // class ids are taken from the loaded products.
                if (!data.VeterinaryProducts.IsNullOrEmpty())
                {
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT l.ProjectConceptId, tc.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryProjectConceptLink l 
                                ON t.Value = l.ProjectConceptId
                            INNER JOIN PO.RepositoryTherapeuticClass tc
                                ON l.RepositoryId = tc.RepositoryId 
                                AND l.RepositoryConceptId = tc.Id
                            INNER JOIN PO.Repository r 
                                ON tc.RepositoryId = r.Id 
                        WHERE l.IsExportDefault = 1
                            AND r.RepositoryEditorId = @repositoryEditorId"))
                    {
                        command.SetParam("repositoryEditorId", repositoryEditorId);
                        // Distinct keeps a class shared by several products from being sent twice.
                        command.Parameters.Add(POSqlParameterHelper.CreateTableStringSqlParameter(domainId, data.VeterinaryProducts.Values.Select(item => item.TherapeuticClassId).Distinct().ToList(), "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // As with routes, a class with more than one default link for
                                    // the editor would repeat a key and make Add throw.
                                    result.Value.Add(dataReader.GetStringValue("ProjectConceptId"), dataReader.GetStringValue("Code"));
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
        /// Loads the repository health units.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="repositoryEditorId">The repository editor id.</param>
        /// <param name="data">The data.</param>
        /// <returns>The health units.</returns>
        internal static BusinessResult<Dictionary<ExportHealthUnitFactor, string>> LoadRepositoryHealthUnits(int domainId, int repositoryEditorId, ExportHealthData data)
        {
            // Keys are health unit and unit factor pairs, mapped to the repository code of that
            // combination.
            BusinessResult<Dictionary<ExportHealthUnitFactor, string>> result = new BusinessResult<Dictionary<ExportHealthUnitFactor, string>>();
            result.Value = new Dictionary<ExportHealthUnitFactor, string>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (!data.VeterinaryProducts.IsNullOrEmpty())
                {
                    // The link table is matched on both HealthUnitId and UnitFactorId; under SQL
                    // equality a pair whose UnitFactorId is null matches no link row.
                    using (DataAccessCommand command = session.CreateSqlCommand(@"
                        SELECT l.HealthUnitId, l.UnitFactorId, u.Code
                        FROM @tableIds t
	                        INNER JOIN PO.RepositoryHealthUnitFactorLink l 
                                ON t.HealthUnitId = l.HealthUnitId
                                AND t.UnitFactorId = l.UnitFactorId
                            INNER JOIN PO.RepositoryHealthUnitFactor u
                                ON l.RepositoryId = u.RepositoryId 
                                AND l.RepositoryHealthUnitFactorId = u.Id
                            INNER JOIN PO.Repository r 
                                ON u.RepositoryId = r.Id 
                        WHERE l.IsExportDefault = 1
                            AND r.RepositoryEditorId = @repositoryEditorId"))
                    {
                        command.SetParam("repositoryEditorId", repositoryEditorId);
                        // The unit-factor pairs collected from the treatments are sent as a
                        // two-column table-valued parameter.
                        command.Parameters.Add(CreateTableHealthUnitFactorSqlParameter(domainId, data.HealthUnitFactors.ToList(), "tableIds"));

                        using (DataAccessReaderResult dataReader = command.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    // The key is rebuilt from the returned columns, so a caller
                                    // finds a code only if its own ExportHealthUnitFactor compares
                                    // equal to this one.
                                    result.Value.Add(
                                        new ExportHealthUnitFactor
                                        {
                                            HealthUnitId = dataReader.GetValue<short>("HealthUnitId"),
                                            UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId")
                                        }
                                        , dataReader.GetStringValue("Code"));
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
        /// Creates the production unit.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The export health production unit.</returns>
        private static ExportHealthProductionUnit CreateProductionUnit(DataAccessReaderResult dataReader)
        {
            // Maps one row of the LoadProductionUnits query; the last-treatment and last-export
            // fields are not selected by that query and are left null here.
            ExportHealthProductionUnit entity = new ExportHealthProductionUnit();
            entity.Id = dataReader.GetGuidValue("Id");
            entity.SiteNumber = dataReader.GetStringValue("Number");
            entity.Name = dataReader.GetStringValue("Name");
            entity.FarmName = dataReader.GetStringValue("FarmName");
            entity.LastTreatmentDate = null;
            entity.LastExportDate = null;
            entity.LastExportEndDate = null;
            entity.LastExportEndDate = null;
            entity.Address = dataReader.GetStringValue("Address");
            entity.CityName = dataReader.GetStringValue("CityName");
            entity.PostalCode = dataReader.GetStringValue("PostalCode");
            return entity;
        }

        /// <summary>
        /// Creates the export health breeder treatment entity.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The export health breeder treatment.</returns>
        private static ExportHealthBreederTreatment CreateExportHealthBreederTreatmentEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of the breeder treatment query; the nullable columns are read as
            // nullable values, and the kind and nature strings are converted to their enums.
            ExportHealthBreederTreatment entity = new ExportHealthBreederTreatment
            {
                Id = dataReader.GetGuidValue("Id"),
                BreederId = dataReader.GetGuidValue("BreederId"),
                OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId"),
                PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId"),
                HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId"),
                VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId"),
                TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate"),
                WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
                ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
                Comment = dataReader.GetStringValue("Comment"),
                DoseLevel = dataReader.GetValue<decimal>("DoseLevel"),
                HealthUnitId = dataReader.GetValue<short>("HealthUnitId"),
                UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId"),
                AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                Duration = dataReader.GetValue<short>("Duration"),
                MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval"),
                PrescriptionNo = dataReader.GetStringValue("PrescriptionNo"),
                Kind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind")),
                Nature = EnumHelper.GetValueOfEnum<TreatmentNature>(dataReader.GetStringValue("TreatmentNature")),
            };

            return entity;
        }

        /// <summary>
        /// Creates the piglet health treatment entity.
        /// </summary>
        /// <param name="dataReader">The data reader.</param>
        /// <returns>The piglet healthtreatment.</returns>
        private static ExportHealthPigletTreatment CreateExportHealthPigletTreatmentEntity(DataAccessReaderResult dataReader)
        {
            // Maps one row of the piglet treatment query; unlike the breeder mapping it reads no
            // nature but adds the breeding event and the optional piglet count that LoadData may
            // later compute.
            ExportHealthPigletTreatment entity = new ExportHealthPigletTreatment
            {
                Id = dataReader.GetGuidValue("Id"),
                OperatorThirdId = dataReader.GetNullableValue<Guid>("OperatorThirdId"),
                PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId"),
                HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId"),
                VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId"),
                TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate"),
                WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
                ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
                Comment = dataReader.GetStringValue("Comment"),
                DoseLevel = dataReader.GetValue<decimal>("DoseLevel"),
                HealthUnitId = dataReader.GetValue<short>("HealthUnitId"),
                UnitFactorId = dataReader.GetNullableValue<short>("UnitFactorId"),
                AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                Duration = dataReader.GetValue<short>("Duration"),
                MedicationInterval = dataReader.GetNullableValue<short>("MedicationInterval"),
                PrescriptionNo = dataReader.GetStringValue("PrescriptionNo"),
                Kind = EnumHelper.GetValueOfEnum<TreatmentKind>(dataReader.GetStringValue("TreatmentKind")),
                BreedingEventId = dataReader.GetGuidValue("BreedingEventId"),
                PigletNumber = dataReader.GetNullableValue<short>("PigletNumber"),
            };

            return entity;
        }

        /// <summary>
        /// Creates the breeding events parameter.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="farrowings">The farrowings.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// The SQL parameter.
        /// </returns>
        public static SqlParameter CreateTableFarrowingSqlParameter(int domainId, List<ExportHealthFarrowing> farrowings, string parameterName)
        {
            // Accepts the name with or without its leading @ and adds it when missing, so "table"
            // and "@table" give the same parameter.
            string tableParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tableParameterName = "@" + parameterName;
            }

            SqlParameter tableParam = new SqlParameter(tableParameterName, System.Data.SqlDbType.Structured);
            tableParam.Direction = System.Data.ParameterDirection.Input;
            // The metadata must list the columns of the [PO].[TypeTableBreedingEvent] user-defined
            // table type in the same order, since the Set calls below address them by position.
            tableParam.TypeName = "[PO].[TypeTableBreedingEvent]";
            if (!farrowings.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metadata = new Microsoft.SqlServer.Server.SqlMetaData[] 
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("DomainId", System.Data.SqlDbType.Int),
                    new Microsoft.SqlServer.Server.SqlMetaData("Id", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BatchId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("BreederId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("ProductionUnitId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("EventDate", System.Data.SqlDbType.DateTime),
                    new Microsoft.SqlServer.Server.SqlMetaData("Kind", System.Data.SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("Parity", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("Nature", System.Data.SqlDbType.Char, 1),
                    new Microsoft.SqlServer.Server.SqlMetaData("IsReal", System.Data.SqlDbType.Bit),
                    new Microsoft.SqlServer.Server.SqlMetaData("TransferBatchId", System.Data.SqlDbType.UniqueIdentifier),
                    new Microsoft.SqlServer.Server.SqlMetaData("LocalizationId", System.Data.SqlDbType.UniqueIdentifier),
                };

                foreach (ExportHealthFarrowing farrowing in farrowings)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metadata);
                    // Positions 2, 10 and 11 are not set here. The partial-weaning query reads
                    // only DomainId, Id, BreederId, ProductionUnitId and Parity from this table;
                    // the other set columns describe each row as a real, ordinary farrowing.
                    sqlDataRecord.SetInt32(0, domainId);
                    sqlDataRecord.SetGuid(1, farrowing.BreedingEventId);
                    sqlDataRecord.SetGuid(3, farrowing.BreederId);
                    sqlDataRecord.SetGuid(4, farrowing.ProductionUnitId);
                    sqlDataRecord.SetDateTime(5, DateTime.MaxValue);
                    sqlDataRecord.SetString(6, EnumHelper.GetDataValue(BreedingEventKind.Farrowing));
                    // Parity was read from a smallint column, so casting it back to short keeps
                    // its value.
                    sqlDataRecord.SetInt16(7, (short)farrowing.Parity);
                    sqlDataRecord.SetString(8, EnumHelper.GetDataValue(BreedingEventNature.Ordinary));
                    sqlDataRecord.SetBoolean(9, true);
                    sqlDataRecords.Add(sqlDataRecord);
                }

                tableParam.Value = sqlDataRecords;
            }
            else
            {
                // SqlClient rejects an empty SqlDataRecord sequence, so an empty or null list is
                // sent as a null value instead.
                tableParam.Value = null;
            }

            return tableParam;
        }
        
        /// <summary>
        /// Creates the table health unit link parameter.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="unitFactors">The unit factors.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <returns>
        /// The SQL parameter.
        /// </returns>
        public static SqlParameter CreateTableHealthUnitFactorSqlParameter(int domainId, List<ExportHealthUnitFactor> unitFactors, string parameterName)
        {
            string tableParameterName = parameterName;
            if (!parameterName.StartsWith("@", StringComparison.OrdinalIgnoreCase))
            {
                tableParameterName = "@" + parameterName;
            }

            SqlParameter tableParam = new SqlParameter(tableParameterName, System.Data.SqlDbType.Structured);
            tableParam.Direction = System.Data.ParameterDirection.Input;
            // The metadata must match the two columns of [PO].[TypeTableHealthUnitFactor] in
            // order.
            tableParam.TypeName = "[PO].[TypeTableHealthUnitFactor]";
            if (!unitFactors.IsNullOrEmpty())
            {
                List<Microsoft.SqlServer.Server.SqlDataRecord> sqlDataRecords = new List<Microsoft.SqlServer.Server.SqlDataRecord>();
                Microsoft.SqlServer.Server.SqlMetaData[] metadata = new Microsoft.SqlServer.Server.SqlMetaData[] 
                {
                    new Microsoft.SqlServer.Server.SqlMetaData("HealthUnitId", System.Data.SqlDbType.SmallInt),
                    new Microsoft.SqlServer.Server.SqlMetaData("UnitFactorId", System.Data.SqlDbType.SmallInt)
                };

                foreach (ExportHealthUnitFactor unitFactor in unitFactors)
                {
                    Microsoft.SqlServer.Server.SqlDataRecord sqlDataRecord = new Microsoft.SqlServer.Server.SqlDataRecord(metadata);
                    // HealthUnitId was read from a smallint column, so the cast back to short
                    // keeps its value.
                    sqlDataRecord.SetInt16(0, (short)unitFactor.HealthUnitId);

                    // A pair without a unit factor leaves the second column unset.
                    if (unitFactor.UnitFactorId.HasValue)
                    {
                        sqlDataRecord.SetInt16(1, (short)unitFactor.UnitFactorId.Value);
                    }

                    sqlDataRecords.Add(sqlDataRecord);
                }

                tableParam.Value = sqlDataRecords;
            }
            else
            {
                // As for farrowings, an empty or null list is sent as a null value rather than an
                // empty record sequence.
                tableParam.Value = null;
            }

            return tableParam;
        }
    }
}
