/*
 * Loads, checks and saves farrowing-weaning records for a production unit, and stores per-user
 * default weights for them. Each record pairs a farrowing event with its weaning. On load, records
 * come from the data layer and CompleteFarrowings fills in tattooing counters and piglet treatment
 * dates; the period load also copies group and cull values from each sow. SaveFarrowingWeanings
 * runs in one data-access session and works in a set order: load preferences, run the
 * CheckResources reference checks, reload the stored state and the sows with their events, apply
 * business rules, then write coverings, records, deletions, sow updates, treatment corrections and
 * sow localizations. Every step merges into one shared BusinessResult, and most steps run only
 * while it is still successful, so the first error stops all later writes and the session is
 * completed only when everything passed.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;

#endregion

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>Service des éléments de sortie de mise bas</summary>
    public class BreedingFarrowingWeaningService : ServiceBase, IBreedingFarrowingWeaningService
    {
        #region Public methods

        #region LoadFarrowingWeanings

        /// <summary>Charge les sorties de mise bas </summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="filter">Période de filtre</param>
        /// <returns>Liste des sorties de mise bas</returns>
        public BusinessResult<BreedingFarrowingWeaningLoaded> LoadFarrowingWeanings(Guid productionUnitId, Filters.FilterPeriod filter)
        {
            // The filter goes straight to the data layer, so a null throws here before any query
            // runs.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The result always carries a non-null Value. A period with no records returns an
            // empty BreedingFarrowingWeaningLoaded, not null.
            BusinessResult<BreedingFarrowingWeaningLoaded> result = new BusinessResult<BreedingFarrowingWeaningLoaded>();
            result.Value = new BreedingFarrowingWeaningLoaded();

            // Liste des sorties de mise bas
            BusinessResult<List<BreedingFarrowingWeaning>> resultFarrowingWeanings = BreedingFarrowingWeaningDal.LoadFarrowingWeanings(ServiceContext.Current.DomainId, productionUnitId, filter);
            // Merge copies the data layer's errors into result. From here on, result.IsSuccess
            // decides whether the following steps run.
            result.Merge(resultFarrowingWeanings);

            // Records are only enriched when some came back. A null or empty list leaves
            // FarrowingWeanings as the new container created it.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultFarrowingWeanings.Value))
            {
                result.Value.FarrowingWeanings = resultFarrowingWeanings.Value;
                // CompleteFarrowings changes the same record instances in place, so the counters
                // and dates it computes show up directly in result.Value.
                result.Merge(this.CompleteFarrowings(result.Value.FarrowingWeanings));
            }

            // IsSuccess is checked again because CompleteFarrowings may have added an error after
            // the first check.
            if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(result.Value.FarrowingWeanings))
            {
                // Distinct makes a sow with several records in the period load only once. For
                // example, records for sows A, A and B give the id list [A, B].
                List<Guid> sowIds = resultFarrowingWeanings.Value.Select(item => item.SowId).Distinct().ToList();

                // Only the Header part is requested here. SaveFarrowingWeanings asks for the
                // Events part because its rules need the event history.
                BusinessResult<List<FarrowingWeaningSow>> resultSows = BreedingFarrowingWeaningDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, sowIds, FarrowingWeaningSowPart.Header);
                result.Merge(resultSows);
                if (result.IsSuccess)
                {
                    result.Value.Sows = resultSows.Value;

                    //Ajout des informations via les truies
                    foreach (BreedingFarrowingWeaning farrowingWeaning in result.Value.FarrowingWeanings)
                    {
                        // Lookup by sow id. A record whose sow is not among the returned sows
                        // keeps the group and cull values it was loaded with.
                        FarrowingWeaningSow sow = result.Value.Sows.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                        if (sow != null)
                        {
                            // The sow's current groups and cull flag replace whatever the record
                            // held, so the screen shows the sow's state and not a copy stored with
                            // the event.
                            farrowingWeaning.SowsGroupIds = sow.SowsGroupIds;
                            farrowingWeaning.ToCull = sow.ToCull;
                        }
                    }
                }
            }
            
            return result;
        }

        /// <summary>Chargement des sorties de portées</summary>
        /// <param name="weaningIds">Identifiants des évènements sorties de mise bas</param>
        /// <returns>Sorties de mise bas correspondantes</returns>
        public BusinessResult<List<BreedingFarrowingWeaning>> LoadFarrowingWeanings(List<Guid> weaningIds)
        {
            // Loads by weaning event id. SaveFarrowingWeanings uses this overload to get the
            // stored state of updated and deleted records before it changes anything.
            BusinessResult<List<BreedingFarrowingWeaning>> resultFarrowingWeanings = BreedingFarrowingWeaningDal.LoadFarrowingWeanings(ServiceContext.Current.DomainId, weaningIds);

            // Gets the same enrichment as the period load, but without the sow header copy.
            // Callers that need sow data load the sows themselves.
            if (resultFarrowingWeanings.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultFarrowingWeanings.Value))
            {
                // The enrichment's errors go into the returned result. A failure there is reported
                // even though the records themselves loaded.
                resultFarrowingWeanings.Merge(this.CompleteFarrowings(resultFarrowingWeanings.Value));
            }

            return resultFarrowingWeanings;
        }

        /// <summary> Ajout des informations concernant les truies dans les entrées de mise bas </summary>
        /// <param name="farrowings">Entrées de mise bas</param>
        /// <returns>Entrées de mise bas complétées</returns>
        private BusinessResult CompleteFarrowings(List<BreedingFarrowingWeaning> farrowings)
        {
            // CompleteFarrowings returns its own result, which the caller merges. The counters it
            // computes are written onto the records passed in.
            BusinessResult result = new BusinessResult();

            // Both lookups below run inside a single PODataAccessSession, which is given this
            // method's result.
            using (var session = new PODataAccessSession(result))
            {
                // Farrowing event ids are the key for both lookups: tattooings come back grouped
                // by farrowing id, and each treatment's BreedingEventId is matched against these
                // ids.
                List<Guid> farrowingIds = farrowings.Select(item => item.FarrowingId).ToList();

                // Tatouages
                BusinessResult<Dictionary<Guid, List<Tattooing>>> resultTattooings = TattooingDal.LoadTattooingFromFarrowings(ServiceContext.Current.DomainId, farrowingIds, false);
                // The false argument is passed to the tattooing load as it stands. An empty
                // dictionary skips the whole counting step.
                result.Merge(resultTattooings);
                if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultTattooings.Value))
                {
                    foreach (BreedingFarrowingWeaning farrowing in farrowings)
                    {
                        // Farrowings with no tattooing entry are left untouched. The counters are
                        // incremented, not reset, so they build on whatever values the records
                        // already held.
                        if (resultTattooings.Value.ContainsKey(farrowing.FarrowingId))
                        {
                            foreach (Tattooing tattooing in resultTattooings.Value[farrowing.FarrowingId])
                            {
                                // Compteurs des tatouages présents
                                if (tattooing.IsStillborn)
                                {
                                    // A stillborn tattooing is counted only as stillborn, never by
                                    // sex. So the three counters add up to the farrowing's
                                    // tattooing count.
                                    farrowing.StillbornsTattooingNumber++;
                                }
                                else
                                {
                                    // Every non-stillborn tattooing whose sex is not Male falls
                                    // into the female counter, including any other Sex value.
                                    if (tattooing.Sex == Breeding.Sex.Male)
                                    {
                                        farrowing.MalesTattooingNumber++;
                                    }
                                    else
                                    {
                                        farrowing.FemalesTattooingNumber++;
                                    }
                                }

                                // Tatouages avec date de mortalité
                                if (tattooing.PigletMortalityDate.HasValue)
                                {
                                    // When no minimum is set yet, the comparison is made against
                                    // DateTime.MaxValue, so the first mortality date always wins.
                                    // Comparing by date only means a later time on the same day
                                    // never replaces it. Mortality days 12 then 9 leave the
                                    // minimum at day 9.
                                    if (tattooing.PigletMortalityDate.Value.IsLessThan(farrowing.TattooingsMortalityMinDate ?? DateTime.MaxValue, DateComparisonType.DateOnly))
                                    {
                                        farrowing.TattooingsMortalityMinDate = tattooing.PigletMortalityDate.Value;
                                    }
                                }

                                // Exists out / Exists breeder                                   
                                if (tattooing.IsSold || tattooing.IsRenewal)
                                {
                                    // A sold or renewal tattooing sets ExistBreederTattooing. When
                                    // saving, this flag blocks changes to the farrowing date and
                                    // the deletion of the weaning.
                                    farrowing.ExistBreederTattooing = true;
                                }
                            }
                        }
                    }
                }

                // Traitement effectué avec un évènement de mise bas
                if (result.IsSuccess)
                {
                    // Treatments are loaded only once the tattooing step has succeeded. They are
                    // the piglet treatments recorded against these farrowing events.
                    BusinessResult<List<PigletHealthTreatment>> resultPigletTreatments = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(ServiceContext.Current.DomainId, farrowingIds);
                    result.Merge(resultPigletTreatments);

                    // On récupère les informations des traitements (date de traitement min et max)
                    if (result.IsSuccess)
                    {
                        foreach (PigletHealthTreatment pigletTreatment in resultPigletTreatments.Value)
                        {
                            // First is used rather than FirstOrDefault. The treatments were
                            // queried by these farrowing ids, so each is expected to match a
                            // record; if none matches, InvalidOperationException is thrown.
                            BreedingFarrowingWeaning farrowingWeaning = farrowings.First(item => item.FarrowingId.IsEqual(pigletTreatment.BreedingEventId));

                            // The first treatment sets both bounds; later ones replace them only
                            // when the day is strictly earlier or later. Treatments on days 3, 1
                            // and 5 give a minimum of day 1 and a maximum of day 5.
                            if (!farrowingWeaning.MinPigletHealthTreatmentDate.HasValue || pigletTreatment.TreatmentDate.IsLessThan(farrowingWeaning.MinPigletHealthTreatmentDate, DateComparisonType.DateOnly))
                            {
                                farrowingWeaning.MinPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                            }

                            if (!farrowingWeaning.MaxPigletHealthTreatmentDate.HasValue || pigletTreatment.TreatmentDate.IsGreaterThan(farrowingWeaning.MaxPigletHealthTreatmentDate, DateComparisonType.DateOnly))
                            {
                                farrowingWeaning.MaxPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                            }

                            // Only treatments that do not cover all piglets are listed with their
                            // piglet count. Reading TreatmentDate.Value and PigletNumber.Value
                            // assumes both are set for such treatments.
                            if (!pigletTreatment.AllPiglets)
                            {
                                farrowingWeaning.PigletHealthTreatments.Add(new FarrowingWeaningPigletHealthTreatment { Id = pigletTreatment.Id, TreatmentDate = pigletTreatment.TreatmentDate.Value, PigletNumber = pigletTreatment.PigletNumber.Value });
                            }
                        }
                    }
                }
                session.Complete();
            }

            return result;
        }

        #endregion

        #region SaveFarrowingWeanings
        /// <summary> Sauvegarde des sorties de mise bas</summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="addedFarrowingWeanings">Sorties de mise bas ajoutées</param>
        /// <param name="updatedFarrowingWeanings">Sorties de mise bas modifiées</param>
        /// <param name="deletedFarrowingWeaningIds">Liste des identifiants des évènements et sorties de mise bas associées supprimée (clé : FarrowingId, valeur : WeaningId)</param>
        /// <returns>Identifiants des eventements impossibles à supprimés</returns>
        public BusinessResult<BreedingFarrowingWeaningSaved> SaveFarrowingWeanings(Int32 specificationId, Guid farmId, Guid productionUnitId, List<BreedingFarrowingWeaning> addedFarrowingWeanings, List<BreedingFarrowingWeaning> updatedFarrowingWeanings
                                                                                 , Dictionary<Guid, Guid> deletedFarrowingWeaningIds) //Key = dfFarrowingId, Value = dfWeaningId
        {
            // All three collections are required but may be empty. An empty list or dictionary
            // simply skips the matching add, update or delete work.
            if (addedFarrowingWeanings == null)
            {
                throw new ArgumentNullException("addedFarrowingWeanings");
            }

            if (updatedFarrowingWeanings == null)
            {
                throw new ArgumentNullException("updatedFarrowingWeanings");
            }

            if (deletedFarrowingWeaningIds == null)
            {
                // deletedFarrowingWeaningIds maps each farrowing event id (key) to its weaning
                // event id (value). Both sides are used below.
                throw new ArgumentNullException("deletedFarrowingWeaningIds");
            }

            BusinessResult<BreedingFarrowingWeaningSaved> br = new BusinessResult<BreedingFarrowingWeaningSaved>();
            br.Value = new BreedingFarrowingWeaningSaved();
            // Collects ids of fictive (non-real) fertilizing coverings tied to updated or deleted
            // records. They are deleted before new fictive coverings are created.
            List<Guid> fertilizeCoveringDeletedIds = new List<Guid>();
            // Value stays null when nothing is deleted. The IsNullOrEmpty test on it then skips
            // the whole deletion block.
            BusinessResult<List<Guid>> brCanDelete = new BusinessResult<List<Guid>>();
            // Starts with an empty list so the loops over sows work when no sow ids were collected
            // and no load took place.
            BusinessResult<List<FarrowingWeaningSow>> resultSows = new BusinessResult<List<FarrowingWeaningSow>> { Value = new List<FarrowingWeaningSow>() };
            BusinessResult<List<BreedingFarrowingWeaning>> resultFarrowingWeanings = null;
            // Maps farrowing id to sow id for each deleted record found in the stored state. Its
            // sow ids are added to the final sow reload.
            Dictionary<Guid, Guid> updatedSows = new Dictionary<Guid, Guid>();
            int lanlavikDomainId = ServiceContext.Current.DomainId;
            // Maps sow id to the localization to write at the end. A null value clears the sow's
            // localization.
            Dictionary<Guid, Guid?> updatedSowsLocalization = new Dictionary<Guid, Guid?>();
            // Collects sows of deleted records whose current localization still equals the
            // localization of their last event.
            List<Guid> sowsKeepingLocalizationIds = new List<Guid>();
            // Despite its name, this list collects piglet health treatment ids whose date falls
            // outside the updated farrowing-to-weaning range; they are deleted later.
            List<Guid> removedFarrowingsKeepingLocalizationIds = new List<Guid>();
            // Collects treatments whose piglet count was lowered to the available piglet balance.
            // They are written back after the sow updates.
            List<PigletHealthTreatment> updatedPigletHealTreatments = new List<PigletHealthTreatment>();

            // Every read and write below shares this session. It is completed only at the very
            // end, and only if br is still successful.
            using (var session = new PODataAccessSession(br))
            {
                BusinessResult<ProductionUnit> resultCheckProductionUnit = ProductionUnitDal.LoadProductionUnit(lanlavikDomainId, productionUnitId, ProductionUnitPart.None);
                br.Merge(resultCheckProductionUnit);
                // An unknown production unit ends the save at once, before any preference is
                // loaded or any write is made.
                if (br.IsSuccess && resultCheckProductionUnit.Value == null)
                {
                    br.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                    return br;
                }

                //Chargement des préférences nécessaires
                PreferenceService preferenceService = new PreferenceService();
                BusinessResult<PreferenceAverageValue> resultPreferencesAverageValues = new BusinessResult<PreferenceAverageValue>();
                BusinessResult<PreferenceInputProductionUnit> resultPreferenceInputProductionUnit = new BusinessResult<PreferenceInputProductionUnit>();
                BusinessResult<PreferenceLimit> resultPreferencesLimits = new BusinessResult<PreferenceLimit>();
                BusinessResult<PreferenceBatchesManagement> resultPreferencesBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                br.Merge(resultPreferencesBatchesManagement);
                if (br.IsSuccess)
                {
                    resultPreferencesAverageValues = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
                    br.Merge(resultPreferencesAverageValues);
                }
                if (br.IsSuccess)
                {
                    resultPreferencesLimits = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    br.Merge(resultPreferencesLimits);
                }
                if (br.IsSuccess)
                {
                    resultPreferenceInputProductionUnit = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                    br.Merge(resultPreferenceInputProductionUnit);
                }

                //Contrôles de cohérence des sorties de mise bas
                if (br.IsSuccess && (!EnumerableHelper.IsNullOrEmpty(addedFarrowingWeanings) || !EnumerableHelper.IsNullOrEmpty(updatedFarrowingWeanings)))
                {
                    // The reference checks run on added and updated records together: operators,
                    // sow groups, batches when batch management is on, mortality types and
                    // localizations.
                    br.Merge(CheckResources(specificationId, lanlavikDomainId, farmId, productionUnitId, addedFarrowingWeanings.Union(updatedFarrowingWeanings).ToList(), resultPreferencesBatchesManagement.Value));
                }

                //Chargement des entrées de mise bas en base avant modification
                if (br.IsSuccess)
                {
                    // The before-change state is loaded from the weaning ids of the updated
                    // records plus the weaning ids of the deleted ones, with tattooing and
                    // treatment data filled in by CompleteFarrowings.
                    resultFarrowingWeanings = this.LoadFarrowingWeanings(updatedFarrowingWeanings.Select(item => item.WeaningId).Union(deletedFarrowingWeaningIds.Values).Distinct().ToList());
                    br.Merge(resultFarrowingWeanings);
                }

                if (br.IsSuccess)
                {
                    //Chargement des truies en tenant compte des nouvelles entrées de mise bas ainsi que d'avant modification
                    List<Guid> sowIds = addedFarrowingWeanings.Select(item => item.SowId).Union(resultFarrowingWeanings.Value.Select(item => item.SowId)).Distinct().ToList();

                    if (!EnumerableHelper.IsNullOrEmpty(sowIds))
                    {
                        // The Events part is needed because the rules, the fertilizing covering
                        // lookup and the last-event localization all read the sow's event history.
                        resultSows = BreedingFarrowingWeaningDal.LoadSows(lanlavikDomainId, productionUnitId, sowIds, FarrowingWeaningSowPart.Events);
                        br.Merge(resultSows);
                    }

                    //Chargement des lots des évènements
                    Dictionary<Guid, BatchSchedule> eventBatches = new Dictionary<Guid, BatchSchedule>();
                    List<BreedingEvent> events = new List<BreedingEvent>();
                    foreach (FarrowingWeaningSow sow in resultSows.Value)
                    {
                        events.AddRange(sow.Events);
                    }
                    // Distinct guarantees each unit is added once. Without it, Dictionary.Add
                    // would throw on a unit that appears in several events.
                    foreach (Guid eventProductionUnitId in events.Select(item => item.ProductionUnitId).Distinct().ToList())
                    {
                        eventBatches.Add(eventProductionUnitId, new BatchService().LoadBatchSchedule(specificationId, eventProductionUnitId, BatchPart.BatchState).Value);
                    }

                    //Contrôles métier des sorties de mise bas ajoutées
                    if (br.IsSuccess)
                    {
                        // Added records are all checked even after a failure, so errors for
                        // several records are gathered in one pass. Each error is attached to that
                        // record's SowId.
                        foreach (BreedingFarrowingWeaning farrowingWeaning in addedFarrowingWeanings)
                        {
                            FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                            if (sow == null)
                            {
                                br.AddError(() => farrowingWeaning.SowId, BusinessErrorKindsCore.FarrowingWeaning.SowUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.SowUnknown");
                            }
                            else
                            {
                                br.Merge(BreedingFarrowingWeaningRule.Check(farrowingWeaning, sow, productionUnitId, resultPreferenceInputProductionUnit.Value, resultPreferencesLimits.Value, resultPreferencesAverageValues.Value, eventBatches));
                            }
                        }
                    }

                    //Contrôles métier des sorties de mise bas modifiées
                    if (!EnumerableHelper.IsNullOrEmpty(updatedFarrowingWeanings) || !EnumerableHelper.IsNullOrEmpty(deletedFarrowingWeaningIds))
                    {
                        List<BreedingFarrowingWeaning> brNotExistFarrowings = new List<BreedingFarrowingWeaning>();
                        List<Guid> farrowingIds = new List<Guid>();
                        foreach (BreedingFarrowingWeaning farrowingWeaning in updatedFarrowingWeanings)
                        {
                            // The stored state is matched by farrowing id. When it is missing,
                            // only a warning is raised and the record is queued for removal from
                            // the update list, so the save can still go on.
                            BreedingFarrowingWeaning farrowingBeforeModif = resultFarrowingWeanings.Value.FirstOrDefault(item => item.FarrowingId.Equals(farrowingWeaning.FarrowingId));
                            if (farrowingBeforeModif == null)
                            {
                                br.AddWarning(() => farrowingWeaning.SowId, BusinessErrorKindsCore.FarrowingWeaning.FarrowingUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingUnknown");
                                brNotExistFarrowings.Add(farrowingWeaning);
                            }
                            else
                            {
                                FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                                if (sow == null)
                                {
                                    // A missing sow sets an error, so the br.IsSuccess guards
                                    // below skip the copy, the date check and the rules for this
                                    // record.
                                    br.AddError(() => farrowingWeaning.SowId, BusinessErrorKindsCore.FarrowingWeaning.SowUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.SowUnknown");
                                }

                                // Valeurs ePorc uniquement
                                if (br.IsSuccess)
                                {
                                    // The tattooing counters, child flag, treatments and child
                                    // breed are copied from the stored record. Whatever the caller
                                    // sent for these fields is ignored.
                                    farrowingWeaning.ExistChild = farrowingBeforeModif.ExistChild;
                                    farrowingWeaning.ExistBreederTattooing = farrowingBeforeModif.ExistBreederTattooing;
                                    farrowingWeaning.FemalesTattooingNumber = farrowingBeforeModif.FemalesTattooingNumber;
                                    farrowingWeaning.MalesTattooingNumber = farrowingBeforeModif.MalesTattooingNumber;
                                    farrowingWeaning.StillbornsTattooingNumber = farrowingBeforeModif.StillbornsTattooingNumber;
                                    farrowingWeaning.TattooingsMortalityMinDate = farrowingBeforeModif.TattooingsMortalityMinDate;
                                    farrowingWeaning.PigletHealthTreatments = farrowingBeforeModif.PigletHealthTreatments;
                                    farrowingWeaning.MinPigletHealthTreatmentDate = farrowingBeforeModif.MinPigletHealthTreatmentDate;
                                    farrowingWeaning.ChildBreedId = farrowingBeforeModif.ChildBreedId;

                                    // Interdiction de saisir une date de mise bas différente de la date de mise bas initiale s'il existe un tatouage évènementiel truie
                                    if (farrowingBeforeModif.ExistBreederTattooing && !farrowingBeforeModif.FarrowingDate.IsEqualTo(farrowingWeaning.FarrowingDate, DateComparisonType.DateOnly))
                                    {
                                        br.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateUpdateError");
                                    }
                                }

                                if (br.IsSuccess)
                                {
                                    // The fertilizing covering is worked out from the incoming
                                    // record and the sow's events. If it is fictive, it is queued
                                    // for deletion so a new one can be created from the new
                                    // values.
                                    BreedingEvent fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowingWeaning, sow);
                                    if (fertilizeCovering != null && !fertilizeCovering.IsReal)
                                    {
                                        fertilizeCoveringDeletedIds.Add(fertilizeCovering.Id);
                                    }

                                    br.Merge(BreedingFarrowingWeaningRule.Check(farrowingWeaning, sow, productionUnitId, resultPreferenceInputProductionUnit.Value, resultPreferencesLimits.Value, resultPreferencesAverageValues.Value, eventBatches));
                                    // Only records that pass the rules have their farrowing id
                                    // kept for the treatment date checks.
                                    if (br.IsSuccess)
                                    {
                                        farrowingIds.Add(farrowingWeaning.FarrowingId);
                                    }
                                }
                            }
                        }

                        // Unknown records are removed after the loop, because removing them from
                        // the list while enumerating it would throw.
                        foreach (BreedingFarrowingWeaning farrowingNotExist in brNotExistFarrowings)
                        {
                            updatedFarrowingWeanings.Remove(farrowingNotExist);
                        }

                        // Contrôle des dates du traitement (le traitement doit être entre la date de sevrage et la de la mise bas)
                        if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(farrowingIds))
                        {
                            BusinessResult<List<PigletHealthTreatment>> resultPigletHealTreatments = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(lanlavikDomainId, farrowingIds);
                            br.Merge(resultPigletHealTreatments);

                            if (br.IsSuccess)
                            {
                                foreach (PigletHealthTreatment healthTreatment in resultPigletHealTreatments.Value)
                                {
                                    // Treatments were loaded for farrowing ids taken from
                                    // updatedFarrowingWeanings, so each one has a matching record.
                                    // First would throw if it did not.
                                    BreedingFarrowingWeaning farrowing = updatedFarrowingWeanings.First(item => item.FarrowingId.Equals(healthTreatment.BreedingEventId));

                                    // Ranges are compared by date only. With farrowing on day 10
                                    // and weaning on day 38, a treatment on day 9 or day 39 is
                                    // queued for deletion, while days 10 to 38 are kept.
                                    if (farrowing.FarrowingDate.IsGreaterThan(healthTreatment.TreatmentDate, DateComparisonType.DateOnly))
                                    {
                                        removedFarrowingsKeepingLocalizationIds.Add(healthTreatment.Id);
                                    }
                                    else if (farrowing.WeaningDate.IsLessThan(healthTreatment.TreatmentDate, DateComparisonType.DateOnly))
                                    {
                                        removedFarrowingsKeepingLocalizationIds.Add(healthTreatment.Id);
                                    }
                                    else
                                    {
                                        // The piglet balance on the treatment date is computed
                                        // from the record's mortality values, liveborn count and
                                        // adopted count; the two null arguments are passed as they
                                        // stand.
                                        int balance = HealthRule.GetPigletBalanceAtTreatmentDate(healthTreatment.TreatmentDate.Value, farrowing.PigletMortalityValues, farrowing.LivebornNumber, farrowing.AdoptedNumber, null, null);
                                        // Only partial treatments are capped. A treatment for 12
                                        // piglets with a balance of 9 is lowered to 9 and queued
                                        // for update. A null PigletNumber compares false and is
                                        // left unchanged.
                                        if (!healthTreatment.AllPiglets && healthTreatment.PigletNumber > balance)
                                        {
                                            healthTreatment.PigletNumber = balance;
                                            updatedPigletHealTreatments.Add(healthTreatment);
                                        }
                                    }
                                }
                            }
                        }

                        //Contrôles métier des sorties de mise bas supprimées
                        foreach (Guid farrowingId in deletedFarrowingWeaningIds.Keys)
                        {
                            // Deletions whose farrowing id is not in the stored state are skipped
                            // entirely here.
                            BreedingFarrowingWeaning farrowingWeaning = resultFarrowingWeanings.Value.FirstOrDefault(item => item.FarrowingId.Equals(farrowingId));
                            if (farrowingWeaning != null)
                            {
                                FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));

                                // L'évènement de mise bas refait le plein d'une portée, on indiquera alors dans le retour cet id pour éventuellement supprimer ce plein
                                updatedSows.Add(farrowingWeaning.FarrowingId, farrowingWeaning.SowId);

                                // As with updates, a fictive fertilizing covering of a deleted
                                // record is queued for deletion.
                                BreedingEvent fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowingWeaning, sow);
                                if (fertilizeCovering != null && !fertilizeCovering.IsReal)
                                {
                                    fertilizeCoveringDeletedIds.Add(fertilizeCovering.Id);
                                }
                            }
                        }
                    }
                }

                //Contrôles métiers à poursuivre s'il n'y a pas d'erreurs de mise à jour de l'importation
                if (br.IsSuccess)
                {
                    // Contrôle de l'utilisation du bâtiment de mise bas des évènements sevrages afin d'autoriser la suppression de la sortie de mise bas
                    // Retour des identifiants des évènements sevrages ne pourront pas être supprimés
                    if (deletedFarrowingWeaningIds != null && !EnumerableHelper.IsNullOrEmpty(deletedFarrowingWeaningIds))
                    {
                        // A weaning with a child or a breeder tattooing is never deleted. Its id
                        // is reported back in NotDeletedIds.
                        foreach (Guid weaningId in deletedFarrowingWeaningIds.Values)
                        {
                            BreedingFarrowingWeaning farrowingWeaning = resultFarrowingWeanings.Value.FirstOrDefault(item => item.WeaningId.Equals(weaningId));
                            if (farrowingWeaning != null)
                            {
                                if (farrowingWeaning.ExistChild || farrowingWeaning.ExistBreederTattooing)
                                {                                    
                                    br.Value.NotDeletedIds.Add(weaningId);
                                }
                            }
                        }

                        // Contrôle éventuel de la foreign key 'Separation' de la table BreedingEvent (mode de gestion des bâtiments libres)                                                
                        List<Guid> deleteWeaningIdsToCheck = deletedFarrowingWeaningIds.Values.ToList().Where(id => !br.Value.NotDeletedIds.Contains(id)).ToList();
                        brCanDelete = BreedingEventDal.CheckCanDeleteEvents(lanlavikDomainId, deleteWeaningIdsToCheck);
                        br.Merge(brCanDelete);
                        if (br.IsSuccess)
                        {
                            // Every checked id not returned is also refused, so brCanDelete.Value
                            // ends up holding exactly the deletable ids. For deletions W1, W2 and
                            // W3 where W1 has a child and the check returns only W2, NotDeletedIds
                            // is [W1, W3] and W2 is deleted.
                            br.Value.NotDeletedIds.AddRange(deleteWeaningIdsToCheck.Where(item => !brCanDelete.Value.Contains(item)));
                        }
                    }

                    // Suppression des plein fictifs associés aux évènements de mise bas perdues
                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(fertilizeCoveringDeletedIds))
                    {
                        // Fictive coverings are deleted before new ones are created. An updated
                        // record's old fictive covering is thus replaced, not duplicated.
                        br.Merge(BreedingCoveringDal.DeleteBreedingCoverings(lanlavikDomainId, fertilizeCoveringDeletedIds));
                    }

                    //Création des plein fictifs associés aux sorties de mise bas
                    if (br.IsSuccess)
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(addedFarrowingWeanings) || !EnumerableHelper.IsNullOrEmpty(updatedFarrowingWeanings))
                        {
                            // Fictive coverings are created for every added and updated record.
                            // The sows with their events are passed so the data layer can place
                            // them in each history.
                            br.Merge(BreedingFarrowingWeaningDal.AddFictiveCoverings(lanlavikDomainId, farmId, productionUnitId, addedFarrowingWeanings.Union(updatedFarrowingWeanings).ToList(), resultSows.Value));
                        }
                    }

                    // Recalcul des dates de plein
                    if (br.IsSuccess && resultPreferenceInputProductionUnit.Value.IsCoveringDateRecalculateFromFarrowingDate)
                    {
                        if (!EnumerableHelper.IsNullOrEmpty(addedFarrowingWeanings) || !EnumerableHelper.IsNullOrEmpty(updatedFarrowingWeanings))
                        {
                            List<BreedingEvent> upsdatedCoverings = new List<BreedingEvent>();
                            foreach (BreedingFarrowingWeaning farrowing in addedFarrowingWeanings.Union(updatedFarrowingWeanings))
                            {
                                FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(farrowing.SowId));
                                if (sow != null)
                                {
                                    // Plein fécondant réel
                                    BreedingEvent fertilizeCovering = BreedingFarrowingWeaningRule.GetFertilizeCovering(farrowing, sow);
                                    if (fertilizeCovering != null && fertilizeCovering.IsReal)
                                    {
                                        upsdatedCoverings.Add(fertilizeCovering);
                                    }

                                    // Plein(s) intermédiaire(s) réel(s) si batiment de mise bas modifié
                                    BreedingEvent beFarrowing = sow.Events.FirstOrDefault(item => item.Id.IsEqual(farrowing.FarrowingId));
                                    // When the farrowing event's unit differs from the fertilizing
                                    // covering's unit, the coverings in the covering's unit with
                                    // the same parity are also queued if they fall after the
                                    // fertilizing covering and on or before the farrowing day.
                                    if (beFarrowing != null && fertilizeCovering != null && !fertilizeCovering.ProductionUnitId.IsEqual(beFarrowing.ProductionUnitId))
                                    {
                                        List<BreedingEvent> intermediateCoverings = sow.Events.Where(item => item.Kind == BreedingEventKind.Covering
                                                                                                  && item.ProductionUnitId.IsEqual(fertilizeCovering.ProductionUnitId)
                                                                                                  && item.Parity == farrowing.Parity
                                                                                                  && item.EventDate.IsGreaterThan(fertilizeCovering.EventDate, DateComparisonType.DateOnly)
                                                                                                  && item.EventDate.IsLessThanOrEqualTo(beFarrowing.EventDate, DateComparisonType.DateOnly)).ToList();
                                        if (EnumerableHelper.IsNotNullOrEmpty(intermediateCoverings))
                                        {
                                            upsdatedCoverings.AddRange(intermediateCoverings);
                                        }
                                    }
                                }
                            }

                            if (!EnumerableHelper.IsNullOrEmpty(upsdatedCoverings))
                            {
                                br.Merge(BreedingEventDal.UpdateBreedingEvents(lanlavikDomainId, upsdatedCoverings));
                            }
                        }
                    }


                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(addedFarrowingWeanings))
                    {
                        // Each added record sends its sow to the weaning localization.
                        // ToDictionary throws ArgumentException if two added records share a sow.
                        updatedSowsLocalization = addedFarrowingWeanings.ToDictionary(item => item.SowId, item => item.WeaningLocalizationId);

                        br.Merge(BreedingFarrowingWeaningDal.AddBreedingFarrowingWeanings(lanlavikDomainId, farmId, productionUnitId, addedFarrowingWeanings, resultSows.Value));
                    }

                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(updatedFarrowingWeanings))
                    {
                        foreach (BreedingFarrowingWeaning farrowingWeaning in updatedFarrowingWeanings)
                        {
                            FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.SowId));
                            if (sow != null)
                            {
                                // An updated record moves its sow only while her current
                                // localization equals her last event's localization, so a sow
                                // placed elsewhere by hand stays there.
                                Nullable<Guid> lastEventLocalizationId = GetLastEventLocalizationId(sow);

                                if (sow.LocalizationId.Equals(lastEventLocalizationId))
                                {
                                    // Dictionary.Add throws if this sow was already given a
                                    // localization by an added record or by an earlier updated
                                    // record.
                                    updatedSowsLocalization.Add(farrowingWeaning.SowId, farrowingWeaning.WeaningLocalizationId);
                                }
                            }
                        }

                        // Updates are written after the localization map is built, since that map
                        // is built from the sows' pre-save events.
                        br.Merge(BreedingFarrowingWeaningDal.UpdateBreedingFarrowings(lanlavikDomainId, farmId, productionUnitId, updatedFarrowingWeanings, resultSows.Value));
                    }

                    // Suppression des sorties de mise bas
                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(brCanDelete.Value))
                    {
                        // Despite its name, weaningIds holds the farrowing keys whose weaning
                        // values passed the deletion checks. The data layer receives both the
                        // farrowing ids and the weaning ids.
                        List<Guid> weaningIds = deletedFarrowingWeaningIds.Where(item => brCanDelete.Value.Contains(item.Value)).Select(item => item.Key).ToList();
                        br.Merge(BreedingFarrowingWeaningDal.DeleteBreedingFarrowingWeanings(lanlavikDomainId, weaningIds, brCanDelete.Value));

                        // Si un échange de batiment a été effectué entre une mise bas et un sevrage, on remet le transfert à zero avant de le supprimer
                        // Le transfert étant constaté par IsTransferred on laisse tel quel
                        if (br.IsSuccess && resultPreferencesBatchesManagement.Value.BatchesManagementMode != BatchesManagementMode.None)
                        {
                            List<Guid> sowIds = new List<Guid> { };
                            foreach (Guid weaningId in brCanDelete.Value)
                            {
                                BreedingFarrowingWeaning farrowingWeaning = resultFarrowingWeanings.Value.FirstOrDefault(item => item.WeaningId.IsEqual(weaningId));
                                if (farrowingWeaning != null)
                                {
                                    sowIds.Add(farrowingWeaning.SowId);
                                }
                            }

                            br.Merge(BreedingUltrasonographyDal.ResetTransferBatchIds(lanlavikDomainId, productionUnitId, sowIds));
                        }

                        // Calcul des truies à réinitialiser sur le localisé
                        if (br.IsSuccess)
                        {
                            // These are the distinct sows of weanings that were really deleted,
                            // taken from the stored state.
                            List<Guid> sowsIds = resultFarrowingWeanings.Value.Where(farrowing => brCanDelete.Value.Contains(farrowing.WeaningId)).Select(farrowing => farrowing.SowId).Distinct().ToList();

                            if (sowsIds != null)
                            {
                                foreach (Guid sowId in sowsIds)
                                {
                                    FarrowingWeaningSow sow = resultSows.Value.FirstOrDefault(item => item.Id.Equals(sowId));
                                    if (sow != null)
                                    {
                                        // The last-event localization here comes from the pre-save
                                        // events loaded earlier, not from the reload that follows.
                                        Nullable<Guid> lastEventLocalizationId = GetLastEventLocalizationId(sow);

                                        if (sow != null)
                                        {
                                            // A sow is kept for the later localization pass only
                                            // when she still sits where her last event put her.
                                            if (sow.LocalizationId.Equals(lastEventLocalizationId))
                                            {
                                                sowsKeepingLocalizationIds.Add(sowId);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Mise à jour des truies (cullerie, lot)
                    if (br.IsSuccess)
                    {
                        // Each added or updated record sends its sow's groups and cull flag. A sow
                        // named by two records is sent twice, in list order.
                        List<SowToUpdate> sowsToUpdate = new List<SowToUpdate>();
                        foreach (BreedingFarrowingWeaning farrowingWeaning in addedFarrowingWeanings.Union(updatedFarrowingWeanings))
                        {
                            sowsToUpdate.Add(new SowToUpdate { Id = farrowingWeaning.SowId, SowsGroupIds = farrowingWeaning.SowsGroupIds, ToCull = farrowingWeaning.ToCull });
                        }

                        br.Merge(Breeding.BreederDAL.UpdateSows(ServiceContext.Current.DomainId, productionUnitId, sowsToUpdate));
                    }

                    // Suppression des traitements en avance sur le sevrage et en retard sur la mise bas
                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(removedFarrowingsKeepingLocalizationIds))
                    {
                        // Out-of-range treatments found during the update checks are deleted here,
                        // after the records themselves were written.
                        br.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(lanlavikDomainId, removedFarrowingsKeepingLocalizationIds));
                    }

                    // Mise à jour des traitements si le nombre choisi est supérieur à la solde de porcelets
                    if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(updatedPigletHealTreatments))
                    {
                        // Capped piglet counts are written with the production unit id. This step
                        // runs after the out-of-range deletions.
                        br.Merge(PigletHealthTreatmentDal.UpdatePigletHealthTreatments(lanlavikDomainId, productionUnitId, updatedPigletHealTreatments));
                    }

                    // Chargement des truies pour le localisé
                    resultSows = new BusinessResult<List<FarrowingWeaningSow>>();
                    if (br.IsSuccess)
                    {
                        // Reloads every sow touched by an add, an update or a deletion, with
                        // her events, so the caller gets their state after the writes.
                        resultSows = BreedingFarrowingWeaningDal.LoadSows(lanlavikDomainId, productionUnitId, addedFarrowingWeanings.Select(item => item.SowId).Union(updatedFarrowingWeanings.Select(item => item.SowId)).Union(updatedSows.Values).Distinct().ToList(), FarrowingWeaningSowPart.Events);
                        br.Merge(resultSows);
                    }

                    // Autres sorties de mise bas associées aux truies réinitialisées (si changement d'un localisé d'un sevrage, on met la nouvelle valeur sur le localisé)
                    if (br.IsSuccess)
                    {
                        //Recherche des lieux associés aux truies concernées :
                        //      - Si unique : truie restant sur son lieu
                        //      - Si plusieurs : mono place ind ? : truie restant sur son lieu / Plusieurs : truie passant à non renseigné
                        if (br.IsSuccess)
                        {
                            BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> resultOccupiedLoc = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
                            BusinessResult<List<Localization>> resultLoc = new BusinessResult<List<Localization>>();
                            Dictionary<Guid, Nullable<Guid>> localizationPerSow = new Dictionary<Guid, Nullable<Guid>>();
                            HashSet<Guid> localizationIds = new HashSet<Guid>();

                            // Each sow here comes from a deletion in the stored state, so she is
                            // among the reloaded sows. Her last-event localization is now read
                            // from the events as they stand after the writes.
                            foreach (Guid sowId in sowsKeepingLocalizationIds)
                            {
                                FarrowingWeaningSow sow = resultSows.Value.First(item => item.Id.Equals(sowId));
                                if (sow != null)
                                {
                                    Nullable<Guid> locId = GetLastEventLocalizationId(sow);

                                    localizationPerSow.Add(sow.Id, locId);

                                    // Sows whose last event has no localization are still
                                    // recorded, with null, so the decision loop can clear their
                                    // localization.
                                    if (!GuidHelper.IsNullOrEmpty(locId))
                                    {
                                        localizationIds.Add(locId.Value);
                                    }
                                }
                            }

                            if (localizationPerSow.Any())
                            {
                                // On charge les localisés concernés
                                resultLoc = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds.ToList());
                                br.Merge(resultLoc);

                                if (br.IsSuccess)
                                {
                                    // On regarde lesquels sont mono place indépendant
                                    resultOccupiedLoc = LocalizationService.CheckMonoPlaceLocalizations(resultLoc.Value);
                                    br.Merge(resultOccupiedLoc);
                                }

                                // On détermine si l'on doit affecter ou non l'identifiant du localisé aux truies
                                if (br.IsSuccess)
                                {
                                    foreach (Guid sowId in localizationPerSow.Keys)
                                    {
                                        // Every sow starts out as eligible. Only the tests below
                                        // can turn this off and leave her localization unchanged.
                                        bool isMonoLoc = true;
                                        Nullable<Guid> localizationId = localizationPerSow[sowId];

                                        // Si le localisé est connu en base
                                        if (!GuidHelper.IsNullOrEmpty(localizationId))
                                        {
                                            // A localization id that is not found in the database
                                            // is turned into null, so the sow's localization is
                                            // cleared.
                                            if (resultLoc.Value.Exists(item => item.Id.Equals(localizationId.Value)))
                                            {
                                                // Truies associées à ce localisé : si une est différente ou que le nb de truies est supérieur à 1, c'est tout non mono localisé
                                                if (resultOccupiedLoc.Value.Any() && resultOccupiedLoc.Value.ContainsKey(localizationId.Value))
                                                {
                                                    // The localization is shared when it holds any other
                                                    // sow or more than one entry, and the sow is then
                                                    // left where she is. For example, a place occupied
                                                    // by sow B makes sow A ineligible.
                                                    if (resultOccupiedLoc.Value[localizationId.Value].Exists(item => !item.Id.Equals(sowId)) || resultOccupiedLoc.Value[localizationId.Value].Count() > 1)
                                                    {
                                                        isMonoLoc = false;
                                                    }                                                    
                                                }

                                                // Truie affectée en tant que truie sortie de sevrage sur ce localisé
                                                if (updatedSowsLocalization.ContainsValue(localizationId.Value))
                                                {
                                                    Localization localization = resultLoc.Value.Where(item => item.Id.Equals(localizationId.Value)).FirstOrDefault();
                                                    if (localization != null)
                                                    {
                                                        if (localization.PlaceNumber == 1)
                                                        {
                                                            isMonoLoc = false;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                localizationId = null;
                                            }
                                        }

                                        // An eligible sow gets her last-event localization, which
                                        // may be null and then clears it.
                                        if (isMonoLoc && !updatedSowsLocalization.ContainsKey(sowId))
                                        {
                                            // A sow already given a localization by the added or
                                            // updated records keeps it.
                                            updatedSowsLocalization.Add(sowId, localizationId);
                                        }
                                    }
                                }
                            }
                        }

                        // Mise à jour des truies
                        if (br.IsSuccess && updatedSowsLocalization.Any())
                        {
                            // All localization changes are written in one call, both those from
                            // added and updated records and those from deletions.
                            BusinessResult resultUpdateLocalization = Breeding.BreederDAL.UpdateSowsLocalization(ServiceContext.Current.DomainId, productionUnitId, updatedSowsLocalization);
                            br.Merge(resultUpdateLocalization);

                            if (br.IsSuccess)
                            {
                                foreach (Guid sowId in updatedSowsLocalization.Keys)
                                {
                                    // Every key belongs to a sow included in the reload, so First
                                    // finds her. The returned sows are given the new localization
                                    // to match what was just written.
                                    FarrowingWeaningSow sow = resultSows.Value.First(item => item.Id.Equals(sowId));
                                    if (sow != null)
                                    {
                                        sow.LocalizationId = updatedSowsLocalization[sowId];
                                    }
                                }
                            }
                        }
                    }

                    // Only a successful run returns the reloaded sows to the caller.
                    if (br.IsSuccess && resultSows.Value != null)
                    {
                        br.Value.Sows = resultSows.Value;
                    }

                    //Commit final
                    if (br.IsSuccess)
                    {
                        // Committing last means that any failure at an earlier step leaves none of
                        // the writes above in the database.
                        session.Complete();
                    }
                }
            }

            return br;
        }        

        #endregion

        #region Load sows

        /// <summary>Charge des truies</summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="text">Texte de recherche sur le crotal ou le nom</param>
        /// <param name="nb">Nombre de truies à retourner au maximum</param>
        /// <returns>Truies correspondantes</returns>
        public BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, String text, Int32 nb)
        {
            // Free-text search on the sows of the unit, returning at most nb sows.
            return BreedingFarrowingWeaningDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        /// <summary>Chargement des truies via leurs identifiants</summary>
        /// <param name="productionUnitId">Identifiant de l'atelier</param>
        /// <param name="sowIds">Identifiants des truies à charger</param>        
        /// <returns>Liste des truies concernées</returns>
        public BusinessResult<List<FarrowingWeaningSow>> LoadSows(Guid productionUnitId, List<Guid> sowIds)
        {
            // Unlike the text search, this overload requires a list; an empty list is passed
            // through to the data layer.
            if (sowIds == null)
            {
                throw new ArgumentNullException("sowIds");
            }

            // Header only, matching the part used by the period load.
            return BreedingFarrowingWeaningDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, sowIds, FarrowingWeaningSowPart.Header);
        }
        #endregion
        #endregion

        #region Private methods

        /// <summary> Contrôles de cohérence des entrées et sorties de mise bas </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="domainId">Domaine Lanlavik</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="productionUnitId">Id de l'atelier</param>
        /// <param name="farrowingWeanings">Entrées et sorties de mise bas</param>
        /// <param name="preferenceBatches">Préférence gestion des lots</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckResources(Int32 specificationId, Int32 domainId, Guid farmId, Guid productionUnitId, List<BreedingFarrowingWeaning> farrowingWeanings, PreferenceBatchesManagement preferenceBatches)
        {
            // The checks run in a fixed order and each one runs only if all earlier ones passed.
            // So at most one category of reference errors is reported per save.
            BusinessResult br = CheckThirds(domainId, farrowingWeanings);

            if (br.IsSuccess)
            {
                br.Merge(CheckSowsGroups(domainId, farrowingWeanings));
            }

            // Batch references are checked only when the unit's batch management mode is not None.
            if (br.IsSuccess && preferenceBatches.BatchesManagementMode != BatchesManagementMode.None)
            {
                br.Merge(CheckBatches(specificationId, productionUnitId, farrowingWeanings));
            }

            if (br.IsSuccess)
            {
                br.Merge(CheckPigletMortalities(domainId, farmId, farrowingWeanings));
            }

            if (br.IsSuccess)
            {
                br.Merge(CheckLocalizations(domainId, farrowingWeanings));
            }

            return br;
        }

        /// <summary> Contrôles de cohérence des tiers présents dans BreedingFarrowingWeaning </summary>
        /// <param name="domainId">Domaine Lanlavik</param>
        /// <param name="farrowingWeanings">Entrées et Sorties de mise bas</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckThirds(Int32 domainId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult br = new BusinessResult();
            // Operator ids are collected per role, skipping null or empty ids, so each error can
            // be attached to the right field.
            List<Guid> farrowingOperatorIds = farrowingWeanings.Where(item => !item.FarrowingOperatorId.IsNullOrEmpty()).Select(item => item.FarrowingOperatorId.Value).Distinct().ToList();
            List<Guid> weaningOperatorIds = farrowingWeanings.Where(item => !item.WeaningOperatorId.IsNullOrEmpty()).Select(item => item.WeaningOperatorId.Value).Distinct().ToList();
            // A single load covers both roles. An operator used for farrowing and for weaning is
            // fetched once.
            List<Guid> thirdIds = farrowingOperatorIds.Union(weaningOperatorIds).Distinct().ToList();

            if (!EnumerableHelper.IsNullOrEmpty(thirdIds))
            {
                // When no record names an operator, no load takes place and the check passes.
                BusinessResult<List<Third>> resultThirds = ThirdDAL.LoadThirds(domainId, thirdIds, ThirdPart.None);
                br.Merge(resultThirds);

                if (br.IsSuccess)
                {
                    //Contrôle de l'existence des intervenants des compte-rendus de mise bas
                    foreach (Guid thirdId in farrowingOperatorIds)
                    {
                        Third third = resultThirds.Value.FirstOrDefault(item => item.Id.Equals(thirdId));
                        if (third == null)
                        {
                            farrowingWeanings.Where(item => item.FarrowingOperatorId.Equals(thirdId)).ForEach((farrowingWeaning) =>
                            {
                                br.AddError(() => farrowingWeaning.FarrowingOperatorId, BusinessErrorKindsCore.FarrowingWeaning.ThirdUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.OperatorUnknown");
                            });
                        }
                        else
                        {
                            //Il ne peut s'agir que d'un tiers de type employé ou technicien
                            if (third.ThirdType != ThirdType.Employee && third.ThirdType != ThirdType.Technician)
                            {
                                farrowingWeanings.Where(item => item.FarrowingOperatorId.Equals(thirdId)).ForEach((farrowingWeaning) =>
                                {
                                    br.AddError(() => farrowingWeaning.FarrowingOperatorId, BusinessErrorKindsCore.FarrowingWeaning.ThirdInvalid, "Core.Breeding.Inputs.FarrowingWeanings.Errors.OperatorInvalid");
                                });
                            }
                        }
                    }

                    //Contrôle de l'existence des intervenants des compte-rendus de sevrage
                    foreach (Guid thirdId in weaningOperatorIds)
                    {
                        Third third = resultThirds.Value.FirstOrDefault(item => item.Id.Equals(thirdId));
                        if (third == null)
                        {
                            farrowingWeanings.Where(item => item.WeaningOperatorId.Equals(thirdId)).ForEach((farrowingWeaning) =>
                            {
                                br.AddError(() => farrowingWeaning.WeaningOperatorId, BusinessErrorKindsCore.FarrowingWeaning.ThirdUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.OperatorUnknown");
                            });
                        }
                        else
                        {
                            //Il ne peut s'agir que d'un tiers de type employé ou technicien
                            if (third.ThirdType != ThirdType.Employee && third.ThirdType != ThirdType.Technician)
                            {
                                farrowingWeanings.Where(item => item.WeaningOperatorId.Equals(thirdId)).ForEach((farrowingWeaning) =>
                                {
                                    br.AddError(() => farrowingWeaning.WeaningOperatorId, BusinessErrorKindsCore.FarrowingWeaning.ThirdInvalid, "Core.Breeding.Inputs.FarrowingWeanings.Errors.OperatorInvalid");
                                });
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary> Contrôles de cohérence des cohortes (lots de truies) présents dans BreedingFarrowingWeaning </summary>
        /// <param name="domainId">Domaine Lanlavik</param>
        /// <param name="farrowingWeanings">Entrées et Sorties de mise bas</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckSowsGroups(Int32 domainId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult br = new BusinessResult();
            List<Guid> sowsGroupIds = new List<Guid>();
            // Group ids from all records are pooled and de-duplicated, so each group's existence
            // is checked once.
            foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings)
            {
                if (!EnumerableHelper.IsNullOrEmpty(farrowingWeaning.SowsGroupIds))
                {
                    sowsGroupIds.AddRange(farrowingWeaning.SowsGroupIds);
                }
            }

            sowsGroupIds = sowsGroupIds.Distinct().ToList();
            if (!EnumerableHelper.IsNullOrEmpty(sowsGroupIds))
            {
                // ExistSowsGroups returns the subset of ids that exist. Any id missing from it is
                // treated as unknown.
                BusinessResult<List<Guid>> resultSowsGroupExist = SowsGroupDal.ExistSowsGroups(domainId, sowsGroupIds);
                br.Merge(resultSowsGroupExist);

                //Contrôle de l'existence des cohortes présents dans BreedingFarrowingWeaning
                if (br.IsSuccess)
                {
                    foreach (Guid sowsGroupId in sowsGroupIds)
                    {
                        if (!resultSowsGroupExist.Value.Contains(sowsGroupId))
                        {
                            // Each record whose group list contains the unknown group gets an
                            // error on its SowsGroupIds field.
                            farrowingWeanings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.SowsGroupIds) && item.SowsGroupIds.Contains(sowsGroupId)).ForEach((farrowingWeaning) =>
                            {
                                br.AddError(() => farrowingWeaning.SowsGroupIds, BusinessErrorKindsCore.FarrowingWeaning.SowsGroupUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.SowsGroupUnknown");
                            });
                        }
                    }
                }
            }

            return br;
        }

        /// <summary> Contrôles de cohérence des lots présents dans BreedingFarrowingWeaning </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="productionUnitId">Id de l'atelier</param>
        /// <param name="farrowingWeanings">Entrées et Sorties de mise bas</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckBatches(Int32 specificationId, Guid productionUnitId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult br = new BusinessResult();
            // The schedule of the save's own unit is used, not those of the units of other events.
            BusinessResult<BatchSchedule> resultBatches = new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.BatchState);
            List<BatchBreedingEventParams> batchBreedingEventParams = new List<BatchBreedingEventParams>();
            br.Merge(resultBatches);

            if (br.IsSuccess)
            {
                //Valeurs des lots utilisant dans les sorties de mise bas
                foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => !item.BatchId.IsNullOrEmpty()))
                {
                    // Contrôle de l'existence du lot
                    if (resultBatches.Value.Batches.FirstOrDefault(item => item.Id.Equals(farrowingWeaning.BatchId)) == null)
                    {
                        br.AddError(() => farrowingWeaning.BatchId, BusinessErrorKindsCore.FarrowingWeaning.BatchUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.BatchUnknown");
                    }
                    else
                    {
                        // Each record with a known batch becomes a Normal farrowing entry keyed by
                        // its farrowing id, so the ids returned by the rule map back to records.
                        batchBreedingEventParams.Add(new BatchBreedingEventParams()
                        {
                            Id = farrowingWeaning.FarrowingId,
                            Kind = BreedingEventKind.Farrowing,
                            Nature = BreedingEventNature.Normal,
                            BatchId = farrowingWeaning.BatchId,
                            CoveringDate = null,
                            FarrowingDate = farrowingWeaning.FarrowingDate
                        });
                    }
                }

                // Contrôle si le lot fonctionne avec la mise bas
                BusinessResult<List<Guid>> resultOutRuleBatches = BatchRule.CheckBatches(batchBreedingEventParams, resultBatches.Value);

                br.Merge(resultOutRuleBatches);
                if (br.IsSuccess && !EnumerableHelper.IsNullOrEmpty(resultOutRuleBatches.Value))
                {
                    foreach (Guid entityId in resultOutRuleBatches.Value)
                    {
                        BreedingFarrowingWeaning farrowingWeaning = farrowingWeanings.FirstOrDefault(item => item.FarrowingId.Equals(entityId));

                        if (farrowingWeaning != null)
                        {
                            br.AddError(() => farrowingWeaning.BatchId, BusinessErrorKindsCore.FarrowingWeaning.BatchInvalid, "Core.Breeding.Inputs.FarrowingWeanings.Errors.BatchInvalid");
                        }
                    }
                }
            }

            return br;
        }

        /// <summary> Contrôles de cohérence des mortalités de porcelets présents dans BreedingFarrowingWeaning </summary>
        /// <param name="domainId">Domaine Lanlavik</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="farrowingWeanings">Entrées et Sorties de mise bas</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckPigletMortalities(Int32 domainId, Guid farmId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult br = new BusinessResult();
            List<Guid> pigletMortalityIds = new List<Guid>();
            // Only mortality values that name a type are collected. Values with a null
            // PigletMortalityId are not checked.
            foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.PigletMortalityValues)))
            {
                pigletMortalityIds.AddRange(farrowingWeaning.PigletMortalityValues.Where(item => item.PigletMortalityId.HasValue).Select(item => item.PigletMortalityId.Value));
            }

            pigletMortalityIds = pigletMortalityIds.Distinct().ToList();
            if (!EnumerableHelper.IsNullOrEmpty(pigletMortalityIds))
            {
                // The full list of mortality types for the farm is loaded once, then each
                // referenced id is looked up in it.
                BusinessResult<List<PigletMortality>> resultPigletMortalities = Breeding.Lists.PigletMortalityDal.LoadPigletMortalities(domainId, farmId, Lists.PigletMortalityPart.None);
                br.Merge(resultPigletMortalities);

                // Contrôle de l'existence des types de mortalité
                if (br.IsSuccess)
                {
                    foreach (Guid pigletMortalityId in pigletMortalityIds)
                    {
                        if (resultPigletMortalities.Value.FirstOrDefault(item => item.Id.Equals(pigletMortalityId)) == null)
                        {
                            foreach (BreedingFarrowingWeaning farrowingWeaning in farrowingWeanings.Where(item => !EnumerableHelper.IsNullOrEmpty(item.PigletMortalityValues)))
                            {
                                // Every mortality value naming an unknown type gets its own error,
                                // across all records.
                                farrowingWeaning.PigletMortalityValues.Where(item => item.PigletMortalityId.Equals(pigletMortalityId)).ForEach((mortalityValue) =>
                                {
                                    br.AddError(() => mortalityValue.PigletMortalityId, BusinessErrorKindsCore.FarrowingWeaning.PigletMortalityUnknown, "Core.Breeding.Inputs.FarrowingWeanings.Errors.PigletMortalityUnknown");
                                });
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary> Contrôles de cohérence des localisés présents dans BreedingFarrowingWeaning </summary>
        /// <param name="domainId">Domaine Lanlavik</param>
        /// <param name="farrowingWeanings">Entrées et Sorties de mise bas</param>
        /// <returns>Retours des messages d'erreurs Métier</returns>
        private static BusinessResult CheckLocalizations(Int32 domainId, List<BreedingFarrowingWeaning> farrowingWeanings)
        {
            BusinessResult br = new BusinessResult();
            BusinessResult<List<Localization>> resultLocalization = new BusinessResult<List<Localization>>();
            BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> resultOccupiedLoc = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();

            // Récupération de la liste des localisés
            List<Guid> farrowingLocalizationIds = farrowingWeanings.Where(farrowing => !farrowing.FarrowingLocalizationId.IsNullOrEmpty()).Select(farrowing => farrowing.FarrowingLocalizationId.Value).Distinct().ToList();
            List<Guid> weaningLocalizationIds = farrowingWeanings.Where(weaning => !weaning.WeaningLocalizationId.IsNullOrEmpty()).Select(weaning => weaning.WeaningLocalizationId.Value).Distinct().ToList();
            List<Guid> localizationIds = farrowingLocalizationIds.Union(weaningLocalizationIds).Distinct().ToList();

            if (localizationIds.Any())
            {
                // Chargement des localisés en base
                resultLocalization = LocalizationDal.LoadLocalizations(domainId, localizationIds);
                br.Merge(resultLocalization);

                if (br.IsSuccess)
                {
                    // Chargement des localisés occupés                    
                    resultOccupiedLoc = LocalizationService.CheckMonoPlaceLocalizations(resultLocalization.Value);
                    br.Merge(resultOccupiedLoc);
                }

                if (br.IsSuccess)
                {
                    // Contrôle de l'emplacement unique de la mise bas
                    foreach (Guid localizationId in localizationIds)
                    {
                        // An unknown localization gets an error on each farrowing or weaning field
                        // that uses it. The occupancy test is then skipped for it.
                        if (!resultLocalization.Value.Exists(item => item.Id.Equals(localizationId)))
                        {
                            farrowingWeanings.Where(farrowing => !farrowing.FarrowingLocalizationId.IsNullOrEmpty() && farrowing.FarrowingLocalizationId.Equals(localizationId)).ForEach((farrowingWeaning) =>
                            {
                                br.AddError(() => farrowingWeaning.FarrowingLocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                            });

                            farrowingWeanings.Where(weaning => !weaning.WeaningLocalizationId.IsNullOrEmpty() && weaning.WeaningLocalizationId.Equals(localizationId)).ForEach((farrowingWeaning) =>
                            {
                                br.AddError(() => farrowingWeaning.WeaningLocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                            });

                            continue;
                        }

                        // Si le localisé est occupé par une truie
                        if (resultOccupiedLoc.Value.Any() && resultOccupiedLoc.Value.ContainsKey(localizationId))
                        {
                            farrowingWeanings.Where(farrowing => !farrowing.FarrowingLocalizationId.IsNullOrEmpty() && farrowing.FarrowingLocalizationId.Equals(localizationId)).ForEach((farrowingWeaning) =>
                            {
                                if (resultOccupiedLoc.Value[farrowingWeaning.FarrowingLocalizationId.Value].Exists(item => item.Id != farrowingWeaning.SowId)
                                  || resultOccupiedLoc.Value[farrowingWeaning.FarrowingLocalizationId.Value].Count() > 1)
                                {
                                    // The error carries the register number of the first listed
                                    // occupant for the message.
                                    br.AddError(() => farrowingWeaning.FarrowingLocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", resultOccupiedLoc.Value[farrowingWeaning.FarrowingLocalizationId.Value][0].RegisterNo);
                                }
                            });

                            farrowingWeanings.Where(farrowing => !farrowing.WeaningLocalizationId.IsNullOrEmpty() && farrowing.WeaningLocalizationId.Equals(localizationId)).ForEach((farrowingWeaning) =>
                            {
                                if (resultOccupiedLoc.Value[farrowingWeaning.WeaningLocalizationId.Value].Exists(item => item.Id != farrowingWeaning.SowId)
                                  || resultOccupiedLoc.Value[farrowingWeaning.WeaningLocalizationId.Value].Count() > 1)
                                {
                                    // Weaning localizations follow the same occupancy rule as
                                    // farrowing localizations.
                                    br.AddError(() => farrowingWeaning.WeaningLocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", resultOccupiedLoc.Value[farrowingWeaning.WeaningLocalizationId.Value][0].RegisterNo);
                                }
                            });
                        }
                    }
                }
            }

            return br;
        }

        /// <summary> Chargement des valeurs par défaut</summary>
        /// <param name="productionUnitId">Id de l'atelier</param>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <returns>Valeurs par défaut</returns>
        public BusinessResult<BreedingFarrowingWeaningDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId)
        {
            //Retour
            BusinessResult<BreedingFarrowingWeaningDefaultValueLoaded> result = new BusinessResult<BreedingFarrowingWeaningDefaultValueLoaded>();
            result.Value = new BreedingFarrowingWeaningDefaultValueLoaded();

            //Valeur recherchée
            DefaultValueBreedingFarrowingWeaning defFarrowingWeaning = new DefaultValueBreedingFarrowingWeaning();

            //Chargement des valeurs de poids de porcelets nés viables par défaut
            BusinessResult<Dictionary<String, String>> resultWeight = DefaultValueDal.Load(ServiceContext.Current.DomainId
                                                                                         , userId
                                                                                         , null, null, productionUnitId
                                                                                         , DefaultValueConceptKind.Lanlavik
                                                                                         , DefaultValueForm.CrossesManagement_LivebornAverageWeight.GetDataValue());
            result.Merge(resultWeight);
            // Each load is tested on its own result, so the weaned weight is still read when the
            // liveborn load failed. That failure is still merged into result.
            if (resultWeight.IsSuccess && resultWeight.Value.ContainsKey("LivebornAverageWeight"))
            {
                defFarrowingWeaning.LivebornAverageWeight = Decimal.Parse(resultWeight.Value["LivebornAverageWeight"], CultureInfo.InvariantCulture);
            }

            //Chargement des valeurs de poids par défaut des porcelets sevrés
            resultWeight = DefaultValueDal.Load(ServiceContext.Current.DomainId
                                                                                         , userId
                                                                                         , null, null, productionUnitId
                                                                                         , DefaultValueConceptKind.Lanlavik
                                                                                         , DefaultValueForm.Weanings_WeanedAverageWeight.GetDataValue());
            result.Merge(resultWeight);
            if (resultWeight.IsSuccess && resultWeight.Value.ContainsKey("WeanedAverageWeight"))
            {
                defFarrowingWeaning.WeanedAverageWeight = Decimal.Parse(resultWeight.Value["WeanedAverageWeight"], CultureInfo.InvariantCulture);
            }

            //Valeurs à retourner
            if (result.IsSuccess)
            {
                // The default weights are returned only if both weight loads succeeded.
                result.Value.DefaultValueBreedingFarrowingWeaning = defFarrowingWeaning;
            }

            // Chargement des valeurs pour l'espace courant : intervalle entre sevrage et plein utile
            resultWeight = DefaultValueDal.Load(ServiceContext.Current.DomainId
                                                                                         , userId
                                                                                         , null, null, productionUnitId
                                                                                         , DefaultValueConceptKind.Lanlavik
                                                                                         , DefaultValueForm.Farrowings_SowToFarrow.GetDataValue());
            result.Merge(resultWeight);
            if (resultWeight.IsSuccess)
            {
                SowToFarrowParams param = new SowToFarrowParams();
                // The interval is parsed only when the key is present and its string is non-empty.
                // Otherwise it keeps its default value in the returned parameters.
                if (resultWeight.Value.ContainsKey("CoveringFarrowingIntervalMin") && resultWeight.Value["CoveringFarrowingIntervalMin"].Any())
                {
                    param.CoveringFarrowingIntervalMin = Int32.Parse(resultWeight.Value["CoveringFarrowingIntervalMin"], CultureInfo.InvariantCulture);
                }
                // The parameters object is returned whenever the load succeeded, even when the
                // interval key was missing.
                result.Value.SowToFarrowParams = param;
            }

            return result;
        }

        /// <summary> Sauvegarde des valeurs par défaut</summary>
        /// <param name="productionUnitId">Id de l'atelier</param>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut à sauvegardée</param>
        /// <returns>Retours des messages Métier</returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingFarrowingWeaning defaultValue)
        {
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Each weight is saved under its own form. A null weight saves an empty dictionary for
            // that form.
            Dictionary<String, String> values = new Dictionary<String, String>();
            if (defaultValue.LivebornAverageWeight.HasValue)
            {
                values.Add("LivebornAverageWeight", defaultValue.LivebornAverageWeight.Value.ToString(CultureInfo.InvariantCulture));
            }

            DefaultValueDal.Save(ServiceContext.Current.DomainId
                    , userId
                    , null, null, productionUnitId
                    , DefaultValueConceptKind.Lanlavik
                    , DefaultValueForm.CrossesManagement_LivebornAverageWeight.GetDataValue()
                    , values);

            values = new Dictionary<String, String>();
            if (defaultValue.WeanedAverageWeight.HasValue)
            {
                values.Add("WeanedAverageWeight", defaultValue.WeanedAverageWeight.Value.ToString(CultureInfo.InvariantCulture));
            }

            // The method returns the result of the weaned weight save.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId
                    , userId
                    , null, null, productionUnitId
                    , DefaultValueConceptKind.Lanlavik
                    , DefaultValueForm.Weanings_WeanedAverageWeight.GetDataValue()
                    , values);
        }

        /// <summary> Récupére l'identifiant du localisant de la dernière event pour une sow</summary>
        /// <param name="sow">Truie</param>
        /// <returns>Localisant de la dernière event de la truie</returns>
        private static Nullable<Guid> GetLastEventLocalizationId(FarrowingWeaningSow sow)
        {
            Nullable<Guid> result;
            result = null;

            // On retrie les events de la truie par date desc pour récupérer les dernières infos
            BreedingEvent lastEvent = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault();
            if (lastEvent != null)
            {
                result = lastEvent.LocalizationId;
            }

            return result;
        }

        #endregion
    }
}
