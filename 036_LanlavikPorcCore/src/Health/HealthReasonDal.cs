/*
 * Reads and writes farm health reasons and their species conditions in the PO schema through
 * PODataAccessSession, and returns each outcome in a BusinessResult. The load methods join each
 * reason to its catalog item, its catalog and an optional veterinary-product row. They then pick a
 * concrete type from the stored family text, add vaccine or antibiotic conditions in a second
 * pass, and resolve the repository link through CatalogItemDal. The write methods first get a
 * product id from CatalogItemDal.Save, then insert or update the reason row, then write the
 * condition rows keyed by the reason id. Deletion removes only the reasons that no dossier
 * treatment refers to, and returns the ids it kept.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health
{
    internal static partial class HealthReasonDal
    {
        /// <summary>
        /// Returns the health reasons of one farm, each typed by its family and carrying its
        /// conditions; when part has the RepositoryHealthReasonLink flag it also fills the
        /// repository link fields. The first reader is closed before the per-reason condition
        /// queries run on the same session. Rows whose product has no catalog item in domainId are
        /// dropped by the inner joins.
        /// </summary>
        internal static BusinessResult<List<HealthReason>> LoadHealthReasons(Guid domainId, Guid farmId,
            HealthReasonPart part)
        {
            BusinessResult<List<HealthReason>> result = new BusinessResult<List<HealthReason>>();
            // Value starts as an empty list, so a farm with no reasons, or a failed read, still
            // returns a non-null list.
            result.Value = new List<HealthReason>();

            // The session is built around result, so the reader's outcome below is checked through
            // result.IsSuccess.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The CASE turns the LEFT JOIN on PO.VetProduct into a 0/1 IsProductRepositoryLink
                // column, while the two inner joins supply the product's canonical name and its
                // catalog label.
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    SELECT h.Id, h.ProductId
                        , CI.CanonicalName as ProductName
                        , C.Label as ProductKindName
                        , case when P.ProductId IS NOT NULL then 1 else 0 end as IsProductRepositoryLink
                        , h.FarmId, h.HealthReasonFamily, h.TherapeuticClassId, h.Name, h.AdministrationRouteId
                        , h.AnimalWaitingPeriod, h.MilkWaitingPeriod, h.MeatWaitingPeriod, h.Dosage
                        , h.HealthUnitId, h.InputUnit, h.UnitFactorId
                    FROM PO.HealthReason h
	                    INNER JOIN PO.CatalogItem CI
		                    on CI.DomainId = @DomainId
		                    AND CI.Id = h.ProductId
	                    INNER JOIN PO.Catalog C 
		                    on C.Id = CI.CatalogId
	                    LEFT JOIN PO.VetProduct P 
		                    on P.ProductId = CI.Id
                    WHERE h.FarmId = @FarmId"))
                {
                    // DomainId scopes only the catalog item join, and FarmId filters the reasons
                    // themselves.
                    cmd.SetParam("DomainId", domainId);
                    cmd.SetParam("FarmId", farmId);

                    // The mapping helpers read columns by name, so the SELECT aliases must match
                    // the names they use.
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // When the query failed, no rows are read and the list stays empty.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                HealthReason healthReason = null;
                                // The stored HealthReasonFamily text is parsed to the enum to
                                // choose which concrete type is built for the row.
                                HealthReasonFamily healthReasonFamily = Lanlavik.Data.EnumHelper.
                                    GetValueOfEnum<HealthReasonFamily>(dataReader.GetStringValue("HealthReasonFamily"));
                                // A family outside these three cases leaves healthReason null, and
                                // that row is skipped below. Example: a Veterinary row becomes a
                                // plain HealthReason and a VeterinaryVaccine row becomes a
                                // HealthReasonVaccine.
                                switch (healthReasonFamily)
                                {
                                    case HealthReasonFamily.Veterinary:
                                        // CreateHealthReason parses the family again and, for
                                        // Veterinary, yields a plain HealthReason.
                                        healthReason = CreateHealthReason(dataReader);
                                        break;
                                    case HealthReasonFamily.VeterinaryAntibiotic:
                                        healthReason = CreateHealthReasonVeterinaryAntibiotic(dataReader);
                                        break;
                                    case HealthReasonFamily.VeterinaryVaccine:
                                        healthReason = CreateHealthReasonVeterinaryVaccine(dataReader);
                                        break;
                                }


                                if (result.IsSuccess && healthReason != null)
                                {
                                    // Add health reason to result
                                    result.Value.Add(healthReason);
                                }
                            }
                        }
                    }
                }

                // Get conditions for each health reason
                foreach (HealthReason healthReason in result.Value)
                {
                    // Every returned reason gets a non-null, possibly empty, condition list,
                    // including plain Veterinary reasons that never receive condition rows.
                    healthReason.HealthConditions = new List<HealthCondition>();
                    // Conditions are only linked to vaccine and antibiotic
                    if (healthReason is HealthReasonVaccine)
                    {
                        // Vaccine conditions come from their own table keyed by HealthReasonId,
                        // with one query per vaccine reason, so N vaccine reasons cost N extra
                        // round trips.
                        using (DataAccessCommand cmdCondition = session.CreateSqlCommand(
                        @"SELECT c.Id, c.SpeciesCode, c.BehaviorName, c.PhysiologicalCondition, c.BiologicalAgent
                        FROM PO.HealthReasonVaccineCondition c
                        WHERE c.HealthReasonId = @Id"))
                        {
                            // The condition query is bound only to the reason's Id, not to the
                            // farm or the domain.
                            cmdCondition.SetParam("Id", healthReason.Id);
                            using (DataAccessReaderResult dataReaderCondition = cmdCondition.ExecuteReader())
                            {
                                while (dataReaderCondition.Read())
                                {
                                    // The list keeps the query's row order, and the query has no
                                    // ORDER BY.
                                    healthReason.HealthConditions.Add(new HealthCondition()
                                    {
                                        Id = dataReaderCondition.GetGuidValue("Id"),
                                        SpeciesCode = dataReaderCondition.GetStringValue("SpeciesCode"),
                                        BehaviorName = dataReaderCondition.GetStringValue("BehaviorName"),
                                        PhysiologicalCondition = dataReaderCondition.GetStringValue("PhysiologicalCondition"),
                                        BiologicalAgent = dataReaderCondition.GetStringValue("BiologicalAgent")
                                    });

                                }
                            }
                        }
                    }
                    // Antibiotic conditions are read the same way from the antibiotic condition
                    // table.
                    if (healthReason is HealthReasonVeterinaryAntibiotic)
                    {
                        using (DataAccessCommand cmdCondition = session.CreateSqlCommand(
                       @"SELECT c.Id, c.SpeciesCode, c.BehaviorName, c.PhysiologicalCondition, c.BiologicalAgent
                        FROM PO.HealthReasonAntibioticCondition c
                        WHERE c.HealthReasonId = @Id"))
                        {
                            cmdCondition.SetParam("Id", healthReason.Id);
                            using (DataAccessReaderResult dataReaderCondition = cmdCondition.ExecuteReader())
                            {
                                while (dataReaderCondition.Read())
                                {
                                    healthReason.HealthConditions.Add(new HealthCondition()
                                    {
                                        Id = dataReaderCondition.GetGuidValue("Id"),
                                        SpeciesCode = dataReaderCondition.GetStringValue("SpeciesCode"),
                                        BehaviorName = dataReaderCondition.GetStringValue("BehaviorName"),
                                        PhysiologicalCondition = dataReaderCondition.GetStringValue("PhysiologicalCondition"),
                                        BiologicalAgent = dataReaderCondition.GetStringValue("BiologicalAgent")
                                    });

                                }
                            }
                        }
                    }

                    // The link is resolved only when the caller asked for it and the reason has a
                    // product; the inner join on ProductId already excludes reasons without a
                    // catalog item.
                    if (part.HasFlag(HealthReasonPart.RepositoryHealthReasonLink)
                        && healthReason.ProductId != null)
                    {
                        // IsProductRepositoryLink is 1 when PO.VetProduct has a row for the
                        // product, per the CASE in the query above.
                        if (healthReason.IsProductRepositoryLink)
                        {
                            // Get repository links from product id
                            BusinessResult<Dictionary<Guid, List<Guid>>> resultRepositoryLinks =
                                CatalogItemDal.LoadLinkedRepositoryLinks(domainId,
                                    new List<Guid>() { healthReason.ProductId.Value });
                            // The first linked id is taken only when the lookup returned a
                            // non-empty list for this product; otherwise RepositoryHealthReasonId
                            // and IsCustomRepository keep their current values. The lookup result
                            // is not merged into result, so a failed lookup does not fail the
                            // load. Example: product P mapped to [R1, R2] gives
                            // RepositoryHealthReasonId R1 and IsCustomRepository false.
                            if (result.IsSuccess && !resultRepositoryLinks.IsNullOrEmpty()
                                && resultRepositoryLinks.Value.ContainsKey(healthReason.ProductId.Value)
                                && !resultRepositoryLinks.Value[healthReason.ProductId.Value].IsEmpty())
                            {
                                healthReason.RepositoryHealthReasonId =
                                    resultRepositoryLinks.Value[healthReason.ProductId.Value].FirstOrDefault();
                                healthReason.IsCustomRepository = false;
                            }
                        }
                        else
                        {
                            // A product with no veterinary-product row is treated as custom: it
                            // gets no repository id and IsCustomRepository true.
                            healthReason.RepositoryHealthReasonId = null;
                            healthReason.IsCustomRepository = true;
                        }
                    }
                }

                // Complete is the last step in the session, after both passes and every link
                // lookup have run.
                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Builds a HealthReason from the current reader row and chooses the subtype from the row's
        /// HealthReasonFamily text, which lets the single-reason load use it without knowing the
        /// family in advance. Every branch maps the same columns. A family outside the three cases
        /// returns a plain HealthReason with no columns read.
        /// </summary>
        private static HealthReason CreateHealthReason(DataAccessReaderResult dataReader)
        {
            HealthReasonFamily healthReasonFamily = Lanlavik.Data.EnumHelper
                .GetValueOfEnum<HealthReasonFamily>(dataReader.GetStringValue("HealthReasonFamily"));
            HealthReason healthReason = new HealthReason();
            switch (healthReasonFamily)
            {
                case HealthReasonFamily.Veterinary:
                    // HealthUnitId, InputUnit and UnitFactorId are read as short and widened to
                    // int, and InputUnit is then mapped to HealthInputKind by its number, so these
                    // columns must stay smallint-compatible or these reads change with them.
                    healthReason = new HealthReason()
                    {
                        Id = dataReader.GetGuidValue("Id"),
                        ProductId = dataReader.GetGuidValue("ProductId"),
                        ProductName = dataReader.GetStringValue("ProductName"),
                        ProductKindName = dataReader.GetStringValue("ProductKindName"),
                        IsProductRepositoryLink = POConvertHelper.ToInt(dataReader.GetValue<int>("IsProductRepositoryLink")),
                        FarmId = dataReader.GetGuidValue("FarmId"),
                        HealthReasonFamily = dataReader.GetStringValue("HealthReasonFamily"),
                        TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                        Name = dataReader.GetStringValue("Name"),
                        AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                        AnimalWaitingPeriod = dataReader.GetValue<int>("AnimalWaitingPeriod"),
                        MilkWaitingPeriod = dataReader.GetValue<int>("MilkWaitingPeriod"),
                        MeatWaitingPeriod = dataReader.GetValue<int>("MeatWaitingPeriod"),
                        Dosage = dataReader.GetValue<double>("Dosage"),
                        HealthUnitId = (int)dataReader.GetValue<short>("HealthUnitId"),
                        InputUnit = EnumHelper.GetValueOfEnum<HealthInputKind>(
                            (int)dataReader.GetValue<short>("InputUnit")),
                        UnitFactorId = (int)dataReader.GetValue<short>("UnitFactorId")
                    };
                    break;
                case HealthReasonFamily.VeterinaryAntibiotic:
                    // Same mapping, but the instance is a HealthReasonVeterinaryAntibiotic, so the
                    // condition step can recognise it by type.
                    healthReason = new HealthReasonVeterinaryAntibiotic()
                    {
                        Id = dataReader.GetGuidValue("Id"),
                        ProductId = dataReader.GetGuidValue("ProductId"),
                        ProductName = dataReader.GetStringValue("ProductName"),
                        ProductKindName = dataReader.GetStringValue("ProductKindName"),
                        IsProductRepositoryLink = POConvertHelper.ToInt(dataReader.GetValue<int>("IsProductRepositoryLink")),
                        FarmId = dataReader.GetGuidValue("FarmId"),
                        HealthReasonFamily = dataReader.GetStringValue("HealthReasonFamily"),
                        TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                        Name = dataReader.GetStringValue("Name"),
                        AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                        AnimalWaitingPeriod = dataReader.GetValue<int>("AnimalWaitingPeriod"),
                        MilkWaitingPeriod = dataReader.GetValue<int>("MilkWaitingPeriod"),
                        MeatWaitingPeriod = dataReader.GetValue<int>("MeatWaitingPeriod"),
                        Dosage = dataReader.GetValue<double>("Dosage"),
                        HealthUnitId = (int)dataReader.GetValue<short>("HealthUnitId"),
                        InputUnit = EnumHelper.GetValueOfEnum<HealthInputKind>(
                            (int)dataReader.GetValue<short>("InputUnit")),
                        UnitFactorId = (int)dataReader.GetValue<short>("UnitFactorId")
                    };
                    break;
                case HealthReasonFamily.VeterinaryVaccine:
                    // Same mapping again, built as a HealthReasonVaccine so that vaccine
                    // conditions are loaded for it.
                    healthReason = new HealthReasonVaccine()
                    {
                        Id = dataReader.GetGuidValue("Id"),
                        ProductId = dataReader.GetGuidValue("ProductId"),
                        ProductName = dataReader.GetStringValue("ProductName"),
                        ProductKindName = dataReader.GetStringValue("ProductKindName"),
                        IsProductRepositoryLink = POConvertHelper.ToInt(dataReader.GetValue<int>("IsProductRepositoryLink")),
                        FarmId = dataReader.GetGuidValue("FarmId"),
                        HealthReasonFamily = dataReader.GetStringValue("HealthReasonFamily"),
                        TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                        Name = dataReader.GetStringValue("Name"),
                        AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                        AnimalWaitingPeriod = dataReader.GetValue<int>("AnimalWaitingPeriod"),
                        MilkWaitingPeriod = dataReader.GetValue<int>("MilkWaitingPeriod"),
                        MeatWaitingPeriod = dataReader.GetValue<int>("MeatWaitingPeriod"),
                        Dosage = dataReader.GetValue<double>("Dosage"),
                        HealthUnitId = (int)dataReader.GetValue<short>("HealthUnitId"),
                        InputUnit = EnumHelper.GetValueOfEnum<HealthInputKind>(
                            (int)dataReader.GetValue<short>("InputUnit")),
                        UnitFactorId = (int)dataReader.GetValue<short>("UnitFactorId")
                    };
                    break;
            }
            return healthReason;
        }

        /// <summary>
        /// Maps the current row to an antibiotic health reason with the same column conversions as
        /// CreateHealthReason; LoadHealthReasons calls it directly because it has already parsed
        /// the family.
        /// </summary>
        private static HealthReasonVeterinaryAntibiotic CreateHealthReasonVeterinaryAntibiotic(
            DataAccessReaderResult dataReader)
        {
            return new HealthReasonVeterinaryAntibiotic()
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductId = dataReader.GetGuidValue("ProductId"),
                ProductName = dataReader.GetStringValue("ProductName"),
                ProductKindName = dataReader.GetStringValue("ProductKindName"),
                IsProductRepositoryLink = POConvertHelper.ToInt(dataReader.GetValue<int>("IsProductRepositoryLink")),
                FarmId = dataReader.GetGuidValue("FarmId"),
                HealthReasonFamily = dataReader.GetStringValue("HealthReasonFamily"),
                TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                Name = dataReader.GetStringValue("Name"),
                AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                AnimalWaitingPeriod = dataReader.GetValue<int>("AnimalWaitingPeriod"),
                MilkWaitingPeriod = dataReader.GetValue<int>("MilkWaitingPeriod"),
                MeatWaitingPeriod = dataReader.GetValue<int>("MeatWaitingPeriod"),
                Dosage = dataReader.GetValue<double>("Dosage"),
                HealthUnitId = (int)dataReader.GetValue<short>("HealthUnitId"),
                InputUnit = EnumHelper.GetValueOfEnum<HealthInputKind>(
                    (int)dataReader.GetValue<short>("InputUnit")),
                UnitFactorId = (int)dataReader.GetValue<short>("UnitFactorId")
            };
        }
        /// <summary>
        /// Maps the current row to a vaccine health reason with the same column conversions, for
        /// the VeterinaryVaccine case of LoadHealthReasons.
        /// </summary>
        private static HealthReasonVaccine CreateHealthReasonVeterinaryVaccine(DataAccessReaderResult dataReader)
        {
            return new HealthReasonVaccine()
            {
                Id = dataReader.GetGuidValue("Id"),
                ProductId = dataReader.GetGuidValue("ProductId"),
                ProductName = dataReader.GetStringValue("ProductName"),
                ProductKindName = dataReader.GetStringValue("ProductKindName"),
                IsProductRepositoryLink = POConvertHelper.ToInt(dataReader.GetValue<int>("IsProductRepositoryLink")),
                FarmId = dataReader.GetGuidValue("FarmId"),
                HealthReasonFamily = dataReader.GetStringValue("HealthReasonFamily"),
                TherapeuticClassId = dataReader.GetStringValue("TherapeuticClassId"),
                Name = dataReader.GetStringValue("Name"),
                AdministrationRouteId = dataReader.GetStringValue("AdministrationRouteId"),
                AnimalWaitingPeriod = dataReader.GetValue<int>("AnimalWaitingPeriod"),
                MilkWaitingPeriod = dataReader.GetValue<int>("MilkWaitingPeriod"),
                MeatWaitingPeriod = dataReader.GetValue<int>("MeatWaitingPeriod"),
                Dosage = dataReader.GetValue<double>("Dosage"),
                HealthUnitId = (int)dataReader.GetValue<short>("HealthUnitId"),
                InputUnit = EnumHelper.GetValueOfEnum<HealthInputKind>(
                    (int)dataReader.GetValue<short>("InputUnit")),
                UnitFactorId = (int)dataReader.GetValue<short>("UnitFactorId")
            };
        }
        
        /// <summary>
        /// Loads one health reason by id, with its conditions and repository link, using the same
        /// row mapping as the farm list but always resolving the link. When no row matches, Value
        /// is left unassigned, and the type and null tests below skip the condition and link steps.
        /// </summary>
        public static BusinessResult<HealthReason> LoadHealthReason(Guid domainId, Guid id)
        {
            BusinessResult<HealthReason> result = new BusinessResult<HealthReason>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // Same SELECT as the farm list, filtered by h.Id instead of FarmId; domainId still
                // limits the catalog join, so an id whose product is outside the domain returns no
                // row.
                const string SQL_ONLY_HR =
                    @"
                    SELECT h.Id, h.ProductId
                        , CI.CanonicalName as ProductName
                        , C.Label as ProductKindName
                        , case when P.ProductId IS NOT NULL then 1 else 0 end as IsProductRepositoryLink
                        , h.FarmId, h.HealthReasonFamily, h.TherapeuticClassId, h.Name, h.AdministrationRouteId
                        , h.AnimalWaitingPeriod, h.MilkWaitingPeriod, h.MeatWaitingPeriod, h.Dosage
                        , h.HealthUnitId, h.InputUnit, h.UnitFactorId
                    FROM PO.HealthReason h
	                    INNER JOIN PO.CatalogItem CI
		                    on CI.DomainId = @DomainId
		                    AND CI.Id = h.ProductId
	                    INNER JOIN PO.Catalog C 
		                    on C.Id = CI.CatalogId
	                    LEFT JOIN PO.VetProduct P 
		                    on P.ProductId = CI.Id
                    WHERE h.Id = @Id";

                using (DataAccessCommand cmd = session.CreateSqlCommand(SQL_ONLY_HR))
                {
                    cmd.SetParam("DomainId", domainId);
                    cmd.SetParam("Id", id);

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Only the first row is read, because Id is expected to match at most one
                        // reason.
                        if (result.IsSuccess && dataReader.Read())
                        {
                            result.Value = CreateHealthReason(dataReader);
                            // Conditions start empty here because CreateHealthReason does not set
                            // them.
                            result.Value.HealthConditions = new List<HealthCondition>();
                        }
                    }
                }

                // Get conditions of the health reason
                if (result.IsSuccess && result.Value is HealthReasonVaccine)
                {
                    // The vaccine and antibiotic condition queries mirror those in
                    // LoadHealthReasons and are keyed by the loaded reason's Id.
                    string SQL_CONDITION =
                     @"SELECT c.Id, c.SpeciesCode, c.BehaviorName, c.PhysiologicalCondition, c.BiologicalAgent
                        FROM PO.HealthReasonVaccineCondition c
                        WHERE c.HealthReasonId = @Id";

                    using (DataAccessCommand cmdCondition = session.CreateSqlCommand(SQL_CONDITION))
                    {
                        cmdCondition.SetParam("Id", result.Value.Id);
                        using (DataAccessReaderResult dataReaderCondition = cmdCondition.ExecuteReader())
                        {
                            while (dataReaderCondition.Read())
                            {
                                result.Value.HealthConditions.Add(new HealthCondition()
                                {
                                    Id = dataReaderCondition.GetGuidValue("Id"),
                                    SpeciesCode = dataReaderCondition.GetStringValue("SpeciesCode"),
                                    BehaviorName = dataReaderCondition.GetStringValue("BehaviorName"),
                                    PhysiologicalCondition = dataReaderCondition.GetStringValue("PhysiologicalCondition"),
                                    BiologicalAgent = dataReaderCondition.GetStringValue("BiologicalAgent")
                                });
                            }
                        }
                    }
                }
                if (result.IsSuccess && result.Value is HealthReasonVeterinaryAntibiotic)
                {
                    const string SQL_CONDITION =
                     @"SELECT c.Id, c.SpeciesCode, c.BehaviorName, c.PhysiologicalCondition, c.BiologicalAgent
                        FROM PO.HealthReasonAntibioticCondition c
                        WHERE c.HealthReasonId = @Id";

                    using (DataAccessCommand cmdCondition = session.CreateSqlCommand(SQL_CONDITION))
                    {
                        cmdCondition.SetParam("Id", result.Value.Id);
                        using (DataAccessReaderResult dataReaderCondition = cmdCondition.ExecuteReader())
                        {
                            while (dataReaderCondition.Read())
                            {
                                result.Value.HealthConditions.Add(new HealthCondition()
                                {
                                    Id = dataReaderCondition.GetGuidValue("Id"),
                                    SpeciesCode = dataReaderCondition.GetStringValue("SpeciesCode"),
                                    BehaviorName = dataReaderCondition.GetStringValue("BehaviorName"),
                                    PhysiologicalCondition = dataReaderCondition.GetStringValue("PhysiologicalCondition"),
                                    BiologicalAgent = dataReaderCondition.GetStringValue("BiologicalAgent")
                                });
                            }
                        }
                    }
                }

                // ProductId.Value can be read directly here because the inner join on h.ProductId
                // returns only rows that have a catalog item.
                if (result.IsSuccess && result.Value != null)
                {
                    // Get repository link if any
                    if (result.Value.IsProductRepositoryLink)
                    {
                        BusinessResult<Dictionary<Guid, List<Guid>>> resultRepositoryLinks =
                            CatalogItemDal.LoadLinkedRepositoryLinks(domainId,
                                new List<Guid>() { result.Value.ProductId.Value });
                        // As in the farm list, the first linked id wins, a missing or empty entry
                        // leaves the fields as loaded, and the lookup's errors are not merged.
                        if (result.IsSuccess && !resultRepositoryLinks.IsNullOrEmpty()
                            && resultRepositoryLinks.Value.ContainsKey(result.Value.ProductId.Value)
                            && !resultRepositoryLinks.Value[result.Value.ProductId.Value].IsEmpty())
                        {
                            result.Value.RepositoryHealthReasonId =
                                resultRepositoryLinks.Value[result.Value.ProductId.Value].FirstOrDefault();
                            result.Value.IsCustomRepository = false;
                        }
                    }
                    else
                    {
                        // With no veterinary-product row, the reason is marked custom and has no
                        // repository id.
                        result.Value.RepositoryHealthReasonId = null;
                        result.Value.IsCustomRepository = true;
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Inserts each given reason for farmId under a freshly generated id, after getting its
        /// product id from CatalogItemDal.Save, then inserts its vaccine or antibiotic conditions
        /// under that new id. The incoming Id of each reason is neither used nor written back. A
        /// null or empty list runs no command.
        /// </summary>
        public static BusinessResult AddHealthReasons(Guid domainId, Guid farmId, List<HealthReason> healthReasons)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (healthReasons != null && healthReasons.Any())
                {
                    foreach (HealthReason healthReason in healthReasons)
                    {
                        string productName = healthReason.ProductName;

                        // Create new catalog item
                        BusinessResult<Guid> resultProductId = CatalogItemDal.Save(domainId, null, healthReason.ProductId,
                            CatalogRootId.VeterinaryProduct, productName);
                        // Merging makes a failed catalog save show in result, which then blocks
                        // the condition inserts below.
                        result.Merge(resultProductId);

                        // The reason id is generated here rather than in SQL because the condition
                        // rows below need it as their HealthReasonId.
                        Guid healthReasonId = GuidHelper.NewGuid();

                        // Create user health reason
                        using (DataAccessCommand cmd = session.CreateSqlCommand(
                             @"
                            INSERT INTO PO.HealthReason
                                (DomainId, Id, ProductId, FarmId, HealthReasonFamily, TherapeuticClassId, Name, AdministrationRouteId
                                , AnimalWaitingPeriod, MilkWaitingPeriod, MeatWaitingPeriod, Dosage
                                , HealthUnitId, InputUnit, UnitFactorId
                                , Note, CreationDate, ModificationDate)
                            VALUES (@DomainId, @Id, @ProductId, @FarmId, @HealthReasonFamily, @TherapeuticClassId, @Name, @AdministrationRouteId
                                , @AnimalWaitingPeriod, @MilkWaitingPeriod, @MeatWaitingPeriod, @Dosage
                                , @HealthUnitId, @InputUnit, @UnitFactorId
                                , @Note, GETDATE(), GETDATE())"))
                        {
                            // Both timestamps come from the server's GETDATE(), so no date is
                            // taken from the client.
                            cmd.SetParam("DomainId", domainId);
                            cmd.SetParam("Id", healthReasonId);
                            // The stored ProductId comes from the catalog save result, not from
                            // healthReason.ProductId.
                            cmd.SetParam("ProductId", resultProductId.Value);
                            cmd.SetParam("FarmId", farmId);
                            cmd.SetParamEnum("HealthReasonFamily", healthReason.HealthReasonFamily);
                            cmd.SetParam("TherapeuticClassId", healthReason.TherapeuticClassId);
                            cmd.SetParam("Name", healthReason.Name);
                            cmd.SetParam("AdministrationRouteId", healthReason.AdministrationRouteId);
                            cmd.SetParam("AnimalWaitingPeriod", healthReason.AnimalWaitingPeriod);
                            cmd.SetParam("MilkWaitingPeriod", healthReason.MilkWaitingPeriod);
                            cmd.SetParam("MeatWaitingPeriod", healthReason.MeatWaitingPeriod);
                            cmd.SetParam("Dosage", healthReason.Dosage);
                            cmd.SetParam("HealthUnitId", healthReason.HealthUnitId);
                            cmd.SetParamEnum("InputUnit", healthReason.InputUnit);
                            cmd.SetParam("UnitFactorId", healthReason.UnitFactorId);

                            // Note is always stored as null on insert; the string cast picks the
                            // typed overload for the null value.
                            cmd.SetParam("Note", (string)null);

                            cmd.ExecuteNonQuery(result);
                        }

                        // result builds up across the loop, so a failure on one reason also skips
                        // the conditions of every later reason.
                        if (result.IsSuccess)
                        {
                            #region Save Conditions
                            if (healthReason is HealthReasonVaccine)
                            {
                                HealthReasonVaccine vaccineReason = (HealthReasonVaccine)healthReason;
                                // HealthConditions must be non-null for vaccine reasons, since
                                // Any() is called on it; an empty list writes nothing.
                                if(vaccineReason.HealthConditions.Any())
                                foreach(HealthCondition condition in vaccineReason.HealthConditions)
                                    {
                                        using (DataAccessCommand cmd = session.CreateSqlCommand(
                                         @"INSERT INTO PO.HealthReasonVaccineCondition (DomainId, Id,HealthReasonId, SpeciesCode, BehaviorName,BiologicalAgent,PhysiologicalCondition)
                                        VALUES (@DomainId, @Id, @HealthReasonId , @SpeciesCode,@BehaviorName,@BiologicalAgent,@PhysiologicalCondition)"))
                                        {
                                            cmd.SetParam("DomainId", domainId);
                                            // Each condition row gets a new id, and the incoming
                                            // condition's Id is not used.
                                            cmd.SetParam("Id", GuidHelper.NewGuid());
                                            cmd.SetParam("HealthReasonId", healthReasonId);
                                            // Each text field is trimmed when present and a null
                                            // passes through unchanged, e.g. ' abc ' is stored as
                                            // 'abc'.
                                            cmd.SetParam("SpeciesCode", condition.SpeciesCode != null ? condition.SpeciesCode.Trim() : condition.SpeciesCode);
                                            cmd.SetParam("BehaviorName", condition.BehaviorName != null ? condition.BehaviorName.Trim() : condition.BehaviorName);
                                            cmd.SetParam("BiologicalAgent", condition.BiologicalAgent != null ? condition.BiologicalAgent.Trim() : condition.BiologicalAgent);
                                            cmd.SetParam("PhysiologicalCondition", condition.PhysiologicalCondition != null ? condition.PhysiologicalCondition.Trim() : condition.PhysiologicalCondition);
                                           
                                            cmd.ExecuteNonQuery(result);
                                        }
                                    }
                            }
                            if (healthReason is HealthReasonVeterinaryAntibiotic)
                            {
                                HealthReasonVeterinaryAntibiotic antibioticReason = (HealthReasonVeterinaryAntibiotic)healthReason;
                                // Antibiotic conditions follow the same rules (non-null list, new
                                // ids, trimmed text) into their own table.
                                if (antibioticReason.HealthConditions.Any())
                                    foreach (HealthCondition condition in antibioticReason.HealthConditions)
                                    {
                                        using (DataAccessCommand cmd = session.CreateSqlCommand(
                                         @"INSERT INTO PO.HealthReasonAntibioticCondition (DomainId, Id,HealthReasonId, SpeciesCode, BehaviorName,BiologicalAgent,PhysiologicalCondition)
                                        VALUES (@DomainId, @Id, @HealthReasonId , @SpeciesCode,@BehaviorName,@BiologicalAgent,@PhysiologicalCondition)"))
                                        {
                                            cmd.SetParam("DomainId", domainId);
                                            cmd.SetParam("Id", GuidHelper.NewGuid());
                                            cmd.SetParam("HealthReasonId", healthReasonId);
                                            cmd.SetParam("SpeciesCode", condition.SpeciesCode != null ? condition.SpeciesCode.Trim() : condition.SpeciesCode);
                                            cmd.SetParam("BehaviorName", condition.BehaviorName != null ? condition.BehaviorName.Trim() : condition.BehaviorName);
                                            cmd.SetParam("BiologicalAgent", condition.BiologicalAgent != null ? condition.BiologicalAgent.Trim() : condition.BiologicalAgent);
                                            cmd.SetParam("PhysiologicalCondition", condition.PhysiologicalCondition != null ? condition.PhysiologicalCondition.Trim() : condition.PhysiologicalCondition);

                                            cmd.ExecuteNonQuery(result);
                                        }
                                    }

                            }
                            #endregion
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Rewrites one existing reason: it saves the catalog item for its product, updates the
        /// reason row matched by domain and Id, then replaces its conditions wholesale. FarmId,
        /// HealthReasonFamily and TherapeuticClassId are not in the SET list, so they keep their
        /// stored values.
        /// </summary>
        public static BusinessResult UpdateHealthReason(Guid domainId, HealthReason healthReason)
        {
            BusinessResult result = new BusinessResult();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                string productName = healthReason.ProductName;

                // Create new catalog item
                BusinessResult<Guid> resultProductId = CatalogItemDal.Save(domainId, null, healthReason.ProductId,
                    CatalogRootId.VeterinaryProduct, productName);
                // A failed catalog save is merged here and blocks the condition rewrite below.
                result.Merge(resultProductId);

                // Update user health reason
                using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"
                    UPDATE PO.HealthReason
                        SET ProductId = @ProductId, Name = @Name, AdministrationRouteId = @AdministrationRouteId
                          , AnimalWaitingPeriod = @AnimalWaitingPeriod, MilkWaitingPeriod = @MilkWaitingPeriod
                          , MeatWaitingPeriod = @MeatWaitingPeriod, Dosage = @Dosage
                          , HealthUnitId = @HealthUnitId, InputUnit = @InputUnit, UnitFactorId = @UnitFactorId
                          --, Note = @Note
                          , ModificationDate = GETDATE()
                    WHERE DomainId = @DomainId
                      AND Id = @Id"))
                {
                    cmd.SetParam("DomainId", domainId);
                    cmd.SetParam("Id", healthReason.Id);
                    // The stored ProductId is switched to the id the catalog save returned.
                    cmd.SetParam("ProductId", resultProductId.Value);
                    cmd.SetParam("Name", healthReason.Name);
                    cmd.SetParam("AdministrationRouteId", healthReason.AdministrationRouteId);
                    cmd.SetParam("AnimalWaitingPeriod", healthReason.AnimalWaitingPeriod);
                    cmd.SetParam("MilkWaitingPeriod", healthReason.MilkWaitingPeriod);
                    cmd.SetParam("MeatWaitingPeriod", healthReason.MeatWaitingPeriod);
                    cmd.SetParam("Dosage", healthReason.Dosage);
                    cmd.SetParam("HealthUnitId", healthReason.HealthUnitId);
                    cmd.SetParamEnum("InputUnit", healthReason.InputUnit);
                    cmd.SetParam("UnitFactorId", healthReason.UnitFactorId);

                    // An Id that matches no row in domainId updates nothing, and the condition
                    // steps below still run with that Id.
                    cmd.ExecuteNonQuery(result);
                }

                if (result.IsSuccess)
                {
                    #region Save Conditions
                    // Conditions are replaced rather than merged: every stored row for the reason
                    // is deleted first and the current list is inserted with fresh ids, so
                    // condition ids change on every update. Example: stored [c1, c2] with an
                    // incoming list of one condition leaves a single row with a new id.
                    if (healthReason is HealthReasonVaccine)
                    {
                        using (DataAccessCommand cmdDelete = session.CreateSqlCommand(
                          @" DELETE
                             FROM PO.HealthReasonVaccineCondition
                             WHERE DomainId = @DomainId
                             AND HealthReasonId = @Id"))
                        {
                            cmdDelete.SetParam("DomainId", domainId);
                            cmdDelete.SetParam("Id", healthReason.Id);
                            cmdDelete.ExecuteNonQuery(result);
                        }

                        HealthReasonVaccine vaccineReason = (HealthReasonVaccine)healthReason;
                        // HealthConditions must be non-null here too; an empty list leaves the
                        // reason with no vaccine conditions after the delete.
                        if (vaccineReason.HealthConditions.Any())
                            foreach (HealthCondition condition in vaccineReason.HealthConditions)
                            {
                                using (DataAccessCommand cmd = session.CreateSqlCommand(
                                 @"INSERT INTO PO.HealthReasonVaccineCondition (DomainId, Id,HealthReasonId,SpeciesCode,BehaviorName,BiologicalAgent,PhysiologicalCondition)
                                    VALUES (@DomainId, @Id, @HealthReasonId, @SpeciesCode, @BehaviorName, @BiologicalAgent, @PhysiologicalCondition)"))
                                {
                                    cmd.SetParam("DomainId", domainId);
                                    cmd.SetParam("Id", GuidHelper.NewGuid());
                                    cmd.SetParam("HealthReasonId", healthReason.Id);
                                    cmd.SetParam("SpeciesCode", condition.SpeciesCode != null ? condition.SpeciesCode.Trim() : condition.SpeciesCode);
                                    cmd.SetParam("BehaviorName", condition.BehaviorName != null ? condition.BehaviorName.Trim() : condition.BehaviorName);
                                    cmd.SetParam("BiologicalAgent", condition.BiologicalAgent != null ? condition.BiologicalAgent.Trim() : condition.BiologicalAgent);
                                    cmd.SetParam("PhysiologicalCondition", condition.PhysiologicalCondition != null ? condition.PhysiologicalCondition.Trim() : condition.PhysiologicalCondition);

                                    cmd.ExecuteNonQuery(result);
                                }
                            }
                    }
                    // The antibiotic branch repeats the delete-then-insert rewrite on its own
                    // table.
                    if (healthReason is HealthReasonVeterinaryAntibiotic)
                    {
                        using (DataAccessCommand cmdDelete = session.CreateSqlCommand(
                          @" DELETE
                             FROM PO.HealthReasonAntibioticCondition
                             WHERE DomainId = @DomainId
                             AND HealthReasonId = @Id"))
                        {
                            cmdDelete.SetParam("DomainId", domainId);
                            cmdDelete.SetParam("Id", healthReason.Id);
                            cmdDelete.ExecuteNonQuery(result);
                        }
                        HealthReasonVeterinaryAntibiotic antibioticReason = (HealthReasonVeterinaryAntibiotic)healthReason;
                        if (antibioticReason.HealthConditions.Any())
                            foreach (HealthCondition condition in antibioticReason.HealthConditions)
                            {
                                using (DataAccessCommand cmd = session.CreateSqlCommand(
                                 @"INSERT INTO PO.HealthReasonAntibioticCondition (DomainId, Id,HealthReasonId, SpeciesCode, BehaviorName,BiologicalAgent,PhysiologicalCondition)
                                        VALUES (@DomainId, @Id, @HealthReasonId , @SpeciesCode,@BehaviorName,@BiologicalAgent,@PhysiologicalCondition)"))
                                {
                                    cmd.SetParam("DomainId", domainId);
                                    cmd.SetParam("Id", GuidHelper.NewGuid());
                                    cmd.SetParam("HealthReasonId", healthReason.Id);
                                    cmd.SetParam("SpeciesCode", condition.SpeciesCode != null ? condition.SpeciesCode.Trim() : condition.SpeciesCode);
                                    cmd.SetParam("BehaviorName", condition.BehaviorName != null ? condition.BehaviorName.Trim() : condition.BehaviorName);
                                    cmd.SetParam("BiologicalAgent", condition.BiologicalAgent != null ? condition.BiologicalAgent.Trim() : condition.BiologicalAgent);
                                    cmd.SetParam("PhysiologicalCondition", condition.PhysiologicalCondition != null ? condition.PhysiologicalCondition.Trim() : condition.PhysiologicalCondition);

                                    cmd.ExecuteNonQuery(result);
                                }
                            }

                    }
                    #endregion
                }

                session.Complete();
            }

            return result;
        }

        /// <summary>
        /// Deletes the given reasons in domainId, with their vaccine and antibiotic conditions,
        /// except those still referenced by a PO.DossierTreatment row, and returns the ids it kept
        /// for that reason. Ids that match no reason in the domain are neither deleted nor
        /// returned. Example: ids [A, B, C] with B used in a treatment deletes A and C and returns
        /// [B].
        /// </summary>
        public static BusinessResult<List<Guid>> DeleteHealthReasons(Guid domainId, List<Guid> ids)
        {
            BusinessResult<List<Guid>> result = new BusinessResult<List<Guid>>();
            // Value starts empty, so a null or empty ids list returns an empty list without
            // touching the database.
            result.Value = new List<Guid>();

            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                if (!ids.IsNullOrEmpty())
                {
                    // The batch first stores the in-use ids in @CheckExists, then runs three
                    // deletes that exclude them, then selects the in-use ids again as the method's
                    // output. The condition deletes filter on HealthReasonId alone, so they still
                    // match after the parent rows are gone.
                    using (DataAccessCommand cmd = session.CreateSqlCommand(
                    @"Declare @CheckExists TABLE
                     (
                        HealthReasonId uniqueidentifier NOT NULL
                     )
                    insert 
                    into  @CheckExists(HealthReasonId)
                    SELECT Id from PO.HealthReason h
		                       WHERE DomainId = @DomainId
		                       AND Id IN ({0})
		                       AND (SELECT COUNT(DossierId) FROM PO.DossierTreatment WHERE h.Id = HealthReasonId ) != 0

                    DELETE FROM PO.HealthReason
		            WHERE DomainId = @DomainId
		            AND Id NOT IN(Select HealthReasonId from @CheckExists)
		            AND Id IN ({0})

                    DELETE FROM PO.HealthReasonVaccineCondition
		            WHERE DomainId = @DomainId
		            AND HealthReasonId NOT IN(Select HealthReasonId from @CheckExists)
		            AND HealthReasonId IN ({0})

                    DELETE FROM PO.HealthReasonAntibioticCondition
		            WHERE DomainId = @DomainId
		            AND HealthReasonId NOT IN(Select HealthReasonId from @CheckExists)
		            AND HealthReasonId IN ({0})

                   SELECT Id from PO.HealthReason h
		                       WHERE DomainId = @DomainId
		                       AND Id IN ({0})
		                       AND (SELECT COUNT(DossierId) FROM PO.DossierTreatment WHERE h.Id = HealthReasonId ) > 0
",

                    GetSqlQueryIn(ids.Count)))
                    {
                        cmd.SetParam("DomainId", domainId);
                        // The {0} placeholders hold the text GetSqlQueryIn builds for ids.Count
                        // values, and SetParamIn binds the ids under the matching Id name.
                        cmd.SetParamIn("Id", ids);

                        // Only the final SELECT of the batch returns rows, namely the ids kept
                        // because a treatment uses them.
                        using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                        {
                            if (result.IsSuccess)
                            {
                                while (dataReader.Read())
                                {
                                    result.Value.Add(dataReader.GetValue<Guid>("Id"));
                                }
                            }
                        }
                    }
                }

                session.Complete();
            }

            return result;
        }
    }
}
