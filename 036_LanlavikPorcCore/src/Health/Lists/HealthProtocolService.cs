/*
 * Exposes WCF operations that list, add, update and delete the health protocols of a production
 * unit, and that compute a projection of health treatments over a farm group's breeders. Add and
 * Update both go through CheckProtocol, which loads the breeding limit preferences, veterinary
 * products, therapeutic classes and health units, then gathers every rule violation against
 * indexed property paths before anything is written. The projection loads the protocols that match
 * the filter, the breeders, breeding events, batches, event details, piglet mortality and the
 * treatments already recorded. It passes all of them to
 * HealthProtocolRule.HealthProtocolProjectionEngine, then filters the treatment dictionary that
 * engine fills. Every operation scopes its data to the DomainId of the current ServiceContext, and
 * each load step in a method runs only while the accumulated BusinessResult is still successful.
 */
namespace Lanlavik.Porc.Core.Health.Lists
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using Lanlavik.Data;
    using Lanlavik.Porc;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Common.Specifications;
    using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
    using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
    using Lanlavik.Porc.Core.Health.Projections;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Health.Inputs;
    using Lanlavik.Progiciel.Data.Licence;
    
    
    /// <summary>
    /// Exception details are not sent to WCF clients in faults, and the service instance is kept after
    /// a transaction completes.
    /// </summary>
    [System.ServiceModel.ServiceBehaviorAttribute(IncludeExceptionDetailInFaults=false, ReleaseServiceInstanceOnTransactionComplete=false)]
    public class HealthProtocolService : Lanlavik.ServiceModel.ServiceBase, IHealthProtocolService
    {
        public PaginatedBusinessResult<Nullable<Guid>, List<HealthProtocol>> LoadHealthProtocols(Guid productionUnitId, int nbMax = 50, Nullable<Guid> firstHealthProtocolId = null)
        {
            // Pages through the unit's protocols: nbMax caps the page size and
            // firstHealthProtocolId is passed through as the starting cursor; the result's
            // Nullable<Guid> key is whatever cursor the data layer returns.
            return HealthProtocolDal.LoadHealthProtocols(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, productionUnitId, nbMax, firstHealthProtocolId);
        }
        
        public BusinessResult AddHealthProtocol(Guid productionUnitId, int specificationId, HealthProtocol healthProtocol)
        {
            // br collects the validation and persistence messages; the session is bound to it.
            BusinessResult br = new BusinessResult();
            
            // CheckProtocol opens its own session inside this one, so the validation reads and the
            // insert share this outer scope.
            using (var oSession = new PODataAccessSession(br))
            {
                // pre checks
                BusinessResult r = CheckProtocol(productionUnitId, specificationId, healthProtocol);
                br.Merge(r);
                // Only a protocol with no violations at all is written; otherwise br carries every
                // violation CheckProtocol found back to the caller.
                if (br.IsSuccess)
                {
                    // The data layer takes a list, so the single protocol is wrapped in a
                    // one-element list.
                    br.Merge(HealthProtocolDal.AddHealthProtocols(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, productionUnitId, new List<HealthProtocol> { healthProtocol }));
                }
                
                // Complete is reached both when the check failed and when the insert ran.
                oSession.Complete();
            }
            
            return br;
        }
        
        /// <summary>
        /// Applies the same validation as AddHealthProtocol; productionUnitId is used only by the
        /// checks (such as name unicity) and is not passed to the update itself.
        /// </summary>
        public BusinessResult UpdateHealthProtocol(Guid productionUnitId, int specificationId, HealthProtocol healthProtocol)
        {
            BusinessResult br = new BusinessResult();
            
            using (var oSession = new PODataAccessSession(br))
            {
                // pre checks
                BusinessResult r = CheckProtocol(productionUnitId, specificationId, healthProtocol);
                br.Merge(r);
                if (br.IsSuccess)
                {
                    // The update is identified by the protocol object alone, scoped to the current
                    // domain.
                    br.Merge(HealthProtocolDal.UpdateHealthProtocol(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, healthProtocol));
                }
                
                oSession.Complete();
            }
            
            return br;
        }
        
        /// <summary>
        /// Builds one BusinessResult holding every violation for the protocol and each of its
        /// veterinary product lines, so a client can show them all at once instead of stopping at
        /// the first. The breeding limit preferences must load first, because
        /// HealthProtocolRule.CheckProtocol needs them; a failure there skips every other check.
        /// </summary>
        private static BusinessResult CheckProtocol(Guid productionUnitId, int specificationId, HealthProtocol healthProtocol)
        {
            var result = new BusinessResult();
            PreferenceService preferenceService = new PreferenceService();
            // Replaced by the loaded value; this initial instance is never read.
            BusinessResult<PreferenceLimit> preferenceLimitResult = new BusinessResult<PreferenceLimit>();
            
            using (var oSession = new PODataAccessSession(result))
            {
                // The limits come from the specification, not from the production unit.
                preferenceLimitResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(preferenceLimitResult);
                if (result.IsSuccess)
                {
                    // check name unicity
                    BusinessResult<bool> existResult = HealthProtocolDal.ExistNameProtocol(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, productionUnitId, healthProtocol);
                    result.Merge(existResult);
                    // Only existResult's own success is tested here, so the later checks still run
                    // after an earlier violation has been merged into result.
                    if (existResult.IsSuccess)
                    {
                        if (existResult.Value)
                        {
                            // A duplicate name is reported on the Name property with a resource
                            // key for the message, and validation carries on.
                            result.AddError(() => healthProtocol.Name, BusinessErrorKindsCore.Health.ProtocolNameUnicity, "Core.Health.Lists.InputHealthProtocolForm.ProtocolNameUnicity");
                        }
                        
                        // Protocol-level rules are checked against the breeding limits loaded
                        // above.
                        result.Merge(HealthProtocolRule.CheckProtocol(healthProtocol, preferenceLimitResult.Value));
                        
                        // load veterinary products
                        BusinessResult<List<VeterinaryProduct>> vpResult = VeterinaryProductDal.LoadVeterinaryProducts(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, healthProtocol.ProtocolVeterinaryProducts.Select(item => item.VeterinaryProductId).Distinct().ToList());
                        // Products are loaded once for the distinct ids of all lines; a protocol
                        // that lists a product twice causes one lookup, not two.
                        result.Merge(vpResult);
                        if (vpResult.IsSuccess)
                        {
                            BusinessResult<List<HealthUnit>> healthUnitsResult = new BusinessResult<List<HealthUnit>>();
                            // All therapeutic class parts are loaded for the caller's two-letter
                            // language and country; they supply the class used by the medication
                            // interval check.
                            BusinessResult<List<TherapeuticClass>> therapeuticClassResult = HealthResourceDal.LoadTherapeuticClasses(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName, Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country, TherapeuticClassPart.All);
                            result.Merge(therapeuticClassResult);
                            if (therapeuticClassResult.IsSuccess)
                            {
                                // Health units depend on the specification as well as on the
                                // language and country, and are loaded only after the therapeutic
                                // classes succeed.
                                healthUnitsResult = HealthResourceDal.LoadHealthUnits(specificationId, Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Language.TwoLetterISOLanguageName, Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.Country);
                                result.Merge(healthUnitsResult);
                            }
                            
                            // Each line is checked field by field; every violation is rebound to
                            // the indexed property path, such as
                            // ProtocolVeterinaryProducts[i].DoseLevel, so the client can point at
                            // the exact cell.
                            for (int i = 0; i < healthProtocol.ProtocolVeterinaryProducts.Count; i++)
                            {
                                var veterinaryProduct = healthProtocol.ProtocolVeterinaryProducts[i];
                                // A line whose product id is not among the loaded products gets a
                                // null product, and therefore a null therapeutic class below.
                                var product = vpResult.Value.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, veterinaryProduct.VeterinaryProductId));
                                var therapeuticClass = product == null ? null : therapeuticClassResult.Value.FirstOrDefault(item => item.Id.Equals(product.TherapeuticClassId));
                                HealthUnit healthUnit = null;
                                // A line with no HealthUnitId, or with an id missing from the
                                // loaded units, leaves healthUnit null for the unit factor check.
                                if (veterinaryProduct.HealthUnitId.HasValue)
                                {
                                    healthUnit = healthUnitsResult.Value.FirstOrDefault(item => item.Id == veterinaryProduct.HealthUnitId.Value);
                                }

                                // veterinaryProductId
                                var subResultVeterinaryProductId = HealthProtocolRule.CheckProtocolVeterinaryProduct(veterinaryProduct.VeterinaryProductId);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].VeterinaryProductId, subResultVeterinaryProductId));
                                
                                var subResultDoseLevel = HealthProtocolRule.CheckProtocolDoseLevel(veterinaryProduct.DoseLevel);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].DoseLevel, subResultDoseLevel));
                                
                                var subResultHealthUnitId = HealthProtocolRule.CheckProtocolCheckHealthUnit(veterinaryProduct.HealthUnitId);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].HealthUnitId, subResultHealthUnitId));
                                
                                // The unit factor is validated against the resolved health unit,
                                // not just its id.
                                var subResultUnitFactorId = HealthProtocolRule.CheckProtocolCheckUnitFactor(veterinaryProduct.UnitFactorId, healthUnit);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].UnitFactorId, subResultUnitFactorId));
                                
                                var subResultDuration = HealthProtocolRule.CheckProtocolCheckDuration(veterinaryProduct.Duration);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].Duration, subResultDuration));
                                
                                // The interval rule sees the duration and the therapeutic class as
                                // well as the interval itself.
                                var subResultInterval = HealthProtocolRule.CheckProtocolMedicationInterval(veterinaryProduct.MedicationInterval, veterinaryProduct.Duration, therapeuticClass);
                                // When the interval check reports VeterinaryProductDurationWrong,
                                // all of its violations are attached to Duration instead of
                                // MedicationInterval, so the message shows on the field that
                                // caused it.
                                if (subResultInterval.HasViolations(BusinessErrorKindsCore.Health.VeterinaryProductDurationWrong))
                                {
                                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].Duration, subResultInterval));
                                }
                                else
                                {
                                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].MedicationInterval, subResultInterval));
                                }
                                
                                var subResultAdministrationRouteId = HealthProtocolRule.CheckProtocolAdministrationRoute(veterinaryProduct.AdministrationRouteId);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].AdministrationRouteId, subResultAdministrationRouteId));
                                
                                var subResultWithdrawalPeriod = HealthProtocolRule.CheckProtocolCheckWithDrawalPeriod(veterinaryProduct.WithdrawalPeriod);
                                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => healthProtocol.ProtocolVeterinaryProducts[i].WithdrawalPeriod, subResultWithdrawalPeriod));
                            }
                        }
                    }
                }
                
                // The inner session completes whether or not violations were found; validation
                // only reads data.
                oSession.Complete();
            }
            
            return result;
        }
        
        public BusinessResult DeleteHealthProtocols(List<Guid> ids)
        {
            // Deletes all the given ids in one data-layer call scoped to the current domain.
            return HealthProtocolDal.DeleteHealthProtocols(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, ids);
        }
        
        /// <summary>
        /// Computes projected treatments for the filter's production unit. Every load step runs in
        /// order and is skipped once any earlier step has failed, so a failing load leaves Value as
        /// an empty ProjectionHealthLoaded with no treatments. today is handed to the projection
        /// engine as the reference date.
        /// </summary>
        public BusinessResult<ProjectionHealthLoaded> GetHealthProtocolProjection(Guid farmGroupId, HealthProjectionFilter filter, DateTime today)
        {
            // filter is dereferenced throughout, so a null filter is rejected at once.
            Requires.NotNull(filter, "filter");

            var domainId = Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId;
            // Becomes true as soon as any protocol kept by the filter targets the Pigs population;
            // this flag alone decides whether piglet treatments are loaded and is also handed to
            // the engine.
            var isFarrowingProtocol = false;
            var result = new BusinessResult<ProjectionHealthLoaded>();

            // Value is set up front so callers get an object even when a later load fails.
            result.Value = new ProjectionHealthLoaded();

            var protocols = new Dictionary<Guid, HealthProtocol>();
            Dictionary<Guid, HealthProtocolBreeder> breeders = new Dictionary<Guid, HealthProtocolBreeder>();

            var batches = new Dictionary<Guid, Batch>();
            // These defaults are replaced by loaded values on success; on failure the IsSuccess
            // checks keep them from being used.
            PreferenceBatchesManagement preferenceBatchesManagement = new PreferenceBatchesManagement();
            PreferenceLimit preferenceLimit = new PreferenceLimit();
            PreferenceAverageValue preferenceAverageValue = new PreferenceAverageValue();

            // Real and projected treatments keyed by
            // HealthProtocolRule.CreateProjectionHealthTreatmentKey; the engine adds to this same
            // dictionary, and the final output is read from it.
            var treatments = new Dictionary<string, ProjectionHealthTreatment>();
            // Real treatments of female breeders, grouped by breeder id, for the engine.
            var sowsTreatments = new Dictionary<Guid, List<ProjectionHealthTreatment>>();
            var breedingEvents = new Dictionary<Guid, List<BreedingEvent>>();
            var pigletMortalityValues = new Dictionary<Guid, List<PigletMortalityValue>>();
            var farrowingEvents = new Dictionary<Guid, ProjectionHealthFarrowing>();
            var weaningEvents = new Dictionary<Guid, ProjectionHealthWeaning>();
            var adoptiveWeaningEvents = new Dictionary<Guid, ProjectionHealthAdoptiveWeaning>();

            // Id sets gathered from the loaded data to drive the targeted loads further down.
            HashSet<Guid> veterinaryProductIds = new HashSet<Guid>();
            HashSet<Guid> farrowingIds = new HashSet<Guid>();
            HashSet<Guid> weaningIds = new HashSet<Guid>();
            HashSet<Guid> adoptiveWeaningIds = new HashSet<Guid>();
            // Holds farrowing and adoptive weaning event ids only; these drive both the piglet
            // mortality load and the piglet treatment load.
            HashSet<Guid> breedingEventIds = new HashSet<Guid>();

            using (var session = new PODataAccessSession(result))
            {
                var specificationService = new SpecificationService();
                // Under a provider licence the specification is loaded with a null farm group;
                // otherwise with farmGroupId.
                var specificationResult = specificationService.LoadCurrentSpecification(!Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.InstalledLicence.IsProviderLicence ? farmGroupId : (Nullable<Guid>)null);
                result.Merge(specificationResult);
                if (result.IsSuccess)
                {
                    // Batch management, breeding limit and average value preferences are loaded
                    // one after another, each only if everything before it succeeded.
                    BusinessResult<PreferenceBatchesManagement> preferenceBatchesManagementResult = new PreferenceService().LoadPreferenceBatchesManagement(specificationResult.Value.Id, filter.ProductionUnitId);
                    result.Merge(preferenceBatchesManagementResult);
                    if (result.IsSuccess)
                    {
                        preferenceBatchesManagement = preferenceBatchesManagementResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceLimit> preferenceLimitResult = new PreferenceService().LoadPreferenceBreedingLimit(specificationResult.Value.Id);
                    result.Merge(preferenceLimitResult);
                    if (result.IsSuccess)
                    {
                        preferenceLimit = preferenceLimitResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    BusinessResult<PreferenceAverageValue> preferenceAverageValueResult = new PreferenceService().LoadPreferenceAverageValue(specificationResult.Value.Id, filter.ProductionUnitId);
                    result.Merge(preferenceAverageValueResult);
                    if (result.IsSuccess)
                    {
                        preferenceAverageValue = preferenceAverageValueResult.Value;
                    }
                }

                if (result.IsSuccess)
                {
                    // int.MaxValue with no cursor loads every protocol of the unit in one call, so
                    // the filter can be applied here.
                    var repHealthProtocols = HealthProtocolDal.LoadHealthProtocols(domainId, filter.ProductionUnitId, int.MaxValue);
                    result.Merge(repHealthProtocols);
                    if (result.IsSuccess)
                    {
                        foreach (var item in repHealthProtocols.Value)
                        {
                            // Protocols failing the projection filter are dropped, and their
                            // products take no part in the treatment loads.
                            if (HealthProtocolRule.CheckProjectionFilterProtocol(item, filter))
                            {
                                // Add throws on a repeated key, so this relies on protocol ids
                                // being unique in the loaded list.
                                protocols.Add(item.Id, item);
                                foreach (var protocolVeterinaryProduct in item.ProtocolVeterinaryProducts)
                                {
                                    // The set gathers the product ids of all kept protocols, so
                                    // only treatments with these products are loaded later.
                                    veterinaryProductIds.Add(protocolVeterinaryProduct.VeterinaryProductId);
                                }
                                
                                if (item.Population == HealthProtocolPopulation.Pigs)
                                {
                                    isFarrowingProtocol = true;
                                }
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Breeders are selected by the data layer from the whole filter; the sows
                    // group criterion is applied below in memory.
                    var repBreeders = HealthProtocolDal.LoadProjectionBreeders(domainId, filter);
                    result.Merge(repBreeders);
                    if (result.IsSuccess)
                    {
                        breeders = repBreeders.Value;
                    }
                }
                
                // The sows group filter runs only when group ids are given; with none, all loaded
                // breeders are kept.
                if (result.IsSuccess && !filter.SowsGroupIds.IsNullOrEmpty())
                {
                    // Loads, for each current breeder id, the groups it belongs to; a breeder with
                    // no groups has no entry in the map.
                    var repSowsGroups = SowsGroupDal.LoadSowsGroupsOfSows(domainId, filter.ProductionUnitId, breeders.Keys.ToList());
                    result.Merge(repSowsGroups);
                    if (result.IsSuccess)
                    {
                        // Keys are copied to a list so breeders can be removed during the loop.
                        foreach (var breederId in breeders.Keys.ToList())
                        {
                            bool toKeep = false;
                            // toKeep starts false, so with any operator other than the two cases
                            // below, every breeder is removed.
                            switch (filter.SowsGroupOperator)
                            {
                                // EqualTo keeps a breeder belonging to at least one listed group;
                                // a breeder with no group entry is removed.
                                case CompareOperator.EqualTo:
                                    if (repSowsGroups.Value.ContainsKey(breederId))
                                    {
                                        foreach (var sowsGroupId in repSowsGroups.Value[breederId])
                                        {
                                            if (filter.SowsGroupIds.Contains(sowsGroupId))
                                            {
                                                toKeep = true;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                // Different keeps a breeder belonging to none of the listed
                                // groups, including one with no group entry; for example, groups
                                // {A,B} against filter {B} are removed.
                                case CompareOperator.Different:
                                    toKeep = true;
                                    if (repSowsGroups.Value.ContainsKey(breederId))
                                    {
                                        foreach (var sowsGroupId in repSowsGroups.Value[breederId])
                                        {
                                            if (filter.SowsGroupIds.Contains(sowsGroupId))
                                            {
                                                toKeep = false;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                            }
                            if (!toKeep)
                            {
                                breeders.Remove(breederId);
                            }
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    // Events are loaded only for the breeders left after the sows group filter,
                    // sorted by date.
                    var repEvents = BreedingEventDal.LoadBreedersBreedingEvents(domainId, breeders.Keys, BreedingEventSort.ByDate);
                    result.Merge(repEvents);
                    if (result.IsSuccess)
                    {
                        breedingEvents = repEvents.Value;
                        // select event which need new results
                        foreach (var breedingEvent in breedingEvents.Values.SelectMany(item => item))
                        {
                            // A farrowing goes into both the farrowing set and the set used for
                            // piglet data.
                            if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                            {
                                farrowingIds.Add(breedingEvent.Id);
                                breedingEventIds.Add(breedingEvent.Id);
                            }
                            else if (breedingEvent.Kind == BreedingEventKind.Weaning)
                            {
                                // A ReStartWean only gets its weaning details; an AdoptiveWeaning
                                // also goes into the piglet set. Any other weaning nature, and any
                                // other event kind, adds no id.
                                if (breedingEvent.Nature == BreedingEventNature.ReStartWean)
                                {
                                    weaningIds.Add(breedingEvent.Id);
                                }
                                else if (breedingEvent.Nature == BreedingEventNature.AdoptiveWeaning)
                                {
                                    adoptiveWeaningIds.Add(breedingEvent.Id);
                                    breedingEventIds.Add(breedingEvent.Id);
                                }
                            }
                        }
                    }
                }
                
                // Without batch management no batch schedule is loaded, and the engine receives an
                // empty batch map.
                if (result.IsSuccess && preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.WithoutManagement)
                {
                    var repBatches = new BatchService().LoadBatchSchedule(specificationResult.Value.Id, filter.ProductionUnitId, BatchPart.Breedings);
                    result.Merge(repBatches);
                    // A null schedule or an empty batch list leaves the map empty without failing
                    // the result.
                    if (result.IsSuccess && repBatches.Value != null && !repBatches.Value.Batches.IsNullOrEmpty())
                    {
                        foreach (var batch in repBatches.Value.Batches)
                        {
                            // Add throws on a repeated id, so this relies on batch ids being
                            // unique in the schedule.
                            batches.Add(batch.Id, batch);
                        }
                    }
                }

                // Each detail load is skipped when its id set is empty, leaving its map empty.
                if (result.IsSuccess && !farrowingIds.IsNullOrEmpty())
                {
                    var repFarrowingEvents = HealthProtocolDal.LoadProjectionHealthFarrowings(domainId, farrowingIds);
                    result.Merge(repFarrowingEvents);
                    if (result.IsSuccess)
                    {
                        farrowingEvents = repFarrowingEvents.Value;
                    }
                }

                if (result.IsSuccess && !weaningIds.IsNullOrEmpty())
                {
                    var repWeaningEvents = HealthProtocolDal.LoadProjectionHealthWeanings(domainId, weaningIds);
                    result.Merge(repWeaningEvents);
                    if (result.IsSuccess)
                    {
                        weaningEvents = repWeaningEvents.Value;
                    }
                }

                if (result.IsSuccess && !adoptiveWeaningIds.IsNullOrEmpty())
                {
                    var repAdoptiveWeaningEvents = HealthProtocolDal.LoadProjectionHealthAdoptiveWeanings(domainId, adoptiveWeaningIds);
                    result.Merge(repAdoptiveWeaningEvents);
                    if (result.IsSuccess)
                    {
                        adoptiveWeaningEvents = repAdoptiveWeaningEvents.Value;
                    }
                }

                // get piglet mortality
                if (result.IsSuccess && !breedingEventIds.IsNullOrEmpty())
                {
                    // Mortality values are fetched only for farrowing and adoptive weaning events.
                    var repPigletMortalityValue = PigletMortalityDal.LoadPigletMortalityValues(domainId, breedingEventIds, true);
                    result.Merge(repPigletMortalityValue);
                    if (result.IsSuccess)
                    {
                        pigletMortalityValues = repPigletMortalityValue.Value;
                    }
                }

                // Null bounds mean no date limit, which is the case when the filter keeps
                // DateTime.MinValue or DateTime.MaxValue.
                DateTime? fromDate = null;
                DateTime? toDate = null;
                // The window is widened by Constants.TreatmentAtFixedDateIntervalMin days on each
                // side; with a value of k, From minus k through To plus k is loaded, so treatments
                // just outside the filter range can still weigh in the projection.
                if (!DateHelper.IsEqualTo(filter.TreatmentDateFrom, DateTime.MinValue))
                {
                    fromDate = filter.TreatmentDateFrom.AddDays(-Constants.TreatmentAtFixedDateIntervalMin);
                }
                if (!DateHelper.IsEqualTo(filter.TreatmentDateTo, DateTime.MaxValue))
                {
                    toDate = filter.TreatmentDateTo.AddDays(Constants.TreatmentAtFixedDateIntervalMin);
                }
                                
                // get breederTreatments
                if (result.IsSuccess)
                {
                    // Recorded breeder treatments are limited to the kept breeders, to the
                    // products of the kept protocols, and to the widened date window.
                    var repTreatments = BreederHealthTreatmentDal.LoadBreederHealthTreatments(domainId, breeders.Keys, veterinaryProductIds, fromDate, toDate);
                    result.Merge(repTreatments);
                    if (result.IsSuccess)
                    {
                        foreach (var breederhealthTreatment in repTreatments.Value)
                        {
                            // A recorded treatment becomes a projection entry marked IsReal and
                            // IsBreeder with no protocol; RealTreatmentdate keeps the recorded
                            // date.
                            var pht = new ProjectionHealthTreatment
                                          {
                                              AdministrationRouteId = breederhealthTreatment.AdministrationRouteId,
                                              BatchId = breederhealthTreatment.BatchId,
                                              BreederId = breederhealthTreatment.BreederId ?? Guid.Empty,
                                              BreedingEventId = null,
                                              MaxPigletsNumber = null,
                                              ChineWithdrawalPeriod = breederhealthTreatment.ChineWithdrawalPeriod,
                                              Comment = breederhealthTreatment.Comment,
                                              DoseLevel = breederhealthTreatment.DoseLevel,
                                              Duration = breederhealthTreatment.Duration,
                                              HealthReasonId = breederhealthTreatment.HealthReasonId,
                                              HealthUnitId = breederhealthTreatment.HealthUnitId,
                                              Id = breederhealthTreatment.Id,
                                              Kind = breederhealthTreatment.Kind,
                                              MedicationInterval = breederhealthTreatment.MedicationInterval,
                                              OperatorThirdId = breederhealthTreatment.OperatorThirdId,
                                              PrescriberThirdId = breederhealthTreatment.PrescriberThirdId,
                                              PrescriptionNo = breederhealthTreatment.PrescriptionNo,
                                              TreatmentDate = breederhealthTreatment.TreatmentDate,
                                              RealTreatmentdate = breederhealthTreatment.TreatmentDate,
                                              UnitFactorId = breederhealthTreatment.UnitFactorId,
                                              VeterinaryProductId = breederhealthTreatment.VeterinaryProductId ?? Guid.Empty,
                                              WithdrawalPeriod = breederhealthTreatment.WithdrawalPeriod,
                                              HealthProtocolId = null,
                                              IsReal = true,
                                              IsBreeder = true,
                                              ProposedAgain = false
                                          };
                            // When two entries produce the same key, the first one loaded stays in
                            // the dictionary.
                            pht.Key = HealthProtocolRule.CreateProjectionHealthTreatmentKey(pht);
                            if (!treatments.ContainsKey(pht.Key))
                            {
                                treatments.Add(pht.Key, pht);
                            }

                            // The sow list takes the treatment even when its key was already in
                            // the dictionary; this lookup requires the treatment's breeder to be
                            // among the kept breeders.
                            if (breeders[pht.BreederId.Value].Sex == Sex.Female)
                            {
                                if (!sowsTreatments.ContainsKey(pht.BreederId.Value))
                                {
                                    sowsTreatments.Add(pht.BreederId.Value, new List<ProjectionHealthTreatment>());
                                }
                                sowsTreatments[pht.BreederId.Value].Add(pht);
                            }
                        }
                    }
                }

                // get piget treatments
                if (result.IsSuccess && isFarrowingProtocol && !breedingEventIds.IsNullOrEmpty())
                {
                    // Piglet treatments are loaded only when a kept protocol targets Pigs and
                    // there are farrowing or adoptive weaning events; they are tied to those
                    // events.
                    var repPigletTreatments = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainId, breedingEventIds, veterinaryProductIds, fromDate, toDate);
                    result.Merge(repPigletTreatments);
                    if (result.IsSuccess)
                    {
                        foreach (var pigletTreatment in repPigletTreatments.Value)
                        {
                            // Same mapping as for breeders, but IsBreeder is false,
                            // BreedingEventId is set and MaxPigletsNumber takes the piglet count;
                            // these are never added to sowsTreatments.
                            var pht = new ProjectionHealthTreatment
                                          {
                                              AdministrationRouteId = pigletTreatment.AdministrationRouteId,
                                              BatchId = pigletTreatment.BatchId,
                                              BreederId = pigletTreatment.BreederId ?? Guid.Empty,
                                              BreedingEventId = pigletTreatment.BreedingEventId,
                                              MaxPigletsNumber = pigletTreatment.PigletNumber,
                                              ChineWithdrawalPeriod = pigletTreatment.ChineWithdrawalPeriod,
                                              Comment = pigletTreatment.Comment,
                                              DoseLevel = pigletTreatment.DoseLevel,
                                              Duration = pigletTreatment.Duration,
                                              HealthReasonId = pigletTreatment.HealthReasonId,
                                              HealthUnitId = pigletTreatment.HealthUnitId,
                                              Id = pigletTreatment.Id,
                                              Kind = pigletTreatment.Kind,
                                              MedicationInterval = pigletTreatment.MedicationInterval,
                                              OperatorThirdId = pigletTreatment.OperatorThirdId,
                                              PrescriberThirdId = pigletTreatment.PrescriberThirdId,
                                              PrescriptionNo = pigletTreatment.PrescriptionNo,
                                              TreatmentDate = pigletTreatment.TreatmentDate,
                                              RealTreatmentdate = pigletTreatment.TreatmentDate,
                                              UnitFactorId = pigletTreatment.UnitFactorId,
                                              VeterinaryProductId = pigletTreatment.VeterinaryProductId ?? Guid.Empty,
                                              WithdrawalPeriod = pigletTreatment.WithdrawalPeriod,
                                              HealthProtocolId = null,
                                              IsReal = true,
                                              IsBreeder = false,
                                              ProposedAgain = false
                                          };
                            pht.Key = HealthProtocolRule.CreateProjectionHealthTreatmentKey(pht);
                            if (!treatments.ContainsKey(pht.Key))
                            {
                                treatments.Add(pht.Key, pht);
                            }
                        }
                    }
                }
                
                // The session completes before the engine runs, so the engine works only on data
                // already in memory.
                if (result.IsSuccess)
                {
                    session.Complete();
                }

                if (result.IsSuccess)
                {
                    // The engine receives every map built above and adds to treatments in place;
                    // none of its work happens unless all the loads succeeded.
                    HealthProtocolRule.HealthProtocolProjectionEngine(breedingEvents, batches, preferenceBatchesManagement.BatchesManagementMode, protocols, treatments, sowsTreatments, breeders, filter, preferenceAverageValue, preferenceLimit, isFarrowingProtocol, pigletMortalityValues, today, farrowingEvents, weaningEvents, adoptiveWeaningEvents);
                }

                // assign to result
                if (result.IsSuccess)
                {
                    // Only entries that pass the filters below are copied to the returned list.
                    foreach (var pht in treatments.Values)
                    {
                        // && binds tighter than ||: projected entries always pass, while a real
                        // entry passes only when ProposedAgain is set and IsExcludedTreated is
                        // off.
                        if (!pht.IsReal || pht.ProposedAgain && !filter.IsExcludedTreated)
                        {
                            // by population
                            if (!filter.Populations.IsNullOrEmpty())
                            {
                                // The population filter needs the breeder's sex, looked up by the
                                // entry's breeder id.
                                HealthProtocolBreeder breeder = breeders[pht.BreederId.Value];
                                // Drops a female gilt treatment unless Gilts or AllBreeder is
                                // selected, a female non-gilt treatment unless AllSow or
                                // AllBreeder is, a male treatment unless AllBoar is, and a piglet
                                // treatment unless Pigs is. A breeder treatment whose sex is
                                // neither Female nor Male matches no clause and is kept.
                                if (
                                    ((breeder.Sex == Sex.Female)
                                     && (pht.GiltStatus)
                                     && (pht.IsBreeder)
                                     && (!filter.Populations.Contains(HealthProtocolPopulation.Gilts))
                                     && (!filter.Populations.Contains(HealthProtocolPopulation.AllBreeder)))
                                    || ((breeder.Sex == Sex.Female)
                                        && (!pht.GiltStatus)
                                        && (pht.IsBreeder)
                                        && (!filter.Populations.Contains(HealthProtocolPopulation.AllSow))
                                        && (!filter.Populations.Contains(HealthProtocolPopulation.AllBreeder)))
                                    || ((breeder.Sex == Sex.Male)
                                        && (pht.IsBreeder)
                                        && (!filter.Populations.Contains(HealthProtocolPopulation.AllBoar)))
                                    || ((!pht.IsBreeder)
                                        && !filter.Populations.Contains(HealthProtocolPopulation.Pigs)))
                                {
                                    continue;
                                }
                            }

                            // by Localization
                            if (!filter.TreatmentLocalizationIds.IsNullOrEmpty())
                            {
                                // With localization ids in the filter, an entry without a
                                // localization is always dropped.
                                if (pht.LocalizationId == null
                                    || !filter.TreatmentLocalizationIds.Contains(pht.LocalizationId.Value))
                                {
                                    continue;
                                }
                            }
                            
                            result.Value.Treatments.Add(pht);
                        }
                    }
    
                    // The returned breeders are the ones left after the sows group filter, not
                    // every breeder loaded.
                    result.Value.Breeders = breeders;
                }
            }
            // Violations from any failed step are merged into result, and Value then holds
            // whatever was assigned before the failure.
            return result;
        }
    }
}
