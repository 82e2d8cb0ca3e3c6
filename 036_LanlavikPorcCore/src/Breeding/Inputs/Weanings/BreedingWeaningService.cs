/*
 * Loads and saves sow weaning records for one production unit, and finds the sows that can be
 * weaned or are due for weaning. Loading returns the period's weanings, their sows and a summary
 * of the piglet health treatments attached to each weaning. Saving goes from SaveWeanings to
 * AddUpdateWeanings, which loads preferences, runs the Check* helpers and writes additions and
 * updates; deletions, a reload of the sows and sow location updates follow. Every step is guarded
 * by the IsSuccess of one shared BusinessResult, and the data session is completed only at the
 * very end. Treatments are tied to a weaning through its FarrowingId for FarrowingWeaning and
 * through its own Id for WeaningNoFarrowing. Form defaults are kept as string dictionaries written
 * and parsed with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Filters;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    /// <summary>
    /// Classe de gestion des sevrages
    /// </summary>
    public class BreedingWeaningService : ServiceBase, IBreedingWeaningService
    {
        #region Méthodes publiques

        #region Chargement

        /// <summary>
        /// Recherche les sevrages de la période pour la Production
        /// </summary>
        /// <param name="productionUnitId">Identifiant de la Production</param>
        /// <param name="filter">Filtre</param>
        /// <returns>Sevrages (coll. de BreedingWeaning) + Sevrées (coll. de Sows)</returns>
        public BusinessResult<BreedingWeaningLoaded> LoadWeanings(Guid productionUnitId, FilterPeriod filter)
        {
            // The result starts without errors. Its Value is created up front so callers always
            // get a container, even when the period holds no weaning.
            BusinessResult<BreedingWeaningLoaded> loaded = new BusinessResult<BreedingWeaningLoaded>();
            loaded.Value = new BreedingWeaningLoaded();

            //Récupération des sevrages
            BusinessResult<List<BreedingWeaning>> weanings = BreedingWeaningDal.LoadWeanings(
                    ServiceContext.Current.DomainId,
                    productionUnitId,
                    filter);

            // The data layer outcome is merged before its Value is read, so a failed load skips
            // every step below.
            loaded.Merge(weanings);
            // For an empty period no sow or treatment query is issued, and Weanings and Sows keep
            // the defaults of BreedingWeaningLoaded.
            if (loaded.IsSuccess && !weanings.Value.IsNullOrEmpty())
            {
                // Chargement des sevrées
                loaded.Value.Weanings = weanings.Value;
                // Distinct makes each sow load once. For example, three weanings on two sows give
                // two ids.
                List<Guid> sowIds = weanings.Value.Select(item => item.SowId).Distinct().ToList();
                BusinessResult<List<WeaningSow>> sows = BreedingWeaningDal.LoadWeaningSows(
                    ServiceContext.Current.DomainId,
                    productionUnitId,
                    sowIds);

                // The sows are assigned only when their load succeeded too, so Sows is never
                // filled from a failed query.
                loaded.Merge(sows);
                if (loaded.IsSuccess)
                {
                    loaded.Value.Sows = sows.Value;
                }
            }

            // Weanings is only set above when weanings were found, so this block runs only when
            // there is something to attach treatments to.
            if (loaded.IsSuccess && !loaded.Value.Weanings.IsNullOrEmpty())
            {
                // Collects the breeding event ids that piglet treatments hang on: the farrowing id
                // for a farrowing weaning and the weaning's own id for a weaning without
                // farrowing. A weaning of any other nature adds nothing.
                List<Guid> healthTreatmentNotifiedBreedingEventIds = new List<Guid>();
                foreach (BreedingWeaning weaning in loaded.Value.Weanings)
                {
                    if (weaning.WeaningNature == BreedingEventNature.FarrowingWeaning)
                    {
                        // A farrowing weaning must carry its FarrowingId. If it is null, .Value
                        // throws InvalidOperationException.
                        healthTreatmentNotifiedBreedingEventIds.Add(weaning.FarrowingId.Value);
                    }
                    else if (weaning.WeaningNature == BreedingEventNature.WeaningNoFarrowing)
                    {
                        healthTreatmentNotifiedBreedingEventIds.Add(weaning.Id);
                    }
                }

                // Charge les traitements des porcelets chargés
                BusinessResult<List<PigletHealthTreatment>> pigletsTreatments =
                    PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(
                    ServiceContext.Current.DomainId,
                    healthTreatmentNotifiedBreedingEventIds);
                // A failed treatment load leaves the weanings without MaxPigletHealthTreatmentDate
                // or treatment entries, and the returned result reports the failure.
                loaded.Merge(pigletsTreatments);

                if (loaded.IsSuccess)
                {
                    // Each treatment is mapped back to its weaning by the same nature-dependent
                    // rule used to build the id list above.
                    foreach (PigletHealthTreatment pigletTreatment in pigletsTreatments.Value)
                    {
                        BreedingWeaning weaning = loaded.Value.Weanings.FirstOrDefault(item => (item.WeaningNature == BreedingEventNature.FarrowingWeaning && item.FarrowingId.IsEqual(pigletTreatment.BreedingEventId)) ||
                            (item.WeaningNature == BreedingEventNature.WeaningNoFarrowing && item.Id.IsEqual(pigletTreatment.BreedingEventId)));

                        // Keeps the latest treatment date per weaning, whatever order the
                        // treatments come in. For example, treatments on day 3 and day 10 leave
                        // day 10.
                        if (!weaning.MaxPigletHealthTreatmentDate.HasValue || pigletTreatment.TreatmentDate.IsGreaterThan(weaning.MaxPigletHealthTreatmentDate))
                        {
                            weaning.MaxPigletHealthTreatmentDate = pigletTreatment.TreatmentDate;
                        }

                        // A treatment given to all piglets only moves the latest date. Only
                        // partial treatments are listed with their head count, and for these
                        // TreatmentDate and PigletNumber must be set, since .Value is read.
                        if (!pigletTreatment.AllPiglets)
                        {
                            weaning.PigletHealthTreatments.Add(new WeaningPigletHealthTreatment
                            {
                                Id = pigletTreatment.Id,
                                TreatmentDate = pigletTreatment.TreatmentDate.Value,
                                PigletNumber = pigletTreatment.PigletNumber.Value
                            });
                        }
                    }
                }
            }

            return loaded;
        }

        /// <summary>
        /// Recherche les sevrées de la Spécification et de la Production en fonction du texte
        /// </summary>
        /// <param name="specificationId">Identifiant de la Spécification</param>
        /// <param name="productionUnitId">Identifiant de la Production</param>
        /// <param name="text">Texte</param>
        /// <param name="nb">Nombre de sevrées à charger</param>
        /// <returns>Sevrées correspondantes</returns>
        public BusinessResult<List<WeaningSow>> LoadWeaningSows(int specificationId, Guid productionUnitId, string text, int nb)
        {
            // Text search of sows that can be weaned, limited by the breeding input period
            // preference of the specification.
            BusinessResult<List<WeaningSow>> weaningSows = new BusinessResult<List<WeaningSow>>();
            // Préférence de limitation de période de saisie de mise bas
            PreferenceService preferences = new PreferenceService();
            // The preference must load first. If it fails, its errors are returned and the sow
            // query is not run.
            BusinessResult<PreferenceLimit> preferenceLimit = preferences.LoadPreferenceBreedingLimit(specificationId);
            weaningSows.Merge(preferenceLimit);

            if (weaningSows.IsSuccess)
            {
                // On success the data layer result replaces the whole object, so only the messages
                // of the sow query reach the caller.
                weaningSows = BreedingWeaningDal.LoadWeaningSows(
                    ServiceContext.Current.DomainId,
                    productionUnitId,
                    preferenceLimit.Value,
                    text,
                    nb);
            }

            return weaningSows;
        }

        /// <summary>
        /// Charge les sevrées de la production par rapport à une liste des ids
        /// </summary>
        /// <param name="productionUnitId">Identifiant de la Production</param>
        /// <param name="ids">Identifiants des sevrées à charger</param>
        /// <returns>Sevrées correspondantes (coll. de WeaningSow)</returns>
        public BusinessResult<List<WeaningSow>> LoadWeaningSows(Guid productionUnitId, List<Guid> ids)
        {
            // Passes the call straight to the data layer with the current domain, without any
            // preference limit or text filter.
            return BreedingWeaningDal.LoadWeaningSows(ServiceContext.Current.DomainId, productionUnitId, ids);
        }

        /// <summary>
        /// Charger les sevrées à prévoir
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="productionUnitId">Identifiant de la Production</param>
        /// <param name="filter">Filtre de recherche des truies</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Truies</returns>
        public BusinessResult<List<SowToWean>> LoadSowsToWean(Guid userId, Guid productionUnitId, SowToWeanParams filter, System.DateTime today)
        {
            // The filter is required. A null filter throws before any query runs.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // The data layer selects the sows due for weaning relative to the date passed in
            // today.
            BusinessResult<List<SowToWean>> result = BreedingWeaningDal.LoadSowsToWean(ServiceContext.Current.DomainId,
                productionUnitId,
                filter,
                today);

            // The filter is saved only after a successful load. The outcome of the save is not
            // merged, so it does not change the returned result.
            if (result.IsSuccess)
            {
                // Sauvegarder les paramètres de filtre
                Dictionary<string, string> values = new Dictionary<string, string>();
                // Only LactationDurationMin is stored. When it has no value, an empty dictionary
                // is saved under the SowToWeanParams form, and LoadDefaultValues then leaves the
                // filter minimum unset.
                if (filter.LactationDurationMin.HasValue)
                {
                    values.Add("LactationDurationMin", filter.LactationDurationMin.ToString());
                }
                DefaultValueDal.Save(ServiceContext.Current.DomainId,
                    userId,
                    null,
                    null,
                    productionUnitId,
                    DefaultValueConceptKind.Production,
                    EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.SowToWeanParams),
                    values);
            }

            return result;
        }

        #endregion

        #region Sauvegarde

        /// <summary>
        /// Enregistrer les sevrages
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification</param>
        /// <param name="farmId">identifiant de la Farm</param>
        /// <param name="productionUnitId">Identifiant de la Production</param>
        /// <param name="addedWeanings">Sevrages ajoutés</param>
        /// <param name="updatedWeanings">Sevrages modifiés</param>
        /// <param name="deletedWeanings">Sevrages supprimés</param>
        /// <param name="updateBreedersLocalization">Mise à jour de la position des truies dans l'élevage</param>
        /// <returns>Sevrages et sevrées mis à jour</returns>
        public BusinessResult<BreedingWeaningSaved> SaveWeanings(int specificationId, Guid farmId, Guid productionUnitId, List<BreedingWeaning> addedWeanings, List<BreedingWeaning> updatedWeanings, List<BreedingWeaning> deletedWeanings, bool updateBreedersLocalization = true)
        {
            // Value is created up front so that NotDeletedIds and Sows can be assigned directly
            // further down.
            BusinessResult<BreedingWeaningSaved> result = new BusinessResult<BreedingWeaningSaved> { Value = new BreedingWeaningSaved() };

            int domainId = ServiceContext.Current.DomainId;

            // Maps each sow id to its new location, where null clears the location.
            // AddUpdateWeanings fills it through its out parameter, and the delete step adds sows
            // that go back to the location of their last event.
            Dictionary<Guid, Guid?> localizationBreedersToUpdate = new Dictionary<Guid, Guid?>();

            // Sows whose weaning was deleted and that are candidates to be moved back to the
            // location of their last remaining event.
            List<Guid> sowToCloseId = new List<Guid>();

            // The session is tied to result. session.Complete is called only at the end, after
            // every step succeeded, so any early return or failure leaves the session uncompleted.
            using (PODataAccessSession session = new PODataAccessSession(result))
            {
                // The production unit is loaded only to check that it exists. None of its data is
                // used afterwards.
                BusinessResult<ProductionUnit> loadProductionUnit = ProductionUnitDal.LoadProductionUnit(domainId, productionUnitId, ProductionUnitPart.NULL);
                result.Merge(loadProductionUnit);
                // An unknown production unit ends the save with an error before anything is
                // written.
                if (result.IsSuccess && loadProductionUnit.Value == null)
                {
                    result.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                    return result;
                }

                #region Mises à jour
                // Starts as the full update list. It is narrowed below to the weanings the data
                // layer still allows to change.
                List<BreedingWeaning> updatedWeaningToBeSaved = updatedWeanings;
                if (result.IsSuccess && !updatedWeanings.IsNullOrEmpty())
                {
                    // CheckCanUpdateEvents returns the ids of the events that can still be
                    // updated.
                    BusinessResult<List<Guid>> brCanUpdate = BreedingWeaningDal.CheckCanUpdateEvents(ServiceContext.Current.DomainId,
                        updatedWeanings.Select(item => item.Id).ToList());
                    if (brCanUpdate.IsSuccess)
                    {
                        // Each refused update gives a warning on its sow rather than an error, so
                        // the other weanings are still saved.
                        List<BreedingWeaning> cantUpdated = updatedWeanings.Where(item => !brCanUpdate.Value.Contains(item.Id)).ToList();
                        if (!cantUpdated.IsNullOrEmpty())
                        {
                            foreach (BreedingWeaning breedingWeaning in cantUpdated)
                            {
                                result.AddWarning(() => breedingWeaning.SowId, BusinessErrorKindsCore.Weaning.WeaningUpdateImpossible, "Core.Breeding.Inputs.Weanings.Errors.WeaningUpdateImpossible");
                            }
                        }
                    }

                    // Only the weanings the data layer accepts reach AddUpdateWeanings, even when
                    // none of them is accepted.
                    if (result.IsSuccess && brCanUpdate.Value != null)
                    {
                        // For example, updating A, B and C when the data layer returns A and C
                        // warns on B and saves only A and C.
                        updatedWeaningToBeSaved = updatedWeanings.Where(item => brCanUpdate.Value.Contains(item.Id)).ToList();
                    }
                }
                #endregion

                // Chargement des sevrées
                List<Guid> sowIds = addedWeanings.Union(updatedWeaningToBeSaved).Union(deletedWeanings).Select(item => item.SowId).Distinct().ToList();
                // This is the state of the sows before the save. AddUpdateWeanings reads it, and
                // the delete step compares LocalizationId with LastEventLocalizationId on it.
                BusinessResult<List<WeaningSow>> sows = BreedingWeaningDal.LoadWeaningSows(domainId, productionUnitId, sowIds);
                result.Merge(sows);

                if (result.IsSuccess)
                {
                    // AddUpdateWeanings runs only when there is something to add or update. Its
                    // out parameter replaces the location map created above.
                    if (!addedWeanings.IsNullOrEmpty() || !updatedWeaningToBeSaved.IsNullOrEmpty())
                    {
                        result.Merge(AddUpdateWeanings(specificationId, domainId, farmId, productionUnitId,
                        addedWeanings, updatedWeaningToBeSaved, sows.Value,
                        out localizationBreedersToUpdate, updateBreedersLocalization));
                    }
                }

                if (result.IsSuccess && !deletedWeanings.IsNullOrEmpty())
                {
                    #region Suppressions
                    // Repeats the enclosing condition, so this block behaves exactly like the
                    // outer one.
                    if (result.IsSuccess && !deletedWeanings.IsNullOrEmpty())
                    {
                        // CheckCanDeleteEvents returns the ids of the weanings that may be
                        // deleted.
                        BusinessResult<List<Guid>> brCanDelete = BreedingEventDal.CheckCanDeleteEvents(ServiceContext.Current.DomainId,
                            deletedWeanings.Select(item => item.Id).ToList());
                        if (brCanDelete.IsSuccess)
                        {
                            // Lists the requested deletions that were refused, without raising
                            // errors. For example, deleting X and Y when only X is allowed gives
                            // NotDeletedIds = [Y].
                            result.Value.NotDeletedIds = deletedWeanings.Select(item => item.Id).Where(item => !brCanDelete.Value.Contains(item)).ToList();
                        }

                        if (result.IsSuccess && !brCanDelete.Value.IsNullOrEmpty())
                        {
                            // Only the allowed weanings are deleted. If none is allowed, no delete
                            // call is made.
                            result.Merge(BreedingWeaningDal.DeleteBreedingWeanings(ServiceContext.Current.DomainId, deletedWeanings.Where(item => brCanDelete.Value.Contains(item.Id)).ToList()));
                        }

                        if (result.IsSuccess)
                        {
                            // Sows whose weaning was actually deleted, each listed once.
                            List<Guid> deleteSowIds = deletedWeanings
                              .Where(item => brCanDelete.Value.Contains(item.Id))
                              .Select(item => item.SowId)
                              .Distinct()
                              .ToList();
                            if (!deleteSowIds.IsNullOrEmpty())
                            {
                                foreach (Guid sowId in deleteSowIds)
                                {
                                    WeaningSow sow = sows.Value.FirstOrDefault(item => item.Id.IsEqual(sowId));
                                    // A sow is a candidate for relocation when, before the save,
                                    // its current location matched the location of its last event.
                                    // A sow that is not in the loaded list is skipped.
                                    if (sow != null && sow.LocalizationId.IsEqual(sow.LastEventLocalizationId))
                                    {
                                        sowToCloseId.Add(sowId);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }

                // Chargement des sevrées
                BusinessResult<List<WeaningSow>> sowsReload = new BusinessResult<List<WeaningSow>>();
                if (result.IsSuccess)
                {
                    // Built from the full updatedWeanings list, so the sows of refused updates are
                    // reloaded as well.
                    List<BreedingWeaning> weaningSaved = addedWeanings.Union(updatedWeanings).ToList();
                    // Reloads the sows of saved weanings and the sows to relocate. When deletions
                    // were refused, the NotDeletedIds are added to the requested ids too.
                    if (result.Value.NotDeletedIds.IsNullOrEmpty())
                    {
                        sowsReload = BreedingWeaningDal.LoadWeaningSows(domainId, productionUnitId,
                            weaningSaved.Select(item => item.SowId).Union(sowToCloseId).Distinct().ToList());
                    }
                    else
                    {
                        sowsReload = BreedingWeaningDal.LoadWeaningSows(domainId, productionUnitId,
                            weaningSaved.Select(item => item.SowId).Union(sowToCloseId).Union(result.Value.NotDeletedIds).Distinct().ToList());
                    }
                    // The reloaded sows reflect the writes made above. They are returned to the
                    // caller and supply the relocation targets.
                    result.Merge(sowsReload);
                }

                if (result.IsSuccess)
                {
                    #region Recherche de la localisation des truies
                    // Working data for relocation. brCompleteLocalization lists the occupants per
                    // location, and mapBreederLocalizationId maps each sow to its target location.
                    BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> brCompleteLocalization =
                        new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();

                    BusinessResult<List<Localization>> brLocalizations = new BusinessResult<List<Localization>>();

                    Dictionary<Guid, Guid?> mapBreederLocalizationId = new Dictionary<Guid, Guid?>();

                    HashSet<Guid> localizationIds = new HashSet<Guid>();

                    if (result.IsSuccess)
                    {
                        foreach (Guid sowId in sowToCloseId)
                        {
                            // The target is taken from the sow reloaded after the deletion, not
                            // from the snapshot loaded before it.
                            WeaningSow sow = sowsReload.Value.First(item => item.Id.IsEqual(sowId));
                            if (sow != null)
                            {
                                // sowToCloseId holds distinct ids, since it comes from a Distinct
                                // list, so Add cannot meet a duplicate key here.
                                mapBreederLocalizationId.Add(sow.Id, sow.LastEventLocalizationId);
                                // A sow with no last event location stays in the map with a null
                                // target, which clears its location, but nothing is queried for
                                // it.
                                if (!sow.LastEventLocalizationId.IsNullOrEmpty())
                                {
                                    localizationIds.Add(sow.LastEventLocalizationId.Value);
                                }
                            }
                        }
                        // Locations are loaded only when at least one sow is to be relocated.
                        if (mapBreederLocalizationId.Any())
                        {
                            brLocalizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIds.ToList());
                            result.Merge(brLocalizations);
                            if (result.IsSuccess)
                            {
                                // CheckMonoPlaceLocalizations returns, per location id, the
                                // ProductionUnitBreeder entries that are read below as the current
                                // occupants.
                                brCompleteLocalization = LocalizationService.CheckMonoPlaceLocalizations(brLocalizations.Value);
                                result.Merge(brCompleteLocalization);
                            }
                            if (result.IsSuccess)
                            {
                                foreach (Guid sowId in mapBreederLocalizationId.Keys)
                                {
                                    //Mise à jour si la dernière position des truies est valide
                                    bool update = true;
                                    Guid? localizationId = mapBreederLocalizationId[sowId];
                                    // A null or empty target skips the checks and is written as
                                    // is.
                                    if (!localizationId.IsNullOrEmpty())
                                    {
                                        // est ce que la localization est complète ?
                                        if (brLocalizations.Value.Exists(item => item.Id.IsEqual(localizationId.Value)))
                                        {
                                            // Est ce que l'emplacement est bien occupé par cette truie et une seule ?
                                            if (brCompleteLocalization.Value.Any() && brCompleteLocalization.Value.ContainsKey(localizationId.Value))
                                            {
                                                // Blocked when the location lists any breeder other
                                                // than this sow, or more than one entry. For
                                                // example, a location holding only this sow allows
                                                // the move, while one holding another sow blocks it.
                                                if (brCompleteLocalization.Value[localizationId.Value].Exists(item => !item.Id.IsEqual(sowId)) ||
                                                    brCompleteLocalization.Value[localizationId.Value].Count > 1)
                                                {
                                                    // A blocked sow keeps its current location, because
                                                    // it is not added to the update map.
                                                    update = false;
                                                }
                                            }
                                            // est ce que la place n'est pas la seule de la localization qui reste
                                            if (localizationBreedersToUpdate.ContainsValue(localizationId.Value))
                                            {
                                                // Reprise du code du service
                                                Localization localization = brLocalizations.Value.Where(item => item.Id.IsEqual(localizationId.Value)).FirstOrDefault();
                                                // When AddUpdateWeanings already assigned this
                                                // location to a sow and the location has a single
                                                // place, that place is taken, so this sow is not
                                                // moved there.
                                                if (localization != null &&
                                                    localization.PlaceNumber == 1)
                                                {
                                                    update = false;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A target that LoadLocalizations did not return is
                                            // replaced by null. update stays true, so the sow's
                                            // location is cleared.
                                            localizationId = null;
                                        }
                                    }
                                    if (update)
                                    {
                                        // Added to the same map that AddUpdateWeanings filled, so
                                        // a single data layer call writes the locations of both
                                        // weaned and relocated sows.
                                        localizationBreedersToUpdate.Add(sowId, localizationId);
                                    }
                                }
                            }
                        }

                        if (result.IsSuccess && localizationBreedersToUpdate.Any())
                        {
                            // Writes every location in the map, which includes those produced by
                            // AddUpdateWeanings. This call is skipped when the map is empty.
                            BusinessResult updateSowsLocalization = BreederDAL.UpdateSowsLocalization(ServiceContext.Current.DomainId,
                            productionUnitId,
                            localizationBreedersToUpdate);
                            result.Merge(updateSowsLocalization);
                            if (result.IsSuccess)
                            {
                                // Mirrors the new locations onto the reloaded sows so the returned
                                // list matches what was written.
                                foreach (Guid sowId in localizationBreedersToUpdate.Keys)
                                {
                                    WeaningSow sow = sowsReload.Value.First(item => item.Id.IsEqual(sowId));
                                    if (sow != null)
                                    {
                                        sow.LocalizationId = localizationBreedersToUpdate[sowId];
                                    }
                                }
                            }
                        }

                        // Sows is set only on success. On failure it keeps the default from
                        // BreedingWeaningSaved.
                        if (result.IsSuccess && sowsReload.Value != null)
                        {
                            result.Value.Sows = sowsReload.Value;
                        }

                        if (result.IsSuccess)
                        {
                            // The last step. Reaching it means every merged outcome above
                            // succeeded.
                            session.Complete();
                        }
                    }
                }
                #endregion
            }

            return result;
        }
        #endregion

        #region Ajouts / Modifications
        /// <summary>
        /// Ajouter / Mettre à jour les sevrages
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification</param>
        /// <param name="domainID">Identifiant du domaine</param>
        /// <param name="farmId">Identifiant de la ferme</param>
        /// <param name="productionUnitId">Identifiant de la production</param>
        /// <param name="addedWeanings">Sevrages ajoutés</param>
        /// <param name="updatedWeanings">Sevrages modifiés</param>
        /// <param name="weaningSows">Sevrées concernées par les modifications</param>
        /// <param name="localizationBreedersToUpdate">Localisation des truies à mettre à jour</param>
        /// <param name="updateBreedersLocalization">Mise à jour de la position des truies dans l'élevage</param>
        /// <returns>Résultat des sauvegardes</returns>
        private static BusinessResult AddUpdateWeanings(int specificationId, int domainID, Guid farmId,
            Guid productionUnitId,
            List<BreedingWeaning> addedWeanings,
            List<BreedingWeaning> updatedWeanings,
            List<WeaningSow> weaningSows,
            out Dictionary<Guid, Guid?> localizationBreedersToUpdate,
            bool updateBreedersLocalization = true)
        {
            // The out parameter must be assigned before any exit. UpdateWeaningFromSows assigns it
            // again below.
            BusinessResult result = new BusinessResult();
            localizationBreedersToUpdate = new Dictionary<Guid, Guid?>();

            // Additions and updates are merged so that the shared checks and the sow
            // synchronisation run once over all of them.
            List<BreedingWeaning> allWeanings = addedWeanings.Union(updatedWeanings).ToList();

            // healthTreatmentsId collects the treatments to delete, and healthTreatments collects
            // the treatments whose head count is lowered.
            List<Guid> healthTreatmentsId = new List<Guid>();
            List<PigletHealthTreatment> healthTreatments = new List<PigletHealthTreatment>();
            // liste des sevrages nécessitant le rechargement des notifications
            List<Guid> healthTreatmentNotifiedBreedingEventIds = new List<Guid>();

            // Chargement des préférence
            PreferenceService service = new PreferenceService();
            // Empty preference objects are used as defaults, so the rule checks always receive an
            // instance. A failed load is still merged and stops the writes.
            BusinessResult<PreferenceLimit> brPreferenceLimit = new BusinessResult<PreferenceLimit>();
            PreferenceLimit preferenceLimit = new PreferenceLimit();
            BusinessResult<PreferenceInputProductionUnit> brPreferenceInput = new BusinessResult<PreferenceInputProductionUnit>();
            PreferenceInputProductionUnit preferenceInput = new PreferenceInputProductionUnit();
            

            // Gestion de lots
            BusinessResult<PreferenceBatchesManagement> brBatchesManagement = service.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
            // Falls back to NoBatch when loading fails. The failure is merged on the next line, so
            // no weaning is written in that case.
            BatchesManagementMode batchesManagementMode = brBatchesManagement.IsSuccess ? brBatchesManagement.Value.BatchesManagementMode : BatchesManagementMode.NoBatch;
            result.Merge(brBatchesManagement);

            // Chargement des préférences pour les vérification des flux
            if (result.IsSuccess)
            {
                // Loaded only while the previous loads succeeded. The same holds for the input
                // preference on the next step.
                brPreferenceLimit = service.LoadPreferenceBreedingLimit(specificationId);
                preferenceLimit = brPreferenceLimit.IsSuccess ? brPreferenceLimit.Value : new PreferenceLimit();
                result.Merge(brPreferenceLimit);
            }
            if (result.IsSuccess)
            {
                brPreferenceInput = service.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitId);
                // Input preferences depend on farm and production unit as well as specification,
                // unlike the limit preference.
                preferenceInput = brPreferenceInput.IsSuccess ? brPreferenceInput.Value : new PreferenceInputProductionUnit();
                result.Merge(brPreferenceInput);
            }

            // Vérification de la persistance
            List<Guid> updatedSowIds = updatedWeanings.Select(item => item.Id).ToList();
            // Runs even when a preference load failed. updatedSowIds holds the Id of each updated
            // weaning, and the call sets the out location map used later by SaveWeanings.
            result.Merge(BreedingWeaningDal.UpdateWeaningFromSows(domainID, productionUnitId, allWeanings, weaningSows, out localizationBreedersToUpdate, updatedSowIds, updateBreedersLocalization));

            // Vérification des règles métier        
            if (!allWeanings.IsNullOrEmpty())
            {
                // All five checks run one after the other without stopping at the first failure,
                // so every error is reported together. CheckBatches also clears BatchId on all
                // weanings when batches are not managed, before the weanings are saved.
                result.Merge(CheckThirds(domainID, allWeanings));
                result.Merge(CheckSowsGroups(domainID, allWeanings));
                result.Merge(CheckBatches(specificationId, productionUnitId, allWeanings, batchesManagementMode));
                result.Merge(CheckPigletsMortalities(domainID, allWeanings));
                result.Merge(CheckLocalizations(domainID, allWeanings));

                #region Ajout
                // Additions are written only when every check above passed.
                if (result.IsSuccess && !addedWeanings.IsNullOrEmpty())
                {
                    foreach (BreedingWeaning bw in addedWeanings)
                    {
                        if (bw.WeaningNature == BreedingEventNature.FarrowingWeaning)
                        {
                            // Among added weanings only farrowing weanings queue their FarrowingId
                            // for the treatment review. An added weaning without farrowing queues
                            // nothing.
                            healthTreatmentNotifiedBreedingEventIds.Add(bw.FarrowingId.Value);
                        }

                        // Each weaning is checked with the loaded preferences and isAdded set to
                        // true. All messages are merged before the single decision to write.
                        result.Merge(BreedingWeaningRule.Check(
                            weaning: bw,
                            isAdded: true,            
                            preferenceInput: preferenceInput,
                            preferenceLimit: preferenceLimit,
                            checkWarning: true));
                    }
                    if (result.IsSuccess)
                    {
                        // All additions are written in one call, and only when every rule check
                        // passed.
                        result.Merge(BreedingWeaningDal.AddBreedingWeanings(ServiceContext.Current.DomainId, farmId, productionUnitId, addedWeanings));
                    }
                }
                #endregion

                #region Modification
                // Updates run only when the additions, if any, were checked and written
                // successfully.
                if (result.IsSuccess && !updatedWeanings.IsNullOrEmpty())
                {
                    foreach (BreedingWeaning bw in updatedWeanings)
                    {
                        if (bw.WeaningNature == BreedingEventNature.FarrowingWeaning)
                        {
                            healthTreatmentNotifiedBreedingEventIds.Add(bw.FarrowingId.Value);
                        }
                        else if (bw.WeaningNature == BreedingEventNature.WeaningNoFarrowing)
                        {
                            // An updated weaning without farrowing queues its own Id, because
                            // treatments may already be attached to it.
                            healthTreatmentNotifiedBreedingEventIds.Add(bw.Id);
                        }

                        // Same rule check as for additions, with isAdded set to false.
                        result.Merge(BreedingWeaningRule.Check(
                            weaning: bw,
                            isAdded: false,
                            preferenceInput: preferenceInput,
                            preferenceLimit: preferenceLimit,
                            checkWarning: true));
                    }
                    if (result.IsSuccess)
                    {
                        // All updates are written in one call, and only when every rule check
                        // passed.
                        result.Merge(BreedingWeaningDal.UpdateBreedingWeanings(ServiceContext.Current.DomainId, farmId, productionUnitId, updatedWeanings));
                    }
                }
                #endregion

                // Treatments are reloaded after the writes and compared with the new weaning data.
                if (result.IsSuccess && !healthTreatmentNotifiedBreedingEventIds.IsNullOrEmpty())
                {
                    // Charge les traitements des porcelets chargés
                    BusinessResult<List<PigletHealthTreatment>> brPigletsTreatments =
                        PigletHealthTreatmentDal.LoadPigletHealthTreatmentsBreedingEvents(domainID, healthTreatmentNotifiedBreedingEventIds);
                    result.Merge(brPigletsTreatments);
                    if (result.IsSuccess)
                    {
                        foreach (PigletHealthTreatment healthTreatment in brPigletsTreatments.Value)
                        {
                            // Recherche le sevrage concerné
                            BreedingWeaning weaning = addedWeanings.FirstOrDefault(item => item.FarrowingId.IsEqual(healthTreatment.BreedingEventId));

                            if (weaning == null)
                            {
                                weaning = updatedWeanings.FirstOrDefault(item =>
                                    (item.WeaningNature == BreedingEventNature.FarrowingWeaning && item.FarrowingId.IsEqual(healthTreatment.BreedingEventId)) ||
                                    (item.WeaningNature == BreedingEventNature.WeaningNoFarrowing && item.Id.IsEqual(healthTreatment.BreedingEventId)));
                            }

                            // A treatment dated after the weaning date is deleted. For example,
                            // with weaning on day 25, a treatment on day 27 is removed.
                            if (weaning.WeaningDate.IsLessThan(healthTreatment.TreatmentDate))
                            {
                                // Soin saisi après le sevrage
                                healthTreatmentsId.Add(healthTreatment.Id);
                            }
                            else
                            {
                                // Effectif mis à jour si l'effectif a été modifié
                                if (!healthTreatment.AllPiglets)
                                {
                                    // The piglet balance on the treatment date is worked out from
                                    // liveborn, adopted, mortality and partial weaning values of
                                    // the weaning as it now stands.
                                    int pigletBalance = HealthRule.GetPigletBalanceAtTreatmentDate(healthTreatment.TreatmentDate.Value,
                                        weaning.PigletMortalityValues, weaning.LivebornNumber, weaning.AdoptedNumber, weaning.PartialWeaningDate, weaning.PartialWeanedByNumber);

                                    // For example, a balance of 0 deletes the treatment. A
                                    // treatment on 12 piglets with a balance of 9 is lowered to 9,
                                    // and one on 8 is left unchanged.
                                    if (pigletBalance <= 0)
                                    {
                                        // Effectif à zéro => suppression du soin
                                        healthTreatmentsId.Add(healthTreatment.Id);
                                    }
                                    else if (healthTreatment.PigletNumber > pigletBalance)
                                    {
                                        // Effectif supérieur au solde => mise à jour du soin
                                        healthTreatment.PigletNumber = pigletBalance;
                                        // Queued for update. Each treatment is handled once and
                                        // goes to at most one of the delete or update lists.
                                        healthTreatments.Add(healthTreatment);
                                    }
                                }
                            }
                        }
                    }
                }

                // Synchronisation de la situation des truies
                if (result.IsSuccess)
                {
                    // One entry per weaning. A sow weaned twice in the same save therefore appears
                    // twice with each weaning's values.
                    List<SowToUpdate> sowsToUpdate = new List<SowToUpdate>();
                    foreach (BreedingWeaning weaning in allWeanings)
                    {
                        sowsToUpdate.Add(new SowToUpdate
                        {
                            Id = weaning.SowId,
                            SowsGroupIds = weaning.SowsGroupIds,
                            ToCull = weaning.ToCull
                        });
                    }

                    // Copies the groups and the cull flag from each weaning to its sow.
                    result.Merge(BreederDAL.UpdateSows(ServiceContext.Current.DomainId, productionUnitId, sowsToUpdate));
                }

                // Suppression des soins
                if (result.IsSuccess && !healthTreatmentsId.IsNullOrEmpty())
                {
                    // Deletions are written before the head count updates.
                    result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(domainID, healthTreatmentsId));
                }

                // Mise à jour des soins
                if (result.IsSuccess && !healthTreatments.IsNullOrEmpty())
                {
                    // Runs only when at least one partial treatment had more piglets than the
                    // balance on its date.
                    result.Merge(PigletHealthTreatmentDal.UpdatePigletHealthTreatments(domainID, productionUnitId, healthTreatments));
                }
            }

            // Callers get every merged check message, including those returned when nothing was
            // written.
            return result;
        }
        #endregion

        #region Méthodes "privées" de vérification des règles métier

        /// <summary>
        /// Vérifier la validité des opérateurs
        /// </summary>
        /// <param name="domainID">Identifiant du domaine</param>        
        /// <param name="weanings">Sevrages</param>
        /// <returns>Résultat de la vérification</returns>
        private static BusinessResult CheckThirds(int domainID, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // Distinct operator ids. Weanings without an operator are not checked.
            List<Guid> thirdIds = weanings.Where(item => !item.OperatorId.IsNullOrEmpty()).Select(item => item.OperatorId.Value).Distinct().ToList();

            if (!thirdIds.IsNullOrEmpty())
            {
                // One load covers all operators. If it fails, no per-weaning error is added.
                BusinessResult<List<Third>> loadThirds = ThirdDAL.LoadThirds(domainID, thirdIds, ThirdPart.NULL);
                result.Merge(loadThirds);
                if (result.IsSuccess)
                {
                    foreach (Guid thirdId in thirdIds)
                    {
                        // An id missing from the loaded list gives a ThirdUnknown error on every
                        // weaning that uses it.
                        Third tiers = loadThirds.Value.FirstOrDefault(item => item.Id.IsEqual(thirdId));

                        if (tiers == null)
                        {
                            foreach (BreedingWeaning breedingEvent in weanings.Where(item => item.OperatorId.IsEqual(thirdId)))
                            {
                                result.AddError(() => breedingEvent.OperatorId, BusinessErrorKindsCore.Weaning.ThirdUnknown, "Core.Breeding.Inputs.Weanings.Errors.OperatorUnknown");
                            }
                        }
                        else
                        {
                            // Le tiers doit être un opérateur ou un tiers externe
                            if (tiers.ThirdType != ThirdType.Operator && tiers.ThirdType != ThirdType.ExternalThird)
                            {
                                foreach (BreedingWeaning breedingEvent in weanings.Where(item => item.OperatorId.IsEqual(thirdId)))
                                {
                                    result.AddError(() => breedingEvent.OperatorId, BusinessErrorKindsCore.Weaning.ThirdInvalid, "Core.Breeding.Inputs.Weanings.Errors.OperatorInvalid");
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier les groupes de l'élevage
        /// </summary>
        /// <param name="domainID">Identifiant du domaine</param>        
        /// <param name="weanings">Sevrages</param>
        /// <returns>Résultat de la vérification</returns>
        private static BusinessResult CheckSowsGroups(int domainID, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // Flattens the group ids of all weanings. Weanings without groups add nothing.
            List<Guid> sowsGroupIds = new List<Guid>();
            foreach (BreedingWeaning weaning in weanings)
            {
                if (!weaning.SowsGroupIds.IsNullOrEmpty())
                {
                    sowsGroupIds.AddRange(weaning.SowsGroupIds);
                }
            }

            // Distinct keeps one existence query entry per group id.
            sowsGroupIds = sowsGroupIds.Distinct().ToList();

            if (!sowsGroupIds.IsNullOrEmpty())
            {
                // ExistSowsGroups returns the subset of the ids that exist.
                BusinessResult<List<Guid>> brCheck = SowsGroupDal.ExistSowsGroups(domainID, sowsGroupIds);
                result.Merge(brCheck);
                if (result.IsSuccess)
                {
                    foreach (Guid sowsGroupId in sowsGroupIds)
                    {
                        // Each missing group gives an error on every weaning that lists it. For
                        // example, two weanings referencing the same unknown group give two
                        // errors.
                        if (!brCheck.Value.Contains(sowsGroupId))
                        {
                            foreach (BreedingWeaning weaning in weanings.Where(item => item.SowsGroupIds != null && item.SowsGroupIds.Contains(sowsGroupId)))
                            {
                                result.AddError(() => weaning.SowsGroupIds, BusinessErrorKindsCore.Weaning.SowsGroupUnknown, "Core.Breeding.Inputs.Weanings.Errors.SowsGroupUnknown");
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier les mortalités des porcelets
        /// </summary>
        /// <param name="domainID">Identifiant du domaine</param>        
        /// <param name="weanings">Sevrages</param>
        /// <returns>Résultat de la vérification</returns>
        private static BusinessResult CheckPigletsMortalities(int domainID, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();

            // Gathers the mortality ids of all mortality values that have one. Values without an
            // id are not checked.
            List<Guid> pigletMortalityIds = new List<Guid>();
            foreach (BreedingWeaning weaning in weanings)
            {
                if (!weaning.PigletMortalityValues.IsNullOrEmpty())
                {
                    foreach (PigletMortalityValue pigletMortalityValue in weaning.PigletMortalityValues)
                    {
                        if (pigletMortalityValue.PigletMortalityId.HasValue)
                        {
                            pigletMortalityIds.Add(pigletMortalityValue.PigletMortalityId.Value);
                        }
                    }
                }
            }

            // Distinct keeps the existence query free of repeated ids.
            pigletMortalityIds = pigletMortalityIds.Distinct().ToList();

            if (!pigletMortalityIds.IsNullOrEmpty())
            {
                // ExistPigletsMortalities returns the ids that exist.
                BusinessResult<List<Guid>> brCheck = PigletMortalityDal.ExistPigletsMortalities(domainID, pigletMortalityIds);
                result.Merge(brCheck);
                if (result.IsSuccess)
                {
                    foreach (Guid pigletMortalityId in pigletMortalityIds)
                    {
                        // For an unknown id, the loops below scan every weaning and flag each
                        // mortality value whose id is not in the existing set.
                        if (!brCheck.Value.Contains(pigletMortalityId))
                        {
                            foreach (BreedingWeaning weaning in weanings.Where(item => !item.PigletMortalityValues.IsNullOrEmpty()))
                            {
                                for (int i = 0; i < weaning.PigletMortalityValues.Count; i++)
                                {
                                    if (weaning.PigletMortalityValues[i].PigletMortalityId.HasValue)
                                    {
                                        if (!brCheck.Value.Contains(weaning.PigletMortalityValues[i].PigletMortalityId.Value))
                                        {
                                            result.AddError(() => weaning.PigletMortalityValues[i].PigletMortalityId, BusinessErrorKindsCore.Weaning.PigletMortalityUnknown, "Core.Breeding.Inputs.Weanings.Errors.PigletMortalityUnknown");
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Vérifier les lots
        /// </summary>
        /// <param name="specificationId">Identifiant de la specification</param>
        /// <param name="productionUnitId">Identifiant de la production</param>
        /// <param name="weanings">Sevrages</param>
        /// <param name="batchesManagementMode">Mode de gestion de lots</param>
        /// <returns>Résultat de la vérification</returns>
        private static BusinessResult CheckBatches(int specificationId, Guid productionUnitId, List<BreedingWeaning> weanings, BatchesManagementMode batchesManagementMode)
        {
            BusinessResult result = new BusinessResult();


            // With batch management off, the else branch clears BatchId on every weaning, so no
            // batch is saved for them.
            if (batchesManagementMode != BatchesManagementMode.NoBatch)
            {
                // The batch schedule with its batching parameters is loaded once for all weanings.
                BusinessResult<BatchSchedule> brBatchSchedule = new BatchService().LoadBatchSchedule(
                    specificationId,
                    productionUnitId,
                    BatchPart.BatchingParam);

                List<BatchBreedingEventParams> batchBreedingEventParams = new List<BatchBreedingEventParams>();

                result.Merge(brBatchSchedule);
                if (result.IsSuccess)
                {
                    // Weanings without a batch are not checked.
                    foreach (BreedingWeaning weaning in weanings.Where(item => !item.BatchId.IsNullOrEmpty()))
                    {
                        // The batch must be one of the schedule's Batches. Otherwise a
                        // BatchUnknown error is added and the weaning is left out of the rule
                        // check.
                        if (brBatchSchedule.Value.Batches.FirstOrDefault(item => item.Id.IsEqual(weaning.BatchId)) == null)
                        {
                            result.AddError(() => weaning.BatchId, BusinessErrorKindsCore.Weaning.BatchUnknown, "Core.Breeding.Inputs.Weanings.Errors.BatchUnknown");
                        }
                        else
                        {
                            // Each known batch gives one parameter entry for BatchRule, keyed by
                            // the weaning Id.
                            BatchBreedingEventParams batchParam = new BatchBreedingEventParams
                            {
                                Id = weaning.Id,
                                Kind = BreedingEventKind.Weaning,
                                Nature = weaning.WeaningNature,
                                WeaningDate = weaning.WeaningDate,
                                BatchId = weaning.BatchId,
                            };

                            // Farrowing weanings also pass their covering and farrowing dates and
                            // use the farrowing batch as PreviousBatchId.
                            if (weaning.WeaningNature == BreedingEventNature.FarrowingWeaning)
                            {
                                batchParam.CoveringDate = weaning.CoveringDate;
                                batchParam.FarrowingDate = weaning.FarrowingDate;                                
                                batchParam.PreviousBatchId = weaning.FarrowingBatchId;
                            }

                            batchBreedingEventParams.Add(batchParam);
                        }
                    }

                    // BatchRule returns the ids of the events whose batch does not fit the
                    // schedule.
                    BusinessResult<List<Guid>> brCheck = BatchRule.CheckBatches(batchBreedingEventParams, brBatchSchedule.Value);
                    result.Merge(brCheck);

                    if (result.IsSuccess && !brCheck.Value.IsNullOrEmpty())
                    {
                        foreach (Guid eventId in brCheck.Value)
                        {
                            // Each returned id is mapped back to its weaning. Ids that match no
                            // weaning are ignored.
                            BreedingWeaning weaning = weanings.FirstOrDefault(item => item.Id.IsEqual(eventId));
                            if (weaning != null)
                            {
                                result.AddError(() => weaning.BatchId, BusinessErrorKindsCore.Weaning.BatchInvalid, "Core.Breeding.Inputs.Weanings.Errors.BatchInvalid");
                            }
                        }
                    }
                }
            }
            else
            {
                // Clearing BatchId here changes the weanings that AddUpdateWeanings writes
                // afterwards.
                foreach (var item in weanings)
                    item.BatchId = null;
            }
            return result;
        }

        /// <summary>
        /// Vérifier les localisations
        /// </summary>
        /// <param name="domainID">Identifiant du domaine</param>        
        /// <param name="weanings">Sevrages</param>
        /// <returns>Résultat de la vérification</returns>
        private static BusinessResult CheckLocalizations(int domainID, List<BreedingWeaning> weanings)
        {
            BusinessResult result = new BusinessResult();
            // The default is an empty result, so the occupancy test below is skipped when no
            // location is set.
            BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> brCompleteLocalization = new BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>>();


            // Distinct target locations. Weanings without a location are not checked.
            List<Guid> localizationIds = weanings.Where(item => !item.LocalizationId.IsNullOrEmpty()).Select(item => item.LocalizationId.Value).Distinct().ToList();

            if (!localizationIds.IsNullOrEmpty())
            {
                // One load covers all target locations. If it fails, the per-weaning checks are
                // skipped.
                BusinessResult<List<Localization>> brLocalizations = LocalizationDal.LoadLocalizations(domainID, localizationIds);
                result.Merge(brLocalizations);
                if (result.IsSuccess)
                {
                    // Returns the occupants per location id, used to decide whether a target place
                    // is free for the weaning's sow.
                    brCompleteLocalization = LocalizationService.CheckMonoPlaceLocalizations(brLocalizations.Value);
                    result.Merge(brCompleteLocalization);
                    // The occupancy map is read only when the occupancy check succeeded.
                    foreach (Guid localizationId in localizationIds)
                    {
                        // A location id that was not returned gives a CodeUnknown error on each
                        // weaning that targets it.
                        if (!brLocalizations.Value.Exists(item => item.Id.IsEqual(localizationId)))
                        {
                            foreach (BreedingWeaning weaning in weanings.Where(item => !item.LocalizationId.IsNullOrEmpty() && item.LocalizationId.IsEqual(localizationId)))
                            {
                                result.AddError(() => weaning.LocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                            }
                        }
                        else
                        {
                            foreach (BreedingWeaning weaning in weanings.Where(item => !item.LocalizationId.IsNullOrEmpty() && item.LocalizationId.IsEqual(localizationId)))
                            {
                                // Est ce que l'emplacement est bien occupé par une truie ?
                                if (brCompleteLocalization.IsSuccess && brCompleteLocalization.Value.Any() && brCompleteLocalization.Value.ContainsKey(localizationId))
                                {
                                    // The location is occupied when it lists any other sow or more
                                    // than one entry. For example, if it holds sow B and a weaning
                                    // of sow A targets it, the error carries B's RegisterNo; if it
                                    // holds only A, no error is added.
                                    if (brCompleteLocalization.Value[localizationId].Exists(item => !item.Id.IsEqual(weaning.SowId)) ||
                                        brCompleteLocalization.Value[localizationId].Count > 1)
                                    {
                                        result.AddError(() => weaning.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied,
                                            "Core.Common.Localizations.Messages.LocalizationOccupied",
                                            brCompleteLocalization.Value[localizationId][0].RegisterNo);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        #region Valeurs par défaut

        /// <summary>
        /// Charger les valeurs par défaut
        /// Utilisation des préférences si les paramètres n'existent pas encore 
        /// </summary>
        /// <param name="farmId">Identifiant de la ferme en cours</param>
        /// <param name="productionUnitId">Identifiant de la production en cours</param>
        /// <param name="userId">Identifiant du compte utilisateur</param>
        /// <returns>Valeurs par défaut</returns>
        public BusinessResult<BreedingWeaningDefaultValueLoaded> LoadDefaultValues(Guid farmId, Guid productionUnitId, Guid userId)
        {
            // Value is created up front so that each part can be set on its own.
            BusinessResult<BreedingWeaningDefaultValueLoaded> brDefaultValue = new BusinessResult<BreedingWeaningDefaultValueLoaded>();
            brDefaultValue.Value = new BreedingWeaningDefaultValueLoaded();

            // Valeurs par défaut
            BusinessResult<Dictionary<string, string>> brDefault = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Production,
                EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.BreedingWeaning));
            // Defaults of the weaning form for this user and production unit.
            brDefaultValue.Merge(brDefault);
            if (brDefault.IsSuccess)
            {
                DefaultValueBreedingWeaning defaultValueBreedingWeaning = new DefaultValueBreedingWeaning();

                // Parsed with the invariant culture to match SaveDefaultValue. A stored value that
                // is not a number throws FormatException.
                if (brDefault.Value.ContainsKey("WeanedAverageWeight"))
                    defaultValueBreedingWeaning.WeanedAverageWeight = decimal.Parse(brDefault.Value["WeanedAverageWeight"], NumberFormatInfo.InvariantInfo);

                // Set only when this load succeeded.
                brDefaultValue.Value.DefaultValueBreedingWeaning = defaultValueBreedingWeaning;
            }

            // Paramètres de recherche des truies à sevrer
            brDefault = DefaultValueDal.Load(
                ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Production,
                EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.SowToWeanParams));
            // The same variable is reused for the second form, the sow-to-wean filter saved by
            // LoadSowsToWean.
            brDefaultValue.Merge(brDefault);
            // Checks the cumulative result, so a failure of the first load also skips the filter
            // defaults.
            if (brDefaultValue.IsSuccess)
            {
                SowToWeanParams defaultValueFilterSowToWean = new SowToWeanParams();

                // An empty stored value is skipped, and the minimum stays unset.
                if (brDefault.Value.ContainsKey("LactationDurationMin") && !brDefault.Value["LactationDurationMin"].IsEmpty())
                    defaultValueFilterSowToWean.LactationDurationMin = int.Parse(brDefault.Value["LactationDurationMin"], NumberFormatInfo.InvariantInfo);
                // An empty filter object is returned when nothing is stored, rather than null.
                brDefaultValue.Value.SowToWeanParams = defaultValueFilterSowToWean;
            }

            // Returns both parts, or the merged errors of the loads.
            return brDefaultValue;
        }

        /// <summary>
        /// Enregistrer la valeur par défaut
        /// </summary>
        /// <param name="productionUnitId">Identifiant de la production en cours</param>
        /// <param name="userId">Identifiant du compte utilisateur</param>
        /// <param name="defaultValue">Valeurs par défaut à sauvegarder</param>
        /// <returns></returns>
        public BusinessResult SaveDefaultValue(Guid productionUnitId, Guid userId, DefaultValueBreedingWeaning defaultValue)
        {
            // A null default value throws before anything is saved.
            if (defaultValue == null)
            {
                throw new ArgumentNullException("defaultValue");
            }

            // Only keys that have a value are stored, so an unset weight saves an empty
            // dictionary.
            Dictionary<string, string> values = new Dictionary<string, string>();

            if (defaultValue.WeanedAverageWeight.HasValue)
            {
                // The invariant culture keeps the decimal separator stable, matching decimal.Parse
                // in LoadDefaultValues.
                values.Add("WeanedAverageWeight", defaultValue.WeanedAverageWeight.Value.ToString(NumberFormatInfo.InvariantInfo));
            }

            // Saved under the BreedingWeaning form key, which is the key LoadDefaultValues reads
            // for the weaning defaults.
            return DefaultValueDal.Save(ServiceContext.Current.DomainId, userId, null, null, productionUnitId, DefaultValueConceptKind.Production,
                EnumHelper.GetDataValue<DefaultValueForm>(DefaultValueForm.BreedingWeaning), values);
        }

        #endregion

        #endregion

        #endregion
    }
}
