/*
 * Serves the piglet health-treatment screens: it loads recorded treatments, lists the sows whose
 * litters can be treated on a given date, and validates and saves batches of added, updated and
 * deleted treatments. Every method takes the domain from ServiceContext.Current and passes it to
 * the data-access classes. Results travel as BusinessResult objects that gather each step's
 * outcome through Merge, and later steps check IsSuccess before running. The two write-capable
 * methods and the simple breeder loader wrap their work in a PODataAccessSession built on the
 * result object. Each also reads the weaning-age limit from PreferenceService for the given
 * specification.
 */
namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.Results.LivestockInventory;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.ServiceModel;

    /// <summary>
    /// Service de gestion des soins aux porcelets.
    /// </summary>
    public class PigletHealthTreatmentService : ServiceBase, IPigletHealthTreatmentService
    {
        /// <summary>
        /// Charge les soins aux porcelets à partir du filtre sélectionné.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="filter">Filtre de la liste des soins à charger</param>
        /// <param name="today">Date du jour "métier"</param>
        /// <returns>Un résultat métier contenant la liste des soins aux porcelets chargés.</returns>
        public BusinessResult<PigletHealthTreatmentLoaded> LoadPigletHealthTreatments(Guid productionUnitId, HealthTreatmentFilter filter, DateTime today)
        {
            // Passes straight through to the data layer with no checks of its own, so the filter
            // and the business date reach PigletHealthTreatmentDal unchanged.
            return PigletHealthTreatmentDal.LoadPigletHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, filter, today);
        }

        /// <summary>
        /// Chargmeent des animaux concernés par un traitement.
        /// </summary>
        /// <param name="specificationId">Identifiant du spécifique pour récupérer le paramétrage de la limite de l'age du sevrage pour les porcelets.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="treatmentDate">La date du soin.</param>        
        /// <param name="text">Les premiers caractères alphanumérique pour renvoyer les animaux correspondant.</param>
        /// <param name="nb">Le nombre max d'élément à récupérer. Mettre 0 pour ne pas prendre en compte.</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Une liste des animaux ou truies concernés par le soin sous forme de résultat métier.</returns>
        public BusinessResult<List<HealthTreatmentBreeder>> LoadPigletHealthTreatmentBreeders(int specificationId, Guid productionUnitId, DateTime? treatmentDate, string text, int nb, DateTime today)
        {
            // This object is the one the session below is built on; it collects the preference
            // outcome before the data load can replace it.
            BusinessResult<List<HealthTreatmentBreeder>> availableHealthTreatments = new BusinessResult<List<HealthTreatmentBreeder>>();
            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceLimit> preferenceLimit = new BusinessResult<PreferenceLimit>();
            // The session sees the result object, and Complete is called only when the result is a
            // success, so on any error the session is disposed without completion.
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(availableHealthTreatments))
            {
                // The breeding limits are loaded first because the breeder query needs
                // WeaningPigletsAgeMax from them.
                preferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                // Merging makes a failed preference load stop the breeder query through the
                // IsSuccess test that follows.
                availableHealthTreatments.Merge(preferenceLimit);
                if (availableHealthTreatments.IsSuccess)
                {
                    // The variable is reassigned to the object the DAL returns, so what the caller
                    // gets is the DAL's result rather than the one that held the preference
                    // messages.
                    availableHealthTreatments = PigletHealthTreatmentDal.LoadHealthTreatmentBreeders(ServiceContext.Current.DomainId, productionUnitId, treatmentDate, preferenceLimit.Value.WeaningPigletsAgeMax, text, nb, today);
                }

                // Checked again because the DAL call may itself have failed; a failure leaves the
                // session uncompleted.
                if (availableHealthTreatments.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }

            return availableHealthTreatments;
        }

        /// <summary>
        /// Chargment des animaux concernés par un traitement.
        /// </summary>
        /// <param name="specificationId">Identifiant du spécifique pour récupérer le paramétrage de la limite de l'age du sevrage pour les porcelets.</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="treatmentDate">La date du soin.</param>
        /// <param name="filter">Filtre des animaux à charger</param>
        /// <param name="firstAdditionalNo">Numéros additionnel du premier élément à ramener pour la pagination. Si vide, on prend le premier élément de la liste.</param>
        /// <param name="nbMax">Le nombre max d'élément à récupérer. 0 si toutes les données sont demandées.</param>
        /// <param name="today">Date du jour métier</param>
        /// <returns>Une liste des animaux ou truies concernés par le soin sous forme de résultat métier.</returns>
        public PaginatedBusinessResult<string, List<HealthTreatmentBreeder>> LoadPigletHealthTraitementBreeders(int specificationId, Guid productionUnitId, DateTime? treatmentDate, HealthTreatmentBreederParams filter, string firstAdditionalNo, int nbMax, DateTime today)
        {
            // The filter is read on almost every path below, so a null filter is rejected before
            // any session is opened.
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            // Paginated result: Value holds the page of breeders and NextKey holds the
            // AdditionalNo at which the following page must start.
            PaginatedBusinessResult<string, List<HealthTreatmentBreeder>> availableHealthTreatments = new PaginatedBusinessResult<string, List<HealthTreatmentBreeder>>();

            // Holds the inventory animals that survive the event, parity and pagination filters,
            // in AdditionalNo order; breeders are built from this list later.
            List<AnimalLivestockInventory> animalsLivestockInventory = new List<AnimalLivestockInventory>();

            // Value is set up front so that Add calls below work and so that a caller gets an
            // empty list, not null, when nothing matches.
            availableHealthTreatments.Value = new List<HealthTreatmentBreeder>();

            PreferenceService preferenceService = new PreferenceService();
            BusinessResult<PreferenceLimit> preferenceLimit = new BusinessResult<PreferenceLimit>();

            // Declared outside the loop on purpose: once the first requested AdditionalNo is
            // reached it stays true, so every later animal is taken as well.
            bool isRecoverAllowed = false;
            // Unlike the other methods, this one calls Complete on the session whatever the
            // outcome of the merged results.
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(availableHealthTreatments))
            {
                preferenceLimit = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                // A failed preference load makes IsSuccess false, which later skips all breeder
                // building.
                availableHealthTreatments.Merge(preferenceLimit);

                // treatmentDate must have a value here; reading Value on an empty Nullable throws
                // InvalidOperationException before any query runs.
                FilterLivestockInventory filterLivestockInventory = new FilterLivestockInventory { ProductionUnitId = productionUnitId, Date = treatmentDate.Value };

                // Sow groups are pushed into the inventory query only for the Equal operator;
                // NotEqual is applied at the end by removing group members, and any other operator
                // leaves the group filter unused.
                if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds))
                {
                    if (filter.OperatorGroup == CompareOperator.Equal)
                    {
                        filterLivestockInventory.SowsGroupIds = filter.SowsGroupIds;
                    }
                }

                // A batch filter narrows the inventory query to that single batch; the batch is
                // matched again later against the lactation period.
                if (filter.BatchId.HasValue)
                {
                    filterLivestockInventory.BatchIds = new List<Guid> { filter.BatchId.Value };
                }

                // Loads the inventory of the production unit at the treatment date, with no paging
                // arguments, so the whole matching inventory comes back and paging is done in
                // memory below.
                PaginatedBusinessResult<Guid?, List<AnimalLivestockInventory>> animalsLivestockInventoryResult = LivestockInventoryDal.LoadLivestockInventory(ServiceContext.Current.DomainId, filterLivestockInventory, null, null, today, InventoryPart.Default);
                availableHealthTreatments.Merge(animalsLivestockInventoryResult);

                // Both a successful merge and a non-empty inventory are needed; otherwise the page
                // stays empty and NextKey stays unset.
                if (availableHealthTreatments.IsSuccess && !EnumerableHelper.IsNullOrEmpty(animalsLivestockInventoryResult.Value))
                {
                    // Only females with a parity above zero are candidates, sorted by AdditionalNo
                    // so that the pagination key gives a stable starting point between calls.
                    List<AnimalLivestockInventory> sortedAnimals = animalsLivestockInventoryResult.Value.Where(item => item.Sex == Sex.Female && item.EventParity > 0).OrderBy(item => item.AdditionalNo).ToList();

                    // The per-animal loop runs only when a start key or an event or parity
                    // criterion is given; without them every sorted animal is kept as it is.
                    if (!EnumerableHelper.IsNullOrEmpty(firstAdditionalNo) || filter.LastEventKind != BreedingEventKind.None || filter.LastEventMin != null || filter.LastEventMax != null || filter.LastEventDays != null || filter.Parity != null)
                    {
                        foreach (AnimalLivestockInventory item in sortedAnimals)
                        {
                            // Each test below discards the animal with continue, so an animal is
                            // kept only if it passes every criterion that was set.
                            if (filter.LastEventKind != BreedingEventKind.None && item.EventKind != filter.LastEventKind)
                            {
                                continue;
                            }

                            // The nature test applies only if a nature other than None is set, and
                            // only inside this branch.
                            if (filter.LastEventNature != BreedingEventNature.None && item.EventNature != filter.LastEventNature)
                            {
                                continue;
                            }

                            // Compares the last event date with the lower bound through DateHelper
                            // in DateCanBeNull mode; an earlier event drops the animal.
                            if (filter.LastEventMin != null && DateHelper.IsLessThan(item.EventDate, filter.LastEventMin.Value, DateComparisonType.DateCanBeNull))
                            {
                                continue;
                            }

                            // The matching upper-bound test: an event after LastEventMax drops the
                            // animal.
                            if (filter.LastEventMax != null && DateHelper.IsGreaterThan(item.EventDate, filter.LastEventMax.Value, DateComparisonType.DateCanBeNull))
                            {
                                continue;
                            }

                            // Keeps animals whose last event is at least LastEventDays old,
                            // counted from the system clock's date: an event 10 days ago with
                            // LastEventDays 14 gives 10 < 14, so the animal is skipped. Animals
                            // with no event date are not dropped by this test.
                            if (filter.LastEventDays != null && item.EventDate != null && DateTime.Now.Date.Subtract(item.EventDate.Value).Days < filter.LastEventDays.Value)
                            {
                                continue;
                            }

                            // Parity filtering needs both a parity value and an operator; a parity
                            // with no operator filters nothing.
                            if (filter.Parity != null)
                            {
                                if (filter.OperatorParity != null)
                                {
                                    // Equal: with Parity 3, only animals at parity 3 are kept.
                                    if (filter.OperatorParity == CompareOperator.Equal && item.EventParity != filter.Parity)
                                    {
                                        continue;
                                    }

                                    if (filter.OperatorParity == CompareOperator.NotEqual && item.EventParity == filter.Parity)
                                    {
                                        continue;
                                    }

                                    // Lower is strict: with Parity 3, animals at parity 3 or above
                                    // are dropped.
                                    if (filter.OperatorParity == CompareOperator.Lower && item.EventParity >= filter.Parity)
                                    {
                                        continue;
                                    }

                                    // LowerOrEqual keeps parity 3 when Parity is 3 and drops
                                    // anything higher.
                                    if (filter.OperatorParity == CompareOperator.LowerOrEqual && item.EventParity > filter.Parity)
                                    {
                                        continue;
                                    }

                                    // Greater is strict: with Parity 3, only parity 4 and above
                                    // remain.
                                    if (filter.OperatorParity == CompareOperator.Greater && item.EventParity <= filter.Parity)
                                    {
                                        continue;
                                    }

                                    if (filter.OperatorParity == CompareOperator.GreaterOrEqual && item.EventParity < filter.Parity)
                                    {
                                        continue;
                                    }

                                    // Between uses Parity as the inclusive lower bound and
                                    // ParityMax as the inclusive upper bound; with 2 and 4, parity
                                    // 5 is dropped and 2 to 4 are kept. If ParityMax is null, no
                                    // bound is applied.
                                    if (filter.OperatorParity == CompareOperator.Between)
                                    {
                                        if (filter.Parity != null)
                                        {
                                            if (filter.ParityMax != null)
                                            {
                                                if (item.EventParity < filter.Parity || item.EventParity > filter.ParityMax)
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Il y a un FirstAdditionalNo dans le paginatedList
                            // 1 - Je passe par là une fois que j'ai atteint mon FirstAdditionalNo : isRecoverAllowed == true
                            // 2 - Tant que le item.AdditionalNo est > au FirstAdditionalNo, j'ajoute les élements dans la liste
                            isRecoverAllowed = isRecoverAllowed || EnumerableHelper.IsNullOrEmpty(firstAdditionalNo) || POStringHelper.AreEqual(item.AdditionalNo, firstAdditionalNo);
                            // The start key is compared only after the filters have run, so it
                            // must belong to an animal that passes them. The NextKey produced
                            // below always comes from such an animal, so a follow-up call with the
                            // same filter finds it again if the data has not changed.
                            if (isRecoverAllowed)
                            {
                                animalsLivestockInventory.Add(item);
                            }
                        }
                    }
                    else
                    {
                        // With no start key and no criteria, every sorted female is taken and
                        // paging is left to nbMax below.
                        animalsLivestockInventory.AddRange(sortedAnimals);
                    }

                    // Lactation periods are loaded only if some animal survived, which avoids a
                    // query with an empty id list.
                    if (!EnumerableHelper.IsNullOrEmpty(animalsLivestockInventory))
                    {
                        List<Guid> breederIds = animalsLivestockInventory.Select(item => item.BreederId).ToList();
                        // Loads the lactation periods of all kept breeders in one call, keyed by
                        // breeder id, so the loop below only does lookups.
                        BusinessResult<Dictionary<Guid, List<LactationPeriod>>> lactationsResult = BreederDAL.LoadLactationPeriods(ServiceContext.Current.DomainId, productionUnitId, breederIds);
                        availableHealthTreatments.Merge(lactationsResult);
                        if (availableHealthTreatments.IsSuccess)
                        {
                            HealthTreatmentBreeder healthTreatmentBreeder = new HealthTreatmentBreeder();
                            // Builds a breeder for each animal in AdditionalNo order and stops
                            // once the page is full. Batch and localization are checked only after
                            // the page-size test, so nbMax counts breeders actually added.
                            foreach (AnimalLivestockInventory item in animalsLivestockInventory)
                            {
                                // The breeder is built before the page-size test because its
                                // AdditionalNo is needed as NextKey.
                                healthTreatmentBreeder = BreederHealthTreatments.BreederHealthTreatmentRule.GetPreloadedHealthTreatmentBreeder(item, productionUnitId, treatmentDate.Value);
                                // Example: with nbMax 2 and three animals A, B and C that all
                                // qualify, A and B are added; on C the count is 2, so NextKey
                                // becomes C's AdditionalNo and the loop stops. nbMax 0 disables
                                // the limit, and NextKey then stays unset.
                                if (nbMax > 0 && availableHealthTreatments.Value.Count == nbMax)
                                {
                                    // On a atteint le nb max, on garde le additionalNo de l'élément suivant dans la liste paginatedList
                                    availableHealthTreatments.NextKey = healthTreatmentBreeder.AdditionalNo;
                                    break;
                                }

                                // Animals without any lactation period are silently left out of
                                // the page.
                                if (lactationsResult.Value.ContainsKey(item.BreederId))
                                {
                                    healthTreatmentBreeder.LactationPeriods = lactationsResult.Value[item.BreederId];
                                    // Asks the rule for the lactation period that applies at the
                                    // treatment date, using the weaning-age limit (0 when the
                                    // preference is unset). Only animals for which a period is
                                    // found can be added.
                                    BusinessResult<LactationPeriod> lactationPeriodFindResultinPreloadedHealthTreatmentBreeder = PigletHealthTreatmentRule.GetLactationPeriod(treatmentDate.Value, healthTreatmentBreeder.LactationPeriods, preferenceLimit.Value.WeaningPigletsAgeMax.GetValueOrDefault());
                                    if (lactationPeriodFindResultinPreloadedHealthTreatmentBreeder.IsSuccess && lactationPeriodFindResultinPreloadedHealthTreatmentBreeder.Value != null)
                                    {
                                        LactationPeriod lactationPeriod = lactationPeriodFindResultinPreloadedHealthTreatmentBreeder.Value;
                                        // When the period opens with a confirmed weaning, its
                                        // start event holds the batch and localization; otherwise
                                        // they are read from the end event.
                                        Guid? batchId = lactationPeriod.StartEventKind == BreedingEventKind.WeaningConfirmed ? lactationPeriod.StartBatchId : lactationPeriod.EndBatchId;
                                        Guid? localizationId = lactationPeriod.StartEventKind == BreedingEventKind.WeaningConfirmed ? lactationPeriod.StartLocalizationId : lactationPeriod.EndLocalizationId;
                                        // Four cases: no batch and no localization filter;
                                        // localization only; batch only; both. A filter set
                                        // against a period whose batch or localization is null
                                        // matches none of them, so the animal is not added.
                                        if (filter.BatchId == null && EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                                        {
                                            // Pas de filtre bande et localisation, on charge les truies
                                            availableHealthTreatments.Value.Add(healthTreatmentBreeder);
                                        }
                                        else if (filter.BatchId == null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && localizationId != null)
                                        {
                                            // Filtre sur la localisation
                                            if (filter.LocalizationIds.Contains(localizationId.Value))
                                            {
                                                // The localization of the chosen period must be one
                                                // of the requested localizations.
                                                availableHealthTreatments.Value.Add(healthTreatmentBreeder);
                                            }
                                        }
                                        else if (filter.BatchId != null && batchId != null && EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds))
                                        {
                                            // Filtre sur la bande
                                            if (GuidHelper.IsEqual(batchId, filter.BatchId))
                                            {
                                                // The batch is compared through GuidHelper with the
                                                // requested batch.
                                                availableHealthTreatments.Value.Add(healthTreatmentBreeder);
                                            }
                                        }
                                        else if (filter.BatchId != null && batchId != null && !EnumerableHelper.IsNullOrEmpty(filter.LocalizationIds) && localizationId != null)
                                        {
                                            // Filtre sur la bande et la localisation
                                            if (GuidHelper.IsEqual(batchId, filter.BatchId) && filter.LocalizationIds.Contains(localizationId.Value))
                                            {
                                                // Both the batch and the localization must match for
                                                // the animal to be kept.
                                                availableHealthTreatments.Value.Add(healthTreatmentBreeder);
                                            }
                                        }
                                    }
                                }
                            }

                            // Filtre sur le groupe de truies
                            if (!EnumerableHelper.IsNullOrEmpty(filter.SowsGroupIds) && filter.OperatorGroup == CompareOperator.NotEqual)
                            {
                                List<Guid> sowsGroupBreeders = new List<Guid>();
                                // Each group is loaded separately and its members' ids are
                                // collected into one exclusion list.
                                foreach (Guid groupId in filter.SowsGroupIds)
                                {
                                    BusinessResult<SowsGroup> sowsGroupResult = SowsGroupDal.LoadSowsGroup(ServiceContext.Current.DomainId, groupId);
                                    // A failed group load is merged so the caller sees the error,
                                    // but the loop goes on with the remaining groups.
                                    availableHealthTreatments.Merge(sowsGroupResult);
                                    if (!EnumerableHelper.IsNullOrEmpty(sowsGroupResult.Value.SowsGroupSows))
                                    {
                                        sowsGroupBreeders.AddRange(sowsGroupResult.Value.SowsGroupSows.Select(item => item.Id.Value).ToList());
                                    }
                                }

                                // Rebuilds the page without the collected members, matching on the
                                // breeder Id.
                                availableHealthTreatments.Value = availableHealthTreatments.Value.Where(item => !sowsGroupBreeders.Contains(item.Id)).ToList();
                            }
                        }
                    }
                }

                dataAccessSession.Complete();
            }

            return availableHealthTreatments;
        }

        /// <summary>
        /// Enregistre les traitements aux porcelets.
        /// </summary>
        /// <param name="specificationId"> Identifiant du spécifique pour récupérer le paramétrage de la limite de l'age du sevrage pour les porcelets.</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production.</param>
        /// <param name="addedPigletHealthTreatments">Liste des soins ajoutés.</param>
        /// <param name="updatedPigletHealthTreatments">Liste des soins modifiés.</param>
        /// <param name="deletedPigletHealthTreatmentIds">Liste des identifiants des soins supprimés.</param>
        /// <param name="today">Date du jour</param>
        /// <returns>Une liste d'identifiants des soins ajoutés sous forme de résultat métier.</returns>
        public BusinessResult<List<Guid>> SavePigletHealthTreatments(int specificationId, Guid productionUnitId, List<PigletHealthTreatment> addedPigletHealthTreatments, List<PigletHealthTreatment> updatedPigletHealthTreatments, List<Guid> deletedPigletHealthTreatmentIds, DateTime today)
        {
            // Gathers every check and write outcome; the session is completed only if it is still
            // a success at the end.
            BusinessResult<List<Guid>> saveResult = new BusinessResult<List<Guid>>();
            using (PODataAccessSession dataAccessSession = new PODataAccessSession(saveResult))
            {
                // The production unit is loaded first because its FarmId selects the farm-level
                // products, reasons and thirds used in validation.
                BusinessResult<ProductionUnit> productionUnitResult = ProductionUnitDal.LoadProductionUnit(ServiceContext.Current.DomainId, productionUnitId, ProductionUnitPart.Default);
                saveResult.Merge(productionUnitResult);
                // A load that succeeds but finds nothing is turned into a ProductionUnitUnknown
                // error, which blocks every later step.
                if (saveResult.IsSuccess && productionUnitResult.Value == null)
                {
                    saveResult.AddError(BusinessErrorKindsCore.ProductionUnitUnknown, "Core.Breeding.Errors.ProductionUnitUnknown");
                }

                // The three lists are required even when empty, and a null list throws inside the
                // open session, after the production unit load.
                if (addedPigletHealthTreatments == null)
                {
                    throw new ArgumentNullException("addedPigletHealthTreatments");
                }

                if (updatedPigletHealthTreatments == null)
                {
                    throw new ArgumentNullException("updatedPigletHealthTreatments");
                }

                if (deletedPigletHealthTreatmentIds == null)
                {
                    throw new ArgumentNullException("deletedPigletHealthTreatmentIds");
                }

                if (saveResult.IsSuccess)
                {
                    // Added and updated treatments are validated the same way, so they are merged
                    // into one list; deletions are not checked.
                    List<PigletHealthTreatment> pigletHealthTreatmentsToCheck = new List<PigletHealthTreatment>(addedPigletHealthTreatments);
                    pigletHealthTreatmentsToCheck.AddRange(updatedPigletHealthTreatments);
                    if (pigletHealthTreatmentsToCheck.Any())
                    {
                        #region Contrôle si un porcelet peut avoir un soin

                        // Each treatment must carry a BreederId, since casting a null one to Guid
                        // throws; Distinct makes each breeder load once even when it has several
                        // treatments.
                        List<Guid> listBreedersIds = pigletHealthTreatmentsToCheck.Select(trt => (Guid)trt.BreederId).Distinct().ToList();

                        // Loads the candidate breeders with their lactation periods for the
                        // business date; a treatment whose breeder is absent here is rejected
                        // below.
                        BusinessResult<List<HealthTreatmentBreeder>> healthTreatmentBreedersResult = PigletHealthTreatmentDal.LoadHealthTreatmentBreeders(ServiceContext.Current.DomainId, productionUnitId, listBreedersIds, today);
                        saveResult.Merge(healthTreatmentBreedersResult);

                        // Récupération des produits vétérinaires
                        BusinessResult<List<VeterinaryProduct>> veterinaryProductsResults = VeterinaryProductDal.LoadVeterinaryProducts(ServiceContext.Current.DomainId, productionUnitResult.Value.FarmId, VeterinaryProductPart.FarmReplacingTo);
                        saveResult.Merge(veterinaryProductsResults);

                        // Récupération des classe thérapeutiques
                        BusinessResult<List<TherapeuticClass>> therapeuticLoadResult = HealthResourceDal.LoadTherapeuticClasses(ServiceContext.Current.Language.ThreeLetterISOLanguageName, ServiceContext.Current.Country, TherapeuticClassPart.ReplacingTo);
                        saveResult.Merge(therapeuticLoadResult);

                        // Récupération des motifs
                        BusinessResult<List<HealthReason>> motiveLoadResult = HealthReasonDal.LoadHealthReasons(ServiceContext.Current.DomainId, productionUnitResult.Value.FarmId, HealthReasonPart.ReplacingTo);
                        saveResult.Merge(motiveLoadResult);

                        // Récupération des thirds
                        BusinessResult<List<Third>> thirdLoadResult = ThirdDAL.LoadThirds(ServiceContext.Current.DomainId, productionUnitResult.Value.FarmId, ThirdPart.ExecutorSupplier);
                        saveResult.Merge(thirdLoadResult);

                        // Récupération des unités des soins
                        BusinessResult<List<HealthUnit>> healthUnitsResult = HealthResourceDal.LoadHealthUnits(specificationId, ServiceContext.Current.Language.ThreeLetterISOLanguageName, ServiceContext.Current.Country);
                        saveResult.Merge(healthUnitsResult);

                        PreferenceLimit preferenceLimit = null;

                        if (saveResult.IsSuccess)
                        {
                            // The weaning-age limit is read only once the reference loads have
                            // succeeded, and it feeds both the period search and the check.
                            BusinessResult<PreferenceLimit> preferenceLimitResult = new PreferenceService().LoadPreferenceBreedingLimit(specificationId);
                            saveResult.Merge(preferenceLimitResult);
                            if (saveResult.IsSuccess)
                            {
                                preferenceLimit = preferenceLimitResult.Value;
                            }
                        }

                        if (saveResult.IsSuccess)
                        {
                            // Every check depends on saveResult.IsSuccess, so once one treatment
                            // fails the remaining ones are not checked and only the first failing
                            // treatment's errors are reported.
                            foreach (PigletHealthTreatment pigletHealthTreatment in pigletHealthTreatmentsToCheck)
                            {
                                // Matches the treatment to its breeder by id through GuidHelper.
                                HealthTreatmentBreeder pigletHealthTreatmentBreeder = healthTreatmentBreedersResult.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletHealthTreatment.BreederId));
                                if (pigletHealthTreatmentBreeder == null)
                                {
                                    saveResult.AddError(BusinessErrorKindsCore.Health.BreederHealthTreatmentBreederNotFound, "Core.Health.Inputs.Errors.BreederHealthTreatmentBreederNotFound");
                                }

                                if (saveResult.IsSuccess)
                                {
                                    #region Récupération des valeurs de mortalité pour les porcelets traités

                                    Dictionary<Guid, List<PigletMortalityValue>> pigletsMortalityValues = new Dictionary<Guid, List<PigletMortalityValue>>();

                                    // Liste des identifiants de sevrage 
                                    List<Guid> weaningIds = new List<Guid>();
                                    // Collects one weaning event id per lactation period: the
                                    // start event if the period opens with a confirmed weaning,
                                    // otherwise its end event when present; periods with neither
                                    // add nothing.
                                    foreach (LactationPeriod lactationPeriod in pigletHealthTreatmentBreeder.LactationPeriods)
                                    {
                                        if (lactationPeriod.StartEventKind == BreedingEventKind.WeaningConfirmed)
                                        {
                                            weaningIds.Add(lactationPeriod.StartEventId);
                                        }
                                        else if (lactationPeriod.EndEventId != null)
                                        {
                                            weaningIds.Add(lactationPeriod.EndEventId.Value);
                                        }
                                    }

                                    // On ne fait le recalcul de l'historique de mortalité que si le traitement porte sur certains porcelets
                                    if (!EnumerableHelper.IsNullOrEmpty(weaningIds) && !pigletHealthTreatment.AllPiglets)
                                    {
                                        // Loads the recorded mortality values for those weanings,
                                        // keyed by weaning id, with the last argument set to
                                        // false.
                                        BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> pigletsMortalityValuesResult = PigletMortalityDal.LoadPigletMortalityValues(ServiceContext.Current.DomainId, weaningIds, false);
                                        saveResult.Merge(pigletsMortalityValuesResult);
                                        if (saveResult.IsSuccess)
                                        {
                                            pigletsMortalityValues = pigletsMortalityValuesResult.Value;
                                        }
                                    }

                                    #endregion

                                    // The rule receives the breeder's periods, the mortality
                                    // values and all the reference lists, and its result is merged
                                    // so any rejection blocks the writes.
                                    BusinessResult checkResult = PigletHealthTreatmentRule.CheckPigletHealthTreatment(pigletHealthTreatment, pigletHealthTreatmentBreeder.LactationPeriods, pigletsMortalityValues, veterinaryProductsResults.Value, therapeuticLoadResult.Value, motiveLoadResult.Value, thirdLoadResult.Value, healthUnitsResult.Value, preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
                                    saveResult.Merge(checkResult);
                                }
                            }
                        }

                        #endregion
                    }
                }

                // Writes happen only after all checks pass, in the order add, update, delete, and
                // each runs only if the previous steps succeeded and its list is non-empty.
                if (saveResult.IsSuccess && addedPigletHealthTreatments.Any())
                {
                    BusinessResult addPigletHealthTreatmentsResult = PigletHealthTreatmentDal.AddPigletHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, addedPigletHealthTreatments);
                    saveResult.Merge(addPigletHealthTreatmentsResult);
                }

                if (saveResult.IsSuccess && updatedPigletHealthTreatments.Any())
                {
                    BusinessResult updatePigletHealthTreatmentsResult = PigletHealthTreatmentDal.UpdatePigletHealthTreatments(ServiceContext.Current.DomainId, productionUnitId, updatedPigletHealthTreatments);
                    saveResult.Merge(updatePigletHealthTreatmentsResult);
                }

                if (saveResult.IsSuccess && deletedPigletHealthTreatmentIds.Any())
                {
                    // Deletion needs only the ids and the domain, not the production unit.
                    BusinessResult deletePigletHealthTreatmentsResult = PigletHealthTreatmentDal.DeletePigletHealthTreatments(ServiceContext.Current.DomainId, deletedPigletHealthTreatmentIds);
                    saveResult.Merge(deletePigletHealthTreatmentsResult);
                }

                // Without completion the session ends with nothing committed through it, so a
                // failed add, update or delete is not completed along with the earlier writes.
                if (saveResult.IsSuccess)
                {
                    dataAccessSession.Complete();
                }
            }
            return saveResult;
        }
    }
}
