/*
 * Handles farrowing records: it lists sows due to farrow, loads recorded farrowings with tattooing
 * counts, piglet treatment data and sow-level groups and cull flags, and saves added, updated and
 * deleted farrowings together. SaveFarrowings works inside one data session: it loads preferences,
 * checks referenced resources, reloads existing farrowings and sows, runs rule checks, then writes
 * coverings, farrowings, sows, treatments and locations, each step gated on the result staying
 * successful. Every DAL call takes its domain from ServiceContext.Current. Two per-user default
 * forms round-trip: LoadSowsToFarrow and SaveDefaultValue write them, and LoadDefaultValues reads
 * both back.
 */
namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    #region namespaces

    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Common.DefaultValues;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Filters;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
    using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Health;

    #endregion namespaces

    /// <summary>
    /// Services gérant les mises bas liées à la Reproduction
    /// </summary>
    public class BreedingFarrowingService : ServiceBase, IBreedingFarrowingService
    {
        /// <summary>
        /// Charge les truies à mettre bas
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">Identifiant de la SP</param>
        /// <param name="filter">Filtre sur les truies à charger</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Liste des truies à mettre bas validée avec erreurs métier, warnings ou messages</returns>
        public BusinessResult<List<SowToFarrow>> LoadSowsToFarrow(Guid userId, Guid productionUnitId, SowToFarrowParams filter, DateTime today)
        {
            // The filter is read below for CoveringFarrowingIntervalMin and passed to the DAL, so
            // a null filter is rejected before any load runs.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }
            // The domain comes from ServiceContext.Current rather than from a parameter. Every DAL
            // call in this class takes it the same way, so all reads and writes use the caller's
            // current domain.
            BusinessResult<List<SowToFarrow>> br = BreedingFarrowingDal.LoadSowsToFarrow(ServiceContext.Current.DomainId, productionUnitId, filter, today);
            // The filter is stored as a default only after a successful load, so a failing query
            // leaves the user's stored options as they were.
            if (br.IsSuccess)
            {
                // The key written here is read back by LoadDefaultValues under the same form and
                // parsed with int.Parse. When the filter has no minimum, the dictionary stays
                // empty and is saved as is.
                Dictionary<string, string> option = new Dictionary<string, string>();
                if (filter.CoveringFarrowingIntervalMin.HasValue)
                {
                    // Converting with InvariantCulture matches the invariant int.Parse in
                    // LoadDefaultValues. For example, a minimum of 110 is stored as the text 110
                    // and read back as 110, whatever the server culture.
                    option.Add("CoveringFarrowingIntervalMin", Convert.ToString(filter.CoveringFarrowingIntervalMin, System.Globalization.CultureInfo.InvariantCulture));
                }
                // LoadDefaultValues reads this form with the same domain, user, two nulls,
                // production unit, Manual kind and form value, so the two calls must be kept in
                // step for the stored filter to be found again.
                DefaultValueDal.Save(
                    ServiceContext.Current.DomainId,
                    userId,
                    null,
                    null,
                    productionUnitId,
                    DefaultValueConceptKind.Manual,
                    EnumHelper.GetDataValue(DefaultValueForm.BreedingFarrowingSowsProcessing),
                    option
                );
            }
            return br;
        }

        /// <summary>
        /// Charge les informations des truies renseignées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de la SP</param>
        /// <param name="text">Texte recherché (boucle ou numéro de registre)</param>
        /// <param name="nb">Nb résultats retournés</param>
        /// <returns>Informations des truies validées avec erreurs métier, warnings ou messages</returns>
        public BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, string text, int nb)
        {
            // Passes straight to the DAL. Unlike the id-based overload, no FarrowingSowPart flags
            // are given, so which parts of each sow are filled depends on this DAL overload.
            return BreedingFarrowingDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, text, nb);
        }

        /// <summary>
        /// Charge les informations des truies spécifiées
        /// </summary>
        /// <param name="productionUnitId">Identifiant de la SP</param>
        /// <param name="sowIds">Liste des Id des truies recherchées</param>
        /// <returns>Informations des truies validées avec erreurs métier, warnings ou messages</returns>
        public BusinessResult<List<FarrowingSow>> LoadSows(Guid productionUnitId, List<Guid> sowIds)
        {
            // sowIds is handed on to the DAL as the list of sows to load, so a null list is
            // refused here with the parameter name.
            if (sowIds == null)
            {
                throw new ArgumentNullException("sowIds");
            }
            // Events and Covering are requested. LoadFarrowings and the final reload in
            // SaveFarrowings use the same combination, so callers get sows filled alike from every
            // path.
            return BreedingFarrowingDal.LoadSows(ServiceContext.Current.DomainId, productionUnitId, sowIds, FarrowingSowPart.Events | FarrowingSowPart.Covering);
        }

        /// <summary>
        /// Charge les mises bas
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'élevage</param>
        /// <param name="filter">Filtre des mises bas</param>
        /// <returns>Mises bas chargées validées avec erreurs métier, warnings ou messages</returns>
        public BusinessResult<BreedingFarrowingLoaded> LoadFarrowings(Guid productionUnitId, FilterPeriod filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The result value is created up front so that later blocks can assign Farrowings and
            // Sows without null checks. It is returned even when the load fails.
            BusinessResult<BreedingFarrowingLoaded> br = new BusinessResult<BreedingFarrowingLoaded>();
            br.Value = new BreedingFarrowingLoaded();

            BusinessResult<List<BreedingFarrowing>> brLoadFarrowings = BreedingFarrowingDal.LoadFarrowings(ServiceContext.Current.DomainId, productionUnitId, filter);
            // The load outcome is merged into br. Each following block is gated on br.IsSuccess,
            // so a failed load skips completion and the sow lookup.
            br.Merge(brLoadFarrowings);

            // Completion is skipped for an empty list, so no tattooing or treatment query runs
            // with no ids.
            if (br.IsSuccess && brLoadFarrowings.Value.IsNotNullOrEmpty())
            {
                br.Value.Farrowings = brLoadFarrowings.Value;
                // CompleteFarrowings changes the same BreedingFarrowing objects held in
                // br.Value.Farrowings in place, adding tattooing counts and treatment data to
                // them.
                br.Merge(CompleteFarrowings(br.Value.Farrowings));
            }

            // br.IsSuccess is tested again so that a failure inside CompleteFarrowings also stops
            // the sow load.
            if (br.IsSuccess && br.Value.Farrowings.IsNotNullOrEmpty())
            {
                // Distinct keeps one id per sow. Three farrowings of two sows give two ids and a
                // single DAL call.
                List<Guid> sowIds = br.Value.Farrowings.Select(item => item.SowId).Distinct().ToList();

                BusinessResult<List<FarrowingSow>> brLoadSows = BreedingFarrowingDal.LoadSows(
                    ServiceContext.Current.DomainId,
                    productionUnitId,
                    sowIds,
                    FarrowingSowPart.Events | FarrowingSowPart.Covering
                );
                br.Merge(brLoadSows);

                if (br.IsSuccess)
                {
                    br.Value.Sows = brLoadSows.Value;
                    // Each farrowing takes its sow's current SowsGroupIds and ToCull.
                    // SaveFarrowings later writes these two fields back to the sow from the
                    // submitted farrowings, so this copy and that write form a pair.
                    foreach (BreedingFarrowing farrowing in br.Value.Farrowings)
                    {
                        // The sow list is scanned once per farrowing. A farrowing whose sow is not
                        // among the returned sows keeps the group and cull values it already had.
                        FarrowingSow sow = br.Value.Sows.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                        if (sow != null)
                        {
                            farrowing.SowsGroupIds = sow.SowsGroupIds;
                            farrowing.ToCull = sow.ToCull;
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Charge les mises bas à partir de leur Id
        /// </summary>
        /// <param name="farrowingIds">Liste des Id des mises bas</param>
        /// <returns>Mises bas chargées validées avec erreurs métier, warnings ou messages</returns>
        public BusinessResult<List<BreedingFarrowing>> LoadFarrowings(List<Guid> farrowingIds)
        {
            // SaveFarrowings calls this overload with the union of updated and deleted ids, which
            // is empty when the save holds only additions.
            BusinessResult<List<BreedingFarrowing>> brLoadFarrowings = BreedingFarrowingDal.LoadFarrowings(ServiceContext.Current.DomainId, farrowingIds);

            // Completion is merged into the load result itself. A completion error is therefore
            // reported on the same result that still carries the loaded list.
            if (brLoadFarrowings.IsSuccess && brLoadFarrowings.Value.IsNotNullOrEmpty())
            {
                brLoadFarrowings.Merge(CompleteFarrowings(brLoadFarrowings.Value));
            }

            return brLoadFarrowings;
        }

        /// <summary>
        /// Complète les mises bas
        /// </summary>
        /// <param name="farrowings">Mises bas</param>
        /// <returns>Résultat métier</returns>
        private BusinessResult CompleteFarrowings(List<BreedingFarrowing> farrowings)
        {
            // session.Complete runs at the end whatever br holds, and only reads happen inside
            // this session.
            BusinessResult br = new BusinessResult();
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                // Repères Boucles
                List<Guid> farrowingIds = farrowings.Select(item => item.Id).ToList();
                // Tattooings come back grouped by farrowing id. A farrowing with no entry in the
                // dictionary is passed over by the ContainsKey test below.
                BusinessResult<Dictionary<Guid, List<Tattooing>>> brTattooings = TattooingDal.LoadTattooingFromFarrowings(ServiceContext.Current.DomainId, farrowingIds, false);
                br.Merge(brTattooings);

                if (br.IsSuccess && brTattooings.Value.IsNotNullOrEmpty())
                {
                    foreach (BreedingFarrowing farrowing in farrowings)
                    {
                        if (brTattooings.Value.ContainsKey(farrowing.Id))
                        {
                            foreach (Tattooing tattooing in brTattooings.Value[farrowing.Id])
                            {
                                // Each tattooing is counted in exactly one bucket: stillborn
                                // first, whatever its sex, then male, then all others as female.
                                // Two stillborn males and three live females give stillborn 2,
                                // male 0, female 3.
                                if (tattooing.IsStillborn)
                                {
                                    farrowing.StillbornsTattooingNumber++;
                                }
                                else if (tattooing.Sex == Sex.Male)
                                {
                                    farrowing.MalesTattooingNumber++;
                                }
                                else
                                {
                                    // Verrat --> considéré comme une femelle
                                    farrowing.FemalesTattooingNumber++;
                                }

                                // Keeps the earliest piglet mortality date among all tattooings of
                                // the farrowing.
                                if (tattooing.PigletMortalityDate.HasValue)
                                {
                                    // An unset minimum is read as DateTime.MaxValue, so the first
                                    // mortality date always wins. With mortalities on day 5 and
                                    // then day 3, the minimum becomes day 5 and then day 3.
                                    if (tattooing.PigletMortalityDate.Value.IsLessThan(farrowing.TattooingsMortalityMinDate.GetValueOrDefault(DateTime.MaxValue)))
                                    {
                                        farrowing.TattooingsMortalityMinDate = tattooing.PigletMortalityDate.Value;
                                    }
                                }

                                // A single sold or renewal tattooing is enough to set the flag.
                                // SaveFarrowings then refuses any change to that farrowing's date.
                                if (tattooing.IsSold || tattooing.IsRenewal)
                                {
                                    farrowing.ExistBreederTattooing = true;
                                }
                            }
                        }
                    }
                }

                // Soins
                if (br.IsSuccess)
                {
                    BusinessResult<List<PigletHealthTreatment>> brLoadPigletHealthTreatments = PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(ServiceContext.Current.DomainId, farrowingIds);
                    br.Merge(brLoadPigletHealthTreatments);

                    if (br.IsSuccess)
                    {
                        // Treatments are loaded for the same farrowingIds list, so each
                        // BreedingEventId matches one of the farrowings and First finds it.
                        foreach (PigletHealthTreatment pigletTreatment in brLoadPigletHealthTreatments.Value)
                        {
                            BreedingFarrowing farrowing = farrowings.First(item => item.Id.IsEqual(pigletTreatment.BreedingEventId));
                            // Keeps the earliest treatment date across all treatments of the
                            // farrowing, whether or not they cover all piglets.
                            if (!farrowing.MinPigletHealthTreatmentDate.HasValue || pigletTreatment.TreatmentDate.IsLessThan(farrowing.MinPigletHealthTreatmentDate))
                            {
                                farrowing.MinPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                            }

                            // Only partial treatments are listed on the farrowing with their
                            // piglet count; AllPiglets treatments affect only the minimum date.
                            // TreatmentDate and PigletNumber are read with .Value, which throws
                            // InvalidOperationException if either is unset.
                            if (!pigletTreatment.AllPiglets)
                            {
                                farrowing.PigletHealthTreatments.Add(
                                    new FarrowingPigletHealthTreatment()
                                    {
                                        Id = pigletTreatment.Id,
                                        TreatmentDate = pigletTreatment.TreatmentDate.Value,
                                        PigletNumber = pigletTreatment.PigletNumber.Value
                                    }
                                );
                            }
                        }
                    }
                }

                session.Complete();
            }

            return br;
        }

        /// <summary>
        /// Sauvegarde les mises bas
        /// </summary>
        /// <param name="specificationId">Id du paramétrage</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="productionUnitId">Id de la SP</param>
        /// <param name="addedFarrowings">Mises bas ajoutées</param>
        /// <param name="updatedFarrowings">Mises bas modifiées</param>
        /// <param name="deletedFarrowingIds">Id des mises bas supprimées</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult<BreedingFarrowingSaved> SaveFarrowings(
            int specificationId,
            Guid farmId,
            Guid productionUnitId,
            List<BreedingFarrowing> addedFarrowings,
            List<BreedingFarrowing> updatedFarrowings,
            List<Guid> deletedFarrowingIds)
        {
            // All three lists are required even when empty. Each empty list simply means nothing
            // to do for that kind of change.
            if (addedFarrowings == null)
            {
                throw new ArgumentNullException("addedFarrowings");
            }
            if (updatedFarrowings == null)
            {
                throw new ArgumentNullException("updatedFarrowings");
            }
            if (deletedFarrowingIds == null)
            {
                throw new ArgumentNullException("deletedFarrowingIds");
            }

            // Variables retournées
            BusinessResult<BreedingFarrowingSaved> br = new BusinessResult<BreedingFarrowingSaved>();
            // NotDeletedIds tells the caller which deletions were refused, and Sows carries the
            // reloaded sows after a successful save.
            br.Value = new BreedingFarrowingSaved();

            // Variables/objets métiers
            List<Guid> eventToDeleteIds = new List<Guid>();
            // brCanDelete starts with no Value. The delete block near the end therefore sees
            // nothing to delete when no deletion was submitted or checked.
            BusinessResult<List<Guid>> brCanDelete = new BusinessResult<List<Guid>>();
            // brSows and brFarrowings stay null until loaded. brFarrowings is loaded once the
            // resource checks pass; brSows is loaded only when at least one sow id is found.
            BusinessResult<List<FarrowingSow>> brSows = null;
            BusinessResult<List<BreedingFarrowing>> brFarrowings = null;
            // Maps each deleted farrowing to its sow, so that those sows are included in the final
            // reload.
            Dictionary<Guid, Guid> deletedSowIdByFarrowingIds = new Dictionary<Guid, Guid>();

            int domainId = ServiceContext.Current.DomainId;
            // Maps a sow id to the location the sow should get. Added farrowings fill it first,
            // then updated ones, then sows of deleted farrowings, and it is written in one call
            // near the end.
            Dictionary<Guid, Guid?> updatedLocalizationBySowId = new Dictionary<Guid, Guid?>();
            // Sows of deleted farrowings whose location still matches their latest event. Their
            // location is recomputed after the delete and the reload.
            List<Guid> updatedSowIds = new List<Guid>();
            // Treatments of updated farrowings dated before the new farrowing date are collected
            // here for deletion.
            List<Guid> pigletHealthTreatmentsToDeleteIds = new List<Guid>();
            // Partial treatments whose piglet count exceeds the new piglet balance are capped and
            // collected here for update.
            List<PigletHealthTreatment> pigletHealthTreatmentsToUpdate = new List<PigletHealthTreatment>();

            // Every write below shares this session. session.Complete is reached only at the very
            // end and only while br is successful, so any failing step leaves the session
            // uncompleted.
            using (PODataAccessSession session = new PODataAccessSession(br))
            {
                BusinessResult<ProductionUnit> brLoadProductionUnit = ProductionUnitDal.LoadProductionUnit(
                    domainId,
                    productionUnitId,
                    ProductionUnitPart.None
                );
                br.Merge(brLoadProductionUnit);
                // A successful load that returns no production unit is turned into an error. The
                // early return leaves the session without calling Complete.
                if (br.IsSuccess && brLoadProductionUnit.Value == null)
                {
                    br.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                    return br;
                }

                // Chargement des préférences nécessaires
                PreferenceService preferenceService = new PreferenceService();
                BusinessResult<PreferenceAverageValue> brLoadAverageValuePreference = new BusinessResult<PreferenceAverageValue>();
                BusinessResult<PreferenceInputProductionUnit> brLoadPreferenceInputProductionUnit = new BusinessResult<PreferenceInputProductionUnit>();
                BusinessResult<PreferenceLimit> brLoadPreferenceBreedingLimit = new BusinessResult<PreferenceLimit>();
                BusinessResult<PreferenceBatchesManagement> brLoadPreferenceBatchesManagement = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
                br.Merge(brLoadPreferenceBatchesManagement);
                if (br.IsSuccess)
                {
                    brLoadAverageValuePreference = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitId);
                    br.Merge(brLoadAverageValuePreference);
                }
                if (br.IsSuccess)
                {
                    brLoadPreferenceBreedingLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                    br.Merge(brLoadPreferenceBreedingLimit);
                }
                if (br.IsSuccess)
                {
                    brLoadPreferenceInputProductionUnit = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                    br.Merge(brLoadPreferenceInputProductionUnit);
                }

                // Checker les ressources liées
                if (br.IsSuccess && (addedFarrowings.IsNotNullOrEmpty() || updatedFarrowings.IsNotNullOrEmpty()))
                {
                    br.Merge(
                        CheckResources(
                            specificationId,
                            domainId,
                            farmId,
                            productionUnitId,
                            addedFarrowings.Union(updatedFarrowings).ToList(),
                            brLoadPreferenceBatchesManagement.Value
                        )
                    );
                }

                // Récupération des mises bas
                if (br.IsSuccess)
                {
                    // Existing farrowings are reloaded through LoadFarrowings, so they come with
                    // tattooing counts and treatments. Distinct loads only once an id that is both
                    // updated and deleted.
                    brFarrowings = LoadFarrowings(
                        updatedFarrowings.Select(item => item.Id).Union(deletedFarrowingIds).Distinct().ToList()
                    );
                    br.Merge(brFarrowings);
                }

                // Vérification
                if (br.IsSuccess)
                {
                    // Récupération des truies impactées
                    List<Guid> sowIds = addedFarrowings.Select(item => item.SowId).Union(
                        brFarrowings.Value.Select(item => item.SowId)
                    ).Distinct().ToList();
                    // Only Events are requested. These events, from before any write, feed the
                    // rule checks, the fertilizing covering lookup and the location comparisons
                    // below.
                    if (!sowIds.IsNullOrEmpty())
                    {
                        brSows = BreedingFarrowingDal.LoadSows(domainId, productionUnitId, sowIds, FarrowingSowPart.Events);
                        br.Merge(brSows);
                    }

                    Dictionary<Guid, BatchSchedule> batchSchedules = new Dictionary<Guid, BatchSchedule>();
                    List<BreedingEvent> events = new List<BreedingEvent>();

                    // Récupération des événements des truies pour vérification prochaine lutte
                    if (brSows != null && brSows.Value != null)
                    {
                        foreach (FarrowingSow sow in brSows.Value)
                        {
                            events.AddRange(sow.Events);
                        }
                    }

                    // Batch schedules are loaded for each production unit that appears in the
                    // sows' events, not only the current one. They are keyed by unit id for
                    // BreedingFarrowingRule.Check.
                    List<Guid> productionUnitIds = events.Select(item => item.ProductionUnitId).Distinct().ToList();
                    BatchService batchService = new BatchService();

                    // Récupération des bandes
                    foreach (Guid pid in productionUnitIds)
                    {
                        batchSchedules.Add(pid, batchService.LoadBatchSchedule(specificationId, pid, BatchPart.Batches).Value);
                    }

                    // Vérification des mises bas à créer
                    if (br.IsSuccess)
                    {
                        // A non-empty addedFarrowings puts its sow ids into sowIds, so brSows has
                        // been loaded before this loop reads it.
                        foreach (BreedingFarrowing farrowing in addedFarrowings)
                        {
                            FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                            // A missing sow is reported on SowId and the rule check is skipped for
                            // that farrowing. The loop still checks the remaining added
                            // farrowings.
                            if (sow == null)
                            {
                                br.AddError(() => farrowing.SowId, BusinessErrorKindsCore.Farrowing.SowUnknown, "Core.Breeding.Inputs.Farrowings.Errors.SowUnknown");
                                continue;
                            }
                            br.Merge(
                                BreedingFarrowingRule.Check(
                                    farrowing,
                                    sow,
                                    productionUnitId,
                                    brLoadPreferenceInputProductionUnit.Value,
                                    brLoadPreferenceBreedingLimit.Value,
                                    brLoadAverageValuePreference.Value,
                                    batchSchedules,
                                    false
                                )
                            );
                        }
                    }

                    // Vérification des mises bas à modifier
                    if (updatedFarrowings.IsNotNullOrEmpty() || deletedFarrowingIds.IsNotNullOrEmpty())
                    {
                        // Updated farrowings that no longer exist are gathered here and removed
                        // after the loop. Removing them from updatedFarrowings while enumerating
                        // it would throw InvalidOperationException.
                        List<BreedingFarrowing> farrowingsToRemove = new List<BreedingFarrowing>();
                        // Holds the ids of updated farrowings that passed every check. Only their
                        // piglet treatments are re-examined below.
                        List<Guid> pigletHealthTreatmentBreedingEventIds = new List<Guid>();
                        foreach (BreedingFarrowing farrowing in updatedFarrowings)
                        {
                            BreedingFarrowing farrowingFound = brFarrowings.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.Id));
                            // An unknown updated farrowing is reported with AddWarning rather than
                            // AddError and dropped from the update. The rest of the save goes on
                            // without it.
                            if (farrowingFound == null)
                            {
                                br.AddWarning(() => farrowing.SowId, BusinessErrorKindsCore.Farrowing.FarrowingUnknown, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingUnknown");
                                farrowingsToRemove.Add(farrowing);
                                continue;
                            }

                            FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                            // A missing sow adds an error but does not skip the farrowing. The
                            // IsSuccess gates that follow then stop the copy and the rule check.
                            if (sow == null)
                            {
                                br.AddError(() => farrowing.SowId, BusinessErrorKindsCore.Farrowing.SowUnknown, "Core.Breeding.Inputs.Farrowings.Errors.SowUnknown");
                            }

                            // This gate reads the result built up so far. Once any earlier
                            // farrowing has failed, later farrowings skip the copy and the checks.
                            if (br.IsSuccess)
                            {
                                // Sauvegarde des repères
                                farrowing.ExistChild = farrowingFound.ExistChild;
                                farrowing.ExistBreederTattooing = farrowingFound.ExistBreederTattooing;
                                farrowing.FemalesTattooingNumber = farrowingFound.FemalesTattooingNumber;
                                farrowing.MalesTattooingNumber = farrowingFound.MalesTattooingNumber;
                                farrowing.StillbornsTattooingNumber = farrowingFound.StillbornsTattooingNumber;
                                farrowing.TattooingsMortalityMinDate = farrowingFound.TattooingsMortalityMinDate;
                                farrowing.PigletHealthTreatments = farrowingFound.PigletHealthTreatments;
                                farrowing.MinPigletHealthTreatmentDate = farrowingFound.MinPigletHealthTreatmentDate;
                                farrowing.ChildBreedId = farrowingFound.ChildBreedId;
                                // Once a piglet of this farrowing has been sold or kept for
                                // renewal, its date is frozen: any change to the farrowing date
                                // raises FarrowingDateInvalid.
                                if (farrowingFound.ExistBreederTattooing && !farrowingFound.FarrowingDate.IsEqualTo(farrowing.FarrowingDate))
                                {
                                    br.AddError(() => farrowing.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid, "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateUpdateError");
                                }
                            }

                            if (br.IsSuccess)
                            {
                                // The fertilizing covering is looked up on the events from before
                                // the save. When it is not real, its id is queued so that it is
                                // deleted before fictive coverings are added.
                                BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);
                                if (fertilizeCovering != null && !fertilizeCovering.IsReal)
                                {
                                    eventToDeleteIds.Add(fertilizeCovering.Id);
                                }

                                br.Merge(
                                    BreedingFarrowingRule.Check(
                                        farrowing,
                                        sow,
                                        productionUnitId,
                                        brLoadPreferenceInputProductionUnit.Value,
                                        brLoadPreferenceBreedingLimit.Value,
                                        brLoadAverageValuePreference.Value,
                                        batchSchedules,
                                        false
                                    )
                                );

                                if (br.IsSuccess)
                                {
                                    // The id is kept only if the rule check left br successful, so
                                    // failed farrowings never reach the treatment adjustment.
                                    pigletHealthTreatmentBreedingEventIds.Add(farrowing.Id);
                                }
                            }
                        }

                        // Sortir les mises bas impossible à modifier de la liste des mises bas à modifier
                        foreach (BreedingFarrowing farrowingToRemove in farrowingsToRemove)
                        {
                            // After this removal, updatedFarrowings holds only farrowings that
                            // exist in storage. Every later write and lookup relies on that.
                            updatedFarrowings.Remove(farrowingToRemove);
                        }

                        // Treatments are reloaded only for farrowings that passed every check, and
                        // only when there is at least one.
                        if (br.IsSuccess && pigletHealthTreatmentBreedingEventIds.IsNotNullOrEmpty())
                        {
                            BusinessResult<List<PigletHealthTreatment>> brLoadPigletHealthTreatments =
                                PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainId, pigletHealthTreatmentBreedingEventIds);
                            br.Merge(brLoadPigletHealthTreatments);

                            if (br.IsSuccess)
                            {
                                foreach (PigletHealthTreatment healthTreatment in brLoadPigletHealthTreatments.Value)
                                {
                                    // pigletHealthTreatmentBreedingEventIds holds only ids still
                                    // in updatedFarrowings, so First always finds a match.
                                    BreedingFarrowing farrowing = updatedFarrowings.First(item => item.Id.IsEqual(healthTreatment.BreedingEventId));

                                    // A treatment dated before the new farrowing date no longer
                                    // fits and is queued for deletion. Moving a farrowing from day
                                    // 10 to day 12 deletes a treatment on day 11.
                                    if (farrowing.FarrowingDate.IsGreaterThan(healthTreatment.TreatmentDate))
                                    {
                                        // Delel
                                        pigletHealthTreatmentsToDeleteIds.Add(healthTreatment.Id);
                                    }
                                    else
                                    {
                                        // Update
                                        // Calcul du nb de porcelets restants
                                        int nb = HealthRule.GetPigletBalanceAtTreatmentDate(
                                            healthTreatment.TreatmentDate.Value,
                                            farrowing.PigletMortalityValues,
                                            farrowing.LivebornNumber,
                                            farrowing.AdoptedNumber,
                                            null,
                                            null
                                        );

                                        // Only partial treatments are capped. A treatment of 10
                                        // piglets with a balance of 8 is lowered to 8 and queued;
                                        // one of 6 is left alone; AllPiglets treatments are never
                                        // changed here.
                                        if (!healthTreatment.AllPiglets && healthTreatment.PigletNumber > nb)
                                        {
                                            healthTreatment.PigletNumber = nb;
                                            pigletHealthTreatmentsToUpdate.Add(healthTreatment);
                                        }
                                    }
                                }
                            }
                        }

                        // Vérification des mises bas à supprimer
                        foreach (Guid farrowingId in deletedFarrowingIds)
                        {
                            BreedingFarrowing farrowing = brFarrowings.Value.FirstOrDefault(item => item.Id.IsEqual(farrowingId));
                            if (farrowing != null)
                            {
                                FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                                deletedSowIdByFarrowingIds.Add(farrowing.Id, farrowing.SowId);
                                BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);
                                if (fertilizeCovering != null && !fertilizeCovering.IsReal)
                                {
                                    eventToDeleteIds.Add(fertilizeCovering.Id);
                                }
                            }
                        }
                    }
                }

                // Vérification des mises bas à supprimer
                if (br.IsSuccess && deletedFarrowingIds.IsNotNullOrEmpty())
                {
                    foreach (Guid farrowingId in deletedFarrowingIds)
                    {
                        BreedingFarrowing farrowing = brFarrowings.Value.FirstOrDefault(item => item.Id.IsEqual(farrowingId));
                        // Ids not found among the loaded farrowings are not refused here and go on
                        // to the DAL check.
                        if (farrowing != null && !BreedingFarrowingRule.CanDeleteFarrowing(farrowing))
                        {
                            br.Value.NotDeletedIds.Add(farrowingId);
                        }
                    }

                    List<Guid> deletedFarrowingIdsCorrect = deletedFarrowingIds.Where(id => !br.Value.NotDeletedIds.Contains(id)).ToList();
                    // CheckCanDeleteEvents answers with the ids that may be deleted. Its Value is
                    // what the delete block later acts on.
                    brCanDelete = BreedingEventDal.CheckCanDeleteEvents(domainId, deletedFarrowingIdsCorrect);
                    br.Merge(brCanDelete);
                    if (br.IsSuccess)
                    {
                        // Anything submitted but absent from brCanDelete.Value ends up in
                        // NotDeletedIds, so the caller learns of every refusal.
                        br.Value.NotDeletedIds.AddRange(deletedFarrowingIdsCorrect.Where(item => !brCanDelete.Value.Contains(item)));
                    }
                }

                // Suppression des événements liés aux mises bas à supprimer
                if (br.IsSuccess && eventToDeleteIds.IsNotNullOrEmpty())
                {
                    // Queued coverings are removed before fictive coverings are added and before
                    // any farrowing is written.
                    br.Merge(BreedingCoveringDal.DeleteBreedingCoverings(domainId, eventToDeleteIds));
                }

                // Ajout des lutte de synchro
                if (br.IsSuccess && (addedFarrowings.IsNotNullOrEmpty() || updatedFarrowings.IsNotNullOrEmpty()))
                {
                    // Added and updated farrowings are passed with the sows as loaded before the
                    // save. A non-empty added or updated list implies at least one sow id, so
                    // brSows is set here.
                    br.Merge(
                        BreedingFarrowingDal.AddFictiveCoverings(
                            domainId,
                            farmId,
                            productionUnitId,
                            addedFarrowings.Union(updatedFarrowings).ToList(),
                            brSows.Value
                        )
                    );
                }

                // Mise à jour des événements de lutte en fonction de l'intervalle sevrage saillie
                if (br.IsSuccess && brLoadPreferenceInputProductionUnit.Value.IsCoveringDateRecalculateFromFarrowingDate && (addedFarrowings.IsNotNullOrEmpty() || updatedFarrowings.IsNotNullOrEmpty()))
                {
                    List<BreedingEvent> eventsToUpdate = new List<BreedingEvent>();
                    foreach (BreedingFarrowing farrowing in addedFarrowings.Union(updatedFarrowings))
                    {
                        FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                        if (sow != null)
                        {
                            // The real fertilizing covering is handed to UpdateBreedingEvents as
                            // found. This method does not change its fields itself.
                            BreedingEvent fertilizeCovering = BreedingFarrowingRule.GetFertilizeCovering(farrowing, sow);

                            if (fertilizeCovering != null && fertilizeCovering.IsReal)
                            {
                                // La saillie intervalle sevrage saillie est une vraie saillie donc on la prend dans la liste à recalculer leur intervalle
                                eventsToUpdate.Add(fertilizeCovering);
                            }

                            // Chercher la mise bas
                            BreedingEvent beFarrowing = sow.Events.FirstOrDefault(item => item.Id.IsEqual(farrowing.Id));

                            // When the fertilizing covering lies in a different production unit
                            // from the farrowing, natural matings of the same parity in the
                            // covering's unit are also sent for update. They must be dated after
                            // the covering and no later than the farrowing.
                            if (beFarrowing != null && fertilizeCovering != null && !fertilizeCovering.ProductionUnitId.IsEqual(beFarrowing.ProductionUnitId))
                            {
                                // Chercher les saillie dans la nouvelle bande postérieur à l'élimination et effectuée avant la mise bas pour modifié leur date
                                List<BreedingEvent> eventsToMove = sow.Events.Where(
                                    item => item.Kind == BreedingEventKind.NaturalMating
                                        && item.ProductionUnitId.IsEqual(fertilizeCovering.ProductionUnitId)
                                        && item.Parity == farrowing.Parity
                                        && item.EventDate.IsGreaterThan(fertilizeCovering.EventDate)
                                        && item.EventDate.IsLessThanOrEqualTo(beFarrowing.EventDate)
                                ).ToList();

                                if (eventsToMove.IsNotNullOrEmpty())
                                {
                                    eventsToUpdate.AddRange(eventsToMove);
                                }
                            }
                        }
                    }

                    if (eventsToUpdate.IsNotNullOrEmpty())
                    {
                        // The collected events are written in one call, and only when at least one
                        // was found.
                        br.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, eventsToUpdate));
                    }
                }

                // Ajout des mises bas
                if (br.IsSuccess && addedFarrowings.IsNotNullOrEmpty())
                {
                    // Each added farrowing sets its sow's location to the farrowing location, null
                    // included. ToDictionary throws ArgumentException if two added farrowings name
                    // the same sow.
                    updatedLocalizationBySowId = addedFarrowings.ToDictionary(item => item.SowId, item => item.LocalizationId);
                    br.Merge(
                        BreedingFarrowingDal.AddBreedingFarrowings(
                            domainId,
                            farmId,
                            productionUnitId,
                            addedFarrowings,
                            brSows.Value
                        )
                    );
                }

                // Mise à jour des mises bas
                if (br.IsSuccess && updatedFarrowings.IsNotNullOrEmpty())
                {
                    // An updated farrowing moves its sow only if the sow still sits where its
                    // latest event placed it. With a latest event in pen P and the sow in P, the
                    // sow takes the farrowing's location; if the sow is already in pen Q, it stays
                    // there.
                    foreach (BreedingFarrowing farrowing in updatedFarrowings)
                    {
                        FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(farrowing.SowId));
                        if (sow != null)
                        {
                            Guid? lastLocalizationId = GetLastEventLocalizationId(sow);
                            if (sow.LocalizationId.IsEqual(lastLocalizationId))
                            {
                                updatedLocalizationBySowId.Add(farrowing.SowId, farrowing.LocalizationId);
                            }
                        }
                    }
                    br.Merge(
                        BreedingFarrowingDal.UpdateBreedingFarrowings(
                            domainId,
                            farmId,
                            productionUnitId,
                            updatedFarrowings,
                            brSows.Value
                        )
                    );
                }
                // Suppression des mises bas à supprimer
                if (br.IsSuccess && brCanDelete.Value.IsNotNullOrEmpty())
                {
                    br.Merge(BreedingFarrowingDal.DeleteBreedingFarrowings(domainId, brCanDelete.Value));

                    // Mise à jour des tirages non réels
                    if (br.IsSuccess && brLoadPreferenceBatchesManagement.Value.BatchesManagementMode != BatchesManagementMode.None)
                    {
                        List<Guid> sowIdsWithDeletedReelTransfer = new List<Guid>();
                        foreach (Guid farrowingId in brCanDelete.Value)
                        {
                            BreedingFarrowing farrowingDeleted = brFarrowings.Value.FirstOrDefault(item => item.Id.IsEqual(farrowingId));
                            if (farrowingDeleted != null)
                            {
                                sowIdsWithDeletedReelTransfer.Add(farrowingDeleted.SowId);
                            }
                        }

                        br.Merge(BreedingUltrasonographyDal.ResetTransferBatchIds(domainId, productionUnitId, sowIdsWithDeletedReelTransfer));
                    }

                    // Localisation
                    if (br.IsSuccess)
                    {
                        // Mise à jour de la localisation des truies
                        List<Guid> sowIds = brFarrowings.Value.Where(farrowing => brCanDelete.Value.Contains(farrowing.Id))
                            .Select(farrowing => farrowing.SowId)
                            .Distinct()
                            .ToList();

                        if (sowIds != null)
                        {
                            foreach (Guid sowId in sowIds)
                            {
                                FarrowingSow sow = brSows.Value.FirstOrDefault(item => item.Id.IsEqual(sowId));
                                if (sow != null)
                                {
                                    Guid? lastLocalizationId = GetLastEventLocalizationId(sow);
                                    if (sow != null && sow.LocalizationId.IsEqual(lastLocalizationId))
                                    {
                                        updatedSowIds.Add(sowId);
                                    }
                                }
                            }
                        }
                    }
                }

                // Sauvegarde les truies
                if (br.IsSuccess)
                {
                    // Each added or updated farrowing writes its SowsGroupIds and ToCull back to
                    // the sow. This is the reverse of the copy LoadFarrowings makes from sow to
                    // farrowing.
                    List<SowToUpdate> sowsToUpdate = new List<SowToUpdate>();
                    foreach (BreedingFarrowing farrowing in addedFarrowings.Union(updatedFarrowings))
                    {
                        sowsToUpdate.Add(new SowToUpdate
                        {
                            Id = farrowing.SowId,
                            SowsGroupIds = farrowing.SowsGroupIds,
                            ToCull = farrowing.ToCull
                        });
                    }
                    br.Merge(BreederDAL.UpdateSows(ServiceContext.Current.DomainId, productionUnitId, sowsToUpdate));
                }

                // Suppression des traitements liés aux événements de mise bas supprimées
                if (br.IsSuccess && pigletHealthTreatmentsToDeleteIds.IsNotNullOrEmpty())
                {
                    // Treatments queued because they fall before an updated farrowing date are
                    // removed here.
                    br.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(domainId, pigletHealthTreatmentsToDeleteIds));
                }

                // Mise à jour des traitements liés aux événements de mise bas dont le nb de porcelets a été mis à jour
                if (br.IsSuccess && pigletHealthTreatmentsToUpdate.IsNotNullOrEmpty())
                {
                    // Capped piglet counts are written here, with the production unit.
                    br.Merge(PigletHealthTreatmentDal.UpdatePigletHealthTreatments(domainId, productionUnitId, pigletHealthTreatmentsToUpdate));
                }

                // Rechargement des truies
                BusinessResult<List<FarrowingSow>> brLoadSows = new BusinessResult<List<FarrowingSow>>();
                if (br.IsSuccess)
                {
                    brLoadSows = BreedingFarrowingDal.LoadSows(
                        domainId,
                        productionUnitId,
                        addedFarrowings.Select(item => item.SowId).Union(updatedFarrowings.Select(item => item.SowId)).Union(deletedSowIdByFarrowingIds.Values).Distinct().ToList(),
                        FarrowingSowPart.Events | FarrowingSowPart.Covering
                    );
                    br.Merge(brLoadSows);

                    // Mise à jour de la localisation (traitement fini à cause de l'appel à ResetTransferBatchInReelIds)
                    if (br.IsSuccess && updatedSowIds.IsNotNullOrEmpty())
                    {
                        BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> brCheckMonoPlaceLocalizations = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();
                        BusinessResult<List<Localization>> brLoadLocalizations = new BusinessResult<List<Localization>>();

                        Dictionary<Guid, Guid?> futureLocalizationBySowId = new Dictionary<Guid, Guid?>();
                        HashSet<Guid> localizationIds = new HashSet<Guid>();
                        // With the farrowing gone, the sow's latest remaining event gives the
                        // location it should return to. A sow with no events maps to null.
                        foreach (Guid sowId in updatedSowIds)
                        {
                            FarrowingSow sow = brLoadSows.Value.First(item => item.Id.IsEqual(sowId));
                            if (sow != null)
                            {
                                Guid? lastLocalizationId = GetLastEventLocalizationId(sow);

                                futureLocalizationBySowId.Add(sow.Id, lastLocalizationId);

                                if (!lastLocalizationId.IsNullOrEmpty())
                                {
                                    localizationIds.Add(lastLocalizationId.Value);
                                }
                            }
                        }

                        if (futureLocalizationBySowId.Any())
                        {
                            // Chargement des localisations
                            brLoadLocalizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds.ToList());
                            br.Merge(brLoadLocalizations);

                            if (br.IsSuccess)
                            {
                                // Vérification mono place
                                brCheckMonoPlaceLocalizations = LocalizationService.CheckMonoPlaceLocalizations(brLoadLocalizations.Value);
                                br.Merge(brCheckMonoPlaceLocalizations);
                            }

                            // Mise à jour de la localisation
                            if (br.IsSuccess)
                            {
                                foreach (Guid sowId in futureLocalizationBySowId.Keys)
                                {
                                    // Each sow's location is kept, cleared or skipped. An id not
                                    // found among the loaded locations becomes null and is still
                                    // written. A mono-place location held by another sow or by
                                    // several breeders is skipped, as is a single-place location
                                    // already targeted by an added or updated farrowing in this
                                    // save.
                                    bool updateLocalized = true;
                                    Guid? localizationId = futureLocalizationBySowId[sowId];
                                    if (!localizationId.IsNullOrEmpty())
                                    {
                                        // Vérification mono place
                                        if (brLoadLocalizations.Value.Exists(item => item.Id.IsEqual(localizationId.Value)))
                                        {
                                            if (brCheckMonoPlaceLocalizations.Value.Any() && brCheckMonoPlaceLocalizations.Value.ContainsKey(localizationId.Value))
                                            {
                                                if (brCheckMonoPlaceLocalizations.Value[localizationId.Value].Exists(item => !item.Id.IsEqual(sowId)) || brCheckMonoPlaceLocalizations.Value[localizationId.Value].Count > 1)
                                                {
                                                    // Emplacement mono place avec plusieurs truies
                                                    updateLocalized = false;
                                                }
                                            }
                                            // Example: sow S would return to location L, which has
                                            // PlaceNumber 1, while an added farrowing in this save
                                            // also sets L for another sow. S is then not written
                                            // and keeps its current location.
                                            if (updatedLocalizationBySowId.ContainsValue(localizationId.Value))
                                            {
                                                Localization loc = brLoadLocalizations.Value.Where(item => item.Id.IsEqual(localizationId.Value)).FirstOrDefault();
                                                if (loc != null)
                                                {
                                                    if (loc.PlaceNumber == 1)
                                                    {
                                                        // Emplacement mono place avec plusieurs mises bas
                                                        updateLocalized = false;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // L'emplacement n'est pas un emplacement sous Isapore on Ignore la localisation
                                            localizationId = null;
                                        }
                                    }
                                    if (updateLocalized && !updatedLocalizationBySowId.ContainsKey(sowId))
                                    {
                                        // updatedSowIds holds only sows from deleted farrowings.
                                        // A sow already in the add or update map keeps the
                                        // location set there.
                                        updatedLocalizationBySowId.Add(sowId, localizationId);
                                    }
                                }
                            }
                        }
                    }
                }

                // Sauvegarde les localisations des truies
                if (br.IsSuccess && updatedLocalizationBySowId.Any())
                {
                    // Every collected location is written in a single call, including the null
                    // values.
                    BusinessResult brUpdateLocalization = BreederDAL.UpdateSowsLocalization(domainId, productionUnitId, updatedLocalizationBySowId);
                    br.Merge(brUpdateLocalization);

                    if (br.IsSuccess)
                    {
                        // The reloaded sows receive the same location values, so the returned Sows
                        // match what was stored without another load.
                        foreach (Guid sowId in updatedLocalizationBySowId.Keys)
                        {
                            FarrowingSow sow = brLoadSows.Value.First(item => item.Id.IsEqual(sowId));
                            if (sow != null)
                            {
                                sow.LocalizationId = updatedLocalizationBySowId[sowId];
                            }
                        }
                    }
                }
                // Complete is the last step and runs only on success. When the save fails, Sows
                // stays unset in the result.
                if (br.IsSuccess)
                {
                    if (brLoadSows.Value != null)
                    {
                        br.Value.Sows = brLoadSows.Value;
                    }
                    session.Complete();
                }
            }

            return br;
        }

        /// <summary>
        /// Retourne la localisation du dernier actif (mise bas ou sevrage) de la truie
        /// </summary>
        /// <param name="sow">Truie</param>
        /// <returns>Id de la localisation</returns>
        private static Guid? GetLastEventLocalizationId(FarrowingSow sow)
        {
            // The latest event by EventDate decides the location. OrderByDescending is stable, so
            // among events on the same date the first in list order wins. The result is null when
            // the sow has no events or the latest event has no location.
            Guid? resultLocalizationId = null;

            BreedingEvent beLast = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault();
            if (beLast != null)
            {
                resultLocalizationId = beLast.LocalizationId;
            }

            return resultLocalizationId;
        }

        /// <summary>
        /// Vérifie les ressources à ajouter ou modifier liées aux mises bas
        /// </summary>
        /// <param name="specificationId">Id du paramétrage</param>
        /// <param name="domainId">Id domaine</param>
        /// <param name="farmId">Id de l'exploitation</param>
        /// <param name="productionUnitId">Id de la SP</param>
        /// <param name="farrowings">Mises bas à vérifier</param>
        /// <param name="preferenceBatches"> Préférence "Gestion des bandes"</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckResources(
            int specificationId,
            int domainId,
            Guid farmId,
            Guid productionUnitId,
            List<BreedingFarrowing> farrowings,
            PreferenceBatchesManagement preferenceBatches)
        {
            // Checks run in a fixed order and stop at the first one that fails: operators, sow
            // groups, batches, piglet mortality kinds, locations. An unknown operator means sow
            // groups and all later checks are not run.
            BusinessResult br = CheckThirds(domainId, farrowings);

            if (br.IsSuccess)
            {
                br.Merge(CheckSowsGroups(domainId, farrowings));
            }

            // Batches are checked only when batch management is on for this production unit.
            if (br.IsSuccess && preferenceBatches.BatchesManagementMode != BatchesManagementMode.None)
            {
                br.Merge(CheckBatches(specificationId, productionUnitId, farrowings));
            }

            if (br.IsSuccess)
            {
                br.Merge(CheckPigletMortalities(domainId, farmId, farrowings));
            }

            if (br.IsSuccess)
            {
                br.Merge(CheckLocalizations(domainId, farrowings));
            }

            return br;
        }

        /// <summary>
        /// Vérifie les tiers
        /// </summary>
        /// <param name="domainId">Id domaine</param>
        /// <param name="farrowings">Tiers à vérifier</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckThirds(int domainId, List<BreedingFarrowing> farrowings)
        {
            BusinessResult br = new BusinessResult();
            // Each operator id is collected once. Five farrowings by two operators give two ids
            // and one ThirdDAL load.
            List<Guid> operatorIds = farrowings.Where(item => !item.OperatorId.IsNullOrEmpty()).Select(item => item.OperatorId.Value).Distinct().ToList();

            if (operatorIds.IsNotNullOrEmpty())
            {
                // Vérification des identifiants des opérateurs
                BusinessResult<List<Third>> brThirds = ThirdDAL.LoadThirds(domainId, operatorIds, ThirdPart.None);
                br.Merge(brThirds);

                if (br.IsSuccess)
                {
                    foreach (Guid thirdId in operatorIds)
                    {
                        Third third = brThirds.Value.FirstOrDefault(item => item.Id.IsEqual(thirdId));

                        // An unknown operator raises one error per farrowing that uses it, so each
                        // input row can be marked.
                        if (third == null)
                        {
                            foreach (BreedingFarrowing farrowing in farrowings.Where(item => item.OperatorId.IsEqual(thirdId)))
                            {
                                br.AddError(() => farrowing.OperatorId, BusinessErrorKindsCore.Farrowing.ThirdUnknown, "Core.Breeding.Inputs.Farrowings.Errors.OperatorUnknown");
                            }
                        }
                        else
                        {
                            // Vérification des tiers de type correact
                            if (third.ThirdType != ThirdType.Personal && third.ThirdType != ThirdType.PigletsBuyer)
                            {
                                foreach (BreedingFarrowing farrowing in farrowings.Where(item => item.OperatorId.IsEqual(thirdId)))
                                {
                                    br.AddError(() => farrowing.OperatorId, BusinessErrorKindsCore.Farrowing.ThirdInvalid, "Core.Breeding.Inputs.Farrowings.Errors.OperatorInvalid");
                                }
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Vérifie les groupes de truies
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farrowings">Mises bas à vérifier</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckSowsGroups(int domainId, List<BreedingFarrowing> farrowings)
        {
            BusinessResult br = new BusinessResult();
            List<Guid> sowsGroupIds = new List<Guid>();
            // Farrowings without groups are skipped, and the combined ids are deduplicated so that
            // the DAL receives each group once.
            foreach (BreedingFarrowing farrowing in farrowings)
            {
                if (!farrowing.SowsGroupIds.IsNullOrEmpty())
                {
                    sowsGroupIds.AddRange(farrowing.SowsGroupIds);
                }
            }
            sowsGroupIds = sowsGroupIds.Distinct().ToList();

            if (!sowsGroupIds.IsNullOrEmpty())
            {
                // Vérification des groupes
                BusinessResult<List<Guid>> brExistSowsGroups = SowsGroupDal.ExistSowsGroups(domainId, sowsGroupIds);
                br.Merge(brExistSowsGroups);

                if (br.IsSuccess)
                {
                    foreach (Guid sowsGroupId in sowsGroupIds)
                    {
                        if (!brExistSowsGroups.Value.Contains(sowsGroupId))
                        {
                            // The IsNotNullOrEmpty test keeps Contains from running on farrowings
                            // that have no groups.
                            foreach (BreedingFarrowing farrowing in farrowings.Where(item => item.SowsGroupIds.IsNotNullOrEmpty() && item.SowsGroupIds.Contains(sowsGroupId)))
                            {
                                br.AddError(() => farrowing.SowsGroupIds, BusinessErrorKindsCore.Farrowing.SowsGroupUnknown, "Core.Breeding.Inputs.Farrowings.Errors.SowsGroupUnknown");
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Vérifie les bandes
        /// </summary>
        /// <param name="specificationId">Id du paramétrage</param>
        /// <param name="productionUnitId">Id de la SP</param>
        /// <param name="farrowings">Mises bas à vérifier</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckBatches(int specificationId, Guid productionUnitId, List<BreedingFarrowing> farrowings)
        {
            BusinessResult br = new BusinessResult();
            // Only the current production unit's schedule is loaded, with its batches.
            BusinessResult<BatchSchedule> brLoadBatchSchedule = new BatchService().LoadBatchSchedule(specificationId, productionUnitId, BatchPart.Batches);
            List<BatchBreedingEventParams> batchBreedingEvents = new List<BatchBreedingEventParams>();
            br.Merge(brLoadBatchSchedule);

            if (br.IsSuccess)
            {
                // Préparation des événements bande
                foreach (BreedingFarrowing farrowing in farrowings.Where(item => !item.BatchId.IsNullOrEmpty()))
                {
                    // An unknown batch raises BatchUnknown, and that farrowing is left out of the
                    // rule check.
                    if (brLoadBatchSchedule.Value.Batches.FirstOrDefault(item => item.Id.IsEqual(farrowing.BatchId)) == null)
                    {
                        br.AddError(() => farrowing.BatchId, BusinessErrorKindsCore.Farrowing.BatchUnknown, "Core.Breeding.Inputs.Farrowings.Errors.BatchUnknown");
                        continue;
                    }
                    // Each farrowing becomes a real farrowing event with its date and no covering
                    // date. This is the input that BatchRule.CheckBatches takes.
                    batchBreedingEvents.Add(
                        new BatchBreedingEventParams()
                        {
                            Id = farrowing.Id,
                            Kind = BreedingEventKind.Farrowing,
                            Nature = BreedingEventNature.Real,
                            BatchId = farrowing.BatchId,
                            CoveringDate = null,
                            FarrowingDate = farrowing.FarrowingDate
                        }
                    );
                }
                // Vérification des événements bande
                BusinessResult<List<Guid>> brCheckBatches = BatchRule.CheckBatches(batchBreedingEvents, brLoadBatchSchedule.Value);
                br.Merge(brCheckBatches);
                if (br.IsSuccess && brCheckBatches.Value.IsNotNullOrEmpty())
                {
                    // The rule returns the ids of events that do not fit their batch. They are
                    // matched back to farrowings by Id, so each offending farrowing gets one
                    // BatchInvalid error.
                    foreach (Guid eventId in brCheckBatches.Value)
                    {
                        BreedingFarrowing farrowing = farrowings.FirstOrDefault(item => item.Id.IsEqual(eventId));
                        if (farrowing != null)
                        {
                            br.AddError(() => farrowing.BatchId, BusinessErrorKindsCore.Farrowing.BatchInvalid, "Core.Breeding.Inputs.Farrowings.Errors.BatchInvalid");
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Vérifie les types de mortalité
        /// </summary>
        /// <param name="domainId">Id domaine</param>
        /// <param name="farmId">Id exploitation</param>
        /// <param name="farrowings">Mises bas à vérifier</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckPigletMortalities(int domainId, Guid farmId, List<BreedingFarrowing> farrowings)
        {
            BusinessResult br = new BusinessResult();
            List<Guid> pigletMortalityIds = new List<Guid>();
            // Mortality values without a PigletMortalityId are ignored, and the collected ids are
            // deduplicated.
            foreach (BreedingFarrowing farrowing in farrowings.Where(item => !item.PigletMortalityValues.IsNullOrEmpty()))
            {
                pigletMortalityIds.AddRange(
                    farrowing.PigletMortalityValues.Where(item => item.PigletMortalityId.HasValue).Select(item => item.PigletMortalityId.Value)
                );
            }
            pigletMortalityIds = pigletMortalityIds.Distinct().ToList();

            if (!pigletMortalityIds.IsNullOrEmpty())
            {
                // Vérification des types de mortalité
                BusinessResult<List<PigletMortality>> brPigletMortalities = PigletMortalityDal.LoadPigletMortalities(domainId, farmId, PigletMortalityPart.None);
                br.Merge(brPigletMortalities);

                if (br.IsSuccess)
                {
                    foreach (Guid pigletMortalityId in pigletMortalityIds)
                    {
                        if (brPigletMortalities.Value.FirstOrDefault(item => item.Id.IsEqual(pigletMortalityId)) == null)
                        {
                            // Every mortality value carrying an unknown id is marked, across all
                            // farrowings.
                            foreach (BreedingFarrowing farrowing in farrowings.Where(item => !item.PigletMortalityValues.IsNullOrEmpty()))
                            {
                                foreach (PigletMortalityValue mortalityValue in farrowing.PigletMortalityValues.Where(item => item.PigletMortalityId.IsEqual(pigletMortalityId)))
                                {
                                    br.AddError(() => mortalityValue.PigletMortalityId, BusinessErrorKindsCore.Farrowing.PigletMortalityUnknown, "Core.Breeding.Inputs.Farrowings.Errors.PigletMortalityUnknown");
                                }
                            }
                        }
                    }
                }
            }
            return br;
        }

        /// <summary>
        /// Vérifie des localisations
        /// </summary>
        /// <param name="domainId">Id du domaine</param>
        /// <param name="farrowings">Mises bas à vérifier</param>
        /// <returns>Résultat métier</returns>
        private static BusinessResult CheckLocalizations(int domainId, List<BreedingFarrowing> farrowings)
        {
            BusinessResult br = new BusinessResult();

            BusinessResult<List<Localization>> brLoadLocalizations = new BusinessResult<List<Localization>>();
            BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> brCheckMonoPlaceLocalizations = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();

            // Farrowings without a location are not checked, and each location is loaded once.
            List<Guid> localizationIds = farrowings.Where(farrowing => !farrowing.LocalizationId.IsNullOrEmpty())
                .Select(farrowing => farrowing.LocalizationId.Value)
                .Distinct()
                .ToList();

            if (localizationIds.Any())
            {
                // Récupération des localisations
                brLoadLocalizations = LocalizationDal.LoadLocalizations(domainId, localizationIds);
                br.Merge(brLoadLocalizations);

                if (br.IsSuccess)
                {
                    // Récupération des cases liées aux mono places
                    brCheckMonoPlaceLocalizations = LocalizationService.CheckMonoPlaceLocalizations(brLoadLocalizations.Value);
                    br.Merge(brCheckMonoPlaceLocalizations);
                }

                if (br.IsSuccess)
                {
                    foreach (Guid localizationId in localizationIds)
                    {
                        // Localisation existante
                        if (!brLoadLocalizations.Value.Exists(item => item.Id.IsEqual(localizationId)))
                        {
                            foreach (BreedingFarrowing farrowing in farrowings.Where(item => item.LocalizationId.HasValue && item.LocalizationId.IsEqual(localizationId)))
                            {
                                br.AddError(() => farrowing.LocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                            }
                            continue;
                        }
                        // Case pas déjà occupé par une autre truie
                        if (brCheckMonoPlaceLocalizations.Value.Any() && brCheckMonoPlaceLocalizations.Value.ContainsKey(localizationId))
                        {
                            foreach (BreedingFarrowing farrowing in farrowings.Where(item => item.LocalizationId.HasValue && item.LocalizationId.IsEqual(localizationId)))
                            {
                                if (brCheckMonoPlaceLocalizations.Value[localizationId].Exists(item => !item.Id.IsEqual(farrowing.SowId)) || brCheckMonoPlaceLocalizations.Value[localizationId].Count > 1)
                                {
                                    br.AddError(() => farrowing.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", brCheckMonoPlaceLocalizations.Value[farrowing.LocalizationId.Value][0].RegisterNo);
                                }
                            }
                        }
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Charge les valeurs par défaut
        /// </summary>
        /// <param name="productionUnitId">Id de la SP</param>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <returns>Les valeurs par défaut</returns>
        public BusinessResult<BreedingFarrowingDefaultValueLoaded> LoadDefaultValues(Guid productionUnitId, Guid userId)
        {
            // Two independent loads fill two parts of the result. The second load runs even if the
            // first failed, and each part is set only when its own load succeeded.
            BusinessResult<BreedingFarrowingDefaultValueLoaded> br = new BusinessResult<BreedingFarrowingDefaultValueLoaded>();
            br.Value = new BreedingFarrowingDefaultValueLoaded();

            // Chargement des valeurs par défaut pour l'affichage des mises bas
            BusinessResult<Dictionary<string, string>> brLoadDefaultValue = DefaultValueDal.Load(
                ServiceContext.Current.DomainId,
                userId,
                null,
                null,
                productionUnitId,
                DefaultValueConceptKind.Manual,
                EnumHelper.GetDataValue(DefaultValueForm.BreedingFarrowingEvents)
            );

            br.Merge(brLoadDefaultValue);

            if (brLoadDefaultValue.IsSuccess)
            {
                DefaultValueBreedingFarrowing defaultValueBreedingFarrowing = new DefaultValueBreedingFarrowing();

                // LivebornAverageWeight is parsed with the invariant culture, matching
                // SaveDefaultValue. The stored text 1.45 becomes the decimal 1.45.
                if (brLoadDefaultValue.Value.ContainsKey("LivebornAverageWeight"))
                {
                    defaultValueBreedingFarrowing.LivebornAverageWeight = decimal.Parse(brLoadDefaultValue.Value["LivebornAverageWeight"],
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                br.Value.DefaultValueBreedingFarrowing = defaultValueBreedingFarrowing;
            }

            // This reads the sows-processing form written by LoadSowsToFarrow, with the same
            // arguments that method saves with.
            brLoadDefaultValue = DefaultValueDal.Load(
                ServiceContext.Current.DomainId,
                userId,
                null,
                null,
                productionUnitId,
                DefaultValueConceptKind.Manual,
                EnumHelper.GetDataValue(DefaultValueForm.BreedingFarrowingSowsProcessing)
            );

            br.Merge(brLoadDefaultValue);

            if (brLoadDefaultValue.IsSuccess)
            {
                SowToFarrowParams sowToFarrowParams = new SowToFarrowParams();

                // The Any test on the string skips an empty stored value, so int.Parse only sees
                // non-empty text. A value written by LoadSowsToFarrow, such as 110, is read back
                // as 110.
                if (brLoadDefaultValue.Value.ContainsKey("CoveringFarrowingIntervalMin") && brLoadDefaultValue.Value["CoveringFarrowingIntervalMin"].Any())
                {
                    sowToFarrowParams.CoveringFarrowingIntervalMin = int.Parse(brLoadDefaultValue.Value["CoveringFarrowingIntervalMin"],
                        System.Globalization.CultureInfo.InvariantCulture);
                }

                br.Value.SowToFarrowParams = sowToFarrowParams;
            }

            return br;
        }

        /// <summary>
        /// Sauvegarde la valeur par défaut
        /// </summary>
        /// <param name="productionUnitId">Id de la SP</param>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingFarrowing defaultValue)
        {
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Without a weight, the dictionary is saved empty.
            Dictionary<string, string> optionList = new Dictionary<string, string>();

            if (defaultValue.LivebornAverageWeight.HasValue)
            {
                // Invariant formatting writes the form that the invariant decimal.Parse in
                // LoadDefaultValues reads. A weight of 1.45 is stored as 1.45 whatever the server
                // culture.
                optionList.Add("LivebornAverageWeight", defaultValue.LivebornAverageWeight.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            // Uses the events form, the first one LoadDefaultValues reads. The sows-processing
            // form is written by LoadSowsToFarrow instead.
            return DefaultValueDal.Save(
                ServiceContext.Current.DomainId,
                userId,
                null,
                null,
                productionUnitId,
                DefaultValueConceptKind.Manual,
                EnumHelper.GetDataValue(DefaultValueForm.BreedingFarrowingEvents),
                optionList
            );
        }
    }
}
