/*
 * Validates and saves the complete set of breeding events for one parity of a sow, then returns
 * the sow sheet as stored afterwards. It loads the stored sow sheet and only the reference data
 * the incoming events point to: preferences, covering types, breeds, cross breeds, boars, batch
 * schedules, operators, piglet mortalities, remarks and pens. It then checks every reference and
 * has SowSheetRule.CheckParity validate the cycle, and that check may return a replacement event
 * list. From that list it decides the sow's new pen and relinks, trims or drops piglet health
 * treatments whose lactation period has moved. All writes happen inside one PODataAccessSession,
 * and a single BusinessResult gates every step, so the first failure skips everything after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Genetic.Lists; 
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Fiche de truie : Services
    /// </summary>
    public partial class SowSheetService : ServiceBase, ISowSheetService
    {
        #region CheckAndSaveParity

        /// <summary>
        /// Sauvegarde des évènements d'une parité
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification</param>
        /// <param name="farmId">Identifiant de l'exploitation</param>
        /// <param name="productionUnitId">Identifiant de l'UPU</param>
        /// <param name="sowId">Identifiant de la truie</param>
        /// <param name="breedingEvents">Evénements d'élevage</param>
        /// <param name="parity">Parité</param>
        /// <returns>Résultat métier</returns>
        public BusinessResult<SowSheet> SaveParity(int specificationId, Guid farmId, Guid productionUnitId, Guid sowId, int parity, List<SowSheetBreedingEvent> breedingEvents)
        {
            // A null list throws instead of becoming a business error. An empty list is accepted:
            // it means the parity should end up with no events, and it takes the pen-reset branch
            // further down.
            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }
            // Every load, check and write merges into this one result, and each later step runs
            // only while IsSuccess holds. A failed load therefore leads to an error return with no
            // writes attempted. Value is assigned only after the final reload.
            BusinessResult<SowSheet> result = new BusinessResult<SowSheet>();
            SowSheet sowsheet = null;
            // The ambient domain id scopes every data access call in this method.
            int domainId = ServiceContext.Current.DomainId;
            #region Chargement des listes nécessaires à la vérification de l'aggrement métier

            // These collections start empty rather than null. When a load is skipped because no
            // ids were referenced, the later Any and FirstOrDefault lookups run against an empty
            // list instead of dereferencing null.
            List<CoveringType> coveringTypes = new List<CoveringType>();
            List<Breed> breeds = new List<Breed>();
            List<Third> thirds = new List<Third>();
            List<PigletMortality> pigletMortalities = new List<PigletMortality>();
            List<Remark> remarks = new List<Remark>();
            // Keyed by production unit id. Preferences, cross breeds and batch schedules get one
            // entry per production unit identity of the sow. Boars are keyed by the production
            // unit of the covering that names them.
            Dictionary<Guid, List<BoarLookup>> boars = new Dictionary<Guid, List<BoarLookup>>();
            List<Localization> localizations = new List<Localization>();
            Dictionary<Guid, BatchSchedule> batchesSchedules = new Dictionary<Guid, BatchSchedule>();
            Dictionary<Guid, List<CrossBreed>> currentSowCrossBreeds = new Dictionary<Guid, List<CrossBreed>>();
            #region Chargement de la fiche de truie
            // The stored sheet is the "before" state. Incoming events are classified as add or
            // update against it, stored events of this parity missing from the list are deleted,
            // and the pen and output-parity decisions compare against it.
            BusinessResult<SowSheet> loadSowResult = LoadSowSheet(farmId, sowId);
            result.Merge(loadSowResult);

            if (result.IsSuccess)
            {
                sowsheet = loadSowResult.Value;
            }

            #endregion

            #region Chargement des préférences
            // A single local PreferenceService serves all preference loads below.
            PreferenceService preferenceService = new PreferenceService();

            PreferenceLimit preferenceLimit = null;
            Dictionary<Guid, PreferenceInputProductionUnit> preferenceInputProductionUnits = new Dictionary<Guid, PreferenceInputProductionUnit>();
            Dictionary<Guid, PreferenceAverageValue> preferenceAveragesValue = new Dictionary<Guid, PreferenceAverageValue>();            
            Dictionary<Guid, PreferenceBatchesManagement> preferences = new Dictionary<Guid, PreferenceBatchesManagement>();

            if (result.IsSuccess)
            {
                // This per-specification limit is used in four places: the cycle check, the
                // lactation lookup through WeaningPigletsAgeMax, and the career integrity check at
                // the end.
                BusinessResult<PreferenceLimit> preferenceLimitResult = preferenceService.LoadPreferenceBreedingLimit(specificationId);
                result.Merge(preferenceLimitResult);

                if (result.IsSuccess)
                {
                    preferenceLimit = preferenceLimitResult.Value;
                }
            }
            if (result.IsSuccess)
            {
                // Three preferences are loaded for each production unit the sow has an identity
                // in. A failure breaks out and leaves the dictionaries partly filled, but the
                // failed result means nothing reads them afterwards. Each production unit id must
                // occur once among the identities, because Dictionary.Add throws on a duplicate
                // key.
                foreach (SowSheetProductionUnitIdentity productionUnitIdentity in sowsheet.ProductionUnitIdentities)
                {
                    BusinessResult<PreferenceInputProductionUnit> preferenceInputProductionUnitResult = preferenceService.LoadPreferenceInputProductionUnit(specificationId, farmId, productionUnitIdentity.ProductionUnitId);
                    result.Merge(preferenceInputProductionUnitResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    // The three dictionaries share the same keys, so CheckParity can look up any
                    // of them for a given production unit.
                    preferenceInputProductionUnits.Add(productionUnitIdentity.ProductionUnitId, preferenceInputProductionUnitResult.Value);

                    BusinessResult<PreferenceAverageValue> preferenceAveragesValueResult = preferenceService.LoadPreferenceAverageValue(specificationId, productionUnitIdentity.ProductionUnitId);
                    result.Merge(preferenceAveragesValueResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }
                    preferenceAveragesValue.Add(productionUnitIdentity.ProductionUnitId, preferenceAveragesValueResult.Value);

                    BusinessResult<PreferenceBatchesManagement> preferenceResult = preferenceService.LoadPreferenceBatchesManagement(specificationId, productionUnitIdentity.ProductionUnitId);
                    result.Merge(preferenceResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }
                    preferences.Add(productionUnitIdentity.ProductionUnitId, preferenceResult.Value);
                }
            }
            #endregion

            #region Chargement des saillis
            // Covering type ids and boar ids are gathered from the incoming coverings and also
            // from the stored coverings of the same parity. The reference data handed to
            // SowSheetRule.CheckParity therefore covers both what is sent and what is already
            // saved for this cycle.
            List<Guid> coveringTypeIds = new List<Guid>();
            Dictionary<Guid, List<Guid>> boarIds = new Dictionary<Guid, List<Guid>>();

            if (result.IsSuccess)
            {
                foreach (SowSheetBreedingEvent breedingEvent in breedingEvents)
                {
                    // The as cast relies on every Covering-kind event being a
                    // SowSheetBreedingCovering.
                    if (breedingEvent.Kind == BreedingEventKind.Covering)
                    {
                        SowSheetBreedingCovering covering = breedingEvent as SowSheetBreedingCovering;

                        if (covering.CoveringTypeId != null)
                        {
                            if (!coveringTypeIds.Contains(covering.CoveringTypeId.Value))
                            {
                                coveringTypeIds.Add(covering.CoveringTypeId.Value);
                            }
                        }

                        // A covering with no boar in any of its four slots still contributes its
                        // covering type above. It is only skipped for boar collection, so it
                        // creates no empty production unit entry in boarIds.
                        if ((covering.BoarId1 == null) &&
                           (covering.BoarId2 == null) &&
                           (covering.BoarId3 == null) &&
                           (covering.BoarId4 == null))
                        {
                            continue;
                        }


                        // Boar ids are grouped by the covering's production unit, because
                        // BoarDal.LoadBoars is called once per production unit.
                        if (!boarIds.ContainsKey(covering.ProductionUnitId))
                        {
                            boarIds.Add(covering.ProductionUnitId, new List<Guid>());
                        }

                        if (covering.BoarId1 != null)
                        {
                            // Union drops duplicates, so the per-unit list stays distinct. For
                            // example, BoarId1 = A and BoarId2 = A on one covering, plus A again
                            // on a second covering in the same unit, leave that unit's list as
                            // [A].
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId1.Value }).ToList();
                        }

                        if (covering.BoarId2 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId2.Value }).ToList();
                        }

                        if (covering.BoarId3 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId3.Value }).ToList();
                        }

                        if (covering.BoarId4 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId4.Value }).ToList();
                        }
                    }
                }

                // Same gathering as above, applied to stored events. The Parity filter keeps
                // coverings of other cycles out of the reference data.
                foreach (SowSheetBreedingEvent breedingEvent in sowsheet.BreedingEvents)
                {
                    if (breedingEvent.Parity == parity &&
                        breedingEvent.Kind == BreedingEventKind.Covering)
                    {
                        SowSheetBreedingCovering covering = breedingEvent as SowSheetBreedingCovering;

                        if (covering.CoveringTypeId != null)
                        {
                            if (!coveringTypeIds.Contains(covering.CoveringTypeId.Value))
                            {
                                coveringTypeIds.Add(covering.CoveringTypeId.Value);
                            }
                        }

                        if ((covering.BoarId1 == null) &&
                           (covering.BoarId2 == null) &&
                           (covering.BoarId3 == null) &&
                           (covering.BoarId4 == null))
                        {
                            continue;
                        }

                        if (!boarIds.ContainsKey(covering.ProductionUnitId))
                        {
                            boarIds.Add(covering.ProductionUnitId, new List<Guid>());
                        }

                        if (covering.BoarId1 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId1.Value }).ToList();
                        }

                        if (covering.BoarId2 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId2.Value }).ToList();
                        }

                        if (covering.BoarId3 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId3.Value }).ToList();
                        }

                        if (covering.BoarId4 != null)
                        {
                            boarIds[covering.ProductionUnitId] = boarIds[covering.ProductionUnitId].Union(new List<Guid>() { covering.BoarId4.Value }).ToList();
                        }
                    }
                }
            }

            // Covering types are loaded only by the ids collected above. When no covering names a
            // type, the list stays empty and no query runs.
            if (result.IsSuccess && !coveringTypeIds.IsNullOrEmpty())
            {
                BusinessResult<List<CoveringType>> coveringTypesResult = CoveringTypeDal.LoadCoveringTypes(domainId, coveringTypeIds);
                result.Merge(coveringTypesResult);

                if (result.IsSuccess)
                {
                    coveringTypes = coveringTypesResult.Value;
                }
            }
            #endregion

            #region Chargement des races

            if (result.IsSuccess)
            {
                // Unlike the other reference data, breeds are loaded in full for the farm, not
                // filtered by id. The list serves both the BoarBreedId check and CheckParity.
                BusinessResult<List<Breed>> breedsResult = BreedDal.LoadBreeds(domainId, farmId, BreedPart.All);
                result.Merge(breedsResult);

                if (result.IsSuccess)
                {
                    breeds = breedsResult.Value;
                }
            }
            #endregion

            #region Chargement des verrats
            if (result.IsSuccess)
            {
                // Cross breeds are loaded for every production unit identity of the sow and passed
                // to CheckParity as currentSowCrossBreeds. The loop breaks at the first failure.
                foreach (SowSheetProductionUnitIdentity productionUnitIdentity in sowsheet.ProductionUnitIdentities)
                {
                    BusinessResult<List<CrossBreed>> crossBreedResult = CrossBreedDal.LoadCrossBreeds(domainId, productionUnitIdentity.ProductionUnitId, false);
                    result.Merge(crossBreedResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }
                    currentSowCrossBreeds.Add(productionUnitIdentity.ProductionUnitId, crossBreedResult.Value);
                }
            }

            if (result.IsSuccess && !boarIds.IsNullOrEmpty())
            {
                // There is one LoadBoars call per production unit that has at least one referenced
                // boar, each with that unit's distinct boar ids. Units with no boar get no entry
                // in boars.
                foreach (Guid boarProductionUnitId in boarIds.Keys)
                {
                    BusinessResult<List<BoarLookup>> boarsResult = BoarDal.LoadBoars(domainId, farmId, boarProductionUnitId, boarIds[boarProductionUnitId]);
                    result.Merge(boarsResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    boars.Add(boarProductionUnitId, boarsResult.Value);
                }
            }
            #endregion

            #region Chargement des schedules des lots
            if (result.IsSuccess)
            {
                foreach (SowSheetProductionUnitIdentity productionUnitIdentity in sowsheet.ProductionUnitIdentities)
                {
                    // Only the schedule part of each unit's batches is loaded. It backs the
                    // BatchId check in the validation loop and CheckParity.
                    BusinessResult<BatchSchedule> batchScheduleResult = new BatchService().LoadBatchSchedule(specificationId, productionUnitIdentity.ProductionUnitId, BatchPart.Schedule);
                    result.Merge(batchScheduleResult);

                    if (!result.IsSuccess)
                    {
                        break;
                    }

                    batchesSchedules.Add(productionUnitIdentity.ProductionUnitId, batchScheduleResult.Value);
                }
            }
            #endregion
            #endregion

            #region Chargement des tiers pour vérifier si le tiers est un opérateur

            #region Chargement des tiers

            if (result.IsSuccess)
            {
                // Operator ids are collected from five event shapes. Weanings are split by Nature
                // because standard and dead-litter weanings are cast to SowSheetBreedingWeaning,
                // while adoptive weanings are cast to SowSheetBreedingAdoptiveWeaning. The Nature
                // filter chooses the cast that matches each event.
                List<Guid> thirdIds = (breedingEvents.Where(item => item.Kind == BreedingEventKind.Covering && (item as SowSheetBreedingCovering).OperatorThirdId != null).Select(item => (item as SowSheetBreedingCovering).OperatorThirdId.Value)).ToList();
                thirdIds.AddRange((breedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing && (item as SowSheetBreedingFarrowing).OperatorThirdId != null).Select(item => (item as SowSheetBreedingFarrowing).OperatorThirdId.Value)).ToList());
                thirdIds.AddRange((breedingEvents.Where(item => item.Kind == BreedingEventKind.SonographyPregnancyDiagnosis && (item as SowSheetBreedingUltrasonography).OperatorThirdId != null).Select(item => (item as SowSheetBreedingUltrasonography).OperatorThirdId.Value)).ToList());
                thirdIds.AddRange((breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && (item.Nature == BreedingEventNature.StandardDone || item.Nature == BreedingEventNature.DeadLitter) && (item as SowSheetBreedingWeaning).OperatorThirdId != null).Select(item => (item as SowSheetBreedingWeaning).OperatorThirdId.Value)).ToList());
                thirdIds.AddRange((breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.AdoptiveWeaning && (item as SowSheetBreedingAdoptiveWeaning).OperatorThirdId != null).Select(item => (item as SowSheetBreedingAdoptiveWeaning).OperatorThirdId.Value)).ToList());

                if (!thirdIds.IsNullOrEmpty())
                {
                    // Distinct collapses an operator who appears on several events into one
                    // requested id.
                    BusinessResult<List<Third>> thirdsResult = ThirdDAL.LoadThirds(domainId, thirdIds.Distinct().ToList(), ThirdPart.All);
                    result.Merge(thirdsResult);

                    if (result.IsSuccess)
                    {
                        thirds = thirdsResult.Value;
                    }
                }

            }
            #endregion
            #endregion

            #region Chargement des mortalités des porcelets
            if (result.IsSuccess)
            {
                // Mortality ids come from farrowings and adoptive weanings only. Entries with a
                // null PigletMortalityId are skipped here, and the validation loop also ignores
                // them.
                List<Guid> pigletMortalityIds = breedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing && !(item as SowSheetBreedingFarrowing).PigletMortalityValues.IsNullOrEmpty()).SelectMany(item => (item as SowSheetBreedingFarrowing).PigletMortalityValues.Where(pigletMortality => pigletMortality.PigletMortalityId != null).Select(pigletMortality => pigletMortality.PigletMortalityId.Value)).ToList();
                pigletMortalityIds.AddRange(breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning &&
                                                                         item.Nature == BreedingEventNature.AdoptiveWeaning &&
                                                                         !(item as SowSheetBreedingAdoptiveWeaning).PigletMortalityValues.IsNullOrEmpty()).SelectMany(item => (item as SowSheetBreedingAdoptiveWeaning).PigletMortalityValues.Where(pigletMortality => pigletMortality.PigletMortalityId != null).Select(pigletMortality => pigletMortality.PigletMortalityId.Value)).ToList());

                if (!pigletMortalityIds.IsNullOrEmpty())
                {
                    BusinessResult<List<PigletMortality>> pigletMortalitiesResult = PigletMortalityDal.LoadPigletMortalities(domainId, pigletMortalityIds.Distinct().ToList(), PigletMortalityPart.Identification);
                    result.Merge(pigletMortalitiesResult);

                    if (result.IsSuccess)
                    {
                        pigletMortalities = pigletMortalitiesResult.Value;
                    }
                }
            }
            #endregion

            #region Chargement des remarques de truies et de portées
            if (result.IsSuccess)
            {
                // Remark ids are taken whether or not the remark value was actually entered. The
                // load may therefore return remarks that the validation loop never needs to check.
                List<Guid> remarkSowSheetIds = breedingEvents.Where(item => !item.RemarkValues.Values.IsNullOrEmpty()).SelectMany(item => item.RemarkValues.Values.Select(remarkValue => remarkValue.RemarkId)).Distinct().ToList();
                List<Guid> remarkPigletsSheetIds = breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning &&
                    item.Nature == BreedingEventNature.AdoptiveWeaning &&
                    !(item as SowSheetBreedingAdoptiveWeaning).PigletsRemarkValues.Values.IsNullOrEmpty()).SelectMany(item => (item as SowSheetBreedingAdoptiveWeaning).PigletsRemarkValues.Values.Select(remarkValue => remarkValue.RemarkId)).Distinct().ToList();
                remarkPigletsSheetIds.AddRange(breedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing && !(item as SowSheetBreedingFarrowing).PigletsRemarkValues.Values.IsNullOrEmpty()).SelectMany(item => (item as SowSheetBreedingFarrowing).PigletsRemarkValues.Values.Select(remarkValue => remarkValue.RemarkId)).Distinct().ToList());

                // Sow remark ids and piglet remark ids are appended into one list for a single
                // RemarkDal call.
                List<Guid> remarkIds = remarkSowSheetIds.Distinct().ToList();
                remarkIds.AddRange(remarkPigletsSheetIds.Distinct().ToList());

                if (!remarkIds.IsNullOrEmpty())
                {
                    BusinessResult<List<Remark>> remarksResult = RemarkDal.LoadRemarks(domainId, remarkIds);
                    result.Merge(remarksResult);

                    if (result.IsSuccess)
                    {
                        remarks = remarksResult.Value;
                    }
                }
            }
            #endregion   

            #region Chargement des localisations           
            if (result.IsSuccess)
            {
                // Only localizations referenced by the incoming events are loaded. The location
                // update below searches this list when it checks an incoming event's pen for other
                // occupants.
                List<Guid> localizationIds = breedingEvents.Where(item => item.LocalizationId != null).Select(item => item.LocalizationId.Value).Distinct().ToList();

               if (!localizationIds.IsNullOrEmpty())
               {
                   BusinessResult<List<Localization>> localizationsResult = LocalizationDal.LoadLocalizations(domainId, localizationIds);
                   result.Merge(localizationsResult);

                   if (result.IsSuccess)
                   {
                       localizations = localizationsResult.Value;
                   }
               }
            }
            #endregion  

            #region Vérifications des valeurs saisies pour chaque évènement

            // Each incoming event is checked fully and errors accumulate instead of stopping at
            // the first one, so one response reports every unknown reference. Each error is bound
            // to the offending property through an expression.
            if (result.IsSuccess)
            {                
                foreach (SowSheetBreedingEvent breedingEvent in breedingEvents)
                {
                    #region Vérification des remarques de chaque évènement
                    if (!breedingEvent.RemarkValues.Values.IsNullOrEmpty())
                    {
                        // The index i is used to build the error's property path, so the error
                        // points at the exact remark entry.
                        for (int i = 0; i < breedingEvent.RemarkValues.Values.Count; i++)
                        {
                            var remarkValue = breedingEvent.RemarkValues.Values[i];

                            if (remarkValue.Value != null)
                            {
                                // A remark counts as entered only in three cases: an Exist value
                                // that is true, a Boolean value different from 0, or a StringList
                                // value holding a non-empty Guid. Only entered remarks must
                                // resolve to a loaded Remark. Unentered ones pass here and are
                                // removed by the filter applied before remark values are written.
                                if ((remarkValue.ValueKind == RemarkKind.Exist && (bool)remarkValue.Value) ||
                                   (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value != 0)
                                    || (remarkValue.ValueKind == RemarkKind.StringList && !((Guid)remarkValue.Value).IsNullOrEmpty()))
                                {
                                    if (!remarks.Any(item => item.Id.IsEqual(remarkValue.RemarkId)))
                                    {
                                        result.AddError(() => breedingEvent.RemarkValues.Values[i].RemarkId, BusinessErrorKindsCore.RemarkUnknown, "Core.Breeding.Errors.RemarkUnknown");
                                    }
                                }
                            
                            }
                        }
                    }
                    #endregion

                    #region Vérification du lot de chaque évènement
                    if (breedingEvent.BatchId != null)
                    {
                        // The batch must belong to the schedule of the event's own production
                        // unit. The indexer requires that unit to be one of the sow's identities,
                        // because only those keys were loaded and a missing key throws
                        // KeyNotFoundException.
                        if (!batchesSchedules[breedingEvent.ProductionUnitId].Batches.Any(item => item.Id.IsEqual(breedingEvent.BatchId.Value)))
                        {
                            result.AddError(() => breedingEvent.BatchId, BusinessErrorKindsCore.BatchInvalid, "Core.Breeding.Errors.BatchUnknown");
                        }
                    }
                    #endregion

                    #region Vérification de la localisation de chaque évènement
                    if (breedingEvent.LocalizationId != null)
                    {
                        // A pen id that the load did not return is reported as unknown.
                        if (!localizations.Any(item => item.Id.IsEqual(breedingEvent.LocalizationId.Value)))
                        {
                            result.AddError(() => breedingEvent.LocalizationId, BusinessErrorKindsCore.Localization.CodeUnknown, "Core.Common.Localizations.Messages.LocalizationUnknown");
                        }
                    }
                    #endregion

                    #region Vérification spécifique à chaque évènement
                    // The type-specific checks are chosen by runtime type. The adoptive weaning
                    // test comes before the plain weaning test, so an event matching both takes
                    // the adoptive branch. Abortions and other kinds receive only the common
                    // checks above.
                    if (breedingEvent is SowSheetBreedingCovering)
                    {
                        #region Saillis
                        SowSheetBreedingCovering covering = breedingEvent as SowSheetBreedingCovering;

                        #region Vérification du type de saillie
                        // The type id must be among the covering types loaded from the collected
                        // ids.
                        if (covering.CoveringTypeId != null)
                        {
                            if (!coveringTypes.Any(item => item.Id.IsEqual(covering.CoveringTypeId)))
                            {
                                result.AddError(() => covering.CoveringTypeId, BusinessErrorKindsCore.CoveringTypeCodeUnknown, "Core.Breeding.Errors.CoveringTypeUnknown");
                            }
                        }
                        #endregion

                        #region Vérification du code de la race
                        // The boar breed must be one of the farm's breeds loaded above.
                        if (covering.BoarBreedId != null)
                        {
                            if (!breeds.Any(item => item.Id.IsEqual(covering.BoarBreedId)))
                            {
                                result.AddError(() => covering.BoarBreedId, BusinessErrorKindsCore.BreedCodeUnknown, "Core.Breeding.Errors.BreedCodeNotFound");
                            }
                        }
                        #endregion

                        #region Vérification Du tiers du saillisseur
                        if (covering.OperatorThirdId != null)
                        {
                            // An operator must be a loaded third whose ThirdType is
                            // ExploitationOperator or AgreedOperator. An id that is not found and
                            // a third of the wrong type produce two different errors. The
                            // farrowing, sonography and weaning branches repeat the same rule.
                            Third third = thirds.FirstOrDefault(item => item.Id.IsEqual(covering.OperatorThirdId.Value));
                            if (third == null)
                            {
                                result.AddError(() => covering.OperatorThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Errors.ThirdUnknown");
                            }
                            else if (third.ThirdType != ThirdType.ExploitationOperator && third.ThirdType != ThirdType.AgreedOperator)
                            {
                                result.AddError(() => covering.OperatorThirdId, BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Errors.ThirdIsNotOperator");
                            }
                        }

                        #endregion
                        #endregion
                    }
                    else if (breedingEvent is SowSheetBreedingAdoptiveWeaning)
                    {
                        #region Sevrage adoptif

                        SowSheetBreedingAdoptiveWeaning adoptiveWeaning = breedingEvent as SowSheetBreedingAdoptiveWeaning;

                        #region Vérification Du tiers du sevreur
                        if (adoptiveWeaning.OperatorThirdId != null)
                        {
                            Third third = thirds.FirstOrDefault(item => item.Id.IsEqual(adoptiveWeaning.OperatorThirdId.Value));
                            if (third == null)
                            {
                                result.AddError(() => adoptiveWeaning.OperatorThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Errors.ThirdUnknown");
                            }
                            else if (third.ThirdType != ThirdType.ExploitationOperator && third.ThirdType != ThirdType.AgreedOperator)
                            {
                                result.AddError(() => adoptiveWeaning.OperatorThirdId, BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Errors.ThirdIsNotOperator");
                            }
                        }

                        #endregion

                        #region Vérification des mortalités
                        // Mortality entries with an empty id are allowed. Any other id must match
                        // a loaded PigletMortality.
                        if (!adoptiveWeaning.PigletMortalityValues.IsNullOrEmpty())
                        {
                            for (int i = 0; i < adoptiveWeaning.PigletMortalityValues.Count; i++)
                            {
                                Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue pigletMortalityValue = adoptiveWeaning.PigletMortalityValues[i];
                                if (!pigletMortalityValue.PigletMortalityId.IsNullOrEmpty() && !pigletMortalities.Any(item => item.Id.IsEqual(pigletMortalityValue.PigletMortalityId)))
                                {
                                    result.AddError(() => adoptiveWeaning.PigletMortalityValues[i].PigletMortalityId, BusinessErrorKindsCore.PigletMortalityCodeUnknown, "Core.Breeding.Errors.PigletMortalityUnknown");
                                }
                            }
                        }
                        #endregion

                        #region Vérification des remarques de porcelets
                        // Piglet remarks follow the same entered/unentered rule as sow remarks,
                        // with errors bound to the PigletsRemarkValues entry.
                        if (!adoptiveWeaning.PigletsRemarkValues.Values.IsNullOrEmpty())
                        {
                            for (int i = 0; i < adoptiveWeaning.PigletsRemarkValues.Values.Count; i++)
                            {
                                var remarkValue = adoptiveWeaning.PigletsRemarkValues.Values[i];

                                if (remarkValue.Value != null)
                                {
                                    if ((remarkValue.ValueKind == RemarkKind.Exist && (bool)remarkValue.Value) ||
                                       (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value != 0)
                                        || (remarkValue.ValueKind == RemarkKind.StringList && !((Guid)remarkValue.Value).IsNullOrEmpty()))
                                    {
                                        if (!remarks.Any(item => item.Id.IsEqual(remarkValue.RemarkId)))
                                        {
                                            result.AddError(() => adoptiveWeaning.PigletsRemarkValues.Values[i].RemarkId, BusinessErrorKindsCore.RemarkUnknown, "Core.Breeding.Errors.RemarkUnknown");
                                        }
                                    }
                                 
                                }
                            }
                        }

                        #endregion

                        #endregion
                    }
                    else if (breedingEvent is SowSheetBreedingFarrowing)
                    {
                        #region Mise bas

                        SowSheetBreedingFarrowing farrowing = breedingEvent as SowSheetBreedingFarrowing;

                        #region Vérification Du tiers du faiseur
                        if (farrowing.OperatorThirdId != null)
                        {
                            Third third = thirds.FirstOrDefault(item => item.Id.IsEqual(farrowing.OperatorThirdId.Value));
                            if (third == null)
                            {
                                result.AddError(() => farrowing.OperatorThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Errors.ThirdUnknown");
                            }
                            else if (third.ThirdType != ThirdType.ExploitationOperator && third.ThirdType != ThirdType.AgreedOperator)
                            {
                                result.AddError(() => farrowing.OperatorThirdId, BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Errors.ThirdIsNotOperator");
                            }
                        }

                        #endregion

                        #region Vérification des mortalités
                        if (!farrowing.PigletMortalityValues.IsNullOrEmpty())
                        {
                            for (int i = 0; i < farrowing.PigletMortalityValues.Count; i++)
                            {
                                Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue pigletMortalityValue = farrowing.PigletMortalityValues[i];
                                if (!pigletMortalityValue.PigletMortalityId.IsNullOrEmpty() && !pigletMortalities.Any(item => item.Id.IsEqual(pigletMortalityValue.PigletMortalityId)))
                                {
                                    result.AddError(() => farrowing.PigletMortalityValues[i].PigletMortalityId, BusinessErrorKindsCore.PigletMortalityCodeUnknown, "Core.Breeding.Errors.PigletMortalityUnknown");
                                }
                            }
                        }
                        #endregion

                        #region Vérification des remarques de porcelets
                        if (!farrowing.PigletsRemarkValues.Values.IsNullOrEmpty())
                        {
                            for (int i = 0; i < farrowing.PigletsRemarkValues.Values.Count; i++)
                            {
                                var remarkValue = farrowing.PigletsRemarkValues.Values[i];

                                if (remarkValue.Value != null)
                                {
                                    if ((remarkValue.ValueKind == RemarkKind.Exist && (bool)remarkValue.Value) ||
                                       (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value != 0)
                                        || (remarkValue.ValueKind == RemarkKind.StringList && !((Guid)remarkValue.Value).IsNullOrEmpty()))
                                    {
                                        if (!remarks.Any(item => item.Id.IsEqual(remarkValue.RemarkId)))
                                        {
                                            result.AddError(() => farrowing.PigletsRemarkValues.Values[i].RemarkId, BusinessErrorKindsCore.RemarkUnknown, "Core.Breeding.Errors.RemarkUnknown");
                                        }
                                    }
                                    
                                }
                            }
                        }
                        #endregion

                        #endregion
                    }
                    else if (breedingEvent is SowSheetBreedingUltrasonography)
                    {
                        #region Echographie/Diagnostic de gestation

                        SowSheetBreedingUltrasonography ultrasonography = breedingEvent as SowSheetBreedingUltrasonography;

                        #region Vérification Du tiers de l'opérateur
                        if (ultrasonography.OperatorThirdId != null)
                        {
                            Third third = thirds.FirstOrDefault(item => item.Id.IsEqual(ultrasonography.OperatorThirdId.Value));
                            if (third == null)
                            {
                                result.AddError(() => ultrasonography.OperatorThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Errors.ThirdUnknown");
                            }
                            else if (third.ThirdType != ThirdType.ExploitationOperator && third.ThirdType != ThirdType.AgreedOperator)
                            {
                                result.AddError(() => ultrasonography.OperatorThirdId, BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Errors.ThirdIsNotOperator");
                            }
                        }

                        #endregion

                        #endregion
                    }
                    else if (breedingEvent is SowSheetBreedingWeaning)
                    {
                        #region Sevrages

                        SowSheetBreedingWeaning weaning = breedingEvent as SowSheetBreedingWeaning;

                        #region Vérification Du tiers du sevreur
                        if (weaning.OperatorThirdId != null)
                        {
                            Third third = thirds.FirstOrDefault(item => item.Id.IsEqual(weaning.OperatorThirdId.Value));
                            if (third == null)
                            {
                                result.AddError(() => weaning.OperatorThirdId, BusinessErrorKindsCore.ThirdIdNotFound, "Core.Breeding.Errors.ThirdUnknown");
                            }
                            else if (third.ThirdType != ThirdType.ExploitationOperator && third.ThirdType != ThirdType.AgreedOperator)
                            {
                                result.AddError(() => weaning.OperatorThirdId, BusinessErrorKindsCore.ThirdTypeInvalid, "Core.Breeding.Errors.ThirdIsNotOperator");
                            }
                        }

                        #endregion

                        #endregion
                    }
                    #endregion
                }
                #endregion

                #region Vérification du cycle physiologique
                // The cycle check runs only when every reference resolved. It receives the stored
                // sheet, the target production unit, the parity, the incoming events and all the
                // loaded reference data.
                if (result.IsSuccess)
                {
                    BusinessResult<List<SowSheetBreedingEvent>> checkParityResult = SowSheetRule.CheckParity(sowsheet, productionUnitId, parity, breedingEvents, coveringTypes, breeds, boars, batchesSchedules, currentSowCrossBreeds, preferenceLimit, preferenceInputProductionUnits, preferenceAveragesValue, preferences);
                    result.Merge(checkParityResult);

                    if (result.IsSuccess)
                    {
                        // From here on, everything uses the list returned by the check instead of
                        // the caller's list: the pen decision, lactation periods,
                        // add/update/delete classification and all detail writes.
                        breedingEvents = checkParityResult.Value;
                    }
                }
                #endregion

                #region Mise à jour des localisations

                // These three values carry the pen decision to the identity write near the end of
                // the session. The identity is changed in memory now and persisted only when the
                // flag is set.
                SowSheetBreedingEvent lastEvent = null; //Dernier evenement
                bool hasUpdateIdentity = false;         //Si on doit mettre à jour l'identité
                SowSheetProductionUnitIdentity productionUnitIdentity = null; //Identité actuelle de la truie

                if (result.IsSuccess)
                {
                    // The pen decision is driven by the last element of the checked list.
                    lastEvent = breedingEvents.LastOrDefault();

                    if (lastEvent != null)
                    {

                        // If the stored sheet has an event on or after lastEvent's date (compared
                        // on date only) in a higher parity, the sow is already in a later cycle.
                        // Saving this parity then leaves her current pen untouched.
                        var futureEvent = sowsheet.BreedingEvents.FirstOrDefault(item => item.EventDate.IsGreaterThanOrEqualTo(lastEvent.EventDate, DateComparisonType.DateOnly) && item.Parity > lastEvent.Parity);
                        if (futureEvent == null)
                        {
                            // The pen belongs to the identity of lastEvent's production unit. When
                            // the sow has no identity there, nothing changes.
                            productionUnitIdentity = sowsheet.ProductionUnitIdentities.FirstOrDefault(item => item.ProductionUnitId.IsEqual(lastEvent.ProductionUnitId));

                            if (productionUnitIdentity != null)
                            {
                                // The pen is moved only while that identity has neither a dated
                                // output nor a dated transfer output, meaning the sow is still
                                // present in that unit.
                                if ((productionUnitIdentity.Output == null || !productionUnitIdentity.Output.EventDate.HasValue)
                                && (productionUnitIdentity.TransferOutput == null || !productionUnitIdentity.TransferOutput.EventDate.HasValue))
                                {
                                    // When the identity already holds lastEvent's pen, there is
                                    // nothing to update.
                                    if (!productionUnitIdentity.LocalizationId.IsEqual(lastEvent.LocalizationId))
                                    {
                                        //Verification de parité

                                        var lastEventCurrentParityBeforeSave = sowsheet.BreedingEvents.LastOrDefault(item => item.Parity == parity);
                                        // First case: the parity had no stored event, or lastEvent
                                        // is new. The identity follows lastEvent's pen, and an
                                        // occupied pen raises a LocalizationOccupied error.
                                        if (lastEventCurrentParityBeforeSave == null || !sowsheet.BreedingEvents.Any(item => item.Id.IsEqual(lastEvent.Id)))
                                        {
                                            // An empty pen on lastEvent clears the identity's pen
                                            // without any occupancy check.
                                            if (lastEvent.LocalizationId.IsNullOrEmpty())
                                            {
                                                productionUnitIdentity.LocalizationId = null;
                                                hasUpdateIdentity = true;
                                            }
                                            else
                                            {
                                                // The check is given only the target pen, taken from
                                                // the pens loaded for the incoming events. It
                                                // returns the breeders it reports, keyed by pen id,
                                                // and a missing key means no conflict.
                                                BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizations.Where(item => item.Id.IsEqual(lastEvent.LocalizationId)).ToList());
                                                result.Merge(localizationBreedersResult);

                                                if (result.IsSuccess)
                                                {
                                                    // The pen counts as occupied only if some breeder
                                                    // other than this sow is reported in it. The error
                                                    // message carries the RegisterNo of the first
                                                    // breeder listed.
                                                    if (localizationBreedersResult.Value.ContainsKey(lastEvent.LocalizationId.Value) &&
                                                        localizationBreedersResult.Value[lastEvent.LocalizationId.Value].Exists(item => !item.Id.IsEqual(sowId)))
                                                    {
                                                        result.AddError(() => lastEvent.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", new object[] { localizationBreedersResult.Value[lastEvent.LocalizationId.Value][0].RegisterNo });
                                                    }
                                                    else
                                                    {
                                                        productionUnitIdentity.LocalizationId = lastEvent.LocalizationId;
                                                        hasUpdateIdentity = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (lastEventCurrentParityBeforeSave.Id.IsEqual(lastEvent.Id) && productionUnitIdentity.LocalizationId.IsEqual(lastEventCurrentParityBeforeSave.LocalizationId))
                                        {
                                            // Second case: lastEvent was already the last stored
                                            // event of the parity, and the identity still holds
                                            // that event's stored pen. An edited pen on that event
                                            // is followed, with the same occupancy error.
                                            if (lastEvent.LocalizationId.IsNullOrEmpty())
                                            {
                                                productionUnitIdentity.LocalizationId = null;
                                                hasUpdateIdentity = true;
                                            }
                                            else
                                            {
                                                BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizations.Where(item => item.Id.IsEqual(lastEvent.LocalizationId)).ToList());
                                                result.Merge(localizationBreedersResult);

                                                if (result.IsSuccess)
                                                {
                                                    if (localizationBreedersResult.Value.ContainsKey(lastEvent.LocalizationId.Value) &&
                                                        localizationBreedersResult.Value[lastEvent.LocalizationId.Value].Exists(item => !item.Id.IsEqual(sowId)))
                                                    {
                                                        result.AddError(() => lastEvent.LocalizationId, BusinessErrorKindsCore.Localization.LocalizationOccupied, "Core.Common.Localizations.Messages.LocalizationOccupied", new object[] { localizationBreedersResult.Value[lastEvent.LocalizationId.Value][0].RegisterNo });
                                                    }
                                                    else
                                                    {
                                                        productionUnitIdentity.LocalizationId = lastEvent.LocalizationId;
                                                        hasUpdateIdentity = true;
                                                    }
                                                }
                                            }
                                        }
                                        else if (!breedingEvents.Any(item => item.Id.IsEqual(lastEventCurrentParityBeforeSave.Id)) && productionUnitIdentity.LocalizationId.IsEqual(lastEventCurrentParityBeforeSave.LocalizationId))
                                        {
                                            // Third case: the previous last stored event of the
                                            // parity has been removed from the list, and the
                                            // identity still holds its pen. The identity moves to
                                            // the new last event's pen.
                                            if (lastEvent.LocalizationId.IsNullOrEmpty())
                                            {
                                                productionUnitIdentity.LocalizationId = null;
                                                hasUpdateIdentity = true;
                                            }
                                            else
                                            {
                                                BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizations.Where(item => item.Id.IsEqual(lastEvent.LocalizationId)).ToList());
                                                result.Merge(localizationBreedersResult);

                                                if (result.IsSuccess)
                                                {
                                                    // Unlike the first two cases, an occupied pen here
                                                    // raises no error. The identity simply keeps its
                                                    // current pen.
                                                    if (!localizationBreedersResult.Value.ContainsKey(lastEvent.LocalizationId.Value) ||
                                                        !localizationBreedersResult.Value[lastEvent.LocalizationId.Value].Exists(item => !item.Id.IsEqual(sowId)))
                                                    {
                                                        productionUnitIdentity.LocalizationId = lastEvent.LocalizationId;
                                                        hasUpdateIdentity = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                    else if (breedingEvents.Count == 0)
                    {
                        // When the checked list is empty, the parity is being cleared. If the
                        // identity still holds the pen of the parity's last stored event, it
                        // reverts to the pen of the latest stored event of another parity.
                        var lastEventCurrentParityBeforeSave = sowsheet.BreedingEvents.LastOrDefault(item => item.Parity == parity);
                        if (lastEventCurrentParityBeforeSave != null)
                        {
                            productionUnitIdentity = sowsheet.ProductionUnitIdentities.FirstOrDefault(item => item.ProductionUnitId.IsEqual(lastEventCurrentParityBeforeSave.ProductionUnitId));
                            // The reset applies only when the identity's pen was the one set by
                            // this parity's last event. A pen set by something else is left alone.
                            if (productionUnitIdentity.LocalizationId.IsEqual(lastEventCurrentParityBeforeSave.LocalizationId))
                            {
                                // The fallback event is searched in the target production unit and
                                // outside this parity. If there is none, or it has no pen, the pen
                                // is cleared.
                                var currentLastEvent = sowsheet.BreedingEvents.LastOrDefault(item => item.ProductionUnitId.IsEqual(productionUnitId) && item.Parity != parity);

                                if (currentLastEvent == null || currentLastEvent.LocalizationId.IsNullOrEmpty())
                                {
                                    productionUnitIdentity.LocalizationId = null;
                                    hasUpdateIdentity = true;
                                }
                                else
                                {
                                    // The fallback pen is not among the pens referenced by
                                    // incoming events, since there are none, so it is loaded here
                                    // and replaces the localizations list.
                                    BusinessResult<List<Localization>> currentLocalizationsResult = LocalizationDal.LoadLocalizations(domainId, new List<Guid>() { currentLastEvent.LocalizationId.Value });
                                    result.Merge(currentLocalizationsResult);

                                    if (result.IsSuccess)
                                    {
                                        localizations = currentLocalizationsResult.Value;
                                    }

                                    // An occupied fallback pen raises no error. The identity then
                                    // keeps its current pen, and hasUpdateIdentity stays false.
                                    BusinessResult<Dictionary<Guid, List<ProductionUnitBreeder>>> localizationBreedersResult = LocalizationService.CheckMonoPlaceLocalizations(localizations.Where(item => item.Id.IsEqual(currentLastEvent.LocalizationId)).ToList());
                                    result.Merge(localizationBreedersResult);

                                    if (result.IsSuccess)
                                    {
                                        if (!localizationBreedersResult.Value.ContainsKey(currentLastEvent.LocalizationId.Value) ||
                                            !localizationBreedersResult.Value[currentLastEvent.LocalizationId.Value].Exists(item => !item.Id.IsEqual(sowId)))
                                        {
                                            productionUnitIdentity.LocalizationId = currentLastEvent.LocalizationId;
                                            hasUpdateIdentity = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region Suppression des traitements post sevrage des porcelets dans le sas entre 2 inventaires
                // The delete list and the changed-treatments dictionary feed the treatment writes
                // inside the session. Keying changes by treatment id stops one treatment from
                // being queued twice when both its event and its piglet count change.
                List<Guid> pigletHealthTreatmentIdsToDelete = new List<Guid>();
                Dictionary<Guid, SowSheetPigletHealthTreatment> pigletHealthTreatmentsByID = new Dictionary<Guid, SowSheetPigletHealthTreatment>();

                #region Vérification des lactations qui varient avec les évenements
                if (result.IsSuccess && !sowsheet.PigletHealthTreatments.IsNullOrEmpty())
                {
                    // Only treatments linked to stored events of this parity are examined.
                    // Lactation periods are recomputed from the checked incoming events, so they
                    // reflect the new dates.
                    List<SowSheetBreedingEvent> eventsCurrentParity = sowsheet.BreedingEvents.Where(item => item.Parity == parity).ToList();
                    List<LactationPeriod> lactationPeriods = SowSheetRule.GetLactationPeriods(breedingEvents);

                    // Treatments linked to events outside this parity are skipped, because the
                    // FirstOrDefault lookup returns null for them.
                    foreach (SowSheetPigletHealthTreatment healthTreatment in sowsheet.PigletHealthTreatments)
                    {
                        SowSheetBreedingEvent breedingEvent = eventsCurrentParity.FirstOrDefault(item => item.Id.IsEqual(healthTreatment.BreedingEventId));

                        if (breedingEvent != null)
                        {
                            #region Récupération de la lacatation
                            LactationPeriod activeLactationPeriod = null;
                            // A treatment linked to a farrowing maps to the period that starts
                            // with that farrowing. One linked to a weaning maps to the period that
                            // ends with that weaning.
                            if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                            {
                                activeLactationPeriod = lactationPeriods.FirstOrDefault(item => item.StartEventId.IsEqual(breedingEvent.Id));
                            }
                            else if (breedingEvent.Kind == BreedingEventKind.Weaning)
                            {
                                activeLactationPeriod = lactationPeriods.FirstOrDefault(item => item.EndEventId.IsEqual(breedingEvent.Id));
                            }
                            #endregion

                            #region Vérifecation de la période de lactation
                            // When no period matches or the treatment date falls outside the
                            // period (date only), the period covering the treatment date is
                            // searched instead. The search uses WeaningPigletsAgeMax, defaulting
                            // to 0 when unset.
                            if (activeLactationPeriod == null || healthTreatment.TreatmentDate.IsLessThan(activeLactationPeriod.StartDate, DateComparisonType.DateOnly)
                                                      || healthTreatment.TreatmentDate.IsGreaterThan(activeLactationPeriod.EndDate, DateComparisonType.DateOnly))
                            {
                                // Example: a treatment on day 12 whose period now runs from day 1
                                // to day 10 is searched again. If a period from day 11 starts with
                                // farrowing F2, the treatment is relinked to F2.
                                DateTime treatmentDate = healthTreatment.TreatmentDate.Value;

                                //Récupération de la lactation
                                activeLactationPeriod = PigletHealthTreatmentRule.GetLactationPeriod(treatmentDate, lactationPeriods, preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault()).Value;

                                //Suppression ou changement de la lactation dont le traitement post sevrage appartient
                                if (activeLactationPeriod == null)
                                {
                                    // No period covers the treatment date, so the treatment is
                                    // deleted and the count check is skipped.
                                    pigletHealthTreatmentIdsToDelete.Add(healthTreatment.Id);
                                    continue;
                                }
                                else if (!healthTreatment.BreedingEventId.IsEqual(activeLactationPeriod.StartEventKind == BreedingEventKind.Farrowing ? activeLactationPeriod.StartEventId : activeLactationPeriod.EndEventId))
                                {
                                    // The treatment is relinked to the period's farrowing when the
                                    // period starts with one, otherwise to the period's end event.
                                    // It is queued for update.
                                    healthTreatment.BreedingEventId = activeLactationPeriod.StartEventKind == BreedingEventKind.Farrowing ? activeLactationPeriod.StartEventId : activeLactationPeriod.EndEventId;
                                    pigletHealthTreatmentsByID.Add(healthTreatment.Id, healthTreatment);
                                }
                            }
                            #endregion

                            #region Vérifecation des effectifs post sevrage
                            // The count check uses the event the treatment is now linked to,
                            // looked up in the checked list. Any linked event that is not a
                            // farrowing is read as an adoptive weaning.
                            if (healthTreatment.PigletNumber != null)
                            {
                                // After a relink, BreedingEventId points at the new event, so
                                // mortalities are read from that event.
                                breedingEvent = breedingEvents.FirstOrDefault(item => item.Id.IsEqual(healthTreatment.BreedingEventId));

                                List<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue> pigletMortalityValues = new List<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>();

                                if (breedingEvent.Kind == BreedingEventKind.Farrowing)
                                {
                                    pigletMortalityValues = (breedingEvent as SowSheetBreedingFarrowing).PigletMortalityValues;
                                }
                                else
                                {
                                    pigletMortalityValues = (breedingEvent as SowSheetBreedingAdoptiveWeaning).PigletMortalityValues;
                                }
                                // The balance is the number of piglets at the treatment date. It
                                // is derived from the linked event's mortalities and the period's
                                // liveborn, adopted and partial-weaning figures.
                                int balance = HealthRule.GetPigletBalanceAtTreatmentDate(healthTreatment.TreatmentDate.Value, pigletMortalityValues, activeLactationPeriod.LivebornNumber, activeLactationPeriod.AdoptedNumber, activeLactationPeriod.PartialWeaningDate, activeLactationPeriod.PartialWeanedByNumber);

                                // A balance of 0 deletes the treatment. A count above the balance
                                // is capped: a treatment for 10 piglets with a balance of 8 is
                                // saved with 8.
                                if (balance == 0)
                                {
                                    pigletHealthTreatmentIdsToDelete.Add(healthTreatment.Id);
                                }
                                else if (healthTreatment.PigletNumber > balance)
                                {
                                    healthTreatment.PigletNumber = balance;

                                    if (!pigletHealthTreatmentsByID.ContainsKey(healthTreatment.Id))
                                    {
                                        pigletHealthTreatmentsByID.Add(healthTreatment.Id, healthTreatment);
                                    }
                                }
                            }
                            #endregion
                        }

                    }
                }
                #endregion

                #endregion

                // Writes start only if every check and pen decision succeeded. They all run inside
                // one session built on result.
                if (result.IsSuccess)
                {
                    // The session is completed only when the whole write sequence succeeded. A
                    // failed result leaves it uncompleted when it is disposed.
                    using (PODataAccessSession pôSession = new PODataAccessSession(result))
                    {
                        #region Création/Mise à jour des evenements


                        if (result.IsSuccess)
                        {
                            List<BreedingEvent> breedingEventForAdd = new List<BreedingEvent>();
                            List<BreedingEvent> breedingEventForUpdate = new List<BreedingEvent>();

                            foreach (SowSheetBreedingEvent breedingEvent in breedingEvents)
                            {
                                // An event is updated when its id is already stored, in any
                                // parity, and added otherwise. The common event rows are written
                                // here, before the kind-specific detail saves below.
                                if (sowsheet.BreedingEvents.Any(item => item.Id.IsEqual(breedingEvent.Id)))
                                {
                                    breedingEventForUpdate.Add(ConvertToBreedingEvent(sowId, breedingEvent));
                                }
                                else
                                {
                                    breedingEventForAdd.Add(ConvertToBreedingEvent(sowId, breedingEvent));
                                }
                            }

                            if (!breedingEventForAdd.IsNullOrEmpty())
                            {
                                // The update call is skipped when the add call fails.
                                result.Merge(BreedingEventDal.AddBreedingEvents(domainId, breedingEventForAdd));
                            }
                            if (result.IsSuccess && !breedingEventForUpdate.IsNullOrEmpty())
                            {
                                result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, breedingEventForUpdate));
                            }
                        }
                        #endregion

                        #region Suppression des traitements post sevrage
                        // Treatments whose balance or lactation vanished are deleted before the
                        // changed ones are written.
                        if (result.IsSuccess && !pigletHealthTreatmentIdsToDelete.IsNullOrEmpty())
                        {
                            result.Merge(PigletHealthTreatmentDal.DeletePigletHealthTreatments(domainId, pigletHealthTreatmentIdsToDelete));
                        }
                        #endregion

                        #region Mise à jour des traitements post sevrage
                        if (result.IsSuccess)
                        {
                            List<PigletHealthTreatment> pigletsHealthTreatments = new List<PigletHealthTreatment>();
                            foreach (SowSheetPigletHealthTreatment pigletHealthTreatment in pigletHealthTreatmentsByID.Values)
                            {
                                pigletsHealthTreatments.Add(SowSheetRule.ConvertSowSheetPigletHealthTreatmentToPigletHealthTreatment(sowId, pigletHealthTreatment));
                            }

                            // This call is made even when no treatment changed, in which case it
                            // receives an empty list.
                            result.Merge(PigletHealthTreatmentDal.UpdatePigletHealthTreatments(domainId, productionUnitId, pigletsHealthTreatments));
                        }
                        #endregion

                        #region Suppression des Ids d'évènements non envoyés

                        if (result.IsSuccess)
                        {
                            // Stored events of this parity that are absent from the checked list
                            // are deleted. Omitting an event from the list is how it is removed.
                            List<Guid> removeIds = sowsheet.BreedingEvents.Where(saveEvent => saveEvent.Parity == parity && !breedingEvents.Any(item => item.Id.IsEqual(saveEvent.Id))).Select(saveEvent => saveEvent.Id).ToList();

                            result.Merge(SowSheetDal.DeleteBreedingEvents(domainId, removeIds));
                        }
                        #endregion

                        #region Saillis
                        if (result.IsSuccess)
                        {
                            // Covering details are saved for every checked covering, new or
                            // updated.
                            IEnumerable<SowSheetBreedingCovering> coverings = breedingEvents.Where(item => item.Kind == BreedingEventKind.Covering).Select(item => item as SowSheetBreedingCovering);
                            if (!coverings.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingCoverings(domainId, coverings));
                            }
                        }

                        #region Saillis/Verrats
                        if (result.IsSuccess)
                        {
                            #region Suppression des liaisons des saillis avec les verrats
                            // Boar links are replaced wholesale. All links of every incoming
                            // covering are deleted, including coverings that now have no boar, and
                            // the current ones are added back.
                            List<Guid> coveringBreedingIds = breedingEvents.Where(item => item.Kind == BreedingEventKind.Covering).Select(item => item.Id).ToList();
                            if (!coveringBreedingIds.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.DeleteBreedingCoveringBoars(domainId, coveringBreedingIds));
                            }
                            #endregion

                            #region Ajout des liaisons des verrats avec leurs évènements
                            if (result.IsSuccess)
                            {
                                // Each covering with at least one boar maps to its four slots in
                                // order, null slots included, so slot positions are kept. A
                                // duplicate event id in the list would make ToDictionary throw.
                                Dictionary<Guid, List<Guid?>> covertingBoars = breedingEvents.Where(item => item.Kind == BreedingEventKind.Covering && ((item as SowSheetBreedingCovering).BoarId1 != null ||
                                    (item as SowSheetBreedingCovering).BoarId2 != null ||
                                    (item as SowSheetBreedingCovering).BoarId3 != null ||
                                    (item as SowSheetBreedingCovering).BoarId4 != null)).ToDictionary(item => item.Id, item => new List<Guid?>() { (item as SowSheetBreedingCovering).BoarId1, (item as SowSheetBreedingCovering).BoarId2, (item as SowSheetBreedingCovering).BoarId3, (item as SowSheetBreedingCovering).BoarId4 });

                                if (!covertingBoars.IsNullOrEmpty())
                                {
                                    result.Merge(SowSheetDal.AddBreedingCoveringBoars(domainId, covertingBoars));
                                }
                            }
                            #endregion
                        }
                        #endregion

                        #region Saillis saillisseurs
                        if (result.IsSuccess)
                        {
                            // Only the first covering with Nature SailliEntry is linked to the
                            // Entry of its production unit's identity. First throws if the sow has
                            // no identity in that unit.
                            SowSheetBreedingCovering covering = breedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Nature == BreedingEventNature.SailliEntry) as SowSheetBreedingCovering;

                            if (covering != null)
                            {
                                result.Merge(SowSheetDal.SaveBreedingCoveringBeforeEntry(domainId, covering.Id, sowsheet.ProductionUnitIdentities.First(item => item.ProductionUnitId.IsEqual(covering.ProductionUnitId)).Entry.Id));
                            }
                        }
                        #endregion
                        #endregion

                        #region Echographies
                        if (result.IsSuccess)
                        {
                            IEnumerable<SowSheetBreedingUltrasonography> ultrasonographies = breedingEvents.Where(item => item.Kind == BreedingEventKind.SonographyPregnancyDiagnosis).Select(item => item as SowSheetBreedingUltrasonography);
                            if (!ultrasonographies.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingUltrasonographies(domainId, ultrasonographies));
                            }
                        }
                        #endregion

                        #region Mises Bas

                        if (result.IsSuccess)
                        {
                            IEnumerable<SowSheetBreedingFarrowing> farrowings = breedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing).Select(item => item as SowSheetBreedingFarrowing);
                            if (!farrowings.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingFarrowings(domainId, farrowings));
                            }
                        }
                        #endregion

                        #region Avortements

                        if (result.IsSuccess)
                        {
                            IEnumerable<SowSheetBreedingAbortion> abortions = breedingEvents.Where(item => item.Kind == BreedingEventKind.Abortion).Select(item => item as SowSheetBreedingAbortion);
                            if (!abortions.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingAbortions(domainId, abortions));
                            }
                        }
                        #endregion

                        #region Sevrages normaux et de portées mortes

                        if (result.IsSuccess)
                        {
                            // Standard and dead-litter weanings are saved here. Adoptive weanings
                            // go through a separate call with their own type.
                            IEnumerable<SowSheetBreedingWeaning> weanings = breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && (item.Nature == BreedingEventNature.StandardDone || item.Nature == BreedingEventNature.DeadLitter)).Select(item => item as SowSheetBreedingWeaning);
                            if (!weanings.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingWeanings(domainId, weanings));
                            }
                        }
                        #endregion

                        #region Sevrages adoptifs
                        if (result.IsSuccess)
                        {
                            // Adoptive weanings are selected by Nature and cast to their own type,
                            // just as when operators were collected.
                            IEnumerable<SowSheetBreedingAdoptiveWeaning> adoptiveWeanings = breedingEvents.Where(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.AdoptiveWeaning).Select(item => item as SowSheetBreedingAdoptiveWeaning);
                            if (!adoptiveWeanings.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.SaveBreedingAdoptiveWeanings(domainId, adoptiveWeanings));
                            }
                        }
                        #endregion

                        #region Mises à jour des mortalités des porcelets

                        if (result.IsSuccess)
                        {
                            // Mortality values are replaced per event: those of every farrowing
                            // and adoptive weaning are deleted, then the non-empty lists are added
                            // back.
                            Dictionary<Guid, List<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>> pigletMortalityValues = new Dictionary<Guid, List<Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValue>>();
                            List<Guid> breedingEventIds = new List<Guid>();

                            foreach (SowSheetBreedingEvent breedingEvent in breedingEvents.Where(item => item.Kind == BreedingEventKind.Farrowing ||
                                                                        (item.Kind == BreedingEventKind.Weaning &&
                                                                        item.Nature == BreedingEventNature.AdoptiveWeaning)))
                            {
                                breedingEventIds.Add(breedingEvent.Id);
                                if (breedingEvent is SowSheetBreedingFarrowing)
                                {
                                    SowSheetBreedingFarrowing farrowing = breedingEvent as SowSheetBreedingFarrowing;

                                    if (!farrowing.PigletMortalityValues.IsNullOrEmpty())
                                    {
                                        pigletMortalityValues.Add(breedingEvent.Id, farrowing.PigletMortalityValues);
                                    }
                                }
                                else if (breedingEvent is SowSheetBreedingAdoptiveWeaning)
                                {
                                    SowSheetBreedingAdoptiveWeaning adoptiveWeaning = breedingEvent as SowSheetBreedingAdoptiveWeaning;

                                    if (!adoptiveWeaning.PigletMortalityValues.IsNullOrEmpty())
                                    {
                                        pigletMortalityValues.Add(breedingEvent.Id, adoptiveWeaning.PigletMortalityValues);
                                    }
                                }
                            }

                            if (!breedingEventIds.IsNullOrEmpty())
                            {
                                // Events whose mortality list is now empty are included in the
                                // delete, so clearing the list in the input removes the stored
                                // values.
                                result.Merge(PigletMortalityDal.DeletePigletMortalityValues(domainId, breedingEventIds));
                            }

                            if (result.IsSuccess && !pigletMortalityValues.IsNullOrEmpty())
                            {
                                result.Merge(PigletMortalityDal.AddPigletMortalityValues(domainId, pigletMortalityValues));
                            }
                        }

                        #endregion

                        #region Mises à jour des remarques

                        if (result.IsSuccess)
                        {
                            #region Remarques de truies

                            // Remark values that were not entered are stripped from the event
                            // objects in place before writing. This is the counterpart of the
                            // entered-remark rule applied during validation.
                            foreach (SowSheetBreedingEvent breedingEvent in breedingEvents)
                            {
                                // A null entry, an empty RemarkId, a null Value, a false Exist, an
                                // Empty Boolean or an empty StringList Guid is removed.
                                breedingEvent.RemarkValues.Values.RemoveAll(remarkValue => remarkValue == null ||
                                                                           remarkValue.RemarkId.IsNullOrEmpty() ||
                                                                           remarkValue.Value == null ||
                                                                           (remarkValue.ValueKind == RemarkKind.Exist && !(bool)remarkValue.Value) ||
                                                                            (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Empty) ||
                                                                            (remarkValue.ValueKind == RemarkKind.StringList && ((Guid)remarkValue.Value) == Guid.Empty));
                                #region Remarques de porcelets

                                if (breedingEvent is SowSheetBreedingFarrowing)
                                {
                                    (breedingEvent as SowSheetBreedingFarrowing).PigletsRemarkValues.Values.RemoveAll(remarkValue => remarkValue == null ||
                                                                           remarkValue.RemarkId.IsNullOrEmpty() ||
                                                                           remarkValue.Value == null ||
                                                                           (remarkValue.ValueKind == RemarkKind.Exist && !(bool)remarkValue.Value) ||
                                                                            (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Empty) ||
                                                                            (remarkValue.ValueKind == RemarkKind.StringList && ((Guid)remarkValue.Value) == Guid.Empty));
                                }
                                else if (breedingEvent is SowSheetBreedingAdoptiveWeaning)
                                {
                                    (breedingEvent as SowSheetBreedingAdoptiveWeaning).PigletsRemarkValues.Values.RemoveAll(remarkValue => remarkValue == null ||
                                                                          remarkValue.RemarkId.IsNullOrEmpty() ||
                                                                          remarkValue.Value == null ||
                                                                          (remarkValue.ValueKind == RemarkKind.Exist && !(bool)remarkValue.Value) ||
                                                                           (remarkValue.ValueKind == RemarkKind.Boolean && (RemarkBooleanListValue)remarkValue.Value == RemarkBooleanListValue.Empty) ||
                                                                           (remarkValue.ValueKind == RemarkKind.StringList && ((Guid)remarkValue.Value) == Guid.Empty));

                                }
                                #endregion
                            }

                            // Sow remarks are keyed by event id. Events with no remark left are
                            // absent from the dictionary but still in the delete list, so their
                            // stored remark values are cleared.
                            Dictionary<Guid, List<RemarkValue>> SowSheetBreedingEventRemarkValues = breedingEvents.Where(item => !item.RemarkValues.Values.IsNullOrEmpty()).ToDictionary(item => item.Id, item => item.RemarkValues.Values);
                            List<Guid> breedingEventIds = breedingEvents.Select(item => item.Id).ToList();

                            if (!breedingEventIds.IsNullOrEmpty())
                            {
                                // The delete runs once for every event id. The piglet remark
                                // values below are added after it without a separate delete.
                                result.Merge(SowSheetDal.DeleteBreedingEventRemarkValues(domainId, breedingEventIds));
                            }

                            if (result.IsSuccess && !SowSheetBreedingEventRemarkValues.IsNullOrEmpty())
                            {
                                result.Merge(SowSheetDal.AddBreedingEventRemarkValues(domainId, SowSheetBreedingEventRemarkValues));
                            }

                            #endregion

                            #region Remarques de porcelets
                            if (result.IsSuccess)
                            {
                                // Piglet remarks are written in their own calls because their
                                // dictionary uses the same event ids as the sow remark dictionary,
                                // and a single dictionary cannot hold two lists for one id.
                                Dictionary<Guid, List<RemarkValue>> SowSheetBreedingEventPigletsRemarkValues = breedingEvents.Where(item => item is SowSheetBreedingFarrowing && 
                                    !(item as SowSheetBreedingFarrowing).PigletsRemarkValues.Values.IsNullOrEmpty()).ToDictionary(item => item.Id, item => (item as SowSheetBreedingFarrowing).PigletsRemarkValues.Values);
                                if (result.IsSuccess && !SowSheetBreedingEventPigletsRemarkValues.IsNullOrEmpty())
                                {
                                    result.Merge(SowSheetDal.AddBreedingEventRemarkValues(domainId, SowSheetBreedingEventPigletsRemarkValues));
                                }
                            }

                            if (result.IsSuccess)
                            {
                                // Same write for adoptive weanings, in a separate dictionary from
                                // the farrowings.
                                Dictionary<Guid, List<RemarkValue>> SowSheetBreedingEventPigletsRemarkValues = breedingEvents.Where(item => item is SowSheetBreedingAdoptiveWeaning &&
                                    !(item as SowSheetBreedingAdoptiveWeaning).PigletsRemarkValues.Values.IsNullOrEmpty()).ToDictionary(item => item.Id, item => (item as SowSheetBreedingAdoptiveWeaning).PigletsRemarkValues.Values);
                                if (result.IsSuccess && !SowSheetBreedingEventPigletsRemarkValues.IsNullOrEmpty())
                                {
                                    result.Merge(SowSheetDal.AddBreedingEventRemarkValues(domainId, SowSheetBreedingEventPigletsRemarkValues));
                                }
                            }
                            #endregion
                        }

                        #endregion

                        #region Mises à jour desnuméros de cycle

                        if (result.IsSuccess)
                        {
                            // The output of the sow's identity in the target production unit is
                            // re-parented to a parity. First throws if the sow has no identity
                            // there.
                            SowSheetProductionUnitIdentity productionUnitIdentity1 = sowsheet.ProductionUnitIdentities.First(item => item.ProductionUnitId.IsEqual(productionUnitId));

                            SowSheetBreedingEvent currentOutput = null;
                            // A dated output takes precedence over a dated transfer output. With
                            // neither, no parity change happens.
                            if (productionUnitIdentity1.Output != null && productionUnitIdentity1.Output.EventDate.HasValue)
                            {
                                currentOutput = productionUnitIdentity1.Output;
                            }
                            else if (productionUnitIdentity1.TransferOutput != null && productionUnitIdentity1.TransferOutput.EventDate.HasValue)
                            {
                                currentOutput = productionUnitIdentity1.TransferOutput;
                            }

                            int? parityTo = null;

                            // Saving a parity above the output's parity moves the output to that
                            // parity. Example: output in parity 3, saving parity 4, gives parityTo
                            // 4.
                            if (currentOutput != null)
                            {
                                if (parity > currentOutput.Parity)
                                {
                                    parityTo = parity;
                                }
                                else if (parity == currentOutput.Parity && !breedingEvents.Any(item => currentOutput.ProductionUnitId.IsEqual(item.ProductionUnitId)))
                                {
                                    // When this parity equals the output's parity and no checked
                                    // event remains in the output's unit, the output falls back to
                                    // the highest other stored parity in the unit. Example: other
                                    // events in parities 1 and 2 give 2. With none, the -1
                                    // sentinel switches to the Entry parity.
                                    parityTo = sowsheet.BreedingEvents.Where(item => item.Parity != parity && item.ProductionUnitId.IsEqual(productionUnitId)).Max(item => item.Parity) ?? -1;
                                    if (parityTo < 0)
                                    {
                                        parityTo = productionUnitIdentity1.Entry.Parity;
                                    }

                                }
                            }

                            if (parityTo.HasValue)
                            {
                                // The helper returns the events whose parity must change, and they
                                // are rewritten through the common update.
                                List<BreedingEvent> eventsToMove = UpdateOutputsWithNewParity(sowsheet, parityTo.Value, productionUnitId);
                                if (!eventsToMove.IsNullOrEmpty())
                                {
                                    result.Merge(BreedingEventDal.UpdateBreedingEvents(domainId, eventsToMove));
                                }
                            }
                        }
                        #endregion

                        #region Mise à jour de la localisation de l'identité

                        // The pen decided earlier is persisted last, and only when one of the pen
                        // branches set the flag.
                        if ((result.IsSuccess && hasUpdateIdentity) && productionUnitIdentity != null)
                        {
                            result.Merge(SowSheetDal.UpdateProductionUnitIdentity(domainId, sowId, productionUnitIdentity));
                        }
                        #endregion

                        // The session is completed only when the whole write sequence, including
                        // the identity update, succeeded.
                        if (result.IsSuccess)
                        {
                            pôSession.Complete();
                        }
                    }                    

                }
                #region Chargement de la fiche de truie source
                if (result.IsSuccess)
                {
                    // The sheet is reloaded through LoadSow after the session, so the returned
                    // value reflects what is stored rather than the in-memory objects.
                    BusinessResult<SowSheet> loadSow2 = LoadSow(farmId, sowId);
                    result.Merge(loadSow2);

                    if (result.IsSuccess)
                    {
                        result.Value = loadSow2.Value;
                    }
                }
                #endregion
                #region Vérification et mise à jour de la carrière

                if (result.IsSuccess)
                {
                    // The career check runs on the reloaded sheet outside the session, so its
                    // errors are reported after the parity writes are already completed.
                    result.Merge(CheckAndUpdateCareerIntegrity(domainId, specificationId, farmId, result.Value, preferenceLimit));
                }

                #endregion
            }
            // Value holds a sheet only when the reload step ran. On any earlier failure, only the
            // merged errors are returned.
            return result;
        }
        #endregion
    }
}
