/*
 * Reads and writes the pig-breeding data exchanged with mobile devices: health treatments, piglet
 * tattooings and their remark values, cross-breed templates, per-unit event dates and the
 * tattooing or breeder numbers already in use. Every loading and update method opens its own
 * PODataAccessSession built on a BusinessResult, runs one SQL command, and reads rows into
 * result.Value only while result.IsSuccess holds. Lists of ids travel as table-valued parameters
 * that pair each id with the domain id, so every join also matches DomainId.
 * LoadMaxFarrowingDateWithTattoo returns a production-unit-to-date dictionary of the same shape
 * that LoadTattooingNumbers takes as its start dates. The two update methods call Complete only on
 * success, while the loaders call it unconditionally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Health;
using Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic;
using Lanlavik.Porc.Core.Mobility.ReceiveFromMobile.Genetic;
using MobileTattooingRemarkValue = Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic.MobileTattooingRemarkValue;

namespace Lanlavik.Porc.Core.Mobility
{
    internal static partial class MobileSyncDal
    {
        #region Sync TREATMENTS
        /// <summary>
        /// Maps the current reader row to a treatment entity; the reader must be positioned on a
        /// row whose columns include every name read here. The BreederId column feeds LivestockId,
        /// and the Int16 columns HealthUnitId and Duration are widened to int.
        /// </summary>
        private static MobileBreedingHealthTreatment CreateEntityBreedingHealthTreatment(DataAccessReaderResult dataReader)
        {
            // HealthReasonId, PrescriberThirdId, UnitFactorId, MedicationInterval,
            // ChineWithdrawalPeriod and PigletNumber are read as nullable, while the other
            // value-typed columns are read as plain values. SynchronizedTreatment is set to true
            // on every entity built here.
            MobileBreedingHealthTreatment treatment = new MobileBreedingHealthTreatment()
            {
                ProductionUnitId = dataReader.GetGuidValue("ProductionUnitId"),
                Id = dataReader.GetGuidValue("Id"),
                LivestockId = dataReader.GetGuidValue("BreederId"),
                VeterinaryProductId = dataReader.GetGuidValue("VeterinaryProductId"),
                HealthReasonId = dataReader.GetNullableValue<Guid>("HealthReasonId"),
                PrescriberThirdId = dataReader.GetNullableValue<Guid>("PrescriberThirdId"),
                TreatmentDate = dataReader.GetValue<DateTime>("TreatmentDate"),
                TreatmentKind = dataReader.GetStringValue("TreatmentKind"),
                TreatmentNature = dataReader.GetStringValue("TreatmentNature"),
                DoseLevel = dataReader.GetValue<decimal>("DoseLevel"),
                UnitFactor = dataReader.GetNullableValue<Int16>("UnitFactorId"),
                HealthUnit = (int)dataReader.GetValue<Int16>("HealthUnitId"),
                AdministrationRoute = dataReader.GetStringValue("AdministrationRouteId"),
                MedicationInterval = dataReader.GetNullableValue<Int16>("MedicationInterval"),
                Duration = (int)dataReader.GetValue<Int16>("Duration"),
                WithdrawalPeriod = dataReader.GetValue<int>("WithdrawalPeriod"),
                ChineWithdrawalPeriod = dataReader.GetNullableValue<int>("ChineWithdrawalPeriod"),
                PrescriptionNo = dataReader.GetStringValue("PrescriptionNo"),
                PigletNumber = dataReader.GetNullableValue<Int16>("PigletNumber"),
                Comment = dataReader.GetStringValue("Comment"),
                SynchronizedTreatment = true
            };

            return treatment;
        }
        #endregion

		#region Sync TATTOOING
        /// <summary>
        /// Returns the remark values of every tattooing attached to the given farrowing breeding
        /// events, in the order the database yields them. An empty id list produces an empty list,
        /// because the inner joins then match nothing.
        /// </summary>
        public static BusinessResult<List<MobileTattooingRemarkValue>> LoadMobileTattooingRemarkValues(
            int domainId, 
            List<Guid> farrowingIds)
        {
            // Value is assigned before the session opens, so callers receive an empty list rather
            // than null even when the query fails.
            var result = new BusinessResult<List<MobileTattooingRemarkValue>>();
            result.Value = new List<MobileTattooingRemarkValue>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // The tableIds rows give the domain and breeding event, which select the
                // tattooings, whose ids in turn select their remark values. A tattooing with no
                // remark values contributes no row.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
                    SELECT r.TattooingId, r.RemarkId, r.RemarkListValueId, r.BoolValue, r.NumericValue, r.TextValue, r.DateValue, r.TimeValue
                    FROM @tableIds t
                    INNER JOIN PO.Tattooing ta
	                    ON ta.DomainId = t.DomainId AND ta.BreedingEventId = t.Id
                    INNER JOIN PO.TattooingRemarkValue r
                        ON ta.DomainId = r.DomainId AND ta.Id = r.TattooingId"))
                {
                    // The helper pairs domainId with each farrowing id under the parameter name
                    // "tableIds", which must match the @tableIds name used in the SQL.
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        // Rows are read only when the result still reports success after the
                        // command has run.
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                
                                var remarkValue = CreateEntityTattooingRemarkValue(dataReader);
                                result.Value.Add(remarkValue);
                            }
                        }
                    }
                }
                // Complete is reached whether or not the query succeeded; the result's state is
                // what tells the caller about failure.
                dbSession.Complete();
            }
            return result;
        }

        /// <summary>
        /// Loads every tattooing row of the given farrowing breeding events, including teat counts
        /// and mortality data, as entities to send to mobile. It uses the same id-table pattern and
        /// success check as LoadMobileTattooingRemarkValues.
        /// </summary>
        public static BusinessResult<List<SendToMobile.Genetic.MobileTattooing>> LoadMobileTattooings(
            int domainId,
            List<Guid> farrowingIds)
        {
            var result = new BusinessResult<List<SendToMobile.Genetic.MobileTattooing>>();
            result.Value = new List<SendToMobile.Genetic.MobileTattooing>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // RegisterNo is not selected here, although UpdateTattooings writes it, so
                // CreateEntityTattooing can rely only on the columns listed.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
                    SELECT tat.Id, tat.BreedingEventId, tat.DeliveryId, tat.TattooingNo, tat.EarTagNo, tat.SpecificNo
						, tat.Sex, tat.IsStillborn, tat.IsCastrated, tat.IsDead, tat.IsRenewal, tat.IsSold, tat.PigletMortalityDate
						, tat.PigletMortalityId, tat.GoodTeatsNumber, tat.BadTeatsNumber, tat.GoodLeftTeatsNumber, tat.GoodRightTeatsNumber
						, tat.BadLeftTeatsNumber, tat.BadRightTeatsNumber
					FROM @tableIds t
						INNER JOIN PO.Tattooing tat
							ON t.DomainId = tat.DomainId AND t.Id = tat.BreedingEventId"))
                {
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, farrowingIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {

                                // CreateEntityTattooing reads the current row; each reader row
                                // yields exactly one entity.
                                var tattooing = CreateEntityTattooing(dataReader);
                                result.Value.Add(tattooing);
                            }

                        }
                    }
                }
                dbSession.Complete();
            }
            return result;
        }
        #endregion

        #region Sync GENETIC TEMPLATE
        /// <summary>
        /// Returns the cross-breed templates whose production unit, mother breed and father breed
        /// all appear in the given sets. If any of the three sets is empty, no rows match.
        /// </summary>
        internal static BusinessResult<List<MobileCrossBreed>> LoadMobileCrossBreed(
            int domainId,
            List<Guid> productionUnitIds,
            IEnumerable<Guid> sowBreedIds,
            IEnumerable<Guid> boarBreedIds)
        {
            var result = new BusinessResult<List<MobileCrossBreed>>();
            result.Value = new List<MobileCrossBreed>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // Each inner join acts as a filter: for example, a template with unit U, mother S
                // and father B is returned only if U is in productionUnits, S is in sowBreeds and
                // B is in boarBreeds. Duplicate ids in an input set repeat matching rows.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
                            SELECT Id, ProductionUnitId, FatherBreedId, MotherBreedId, ChildBreedId
                                , FemalesTattooing, MalesTattooing, StillbornsTattooing, Visible
                                , CoveringCondition, TattooingKind, TattooingOrder, TattooingNewYearIncrement
                                , FirstTattooing, LastTattooing, TattooingMask
                                , SpecificTattooingKind, FirstSpecificNumber, LastSpecificNumber, SpecificNumberMask
                                , TeatsTest, LeftRightTeatsTest, BadGoodTeatsTest
                            FROM PO.CrossBreed c
                                INNER JOIN @productionUnits pu ON c.DomainId = pu.DomainId AND c.ProductionUnitId = pu.Value
                                INNER JOIN @sowBreeds sb ON c.DomainId = sb.DomainId AND c.MotherBreedId = sb.Value
                                INNER JOIN @boarBreeds bb ON c.DomainId = bb.DomainId AND c.FatherBreedId = bb.Value"))
                {
                    // Each table parameter receives one line per id, all paired with the same
                    // domainId. The names "productionUnits", "sowBreeds" and "boarBreeds" must
                    // match the @-names used in the SQL.
                    DataAccessTableParameterDomainGuid siteTableValueParameter = new DataAccessTableParameterDomainGuid("productionUnits");
                    foreach (Guid productionUnitId in productionUnitIds)
                    {
                        siteTableValueParameter.AddLine(domainId, productionUnitId);
                    }
                    cmd.Parameters.Add(siteTableValueParameter.CreateSqlParameter());
                    DataAccessTableParameterDomainGuid sowBreedTableValueParameter = new DataAccessTableParameterDomainGuid("sowBreeds");
                    foreach (Guid breedId in sowBreedIds)
                    {
                        sowBreedTableValueParameter.AddLine(domainId, breedId);
                    }
                    cmd.Parameters.Add(sowBreedTableValueParameter.CreateSqlParameter());
                    DataAccessTableParameterDomainGuid boarBreedTableValueParameter = new DataAccessTableParameterDomainGuid("boarBreeds");
                    foreach (Guid breedId in boarBreedIds)
                    {
                        boarBreedTableValueParameter.AddLine(domainId, breedId);
                    }
                    cmd.Parameters.Add(boarBreedTableValueParameter.CreateSqlParameter());

                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // CreateEntityCrossBreed maps the tattooing and specific-number
                                // settings of the current row.
                                MobileCrossBreed element = CreateEntityCrossBreed(dataReader);
                                result.Value.Add(element);
                            }
                        }
                    }
                }
                dbSession.Complete();
            }

            return result;
        }
        #endregion

        #region sync TASKS
        /// <summary>
        /// Builds a dictionary from production unit id to the latest date of a Service, Birthday or
        /// Weaning breeding event in that unit. Units without any such event are absent from the
        /// dictionary rather than mapped to a default date.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, DateTime>> LoadLastEventDates(
                int domainId, 
                List<Guid> productionUnitIds)
        {
            BusinessResult<Dictionary<Guid, DateTime>> result = new BusinessResult<Dictionary<Guid, DateTime>>();
            result.Value = new Dictionary<Guid, DateTime>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // The three event kinds are inserted into the SQL text through string.Format,
                // using their stored data values produced by EnumHelper. Everything else,
                // including the domain and the unit ids, goes through parameters.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(string.Format(@"
                    SELECT e.ProductionUnitId, MAX(e.EventDate) as LastEventDate
					FROM @tableIds t
						INNER JOIN PO.BreedingEvent e
							ON e.DomainId = t.DomainId AND e.ProductionUnitId = t.Id
                    WHERE e.DomainId = @domainId 
                        AND e.Kind IN ('{0}', '{1}', '{2}')
                    GROUP BY e.ProductionUnitId", 
                    EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Service), 
                    EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Birthday),
                    EnumHelper.GetDataValue<BreedingEventKind>(BreedingEventKind.Weaning)))) 
                {
                    // Both @domainId in the WHERE clause and the DomainId column of the id table
                    // carry the same domainId.
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Dictionary.Add throws on a repeated key. GROUP BY
                                // ProductionUnitId returns one row per unit, so each key arrives
                                // once, even when the id list repeats a unit.
                                result.Value.Add(
                                    dataReader.GetGuidValue("ProductionUnitId"), 
                                    dataReader.GetValue<DateTime>("LastEventDate"));
                            }
                        }
                    }
                }
                dbSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// For each production unit, returns the latest date of any breeding event that has at
        /// least one tattooing, whatever the event's kind. An event with five tattooings is joined
        /// five times, but MAX still yields its single date.
        /// </summary>
        internal static BusinessResult<Dictionary<Guid, DateTime>> LoadMaxFarrowingDateWithTattoo(
                int domainId,
                List<Guid> productionUnitIds)
        {
            BusinessResult<Dictionary<Guid, DateTime>> result = new BusinessResult<Dictionary<Guid, DateTime>>();
            result.Value = new Dictionary<Guid, DateTime>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // Joining PO.Tattooing on BreedingEventId is what restricts the maximum to events
                // that were tattooed. Units whose events have no tattooings get no entry.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
                    SELECT f.ProductionUnitId, MAX(f.EventDate) as MaxEventDate
					FROM @tableIds t
						INNER JOIN PO.BreedingEvent f
							ON f.DomainId = t.DomainId AND f.ProductionUnitId = t.Id
                        INNER JOIN PO.Tattooing tat
                            ON f.DomainId = tat.DomainId AND f.Id = tat.BreedingEventId
                    WHERE f.DomainId = @domainId 
                        AND t.Id IS NOT NULL
                    GROUP BY f.ProductionUnitId"))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableIdSqlParameter(domainId, productionUnitIds, "tableIds"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // One row per unit, guaranteed by the GROUP BY, keeps Add from
                                // meeting a duplicate key.
                                result.Value.Add(
                                    dataReader.GetGuidValue("ProductionUnitId"), 
                                dataReader.GetValue<DateTime>("MaxEventDate"));
                            }
                        }
                    }
                }
                dbSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Collects the tattooing numbers and specific numbers already used on breeding events in
        /// each production unit from that unit's start date onward. The dictionary maps unit id to
        /// the earliest EventDate to include, and the comparison is inclusive.
        /// </summary>
        internal static BusinessResult<List<MobileDataValueList>> LoadTattooingNumbers(
                int domainId,
                Dictionary<Guid, DateTime> startFarrowingDates)
        {
            BusinessResult<List<MobileDataValueList>> result = new BusinessResult<List<MobileDataValueList>>();
            result.Value = new List<MobileDataValueList>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // The @tables parameter carries a date per unit in its Value column. For example,
                // a unit mapped to a given date includes its events on that date and later, and
                // excludes earlier ones.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
                    SELECT f.ProductionUnitId, tat.TattooingNo, tat.SpecificNo
					FROM @tables t
						INNER JOIN PO.BreedingEvent f
							ON f.DomainId = t.DomainId AND f.ProductionUnitId = t.Id
                        INNER JOIN PO.Tattooing tat
                            ON f.DomainId = tat.DomainId AND f.Id = tat.BreedingEventId
                    WHERE f.DomainId = @domainId 
                        AND f.EventDate >= t.Value"))
                {
                    cmd.SetParam("domainId", domainId);
                    // CreateTableDateIdSqlParameter turns the dictionary into rows of domain, unit
                    // id and date under the name "tables".
                    cmd.Parameters.Add(POSqlParameterHelper.CreateTableDateIdSqlParameter(
                        domainId, 
                        startFarrowingDates, 
                        "tables"));
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                string tattooingNo = dataReader.GetStringValue("TattooingNo");
                                string specificNo = dataReader.GetStringValue("SpecificNo");
                                Guid productionUnitId = dataReader.GetGuidValue("ProductionUnitId");
                                // One tattooing row can yield zero, one or two entries. For
                                // example, a row with TattooingNo "A12" and an empty SpecificNo
                                // adds only a TattooingNumber entry. No de-duplication is done, so
                                // a number used twice appears twice.
                                if (!String.IsNullOrEmpty(tattooingNo))
                                {
                                    result.Value.Add(new MobileDataValueList()
                                    {
                                        ProductionUnitId = productionUnitId,
                                        DataKind = EnumHelper.GetDataValue<MobileDataKind>(MobileDataKind.TattooingNumber),
                                        DataValue = tattooingNo
                                    });
                                }
                                // Specific numbers are emitted as a separate entry kind, so the
                                // mobile side can tell them apart from tattooing numbers for the
                                // same unit.
                                if (!String.IsNullOrEmpty(specificNo))
                                {
                                    result.Value.Add(new MobileDataValueList()
                                    {
                                        ProductionUnitId = productionUnitId,
                                        DataKind = EnumHelper.GetDataValue<MobileDataKind>(MobileDataKind.SpecificNumber),
                                        DataValue = specificNo
                                    });
                                }
                            }
                        }
                    }
                }
                dbSession.Complete();
            }

            return result;
        }

        /// <summary>
        /// Lists the AdditionalNo of every breeder of the unit's farm born on or after
        /// minBirthdate, all tagged as tattooing numbers for this production unit. productionUnit
        /// must not be null, because its FarmId, SiteNumber and Id are read unconditionally.
        /// </summary>
        internal static BusinessResult<List<MobileDataValueList>> LoadBreederNumbers(
                int domainId,
                ProductionUnit productionUnit,
                IdentificationKind identificationKind,
                DateTime minBirthdate)
        {
            BusinessResult<List<MobileDataValueList>> result = new BusinessResult<List<MobileDataValueList>>();
            result.Value = new List<MobileDataValueList>();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                string siteCondition = string.Empty;
                // Only for FarmNumberWithSiteNumber is the filter narrowed to breeders whose
                // AdditionalNo begins with the site number, compared over its first seven
                // characters. For every other identification kind, siteCondition stays empty and
                // all breeders of the farm qualify.
                if (identificationKind == IdentificationKind.FarmNumberWithSiteNumber)
                {
                    siteCondition = "AND SUBSTRING(b.AdditionalNo, 1, 7) = @siteNumber ";
                }
                // The only text placed into the SQL by string.Format is the fixed siteCondition
                // fragment; every value is bound as a parameter.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(string.Format(@"
                    SELECT b.AdditionalNo
					FROM PO.Breeder b
                    WHERE b.DomainId = @domainId 
                        AND b.FarmId = @farmId
                        AND b.BirthDate >= @minBirthdate 
                        {0}", siteCondition)))
                {
                    cmd.SetParam("domainId", domainId);
                    cmd.SetParam("farmId", productionUnit.FarmId);
                    cmd.SetParam("minBirthdate", minBirthdate);
                    // @siteNumber is bound even when siteCondition is empty and the SQL does not
                    // reference it.
                    cmd.SetParam("siteNumber", productionUnit.SiteNumber);
                    using (DataAccessReaderResult dataReader = cmd.ExecuteReader())
                    {
                        if (result.IsSuccess)
                        {
                            while (dataReader.Read())
                            {
                                // Breeder numbers share the TattooingNumber kind with the entries
                                // built by LoadTattooingNumbers, so both feed the same list of
                                // numbers for a unit.
                                result.Value.Add(new MobileDataValueList()
                                {
                                    ProductionUnitId = productionUnit.Id,
                                    DataKind = EnumHelper.GetDataValue<MobileDataKind>(MobileDataKind.TattooingNumber),
                                    DataValue = dataReader.GetStringValue("AdditionalNo")
                                });
                            }
                        }
                    }
                }
                dbSession.Complete();
            }

            return result;
        }
        #endregion
        #region Tattooing Update
        /// <summary>
        /// Synchronizes PO.Tattooing with the tattooings received from mobile, treating the
        /// received set as the complete list for each breeding event it mentions. A null sequence
        /// throws ArgumentNullException before any session is opened.
        /// </summary>
        internal static BusinessResult UpdateTattooings(
                int domainId,
                IEnumerable<ReceiveFromMobile.Genetic.MobileTattooing> tattooings)
        {
            if (tattooings == null)
            {
                throw new ArgumentNullException("tattooings");
            }
            BusinessResult result = new BusinessResult();
	        using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // The MERGE matches on target.DomainId = @domainId and the tattooing Id. A matched
                // row is updated in every column except BreedingEventId, and an unmatched incoming
                // row is inserted with @domainId. Existing rows of the same domain whose breeding
                // event appears in the input, but whose Id is absent, are deleted. For example,
                // sending tattooings T1 and T2 for event E, when the table holds T1, T3 and T4 for
                // E, updates T1, inserts T2 and deletes T3 and T4. Tattooings of events not in the
                // input stay untouched.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
					MERGE PO.Tattooing AS target
					USING (SELECT DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
						, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
						, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber FROM @tableTattooings) 

					AS source (DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
						, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
						, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber)
						ON target.DomainId = @domainId and target.Id = source.Id

					WHEN MATCHED THEN 
						UPDATE SET target.DeliveryId = source.DeliveryId
                            , target.TattooingNo = source.TattooingNo
                            , target.EarTagNo = source.EarTagNo
							, target.RegisterNo = source.RegisterNo
                            , target.SpecificNo = source.SpecificNo
                            , target.Sex = source.Sex
							, target.IsStillborn = source.IsStillborn
                            , target.IsCastrated = source.IsCastrated
                            , target.IsDead = source.IsDead
							, target.IsRenewal = source.IsRenewal
                            , target.IsSold = source.IsSold
                            , target.PigletMortalityDate = source.PigletMortalityDate
							, target.PigletMortalityId = source.PigletMortalityId
                            , target.GoodTeatsNumber = source.GoodTeatsNumber
							, target.BadTeatsNumber = source.BadTeatsNumber
                            , target.GoodLeftTeatsNumber = source.GoodLeftTeatsNumber
							, target.GoodRightTeatsNumber = source.GoodRightTeatsNumber
                            , target.BadLeftTeatsNumber = source.BadLeftTeatsNumber
							, target.BadRightTeatsNumber = source.BadRightTeatsNumber
					
					WHEN NOT MATCHED BY target THEN
						INSERT (DomainId, Id, BreedingEventId, DeliveryId, TattooingNo, EarTagNo, RegisterNo, SpecificNo
							, Sex, IsStillborn, IsCastrated, IsDead, IsRenewal, IsSold, PigletMortalityDate, PigletMortalityId, GoodTeatsNumber
							, BadTeatsNumber, GoodLeftTeatsNumber, GoodRightTeatsNumber, BadLeftTeatsNumber, BadRightTeatsNumber)
						VALUES (@domainId, source.Id, source.BreedingEventId, source.DeliveryId, source.TattooingNo, source.EarTagNo, source.RegisterNo
							, source.SpecificNo, source.Sex, source.IsStillborn, source.IsCastrated, source.IsDead, source.IsRenewal, source.IsSold
							, source.PigletMortalityDate, source.PigletMortalityId, source.GoodTeatsNumber, source.BadTeatsNumber, source.GoodLeftTeatsNumber
							, source.GoodRightTeatsNumber, source.BadLeftTeatsNumber, source.BadRightTeatsNumber)
					
					WHEN NOT MATCHED BY source 
                            AND target.DomainId = @domainId 
                            AND target.BreedingEventId IN (SELECT DISTINCT BreedingEventId FROM @tableTattooings) THEN
						DELETE; "))
                {
                    cmd.SetParam("domainId", domainId);
                    // The table parameter name "tableTattooings" must match the @tableTattooings
                    // name used both in the USING clause and in the DELETE condition's subquery.
                    cmd.Parameters.Add(CreateTableTattooingSqlParameter(
                        domainId, 
                        tattooings, 
                        "tableTattooings"));
                    cmd.ExecuteNonQuery();
                }
                // The session is completed only on success, so a failed MERGE leaves Complete
                // uncalled.
                if (result.IsSuccess)
                {
                    dbSession.Complete();
                }
            }
            return result;
        }

        /// <summary>
        /// Writes ChildBreedId onto PO.BreedingFarrowing rows through a table built from the
        /// dictionary, joined on DomainId and BreedingEventId. A null dictionary throws
        /// ArgumentNullException. Farrowings whose breeding event is absent from the table keep
        /// their current value.
        /// </summary>
        internal static BusinessResult UpdateTattooingChildBreeds(
                int domainId,
                Dictionary<Guid, Guid?> childBreeds)
        {
            if (childBreeds == null)
            {
                throw new ArgumentNullException("childBreeds");
            }
            BusinessResult result = new BusinessResult();
            using (PODataAccessSession dbSession = new PODataAccessSession(result))
            {
                // Unlike the other commands, this statement has no @domainId parameter; the domain
                // restriction comes only from the DomainId column of the table rows.
                using (DataAccessCommand cmd = dbSession.CreateSqlCommand(@"
					UPDATE f
                    SET f.ChildBreedId = t.ChildBreedId
                    FROM PO.BreedingFarrowing f
                        INNER JOIN @table t
                            ON t.DomainId = f.DomainId 
                            AND t.BreedingEventId = f.BreedingEventId "))
                {
                    // CreateTableTattooingChildBreedsSqlParameter builds the rows under the name
                    // "table", which must match @table in the UPDATE statement.
                    cmd.Parameters.Add(CreateTableTattooingChildBreedsSqlParameter(
                        domainId, 
                        childBreeds, 
                        "table"));
                    cmd.ExecuteNonQuery();
                }
                // As in UpdateTattooings, Complete is called only when the update reported
                // success.
                if (result.IsSuccess)
                {
                    dbSession.Complete();
                }
            }
            return result;
        }
        #endregion
    }
}
